// Stand-in for the Quiksoft.FreeSMTP mail library: SMTP.QuickSend and BodyPartFormat only,
// sending for real through System.Net.Mail.SmtpClient to the given server.
using System.Net.Mail;

namespace Quiksoft.FreeSMTP
{
	public enum BodyPartFormat
	{
		Plain,
		HTML
	}

	public class SMTP
	{
		public static void QuickSend(string a_sServer, string a_sTo, string a_sFrom, string a_sSubject, string a_sBody, BodyPartFormat a_format)
		{
			MailMessage message = new MailMessage(a_sFrom, a_sTo, a_sSubject, a_sBody);
			message.IsBodyHtml = (a_format == BodyPartFormat.HTML);
			SmtpClient client = new SmtpClient(a_sServer);
			client.Send(message);
			message.Dispose();
		}
	}
}
