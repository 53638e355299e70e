/*
 * Drives the main window's search-criteria grid and its BIN and bids result grids. Mouse and
 * button events select, sort, toggle, delete, monitor or open rows, and most handlers then call
 * one of the Set...ScreenStates methods. Those methods rebuild which buttons and menu items are
 * enabled from the row counts of the tables and the grid selection. Criteria rows live in
 * m_theEbaySearch.m_dsSearchCriteria and are saved with WriteXML after toggles and deletes. A BIN
 * screen runs m_theBINScreener.DoScreen on a thread that DoBINScreen starts and StopBINThread
 * ends, and the public setters and row-creating methods give other classes a way to update this
 * form. One m_bResizeColumn flag is shared by all three grids: a mouse-down on a column border
 * sets it, and the next mouse-up only clears it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections;
using System.Windows.Forms;
using System.Threading;
using System.Net.Mail;

namespace BrilaVex
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Disables the search monitor button and the print item, then turns them back on from the
		/// results table. Print needs at least one result row, and monitor also needs at least one
		/// of those rows selected in the grid. The button text follows m_bSearchRunning, and the
		/// progress bar is zeroed only when no search runs.
		/// </summary>
		private void SetSearchScreenStates()
		{
			try
			{
				m_monitorSearchButton.Enabled = false;
				m_printMenuItem.Enabled = false;

				if (m_bSearchRunning) m_searchButton.Text = "Halt Search";
				else 
				{
					m_searchButton.Text = "Start Search!";
					m_searchProgressBar.Value = 0;
				}
				if (m_theEbaySearch.m_dsSearchResults.Tables[Constants.DATASET_SEARCHRESULTS].Rows.Count > 0)
				{
					m_printMenuItem.Enabled = true;
					// Grid row i is checked for each table row index, and the loop stops at the
					// first selected row because one is enough.
					for (int i = 0; i < m_theEbaySearch.m_dsSearchResults.Tables[Constants.DATASET_SEARCHRESULTS].Rows.Count; i++)
					{
						if (m_dataGridSearchResults.IsSelected(i))
						{
							m_monitorSearchButton.Enabled = true;
							break;
						}
					}
				}
			}
			catch (Exception ex) { ExceptionLog("[Class=MainForm][Method=SetSearchScreenStates][ExceptionMessage=" + ex.Message + "]"); }
		}

		// SEARCH CRITERIA

		private void m_dataGridSearchCriteria_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				// The currency manager's Current is a DataRowView of the grid's current row, and
				// its underlying DataRow is what the edit dialog changes in place.
				BindingManagerBase manager = this.BindingContext[m_dataGridSearchCriteria.DataSource, Constants.DATASET_SEARCHCRITERIA];
				DataRowView  dataRowView = (DataRowView) manager.Current;
				DataRow dataRow = dataRowView.Row;

				SetSearchCriteriaScreenStates();

				// The existing row is passed with true, whereas AddButton_Click passes a new
				// detached row with false. ShowDialog blocks until the dialog closes.
				EditSearchCriteriaForm editSearchCriteriaForm = new EditSearchCriteriaForm(this, m_theEbaySearch, m_theSelectCategoryForm, dataRow, true);
				editSearchCriteriaForm.ShowDialog();
			}
			catch (Exception ex) { ExceptionLog("[Class=MainForm][Method=m_dataGridSearchCriteria_DoubleClick][ExceptionMessage=" + ex.Message + "]"); }
		}

		private void m_dataGridSearchCriteria_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				// Only a press on a column border is recorded. The matching mouse-up then returns
				// early, so finishing a resize drag is not taken as a select, select-all or sort.
				DataGrid.HitTestInfo myHitTest = m_dataGridSearchCriteria.HitTest(new Point(e.X,e.Y));
				if (myHitTest.Type == System.Windows.Forms.DataGrid.HitTestType.ColumnResize) m_bResizeColumn = true;
			}
			catch (Exception ex) { ExceptionLog("[Class=MainForm][Method=m_dataGridSearchCriteria_MouseDown][ExceptionMessage=" + ex.Message + "]"); }
		}

		private void m_dataGridSearchCriteria_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				// A resize begun on mouse-down ends here. The flag is cleared and nothing else
				// runs, not even the state refresh.
				if (m_bResizeColumn)
				{
					m_bResizeColumn = false;
					return;
				}

				DataGrid.HitTestInfo myHitTest = m_dataGridSearchCriteria.HitTest(new Point(e.X,e.Y));
				// A hit on no row and no column toggles the selection of every row, and row 0
				// decides the direction. Example: with three rows and only row 1 selected, row 0
				// is unselected, so bSelect is true and rows 0 to 2 all become selected. If row 0
				// had been selected, all three would be unselected.
				if (myHitTest.Row == -1 && myHitTest.Column == -1) 
				{
					if (this.m_dataGridSearchCriteria.BindingContext[m_dataGridSearchCriteria.DataSource, m_dataGridSearchCriteria.DataMember].Count > 0)
					{
						bool bSelect = !m_dataGridSearchCriteria.IsSelected(0);
						for (int i = 0; i < this.m_dataGridSearchCriteria.BindingContext[m_dataGridSearchCriteria.DataSource, m_dataGridSearchCriteria.DataMember].Count; i++)
						{
							if (bSelect) m_dataGridSearchCriteria.Select(i);
							else m_dataGridSearchCriteria.UnSelect(i);
						}
					}
				}
				else if (myHitTest.Type == System.Windows.Forms.DataGrid.HitTestType.RowHeader
					|| myHitTest.Type == System.Windows.Forms.DataGrid.HitTestType.Cell)
				{
					// Only a cell hit selects its row here. A row-header hit gets no explicit
					// Select and falls through to the state refresh.
					if (myHitTest.Type == System.Windows.Forms.DataGrid.HitTestType.Cell) m_dataGridSearchCriteria.Select(myHitTest.Row);
				}
				else if (myHitTest.Type == System.Windows.Forms.DataGrid.HitTestType.ColumnHeader)
				{
					// The hit test's column index is used to look up the table column, so the sort
					// key is the table column at that position.
					SortByColumn(m_theEbaySearch.m_dsSearchCriteria.Tables[Constants.DATASET_SEARCHCRITERIA].Columns[myHitTest.Column].ColumnName,
						m_theEbaySearch.m_dsSearchCriteria.Tables[Constants.DATASET_SEARCHCRITERIA]);
				}
				// Runs after every mouse-up that isn't the end of a resize, so the toggle and
				// delete buttons follow the new selection.
				SetSearchCriteriaScreenStates();
			}
			catch (Exception ex) { ExceptionLog("[Class=MainForm][Method=m_dataGridSearchCriteria_MouseUp][ExceptionMessage=" + ex.Message + "]"); }
		}

		private void AddButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				// NewRow gives a row with the table's columns that is not yet in the table, and
				// the dialog fills it in.
				DataRow dataRow = m_theEbaySearch.m_dsSearchCriteria.Tables[Constants.DATASET_SEARCHCRITERIA].NewRow();
				EditSearchCriteriaForm editSearchCriteriaForm = new EditSearchCriteriaForm(this, m_theEbaySearch, m_theSelectCategoryForm, dataRow, false);
				editSearchCriteriaForm.ShowDialog();
				// The new row stays detached unless the dialog returns OK, so a cancelled add
				// leaves the table unchanged. Unbound for the add, as Mono's DataGrid fails on a
				// first row added while it is bound, then bound again to show it.
				m_dataGridSearchCriteria.SetDataBinding(null, "");
				if (editSearchCriteriaForm.DialogResult == DialogResult.OK) m_theEbaySearch.m_dsSearchCriteria.Tables[Constants.DATASET_SEARCHCRITERIA].Rows.Add(dataRow);
				m_dataGridSearchCriteria.SetDataBinding(m_theEbaySearch.m_dsSearchCriteria, Constants.DATASET_SEARCHCRITERIA);

				SetSearchCriteriaScreenStates();
			}
			catch (Exception ex) { ExceptionLog("[Class=MainForm][Method=AddButton_Click][ExceptionMessage=" + ex.Message + "]"); }
		}

		private void m_toggleButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				// With the all box checked, every row gets one value taken from row 0. If row 0's
				// Active is empty, all rows become Constants.NO; otherwise all become empty.
				// Example: rows with Active "", NO, "" all become NO. The box is then unchecked,
				// so the next toggle acts on the selection again.
				if (m_allCheckBox.Checked)
				{
					string sActive = (string) m_theEbaySearch.m_dsSearchCriteria.Tables[Constants.DATASET_SEARCHCRITERIA].Rows[0][Constants.SEARCHCRITERIA_COLUMN_ACTIVE];
					// An empty Active counts as active, since SetSearchCriteriaScreenStates
					// enables searching for any row whose value is not Constants.NO.
					if (sActive == "") sActive = Constants.NO;
					else sActive = "";

					foreach (DataRow dataRow in m_theEbaySearch.m_dsSearchCriteria.Tables[Constants.DATASET_SEARCHCRITERIA].Rows) dataRow[Constants.SEARCHCRITERIA_COLUMN_ACTIVE] = sActive;
					m_allCheckBox.Checked = false;
				}
				else
				{
					// Each selected row flips on its own between empty and Constants.NO. A mixed
					// selection therefore swaps each row's state rather than setting them all
					// alike.
					for (int i = 0; i < m_theEbaySearch.m_dsSearchCriteria.Tables[Constants.DATASET_SEARCHCRITERIA].Rows.Count; i++)
					{
						if (m_dataGridSearchCriteria.IsSelected(i))
						{
							DataRow dataRow = m_theEbaySearch.m_dsSearchCriteria.Tables[Constants.DATASET_SEARCHCRITERIA].Rows[i];
							string sActive = (string) dataRow[Constants.SEARCHCRITERIA_COLUMN_ACTIVE];
							if (sActive == "") sActive = Constants.NO;
							else sActive = "";
							dataRow[Constants.SEARCHCRITERIA_COLUMN_ACTIVE] = sActive;
						}
					}
				}
				// Clearing every selection means the following state refresh disables toggle and
				// delete unless their all boxes are checked.
				for (int i = 0; i < this.m_dataGridSearchCriteria.BindingContext[m_dataGridSearchCriteria.DataSource, m_dataGridSearchCriteria.DataMember].Count; i++) 
				{
					m_dataGridSearchCriteria.UnSelect(i);
				}

				SetSearchCriteriaScreenStates();
				// The criteria are written out as soon as they change, after the grid and buttons
				// are updated.
				m_theEbaySearch.WriteXML();
			}
			catch (Exception ex) { ExceptionLog("[Class=MainForm][Method=m_toggleButton_Click][ExceptionMessage=" + ex.Message + "]"); }
		}

		private void m_deleteButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				DeleteSelectedCriteria();
			}
			catch (Exception ex) { ExceptionLog("[Class=MainForm][Method=m_deleteButton_Click][ExceptionMessage=" + ex.Message + "]"); }
		}

		private void DeleteSelectedCriteria()
		{
			try 
			{
				// Rows.Clear removes every row at once, so none is left marked as deleted.
				if (m_deleteAllCheckBox.Checked) m_theEbaySearch.m_dsSearchCriteria.Tables[Constants.DATASET_SEARCHCRITERIA].Rows.Clear();
				else
				{
					// Selected indexes are collected first and then deleted from last to first.
					// Delete on a newly added row takes it out of the collection at once, which
					// would shift the indexes after it, and going backward keeps the lower ones
					// valid. Example: with rows 1 and 3 selected, row 3 is deleted before row 1.
					ArrayList alSelected = new ArrayList();
					for (int i = 0; i < m_theEbaySearch.m_dsSearchCriteria.Tables[Constants.DATASET_SEARCHCRITERIA].Rows.Count; i++)
					{
						if (m_dataGridSearchCriteria.IsSelected(i)) alSelected.Add(i);
					}

					for (int i = alSelected.Count; i > 0; i--)
					{
						int nIndex = (int) alSelected[i-1];
						m_theEbaySearch.m_dsSearchCriteria.Tables[Constants.DATASET_SEARCHCRITERIA].Rows[nIndex].Delete();
					}
				}
				// Bound again so that the grid's current row is not left on a deleted row
				m_dataGridSearchCriteria.SetDataBinding(m_theEbaySearch.m_dsSearchCriteria, Constants.DATASET_SEARCHCRITERIA);
				SetSearchCriteriaScreenStates();
				m_theEbaySearch.WriteXML();
			}
			catch (Exception ex) { ExceptionLog("[Class=MainForm][Method=DeleteSelectedCriteria][ExceptionMessage=" + ex.Message + "]"); }
		}

		private void m_allCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				SetSearchCriteriaScreenStates();
			}
			catch (Exception ex) { ExceptionLog("[Class=MainForm][Method=m_allCheckBox_CheckedChanged][ExceptionMessage=" + ex.Message + "]"); }
		}

		private void m_deleteAllCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				SetSearchCriteriaScreenStates();
			}
			catch (Exception ex) { ExceptionLog("[Class=MainForm][Method=m_deleteAllCheckBox_CheckedChanged][ExceptionMessage=" + ex.Message + "]"); }
		}

		/// <summary>
		/// Recomputes the criteria tab's controls from scratch: everything is disabled first, then
		/// three checks turn controls back on. Any row enables the all, delete-all and print
		/// controls. Any row whose Active is not Constants.NO enables search and the BIN screen. A
		/// selected row enables toggle and delete.
		/// </summary>
		private void SetSearchCriteriaScreenStates()
		{
			try
			{
				// do search
				m_searchButton.Enabled = false;

				// do BIN Screen
				m_BINScreenButton.Enabled = false;

				//When Search criteria is selected
				m_toggleButton.Enabled = false;
				m_deleteButton.Enabled = false;
				m_allCheckBox.Enabled = false;
				m_deleteAllCheckBox.Enabled = false;
				m_printMenuItem.Enabled = false;

				if (m_theEbaySearch.m_dsSearchCriteria.Tables[Constants.DATASET_SEARCHCRITERIA].Rows.Count > 0)
				{
					m_allCheckBox.Enabled = true;
					m_deleteAllCheckBox.Enabled = true;
					m_printMenuItem.Enabled = true;
					
					foreach (DataRow dataRow in m_theEbaySearch.m_dsSearchCriteria.Tables[Constants.DATASET_SEARCHCRITERIA].Rows)
					{
						// The first row that is not Constants.NO is enough to enable both search
						// and the BIN screen, so the loop stops there.
						if ((string) dataRow[Constants.SEARCHCRITERIA_COLUMN_ACTIVE] != Constants.NO)
						{
							m_searchButton.Enabled = true;
							m_BINScreenButton.Enabled = true;
							break;
						}
					}

					bool bSelected = false;
					for (int i = 0; i < m_theEbaySearch.m_dsSearchCriteria.Tables[Constants.DATASET_SEARCHCRITERIA].Rows.Count; i++)
					{
						if (m_dataGridSearchCriteria.IsSelected(i))
						{
							bSelected = true;
							break;
						}
					}

					if (bSelected)
					{
						m_toggleButton.Enabled = true;
						m_deleteButton.Enabled = true;
					}
					else
					{
						// With nothing selected, toggle and delete stay usable while their all
						// boxes are checked, because those handlers then act on every row.
						m_toggleButton.Enabled = m_allCheckBox.Checked;
						m_deleteButton.Enabled = m_deleteAllCheckBox.Checked;
					}
				}
			}
			catch (Exception ex) { ExceptionLog("[Class=MainForm][Method=SetSearchCriteriaScreenStates][ExceptionMessage=" + ex.Message + "]"); }
		}

		// BIN RESULTS

		private void m_dataGridBINResults_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				// The current BIN row's DataRow goes to m_theEbaySearch.GetBrowseItemURL for the
				// URL. Its title and category columns are read as strings for BrowseItem.
				BindingManagerBase manager = this.BindingContext[m_dataGridBINResults.DataSource, Constants.DATASET_BINRESULTS];
				DataRowView  dataRowView = (DataRowView) manager.Current;
				DataRow dataRow = dataRowView.Row;
				string sURL = m_theEbaySearch.GetBrowseItemURL(dataRow);
				BrowseItem(sURL, (string)dataRow[Constants.BINRESULTS_COLUMN_TITLE], (string)dataRow[Constants.BINRESULTS_COLUMN_CATEGORY]);
			}
			catch (Exception ex) { ExceptionLog("[Class=MainForm][Method=m_dataGridBINResults_DoubleClick][ExceptionMessage=" + ex.Message + "]"); }
		}

		private void m_dataGridBINResults_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				DataGrid.HitTestInfo myHitTest = m_dataGridBINResults.HitTest(new Point(e.X,e.Y));
				// Sets the same shared resize flag as the criteria grid's mouse-down.
				if (myHitTest.Type == System.Windows.Forms.DataGrid.HitTestType.ColumnResize) m_bResizeColumn = true;
			}
			catch (Exception ex) { ExceptionLog("[Class=MainForm][Method=m_dataGridBINResults_MouseDown][ExceptionMessage=" + ex.Message + "]"); }
		}

		private void m_dataGridBINResults_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				if (m_bResizeColumn)
				{
					m_bResizeColumn = false;
					return;
				}

				DataGrid.HitTestInfo myHitTest = m_dataGridBINResults.HitTest(new Point(e.X,e.Y));
				// Uses the same selection rules as the criteria grid. A hit on no row and no
				// column selects every row unless row 0 is already selected, in which case every
				// row is unselected.
				if (myHitTest.Row == -1 && myHitTest.Column == -1) 
				{
					if (this.m_dataGridBINResults.BindingContext[m_dataGridBINResults.DataSource, m_dataGridBINResults.DataMember].Count > 0)
					{
						bool bSelect = !m_dataGridBINResults.IsSelected(0);
						for (int i = 0; i < this.m_dataGridBINResults.BindingContext[m_dataGridBINResults.DataSource, m_dataGridBINResults.DataMember].Count; i++)
						{
							if (bSelect) m_dataGridBINResults.Select(i);
							else m_dataGridBINResults.UnSelect(i);
						}
					}
				}
				else if (myHitTest.Type == System.Windows.Forms.DataGrid.HitTestType.RowHeader
					|| myHitTest.Type == System.Windows.Forms.DataGrid.HitTestType.Cell)
				{
					if (myHitTest.Type == System.Windows.Forms.DataGrid.HitTestType.Cell) m_dataGridBINResults.Select(myHitTest.Row);
				}
				else if (myHitTest.Type == System.Windows.Forms.DataGrid.HitTestType.ColumnHeader)
				{
					// Column-header clicks do nothing while a BIN screen runs. Sorting works again
					// once StopBINThread clears m_bBINScreenRunning.
					if (!m_bBINScreenRunning)
					{
						SortByColumn(m_theBINScreener.m_dsBINResults.Tables[Constants.DATASET_BINRESULTS].Columns[myHitTest.Column].ColumnName,
							m_theBINScreener.m_dsBINResults.Tables[Constants.DATASET_BINRESULTS]);
					}
				}
				SetBINScreenStates();
			}
			catch (Exception ex) { ExceptionLog("[Class=MainForm][Method=m_dataGridBINResults_MouseUp][ExceptionMessage=" + ex.Message + "]"); }
		}

		private void m_BINScreenButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				DoBINScreen(false);
			}
			catch (Exception ex) { ExceptionLog("[Class=MainForm][Method=m_BINScreenButton_Click][ExceptionMessage=" + ex.Message + "]"); }
		}

		/// <summary>
		/// Adds one BIN result row unless the item ID is already in the table or the title is blank
		/// or only whitespace, so an item reported twice appears once. The Monitor column starts
		/// empty, and m_monitorBINButton_Click later sets it to Constants.YES.
		/// </summary>
		public void CreateNewBINResultsDataRow(EbayItemInfo theEbayItemInfo, bool a_bNotify)
		{
			try
			{
				if (!m_theBINScreener.ItemExistsInBINResultsTable(theEbayItemInfo.m_sItemID) && theEbayItemInfo.m_sTitle.Trim().Length > 0)
				{	
					DataRow dataRow = m_theBINScreener.m_dsBINResults.Tables[Constants.DATASET_BINRESULTS].NewRow();
					dataRow[Constants.BINRESULTS_COLUMN_MONITOR]	= "";
					dataRow[Constants.BINRESULTS_COLUMN_ITEMID]		= theEbayItemInfo.m_sItemID;
					dataRow[Constants.BINRESULTS_COLUMN_CATEGORY]	= theEbayItemInfo.m_sCategory;
					dataRow[Constants.BINRESULTS_COLUMN_TITLE]		= theEbayItemInfo.m_sTitle;
					dataRow[Constants.BINRESULTS_COLUMN_BINPRICE]	= theEbayItemInfo.m_sBINPrice;
					dataRow[Constants.BINRESULTS_COLUMN_HIGHBID]	= theEbayItemInfo.m_sHighBid;
					dataRow[Constants.BINRESULTS_COLUMN_SHIPPING]	= theEbayItemInfo.m_sShipping;
					dataRow[Constants.BINRESULTS_COLUMN_TIMELEFT]	= theEbayItemInfo.m_sTimeRemaining;

					// Mono's DataGrid fails on a first row added while it is bound: unbound here, bound again below
					m_dataGridBINResults.SetDataBinding(null, "");
					m_theBINScreener.m_dsBINResults.Tables[Constants.DATASET_BINRESULTS].Rows.Add(dataRow);
					m_dataGridBINResults.SetDataBinding(m_theBINScreener.m_dsBINResults, Constants.DATASET_BINRESULTS);

					foreach (Control existingControl in this.m_dataGridBINResults.Controls) existingControl.Enabled = true;

					// A notification is sent only when the caller passes true and the notify box
					// is checked. m_notifyBINCheckBox_CheckedChanged opens the settings dialog
					// when no e-mail address is set.
					if (a_bNotify && m_notifyBINCheckBox.Checked) m_theBINScreener.DoNotify(theEbayItemInfo);
				}
			}
			catch (Exception ex) { ExceptionLog("[Class=MainForm][Method=CreateNewBINResultsDataRow][ExceptionMessage=" + ex.Message + "]"); }
		}

		/// <summary>
		/// Works as a start and stop toggle: with no BIN screen running it starts one, otherwise it
		/// calls StopBINThread. m_bBINScreenRunning is set before the thread starts, so the button
		/// text and the sort guard switch at once. With a_bRestart true, the existing results are
		/// kept.
		/// </summary>
		public void DoBINScreen(bool a_bRestart)
		{
			try
			{
				if (!m_bBINScreenRunning)
				{
					m_bBINScreenRunning = true;

					if (!a_bRestart)
					{
						DataTable theBINResultsTable;
						// Empties the table, then rebuilds the DataSet around a copy of that empty
						// table. m_dsBINResults is then replaced by a copy of the DataSet, so the
						// screen starts from a new, empty results table with the same columns and,
						// after AcceptChanges, no pending changes.
						m_theBINScreener.m_dsBINResults.Tables[Constants.DATASET_BINRESULTS].Clear();
						theBINResultsTable = m_theBINScreener.m_dsBINResults.Tables[Constants.DATASET_BINRESULTS].Copy();
						m_theBINScreener.m_dsBINResults.Tables.Clear();
						m_theBINScreener.m_dsBINResults.Tables.Add(theBINResultsTable);
						m_theBINScreener.m_dsBINResults.AcceptChanges();
						m_theBINScreener.m_dsBINResults = m_theBINScreener.m_dsBINResults.Copy();
					}

					// Only the minimum and step are set here. SetBINProgressMax and
					// StepBINProgress set the maximum and advance the bar one step at a time.
					m_BINProgressBar.Minimum = 0;
					m_BINProgressBar.Step = 1;

					// DoScreen runs on a new thread, and the reference kept in m_BINScreenThread
					// lets StopBINThread end it.
					m_BINScreenThread = new Thread(new ThreadStart(m_theBINScreener.DoScreen));
					m_BINScreenThread.Start();
				}
				else StopBINThread();

				SetBINScreenStates();
			}
			catch (Exception ex) { ExceptionLog("[Class=MainForm][Method=DoBINScreen][ExceptionMessage=" + ex.Message + "]"); }
		}

		/// <summary>
		/// These accessors set controls directly. WinForms controls belong to the thread that
		/// created them, so a caller on another thread needs Invoke to use them.
		/// </summary>
		public void SetBINLabelText(string a_sText) { m_currentBINLabel.Text = a_sText; }
		public void SetBINProgressValue(int a_nValue) { m_BINProgressBar.Value = a_nValue; }
		public void SetBINProgressMax(int a_nValue) { m_BINProgressBar.Maximum = a_nValue; }
		public void StepBINProgress() { m_BINProgressBar.PerformStep(); }
		/// <summary>
		/// Convert.ToInt32 rounds the decimal to the nearest integer, with ties going to the even
		/// number, so 2.5 gives 2.
		/// </summary>
		public int GetFreqBINTime() { return Convert.ToInt32(m_freqBINTimeNumericUpDown.Value); }

		/// <summary>
		/// Returns true only when a BIN screen was running and this call went through the stop
		/// steps; otherwise it does nothing and returns false. m_bStopThreadPending is raised, then
		/// the call sleeps in 100 ms steps until m_bWebTransactionPending clears before aborting
		/// the thread. The pending flag is lowered again whether the abort succeeds or throws.
		/// </summary>
		public bool StopBINThread()
		{
			bool bReturn = false;
			try
			{
				if (m_bBINScreenRunning)
				{
					try
					{
						if (m_BINScreenThread != null)
						{
							m_bStopThreadPending = true;
							while (m_bWebTransactionPending) Thread.Sleep(100);
							m_BINScreenThread.Abort();
							m_BINScreenThread = null;
							m_bStopThreadPending = false;
						}
					}
					catch (Exception ex) 
					{
						m_bStopThreadPending = false;
						ExceptionLog("[Class=MainForm][Method=StopBINThread][ExceptionMessage=" + ex.Message + "]"); 
					}
					
					// Running state is cleared even if stopping the thread threw, so the button
					// goes back to its start text.
					m_bBINScreenRunning = false;
					SetBINScreenStates();
					bReturn = true;

					// The label reports the final row count, with the singular word only for
					// exactly one. Example: 1 gives "Search complete -- 1 matching item returned",
					// while 0 or 5 gives "items".
					int nBINResults = m_theBINScreener.m_dsBINResults.Tables[Constants.DATASET_BINRESULTS].Rows.Count;
					string sText = "Search complete -- " + nBINResults + " matching ";
					if (nBINResults == 1) sText += "item ";
					else  sText += "items ";
					sText += "returned";
					m_currentBINLabel.Text = sText;
				}
			}
			catch (Exception ex) { ExceptionLog("[Class=MainForm][Method=StopBINThread2][ExceptionMessage=" + ex.Message + "]"); }

			return bReturn;
		}

		private void m_monitorBINButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The monitor's refresh thread is stopped before any auction is added. Each
				// selected BIN row is then copied into a new EbayItemInfo for
				// m_theMonitor.AddAuction and marked Constants.YES in its Monitor column.
				StopMonitorRefreshThread();
				for (int i = 0; i < m_theBINScreener.m_dsBINResults.Tables[Constants.DATASET_BINRESULTS].Rows.Count; i++)
				{
					if (m_dataGridBINResults.IsSelected(i))
					{
						DataRow dataRowBIN = m_theBINScreener.m_dsBINResults.Tables[Constants.DATASET_BINRESULTS].Rows[i];
																
						EbayItemInfo theEbayItemInfo = new EbayItemInfo();	
						theEbayItemInfo.m_sItemID	= (string) dataRowBIN[Constants.BINRESULTS_COLUMN_ITEMID];
						theEbayItemInfo.m_sCategory	= (string) dataRowBIN[Constants.BINRESULTS_COLUMN_CATEGORY];
						theEbayItemInfo.m_sTitle	= (string) dataRowBIN[Constants.BINRESULTS_COLUMN_TITLE];
						theEbayItemInfo.m_sHighBid	= (string) dataRowBIN[Constants.BINRESULTS_COLUMN_HIGHBID];
						theEbayItemInfo.m_sShipping	= (string) dataRowBIN[Constants.BINRESULTS_COLUMN_SHIPPING];
						theEbayItemInfo.m_sTimeRemaining	= (string) dataRowBIN[Constants.BINRESULTS_COLUMN_TIMELEFT];
						m_theMonitor.AddAuction(theEbayItemInfo);
						
						dataRowBIN[Constants.BINRESULTS_COLUMN_MONITOR] = Constants.YES;	
						// Unselecting inside the loop does not shift indexes, because the rows
						// stay in the table.
						m_dataGridBINResults.UnSelect(i);
					}
				}
			}
			catch (Exception ex) { ExceptionLog("[Class=MainForm][Method=m_monitorBINButton_Click][ExceptionMessage=" + ex.Message + "]"); }
		}

		private void m_notifyBINCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				// CheckedChanged fires on both checking and unchecking, so the settings dialog
				// opens either way while the e-mail box is empty.
				if (m_theSettingsForm.m_emailTextBox.Text.Length == 0) m_theSettingsForm.ShowDialog();
			}
			catch (Exception ex) { ExceptionLog("[Class=MainForm][Method=m_notifyBINCheckBox_CheckedChanged][ExceptionMessage=" + ex.Message + "]"); }
		}

		/// <summary>
		/// Follows the same pattern as SetSearchScreenStates for the BIN tab. The button text
		/// follows m_bBINScreenRunning, the bar is zeroed when idle, print needs any result row,
		/// and monitor needs a selected one.
		/// </summary>
		private void SetBINScreenStates()
		{
			try
			{
				m_monitorBINButton.Enabled = false;
				m_printMenuItem.Enabled = false;

				if (m_bBINScreenRunning) m_BINScreenButton.Text = "Halt BIN Screen";
				else 
				{
					m_BINScreenButton.Text = "Start BIN Screen!";
					m_BINProgressBar.Value = 0;
				}
				if (m_theBINScreener.m_dsBINResults.Tables[Constants.DATASET_BINRESULTS].Rows.Count > 0)
				{
					m_printMenuItem.Enabled = true;
					for (int i = 0; i < m_theBINScreener.m_dsBINResults.Tables[Constants.DATASET_BINRESULTS].Rows.Count; i++)
					{
						if (m_dataGridBINResults.IsSelected(i))
						{
							m_monitorBINButton.Enabled = true;
							break;
						}
					}
				}
			}
			catch (Exception ex) { ExceptionLog("[Class=MainForm][Method=SetBINScreenStates][ExceptionMessage=" + ex.Message + "]"); }
		}

		// BIDS RESULTS

		private void m_dataGridBidsResults_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				// Bids rows are opened the same way as BIN rows, with the URL built by
				// m_theEbaySearch.GetBrowseItemURL from the current row.
				BindingManagerBase manager = this.BindingContext[m_dataGridBidsResults.DataSource, Constants.DATASET_BIDSRESULTS];
				DataRowView  dataRowView = (DataRowView) manager.Current;
				DataRow dataRow = dataRowView.Row;
				string sURL = m_theEbaySearch.GetBrowseItemURL(dataRow);
				BrowseItem(sURL, (string)dataRow[Constants.BIDSRESULTS_COLUMN_TITLE], (string)dataRow[Constants.BIDSRESULTS_COLUMN_CATEGORY]);
			}
			catch (Exception ex) { ExceptionLog("[Class=MainForm][Method=m_dataGridBidsResults_DoubleClick][ExceptionMessage=" + ex.Message + "]"); }
		}

		private void m_dataGridBidsResults_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				DataGrid.HitTestInfo myHitTest = m_dataGridBidsResults.HitTest(new Point(e.X,e.Y));
				if (myHitTest.Type == System.Windows.Forms.DataGrid.HitTestType.ColumnResize) m_bResizeColumn = true;
			}
			catch (Exception ex) { ExceptionLog("[Class=MainForm][Method=m_dataGridBidsResults_MouseDown][ExceptionMessage=" + ex.Message + "]"); }
		}

		private void m_dataGridBidsResults_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				if (m_bResizeColumn)
				{
					m_bResizeColumn = false;
					return;
				}

				DataGrid.HitTestInfo myHitTest = m_dataGridBidsResults.HitTest(new Point(e.X,e.Y));
				if (myHitTest.Row == -1 && myHitTest.Column == -1) 
				{
					if (this.m_dataGridBidsResults.BindingContext[m_dataGridBidsResults.DataSource, m_dataGridBidsResults.DataMember].Count > 0)
					{
						bool bSelect = !m_dataGridBidsResults.IsSelected(0);
						for (int i = 0; i < this.m_dataGridBidsResults.BindingContext[m_dataGridBidsResults.DataSource, m_dataGridBidsResults.DataMember].Count; i++)
						{
							if (bSelect) m_dataGridBidsResults.Select(i);
							else m_dataGridBidsResults.UnSelect(i);
						}
					}
				}
				else if (myHitTest.Type == System.Windows.Forms.DataGrid.HitTestType.RowHeader
					|| myHitTest.Type == System.Windows.Forms.DataGrid.HitTestType.Cell)
				{
					if (myHitTest.Type == System.Windows.Forms.DataGrid.HitTestType.Cell) m_dataGridBidsResults.Select(myHitTest.Row);
				}
				else if (myHitTest.Type == System.Windows.Forms.DataGrid.HitTestType.ColumnHeader)
				{
					// Sorting is blocked while m_bBidsRunning is set, just as the BIN grid blocks
					// it with its own flag.
					if (!m_bBidsRunning)
					{
						SortByColumn(m_theBidsScreener.m_dsBidsResults.Tables[Constants.DATASET_BIDSRESULTS].Columns[myHitTest.Column].ColumnName,
							m_theBidsScreener.m_dsBidsResults.Tables[Constants.DATASET_BIDSRESULTS]);
					}
				}
				SetBidsScreenStates();
			}
			catch (Exception ex) { ExceptionLog("[Class=MainForm][Method=m_dataGridBidsResults_MouseUp][ExceptionMessage=" + ex.Message + "]"); }
		}

		private void m_bidsScreenButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				DoBidsScreen(false);
			}
			catch (Exception ex) { ExceptionLog("[Class=MainForm][Method=m_bidsScreenButton_Click][ExceptionMessage=" + ex.Message + "]"); }
		}

		/// <summary>
		/// Follows the same rules as CreateNewBINResultsDataRow: a known item ID or a blank title
		/// adds nothing. There is no notify step, and the row carries bid count, fair market and
		/// percent-below values instead of BIN price and shipping.
		/// </summary>
		public void CreateNewBidsResultsDataRow(EbayItemInfo theEbayItemInfo)
		{
			try
			{
				if (!m_theBidsScreener.ItemExistsInBidsResultsTable(theEbayItemInfo.m_sItemID) && theEbayItemInfo.m_sTitle.Trim().Length > 0)
				{
					DataRow dataRow = m_theBidsScreener.m_dsBidsResults.Tables[Constants.DATASET_BIDSRESULTS].NewRow();
					dataRow[Constants.BIDSRESULTS_COLUMN_MONITOR]		= "";
					dataRow[Constants.BIDSRESULTS_COLUMN_ITEMID]		= theEbayItemInfo.m_sItemID;
					dataRow[Constants.BIDSRESULTS_COLUMN_CATEGORY]		= theEbayItemInfo.m_sCategory;
					dataRow[Constants.BIDSRESULTS_COLUMN_TITLE]			= theEbayItemInfo.m_sTitle;
					dataRow[Constants.BIDSRESULTS_COLUMN_HIGHBID]		= theEbayItemInfo.m_sHighBid;
					dataRow[Constants.BIDSRESULTS_COLUMN_NUMBIDS]		= theEbayItemInfo.m_sBids;
					dataRow[Constants.BIDSRESULTS_COLUMN_FAIRMARKET]	= theEbayItemInfo.m_sFairMarket;
					dataRow[Constants.BIDSRESULTS_COLUMN_PERCENTBELOW]	= theEbayItemInfo.m_sPercentBelowFairMarket;
					dataRow[Constants.BIDSRESULTS_COLUMN_TIMELEFT]		= theEbayItemInfo.m_sTimeRemaining;

					// Mono's DataGrid fails on a first row added while it is bound: unbound here, bound again below
					m_dataGridBidsResults.SetDataBinding(null, "");
					m_theBidsScreener.m_dsBidsResults.Tables[Constants.DATASET_BIDSRESULTS].Rows.Add(dataRow);
					m_dataGridBidsResults.SetDataBinding(m_theBidsScreener.m_dsBidsResults, Constants.DATASET_BIDSRESULTS);

					foreach (Control existingControl in this.m_dataGridBidsResults.Controls) existingControl.Enabled = true;
				}
			}
			catch (Exception ex) { ExceptionLog("[Class=MainForm][Method=CreateNewBidsResultsDataRow][ExceptionMessage=" + ex.Message + "]"); }
		}
	}
}
