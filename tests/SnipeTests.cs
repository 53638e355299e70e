/*
 * Exercises the snipe features of the shared main form: opening the snipe dialog on a monitored
 * item, testing sign-in, setting and cancelling a snipe, and running the snipe tuner. MakeCurrent
 * moves the monitor grid's binding position to an item before the snipe and cancel buttons are
 * clicked. OpenSnipe imports the item first when the monitor lacks it. Clicks that end in a
 * message box or another form are queued with BeginInvoke, and the asserts come after the dialogs
 * are closed, so a failure leaves no dialog open for tests sharing the fixture.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace BrilaVex.Tests
{
	[Collection("App")]
	public class SnipeTests
	{
		private AppFixture m_fixture;

		public SnipeTests(AppFixture a_fixture)
		{
			m_fixture = a_fixture;
		}

		/// <summary>
		/// Reads one monitor cell for the item on the form's thread and returns it as a string.
		/// </summary>
		public static string Cell(MainForm a_theMainForm, string a_sItemID, string a_sColumn)
		{
			return (string)a_theMainForm.Invoke(new Func<string>(() => (string)MonitorTests.MonitorRow(a_theMainForm, a_sItemID)[a_sColumn]));
		}

		public static void MakeCurrent(MainForm a_theMainForm, string a_sItemID)
		{
			a_theMainForm.Invoke(new MethodInvoker(delegate
			{
				Ui.Field<TabControl>(a_theMainForm, "m_tabControlMain").SelectedIndex = 0;
				DataTable table = a_theMainForm.m_theMonitor.m_dsMonitor.Tables["Monitor"];
				DataGrid grid = Ui.Field<DataGrid>(a_theMainForm, "m_dataGridMonitor");
				// The position is the row's index in the Monitor table. It is set through the
				// form's BindingContext for the grid's data source and the Monitor member, which
				// also moves the grid's current row.
				a_theMainForm.BindingContext[grid.DataSource, "Monitor"].Position = table.Rows.IndexOf(MonitorTests.MonitorRow(a_theMainForm, a_sItemID));
			}));
		}

		/// <summary>
		/// Set Snipe Bid… on an imported item: the dialog filled as a user does, then OK.
		/// </summary>
		public static SnipeForm OpenSnipe(MainForm a_theMainForm, string a_sItemID)
		{
			// Only an item missing from the monitor is imported, so repeated calls for the same
			// item across tests import it once.
			if (MonitorTests.MonitorRow(a_theMainForm, a_sItemID) == null)
			{
				Assert.Equal("Import OK", MonitorTests.Import(a_theMainForm, a_sItemID));
			}
			MakeCurrent(a_theMainForm, a_sItemID);
			return Ui.Open<SnipeForm>(a_theMainForm, a_theMainForm, "m_snipeButton_Click");
		}

		public static void SetSnipe(MainForm a_theMainForm, string a_sItemID, string a_sBid, string a_sUsername, string a_sPassword)
		{
			SnipeForm theSnipeForm = OpenSnipe(a_theMainForm, a_sItemID);
			a_theMainForm.Invoke(new MethodInvoker(delegate
			{
				Ui.Field<TextBox>(theSnipeForm, "m_bidTextBox").Text = a_sBid;
				// The snipe time is fixed at 10 for every snipe these tests set.
				theSnipeForm.m_snipeTimeNumericUpDown.Value = 10;
				Ui.Field<TextBox>(theSnipeForm, "m_usernameTextBox").Text = a_sUsername;
				Ui.Field<TextBox>(theSnipeForm, "m_passwordTextBox").Text = a_sPassword;
			}));
			Ui.Click(a_theMainForm, theSnipeForm, "OKButton_Click");
			Ui.CloseDialog(a_theMainForm, theSnipeForm, DialogResult.OK);
			// The SnipeInfo check waits until the m_bMonitorRefreshRunning flag drops, up to the
			// limit of 60, so it reads the row after the refresh that follows the dialog.
			Ui.WaitUntil(() => !(bool)a_theMainForm.Invoke(new Func<bool>(() => Ui.Field<bool>(a_theMainForm, "m_bMonitorRefreshRunning"))), 60, "the refresh after the snipe dialog did not end");
			Assert.Equal("SnipePending", Cell(a_theMainForm, a_sItemID, "SnipeInfo"));
		}

		[Fact]
		public void TestEbayAccountSignsIn()
		{
			MainForm theMainForm = m_fixture.m_theMainForm;
			SnipeForm theSnipeForm = OpenSnipe(theMainForm, "4500000001");
			// The minimum-bid label is read before any click, while the dialog still shows its
			// first state.
			string sMinimum = (string)theMainForm.Invoke(new Func<string>(() => Ui.Field<Label>(theSnipeForm, "m_minBidLabel").Text));
			theMainForm.Invoke(new MethodInvoker(() => { Ui.Field<TextBox>(theSnipeForm, "m_usernameTextBox").Text = "buyer"; Ui.Field<TextBox>(theSnipeForm, "m_passwordTextBox").Text = "secret"; }));
			theMainForm.BeginInvoke(new MethodInvoker(() => Ui.Click(theMainForm, theSnipeForm, "m_testLogonButton_Click")));
			string sGood = Ui.AnswerMessageBox(theMainForm, DialogResult.OK);
			// Only the password changes for the second try, so the failure message comes from the
			// wrong password alone.
			theMainForm.Invoke(new MethodInvoker(() => Ui.Field<TextBox>(theSnipeForm, "m_passwordTextBox").Text = "guess"));
			theMainForm.BeginInvoke(new MethodInvoker(() => Ui.Click(theMainForm, theSnipeForm, "m_testLogonButton_Click")));
			string sBad = Ui.AnswerMessageBox(theMainForm, DialogResult.OK);
			Ui.CloseDialog(theMainForm, theSnipeForm, DialogResult.Cancel);
			Assert.StartsWith("(Minimum = US $", sMinimum);
			Assert.Equal("eBay login was successful!", sGood);
			Assert.Equal("eBay login failed!", sBad);
		}

		[Fact]
		public void CancelSnipeStopsIt()
		{
			MainForm theMainForm = m_fixture.m_theMainForm;
			SetSnipe(theMainForm, "4500000003", "45.00", "buyer", "secret");
			// Setting a snipe registers the item in the snipe form's timer table. Cancelling must
			// remove it and empty SnipeInfo.
			Assert.True(theMainForm.m_theSnipeForm.m_hashTimerInfo.ContainsKey("4500000003"));
			MakeCurrent(theMainForm, "4500000003");
			Ui.Click(theMainForm, theMainForm, "m_cancelSnipeButton_Click");
			Assert.False(theMainForm.m_theSnipeForm.m_hashTimerInfo.ContainsKey("4500000003"));
			Assert.Equal("", Cell(theMainForm, "4500000003", "SnipeInfo"));
		}

		[Fact]
		public void SnipeTunerBidsOnTestAuctionsAndSetsTheSnipeSeconds()
		{
			MainForm theMainForm = m_fixture.m_theMainForm;
			SnipeForm theSnipeForm = OpenSnipe(theMainForm, "4500000001");
			theMainForm.Invoke(new MethodInvoker(() => { Ui.Field<TextBox>(theSnipeForm, "m_usernameTextBox").Text = "tester"; Ui.Field<TextBox>(theSnipeForm, "m_passwordTextBox").Text = "testpass"; }));
			theMainForm.BeginInvoke(new MethodInvoker(() => Ui.Click(theMainForm, theSnipeForm, "m_testSnipeButton_Click")));
			SnipeTunerForm theTunerForm = Ui.WaitForForm<SnipeTunerForm>(theMainForm);
			theMainForm.BeginInvoke(new MethodInvoker(() => Ui.Click(theMainForm, theTunerForm, "m_snipeTunerButton_Click")));
			string sResult = Ui.AnswerMessageBox(theMainForm, DialogResult.OK);
			Ui.CloseDialog(theMainForm, theTunerForm, DialogResult.OK);
			// a second run skips the listings this user now leads: no bid counts, and the seconds are kept
			theMainForm.BeginInvoke(new MethodInvoker(() => Ui.Click(theMainForm, theSnipeForm, "m_testSnipeButton_Click")));
			theTunerForm = Ui.WaitForForm<SnipeTunerForm>(theMainForm);
			// The second run is expected to show no message box, so its end is awaited through the
			// wait handle of the BeginInvoke result, for at most 60000 ms.
			IAsyncResult run = theMainForm.BeginInvoke(new MethodInvoker(() => Ui.Click(theMainForm, theTunerForm, "m_snipeTunerButton_Click")));
			Assert.True(run.AsyncWaitHandle.WaitOne(60000), "the second run did not end");
			Ui.CloseDialog(theMainForm, theTunerForm, DialogResult.OK);
			Ui.CloseDialog(theMainForm, theSnipeForm, DialogResult.Cancel);
			Assert.StartsWith("The average snipe time from your machine to eBay is 1 seconds.", sResult);
			// The first run's result of 1 second must also be stored as the SnipeSeconds setting.
			Assert.Equal("1", theMainForm.m_drSettings["SnipeSeconds"].ToString());
		}
	}
}
