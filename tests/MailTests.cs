using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Xunit;

namespace BrilaVex.Tests
{
	[Collection("App")]
	public class MailTests
	{
		private AppFixture m_fixture;

		public MailTests(AppFixture a_fixture)
		{
			m_fixture = a_fixture;
		}

		/// <summary>
		/// Tools > Settings: the SMTP server and the e-mail address, OK.
		/// </summary>
		public static void SetMailSettings(MainForm a_theMainForm, string a_sServer, string a_sEmail)
		{
			SettingsForm theSettingsForm = Ui.Open<SettingsForm>(a_theMainForm, a_theMainForm, "m_settingsMenuItem_Click");
			a_theMainForm.Invoke(new MethodInvoker(() => { theSettingsForm.m_smtpTextBox.Text = a_sServer; theSettingsForm.m_emailTextBox.Text = a_sEmail; }));
			Ui.Click(a_theMainForm, theSettingsForm, "m_OKButton_Click");
			Ui.CloseDialog(a_theMainForm, theSettingsForm, DialogResult.OK);
		}

		private static string TestEmail(MainForm a_theMainForm)
		{
			SettingsForm theSettingsForm = Ui.Open<SettingsForm>(a_theMainForm, a_theMainForm, "m_settingsMenuItem_Click");
			// BeginInvoke lets the test handler run while the test thread moves on; Invoke would
			// wait for the handler itself to return.
			a_theMainForm.BeginInvoke(new MethodInvoker(() => Ui.Click(a_theMainForm, theSettingsForm, "m_testEmailButton_Click")));
			string sAnswer = Ui.AnswerMessageBox(a_theMainForm, DialogResult.OK);
			Ui.CloseDialog(a_theMainForm, theSettingsForm, DialogResult.Cancel);
			return sAnswer;
		}

		[Fact]
		public void TestEmailReachesTheSmtpServerInSettings()
		{
			MainForm theMainForm = m_fixture.m_theMainForm;
			using (SmtpListener theServer = new SmtpListener("127.0.0.2"))
			{
				SetMailSettings(theMainForm, "127.0.0.2", "me@example.com");
				// The settings row holds the server as soon as OK has run, before any mail is
				// tried.
				Assert.Equal("127.0.0.2", theMainForm.m_drSettings["SettingsSMTP"]);
				Assert.StartsWith("Notification sent to me@example.com.", TestEmail(theMainForm));
				string sMessage = theServer.WaitForMessage("BrilaVex Notification Test", 10);
				Assert.NotNull(sMessage);
				Assert.Contains("Test Successful!", sMessage);
			}
			// Once the listener is disposed, an address with no server has to give the failure
			// text instead.
			SetMailSettings(theMainForm, "127.0.0.3", "me@example.com");
			Assert.StartsWith("Unable to send E-Mail.", TestEmail(theMainForm));
		}

		[Fact]
		public void SettingsTestInternetConnectionFailsHonestlyOffline()
		{
			MainForm theMainForm = m_fixture.m_theMainForm;
			SettingsForm theSettingsForm = Ui.Open<SettingsForm>(theMainForm, theMainForm, "m_settingsMenuItem_Click");
			// The settings dialog is expected to show the proxy switched on and set to the
			// fixture's port.
			Assert.True((bool)theMainForm.Invoke(new Func<bool>(() => Ui.Field<CheckBox>(theSettingsForm, "m_enableProxyCheckBox").Checked)));
			Assert.Equal(m_fixture.m_nPort.ToString(), (string)theMainForm.Invoke(new Func<string>(() => Ui.Field<TextBox>(theSettingsForm, "m_portTextBox").Text)));
			theMainForm.BeginInvoke(new MethodInvoker(() => Ui.Click(theMainForm, theSettingsForm, "m_testProxyButton_Click")));
			string sAnswer = Ui.AnswerMessageBox(theMainForm, DialogResult.OK);
			Ui.CloseDialog(theMainForm, theSettingsForm, DialogResult.Cancel);
			Assert.NotEqual("Internet transaction was successful!", sAnswer);
		}

		/// <summary>
		/// Another bidder raises the price over a pending snipe; the auto refresh marks the row
		/// outbid and mails the notice.
		/// </summary>
		[Fact]
		public void AutoRefreshMailsWhenAPendingSnipeIsOutbid()
		{
			MainForm theMainForm = m_fixture.m_theMainForm;
			using (SmtpListener theServer = new SmtpListener("127.0.0.2"))
			{
				SetMailSettings(theMainForm, "127.0.0.2", "me@example.com");
				SnipeTests.SetSnipe(theMainForm, "4500000003", "33.00", "buyer", "secret");
				PlaceBid(m_fixture.m_nPort, "4500000003", "35.00", "tester", "testpass");
				theMainForm.Invoke(new MethodInvoker(() => { theMainForm.m_outbidCheckBox.Checked = true; theMainForm.m_autoRefreshCheckBox.Checked = true; }));
				string sMessage = theServer.WaitForMessage("BrilaVex Snipe Outbid Notification", 60);
				// Both boxes are turned off and the snipe is cancelled before any assertion, so a
				// failure leaves no refresh running and no snipe set to fire in later tests.
				theMainForm.Invoke(new MethodInvoker(() => { theMainForm.m_autoRefreshCheckBox.Checked = false; theMainForm.m_outbidCheckBox.Checked = false; }));
				SnipeTests.MakeCurrent(theMainForm, "4500000003");
				Ui.Click(theMainForm, theMainForm, "m_cancelSnipeButton_Click");
				Assert.NotNull(sMessage);
				Assert.Contains("4500000003", sMessage);
				Assert.Equal("US $36.00", SnipeTests.Cell(theMainForm, "4500000003", "High Bid"));
			}
		}

		/// <summary>
		/// A bid by another eBay user, made on the eBay stand-in as its own pages take it.
		/// </summary>
		public static void PlaceBid(int a_nPort, string a_sItemID, string a_sAmount, string a_sUser, string a_sPassword)
		{
			string sConfirm = Get(a_nPort, "http://cgi.ebay.com/aw-cgi/eBayISAPI.dll?MfcISAPICommand=MakeBid&item=" + a_sItemID + "&maxbid=" + a_sAmount);
			// 7 is the length of value=" so nKey points just past the quote: value="k42" yields
			// the key k42.
			int nKey = sConfirm.IndexOf("value=\"") + 7;
			string sKey = sConfirm.Substring(nKey, sConfirm.IndexOf("\"", nKey) - nKey);
			// The key from the confirm page is sent back with the same item, amount and account;
			// the response is not checked for success.
			Get(a_nPort, "https://cgi.ebay.com/aw-cgi/eBayISAPI.dll?MfcISAPICommand=AcceptBid&item=" + a_sItemID + "&key=" + sKey + "&maxbid=" + a_sAmount + "&quant=1&userid=" + a_sUser + "&pass=" + a_sPassword);
		}

		private static string Get(int a_nPort, string a_sURL)
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(a_sURL);
			request.Proxy = new WebProxy("127.0.0.1", a_nPort);
			using (WebResponse response = request.GetResponse())
			{
				return new StreamReader(response.GetResponseStream()).ReadToEnd();
			}
		}
	}
}
