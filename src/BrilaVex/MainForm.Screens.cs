using System;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.Drawing.Imaging;

using Axsase;

namespace BrilaVex
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		#region Bids Screen
		public void DoBidsScreen(bool a_bRestart)
		{
			try
			{
				//Start the screen thread if it's not going
				if(!this.m_bBidsRunning)
				{
					// The running flag is set before the worker starts. This lets a second click
					// while it runs take the else branch and stop it instead of starting another
					// thread.
					m_bBidsRunning = true;

					// ----  part of new screen logic. The results grid must be cleared if this doesn't follow a pause.
					if(!a_bRestart)
					{
						//Get an empty DataTable and clear the grid
						DataTable tempDataTable;
						// This clear-copy-replace sequence leaves the results table with its
						// columns but no rows. Clearing first means the copy taken next carries
						// the schema only.
						m_theBidsScreener.m_dsBidsResults.Tables[Constants.DATASET_BIDSRESULTS].Clear();
						// The copy is taken after the clear, so the new table has the same columns
						// and zero rows.
						tempDataTable = m_theBidsScreener.m_dsBidsResults.Tables[Constants.DATASET_BIDSRESULTS].Copy();
						// The old table is detached from the set so the empty copy can be added
						// under the same table name without a duplicate-name clash.
						m_theBidsScreener.m_dsBidsResults.Tables.Clear();
						m_theBidsScreener.m_dsBidsResults.Tables.Add(tempDataTable);
						// AcceptChanges marks the emptied set as unchanged, so no deleted or added
						// row states carry into the new screen.
						m_theBidsScreener.m_dsBidsResults.AcceptChanges();
						// The screener gets a fresh DataSet instance. The grid stays bound to the
						// old set until a results-row method calls SetDataBinding again.
						m_theBidsScreener.m_dsBidsResults = m_theBidsScreener.m_dsBidsResults.Copy();

					}
					//Set the progress bar
					m_bidsProgressBar.Minimum = 0;
					// With Step 1, each StepBidsProgress call advances the bar by one unit.
					m_bidsProgressBar.Step = 1;
					
					//Create a new thread for the screen so it doesn't block the UI
					m_BidsThread = new System.Threading.Thread(new System.Threading.ThreadStart(m_theBidsScreener.DoScreen));
					m_BidsThread.Start();
				}
				else
				{
					StopBidsThread();
				}

				SetBidsScreenStates();	
			}
			catch (Exception e)
			{
				ExceptionLog("[Class=MainForm][Method=DoBidsScreen][ExceptionMessage=" + e.Message + "]");
			}
		}


		public void SetBidsItemLabelText(string a_sText)
		{
			this.m_currentBidsItemLabel.Text = a_sText;
		}

		public void SetBidsProgressValue(int a_nValue)
		{
			// ProgressBar.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, so
			// callers must set the maximum first.
			m_bidsProgressBar.Value = a_nValue;
		}

		public void SetBidsProgressMax(int a_nValue)
		{
			m_bidsProgressBar.Maximum = a_nValue;
		}

		public void StepBidsProgress()
		{
			m_bidsProgressBar.PerformStep();
		}

		public int getMinBids()
		{
			// Convert.ToInt32 on a decimal rounds halves to the nearest even number, so 2.5 gives
			// 2.
			return Convert.ToInt32(m_minBidsNumericUpDown.Value);
		}

		public int getMaxBids()
		{
			return Convert.ToInt32(m_maxBidsNumericUpDown.Value);
		}

		public bool getBidsFairMarket()
		{
			return m_calculateBidsCheckBox.Checked;
		}
		/// <summary>
		/// Stops the thread, and sets the form state. This method must be call when the user
		/// forces the program to exit so that the thread actually stops before the form - otherwise
		/// the thread keeps the process alive, and the application has to be killed via the task manager
		/// </summary>
		public bool StopBidsThread()
		{
			// This returns true only when a screen was marked running when called, even if the
			// abort threw and was logged. Calling it when idle returns false and only refreshes
			// the control states.
			bool bStoppedSucessfully = false;
			try
			{
				if(this.m_bBidsRunning)
				{
					try
					{
						if(m_BidsThread != null)
						{
							// The pending flag is raised before waiting. The wait then spins in
							// 100 ms steps until m_bWebTransactionPending is cleared, and only
							// then is the thread aborted. This call blocks the calling thread for
							// as long as that flag stays set.
							m_bStopThreadPending = true;
							while(m_bWebTransactionPending)
							{
								System.Threading.Thread.Sleep(100);
							}

							//Stop the thread
							m_BidsThread.Abort();
							m_BidsThread = null;
							// The flag is lowered after the abort so the next stop starts from a
							// clear state.
							m_bStopThreadPending = false;

							// The summary line is only written when a thread object existed. If
							// m_BidsThread is null, the flag is still cleared but the label keeps
							// its last text.
							int iTotalMatches = m_theBidsScreener.m_dsBidsResults.Tables[Constants.DATASET_BIDSRESULTS].Rows.Count;
							// Example: 1 row gives "Search complete -- 1 matching item returned",
							// and 0 or 3 rows give "... items returned".
							String message = "Search complete -- " + iTotalMatches + " matching ";
							if (iTotalMatches == 1)
								message += "item ";
							else
								message += "items ";
							message += "returned";

							this.m_currentBidsItemLabel.Text = message;
						}
					}
					catch (Exception e)
					{
						// The pending flag is reset here too, so an exception during the abort
						// does not leave it raised for the next start or stop.
						m_bStopThreadPending = false;
						ExceptionLog("[Class=MainForm][Method=StopBidsThread][ExceptionMessage=" + e.Message + "]");
					}
				
					//Setting this flag has the side-effect of also modifying the Bids Screen button text
					//by causing the the next call to SetBidsScreenStates() to change it to read Start Screen
					m_bBidsRunning = false;
				
					bStoppedSucessfully = true;
		
				}
				SetBidsScreenStates();	

			}
			catch (Exception e)
			{
				ExceptionLog("[Class=MainForm][Method=StopBidsThread2][ExceptionMessage=" + e.Message + "]");
			}
			// This is false when no screen was running when the method was called.
			return bStoppedSucessfully;
		}

		/// <summary>
		/// Adds the selected auctions to the monitored list.
		/// </summary>
		private void m_monitorBidsButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The monitor refresh thread is stopped before auctions are added to the monitored
				// list.
				StopMonitorRefreshThread();

				for(int i=0;i<this.m_theBidsScreener.m_dsBidsResults.Tables[Constants.DATASET_BIDSRESULTS].Rows.Count;i++)
				{
					if(m_dataGridBidsResults.IsSelected(i)==true)
					{
						DataRow dataRow = this.m_theBidsScreener.m_dsBidsResults.Tables[Constants.DATASET_BIDSRESULTS].Rows[i];
						EbayItemInfo item = new EbayItemInfo();
						// Each cast expects a string in that column. A DBNull or other type
						// throws, and the catch below then skips the remaining selected rows.
						item.m_sItemID = (String)dataRow[Constants.BIDSRESULTS_COLUMN_ITEMID];
						item.m_sCategory = (String)dataRow[Constants.BIDSRESULTS_COLUMN_CATEGORY];
						item.m_sTitle = (String)dataRow[Constants.BIDSRESULTS_COLUMN_TITLE];
						item.m_sHighBid = (String)dataRow[Constants.BIDSRESULTS_COLUMN_HIGHBID];
						item.m_sBids = (String)dataRow[Constants.BIDSRESULTS_COLUMN_NUMBIDS];
						item.m_sFairMarket = (String)dataRow[Constants.BIDSRESULTS_COLUMN_FAIRMARKET];
						item.m_sPercentBelowFairMarket = (String)dataRow[Constants.BIDSRESULTS_COLUMN_PERCENTBELOW];
						item.m_sTimeRemaining = (String)dataRow[Constants.BIDSRESULTS_COLUMN_TIMELEFT];
						
						//Add it to the monitored list
						this.m_theMonitor.AddAuction(item);
						
						//Flag it in the grid
						dataRow[Constants.BIDSRESULTS_COLUMN_MONITOR] = Constants.YES;

						//Unselect the row
						m_dataGridBidsResults.UnSelect(i);
					}
				}
			}
			catch(Exception ex)
			{
				ExceptionLog("[Class=MainForm][Method=m_BidsGoingButton_Click][ExceptionMessage=" + ex.Message + "]");
			}
		}


		

		private void m_selectBidsCategoriesButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The main form is disabled for the life of the modal category dialog and
				// re-enabled only after it closes. If ShowDialog throws, the form stays disabled.
				this.Enabled = false;
				m_theSelectCategoryForm.m_bAllowTopLevel = true;
				m_theSelectCategoryForm.m_enumSelectCategoryMode = SelectCategoryMode.Bids;
				// The selected category number is cleared before the dialog opens, so no earlier
				// pick carries into this session.
				m_theSelectCategoryForm.m_sSelectedCategoryNumber = "";
				m_theSelectCategoryForm.ShowDialog();
				this.Enabled = true;
				// The checked category count may have changed in the dialog, and it gates the
				// screen button.
				SetBidsScreenStates();
			}
			catch(Exception ex)
			{
				ExceptionLog("[Class=MainForm][Method=m_selectBidsCategoriesButton_Click][ExceptionMessage=" + ex.Message + "]");
			}

		}


		private void m_minBidsNumericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			//Dont let the min CT go greater than max CT
			if(this.m_minBidsNumericUpDown.Value>this.m_maxBidsNumericUpDown.Value)
			{
				// Setting Value raises this handler again, but the values are then equal, so there
				// is no further recursion.
				this.m_minBidsNumericUpDown.Value=this.m_maxBidsNumericUpDown.Value;
			}
		}

		private void m_maxBidsNumericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			//Dont let the max CT go smaller than min CT
			if(this.m_maxBidsNumericUpDown.Value<this.m_minBidsNumericUpDown.Value)
			{
				// Setting Value raises this handler again with equal values, which ends the
				// recursion.
				this.m_maxBidsNumericUpDown.Value=this.m_minBidsNumericUpDown.Value;
			}
		}

		private void SetBidsScreenStates()
		{
			try
			{
				// Both controls start disabled and are re-enabled only when the checks below find
				// rows, or a selected row.
				m_monitorBidsButton.Enabled=false;
				m_printMenuItem.Enabled=false;

				//Check if the screen button should be enabled
				if(m_theSelectCategoryForm.m_hashCheckedBidsCategories.Count==0)
				{ 
					// The screen cannot start with no checked bids categories.
					m_bidsScreenButton.Enabled=false;
				}
				else
				{
					m_bidsScreenButton.Enabled=true;
				}

				//set button or control states if the screen is already running
				if(this.m_bBidsRunning)
				{
					this.m_bidsScreenButton.Text="Halt Screen"; 
				}
				else
				{
					this.m_bidsScreenButton.Text="Start Bids Screen!";
					// An idle screen always shows an empty progress bar.
					this.m_bidsProgressBar.Value=0;
				}


				//Check if the monitor Bids button should be enabled
				if(m_theBidsScreener.m_dsBidsResults.Tables[Constants.DATASET_BIDSRESULTS].Rows.Count>0)
				{
					m_printMenuItem.Enabled=true;

					// The monitor button is enabled as soon as one selected row is found.
					for(int i=0;i<this.m_theBidsScreener.m_dsBidsResults.Tables[Constants.DATASET_BIDSRESULTS].Rows.Count;i++)
					{
						if(m_dataGridBidsResults.IsSelected(i)==true)
						{
							m_monitorBidsButton.Enabled=true;
							break;
						}
					}
				}
			}
			catch(Exception ex)
			{
				ExceptionLog("[Class=MainForm][Method=SetBidsScreenStates][ExceptionMessage=" + ex.Message + "]");
			}
		}
		#endregion


        /// <summary>
        ///  The data grid has been double clicked.  Open a browser window with the results from Ebay.
        /// </summary>
		private void m_dataGridGGGResults_DoubleClick(object sender, System.EventArgs e)
		{
            try
			{
				BindingManagerBase manager = this.BindingContext[m_dataGridGGGResults.DataSource, Constants.DATASET_GGGRESULTS];
				// The row is taken from the binding's current position, so it follows the grid's
				// sorted view and not the table's raw order.
				DataRowView dataRowView = (DataRowView)manager.Current;
				DataRow dataRow = dataRowView.Row;
				
				String strURL = m_theEbaySearch.GetBrowseItemURL(dataRow);
				BrowseItem(strURL, (String)dataRow[Constants.GGGRESULTS_COLUMN_TITLE], (String)dataRow[Constants.GGGRESULTS_COLUMN_CATEGORY]);
			}
			catch (Exception ex)
			{
				ExceptionLog("[Class=MainForm][Method=m_dataGridGGGResults_DoubleClick][ExceptionMessage=" + ex.Message + "]");
			}

		}
		

		private void m_dataGridGGGResults_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{

				// Get information about what UI element was clicked on.
				DataGrid.HitTestInfo hitTestInfo = m_dataGridGGGResults.HitTest(new Point(e.X, e.Y));

				// Check whether the event occurred over a particular element.
				if (hitTestInfo.Type == System.Windows.Forms.DataGrid.HitTestType.ColumnResize)
				{
					// This records that the press began on a column border. The following MouseUp
					// can then treat the release as the end of a resize rather than a click or
					// sort. The same field is shared with the global grid.
					m_bResizeColumn = true;
				}

		
			}
			catch (Exception ex)
			{
				ExceptionLog("[Class=MainForm][Method=m_dataGridGGGResults_MouseDown][ExceptionMessage=" + ex.Message + "]");
			}	
		}


		private void m_dataGridGGGResults_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				
				// A release that ends a column resize is consumed here, so it neither toggles
				// selection nor re-sorts. The flag is cleared so the next click is handled
				// normally.
				if(m_bResizeColumn)
				{
					m_bResizeColumn = false;
					return;
				}
				
				// Get information about what UI element was clicked on.
				DataGrid.HitTestInfo hitTestInfo = m_dataGridGGGResults.HitTest(new Point(e.X, e.Y));
				
				// Check whether the event occurred over cells or over the headers.
				if (hitTestInfo.Row == -1 && hitTestInfo.Column == -1)
				{
					//Toggle the selection of all rows if this is empty space
					if(m_dataGridGGGResults.BindingContext[m_dataGridGGGResults.DataSource, m_dataGridGGGResults.DataMember].Count > 0)
					{
						// Clicking the top-left corner toggles every row together. Row 0's state
						// decides the direction: if it is unselected, all rows are selected,
						// otherwise all are unselected.
						bool bSelect = !m_dataGridGGGResults.IsSelected(0);
						for(int i = 0; i < m_dataGridGGGResults.BindingContext[m_dataGridGGGResults.DataSource, m_dataGridGGGResults.DataMember].Count; i++)
						{
							if(bSelect)
								m_dataGridGGGResults.Select(i);
							else
								m_dataGridGGGResults.UnSelect(i);
						}
					}
				}
				else if(hitTestInfo.Type == System.Windows.Forms.DataGrid.HitTestType.Cell || hitTestInfo.Type == System.Windows.Forms.DataGrid.HitTestType.RowHeader)
				{
					if(hitTestInfo.Type == System.Windows.Forms.DataGrid.HitTestType.RowHeader)
						m_dataGridGGGResults.Select(hitTestInfo.Row);

				}

				else if(hitTestInfo.Type == System.Windows.Forms.DataGrid.HitTestType.ColumnHeader && !m_bGGGRunning)
				{
					//User wants to sort by selected column
					SortByColumn(m_theGGGScreener.m_dsGGGResults.Tables[Constants.DATASET_GGGRESULTS].Columns[hitTestInfo.Column].ColumnName, m_theGGGScreener.m_dsGGGResults.Tables[Constants.DATASET_GGGRESULTS]);
				}	

				// Selection may have changed, so the monitor button's enabled state is recomputed.
				SetGGGScreenStates();
				
			}
			catch (Exception ex)
			{
				ExceptionLog("[Class=MainForm][Method=m_dataGridGGGResults_MouseUp][ExceptionMessage=" + ex.Message + "]");
			}	
		}

        // Start or halt the GGG screen
		private void m_gggScreenButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				DoGGGScreen(false);
			}
			catch (Exception ex)
			{
				ExceptionLog("[Class=MainForm][Method=m_gggScreenButton_Click][ExceptionMessage=" + ex.Message + "]");
			}
		}
		


        /// <summary>
        /// Adds a new row to the GGG results grid
        /// </summary>
		public void CreateNewGGGResultsDataRow(EbayItemInfo theEbayItemInfo)
		{
			try
			{
                //Check if this item already exists in the table and if the title is not empty
				if(!m_theGGGScreener.ItemExistsInGGGResultsTable(theEbayItemInfo.m_sItemID) && theEbayItemInfo.m_sTitle.Trim().Length > 0)
				{
                    // create the new results row
					DataRow newRow = m_theGGGScreener.m_dsGGGResults.Tables[Constants.DATASET_GGGRESULTS].NewRow();
					// The monitor column starts empty. It is set to Constants.YES only when the
					// row is added to the monitored list.
					newRow[Constants.GGGRESULTS_COLUMN_MONITOR] = "";
					newRow[Constants.GGGRESULTS_COLUMN_ITEMID] = theEbayItemInfo.m_sItemID;
					newRow[Constants.GGGRESULTS_COLUMN_CATEGORY] = theEbayItemInfo.m_sCategory;
					newRow[Constants.GGGRESULTS_COLUMN_TITLE] = theEbayItemInfo.m_sTitle;
					newRow[Constants.GGGRESULTS_COLUMN_HIGHBID] = theEbayItemInfo.m_sHighBid;
					newRow[Constants.GGGRESULTS_COLUMN_NUMBIDS] = theEbayItemInfo.m_sBids;
					newRow[Constants.GGGRESULTS_COLUMN_FAIRMARKET] = theEbayItemInfo.m_sFairMarket;
					newRow[Constants.GGGRESULTS_COLUMN_PERCENTBELOW] = theEbayItemInfo.m_sPercentBelowFairMarket;
					newRow[Constants.GGGRESULTS_COLUMN_TIMELEFT] = theEbayItemInfo.m_sTimeRemaining;
					// Mono's DataGrid fails on a first row added while it is bound: unbound here, bound again below
					m_dataGridGGGResults.SetDataBinding(null, "");
					m_theGGGScreener.m_dsGGGResults.Tables[Constants.DATASET_GGGRESULTS].Rows.Add(newRow);

					//Refresh the grid results
					m_dataGridGGGResults.SetDataBinding(m_theGGGScreener.m_dsGGGResults, Constants.DATASET_GGGRESULTS);
                    // Every child control of the grid is re-enabled after rebinding.
                    foreach (Control C in m_dataGridGGGResults.Controls)
                        C.Enabled = true;
				} 
                
			}
			catch (Exception ex)
			{
				ExceptionLog("[Class=MainForm][Method=CreateNewGGGResultsDataRow][ExceptionMessage=" + ex.Message + "]");
			}
		}


        #region start/stop GGG Screen
        /// <summary>
		/// Starts a new thread to perform the GGG screen, or halts it if it's currently running
		/// </summary>
		public void DoGGGScreen(bool a_bRestart)
		{
			try
			{
				//Start the screen thread if it's not going
				if(!this.m_bGGGRunning)
				{
					// The running flag is set before the worker starts, so a second click halts
					// the screen rather than starting a second thread.
					m_bGGGRunning = true;

					// ----  part of new screen logic. The results grid must be cleared if this doesn't follow a pause.
					if(!a_bRestart)
					{
						//Get an empty DataTable and clear the grid
						DataTable tempDataTable;
						// This clear-copy-replace sequence leaves the GGG results table with its
						// columns but no rows. The copy is taken after the clear, so it carries
						// the schema only.
						m_theGGGScreener.m_dsGGGResults.Tables[Constants.DATASET_GGGRESULTS].Clear();
						tempDataTable = m_theGGGScreener.m_dsGGGResults.Tables[Constants.DATASET_GGGRESULTS].Copy();
						m_theGGGScreener.m_dsGGGResults.Tables.Clear();
						m_theGGGScreener.m_dsGGGResults.Tables.Add(tempDataTable);
						m_theGGGScreener.m_dsGGGResults.AcceptChanges();
						// The screener gets a fresh DataSet instance. The grid stays bound to the
						// old one until CreateNewGGGResultsDataRow rebinds it.
						m_theGGGScreener.m_dsGGGResults = m_theGGGScreener.m_dsGGGResults.Copy();

					}
										//Set the progress bar
					m_GGGProgressBar.Minimum = 0;
					m_GGGProgressBar.Step = 1;
					
					//Create a new thread for the screen so it doesn't block the UI
					m_GGGThread = new System.Threading.Thread(new System.Threading.ThreadStart(m_theGGGScreener.DoScreen));
					m_GGGThread.Start();
				}
				else
				{
					StopGGGThread();
				}

				SetGGGScreenStates();	
			}
			catch (Exception e)
			{
				ExceptionLog("[Class=MainForm][Method=DoScreen][ExceptionMessage=" + e.Message + "]");
			}
		}

		
		public void SetGGGLabelText(string a_sText)
		{
			this.m_currentItemLabel.Text = a_sText;
		}

		public void SetGGGProgressValue(int a_nValue)
		{
			// ProgressBar.Value throws outside Minimum..Maximum, so SetGGGProgressMax must come
			// first.
			m_GGGProgressBar.Value = a_nValue;
		}

		public void SetGGGProgressMax(int a_nValue)
		{
			m_GGGProgressBar.Maximum = a_nValue;
		}

		public void StepGGGProgress()
		{
			m_GGGProgressBar.PerformStep();
		}

		public int getMinTime()
		{
			return Convert.ToInt32(m_minAuctionNumericUpDown.Value);
		}

		public int getMaxTime()
		{
			return Convert.ToInt32(m_maxAuctionNumericUpDown.Value);
		}

		public bool getFairMarket()
		{
			return m_calculateCheckBox.Checked;
		}
		/// <summary>
		/// Stops the thread, and sets the form state. This method must be call when the user
		/// forces the program to exit so that the thread actually stops before the form - otherwise
		/// the thread keeps the process alive, and the application has to be killed via the task manager
		/// </summary>
		public bool StopGGGThread()
		{
			bool bStoppedSucessfully = false;
			try
			{
				if(this.m_bGGGRunning)
				{
					try
					{
						if(m_GGGThread != null)
						{
							// This follows the same stop protocol as the bids screen. It raises
							// the pending flag, waits in 100 ms steps until no web transaction is
							// pending, then aborts.
							m_bStopThreadPending = true;
							while(m_bWebTransactionPending)
							{
								System.Threading.Thread.Sleep(100);
							}

							//Stop the thread
							m_GGGThread.Abort();
							m_GGGThread = null;
							m_bStopThreadPending = false;
						}
					}
					catch (Exception e)
					{
						m_bStopThreadPending = false;
						ExceptionLog("[Class=MainForm][Method=StopGGGThread][ExceptionMessage=" + e.Message + "]");
					}
				
					//Setting this flag has the side-effect of also modifying the Start Screen button text
					//by causing the the next call to SetGGGScreenStates() to change it to read Start Screen
					m_bGGGRunning = false;
				
					bStoppedSucessfully = true;
		
					// Unlike the bids stop, this summary is written whenever the screen was marked
					// running, even if m_GGGThread was already null.
					int iTotalMatches = m_theGGGScreener.m_dsGGGResults.Tables[Constants.DATASET_GGGRESULTS].Rows.Count;
					String message = "Search complete -- " + iTotalMatches + " matching ";
					if (iTotalMatches == 1)
						message += "item ";
					else
						message += "items ";
					message += "returned";

					this.m_currentItemLabel.Text = message;

				}
				SetGGGScreenStates();	

			}
			catch (Exception e)
			{
				ExceptionLog("[Class=MainForm][Method=StopGGGThread2][ExceptionMessage=" + e.Message + "]");
			}
			// This is false when no GGG screen was running when the method was called.
			return bStoppedSucessfully;
		}

		#endregion


		/// <summary>
		/// Adds the selected auctions to the monitored list.
		/// </summary>
		private void m_monitorGoingButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				StopMonitorRefreshThread();

				for(int i=0;i<this.m_theGGGScreener.m_dsGGGResults.Tables[Constants.DATASET_GGGRESULTS].Rows.Count;i++)
				{
					if(m_dataGridGGGResults.IsSelected(i)==true)
					{
						DataRow dataRow = this.m_theGGGScreener.m_dsGGGResults.Tables[Constants.DATASET_GGGRESULTS].Rows[i];
						EbayItemInfo item = new EbayItemInfo();
						item.m_sItemID = (String)dataRow[Constants.GGGRESULTS_COLUMN_ITEMID];
						item.m_sCategory = (String)dataRow[Constants.GGGRESULTS_COLUMN_CATEGORY];
						item.m_sTitle = (String)dataRow[Constants.GGGRESULTS_COLUMN_TITLE];
						item.m_sHighBid = (String)dataRow[Constants.GGGRESULTS_COLUMN_HIGHBID];
						item.m_sBids = (String)dataRow[Constants.GGGRESULTS_COLUMN_NUMBIDS];
						item.m_sFairMarket = (String)dataRow[Constants.GGGRESULTS_COLUMN_FAIRMARKET];
						item.m_sPercentBelowFairMarket = (String)dataRow[Constants.GGGRESULTS_COLUMN_PERCENTBELOW];
						item.m_sTimeRemaining = (String)dataRow[Constants.GGGRESULTS_COLUMN_TIMELEFT];
						
						//Add it to the monitored list
						this.m_theMonitor.AddAuction(item);
						
						//Flag it in the grid
						dataRow[Constants.GGGRESULTS_COLUMN_MONITOR] = Constants.YES;

						//Unselect the row
						m_dataGridGGGResults.UnSelect(i);
					}
				}
			}
			catch(Exception ex)
			{
				ExceptionLog("[Class=MainForm][Method=m_monitorGoingButton_Click][ExceptionMessage=" + ex.Message + "]");
			}
		}


		

		private void m_selectGGGCategoriesButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The main form is disabled during the modal category dialog. If ShowDialog
				// throws, it stays disabled.
				this.Enabled = false;
				m_theSelectCategoryForm.m_bAllowTopLevel = true;
				m_theSelectCategoryForm.m_enumSelectCategoryMode = SelectCategoryMode.GGG;
				m_theSelectCategoryForm.m_sSelectedCategoryNumber = "";
				m_theSelectCategoryForm.ShowDialog();
				this.Enabled = true;
				// The checked GGG category count may have changed, and it decides whether the
				// screen button is enabled.
				SetGGGScreenStates();
			}
			catch(Exception ex)
			{
				ExceptionLog("[Class=MainForm][Method=m_selectGGGCategoriesButton_Click][ExceptionMessage=" + ex.Message + "]");
			}

		}


		private void m_minAuctionNumericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			//Dont let the min CT go greater than max CT
			if(this.m_minAuctionNumericUpDown.Value>this.m_maxAuctionNumericUpDown.Value)
			{
				// Setting Value re-enters this handler once with equal values, which then leaves
				// them unchanged.
				this.m_minAuctionNumericUpDown.Value=this.m_maxAuctionNumericUpDown.Value;
			}
		}

		private void m_maxAuctionNumericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			//Dont let the max CT go smaller than min CT
			if(this.m_maxAuctionNumericUpDown.Value<this.m_minAuctionNumericUpDown.Value)
			{
				// Setting Value re-enters this handler once with equal values, which then leaves
				// them unchanged.
				this.m_maxAuctionNumericUpDown.Value=this.m_minAuctionNumericUpDown.Value;
			}
		}

		private void SetGGGScreenStates()
		{
			try
			{
				// Both controls start disabled and are re-enabled only when there are rows, or a
				// selected row.
				m_monitorGoingButton.Enabled=false;
				m_printMenuItem.Enabled=false;

				//Check if the screen button should be enabled
				if(m_theSelectCategoryForm.m_hashCheckedGGGCategories.Count==0)
				{ 
					m_gggScreenButton.Enabled=false;
				}
				else
				{
					m_gggScreenButton.Enabled=true;
				}

				//set button or control states if the screen is already running
				if(this.m_bGGGRunning)
				{
					this.m_gggScreenButton.Text="Halt Screen"; 
				}
				else
				{
					this.m_gggScreenButton.Text="Start GGG Screen!";
					// An idle screen always shows an empty progress bar.
					this.m_GGGProgressBar.Value=0;
				}


				//Check if the monitor button should be enabled
				if(m_theGGGScreener.m_dsGGGResults.Tables[Constants.DATASET_GGGRESULTS].Rows.Count>0)
				{
					m_printMenuItem.Enabled=true;

					for(int i=0;i<this.m_theGGGScreener.m_dsGGGResults.Tables[Constants.DATASET_GGGRESULTS].Rows.Count;i++)
					{
						if(m_dataGridGGGResults.IsSelected(i)==true)
						{
							m_monitorGoingButton.Enabled=true;
							break;
						}
					}
				}
			}
			catch(Exception ex)
			{
				ExceptionLog("[Class=MainForm][Method=SetGGGScreenStates][ExceptionMessage=" + ex.Message + "]");
			}
		}


        /// <summary>
        ///  The data grid has been double clicked.  Open a browser window with the results from Ebay.
        /// </summary>
		private void m_dataGridGlobalResults_DoubleClick(object sender, System.EventArgs e)
		{
            try
			{
				BindingManagerBase manager = this.BindingContext[m_dataGridGlobalResults.DataSource, Constants.DATASET_GLOBALRESULTS];
				// The row comes from the binding's current position, which follows the grid's
				// current sort.
				DataRowView dataRowView = (DataRowView)manager.Current;
				DataRow dataRow = dataRowView.Row;
				
				String strURL = m_theEbaySearch.GetBrowseItemURL(dataRow);
				BrowseItem(strURL, (String)dataRow[Constants.GLOBALRESULTS_COLUMN_TITLE], (String)dataRow[Constants.GLOBALRESULTS_COLUMN_CATEGORY]);
			}
			catch (Exception ex)
			{
				ExceptionLog("[Class=MainForm][Method=m_dataGridGlobalResults_DoubleClick][ExceptionMessage=" + ex.Message + "]");
			}

		}
		

		private void m_dataGridGlobalResults_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{

				// Get information about what UI element was clicked on.
				DataGrid.HitTestInfo hitTestInfo = m_dataGridGlobalResults.HitTest(new Point(e.X, e.Y));

				// Check whether the event occurred over a particular element.
				if (hitTestInfo.Type == System.Windows.Forms.DataGrid.HitTestType.ColumnResize)
				{
					m_bResizeColumn = true;
				}

		
			}
			catch (Exception ex)
			{
				ExceptionLog("[Class=MainForm][Method=m_dataGridGlobalResults_MouseDown][ExceptionMessage=" + ex.Message + "]");
			}	
		}


		private void m_dataGridGlobalResults_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				
				// A release that ends a column resize is consumed here, so it neither toggles
				// selection nor re-sorts.
				if(m_bResizeColumn)
				{
					m_bResizeColumn = false;
					return;
				}
				
				// Get information about what UI element was clicked on.
				DataGrid.HitTestInfo hitTestInfo = m_dataGridGlobalResults.HitTest(new Point(e.X, e.Y));
				
				// Check whether the event occurred over cells or over the headers.
				if (hitTestInfo.Row == -1 && hitTestInfo.Column == -1)
				{
					//Toggle the selection of all rows if this is empty space
					if(m_dataGridGlobalResults.BindingContext[m_dataGridGlobalResults.DataSource, m_dataGridGlobalResults.DataMember].Count > 0)
					{
						// A corner click toggles all rows, and row 0's current state decides
						// whether all become selected or unselected.
						bool bSelect = !m_dataGridGlobalResults.IsSelected(0);
						for(int i = 0; i < m_dataGridGlobalResults.BindingContext[m_dataGridGlobalResults.DataSource, m_dataGridGlobalResults.DataMember].Count; i++)
						{
							if(bSelect)
								m_dataGridGlobalResults.Select(i);
							else
								m_dataGridGlobalResults.UnSelect(i);
						}
					}
				}
				else if(hitTestInfo.Type == System.Windows.Forms.DataGrid.HitTestType.Cell || hitTestInfo.Type == System.Windows.Forms.DataGrid.HitTestType.RowHeader)
				{
					if(hitTestInfo.Type == System.Windows.Forms.DataGrid.HitTestType.RowHeader)
						m_dataGridGlobalResults.Select(hitTestInfo.Row);

				}

				else if(hitTestInfo.Type == System.Windows.Forms.DataGrid.HitTestType.ColumnHeader && !m_bGlobalScreenRunning)
				{
					//User wants to sort by selected column
					SortByColumn(m_theGlobalScreener.m_dsGlobalResults.Tables[Constants.DATASET_GLOBALRESULTS].Columns[hitTestInfo.Column].ColumnName, m_theGlobalScreener.m_dsGlobalResults.Tables[Constants.DATASET_GLOBALRESULTS]);
				}	

				SetGlobalScreenStates();
				
			}
			catch (Exception ex)
			{
				ExceptionLog("[Class=MainForm][Method=m_dataGridGlobalResults_MouseUp][ExceptionMessage=" + ex.Message + "]");
			}	
		}

        // Start or halt the global screen
		private void m_globalScreenButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				DoGlobalScreen(false);
			}
			catch (Exception ex)
			{
				ExceptionLog("[Class=MainForm][Method=m_globalScreenButton_Click][ExceptionMessage=" + ex.Message + "]");
			}
		}
		


        /// <summary>
        /// Adds a new row to the global results grid
        /// </summary>
		public void CreateNewGlobalResultsDataRow(EbayItemInfo theEbayItemInfo)
		{
			try
			{
                //Check if this item already exists in the table and if the title is not empty
				if(!m_theGlobalScreener.ItemExistsInGlobalResultsTable(theEbayItemInfo.m_sItemID) && theEbayItemInfo.m_sTitle.Trim().Length > 0)
				{
                    // create the new results row
					DataRow newRow = m_theGlobalScreener.m_dsGlobalResults.Tables[Constants.DATASET_GLOBALRESULTS].NewRow();
					newRow[Constants.GLOBALRESULTS_COLUMN_MONITOR] = "";
					newRow[Constants.GLOBALRESULTS_COLUMN_ITEMID] = theEbayItemInfo.m_sItemID;
					newRow[Constants.GLOBALRESULTS_COLUMN_CATEGORY] = theEbayItemInfo.m_sCategory;
					newRow[Constants.GLOBALRESULTS_COLUMN_TITLE] = theEbayItemInfo.m_sTitle;
					newRow[Constants.GLOBALRESULTS_COLUMN_HIGHBID] = theEbayItemInfo.m_sHighBid;
					newRow[Constants.GLOBALRESULTS_COLUMN_NUMBIDS] = theEbayItemInfo.m_sBids;
					newRow[Constants.GLOBALRESULTS_COLUMN_FAIRMARKET] = theEbayItemInfo.m_sFairMarket;
					newRow[Constants.GLOBALRESULTS_COLUMN_PERCENTBELOW] = theEbayItemInfo.m_sPercentBelowFairMarket;
					newRow[Constants.GLOBALRESULTS_COLUMN_TIMELEFT] = theEbayItemInfo.m_sTimeRemaining;
					// Mono's DataGrid fails on a first row added while it is bound: unbound here, bound again below
					m_dataGridGlobalResults.SetDataBinding(null, "");
					m_theGlobalScreener.m_dsGlobalResults.Tables[Constants.DATASET_GLOBALRESULTS].Rows.Add(newRow);

					//Refresh the grid results
					m_dataGridGlobalResults.SetDataBinding(m_theGlobalScreener.m_dsGlobalResults, Constants.DATASET_GLOBALRESULTS);
                    foreach (Control C in m_dataGridGlobalResults.Controls)
                        C.Enabled = true;
				
     
					// Notification is sent only for rows that were actually added, and only while
					// the checkbox is ticked.
					if(m_notifyCheckBox.Checked)
						m_theGlobalScreener.DoNotify(theEbayItemInfo);

				} 
                
			}
			catch (Exception ex)
			{
				ExceptionLog("[Class=MainForm][Method=CreateNewGlobalResultsDataRow][ExceptionMessage=" + ex.Message + "]");
			}
		}


        #region start/stop Global Screen
        /// <summary>
		/// Starts a new thread to perform the global screen, or halts it if it's currently running
		/// </summary>
		public void DoGlobalScreen(bool a_bRestart)
		{
			try
			{
				//Start the screen thread if it's not going
				if(!this.m_bGlobalScreenRunning)
				{
					// The running flag is set before the worker starts, so a second click halts
					// the screen rather than starting a second thread.
					m_bGlobalScreenRunning = true;

					// ----  part of new screen logic. The results grid must be cleared if this doesn't follow a pause.
					if(!a_bRestart)
					{
						//Get an empty DataTable and clear the grid
						DataTable tempDataTable;
						// This clear-copy-replace sequence leaves the global results table with
						// its columns but no rows. The copy is taken after the clear, so it
						// carries the schema only.
						m_theGlobalScreener.m_dsGlobalResults.Tables[Constants.DATASET_GLOBALRESULTS].Clear();
						tempDataTable = m_theGlobalScreener.m_dsGlobalResults.Tables[Constants.DATASET_GLOBALRESULTS].Copy();
						m_theGlobalScreener.m_dsGlobalResults.Tables.Clear();
						m_theGlobalScreener.m_dsGlobalResults.Tables.Add(tempDataTable);
						m_theGlobalScreener.m_dsGlobalResults.AcceptChanges();
						// The screener gets a fresh DataSet instance. The grid stays bound to the
						// old one until CreateNewGlobalResultsDataRow rebinds it.
						m_theGlobalScreener.m_dsGlobalResults = m_theGlobalScreener.m_dsGlobalResults.Copy();

					}
					//Set the progress bar
					m_globalProgressBar.Minimum = 0;
					// Only the global screen fixes the maximum here, from m_nMaxItemsToScan. The
					// other screens rely on their SetProgressMax methods being called.
					m_globalProgressBar.Maximum = m_theGlobalScreener.m_nMaxItemsToScan;
					m_globalProgressBar.Step = 1;
					
					//Create a new thread for the screen so it doesn't block the UI
					m_globalScreenThread = new System.Threading.Thread(new System.Threading.ThreadStart(m_theGlobalScreener.DoScreen));
					m_globalScreenThread.Start();
				}
				else
				{
					StopGlobalThread();
				}

				SetGlobalScreenStates();	
			}
			catch (Exception e)
			{
				ExceptionLog("[Class=MainForm][Method=DoGlobalScreen][ExceptionMessage=" + e.Message + "]");
			}
		}

		
		public void SetCategoryLabelText(string a_sText)
		{
			this.m_currentCategoryLabel.Text = a_sText;
		}

		public void SetGlobalProgressValue(int a_nValue)
		{
			// ProgressBar.Value throws outside Minimum..Maximum, so SetGlobalProgressMax must come
			// first.
			m_globalProgressBar.Value = a_nValue;
		}

		public void SetGlobalProgressMax(int a_nValue)
		{
			m_globalProgressBar.Maximum = a_nValue;
		}

		public void StepGlobalProgress()
		{
			m_globalProgressBar.PerformStep();
		}

		public int GetMinGlobalTime()
		{
			return Convert.ToInt32(m_minGlobalTimeNumericUpDown.Value);
		}

		public int GetMinFairMarket()
		{
			return Convert.ToInt32(m_fairMarketMinNumericUpDown.Value);
		}
		#endregion

	}


}
