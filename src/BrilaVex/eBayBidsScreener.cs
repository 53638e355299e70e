/*
 * Screens eBay 'going' listing pages for no-reserve auctions that end soon and whose bid count
 * falls in a set range, and gathers them into a table shown in a grid. The constructor builds the
 * nine-column table and its grid style. DoScreen then walks each checked category page by page,
 * using HasItemsToProcess (through IsWithinTimeRange) to decide whether a page is read, skipped,
 * or ends the category. ProcessSearchResult or ProcessNewSearchResult reads each item, filters it
 * and passes matches to AddAuction. While screening, bid limits, the fair-market flag and UI
 * updates are reached through the main form's Invoke or BeginInvoke.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace BrilaVex
{
	public class eBayBidsScreener
	{
		///
		/// Internal Members
		///

		private MainForm m_theMainForm;
		/// <summary>
		/// Holds one table named by DATASET_BIDSRESULTS; every column is a string, so values such
		/// as the high bid or bid count are stored as text.
		/// </summary>
		public DataSet m_dsBidsResults = new DataSet(Constants.DATASET_BIDSRESULTS);
		/// <summary>
		/// Its MappingName is set to the table's name at the end of the constructor, which is how a
		/// Windows Forms DataGrid matches these column styles to the table.
		/// </summary>
		public DataGridTableStyle m_tsBidsResults = new DataGridTableStyle();

		///
		/// eBayBidsScreener
		///

		public eBayBidsScreener(MainForm a_mainForm)
		{
			// The form reference is used for settings, column colouring, web requests, logging and
			// every cross-thread call below.
			m_theMainForm = a_mainForm;

			// START: Create Bids Results Table

			DataTable dataTableBidsResults = new DataTable(Constants.DATASET_BIDSRESULTS);
			DataColumn dataColumn = null;

			// Each column is a string tagged with the sort extended property set to false; the
			// order added here is the table's column order.
			dataColumn = new DataColumn();
			dataColumn.DataType = System.Type.GetType("System.String");
			dataColumn.ColumnName = Constants.BIDSRESULTS_COLUMN_MONITOR;
			dataColumn.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
			dataTableBidsResults.Columns.Add(dataColumn);

			dataColumn = new DataColumn();
			dataColumn.DataType = System.Type.GetType("System.String");
			dataColumn.ColumnName = Constants.BIDSRESULTS_COLUMN_ITEMID;
			dataColumn.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
			dataTableBidsResults.Columns.Add(dataColumn);

			dataColumn = new DataColumn();
			dataColumn.DataType = System.Type.GetType("System.String");
			dataColumn.ColumnName = Constants.BIDSRESULTS_COLUMN_CATEGORY;
			dataColumn.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
			dataTableBidsResults.Columns.Add(dataColumn);

			dataColumn = new DataColumn();
			dataColumn.DataType = System.Type.GetType("System.String");
			dataColumn.ColumnName = Constants.BIDSRESULTS_COLUMN_TITLE;
			dataColumn.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
			dataTableBidsResults.Columns.Add(dataColumn);

			dataColumn = new DataColumn();
			dataColumn.DataType = System.Type.GetType("System.String");
			dataColumn.ColumnName = Constants.BIDSRESULTS_COLUMN_HIGHBID;
			dataColumn.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
			dataTableBidsResults.Columns.Add(dataColumn);

			dataColumn = new DataColumn();
			dataColumn.DataType = System.Type.GetType("System.String");
			dataColumn.ColumnName = Constants.BIDSRESULTS_COLUMN_NUMBIDS;
			dataColumn.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
			dataTableBidsResults.Columns.Add(dataColumn);

			dataColumn = new DataColumn();
			dataColumn.DataType = System.Type.GetType("System.String");
			dataColumn.ColumnName = Constants.BIDSRESULTS_COLUMN_FAIRMARKET;
			dataColumn.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
			dataTableBidsResults.Columns.Add(dataColumn);

			dataColumn = new DataColumn();
			dataColumn.DataType = System.Type.GetType("System.String");
			dataColumn.ColumnName = Constants.BIDSRESULTS_COLUMN_PERCENTBELOW;
			dataColumn.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
			dataTableBidsResults.Columns.Add(dataColumn);

			dataColumn = new DataColumn();
			dataColumn.DataType = System.Type.GetType("System.String");
			dataColumn.ColumnName = Constants.BIDSRESULTS_COLUMN_TIMELEFT;
			dataColumn.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
			dataTableBidsResults.Columns.Add(dataColumn);

			// The monitor, item ID and category columns get width 0, so they stay in the table but
			// are hidden in the grid.
			DataGridColumnStyle columnStyle = new DataGridColoredTextBoxColumn(m_theMainForm, Constants.DATASET_BIDSRESULTS);
			columnStyle.MappingName = Constants.BIDSRESULTS_COLUMN_MONITOR;
			columnStyle.HeaderText = Constants.BIDSRESULTS_COLUMN_MONITOR;
			columnStyle.Width = 0;
			m_tsBidsResults.GridColumnStyles.Add(columnStyle);

			columnStyle = new DataGridColoredTextBoxColumn(m_theMainForm, Constants.DATASET_BIDSRESULTS);
			columnStyle.MappingName = Constants.BIDSRESULTS_COLUMN_ITEMID;
			columnStyle.HeaderText = Constants.BIDSRESULTS_COLUMN_ITEMID;
			columnStyle.Width = 0;
			m_tsBidsResults.GridColumnStyles.Add(columnStyle);

			columnStyle = new DataGridColoredTextBoxColumn(m_theMainForm, Constants.DATASET_BIDSRESULTS);
			columnStyle.MappingName = Constants.BIDSRESULTS_COLUMN_CATEGORY;
			columnStyle.HeaderText = Constants.BIDSRESULTS_COLUMN_CATEGORY;
			columnStyle.Width = 0;
			m_tsBidsResults.GridColumnStyles.Add(columnStyle);

			columnStyle = new DataGridColoredTextBoxColumn(m_theMainForm, Constants.DATASET_BIDSRESULTS);
			columnStyle.MappingName = Constants.BIDSRESULTS_COLUMN_TITLE;
			columnStyle.HeaderText = Constants.BIDSRESULTS_COLUMN_TITLE;
			// Visible widths come from the settings row as strings; a non-numeric value throws out
			// of the constructor, which has no catch.
			columnStyle.Width = Convert.ToInt32((string)m_theMainForm.m_drSettings[Constants.CONFIG_COLUMN_BIDSRESULTS_TITLE]);
			m_tsBidsResults.GridColumnStyles.Add(columnStyle);

			columnStyle = new DataGridColoredTextBoxColumn(m_theMainForm, Constants.DATASET_BIDSRESULTS);
			columnStyle.MappingName = Constants.BIDSRESULTS_COLUMN_HIGHBID;
			columnStyle.HeaderText = Constants.BIDSRESULTS_COLUMN_HIGHBID;
			columnStyle.Width = Convert.ToInt32((string)m_theMainForm.m_drSettings[Constants.CONFIG_COLUMN_BIDSRESULTS_HIGHBID]);
			m_tsBidsResults.GridColumnStyles.Add(columnStyle);

			columnStyle = new DataGridColoredTextBoxColumn(m_theMainForm, Constants.DATASET_BIDSRESULTS);
			columnStyle.MappingName = Constants.BIDSRESULTS_COLUMN_NUMBIDS;
			columnStyle.HeaderText = Constants.BIDSRESULTS_COLUMN_NUMBIDS;
			columnStyle.Width = Convert.ToInt32((string)m_theMainForm.m_drSettings[Constants.CONFIG_COLUMN_BIDSRESULTS_NUMBIDS]);
			m_tsBidsResults.GridColumnStyles.Add(columnStyle);

			columnStyle = new DataGridColoredTextBoxColumn(m_theMainForm, Constants.DATASET_BIDSRESULTS);
			columnStyle.MappingName = Constants.BIDSRESULTS_COLUMN_FAIRMARKET;
			columnStyle.HeaderText = Constants.BIDSRESULTS_COLUMN_FAIRMARKET;
			columnStyle.Width = Convert.ToInt32((string)m_theMainForm.m_drSettings[Constants.CONFIG_COLUMN_BIDSRESULTS_FAIRMARKET]);
			m_tsBidsResults.GridColumnStyles.Add(columnStyle);

			columnStyle = new DataGridColoredTextBoxColumn(m_theMainForm, Constants.DATASET_BIDSRESULTS);
			columnStyle.MappingName = Constants.BIDSRESULTS_COLUMN_PERCENTBELOW;
			columnStyle.HeaderText = Constants.BIDSRESULTS_COLUMN_PERCENTBELOW;
			columnStyle.Width = Convert.ToInt32((string)m_theMainForm.m_drSettings[Constants.CONFIG_COLUMN_BIDSRESULTS_PERCENTBELOW]);
			m_tsBidsResults.GridColumnStyles.Add(columnStyle);

			columnStyle = new DataGridColoredTextBoxColumn(m_theMainForm, Constants.DATASET_BIDSRESULTS);
			columnStyle.MappingName = Constants.BIDSRESULTS_COLUMN_TIMELEFT;
			columnStyle.HeaderText = Constants.BIDSRESULTS_COLUMN_TIMELEFT;
			columnStyle.Width = Convert.ToInt32((string)m_theMainForm.m_drSettings[Constants.CONFIG_COLUMN_BIDSRESULTS_TIMELEFT]);
			m_tsBidsResults.GridColumnStyles.Add(columnStyle);

			m_tsBidsResults.MappingName = Constants.DATASET_BIDSRESULTS;

			m_dsBidsResults.Tables.Add(dataTableBidsResults);

			// END: Create Bids Results Table
		}

		// ItemExistsInBidsResultsTable
		//
		public bool ItemExistsInBidsResultsTable(string a_sItemID)
		{
			bool result = false;

			try
			{
				// Linear scan comparing item IDs as exact, case-sensitive strings; it runs once
				// per candidate item, so its cost grows with the table.
				foreach (DataRow row in m_dsBidsResults.Tables[Constants.DATASET_BIDSRESULTS].Rows)
				{
					string itemID = (string)row[Constants.BIDSRESULTS_COLUMN_ITEMID];
					if (itemID == a_sItemID)
					{
						result = true;
						break;
					}
				}
			}
			catch (Exception exception)
			{
				// Any failure, such as a row whose item ID is not a string, is logged and reported
				// as not found, so the caller may go on to fetch and add the item.
				result = false;
				m_theMainForm.ExceptionLog("[Class=eBayBidsScreener][Method=ItemExistsInBidsResultsTable]" +
					"[ExceptionMessage=" + exception.Message + "]");
			}

			return result;
		}

		// AddAuction
		//
		public void AddAuction(EbayItemInfo theEbayItemInfo)
		{
			try
			{
				// Invoke runs CreateNewBidsResultsDataRow on the form's thread and waits for it to
				// return; errors it passes back are only logged.
				CreateNewBidsResultsDataRowDelegate createNewBidsResultsDataRowDelegate = new CreateNewBidsResultsDataRowDelegate(m_theMainForm.CreateNewBidsResultsDataRow);
				m_theMainForm.Invoke(createNewBidsResultsDataRowDelegate, new object[] { theEbayItemInfo });
			}
			catch (Exception exception)
			{
				m_theMainForm.ExceptionLog("[Class=eBayBidsScreener][Method=AddAuction]" +
					"[ExceptionMessage=" + exception.Message + "]");
			}
		}

		// DoScreen
		//
		public void DoScreen()
		{
			try
			{
				// For Each Bids Category
				//
				foreach (string sCategory in m_theMainForm.m_theSelectCategoryForm.m_hashCheckedBidsCategories.Keys)
				{
					// Bids URL Page 1
					//
					int nPage = 1;
					// Paging a category goes on until HasItemsToProcess returns None, the page
					// number passes the page count, or the item-count marker is missing; OK and
					// More both move to the next page.
					ItemsToProcessResult theItemsToProcessResult = ItemsToProcessResult.OK;
					while (theItemsToProcessResult != ItemsToProcessResult.None)
					{
						string sBidsURL = GetBidsURL(sCategory, nPage);
						// The page is upper-cased so every marker below is matched in capitals.
						string sResult = m_theMainForm.DoWebRequest(sBidsURL, false).ToUpper();

						// START: Check if Invalid Page Number
						//
						int nIndex1 = sResult.IndexOf("</B> OF <B>");
						// Reads the total page count after the 11-character marker; for '</B> OF
						// <B>4<' it reads 4, so requesting page 5 ends this category.
						if (nIndex1 != -1)
						{
							nIndex1 += 11;
							int nIndex3 = sResult.IndexOf("<", nIndex1);
							string sPages = sResult.Substring(nIndex1, (nIndex3 - nIndex1));
							if (nPage > Convert.ToInt32(sPages)) break;
						}
						// END: Check if Invalid Page Number

						// Next Page
						//
						nPage++;

						// Get items found
						switch (m_theMainForm.m_theCountry)
						{
							case Country.Australia:
								nIndex1 = sResult.IndexOf("WITHIN EBAY AUSTRALIA");
								break;

							case Country.Canada:
								if (m_theMainForm.m_theSelectCategoryForm.IsEbayMotorsCategory(sCategory))
								{
									nIndex1 = sResult.IndexOf("ITEMS FOUND");
								}
								else
								{
									nIndex1 = sResult.IndexOf("WITHIN EBAY CANADA");
								}
								break;

							case Country.UK:
								nIndex1 = sResult.IndexOf("WITHIN EBAY UNITED KINGDOM");
								break;

							case Country.USA:
								nIndex1 = sResult.IndexOf("ITEMS FOUND");
								break;
						}
						// A page without its country's item-count text ends the category.
						if (nIndex1 <= -1)
						{
							break;
						}
						// The count is the first bold number starting within 25 characters before
						// the marker: for '<B>1,234</B> ITEMS FOUND' it skips the 3 characters of
						// '<B>', reads '1,234' and removing commas gives 1234.
						nIndex1 = sResult.IndexOf("<B>", nIndex1 - 25) + 3;
						int nIndex2 = sResult.IndexOf("</B>", nIndex1);
						string sItemsFound = sResult.Substring(nIndex1, (nIndex2 - nIndex1));
						int nItemsFound = Convert.ToInt32(sItemsFound.Replace(",", ""));

						// Determine whether to continue
						theItemsToProcessResult = HasItemsToProcess(sResult);

						// Process
						if ((nItemsFound > 0) && (theItemsToProcessResult == ItemsToProcessResult.OK))
						{
							// Only pages with items and an OK verdict are read; a failure on one
							// page is logged and paging continues.
							try
							{
								ProcessSearchResult(sResult);
							}
							catch (Exception exception)
							{
								m_theMainForm.ExceptionLog("[Class=eBayBidsScreener][Method=DoScreen]" +
									"[ExceptionMessage=" + exception.Message + "]");
							}
						}
					}
				}
			}
			catch (System.Threading.ThreadAbortException)
			{
			}
			catch (Exception exception)
			{
				// Failures that reach here end screening for all remaining categories.
				m_theMainForm.ExceptionLog("[Class=eBayBidsScreener][Method=DoScreen2]" +
					"[ExceptionMessage=" + exception.Message + "]");
			}

			// After normal completion or a logged failure, the form is told to stop the bids
			// thread; BeginInvoke posts this without waiting.
			StopBidsThreadDelegate stopBidsThreadDelegate = new StopBidsThreadDelegate(m_theMainForm.StopBidsThread);
			m_theMainForm.BeginInvoke(stopBidsThreadDelegate);
		}

		// HasItemsToProcess
		//
		private enum ItemsToProcessResult
		{
			/// <summary>
			/// OK means read the page, More means skip it but keep paging, and None means stop
			/// paging this category.
			/// </summary>
			OK,
			None,
			More
		}
		/// <summary>
		/// Judges a page by its first and last item only. IDs come from GetItemIDs, or from
		/// GetNewItemIDs when that finds none; a page with no IDs gives None.
		/// </summary>
		private ItemsToProcessResult HasItemsToProcess(string a_sResult)
		{
			ItemsToProcessResult result = ItemsToProcessResult.None;

			ArrayList arrayListItemIDs = m_theMainForm.m_theEbaySearch.GetItemIDs(a_sResult);
			if (arrayListItemIDs.Count == 0)
			{
				arrayListItemIDs = m_theMainForm.m_theEbaySearch.GetNewItemIDs(a_sResult);
			}

			if (arrayListItemIDs.Count > 0)
			{
				WithinTimeRangeResult resultTimeFirst = IsWithinTimeRange((string)arrayListItemIDs[0]);
				WithinTimeRangeResult resultTimeLast = IsWithinTimeRange((string)arrayListItemIDs[arrayListItemIDs.Count - 1]);

				// First item not above the window: More if the last has ended or is under it,
				// otherwise OK. First above: More unless the last is also above, which gives None.
				// E.g. first 3 min, last 40 min gives OK; first 75, last 90 gives None.
				if (resultTimeFirst != WithinTimeRangeResult.AboveMax)
				{
					if (resultTimeLast == WithinTimeRangeResult.Ended)
					{
						result = ItemsToProcessResult.More;
					}
					else if (resultTimeLast == WithinTimeRangeResult.BelowMin)
					{
						result = ItemsToProcessResult.More;
					}
					else
					{
						result = ItemsToProcessResult.OK;
					}
				}
				else
				{
					if (resultTimeLast != WithinTimeRangeResult.AboveMax)
					{
						result = ItemsToProcessResult.More;
					}
					else
					{
						result = ItemsToProcessResult.None;
					}
				}
			}

			return result;
		}

		private enum WithinTimeRangeResult
		{
			/// <summary>
			/// Yes is inside the minute window, BelowMin is under it or unreadable, AboveMax is
			/// over it or counted in hours, and Ended is a finished auction.
			/// </summary>
			Yes,
			BelowMin,
			AboveMax,
			Ended
		}
		/// <summary>
		/// Each call fetches the item's details and shows its title on the form; an empty ID
		/// returns Yes without any lookup.
		/// </summary>
		private WithinTimeRangeResult IsWithinTimeRange(string a_sItemID)
		{
			WithinTimeRangeResult result = WithinTimeRangeResult.Yes;

			// Both bounds are inclusive: 5 and 60 minutes give Yes, 4 gives BelowMin, 61 gives
			// AboveMax.
			int nMinTime = 5;
			int nMaxTime = 60;

			if (a_sItemID.Length > 0)
			{
				EbayItemInfo theEbayItemInfo = m_theMainForm.m_theEbaySearch.GetEbayItemInfo(a_sItemID, false, false, false);

				// Update Item Label
				//
				SetBidsItemLabelTextDelegate setBidsItemLabelTextDelegate = new SetBidsItemLabelTextDelegate(m_theMainForm.SetBidsItemLabelText);
				m_theMainForm.BeginInvoke(setBidsItemLabelTextDelegate, new object[] { theEbayItemInfo.m_sTitle });

				// The minutes are only parsed when the text holds both "MINS" and "SECS", for
				// example "12 MINS 30 SECS". An invalid item with such text falls through to the
				// checks below; the reserve is checked when the page's items are read.
				if (theEbayItemInfo.m_bValid &&
					(theEbayItemInfo.m_sTimeRemaining.IndexOf("MINS") > 0) &&
					(theEbayItemInfo.m_sTimeRemaining.IndexOf("SECS") > 0))
				{
					// The minute count is everything before the first 'M'; if that text is not a
					// number, Convert.ToInt32 throws to the caller.
					int nIndex = theEbayItemInfo.m_sTimeRemaining.IndexOf("M");
					string sMinNum = theEbayItemInfo.m_sTimeRemaining.Substring(0, nIndex);
					int nNum = Convert.ToInt32(sMinNum.Trim());

					if ((nNum >= nMinTime) && (nNum <= nMaxTime))
					{
						result = WithinTimeRangeResult.Yes;
					}
					else if (nNum < nMinTime)
					{
						result = WithinTimeRangeResult.BelowMin;
					}
					else if (nNum > nMaxTime)
					{
						result = WithinTimeRangeResult.AboveMax;
					}
				}
				else if (theEbayItemInfo.m_sTimeRemaining == Constants.ENDED)
				{
					result = WithinTimeRangeResult.Ended;
				}
				else if (theEbayItemInfo.m_sTimeRemaining.IndexOf("H") > 0)
				{
					result = WithinTimeRangeResult.AboveMax;
				}
				else
				{
					result = WithinTimeRangeResult.BelowMin;
				}
			}

			return result;
		}

		// ProcessSearchResult
		//
		private void ProcessSearchResult(string a_sResult)
		{
			// Get Min / Max Bids
			//
			GetMinBidsDelegate getMinBidsDelegate = new GetMinBidsDelegate(m_theMainForm.getMinBids);
			// Bid limits and the fair-market flag are read on the form's thread with Invoke, once
			// per page.
			int nMinBids = (int)m_theMainForm.Invoke(getMinBidsDelegate);
			GetMaxBidsDelegate getMaxBidsDelegate = new GetMaxBidsDelegate(m_theMainForm.getMaxBids);
			int nMaxBids = (int)m_theMainForm.Invoke(getMaxBidsDelegate);

			// Get Fair Market
			//
			GetBidsFairMarketDelegate getBidsFairMarketDelegate = new GetBidsFairMarketDelegate(m_theMainForm.getBidsFairMarket);
			bool bFairMarket = (bool)m_theMainForm.Invoke(getBidsFairMarketDelegate);

			// Item Count
			//
			int nItemCount = m_theMainForm.m_theEbaySearch.GetItemCount(a_sResult, false);
			// When GetItemCount reports 1 or fewer, the page is read from ProcessNewSearchResult's
			// ID list instead of the link scan below; the limits are read again there.
			if (nItemCount <= 1)
			{
				ProcessNewSearchResult(a_sResult);
				return;
			}

			// Reset Progress Bar
			//
			SetBidsProgressValueDelegate setBidsProgressValueDelegate = new SetBidsProgressValueDelegate(m_theMainForm.SetBidsProgressValue);
			m_theMainForm.Invoke(setBidsProgressValueDelegate, new object[] { 0 });

			// Set Progress Bar Max
			//
			SetBidsProgressMaxDelegate setBidsProgressMaxDelegate = new SetBidsProgressMaxDelegate(m_theMainForm.SetBidsProgressMax);
			m_theMainForm.Invoke(setBidsProgressMaxDelegate, new object[] { nItemCount });

			// First Item ID
			//
			int nItemIndex = a_sResult.IndexOf("&ITEM=");
			string sLastItemID = "";

			// For Each Item
			//
			while (nItemIndex > 0)
			{
				StepBidsProgressDelegate stepBidsProgressDelegate = new StepBidsProgressDelegate(m_theMainForm.StepBidsProgress);
				// The progress bar steps once per link, including repeated, skipped and
				// already-listed items.
				m_theMainForm.BeginInvoke(stepBidsProgressDelegate);

				// Skips the 6 characters of '&ITEM=' and reads the digits that follow:
				// '&ITEM=123456&' gives '123456'.
				nItemIndex += 6;
				int nItemIndex2 = nItemIndex;
				while (Char.IsDigit(a_sResult[nItemIndex2]))
				{
					nItemIndex2++;
				}
				string sItemID = a_sResult.Substring(nItemIndex, (nItemIndex2 - nItemIndex));
				// A link with no digits is skipped when an apostrophe follows the marker; any
				// other character ends the scan of this page.
				if (sItemID.Length == 0)
				{
					if (a_sResult[nItemIndex2] == '\'')
					{
						nItemIndex = a_sResult.IndexOf("&ITEM=", nItemIndex2 + 1);
						continue;
					}
					else
					{
						break;
					}
				}
				// Check if same as Last Item ID
				//
				if (sItemID != sLastItemID)
				{
					// Check whether item does already exist in table
					//
					if (!ItemExistsInBidsResultsTable(sItemID))
					{
						// sLastItemID catches only back-to-back repeats; the table check catches
						// repeats anywhere. The fair-market flag is passed to the item lookup.
						EbayItemInfo theEbayItemInfo = m_theMainForm.m_theEbaySearch.GetEbayItemInfo(sItemID, bFairMarket, false, false);

						// Update Item Label
						//
						SetBidsItemLabelTextDelegate setBidsItemLabelTextDelegate = new SetBidsItemLabelTextDelegate(m_theMainForm.SetBidsItemLabelText);
						m_theMainForm.BeginInvoke(setBidsItemLabelTextDelegate, new object[] { theEbayItemInfo.m_sTitle });

						// Only valid no-reserve items are considered; any other item is skipped
						// and the scan continues.
						if (theEbayItemInfo.m_bValid && theEbayItemInfo.m_bNoReserve)
						{
							if ((theEbayItemInfo.m_sTimeRemaining.IndexOf("MINS") > 0) &&
								(theEbayItemInfo.m_sTimeRemaining.IndexOf("SECS") > 0))
							{
								int nIndex = theEbayItemInfo.m_sTimeRemaining.IndexOf("M");
								string sMinNum = theEbayItemInfo.m_sTimeRemaining.Substring(0, nIndex);
								int nNum = Convert.ToInt32(sMinNum.Trim());
								// An item more than 60 minutes from its end stops the scan of the
								// whole page, not just this item; items under 5 minutes are still
								// accepted here.
								if (nNum > 60) break;
								// The bid range is inclusive: with limits 2 and 10, items with 2
								// or 10 bids are added, one with 11 is not.
								int nBids = Convert.ToInt32(theEbayItemInfo.m_sBids);
								if (nBids >= nMinBids && nBids <= nMaxBids)
								{
									// Add
									//
									AddAuction(theEbayItemInfo);
								}
							}
							else if (theEbayItemInfo.m_sTimeRemaining != Constants.ENDED)
							{
								// Time text that is neither minutes-and-seconds nor ENDED also
								// stops the page scan; ended items are just skipped.
								break;
							}
						}
					}
				}
				// The next search starts just past the current marker, so each link is visited
				// once; the ID is remembered for the repeat check even when the item was skipped.
				nItemIndex = a_sResult.IndexOf("&ITEM=", nItemIndex);
				sLastItemID = sItemID;
			}
		}
		/// <summary>
		/// Applies the same filters as ProcessSearchResult to the IDs from GetNewItemIDs instead of
		/// scanning links, so repeats are caught only by the table lookup. An empty ID list does
		/// nothing and leaves the progress bar untouched.
		/// </summary>
		private void ProcessNewSearchResult(string a_sResult)
		{
			ArrayList arrayListItemIDs = m_theMainForm.m_theEbaySearch.GetNewItemIDs(a_sResult);
			if (arrayListItemIDs.Count > 0)
			{
				// Get Min / Max Bids
				//
				GetMinBidsDelegate getMinBidsDelegate = new GetMinBidsDelegate(m_theMainForm.getMinBids);
				int nMinBids = (int)m_theMainForm.Invoke(getMinBidsDelegate);
				GetMaxBidsDelegate getMaxBidsDelegate = new GetMaxBidsDelegate(m_theMainForm.getMaxBids);
				int nMaxBids = (int)m_theMainForm.Invoke(getMaxBidsDelegate);

				// Get Fair Market
				//
				GetBidsFairMarketDelegate getBidsFairMarketDelegate = new GetBidsFairMarketDelegate(m_theMainForm.getBidsFairMarket);
				bool bFairMarket = (bool)m_theMainForm.Invoke(getBidsFairMarketDelegate);

				// Reset Progress Bar
				//
				SetBidsProgressValueDelegate setBidsProgressValueDelegate = new SetBidsProgressValueDelegate(m_theMainForm.SetBidsProgressValue);
				m_theMainForm.Invoke(setBidsProgressValueDelegate, new object[] { 0 });

				// Set Progress Bar Max
				//
				SetBidsProgressMaxDelegate setBidsProgressMaxDelegate = new SetBidsProgressMaxDelegate(m_theMainForm.SetBidsProgressMax);
				m_theMainForm.Invoke(setBidsProgressMaxDelegate, new object[] { arrayListItemIDs.Count });

				// For Each Item
				//
				foreach (string sItemID in arrayListItemIDs)
				{
					StepBidsProgressDelegate stepBidsProgressDelegate = new StepBidsProgressDelegate(m_theMainForm.StepBidsProgress);
					m_theMainForm.BeginInvoke(stepBidsProgressDelegate);

					// Check whether item does already exist in table
					//
					if (!ItemExistsInBidsResultsTable(sItemID))
					{
						EbayItemInfo theEbayItemInfo = m_theMainForm.m_theEbaySearch.GetEbayItemInfo(sItemID, bFairMarket, false, false);

						// Update Item Label
						//
						SetBidsItemLabelTextDelegate setBidsItemLabelTextDelegate = new SetBidsItemLabelTextDelegate(m_theMainForm.SetBidsItemLabelText);
						m_theMainForm.BeginInvoke(setBidsItemLabelTextDelegate, new object[] { theEbayItemInfo.m_sTitle });

						if (theEbayItemInfo.m_bValid && theEbayItemInfo.m_bNoReserve)
						{
							if ((theEbayItemInfo.m_sTimeRemaining.IndexOf("MINS") > 0) &&
								(theEbayItemInfo.m_sTimeRemaining.IndexOf("SECS") > 0))
							{
								int nIndex = theEbayItemInfo.m_sTimeRemaining.IndexOf("M");
								string sMinNum = theEbayItemInfo.m_sTimeRemaining.Substring(0, nIndex);
								int nNum = Convert.ToInt32(sMinNum.Trim());
								// As in the link scan, an item over 60 minutes or with non-minute
								// time text ends the loop over the remaining IDs.
								if (nNum > 60) break;
								int nBids = Convert.ToInt32(theEbayItemInfo.m_sBids);
								if (nBids >= nMinBids && nBids <= nMaxBids)
								{
									// Add
									//
									AddAuction(theEbayItemInfo);
								}
							}
							else if (theEbayItemInfo.m_sTimeRemaining != Constants.ENDED)
							{
								break;
							}
						}
					}
				}
			}
		}

		// GetBidsURL
		//
		private string GetBidsURL(string a_sCategory, int a_nPage)
		{
			String sResult = "";

			try
			{
				// Motors categories get a motors host; Canadian motors categories use the com
				// extension and all others the form's site extension. The path then holds the
				// category and page, so category 123, page 2 ends in category123/page2.html?conv.
				sResult = "http://listings.ebay";
				if (m_theMainForm.m_theSelectCategoryForm.IsEbayMotorsCategory(a_sCategory))
				{
					sResult += "motors.";
				}
				else
				{
					sResult += ".";
				}
				if ((m_theMainForm.m_theCountry == Country.Canada) && m_theMainForm.m_theSelectCategoryForm.IsEbayMotorsCategory(a_sCategory))
				{
					sResult += "com";
				}
				else
				{
					sResult += m_theMainForm.GetEbaySiteExtension();
				}
				sResult += "/pool2/plistings/going/all/category";
				sResult += a_sCategory;
				sResult += "/page";
				sResult += a_nPage;
				sResult += ".html?conv";
			}
			catch (Exception exception)
			{
				// On failure an empty string is returned and the error logged; DoScreen passes
				// whatever comes back to DoWebRequest.
				sResult = "";
				m_theMainForm.ExceptionLog("[Class=eBayBidsScreener][Method=GetBidsURL]" +
					"[ExceptionMessage=" + exception.Message + "]");
			}

			return sResult;
		}
	}
}
