/*
 * Drives the search-criteria features of the running main form from the test thread: adding,
 * editing, toggling and deleting a criterion, opening its test search in a browser window,
 * averaging completed items, and running a search whose hit is sent to the monitor. Every control
 * read or write is passed to the form's thread with Invoke. Clicks whose handlers open another
 * window or a message box are queued with BeginInvoke, so this thread stays free to answer or wait
 * for it. AddCriterion and FillCriterion are public and static so other test classes can seed
 * criteria the same way.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace BrilaVex.Tests
{
	/// <summary>
	/// Belongs to the xUnit collection named App, so these tests share one AppFixture, and with it
	/// one main form, and do not run in parallel with the other tests in that collection.
	/// </summary>
	[Collection("App")]
	public class SearchTests
	{
		private AppFixture m_fixture;

		public SearchTests(AppFixture a_fixture)
		{
			m_fixture = a_fixture;
		}

		/// <summary>
		/// Looked up anew on every read, so each use sees the table the search object holds at that
		/// moment.
		/// </summary>
		private DataTable Criteria
		{
			get { return m_fixture.m_theMainForm.m_theEbaySearch.m_dsSearchCriteria.Tables["SearchCriteria"]; }
		}

		/// <summary>
		/// Fills the criterion dialog as a user does, each box left with the text its LostFocus
		/// leaves there.
		/// </summary>
		public static void FillCriterion(MainForm a_theMainForm, EditSearchCriteriaForm a_theForm, string a_sPhrase, string a_sCategory)
		{
			// All six boxes are set in one call on the form's thread. The price and shipping
			// limits are fixed, so only the phrase and category vary between callers.
			a_theMainForm.Invoke(new MethodInvoker(delegate
			{
				Ui.Field<TextBox>(a_theForm, "m_categoryTextBox").Text = a_sCategory;
				Ui.Field<TextBox>(a_theForm, "m_searchPhraseTextBox").Text = a_sPhrase;
				Ui.Field<TextBox>(a_theForm, "m_minPriceTextBox").Text = "0.01";
				Ui.Field<TextBox>(a_theForm, "m_maxPriceTextBox").Text = "100.00";
				Ui.Field<TextBox>(a_theForm, "m_minSHTextBox").Text = "0.00";
				Ui.Field<TextBox>(a_theForm, "m_maxSHTextBox").Text = "10.00";
			}));
		}

		public static void AddCriterion(MainForm a_theMainForm, string a_sPhrase, string a_sCategory)
		{
			EditSearchCriteriaForm theForm = Ui.Open<EditSearchCriteriaForm>(a_theMainForm, a_theMainForm, "AddButton_Click");
			FillCriterion(a_theMainForm, theForm, a_sPhrase, a_sCategory);
			Ui.Click(a_theMainForm, theForm, "OKButton_Click");
			Ui.CloseDialog(a_theMainForm, theForm, DialogResult.OK);
		}

		/// <summary>
		/// Selects a grid row on the form's thread. The toggle, delete and monitor buttons clicked
		/// after this are expected to act on that row.
		/// </summary>
		private static void Select(MainForm a_theMainForm, string a_sGrid, int a_nRow)
		{
			a_theMainForm.Invoke(new MethodInvoker(() => Ui.Field<DataGrid>(a_theMainForm, a_sGrid).Select(a_nRow)));
		}

		[Fact]
		public void CriteriaAreAddedEditedToggledDeletedAndSaved()
		{
			MainForm theMainForm = m_fixture.m_theMainForm;
			// The new criterion is appended, so with 3 rows before it, it sits at index 3, and
			// after the delete the count must be back to 3.
			int nBefore = Criteria.Rows.Count;
			AddCriterion(theMainForm, "roman lamp", "37907");
			DataRow dataRow = Criteria.Rows[nBefore];
			// A freshly added criterion has an empty Active cell, and the toggle later sets it to
			// No.
			Assert.Equal("", dataRow["Active"]);
			Assert.Equal("roman lamp", dataRow["Search For"]);
			Assert.Equal("All words", dataRow["Search Type"]);

			// Tab 2 is brought up and the grid's current row is set to the new criterion before
			// the double-click handler opens it for editing.
			theMainForm.Invoke(new MethodInvoker(() => Ui.Field<TabControl>(theMainForm, "m_tabControlMain").SelectedIndex = 2));
			theMainForm.Invoke(new MethodInvoker(() => Ui.Field<DataGrid>(theMainForm, "m_dataGridSearchCriteria").CurrentRowIndex = nBefore));
			EditSearchCriteriaForm theForm = Ui.Open<EditSearchCriteriaForm>(theMainForm, theMainForm, "m_dataGridSearchCriteria_DoubleClick");
			theMainForm.Invoke(new MethodInvoker(delegate
			{
				Ui.Field<TextBox>(theForm, "m_searchPhraseTextBox").Text = "oil lamp";
				// a click on a match type, then the space bar on it, leaves it checked
				CheckedListBox list = Ui.Field<CheckedListBox>(theForm, "m_searchTypeCheckedListBox");
				// The click lands at the centre of item 2, which the asserts after OK expect to be
				// saved as Exact phrase.
				System.Drawing.Rectangle item = list.GetItemRectangle(2);
				MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, item.X + item.Width / 2, item.Y + item.Height / 2, 0);
				Ui.Call(list, list, "OnMouseDown", click);
				Ui.Call(list, list, "OnMouseUp", click);
				Ui.Call(list, list, "OnKeyPress", new KeyPressEventArgs(' '));
			}));
			Ui.Click(theMainForm, theForm, "OKButton_Click");
			Ui.CloseDialog(theMainForm, theForm, DialogResult.OK);
			Assert.Equal("oil lamp", dataRow["Search For"]);
			Assert.Equal("Exact phrase", dataRow["Search Type"]);
			// After OK, the new phrase must also appear in SearchCriteria.xml in the working
			// directory.
			Assert.Contains("oil lamp", System.IO.File.ReadAllText("SearchCriteria.xml"));

			Select(theMainForm, "m_dataGridSearchCriteria", nBefore);
			Ui.Click(theMainForm, theMainForm, "m_toggleButton_Click");
			Assert.Equal("No", dataRow["Active"]);

			Select(theMainForm, "m_dataGridSearchCriteria", nBefore);
			// Deleting the row returns the table to its size before the test, so the shared
			// fixture is left as it was found.
			Ui.Click(theMainForm, theMainForm, "m_deleteButton_Click");
			Assert.Equal(nBefore, Criteria.Rows.Count);
		}

		[Fact]
		public void TestSearchShowsTheCriterionsSearchInABrowserWindow()
		{
			MainForm theMainForm = m_fixture.m_theMainForm;
			EditSearchCriteriaForm theForm = Ui.Open<EditSearchCriteriaForm>(theMainForm, theMainForm, "AddButton_Click");
			FillCriterion(theMainForm, theForm, "scarab amulet", "37905");
			// The click is queued so this thread does not wait on the handler and can go on to
			// find the browser window it opens.
			theMainForm.BeginInvoke(new MethodInvoker(() => Ui.Click(theMainForm, theForm, "TestSearchButton_Click")));
			BrowserForm theBrowserForm = Ui.WaitForForm<BrowserForm>(theMainForm);
			// The address is read on the form's thread. The asserts come after both windows are
			// closed, so a failing assert leaves neither open for later tests.
			string sURL = (string)theMainForm.Invoke(new Func<string>(() => Ui.Field<AxSHDocVw.AxWebBrowser>(theBrowserForm, "m_webBrowser").LocationURL));
			theMainForm.Invoke(new MethodInvoker(theBrowserForm.Close));
			Ui.CloseDialog(theMainForm, theForm, DialogResult.Cancel);
			Assert.StartsWith("http://search.ebay.com/search/search.dll?MfcISAPICommand=GetResult&SortProperty=MetaNewSort", sURL);
			// The query carries the phrase with its space as a plus sign, and the price limits and
			// category exactly as FillCriterion typed them.
			Assert.Contains("&query=scarab+amulet&search_option=1&minPrice=0.01&maxPrice=100.00&category0=37905", sURL);
		}

		[Fact]
		public void CalculateFairMarketAveragesMatchingCompletedItems()
		{
			MainForm theMainForm = m_fixture.m_theMainForm;
			EditSearchCriteriaForm theForm = Ui.Open<EditSearchCriteriaForm>(theMainForm, theMainForm, "AddButton_Click");
			FillCriterion(theMainForm, theForm, "scarab amulet", "37905");
			// Each Average click ends in a message box. Queuing it lets AnswerMessageBox press OK
			// and return the box's text.
			theMainForm.BeginInvoke(new MethodInvoker(() => Ui.Click(theMainForm, theForm, "AverageButton_Click")));
			string sFound = Ui.AnswerMessageBox(theMainForm, DialogResult.OK);
			// The same dialog is reused and FillCriterion overwrites every box. The first phrase
			// must average 18.00 and the second must find nothing.
			FillCriterion(theMainForm, theForm, "sphinx", "37905");
			theMainForm.BeginInvoke(new MethodInvoker(() => Ui.Click(theMainForm, theForm, "AverageButton_Click")));
			string sNone = Ui.AnswerMessageBox(theMainForm, DialogResult.OK);
			Ui.CloseDialog(theMainForm, theForm, DialogResult.Cancel);
			Assert.StartsWith("Calculated Fair Market Price = ", sFound);
			Assert.Contains("18.00", sFound);
			Assert.StartsWith("No matching completed auctions found", sNone);
		}

		[Fact]
		public void StartSearchFillsResultsAndSavesToMonitor()
		{
			MainForm theMainForm = m_fixture.m_theMainForm;
			// An empty category is passed, so this criterion searches without one.
			AddCriterion(theMainForm, "egyptian bronze", "");
			DataTable results = theMainForm.m_theEbaySearch.m_dsSearchResults.Tables["SearchResults"];
			Ui.Click(theMainForm, theMainForm, "m_searchButton_Click");
			// Waits until item 4500000002 appears in the results table, failing with the given
			// message once the limit of 120 passes.
			Ui.WaitUntil(() => ScreenTests.HasItem(theMainForm, theMainForm.m_theEbaySearch.m_dsSearchResults.Tables["SearchResults"], "4500000002"), 120, "no search result");
			Ui.Click(theMainForm, theMainForm, "m_searchButton_Click");
			// Fetched again after the second click instead of reusing the reference taken before
			// the search, so the checks run on the table the search object holds now.
			results = theMainForm.m_theEbaySearch.m_dsSearchResults.Tables["SearchResults"];
			DataRow dataRow = results.Select("[Item ID] = '4500000002'")[0];
			// Item 4500000003 must not be among the results even though 4500000002 is.
			Assert.Empty(results.Select("[Item ID] = '4500000003'"));
			Assert.Equal("EGYPTIAN BRONZE CAT FIGURE", dataRow["Title"]);
			Assert.Equal("US $25.00", dataRow["High Bid"]);
			Assert.Equal("0", dataRow["#Bids"]);
			Assert.Equal("US $8.00", dataRow["S&H"]);
			Assert.Equal(true, dataRow["No Reserve?"]);

			// Results live on tab 1. Selecting the found row there lets the monitor button set its
			// Monitor cell to Yes and add a row for it to the monitor table.
			theMainForm.Invoke(new MethodInvoker(() => Ui.Field<TabControl>(theMainForm, "m_tabControlMain").SelectedIndex = 1));
			Select(theMainForm, "m_dataGridSearchResults", results.Rows.IndexOf(dataRow));
			Ui.Click(theMainForm, theMainForm, "m_monitorSearchButton_Click");
			Assert.Equal("Yes", dataRow["Monitor"]);
			Assert.NotNull(MonitorTests.MonitorRow(theMainForm, "4500000002"));
		}
	}
}
