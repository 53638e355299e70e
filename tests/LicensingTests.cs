/*
 * Checks the trial and registration rules two ways: on the shared main form, through the About and
 * Register handlers with controls read on the UI thread, and on a copy of the program started
 * under mono with its trial over, driven from outside with xdotool. Every test collects its values
 * and closes its dialog before asserting, so a failed assertion never leaves a modal dialog over
 * the shared form.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace BrilaVex.Tests
{
	[Collection("App")]
	public class LicensingTests
	{
		private AppFixture m_fixture;

		public LicensingTests(AppFixture a_fixture)
		{
			m_fixture = a_fixture;
		}

		[Fact]
		public void AboutShowsTrialDays()
		{
			MainForm theMainForm = m_fixture.m_theMainForm;
			AboutForm theAboutForm = Ui.Open<AboutForm>(theMainForm, theMainForm, "m_aboutMenuItem_Click");
			string sStatus = (string)theMainForm.Invoke(new Func<string>(() => Ui.Field<Label>(theAboutForm, "m_RegisterStatusLabel").Text));
			Ui.CloseDialog(theMainForm, theAboutForm, DialogResult.OK);
			Assert.Equal("UNREGISTERED -- 30 days remaining in free trial", sStatus);
		}

		[Fact]
		public void RegisterRefusesAnyNumber()
		{
			MainForm theMainForm = m_fixture.m_theMainForm;
			RegisterForm theRegisterForm = Ui.Open<RegisterForm>(theMainForm, theMainForm, "m_registerMenuItem_Click");
			string sSoftwareNumber = (string)theMainForm.Invoke(new Func<string>(() => Ui.Field<TextBox>(theRegisterForm, "m_softwareNumberTextBox").Text));
			theMainForm.Invoke(new MethodInvoker(() => Ui.Field<TextBox>(theRegisterForm, "m_registrationNumberTextBox").Text = "1234-5678-9012"));
			// BeginInvoke queues the OK handler and returns at once, where Invoke would hold the
			// test thread until the handler ended; the next line runs while the handler is still
			// going.
			theMainForm.BeginInvoke(new MethodInvoker(() => Ui.Call(theRegisterForm, theRegisterForm, "m_OKButton_Click", null, EventArgs.Empty)));
			string sAnswer = Ui.AnswerMessageBox(theMainForm, DialogResult.OK);
			Ui.CloseDialog(theMainForm, theRegisterForm, DialogResult.Cancel);
			Assert.Matches("^[0-9]{10}$", sSoftwareNumber);
			Assert.StartsWith("Registration Not Successful!", sAnswer);
			// A title that still ends in the trial text shows that the refused number left the
			// program unregistered.
			Assert.EndsWith("free trial", (string)theMainForm.Invoke(new Func<string>(() => theMainForm.Text)));
		}

		/// <summary>
		/// The program itself, started with its trial over: the registration dialog opens; its
		/// Cancel ends the program, and so does a refused registration number.
		/// </summary>
		[Fact]
		public void TrialOverOpensRegistrationAndCancelOrARefusedNumberEndsTheProgram()
		{
			// A directory of its own keeps the expired copy apart from the fixture's files, and
			// overwriting the copies lets a later run reuse it.
			string sDir = Path.Combine(Path.GetTempPath(), "brilavex-expired");
			Directory.CreateDirectory(sDir);
			foreach (string sFile in new string[] { "BrilaVex.exe", "register.exe", "Config.xml" })
			{
				File.Copy(Path.Combine(AppFixture.WorkDir, sFile), Path.Combine(sDir, sFile), true);
			}
			// The date is 31 days back, in yyyy-MM-dd form: one day past the 30 trial days the
			// About test expects, so the copy starts with its trial over.
			File.WriteAllText(Path.Combine(sDir, "sase.dat"), DateTime.Today.AddDays(-31).ToString("yyyy-MM-dd"));
			foreach (bool bNumber in new bool[] { false, true })
			{
				Process program = Process.Start(new ProcessStartInfo("mono", "BrilaVex.exe") { WorkingDirectory = sDir, UseShellExecute = false });
				try
				{
					string sWindow = WaitForWindow("Register BrilaVex");
					if (bNumber)
					{
						// the number typed, OK: refused, then the program says it is terminating
						Run("xdotool", "mousemove --window " + sWindow + " 100 275 click 1");
						Run("xdotool", "type --window " + sWindow + " 1234-5678-9012");
						Run("xdotool", "key --window " + sWindow + " Return");
						// The next window titled exactly BrilaVex is taken as the refusal message
						// and dismissed with space, and then the dialog has to close.
						Run("xdotool", "key --window " + WaitForWindow("BrilaVex") + " space");
						Ui.WaitUntil(() => Run("xdotool", "search --onlyvisible --name \"^Register BrilaVex$\"").Trim().Length == 0, 30, "the registration dialog stayed open");
						sWindow = WaitForWindow("BrilaVex");
					}
					Run("xdotool", "key --window " + sWindow + " space");
					Assert.True(program.WaitForExit(30000), bNumber ? "a refused number let the program run on" : "Cancel did not end the program");
				}
				finally
				{
					// Only a process that is still running is killed, so a failed pass leaves no
					// program behind for the next one.
					if (!program.HasExited) program.Kill();
				}
			}
			Assert.Contains("[Method=m_OKButton_Click][ExceptionMessage=Invalid registration number]", File.ReadAllText(Path.Combine(sDir, "exception.log")));
		}

		private static string WaitForWindow(string a_sName)
		{
			string sWindow = "";
			// The lambda keeps each search result in sWindow, so when the wait succeeds it holds
			// the non-empty output; ^ and $ make the name match the whole title.
			Ui.WaitUntil(() => (sWindow = Run("xdotool", "search --onlyvisible --name \"^" + a_sName + "$\"").Trim()).Length > 0, 120, "no window " + a_sName);
			return sWindow.Split('\n')[0];
		}

		public static string Run(string a_sCommand, string a_sArguments)
		{
			Process process = Process.Start(new ProcessStartInfo(a_sCommand, a_sArguments) { UseShellExecute = false, RedirectStandardOutput = true });
			// Standard output is read to the end before WaitForExit, so a child that fills the
			// pipe cannot stall with nobody reading; the exit code is ignored.
			string sOutput = process.StandardOutput.ReadToEnd();
			process.WaitForExit();
			return sOutput;
		}
	}
}
