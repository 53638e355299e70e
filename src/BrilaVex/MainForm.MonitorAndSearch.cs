/*
 * Runs the form's monitor and search tabs. Rows in the monitor table (m_theMonitor.m_dsMonitor)
 * are refreshed on a background thread running m_theMonitor.DoRefresh, and searches run on a
 * second thread running m_theEbaySearch.DoSearch. Each thread is started by a toggle method that
 * sets its running flag, and is stopped by a Stop...Thread method that waits while
 * m_bWebTransactionPending is set and then aborts it. Public methods take one item's data or a
 * progress value and write it into the tables, grids and progress bars. After nearly every action,
 * SetMonitorScreenStates or SetSearchScreenStates works out again which buttons are enabled.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Threading;

namespace BrilaVex
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Merges one fetched item into its monitor row and keeps the snipe columns consistent,
		/// then rebinds the grid and saves the table with WriteXML. Nothing happens when the row is
		/// null or the item is not valid. Any exception, including a failed string cast of a DBNull
		/// column, is logged, and the row may be left half updated.
		/// </summary>
		public void RefreshMonitorDataRow(DataRow a_row, EbayItemInfo theEbayItemInfo)
		{
			try
			{
				if ((a_row != null) && (theEbayItemInfo.m_bValid == true))
				{
					a_row[Constants.MONITOR_COLUMN_HIGHBID] = theEbayItemInfo.m_sHighBid;
					a_row[Constants.MONITOR_COLUMN_NUMBIDS] = theEbayItemInfo.m_sBids;
					a_row[Constants.MONITOR_COLUMN_SHIPPING] = theEbayItemInfo.m_sShipping;
					a_row[Constants.MONITOR_COLUMN_FAIRMARKET] = theEbayItemInfo.m_sFairMarket;
					a_row[Constants.MONITOR_COLUMN_PERCENTBELOW] = theEbayItemInfo.m_sPercentBelowFairMarket;
					a_row[Constants.MONITOR_COLUMN_TIMELEFT] = theEbayItemInfo.m_sTimeRemaining;
					// With no bids, the item is marked as not snipeable, and the snipe-bid column
					// shows why instead of an amount. That text makes the column non-empty, but
					// the pending check below still skips the row because the info is
					// SNIPE_NOT_ALLOWED.
					if (theEbayItemInfo.m_sBids == Constants.NO_BIDS)
					{
						a_row[Constants.MONITOR_COLUMN_SNIPEINFO] = Constants.SNIPE_NOT_ALLOWED;
						if (theEbayItemInfo.m_bDutch == true)
						{
							a_row[Constants.MONITOR_COLUMN_SNIPEBID] = "Dutch";
						}
						else
						{
							a_row[Constants.MONITOR_COLUMN_SNIPEBID] = "Buy-It-Now";
						}
					}
					else if ((string)a_row[Constants.MONITOR_COLUMN_SNIPEINFO] == Constants.SNIPE_NOT_ALLOWED)
					{
						a_row[Constants.MONITOR_COLUMN_SNIPEINFO] = "";
					}
					if (((string)a_row[Constants.MONITOR_COLUMN_SNIPEBID]).Length > 0)
					{
						if ((string)a_row[Constants.MONITOR_COLUMN_SNIPEINFO] == Constants.SNIPE_PENDING)
						{
							// Outbid means the high bid is at or above the snipe amount: with a
							// snipe of 25.00 and a high bid of 25.00, the row becomes SNIPE_OUTBID
							// and a notice is sent. A bid count of "0" is excluded because the
							// high bid is then only the opening price.
							decimal snipeBidAmount = m_theEbaySearch.GetDecimal((string)a_row[Constants.MONITOR_COLUMN_SNIPEBID]);
							decimal highBidAmount = m_theEbaySearch.GetDecimal(theEbayItemInfo.m_sHighBid);
							if ((theEbayItemInfo.m_sBids != "0") && (highBidAmount >= snipeBidAmount))
							{
								a_row[Constants.MONITOR_COLUMN_SNIPEINFO] = Constants.SNIPE_OUTBID;
								notifyOutbid(a_row);
							}
						}
					}
					// Snipe values carried on the item win over everything worked out above,
					// unless they equal SNIPE_NONE.
					if (theEbayItemInfo.m_sSnipeInfo != Constants.SNIPE_NONE)
					{
						a_row[Constants.MONITOR_COLUMN_SNIPEINFO] = theEbayItemInfo.m_sSnipeInfo;
					}
					if (theEbayItemInfo.m_sSnipeBid != Constants.SNIPE_NONE)
					{
						a_row[Constants.MONITOR_COLUMN_SNIPEBID] = theEbayItemInfo.m_sSnipeBid;
					}
					m_dataGridMonitor.SetDataBinding(m_theMonitor.m_dsMonitor,Constants.DATASET_MONITOR);
					m_theMonitor.WriteXML();
				}
			}
			catch(Exception excep)
			{
				ExceptionLog("[Class=MainForm][Method=RefreshMonitorDataRow][ExceptionMessage=" + excep.Message + "]");
			}
		}

		/// <summary>
		/// One button both starts and halts the refresh, because DoRefresh switches on the running
		/// flag.
		/// </summary>
		private void m_refreshButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				DoRefresh();
			}
			catch(Exception excep)
			{
				ExceptionLog("[Class=MainForm][Method=m_refreshButton_Click][ExceptionMessage=" + excep.Message + "]");
			}
		}

		/// <summary>
		/// Starts the monitor refresh thread when none is running and halts it otherwise. The timer
		/// path reaches this method through Invoke, so it runs on the UI thread.
		/// </summary>
		public void DoRefresh()
		{
			try
			{
				if (m_bMonitorRefreshRunning == false)
				{
					// The flag is set before the thread starts, so a second call made while the
					// thread is starting takes the halt branch and does not start a second thread.
					m_bMonitorRefreshRunning = true;
					m_monitorRefreshThread = new System.Threading.Thread(new System.Threading.ThreadStart(m_theMonitor.DoRefresh));
					m_monitorRefreshThread.Start();
		  		}
				else
				{
					StopMonitorRefreshThread();
				}
				SetMonitorScreenStates();
			}
			catch(Exception excep)
			{
				ExceptionLog("[Class=MainForm][Method=DoRefresh][ExceptionMessage=" + excep.Message + "]");
			}
		}

		/// <summary>
		/// Stops the refresh and disables the form while the modal snipe dialog edits the current
		/// row. It then clears every grid selection and clicks Refresh, which starts a new refresh
		/// because the stop has cleared the running flag.
		/// </summary>
		private void m_snipeButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				StopMonitorRefreshThread();
				this.Enabled = false;
				BindingManagerBase manager = this.BindingContext[m_dataGridMonitor.DataSource,Constants.DATASET_MONITOR];
				DataRowView dataRowView = (DataRowView)manager.Current;
				DataRow dataRow = dataRowView.Row;
				m_theSnipeForm.m_dataRow = dataRow;
				m_theSnipeForm.ShowDialog();
				this.Enabled = true;
	    		for (int i = 0; i < m_dataGridMonitor.BindingContext[m_dataGridMonitor.DataSource,m_dataGridMonitor.DataMember].Count; i++)
	    		{
					m_dataGridMonitor.UnSelect(i);
	    		}
				SetMonitorScreenStates();
				m_refreshButton.PerformClick();
			}
			catch(Exception excep)
			{
				ExceptionLog("[Class=MainForm][Method=m_snipeButton_Click][ExceptionMessage=" + excep.Message + "]");
			}
		}

		/// <summary>
		/// Cancels the snipe for the current row by item ID and blanks both snipe columns. It does
		/// not stop the refresh thread.
		/// </summary>
		private void m_cancelSnipeButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				BindingManagerBase manager = this.BindingContext[m_dataGridMonitor.DataSource,Constants.DATASET_MONITOR];
				DataRowView dataRowView = (DataRowView)manager.Current;
				DataRow dataRow = dataRowView.Row;
				m_theSnipeForm.CancelSnipe((string)dataRow[Constants.MONITOR_COLUMN_ITEMID]);
				dataRow[Constants.MONITOR_COLUMN_SNIPEINFO] = "";
				dataRow[Constants.MONITOR_COLUMN_SNIPEBID] = "";
	    		for (int i = 0; i < m_dataGridMonitor.BindingContext[m_dataGridMonitor.DataSource,m_dataGridMonitor.DataMember].Count; i++)
	    		{
					m_dataGridMonitor.UnSelect(i);
	    		}
				SetMonitorScreenStates();
			}
			catch(Exception excep)
			{
				ExceptionLog("[Class=MainForm][Method=m_cancelSnipeButton_Click][ExceptionMessage=" + excep.Message + "]");
			}
		}

		/// <summary>
		/// The refresh is stopped first so the background thread does not write to rows that are
		/// being deleted.
		/// </summary>
		private void m_deleteMonitorButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				StopMonitorRefreshThread();
				DeleteSelectedMonitor();
			}
			catch(Exception excep)
			{
				ExceptionLog("[Class=MainForm][Method=m_deleteMonitorButton_Click][ExceptionMessage=" + excep.Message + "]");
			}
		}

		/// <summary>
		/// Cancels the snipes of the deleted rows, deletes them, and saves the table. With the
		/// delete-all box checked it removes every row and unchecks the box; otherwise it removes
		/// only the grid's selected rows.
		/// </summary>
		private void DeleteSelectedMonitor()
		{
			try
			{
				if (m_deleteAllMonitorCheckBox.Checked == true)
				{
					foreach (DataRow dataRow in m_theMonitor.m_dsMonitor.Tables[Constants.DATASET_MONITOR].Rows)
					{
						m_theSnipeForm.CancelSnipe((string)dataRow[Constants.MONITOR_COLUMN_ITEMID]);
					}
					// Rows.Clear removes the rows outright instead of marking each one as deleted.
					m_theMonitor.m_dsMonitor.Tables[Constants.DATASET_MONITOR].Rows.Clear();
					m_deleteAllMonitorCheckBox.Checked = false;
				}
				else
				{
					// Selected indices are gathered first, in ascending order, so the grid's
					// selection can be read before any row changes.
					ArrayList indexArray = new ArrayList();
					for (int i=0;i<m_theMonitor.m_dsMonitor.Tables[Constants.DATASET_MONITOR].Rows.Count;i++)
					{
						if (m_dataGridMonitor.IsSelected(i) == true)
						{
							indexArray.Add(i);
						}
					}
					// Rows are deleted from the highest index down. Delete on a newly added row
					// removes it and shifts the rows after it, so with rows 1 and 3 selected, row
					// 3 goes first and index 1 still points at the right row.
					for (int i=indexArray.Count;i>0;i--)
					{
						int index = (int)indexArray[i-1];
						m_theSnipeForm.CancelSnipe((string)m_theMonitor.m_dsMonitor.Tables[Constants.DATASET_MONITOR].Rows[index][Constants.MONITOR_COLUMN_ITEMID]);
						m_theMonitor.m_dsMonitor.Tables[Constants.DATASET_MONITOR].Rows[index].Delete();
					}
				}
				// Bound again so that the grid's current row is not left on a deleted row
				m_dataGridMonitor.SetDataBinding(m_theMonitor.m_dsMonitor, Constants.DATASET_MONITOR);
				SetMonitorScreenStates();
				m_theMonitor.WriteXML();
			}
			catch(Exception excep)
			{
				ExceptionLog("[Class=MainForm][Method=DeleteSelectedMonitor][ExceptionMessage=" + excep.Message + "]");
			}
		}

		/// <summary>
		/// Checking the box replaces any existing timer, and unchecking disposes it. The first tick
		/// comes after 10000 ms, then once every interval: 5 minutes gives 5 × 60 × 1000 = 300000
		/// ms.
		/// </summary>
		private void m_autoRefreshCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (m_autoRefreshCheckBox.Checked == true)
				{
					if (m_autoRefreshTimer != null)
					{
						m_autoRefreshTimer.Dispose();
						m_autoRefreshTimer = null;
					}

					TimerCallback tc = new TimerCallback(MyTimerCallback);
					// The callback is static, so the form reaches it through this state object.
					RefreshTimerInfo theRefreshTimerInfo = new RefreshTimerInfo();
					theRefreshTimerInfo.m_theMainForm = this;
					m_autoRefreshTimer = new System.Threading.Timer(tc, theRefreshTimerInfo, 10000,Convert.ToInt64(m_refreshNumericUpDown.Value * 60 * 1000));
				}
				else
				{
					if (m_autoRefreshTimer != null)
					{
						m_autoRefreshTimer.Dispose();
						m_autoRefreshTimer = null;
					}
				}
				SetMonitorScreenStates();
			}
			catch(Exception excep)
			{
				ExceptionLog("[Class=MainForm][Method=m_autoRefreshCheckBox_CheckedChanged][ExceptionMessage=" + excep.Message + "]");
			}
		}

		/// <summary>
		/// Copies each selected monitor row into the saved list and unselects it. Nothing is
		/// removed from the monitor.
		/// </summary>
		private void m_saveButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				for (int i=0;i<m_theMonitor.m_dsMonitor.Tables[Constants.DATASET_MONITOR].Rows.Count;i++)
				{
					if (m_dataGridMonitor.IsSelected(i) == true)
					{
						DataRow dataRow = m_theMonitor.m_dsMonitor.Tables[Constants.DATASET_MONITOR].Rows[i];
						m_theSaved.AddAuction(dataRow);
						m_dataGridMonitor.UnSelect(i);
					}
				}
			}
			catch(Exception excep)
			{
				ExceptionLog("[Class=MainForm][Method=m_saveButton_Click][ExceptionMessage=" + excep.Message + "]");
			}
		}

		/// <summary>
		/// Any change to the interval rebuilds the timer, so the new period takes effect, and the
		/// first tick again comes 10 s after the change. When auto-refresh is off, the old timer is
		/// only disposed.
		/// </summary>
		private void m_refreshNumericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (m_autoRefreshTimer != null)
				{
					m_autoRefreshTimer.Dispose();
					m_autoRefreshTimer = null;
				}
				if (m_autoRefreshCheckBox.Checked == true)
				{
					TimerCallback tc = new TimerCallback(MyTimerCallback);
					RefreshTimerInfo theRefreshTimerInfo = new RefreshTimerInfo();
					theRefreshTimerInfo.m_theMainForm = this;
					m_autoRefreshTimer = new System.Threading.Timer(tc, theRefreshTimerInfo, 10000,Convert.ToInt64(m_refreshNumericUpDown.Value * 60 * 1000));
				}
			}
			catch(Exception excep)
			{
				ExceptionLog("[Class=MainForm][Method=m_refreshNumericUpDown_ValueChanged][ExceptionMessage=" + excep.Message + "]");
			}
		}

		/// <summary>
		/// CheckedChanged also fires on unchecking, so an empty e-mail address opens the settings
		/// dialog in both directions.
		/// </summary>
		private void m_outbidCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (m_theSettingsForm.m_emailTextBox.Text.Length == 0)
				{
					m_theSettingsForm.ShowDialog();
				}
			}
			catch(Exception excep)
			{
				ExceptionLog("[Class=MainForm][Method=m_outbidCheckBox_CheckedChanged][ExceptionMessage=" + excep.Message + "]");
			}
		}

		/// <summary>
		/// Sends an e-mail only when both outbid alerts and auto-refresh are on. The message gives
		/// the row's item, title, high bid and snipe bid, plus a link to view the item.
		/// </summary>
		public void notifyOutbid(DataRow a_dataRow)
		{
			try
			{
				if ((m_outbidCheckBox.Checked == true) && (m_autoRefreshCheckBox.Checked == true))
				{
					string subject = "BrilaVex Snipe Outbid Notification";
					string cgiURL = "http://cgi.ebay.";

					// The link's domain suffix follows the selected country. A country other than
					// these four leaves the suffix out.
					switch (m_theCountry)
					{
						case Country.USA:
							cgiURL += "com";
							break;
						case Country.UK:
							cgiURL += "co.uk";
							break;
						case Country.Australia:
							cgiURL += "com.au";
							break;
						case Country.Canada:
							cgiURL += "ca";
							break;
					}

					cgiURL += "/ws/eBayISAPI.dll?ViewItem&item=";
					cgiURL += (string)a_dataRow[Constants.MONITOR_COLUMN_ITEMID];
					cgiURL += "&category=";
					cgiURL += (string)a_dataRow[Constants.MONITOR_COLUMN_CATEGORY];
					string message = "Item# " + (string)a_dataRow[Constants.MONITOR_COLUMN_ITEMID]
						+ " \"" + (string)a_dataRow[Constants.MONITOR_COLUMN_TITLE]
						+ "\" is currently priced " + (string)a_dataRow[Constants.MONITOR_COLUMN_HIGHBID] 
						+ ", equal or higher than your snipe bid of " + (string)a_dataRow[Constants.MONITOR_COLUMN_SNIPEBID] 
						+ ".\nYour snipe bid will not execute unless you decide to raise your snipe bid maximum bid amount in BrilaVex!"
						+ "\n\nClick here to view the auction: " + cgiURL;
					DoEmailAlert(subject,message);
				}
			}
			catch(Exception excep)
			{
				ExceptionLog("[Class=MainForm][Method=NotifyOutbid][ExceptionMessage=" + excep.Message + "]");
			}
		}

		/// <summary>
		/// These progress and label setters write to controls directly and catch nothing, so they
		/// must run on the UI thread. A value outside the bar's Minimum..Maximum throws to the
		/// caller.
		/// </summary>
		public void SetMonitorLabelText(string a_sText)
		{
			m_currentMonitorLabel.Text = a_sText;
		}

		public void SetMonitorProgressValue(int a_nValue)
		{
			m_monitorProgressBar.Value = a_nValue;
		}

		public void SetMonitorProgressMax(int a_nValue)
		{
			m_monitorProgressBar.Maximum = a_nValue;
		}

		public void StepMonitorProgress()
		{
			m_monitorProgressBar.PerformStep();
		}

		/// <summary>
		/// Runs on a thread-pool thread each time the auto-refresh timer fires. If the form cannot
		/// be reached, the exception is logged through the same form.
		/// </summary>
		static void MyTimerCallback(Object a_RefreshTimerInfo)
		{
			RefreshTimerInfo theRefreshTimerInfo = (RefreshTimerInfo)a_RefreshTimerInfo;
			try
			{
				DoRefreshDelegate handler = new DoRefreshDelegate(theRefreshTimerInfo.m_theMainForm.DoRefresh);
				// The timer fires on a thread-pool thread, so DoRefresh is marshalled onto the UI
				// thread with Invoke before it touches controls or starts the refresh thread. A
				// refresh still running is left to finish, as DoRefresh would halt it.
				if (theRefreshTimerInfo.m_theMainForm.m_bMonitorRefreshRunning == false)
					theRefreshTimerInfo.m_theMainForm.Invoke(handler);
			}
			catch(Exception excep)
			{	
				theRefreshTimerInfo.m_theMainForm.ExceptionLog("[Class=MainForm][Method=MyTimerCallback][ExceptionMessage=" + excep.Message + "]");
			}
		}

		/// <summary>
		/// Halts the monitor refresh thread and returns true only if a refresh was marked as
		/// running. This blocks the calling thread in 100 ms steps while a web transaction is
		/// pending, then aborts the thread.
		/// </summary>
		public bool StopMonitorRefreshThread()
		{
			bool bResult = false;
			try
			{
				if (m_bMonitorRefreshRunning == true)
				{
					try
					{
						if (m_monitorRefreshThread != null)
						{
							m_bStopThreadPending = true;
							while (m_bWebTransactionPending == true)
							{
								System.Threading.Thread.Sleep(100);
							}
							m_monitorRefreshThread.Abort();
							m_monitorRefreshThread = null;
							m_bStopThreadPending = false;
						}
					}
					catch(Exception excep)
					{
						// The pending flag is reset on failure as well, so a failed abort does not
						// leave it set.
						m_bStopThreadPending = false;
						ExceptionLog("[Class=MainForm][Method=StopMonitorRefreshThread][ExceptionMessage=" + excep.Message + "]");
					}
					// The running flag is cleared even when the abort failed, so the UI returns to
					// its idle state.
					m_bMonitorRefreshRunning = false;
					bResult = true;
				}
				SetMonitorScreenStates();
			}
			catch(Exception excep)
			{
				ExceptionLog("[Class=MainForm][Method=StopMonitorRefreshThread2][ExceptionMessage=" + excep.Message + "]");
			}
			return bResult;
		}

		/// <summary>
		/// Disables every monitor action, then enables each one again only when the current state
		/// allows it. It also sets the Refresh button text to show whether a refresh is running.
		/// </summary>
		private void SetMonitorScreenStates()
		{
			try
			{
				m_deleteMonitorButton.Enabled = false;
				m_snipeButton.Enabled = false;
				m_cancelSnipeButton.Enabled = false;
				m_refreshNumericUpDown.Enabled = false;
				m_outbidCheckBox.Enabled = false;
				m_printMenuItem.Enabled = false;
				m_saveButton.Enabled = false;
				if (m_bMonitorRefreshRunning == true)
				{
					m_refreshButton.Text = "Halt Refresh";
				}
				else
				{
					m_refreshButton.Text = "Refresh List!";
					m_currentMonitorLabel.Text = "";
					m_monitorProgressBar.Value = 0;
				}
				if (m_theMonitor.m_dsMonitor.Tables[Constants.DATASET_MONITOR].Rows.Count > 0)
				{
					m_printMenuItem.Enabled = true;
					int count=0;

					// Counting stops after a third selected row: selections at 0, 2 and 5 give
					// counts 1, 2, then 3 and a break. Only zero, one or more selections matter
					// below.
					for (int i=0;i<m_theMonitor.m_dsMonitor.Tables[Constants.DATASET_MONITOR].Rows.Count;i++)
					{
						if (m_dataGridMonitor.IsSelected(i)==true)
						{
							if (count++ > 1)
							{
								break;
							}
						}
					}
					if (count == 1)
					{
						m_deleteMonitorButton.Enabled = true;
						m_saveButton.Enabled = true;
						// With one row selected, snipe state is read from the binding manager's
						// current row.
						BindingManagerBase manager = this.BindingContext[m_dataGridMonitor.DataSource,Constants.DATASET_MONITOR];
						DataRowView dataRowView = (DataRowView)manager.Current;
						DataRow dataRow = dataRowView.Row;
						if (((string)dataRow[Constants.MONITOR_COLUMN_SNIPEINFO] == Constants.SNIPE_NONE)
							|| ((string)dataRow[Constants.MONITOR_COLUMN_SNIPEINFO] == Constants.SNIPE_PENDING)
							|| ((string)dataRow[Constants.MONITOR_COLUMN_SNIPEINFO] == Constants.SNIPE_OUTBID))
						{
							// Snipe can be set or edited only for rows with no snipe, a pending
							// one or an outbid one whose auction has not ended. Cancel is offered
							// only when a snipe already exists.
							if ((string)dataRow[Constants.MONITOR_COLUMN_TIMELEFT] != Constants.ENDED)
							{
								m_snipeButton.Enabled = true;
								if ((string)dataRow[Constants.MONITOR_COLUMN_SNIPEINFO] == Constants.SNIPE_NONE)
								{
									m_snipeButton.Text = "Set Snipe Bid...";
								}
								else
								{
									m_snipeButton.Text = "Edit Snipe Bid...";
									m_cancelSnipeButton.Enabled = true;
								}
							}
						}
					}
					else if (count > 1)
					{
						m_deleteMonitorButton.Enabled = true;
						m_saveButton.Enabled = true;
					}
				}
				// The refresh interval and the outbid alert only matter while auto-refresh is on,
				// so they are enabled only then.
				if (m_autoRefreshCheckBox.Checked == true)
				{
					m_refreshNumericUpDown.Enabled = true;
					m_outbidCheckBox.Enabled = true;
				}
			}
			catch(Exception excep)
			{
				ExceptionLog("[Class=MainForm][Method=SetMonitorScreenStates][ExceptionMessage=" + excep.Message + "]");
			}
		}
		
		/// <summary>
		/// Opens the current search-result row, using a link built from the row together with its
		/// title and category.
		/// </summary>
		private void m_dataGridSearchResults_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				BindingManagerBase manager = this.BindingContext[m_dataGridSearchResults.DataSource,Constants.DATASET_SEARCHRESULTS];
				DataRowView dataRowView = (DataRowView)manager.Current;
				DataRow dataRow = dataRowView.Row;
				string theURL = m_theEbaySearch.GetBrowseItemURL(dataRow);
				BrowseItem(theURL,(string)dataRow[Constants.SEARCHRESULTS_COLUMN_TITLE],(string)dataRow[Constants.SEARCHRESULTS_COLUMN_CATEGORY]);
			}
			catch(Exception excep)
			{
				ExceptionLog("[Class=MainForm][Method=m_dataGridSearchResults_DoubleClick][ExceptionMessage=" + excep.Message + "]");
			}
		}

		/// <summary>
		/// Marks the start of a column resize so that the matching MouseUp does not change the
		/// selection or sort.
		/// </summary>
		private void m_dataGridSearchResults_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				DataGrid.HitTestInfo hti;
				hti = m_dataGridSearchResults.HitTest(new Point(e.X, e.Y));
				if (hti.Type == DataGrid.HitTestType.ColumnResize)
				{
					m_bResizeColumn = true;
				}
			}
			catch(Exception excep)
			{
				ExceptionLog("[Class=MainForm][Method=m_dataGridSearchResults_MouseDown][ExceptionMessage=" + excep.Message + "]");
			}
		}

		private void m_dataGridSearchResults_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				// A resize release only resets the flag and skips the selection logic and the
				// state update.
				if (m_bResizeColumn == true)
				{
					m_bResizeColumn = false;
				}
				else
				{
					// Get the position from the current mouse location.
					DataGrid.HitTestInfo hti;
					hti = m_dataGridSearchResults.HitTest(new Point(e.X, e.Y));
					// A click in the grid's top-left corner (row -1, column -1) sets every row to
					// the opposite of row 0's state. If row 0 is selected, all rows become
					// unselected.
					if ((hti.Row == -1) && (hti.Column == -1))
					{
						//toggle all
						if (m_dataGridSearchResults.BindingContext[m_dataGridSearchResults.DataSource,m_dataGridSearchResults.DataMember].Count > 0)
						{
							bool bSelect = !m_dataGridSearchResults.IsSelected(0);
				    		for (int i = 0; i < m_dataGridSearchResults.BindingContext[m_dataGridSearchResults.DataSource,m_dataGridSearchResults.DataMember].Count; i++)
				    		{
								if (bSelect == true)
								{
									m_dataGridSearchResults.Select(i);
								}
								else
								{
									m_dataGridSearchResults.UnSelect(i);
								}
				    		}
						}
					}
					else if (hti.Type == DataGrid.HitTestType.RowHeader
						|| hti.Type == DataGrid.HitTestType.Cell)
					{
						// A cell click adds that row to the selection and keeps any rows already
						// selected. A row-header click is left to the grid.
						if (hti.Type == DataGrid.HitTestType.Cell)
						{
							m_dataGridSearchResults.Select(hti.Row);
						}
					}
					else if (hti.Type == DataGrid.HitTestType.ColumnHeader
						&& m_bSearchRunning == false)
					{
						// A header click sorts by the table column at the same index as the
						// clicked grid column. It is ignored while a search is running.
						SortByColumn(m_theEbaySearch.m_dsSearchResults.Tables[Constants.DATASET_SEARCHRESULTS].Columns[hti.Column].ColumnName,
							m_theEbaySearch.m_dsSearchResults.Tables[Constants.DATASET_SEARCHRESULTS]);
					}
					SetSearchScreenStates();
				}
			}
			catch(Exception excep)
			{
				ExceptionLog("[Class=MainForm][Method=m_dataGridSearchResults_MouseUp][ExceptionMessage=" + excep.Message + "]");
			}
		}

		private void m_searchButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				DoSearch(false);
			}
			catch(Exception excep)
			{
				ExceptionLog("[Class=MainForm][Method=m_searchButton_Click][ExceptionMessage=" + excep.Message + "]");
			}
		}

		/// <summary>
		/// Adds one search result unless its item ID is already in the table or its title is blank
		/// after trimming. It e-mails a notice only when the caller asks and the notify box is
		/// checked.
		/// </summary>
		public void CreateNewSearchResultsDataRow(EbayItemInfo theEbayItemInfo,bool a_bNotify)
		{
			try
			{
				if ((m_theEbaySearch.ItemExistsInSearchResultsTable(theEbayItemInfo.m_sItemID) == false)
					&& (theEbayItemInfo.m_sTitle.Trim().Length > 0))
				{
					DataRow dataRow = m_theEbaySearch.m_dsSearchResults.Tables[Constants.DATASET_SEARCHRESULTS].NewRow();
					dataRow[Constants.SEARCHRESULTS_COLUMN_MONITOR] = "";
					dataRow[Constants.SEARCHRESULTS_COLUMN_ITEMID] = theEbayItemInfo.m_sItemID;
					dataRow[Constants.SEARCHRESULTS_COLUMN_CATEGORY] = theEbayItemInfo.m_sCategory;
					dataRow[Constants.SEARCHRESULTS_COLUMN_TITLE] = theEbayItemInfo.m_sTitle;
					dataRow[Constants.SEARCHRESULTS_COLUMN_HIGHBID] = theEbayItemInfo.m_sHighBid;
					dataRow[Constants.SEARCHRESULTS_COLUMN_NUMBIDS] = theEbayItemInfo.m_sBids;
					dataRow[Constants.SEARCHRESULTS_COLUMN_SHIPPING] = theEbayItemInfo.m_sShipping;
					dataRow[Constants.SEARCHRESULTS_COLUMN_TIMELEFT] = theEbayItemInfo.m_sTimeRemaining;
					dataRow[Constants.SEARCHRESULTS_COLUMN_NORESERVE] = theEbayItemInfo.m_bNoReserve;
					// Mono's DataGrid fails on a first row added while it is bound: unbound here, bound again below
					m_dataGridSearchResults.SetDataBinding(null, "");
					m_theEbaySearch.m_dsSearchResults.Tables[Constants.DATASET_SEARCHRESULTS].Rows.Add(dataRow);
					m_dataGridSearchResults.SetDataBinding(m_theEbaySearch.m_dsSearchResults,Constants.DATASET_SEARCHRESULTS);
					// The grid's child controls are enabled again after the rebind.
					foreach (System.Windows.Forms.Control control in m_dataGridSearchResults.Controls)
					{
						control.Enabled = true;
					}
					if ((a_bNotify == true) && (m_notifySearchCheckBox.Checked == true))
					{
						m_theEbaySearch.DoNotify(theEbayItemInfo);
					}
				}
			}
			catch(Exception excep)
			{
				ExceptionLog("[Class=MainForm][Method=CreateNewSearchResultsDataRow][ExceptionMessage=" + excep.Message + "]");
			}
		}

		/// <summary>
		/// Starts a search thread when none is running and stops it otherwise. A fresh search
		/// empties the results first; a restart keeps them, so items already listed are skipped by
		/// the ID check.
		/// </summary>
		public void DoSearch(bool a_bRestart)
		{
			try
			{
				if (m_bSearchRunning == false)
				{
					m_bSearchRunning = true;
					if (a_bRestart == false)
					{
						DataTable table;
						// The emptied table is copied, and the copy is put back in its place with
						// changes accepted. The DataSet is then copied as well, so
						// m_dsSearchResults becomes a new object, and the grid stays bound to the
						// old one until the next rebind.
						m_theEbaySearch.m_dsSearchResults.Tables[Constants.DATASET_SEARCHRESULTS].Clear();
						table = m_theEbaySearch.m_dsSearchResults.Tables[Constants.DATASET_SEARCHRESULTS].Copy();
						m_theEbaySearch.m_dsSearchResults.Tables.Clear();
						m_theEbaySearch.m_dsSearchResults.Tables.Add(table);
						m_theEbaySearch.m_dsSearchResults.AcceptChanges();
						m_theEbaySearch.m_dsSearchResults = m_theEbaySearch.m_dsSearchResults.Copy();
					}
					m_searchProgressBar.Minimum = 0;
					m_searchProgressBar.Step = 1;

					m_searchThread = new System.Threading.Thread(new System.Threading.ThreadStart(m_theEbaySearch.DoSearch));
					m_searchThread.Start();
		  		}
				else
				{
					StopSearchThread();
				}
				SetSearchScreenStates();
			}
			catch(Exception excep)
			{
				ExceptionLog("[Class=MainForm][Method=DoSearch][ExceptionMessage=" + excep.Message + "]");
			}
		}

		/// <summary>
		/// Stops the refresh, then copies each selected search row into a new monitor entry, marks
		/// it as monitored and unselects it. The refresh is not restarted here.
		/// </summary>
		private void m_monitorSearchButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				StopMonitorRefreshThread();
	    		for (int i = 0; i < m_theEbaySearch.m_dsSearchResults.Tables[Constants.DATASET_SEARCHRESULTS].Rows.Count; i++)
	    		{
					if (m_dataGridSearchResults.IsSelected(i))
					{
						DataRow dataRow = m_theEbaySearch.m_dsSearchResults.Tables[Constants.DATASET_SEARCHRESULTS].Rows[i];
						EbayItemInfo theEbayItemInfo = new EbayItemInfo();
						theEbayItemInfo.m_sItemID = (string)dataRow[Constants.SEARCHRESULTS_COLUMN_ITEMID];
						theEbayItemInfo.m_sCategory = (string)dataRow[Constants.SEARCHRESULTS_COLUMN_CATEGORY];
						theEbayItemInfo.m_sTitle = (string)dataRow[Constants.SEARCHRESULTS_COLUMN_TITLE];
						theEbayItemInfo.m_sHighBid = (string)dataRow[Constants.SEARCHRESULTS_COLUMN_HIGHBID];
						theEbayItemInfo.m_sBids = (string)dataRow[Constants.SEARCHRESULTS_COLUMN_NUMBIDS];
						theEbayItemInfo.m_sShipping = (string)dataRow[Constants.SEARCHRESULTS_COLUMN_SHIPPING];
						theEbayItemInfo.m_sTimeRemaining = (string)dataRow[Constants.SEARCHRESULTS_COLUMN_TIMELEFT];
						m_theMonitor.AddAuction(theEbayItemInfo);
						dataRow[Constants.SEARCHRESULTS_COLUMN_MONITOR] = Constants.YES;
						m_dataGridSearchResults.UnSelect(i);
					}
				}
			}
			catch(Exception excep)
			{
				ExceptionLog("[Class=MainForm][Method=m_monitorSearchButton_Click][ExceptionMessage=" + excep.Message + "]");
			}
		}

		/// <summary>
		/// As with the outbid box, an empty e-mail address opens the settings dialog on either
		/// change.
		/// </summary>
		private void m_notifySearchCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (m_theSettingsForm.m_emailTextBox.Text.Length == 0)
				{
					m_theSettingsForm.ShowDialog();
				}
			}
			catch(Exception excep)
			{
				ExceptionLog("[Class=MainForm][Method=m_notifySearchCheckBox_CheckedChanged][ExceptionMessage=" + excep.Message + "]");
			}
		}

		public void SetSearchProgressMax(int a_nValue)
		{
			m_searchProgressBar.Maximum = a_nValue;
		}

		public void SetSearchProgressValue(int a_nValue)
		{
			m_searchProgressBar.Value = a_nValue;
		}

		public void StepSearchProgress()
		{
			m_searchProgressBar.PerformStep();
		}

		public void SetSearchLabelText(string a_sText)
		{
			m_currentSearchLabel.Text = a_sText;
		}

		/// <summary>
		/// Convert.ToInt32 rounds a decimal to the nearest even integer, so 2.5 becomes 2 and 3.5
		/// becomes 4.
		/// </summary>
		public int GetFreqSearchTime()
		{
			return Convert.ToInt32(m_freqSearchTimeNumericUpDown.Value);
		}

		/// <summary>
		/// Halts the search thread in the same way as the refresh thread and returns true only if a
		/// search was marked as running. It then reports how many rows the results table holds.
		/// </summary>
		public bool StopSearchThread()
		{
			bool bResult = false;
			try
			{
				if (m_bSearchRunning == true)
				{
					try
					{
						if (m_searchThread != null)
						{
							m_bStopThreadPending = true;
							while (m_bWebTransactionPending == true)
							{
								System.Threading.Thread.Sleep(100);
							}
							m_searchThread.Abort();
							m_searchThread = null;
							m_bStopThreadPending = false;
						}
					}
					catch(Exception excep)
					{
						m_bStopThreadPending = false;
						ExceptionLog("[Class=MainForm][Method=StopSearchThread][ExceptionMessage=" + excep.Message + "]");
					}

					m_bSearchRunning = false;
					SetSearchScreenStates();
					bResult = true;
					int count = m_theEbaySearch.m_dsSearchResults.Tables[Constants.DATASET_SEARCHRESULTS].Rows.Count;
					string text = "Search complete -- " + count + " matching ";
					// One row gives "Search complete -- 1 matching item returned"; any other
					// count, including zero, uses "items".
					if (count == 1)
					{
						text += "item ";
					}
					else
					{
						text += "items ";
					}
					text += "returned";
					m_currentSearchLabel.Text = text;
				}
			}
			catch(Exception excep)
			{
				ExceptionLog("[Class=MainForm][Method=StopSearchThread2][ExceptionMessage=" + excep.Message + "]");
			}
			return bResult;
		}
	}
}
