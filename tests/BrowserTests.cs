/*
 * Checks the browser toolbars of MainForm and BrowserForm by passing each button to their
 * m_toolBar_ButtonClick handler and then reading the URL the embedded web browser reports. The
 * first test also checks that Import leaves the monitor list unchanged on a search page but adds
 * an item back when that item's page is shown. It sets this up with the monitor and snipe tests'
 * helpers.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace BrilaVex.Tests
{
	[Collection("App")]
	public class BrowserTests
	{
		private AppFixture m_fixture;

		public BrowserTests(AppFixture a_fixture)
		{
			m_fixture = a_fixture;
		}

		private static string Press(MainForm a_theMainForm, string a_sButton)
		{
			// The button is read by reflection, and the handler and the LocationURL read both run
			// on the UI thread, which owns the ActiveX browser.
			ToolBarButton button = Ui.Field<ToolBarButton>(a_theMainForm, a_sButton);
			Ui.Call(a_theMainForm, a_theMainForm, "m_toolBar_ButtonClick", null, new ToolBarButtonClickEventArgs(button));
			return (string)a_theMainForm.Invoke(new Func<string>(() => Ui.Field<AxSHDocVw.AxWebBrowser>(a_theMainForm, "m_webBrowser").LocationURL));
		}

		[Fact]
		public void ComparisonShoppingButtonsWalkTheHistoryAndImport()
		{
			MainForm theMainForm = m_fixture.m_theMainForm;
			// The & checks escaping: the Google and Amazon URLs get %26 with spaces left as they
			// are, while the completed-items URL also encodes spaces as %20.
			theMainForm.Invoke(new MethodInvoker(() => Ui.Field<TextBox>(theMainForm, "m_searchTextBox").Text = "scarab & amulet"));
			Assert.Equal("http://www.google.com/search?&q=scarab %26 amulet", Press(theMainForm, "m_toolBarButtonGoogle"));
			Assert.Equal("http://www.amazon.com/exec/obidos/search-handle-url/index=blended&field-keywords=scarab %26 amulet", Press(theMainForm, "m_toolBarButtonAmazon"));
			Assert.StartsWith("http://search-completed.ebay.com/search/search.dll?MfcISAPICommand=GetResult&query=scarab%20%26%20amulet", Press(theMainForm, "m_toolBarButtonCompleted"));
			// Back from the completed search returns to the Amazon page, and Next goes forward to
			// it again.
			Assert.StartsWith("http://www.amazon.com/", Press(theMainForm, "m_toolBarButtonBack"));
			Assert.StartsWith("http://search-completed.ebay.com/", Press(theMainForm, "m_toolBarButtonNext"));
			// On a search page Import must leave the row count as it was.
			int nRows = theMainForm.m_theMonitor.m_dsMonitor.Tables["Monitor"].Rows.Count;
			Press(theMainForm, "m_toolBarButtonImport");
			Assert.Equal(nRows, theMainForm.m_theMonitor.m_dsMonitor.Tables["Monitor"].Rows.Count);

			theMainForm.Invoke(new MethodInvoker(() => Ui.Field<TabControl>(theMainForm, "m_tabControlMain").SelectedIndex = 0));
			// Item 4500000002 is imported, made current and opened by double-click, so Home must
			// lead to its item page with category 37905.
			MonitorTests.Import(theMainForm, "4500000002");
			SnipeTests.MakeCurrent(theMainForm, "4500000002");
			Ui.Click(theMainForm, theMainForm, "m_dataGridMonitor_DoubleClick");
			Assert.Equal("http://cgi.ebay.com/ws/eBayISAPI.dll?ViewItem&item=4500000002&category=37905", Press(theMainForm, "m_toolBarButtonHome"));
			// The row is deleted on the UI thread; importing while that item page is shown must
			// add it back.
			theMainForm.Invoke(new MethodInvoker(() => MonitorTests.MonitorRow(theMainForm, "4500000002").Delete()));
			Press(theMainForm, "m_toolBarButtonImport");
			Assert.NotNull(MonitorTests.MonitorRow(theMainForm, "4500000002"));
		}

		[Fact]
		public void BrowserFormButtonsSearchAndGoHome()
		{
			MainForm theMainForm = m_fixture.m_theMainForm;
			BrowserForm theBrowserForm = (BrowserForm)theMainForm.Invoke(new Func<BrowserForm>(delegate
			{
				// Created and shown on the UI thread with a home URL, search text and category
				// 37905, which the Completed URL carries as category0 and CNET ignores for its own
				// cat value.
				BrowserForm form = new BrowserForm("http://cgi.ebay.com/ws/eBayISAPI.dll?ViewItem&item=4500000001", "scarab", "37905", theMainForm);
				form.Show();
				return form;
			}));
			Func<string, string> press = delegate(string a_sButton)
			{
				ToolBarButton button = Ui.Field<ToolBarButton>(theBrowserForm, a_sButton);
				Ui.Call(theMainForm, theBrowserForm, "m_toolBar_ButtonClick", null, new ToolBarButtonClickEventArgs(button));
				return (string)theMainForm.Invoke(new Func<string>(() => Ui.Field<AxSHDocVw.AxWebBrowser>(theBrowserForm, "m_webBrowser").LocationURL));
			};
			Assert.Equal("http://www.search.com/search?q=scarab&channel=1&cat=19", press("m_toolBarButtonCNET"));
			Assert.StartsWith("http://search-completed.ebay.com/search/search.dll?MfcISAPICommand=GetResult&query=scarab&category0=37905", press("m_toolBarButtonCompleted"));
			Assert.Equal("http://cgi.ebay.com/ws/eBayISAPI.dll?ViewItem&item=4500000001", press("m_toolBarButtonHome"));
			// Close must dispose the form, which is checked on the UI thread.
			press("m_toolBarButtonClose");
			Assert.True((bool)theMainForm.Invoke(new Func<bool>(() => theBrowserForm.IsDisposed)));
		}
	}
}
