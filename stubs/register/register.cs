// Stand-in for register.exe, the registration helper BrilaVex starts minimized: it exits at once.
internal class Register
{
	private static void Main()
	{
	}
}
