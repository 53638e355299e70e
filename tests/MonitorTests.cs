/*
 * Covers adding one auction to the Monitor list by Item ID and what a refresh fills in. Import
 * drives the Import dialog and returns the text of its status label, and MonitorRow finds the
 * added row in the Monitor table by Item ID, or returns null when there is none.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace BrilaVex.Tests
{
	[Collection("App")]
	public class MonitorTests
	{
		private AppFixture m_fixture;

		public MonitorTests(AppFixture a_fixture)
		{
			m_fixture = a_fixture;
		}

		public static DataRow MonitorRow(MainForm a_theMainForm, string a_sItemID)
		{
			foreach (DataRow dataRow in a_theMainForm.m_theMonitor.m_dsMonitor.Tables["Monitor"].Rows)
			{
				if ((string)dataRow["Item ID"] == a_sItemID) return dataRow;
			}
			return null;
		}

		public static string Import(MainForm a_theMainForm, string a_sItemID)
		{
			ImportForm theImportForm = Ui.Open<ImportForm>(a_theMainForm, a_theMainForm, "m_importMenuItem_Click");
			a_theMainForm.Invoke(new MethodInvoker(() => Ui.Field<TextBox>(theImportForm, "m_itemIDTextBox").Text = a_sItemID));
			Ui.Click(a_theMainForm, theImportForm, "m_importButton_Click");
			// The status text is read before the dialog is closed, since the label goes with the
			// dialog.
			string sStatus = (string)a_theMainForm.Invoke(new Func<string>(() => Ui.Field<Label>(theImportForm, "m_importStatusLabel").Text));
			Ui.CloseDialog(a_theMainForm, theImportForm, DialogResult.OK);
			return sStatus;
		}

		[Fact]
		public void ImportAddsTheItemAndRefreshFillsItsFields()
		{
			MainForm theMainForm = m_fixture.m_theMainForm;
			Assert.Equal("Import OK", Import(theMainForm, "4500000001"));
			DataRow dataRow = MonitorRow(theMainForm, "4500000001");
			Assert.Equal("EGYPTIAN SCARAB AMULET", dataRow["Title"]);
			Assert.Equal("US $12.50", dataRow["High Bid"]);
			Assert.Equal("3", dataRow["#Bids"]);
			Assert.Equal("US $5.00", dataRow["S&H"]);
			Assert.Matches("^[0-9]+ MINS [0-9]+ SECS$", (string)dataRow["Time Left"]);

			Ui.Click(theMainForm, theMainForm, "m_refreshButton_Click");
			// Fair Market is filled in only after Refresh Now!, so the test polls for it.
			Ui.WaitUntil(() => (string)theMainForm.Invoke(new Func<string>(() => (string)dataRow["Fair Market"])) == "US $18.00", 60, "no fair market after Refresh Now!");
			// A high bid of 12.50 against a fair market of 18.00 gives 5.50 / 18.00 = 0.30555…,
			// shown rounded as 30.56%.
			Assert.Equal("30.56%", dataRow["%Below"]);
		}

		[Fact]
		public void ImportOfUnknownItemFails()
		{
			// An Item ID that the server does not know gives the failure status.
			Assert.Equal("Import FAILED", Import(m_fixture.m_theMainForm, "4599999999"));
		}
	}
}
