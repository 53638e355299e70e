using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace BrilaVex.Tests
{
	[Collection("App")]
	public class ListTests
	{
		private AppFixture m_fixture;

		public ListTests(AppFixture a_fixture)
		{
			m_fixture = a_fixture;
		}

		/// <summary>
		/// A click as the mouse gives it: the grid's own mouse handlers at the middle of the row's
		/// title cell.
		/// </summary>
		private static void SelectRow(MainForm a_theMainForm, int a_nTab, string a_sGrid, DataTable a_table, string a_sItemID)
		{
			a_theMainForm.Invoke(new MethodInvoker(() => Ui.Field<TabControl>(a_theMainForm, "m_tabControlMain").SelectedIndex = a_nTab));
			// A short pause lets the newly shown tab lay out its grid before the cell bounds are
			// taken.
			System.Threading.Thread.Sleep(500);
			a_theMainForm.Invoke(new MethodInvoker(delegate
			{
				DataGrid grid = Ui.Field<DataGrid>(a_theMainForm, a_sGrid);
				// The row's position in the table is used as the grid row, so the grid must show
				// the rows in table order; Select(...)[0] throws when the Item ID is absent.
				int nRow = a_table.Rows.IndexOf(a_table.Select("[Item ID] = '" + a_sItemID + "'")[0]);
				GridColumnStylesCollection columns = grid.TableStyles[a_table.TableName].GridColumnStyles;
				System.Drawing.Rectangle cell = grid.GetCellBounds(nRow, columns.IndexOf(columns["Title"]));
				// The click lands in the centre of the cell: a cell at X 40 with width 200 is
				// clicked at X 140. It is one left click.
				MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
				Ui.Call(grid, grid, "OnMouseDown", click);
				Ui.Call(grid, grid, "OnMouseUp", click);
			}));
		}

		/// <summary>
		/// Rows copied into an emptied Saved list show, and a click on the second makes it the one
		/// Edit Note… and Delete act on.
		/// </summary>
		[Fact]
		public void CopyToSavedEditNoteAndDelete()
		{
			MainForm theMainForm = m_fixture.m_theMainForm;
			MonitorTests.Import(theMainForm, "4500000001");
			MonitorTests.Import(theMainForm, "4500000008");
			theMainForm.Invoke(new MethodInvoker(delegate
			{
				Ui.Field<TabControl>(theMainForm, "m_tabControlMain").SelectedIndex = 7;
				// With Delete All checked, the delete handler empties the whole Saved list, so the
				// copies below start from zero.
				Ui.Field<CheckBox>(theMainForm, "m_deleteAllSavedCheckBox").Checked = true;
			}));
			Ui.Click(theMainForm, theMainForm, "m_deleteSavedButton_Click");
			DataTable saved = theMainForm.m_theSaved.m_dsSaved.Tables["Saved"];
			Assert.Equal(0, saved.Rows.Count);
			foreach (string sItemID in new string[] { "4500000001", "4500000008" })
			{
				SelectRow(theMainForm, 0, "m_dataGridMonitor", theMainForm.m_theMonitor.m_dsMonitor.Tables["Monitor"], sItemID);
				Ui.Click(theMainForm, theMainForm, "m_saveButton_Click");
			}
			Assert.Equal("SIGNED FIRST EDITION NOVEL", saved.Select("[Item ID] = '4500000008'")[0]["Title"]);

			// The second copied row is selected again on the Saved tab, index 7, so that Edit
			// Note… acts on it and not on the first row.
			SelectRow(theMainForm, 7, "m_dataGridSaved", saved, "4500000008");
			NoteForm theNoteForm = Ui.Open<NoteForm>(theMainForm, theMainForm, "m_editNoteButton_Click");
			theMainForm.Invoke(new MethodInvoker(() => Ui.Field<TextBox>(theNoteForm, "m_noteTextBox").Text = "ask about the jacket"));
			Ui.Click(theMainForm, theNoteForm, "m_OKButton_Click");
			Ui.CloseDialog(theMainForm, theNoteForm, DialogResult.OK);
			Assert.Equal("ask about the jacket", saved.Select("[Item ID] = '4500000008'")[0]["Note"]);
			// The write to SavedList.xml is awaited on its own, apart from the change in memory.
			Ui.WaitUntil(() => File.ReadAllText("SavedList.xml").Contains("ask about the jacket"), 10, "the note was not saved");

			SelectRow(theMainForm, 7, "m_dataGridSaved", saved, "4500000008");
			Ui.Click(theMainForm, theMainForm, "m_deleteSavedButton_Click");
			Assert.Empty(saved.Select("[Item ID] = '4500000008'"));
			Assert.Single(saved.Select("[Item ID] = '4500000001'"));
		}

		[Fact]
		public void DeleteFromListRemovesTheSelectedRow()
		{
			MainForm theMainForm = m_fixture.m_theMainForm;
			MonitorTests.Import(theMainForm, "4500000001");
			MonitorTests.Import(theMainForm, "4500000006");
			Assert.Equal("    -", SnipeTests.Cell(theMainForm, "4500000006", "#Bids"));	// Constants.NO_BIDS: Dutch
			SelectRow(theMainForm, 0, "m_dataGridMonitor", theMainForm.m_theMonitor.m_dsMonitor.Tables["Monitor"], "4500000006");
			Ui.Click(theMainForm, theMainForm, "m_deleteMonitorButton_Click");
			Assert.Null(MonitorTests.MonitorRow(theMainForm, "4500000006"));
		}

		[Fact]
		public void ColumnSortOrdersRowsByAmountBothWays()
		{
			MainForm theMainForm = m_fixture.m_theMainForm;
			foreach (string sItemID in new string[] { "4500000001", "4500000008", "4500000013" })
			{
				MonitorTests.Import(theMainForm, sItemID);
			}
			DataTable table = theMainForm.m_theMonitor.m_dsMonitor.Tables["Monitor"];
			Ui.Call(theMainForm, theMainForm, "SortByColumn", "High Bid", table);
			decimal[] up = HighBids(theMainForm);
			Ui.Call(theMainForm, theMainForm, "SortByColumn", "High Bid", theMainForm.m_theMonitor.m_dsMonitor.Tables["Monitor"]);
			decimal[] down = HighBids(theMainForm);
			// The direction of the first sort is not assumed: whichever pass put the largest
			// amount first must start with 6200.
			Assert.Equal(6200m, up[0] > up[up.Length - 1] ? up[0] : down[0]);
			// Reversing the second pass must give exactly the first, so the two sorts are opposite
			// orders of the same rows.
			Array.Reverse(down);
			Assert.Equal(up, down);
		}

		private static decimal[] HighBids(MainForm a_theMainForm)
		{
			return (decimal[])a_theMainForm.Invoke(new Func<decimal[]>(delegate
			{
				DataTable table = a_theMainForm.m_theMonitor.m_dsMonitor.Tables["Monitor"];
				decimal[] amounts = new decimal[table.Rows.Count];
				for (int i = 0; i < amounts.Length; i++)
				{
					amounts[i] = a_theMainForm.m_theEbaySearch.GetDecimal((string)table.Rows[i]["High Bid"]);
				}
				return amounts;
			}));
		}
	}
}
