/*
 * Runs the category refresh and the four screens (Buy-It-Now, going-going-gone, bid count and
 * below fair market) against the fixture's fixed auctions, and checks which Item IDs land in each
 * result table. ChooseCategories checks categories in a tab's tree, using FindNode to locate them
 * by Tag. HasItem scans a result table on the UI thread while a screen is still filling it, which
 * is why results are polled and not read at once.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BrilaVex.Tests
{
	[Collection("App")]
	public class ScreenTests
	{
		private AppFixture m_fixture;

		public ScreenTests(AppFixture a_fixture)
		{
			m_fixture = a_fixture;
		}

		public static TreeNode FindNode(TreeNodeCollection a_nodes, string a_sNumber)
		{
			foreach (TreeNode node in a_nodes)
			{
				// The search is depth-first: a node is tested before its children, and the first
				// node whose Tag equals the number is returned; it returns null when none does.
				if ((string)node.Tag == a_sNumber) return node;
				TreeNode found = FindNode(node.Nodes, a_sNumber);
				if (found != null) return found;
			}
			return null;
		}

		/// <summary>
		/// Opens a tab's category dialog, refreshes the categories from eBay when none are loaded,
		/// checks the ones given in that tab's tree and presses OK.
		/// </summary>
		public static void ChooseCategories(MainForm a_theMainForm, string a_sButtonHandler, string a_sTree, params string[] a_categories)
		{
			SelectCategoryForm theForm = Ui.Open<SelectCategoryForm>(a_theMainForm, a_theMainForm, a_sButtonHandler);
			a_theMainForm.Invoke(new MethodInvoker(delegate
			{
				TreeView tree = Ui.Field<TreeView>(theForm, a_sTree);
				// An empty tree means no categories are loaded yet, so the refresh handler fills
				// the tree first.
				if (tree.Nodes.Count == 0)
				{
					// Both handlers are non-public, so they are found by reflection and called
					// with a null sender and EventArgs.Empty; the whole sequence runs in one
					// Invoke on the UI thread.
					theForm.GetType().GetMethod("m_refreshButton_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(theForm, new object[] { null, EventArgs.Empty });
				}
				foreach (string sNumber in a_categories)
				{
					// FindNode returns null for a number that is not in the tree, and setting
					// Checked on that null then throws.
					FindNode(tree.Nodes, sNumber).Checked = true;
				}
				theForm.GetType().GetMethod("OKButton_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(theForm, new object[] { null, EventArgs.Empty });
			}));
			Ui.CloseDialog(a_theMainForm, theForm, DialogResult.OK);
		}

		public static bool HasItem(MainForm a_theMainForm, DataTable a_table, string a_sItemID)
		{
			// Invoke runs the scan on the UI thread, so the table is not read from the test thread
			// while the form works with it.
			return (bool)a_theMainForm.Invoke(new Func<bool>(delegate
			{
				foreach (DataRow dataRow in a_table.Rows)
				{
					if ((string)dataRow["Item ID"] == a_sItemID) return true;
				}
				return false;
			}));
		}

		[Fact]
		public void RefreshCategoriesFillsTheTreesAndSavesThem()
		{
			MainForm theMainForm = m_fixture.m_theMainForm;
			SelectCategoryForm theForm = Ui.Open<SelectCategoryForm>(theMainForm, theMainForm, "m_selectBidsCategoriesButton_Click");
			Ui.Click(theMainForm, theForm, "m_refreshButton_Click");
			int nTop = (int)theMainForm.Invoke(new Func<int>(() => theForm.m_bidsCategoryTreeView.Nodes.Count));
			TreeNode egyptian = (TreeNode)theMainForm.Invoke(new Func<TreeNode>(() => FindNode(theForm.m_bidsCategoryTreeView.Nodes, "37905")));
			TreeNode motors = (TreeNode)theMainForm.Invoke(new Func<TreeNode>(() => FindNode(theForm.m_globalCategoryTreeView.Nodes, "6001")));
			Ui.Click(theMainForm, theForm, "OKButton_Click");
			Ui.CloseDialog(theMainForm, theForm, DialogResult.OK);
			// The values were collected before the dialog closed and are asserted only now, so a
			// failure leaves no dialog open.
			Assert.Equal(4, nTop);
			// 37905 has to sit directly under 37903 in the tree.
			Assert.Equal("37903", egyptian.Parent.Tag);
			Assert.NotNull(motors);
			// Pressing OK writes the categories file with the refreshed tree in it.
			Assert.Contains("37905", System.IO.File.ReadAllText("categories"));
		}

		/// <summary>
		/// A criterion whose price and shipping boxes are left at the defaults Config.xml gives them:
		/// only its words and category typed.
		/// </summary>
		[Fact]
		public void BuyItNowScreenListsMatchesOfACriterionLeftAtItsDefaults()
		{
			MainForm theMainForm = m_fixture.m_theMainForm;
			EditSearchCriteriaForm theForm = Ui.Open<EditSearchCriteriaForm>(theMainForm, theMainForm, "AddButton_Click");
			theMainForm.Invoke(new MethodInvoker(delegate
			{
				Ui.Field<TextBox>(theForm, "m_categoryTextBox").Text = "267";
				Ui.Field<TextBox>(theForm, "m_searchPhraseTextBox").Text = "novel";
			}));
			Ui.Click(theMainForm, theForm, "OKButton_Click");
			Ui.CloseDialog(theMainForm, theForm, DialogResult.OK);
			Ui.Click(theMainForm, theMainForm, "m_BINScreenButton_Click");
			DataTable results = theMainForm.m_theBINScreener.m_dsBINResults.Tables["BINResults"];
			Ui.WaitUntil(() => HasItem(theMainForm, results, "4500000008") && HasItem(theMainForm, results, "4500000007"), 120, "no Buy-It-Now result");
			Ui.Click(theMainForm, theMainForm, "m_BINScreenButton_Click");
			Assert.Equal("US $45.00", results.Select("[Item ID] = '4500000008'")[0]["BIN Price"]);
		}

		[Fact]
		public void GoingGoingGoneFindsNoReserveItemsEndingWithinTheRange()
		{
			MainForm theMainForm = m_fixture.m_theMainForm;
			// a page whose last item has a reserve and ends within the range is still read
			ChooseCategories(theMainForm, "m_selectGGGCategoriesButton_Click", "m_gggCategoryTreeView", "37907");
			theMainForm.Invoke(new MethodInvoker(() => { theMainForm.m_maxAuctionNumericUpDown.Value = 60; theMainForm.m_minAuctionNumericUpDown.Value = 10; }));
			Ui.Click(theMainForm, theMainForm, "m_gggScreenButton_Click");
			DataTable results = theMainForm.m_theGGGScreener.m_dsGGGResults.Tables["GGGResults"];
			Ui.WaitUntil(() => HasItem(theMainForm, results, "4500000022"), 120, "the no-reserve item before a reserve one was not found");
			// The second screen starts only once m_bGGGRunning shows that the first has ended.
			Ui.WaitUntil(() => !(bool)theMainForm.Invoke(new Func<bool>(() => Ui.Field<bool>(theMainForm, "m_bGGGRunning"))), 120, "the screen did not end");

			ChooseCategories(theMainForm, "m_selectGGGCategoriesButton_Click", "m_gggCategoryTreeView", "20081");
			// Choosing 20081 has to leave it in the form's checked GGG categories.
			Assert.True(theMainForm.m_theSelectCategoryForm.m_hashCheckedGGGCategories.ContainsKey("20081"));
			theMainForm.Invoke(new MethodInvoker(() => { theMainForm.m_maxAuctionNumericUpDown.Value = 20; theMainForm.m_minAuctionNumericUpDown.Value = 10; }));
			Ui.Click(theMainForm, theMainForm, "m_gggScreenButton_Click");
			results = theMainForm.m_theGGGScreener.m_dsGGGResults.Tables["GGGResults"];
			// With the range set to 10 to 20, item 4500000002 has to come in while the two below
			// stay out.
			Ui.WaitUntil(() => HasItem(theMainForm, results, "4500000002"), 120, "the item ending in 10-20 minutes was not found");
			Assert.False(HasItem(theMainForm, results, "4500000003"));	// reserve not met
			Assert.False(HasItem(theMainForm, results, "4500000001"));	// ends later
		}

		[Fact]
		public void BidsScreenFindsItemsWithBidCountInRange()
		{
			MainForm theMainForm = m_fixture.m_theMainForm;
			ChooseCategories(theMainForm, "m_selectBidsCategoriesButton_Click", "m_bidsCategoryTreeView", "37903");
			// With a bid count range of 2 to 5, the item with 3 bids qualifies, while the ones
			// with 7 bids and with none do not.
			theMainForm.Invoke(new MethodInvoker(() => { theMainForm.m_maxBidsNumericUpDown.Value = 5; theMainForm.m_minBidsNumericUpDown.Value = 2; }));
			Ui.Click(theMainForm, theMainForm, "m_bidsScreenButton_Click");
			DataTable results = theMainForm.m_theBidsScreener.m_dsBidsResults.Tables["BidsResults"];
			Ui.WaitUntil(() => HasItem(theMainForm, results, "4500000001"), 120, "the item with 3 bids was not found");
			Assert.False(HasItem(theMainForm, results, "4500000003"));	// 7 bids
			Assert.False(HasItem(theMainForm, results, "4500000002"));	// no bids
		}

		[Fact]
		public void GlobalScreenFindsItemsBelowFairMarketAndMailsThem()
		{
			MainForm theMainForm = m_fixture.m_theMainForm;
			using (SmtpListener theServer = new SmtpListener("127.0.0.2"))
			{
				MailTests.SetMailSettings(theMainForm, "127.0.0.2", "me@example.com");
				ChooseCategories(theMainForm, "m_selectGlobalCategoriesButton_Click", "m_globalCategoryTreeView", "37905");
				// With a minimum of 35% below fair market, US $25.00 against US $40.00 is 15/40 =
				// 37.50% and qualifies, while 4500000001 at 30.56% does not.
				theMainForm.Invoke(new MethodInvoker(() => { theMainForm.m_fairMarketMinNumericUpDown.Value = 35; theMainForm.m_minGlobalTimeNumericUpDown.Value = 10; theMainForm.m_notifyCheckBox.Checked = true; }));
				Ui.Click(theMainForm, theMainForm, "m_globalScreenButton_Click");
				DataTable results = theMainForm.m_theGlobalScreener.m_dsGlobalResults.Tables["GlobalResults"];
				Ui.WaitUntil(() => HasItem(theMainForm, results, "4500000002"), 120, "the item 37.5% below fair market was not found");
				string sMessage = theServer.WaitForMessage("BrilaVex Global Screening Notification", 30);
				// Notify is turned off before any assertion, so a failure does not leave it on for
				// later tests; the screen handler is clicked once more here too.
				Ui.Click(theMainForm, theMainForm, "m_globalScreenButton_Click");
				theMainForm.Invoke(new MethodInvoker(() => theMainForm.m_notifyCheckBox.Checked = false));
				Assert.False(HasItem(theMainForm, results, "4500000001"));	// 30.56% below
				Assert.Contains("Item# 4500000002 \"EGYPTIAN BRONZE CAT FIGURE\" is currently priced US $25.00, 37.50% below the calculated Fair Market price of US $40.00", sMessage);
			}
		}
	}
}
