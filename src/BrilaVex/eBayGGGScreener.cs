using System;
using System.Collections;
using System.Data;
using System.Security.Cryptography;
using System.Threading;
using System.Web;
using System.Windows.Forms;

namespace BrilaVex
{
	//
	// Screens Getitgoinggone results
	//

	public class eBayGGGScreener
	{
		MainForm					m_theMainForm;

		public DataSet					m_dsGGGResults				= new DataSet(Constants.DATASET_GGGRESULTS);
		public DataGridTableStyle		m_tsGGGResults				= new DataGridTableStyle();

		enum	ItemsToProcessResult { OK, None, More };
		enum	WithinTimeRangeResult { Yes, BelowMin, AboveMax, Ended };

		public eBayGGGScreener(MainForm a_mainForm)
		{
			m_theMainForm					= a_mainForm;

			// GGGRESULTS DATASET & DATATABLE

			DataTable		dt				= new DataTable(Constants.DATASET_GGGRESULTS);
			DataColumn		dataColumn;
        
			dataColumn				= new DataColumn();
			dataColumn.DataType		= System.Type.GetType("System.String");
			dataColumn.ColumnName	= Constants.GGGRESULTS_COLUMN_MONITOR;
			dataColumn.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
			dt.Columns.Add(dataColumn);
			
			dataColumn				= new DataColumn();
			dataColumn.DataType		= System.Type.GetType("System.String");
			dataColumn.ColumnName	= Constants.GGGRESULTS_COLUMN_ITEMID;
			dataColumn.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
			dt.Columns.Add(dataColumn);

			dataColumn				= new DataColumn();
			dataColumn.DataType		= System.Type.GetType("System.String");
			dataColumn.ColumnName	= Constants.GGGRESULTS_COLUMN_CATEGORY;
			dataColumn.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
			dt.Columns.Add(dataColumn);

			dataColumn				= new DataColumn();
			dataColumn.DataType		= System.Type.GetType("System.String");
			dataColumn.ColumnName	= Constants.GGGRESULTS_COLUMN_TITLE;
			dataColumn.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
			dt.Columns.Add(dataColumn);
        
			dataColumn				= new DataColumn();
			dataColumn.DataType		= System.Type.GetType("System.String");
			dataColumn.ColumnName	= Constants.GGGRESULTS_COLUMN_HIGHBID;
			dataColumn.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
			dt.Columns.Add(dataColumn);
        
			dataColumn				= new DataColumn();
			dataColumn.DataType		= System.Type.GetType("System.String");
			dataColumn.ColumnName	= Constants.GGGRESULTS_COLUMN_NUMBIDS;
			dataColumn.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
			dt.Columns.Add(dataColumn);

			dataColumn				= new DataColumn();
			dataColumn.DataType		= System.Type.GetType("System.String");
			dataColumn.ColumnName	= Constants.GGGRESULTS_COLUMN_FAIRMARKET;
			dataColumn.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
			dt.Columns.Add(dataColumn);

			dataColumn				= new DataColumn();
			dataColumn.DataType		= System.Type.GetType("System.String");
			dataColumn.ColumnName	= Constants.GGGRESULTS_COLUMN_PERCENTBELOW;
			dataColumn.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
			dt.Columns.Add(dataColumn);

			dataColumn				= new DataColumn();
			dataColumn.DataType		= System.Type.GetType("System.String");
			dataColumn.ColumnName	= Constants.GGGRESULTS_COLUMN_TIMELEFT;
			dataColumn.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
			dt.Columns.Add(dataColumn);

			// GGGResults TABLESTYLE

			DataGridColumnStyle	columnStyleMonitor	= new DataGridColoredTextBoxColumn(m_theMainForm, Constants.DATASET_GGGRESULTS);
			columnStyleMonitor.MappingName		= Constants.GGGRESULTS_COLUMN_MONITOR;
			columnStyleMonitor.HeaderText		= Constants.GGGRESULTS_COLUMN_MONITOR;
			columnStyleMonitor.Width			= 0;
			m_tsGGGResults.GridColumnStyles.Add(columnStyleMonitor);

			DataGridColumnStyle	columnStyleItemID	= new DataGridColoredTextBoxColumn(m_theMainForm, Constants.DATASET_GGGRESULTS);
			columnStyleItemID.MappingName		= Constants.GGGRESULTS_COLUMN_ITEMID;
			columnStyleItemID.HeaderText		= Constants.GGGRESULTS_COLUMN_ITEMID;
			columnStyleItemID.Width				= 0;
			m_tsGGGResults.GridColumnStyles.Add(columnStyleItemID);

			DataGridColumnStyle	columnStyleCategory	= new DataGridColoredTextBoxColumn(m_theMainForm, Constants.DATASET_GGGRESULTS);
			columnStyleCategory.MappingName		= Constants.GGGRESULTS_COLUMN_CATEGORY;
			columnStyleCategory.HeaderText		= Constants.GGGRESULTS_COLUMN_CATEGORY;
			columnStyleCategory.Width			= 0;
			m_tsGGGResults.GridColumnStyles.Add(columnStyleCategory);

			DataGridColumnStyle	columnStyleTitle	= new DataGridColoredTextBoxColumn(m_theMainForm, Constants.DATASET_GGGRESULTS);
			columnStyleTitle.MappingName		= Constants.GGGRESULTS_COLUMN_TITLE;
			columnStyleTitle.HeaderText			= Constants.GGGRESULTS_COLUMN_TITLE;
			columnStyleTitle.Width				= Convert.ToInt32(m_theMainForm.m_drSettings[Constants.CONFIG_COLUMN_GGGRESULTS_TITLE]);
			m_tsGGGResults.GridColumnStyles.Add(columnStyleTitle);

			DataGridColumnStyle	columnStyleHigh		= new DataGridColoredTextBoxColumn(m_theMainForm, Constants.DATASET_GGGRESULTS);
			columnStyleHigh.MappingName			= Constants.GGGRESULTS_COLUMN_HIGHBID;
			columnStyleHigh.HeaderText			= Constants.GGGRESULTS_COLUMN_HIGHBID;
			columnStyleHigh.Width				= Convert.ToInt32(m_theMainForm.m_drSettings[Constants.CONFIG_COLUMN_GGGRESULTS_HIGHBID]);
			m_tsGGGResults.GridColumnStyles.Add(columnStyleHigh);
        
			DataGridColumnStyle	columnStyleBids		= new DataGridColoredTextBoxColumn(m_theMainForm, Constants.DATASET_GGGRESULTS);
			columnStyleBids.MappingName			= Constants.GGGRESULTS_COLUMN_NUMBIDS;
			columnStyleBids.HeaderText			= Constants.GGGRESULTS_COLUMN_NUMBIDS;
			columnStyleBids.Width				= Convert.ToInt32(m_theMainForm.m_drSettings[Constants.CONFIG_COLUMN_GGGRESULTS_NUMBIDS]);
			m_tsGGGResults.GridColumnStyles.Add(columnStyleBids);

			DataGridColumnStyle	columnStyleFair		= new DataGridColoredTextBoxColumn(m_theMainForm, Constants.DATASET_GGGRESULTS);
			columnStyleFair.MappingName			= Constants.GGGRESULTS_COLUMN_FAIRMARKET;
			columnStyleFair.HeaderText			= Constants.GGGRESULTS_COLUMN_FAIRMARKET;
			columnStyleFair.Width				= Convert.ToInt32(m_theMainForm.m_drSettings[Constants.CONFIG_COLUMN_GGGRESULTS_FAIRMARKET]);
			m_tsGGGResults.GridColumnStyles.Add(columnStyleFair);

			DataGridColumnStyle	columnStylePercent	= new DataGridColoredTextBoxColumn(m_theMainForm, Constants.DATASET_GGGRESULTS);
			columnStylePercent.MappingName		= Constants.GGGRESULTS_COLUMN_PERCENTBELOW;
			columnStylePercent.HeaderText		= Constants.GGGRESULTS_COLUMN_PERCENTBELOW;
			columnStylePercent.Width			= Convert.ToInt32(m_theMainForm.m_drSettings[Constants.CONFIG_COLUMN_GGGRESULTS_PERCENTBELOW]);
			m_tsGGGResults.GridColumnStyles.Add(columnStylePercent);

			DataGridColumnStyle	columnStyleTime		= new DataGridColoredTextBoxColumn(m_theMainForm, Constants.DATASET_GGGRESULTS);
			columnStyleTime.MappingName			= Constants.GGGRESULTS_COLUMN_TIMELEFT;
			columnStyleTime.HeaderText			= Constants.GGGRESULTS_COLUMN_TIMELEFT;
			columnStyleTime.Width				= Convert.ToInt32(m_theMainForm.m_drSettings[Constants.CONFIG_COLUMN_GGGRESULTS_TIMELEFT]);
			m_tsGGGResults.GridColumnStyles.Add(columnStyleTime);

			// Must match the table name so that the grid applies this style when bound to the
			// results table.
			m_tsGGGResults.MappingName				= Constants.DATASET_GGGRESULTS;

			m_dsGGGResults.Tables.Add(dt);
		}

		/// <summary>
		/// Does a linear scan of all rows per lookup, called once for each candidate item. Any
		/// exception is logged and treated as not found, which lets a duplicate through.
		/// </summary>
		public bool ItemExistsInGGGResultsTable(String a_sItemID)
		{
			bool	bRet = false;

			try
			{
				foreach (DataRow dataRow in m_dsGGGResults.Tables[Constants.DATASET_GGGRESULTS].Rows)
				{
					if ((String)dataRow[Constants.GGGRESULTS_COLUMN_ITEMID] == a_sItemID)
					{
						bRet = true;
						break;
					}
				}

			}
			catch (Exception e)
			{
				bRet = false;
				m_theMainForm.ExceptionLog("[Class=eBayGGGScreener][Method=ItemExistsInGGGResultsTable][ExceptionMessage=" + e.Message + "]");
			}

			return bRet;
		}

		/// <summary>
		/// Creating the row is marshalled synchronously onto the UI thread, because the DataSet is
		/// bound to the grid. Failures are logged and the item is dropped.
		/// </summary>
		public void AddAuction(EbayItemInfo theEbayItemInfo)
		{
			try
			{
				m_theMainForm.Invoke( new CreateNewGGGResultsDataRowDelegate(m_theMainForm.CreateNewGGGResultsDataRow) , new object[] {theEbayItemInfo} );
			}
			catch (Exception e)
			{
				m_theMainForm.ExceptionLog("[Class=eBayGGGScreener][Method=AddAuction][ExceptionMessage=" + e.Message + "]");
			}
		}

		/// <summary>
		/// Runs on a worker thread and walks each checked category page by page. Every path,
		/// including errors, ends by posting StopGGGThread to the UI thread, except a thread abort,
		/// which rethrows at the end of its catch.
		/// </summary>
		public void DoScreen()
		{
			try
			{
				int					nPage;
				ItemsToProcessResult itemsToProcess;

				string				url;
				string				result;
				int					n1, n2;
            
				string				resultPages;
            	
				// Loop over all categories
				foreach (String sCategory in m_theMainForm.m_theSelectCategoryForm.m_hashCheckedGGGCategories.Keys)
				{
					nPage			= 1;
					itemsToProcess	= ItemsToProcessResult.OK;

					while (itemsToProcess != ItemsToProcessResult.None)
					{
						url				= GetGGGURL(sCategory, nPage);
						result			= m_theMainForm.DoWebRequest(url, false).ToUpper();

						// DETERMINE NUMBER OF RESULT PAGES **IS COUNTRY SPECIFIC**

						n1				= result.IndexOf("</B> OF <B>");
						if (n1 != -1)
						{
							n1			+= 11;
							n2			= result.IndexOf("<", n1);
							resultPages	= result.Substring(n1, n2-n1);

							if (nPage > Convert.ToInt32(resultPages))
							{
								// NUMBER OF PAGES REACHED, RETURN
								break;
							}
						}

						// Increments before the page is parsed so that the next request, and the
						// page-count check at the top of the loop, already refer to the following
						// page.
						nPage++;

						// DETERMINE NUMBER OF RESULTS

						switch (m_theMainForm.m_theCountry)
						{
							case Country.Australia:
								n1			= result.IndexOf("WITHIN EBAY AUSTRALIA");
								break;

							case Country.Canada:
								if (m_theMainForm.m_theSelectCategoryForm.IsEbayMotorsCategory(sCategory))
								{
									n1			= result.IndexOf("ITEMS FOUND");
								}
								else
								{
									n1			= result.IndexOf("WITHIN EBAY CANADA");
								}
								break;

							case Country.UK:
								n1			= result.IndexOf("WITHIN EBAY UNITED KINGDOM");
								break;

							case Country.USA:
								n1			= result.IndexOf("ITEMS FOUND");
								break;
						}
					
						if (n1 > -1)
						{
							// Steps back 25 characters from the country phrase to find the bold
							// number that comes before it, so the phrase must follow its count
							// within that span. Thousands separators are dropped from the count;
							// other text inside the bold tags makes Convert.ToInt32 throw, which
							// ends the whole scan through the outer catch.
							n1				= result.IndexOf("<B>", n1-25)+3;
							n2				= result.IndexOf("</B>", n1);
                      
							string	sResult	= result.Substring(n1, n2-n1);
							int		nResult	= Convert.ToInt32(sResult.Replace(",", ""));

							// The page is classified before it is processed. Only OK pages get
							// their items read, while More moves on to the next page without
							// reading any items, and None ends this category.
							itemsToProcess = HasItemsToProcess(result); 

							if ((nResult > 0) && (itemsToProcess == ItemsToProcessResult.OK))
							{
								ProcessSearchResult(result);
							}
						}
						else
						{
							// failed to retrieve 'number of results'
							// this can happen with one category
							// where you get bounced to a different site
							break;
						}
					}
				}
			}
			catch (ThreadAbortException)
			{
				// do not catch
			}
			catch (Exception e)
			{
				m_theMainForm.ExceptionLog("[Class=eBayGGGScreener][Method=DoScreen][ExceptionMessage=" + e.Message + "]");
			}

			// finished for all categories

			{
				m_theMainForm.BeginInvoke( new StopGGGThreadDelegate(m_theMainForm.StopGGGThread), new object[] {} );
			}
		}

		/// <summary>
		/// Judges a page by its first and last item only, on the assumption that listings are
		/// sorted by time left. Returns None when there are no IDs, or when both ends are above the
		/// maximum. Returns More when the whole page is before the range, and OK when the range may
		/// overlap the page.
		/// </summary>
		private ItemsToProcessResult HasItemsToProcess(String a_sResult)
		{
			ItemsToProcessResult	result	= ItemsToProcessResult.None;

			ArrayList				itemIDs	= m_theMainForm.m_theEbaySearch.GetItemIDs(a_sResult);
			if (itemIDs.Count == 0)
			{
				itemIDs					= m_theMainForm.m_theEbaySearch.GetNewItemIDs(a_sResult);
			}

			if (itemIDs.Count > 0)
			{
				WithinTimeRangeResult	inRangeFirst	= IsWithinTimeRange((String)itemIDs[0]);
				WithinTimeRangeResult	inRangeLast		= IsWithinTimeRange((String)itemIDs[itemIDs.Count-1]);

				// When the first item is not above the maximum, an Ended or BelowMin last item
				// means this page has nothing in range, so it is skipped as More. Otherwise the
				// page is processed.
				if (inRangeFirst != WithinTimeRangeResult.AboveMax)
				{
					// first item is OK, check last

					if (inRangeLast == WithinTimeRangeResult.Ended)
					{
						// all endeds, so display more
						result				= ItemsToProcessResult.More;
					}
					else if (inRangeLast == WithinTimeRangeResult.BelowMin)
					{
						// last already below min, so display more
						result				= ItemsToProcessResult.More;
					}
					else
					{
						// if low, just means that the given items are all ended
						// which we want to keep going on to the next item
						result				= ItemsToProcessResult.OK;						
					}
				}
				else
				{
					// first already beyond max, so display a 'more'

					if ((inRangeLast != WithinTimeRangeResult.AboveMax))
					{
							result			= ItemsToProcessResult.More;
					}
				}
			}
			
			return result;
		}

		/// <summary>
		/// Makes one network fetch per call and two synchronous calls onto the UI thread. An empty
		/// ID returns Yes. Only time text that has both "MINS" and "SECS" after position 0 is
		/// measured in minutes.
		/// </summary>
		private WithinTimeRangeResult IsWithinTimeRange(String a_sItemID)
		{
			WithinTimeRangeResult	result		= WithinTimeRangeResult.Yes;

			GetMinTimeDelegate		minTime		= new GetMinTimeDelegate(m_theMainForm.getMinTime);
			int						nMinTime	= (int)m_theMainForm.Invoke(minTime);

			GetMaxTimeDelegate		maxTime		= new GetMaxTimeDelegate(m_theMainForm.getMaxTime);
			int						nMaxTime	= (int)m_theMainForm.Invoke(maxTime);

			// Only the time left is judged here; the reserve is checked when the page's items
			// are read. An item that is not valid goes to the fallback branch below. There,
			// text holding an H after position 0 counts as AboveMax, and any other text that is
			// not Ended counts as BelowMin.
			if (a_sItemID.Length > 0)
			{
				EbayItemInfo			theEbayItemInfo	= m_theMainForm.m_theEbaySearch.GetEbayItemInfo(a_sItemID, false, false, false);

				SetItemLabelTextDelegate setDelegate = new SetItemLabelTextDelegate(m_theMainForm.SetGGGLabelText);
				m_theMainForm.BeginInvoke(setDelegate, new Object[]{theEbayItemInfo.m_sTitle});

				if (theEbayItemInfo.m_bValid && (theEbayItemInfo.m_sTimeRemaining.IndexOf("MINS") > 0) && (theEbayItemInfo.m_sTimeRemaining.IndexOf("SECS") > 0))
				{
					// valid MINS SECS
					int		minsPos			= theEbayItemInfo.m_sTimeRemaining.IndexOf("M");
					// Takes the text before the first M as the minute count, for example "12 MINS
					// 30 SECS" gives 12. The range check that follows is inclusive at both ends.
					String	timeMinsText	= theEbayItemInfo.m_sTimeRemaining.Substring(0, minsPos);
					int		nMinsRemaining	= Convert.ToInt32(timeMinsText.Trim());
						
					// if time left is >= Min, and is <= Max, then display

					if ((nMinsRemaining >= nMinTime) && (nMinsRemaining <= nMaxTime))
					{
						result				= WithinTimeRangeResult.Yes;
					}
					else if (nMinsRemaining <  nMinTime)
					{
						result				= WithinTimeRangeResult.BelowMin;
					}
					else if (nMinsRemaining >  nMaxTime)
					{
						result				= WithinTimeRangeResult.AboveMax;
					}
				}
				else if (theEbayItemInfo.m_sTimeRemaining == Constants.ENDED)
				{
					// ended
					result					= WithinTimeRangeResult.Ended;
				}
				else
				{
					if (theEbayItemInfo.m_sTimeRemaining.IndexOf("H") > 0)
					{
						result				= WithinTimeRangeResult.AboveMax;
					}
					else
					{
						result				= WithinTimeRangeResult.BelowMin;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Reads the minimum, maximum and fair-market settings once per page on the UI thread. A
		/// count of 0 or 1 sends the page to the list-based parser, and larger counts scan the
		/// "&amp;ITEM=" links in page order.
		/// </summary>
		private void ProcessSearchResult(String a_sResult)
		{
			GetMinTimeDelegate		minTime		= new GetMinTimeDelegate(m_theMainForm.getMinTime);
			int						nMinTime	= (int)m_theMainForm.Invoke(minTime);

			GetMaxTimeDelegate		maxTime		= new GetMaxTimeDelegate(m_theMainForm.getMaxTime);
			int						nMaxTime	= (int)m_theMainForm.Invoke(maxTime);

			GetFairMarketDelegate	fairMarket	= new GetFairMarketDelegate(m_theMainForm.getFairMarket);
			bool					bGetFM		= (bool)m_theMainForm.Invoke(fairMarket);

			int						count		= m_theMainForm.m_theEbaySearch.GetItemCount(a_sResult, false);

			if (count <= 1)
			{
				ProcessNewSearchResult(a_sResult);
			}
			else
			{
				SetGGGProgressValueDelegate setPos = new SetGGGProgressValueDelegate(m_theMainForm.SetGGGProgressValue);
				m_theMainForm.Invoke(setPos, new object[]{0});

				SetGGGProgressMaxDelegate setMax = new SetGGGProgressMaxDelegate(m_theMainForm.SetGGGProgressMax);
				m_theMainForm.Invoke(setMax, new object[]{count});

				// old search style, so do search results via ITEM= in <a href> tags
              
				int		n1				= a_sResult.IndexOf("&ITEM=");
				// Links to the same item often appear next to each other. Remembering the last ID
				// skips a repeat fetch for that neighbour, and the results-table check covers
				// repeats further apart.
				String	sNonDuplicate	= "";

				while (n1 > 0)
				{
					StepGGGProgressDelegate			step = new StepGGGProgressDelegate(m_theMainForm.StepGGGProgress);
					m_theMainForm.BeginInvoke(step);

					n1		+= 6;	// skip "&ITEM=" for next charcter position

					int		n2		= n1;
					// Reads the digits after "&ITEM=". Indexing past the end of the string throws
					// if the page ends in digits, and the exception escapes to the catch in
					// DoScreen.
					while (Char.IsDigit(a_sResult[n2]))
					{
						n2++;
					}

					String	sItem	= a_sResult.Substring(n1, n2-n1);
					if (sItem.Length == 0)
					{
						// An empty ID followed by a quote is a link without a number, so the
						// search resumes from the next "&ITEM=". Any other character ends the
						// page.
						if (a_sResult[n2] == '\'')
						{
							// a single auction listing
							// so skip two characters
							n1		= a_sResult.IndexOf("&ITEM=", n2+1);
						}
						else
						{
							// no id found
							break;
						}
					}
					else
					{
						if (sItem != sNonDuplicate)
						{
							// check if item not already in the results list
							if (!ItemExistsInGGGResultsTable(sItem))
							{
								EbayItemInfo			theEbayItemInfo	= m_theMainForm.m_theEbaySearch.GetEbayItemInfo(sItem, bGetFM, false, false);

								SetItemLabelTextDelegate setDelegate = new SetItemLabelTextDelegate(m_theMainForm.SetGGGLabelText);
								m_theMainForm.BeginInvoke(setDelegate, new Object[]{theEbayItemInfo.m_sTitle});

								if (theEbayItemInfo.m_bValid && theEbayItemInfo.m_bNoReserve)
								{
									if ((theEbayItemInfo.m_sTimeRemaining.IndexOf("MINS") > 0) && (theEbayItemInfo.m_sTimeRemaining.IndexOf("SECS") > 0))
									{
										// valid NoReserve MINS SECS
										int		minsPos			= theEbayItemInfo.m_sTimeRemaining.IndexOf("M");
										String	timeMinsText	= theEbayItemInfo.m_sTimeRemaining.Substring(0, minsPos);
										int		nMinsRemaining	= Convert.ToInt32(timeMinsText.Trim());
					
										// if time left is >= Min, and is <= Max, then display
										if ((nMinsRemaining >= nMinTime) && (nMinsRemaining <= nMaxTime))
										{
											AddAuction(theEbayItemInfo);
										}
										else
										{ 
											// Items come sorted by time left, so the first one
											// above the maximum ends this page. Items below the
											// minimum are skipped without stopping.
											if (nMinsRemaining > nMaxTime)
											{
												// all further item results after this
												// should also be out of range, so stop

												break;
											}
										}
									}
									else 
									{
										// A valid no-reserve item without a minutes-and-seconds
										// time, such as one with hours left, stops the page. Ended
										// items are passed over.
										if (theEbayItemInfo.m_sTimeRemaining != Constants.ENDED)
										{
											// all further item results after this
											// should also be ended, so stop
											break;
										}
									}
								}
							}
						}
						// Searching from n1, which is now past the matched marker, prevents the
						// same link from being found again.
						n1					= a_sResult.IndexOf("&ITEM=", n1);
						sNonDuplicate		= sItem;
					}
				}
			}
		}

		// Attempts to make a better parser
		// Problems: ebay has several variations on the reutrn result html
		//			 don't know which ones will & won't work in the future
		//			 would have the be constanty updated with new sections of code, 

		private void ProcessNewSearchResult(String a_sResult)
		{
			// Get list of auctions ending soon
			ArrayList				theItemIDs	= m_theMainForm.m_theEbaySearch.GetNewItemIDs(a_sResult);

			if (theItemIDs.Count>0)
			{
				GetMinTimeDelegate		minTime		= new GetMinTimeDelegate(m_theMainForm.getMinTime);
				int						nMinTime	= (int)m_theMainForm.Invoke(minTime);

				GetMaxTimeDelegate		maxTime		= new GetMaxTimeDelegate(m_theMainForm.getMaxTime);
				int						nMaxTime	= (int)m_theMainForm.Invoke(maxTime);

				GetFairMarketDelegate	fairMarket	= new GetFairMarketDelegate(m_theMainForm.getFairMarket);
				bool					bGetFM		= (bool)m_theMainForm.Invoke(fairMarket);

				SetGGGProgressValueDelegate setPos = new SetGGGProgressValueDelegate(m_theMainForm.SetGGGProgressValue);
				m_theMainForm.Invoke(setPos, new object[]{0});

				SetGGGProgressMaxDelegate setMax = new SetGGGProgressMaxDelegate(m_theMainForm.SetGGGProgressMax);
				m_theMainForm.Invoke(setMax, new object[]{theItemIDs.Count});

				foreach(String item in theItemIDs)
				{
					StepGGGProgressDelegate			step = new StepGGGProgressDelegate(m_theMainForm.StepGGGProgress);
					m_theMainForm.BeginInvoke(step);

					// check if item not already in the results list
					if (!ItemExistsInGGGResultsTable(item))
					{
						EbayItemInfo			theEbayItemInfo	= m_theMainForm.m_theEbaySearch.GetEbayItemInfo(item, bGetFM, false, false);

						SetItemLabelTextDelegate setDelegate = new SetItemLabelTextDelegate(m_theMainForm.SetGGGLabelText);
						m_theMainForm.BeginInvoke(setDelegate, new Object[]{theEbayItemInfo.m_sTitle});

						if (theEbayItemInfo.m_bValid && theEbayItemInfo.m_bNoReserve)
						{
							if ((theEbayItemInfo.m_sTimeRemaining.IndexOf("MINS") > 0) && (theEbayItemInfo.m_sTimeRemaining.IndexOf("SECS") > 0))
							{
								// valid NoReserve MINS SECS
								int		minsPos			= theEbayItemInfo.m_sTimeRemaining.IndexOf("M");
								String	timeMinsText	= theEbayItemInfo.m_sTimeRemaining.Substring(0, minsPos);
								int		nMinsRemaining	= Convert.ToInt32(timeMinsText.Trim());
					
								// if time left is >= Min, and is <= Max, then display
								if ((nMinsRemaining >= nMinTime) && (nMinsRemaining <= nMaxTime))
								{
									AddAuction(theEbayItemInfo);

								}
								else
								{ 
									if (nMinsRemaining > nMaxTime)
									{
										// all further item results after this
										// should also be out of range, so stop
										break;
									}
								}
							}
							else 
							{
								if (theEbayItemInfo.m_sTimeRemaining != Constants.ENDED)
								{
									// all further item results after this
									// should also be ended, so stop
									break;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Motors categories use the motors host. Canada has no motors site, so those categories
		/// use the .com host. Any failure returns an empty URL.
		/// </summary>
		private String GetGGGURL(String a_sCategory, int a_nPage)
		{
			String		searchURL	= "";

			try
			{
				searchURL			 = "http://listings.ebay";
				if (m_theMainForm.m_theSelectCategoryForm.IsEbayMotorsCategory(a_sCategory))
				{
					searchURL		+= "motors.";
				}
				else
				{
					searchURL		+= ".";
				}
				if (m_theMainForm.m_theCountry == Country.Canada && m_theMainForm.m_theSelectCategoryForm.IsEbayMotorsCategory(a_sCategory))
				{
					searchURL		+= "com";			// currently no Ebay Motors Canada, just use Ebay Motor USA
				}
				else
				{
					searchURL		+= m_theMainForm.GetEbaySiteExtension();
				}

				searchURL			+= "/pool2/plistings/going/all/category";
				searchURL			+= a_sCategory;

				searchURL			+= "/page";
				searchURL			+= a_nPage;

				searchURL			+= ".html?conv";																// this just sets gallery-images(checbox) to false
			}
			catch (Exception e)
			{
				searchURL			= "";

				m_theMainForm.ExceptionLog("[Class=eBayGGGScreener][Method=GetGGGURL][ExceptionMessage=" + e.Message + "]");
			}

			return searchURL;
		}
	}
}
