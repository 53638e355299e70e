/*
 * Screens randomly chosen auction categories on a background loop and collects bargain listings
 * into a results table. The constructor builds a one-table DataSet of nine string columns and a
 * matching DataGrid table style. DoScreen then repeatedly picks a checked category, fetches its
 * listing page through the main form and hands the uppercased text to ProcessSearchResult or
 * ProcessNewSearchResult. Those extract item IDs, fetch each item's details, apply reserve, time
 * and percent-below filters, and pass survivors to AddAuction, which runs row creation on the
 * form's thread. Progress, label and settings access from the loop goes through the form's Invoke
 * or BeginInvoke.
 */
using System.Windows.Forms;
using System.Threading;
using System.Data;
using System;
using System.Collections;

namespace BrilaVex
{
	public class eBayGlobalScreener
	{
		///////////
		// Member variable declarations
		///////////
		private MainForm m_theMainForm;

		/// <summary>
		/// Holds the single results table; AddAuction fills it through the main form's
		/// CreateNewGlobalResultsDataRow.
		/// </summary>
		public DataSet m_dsGlobalResults = new DataSet(Constants.DATASET_GLOBALRESULTS);
		/// <summary>
		/// Its column styles map by column name onto the table above, as set up in the constructor.
		/// </summary>
		public DataGridTableStyle m_tsGlobalResults = new DataGridTableStyle();

		public int m_nMaxItemsToScan = 10;

		////////////
		// Method Definitions
		////////////

		//  Constructor for class
		public eBayGlobalScreener(MainForm a_mainForm)
		{
			m_theMainForm = a_mainForm;

			////////////
			// Setup the DataSet
			////////////

			DataColumn oDataColumn;
			DataTable globalResultsTable = new DataTable(Constants.DATASET_GLOBALRESULTS);

			// Monitor Datagrid flag Column
			oDataColumn = new DataColumn();
			oDataColumn.DataType = System.Type.GetType("System.String");
			oDataColumn.ColumnName = Constants.GLOBALRESULTS_COLUMN_MONITOR;
			// Every column is string typed and carries a PROPERTY_SORT extended property set to
			// false, so bid counts and percentages are stored as text.
			oDataColumn.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
			globalResultsTable.Columns.Add(oDataColumn);

			// Item# Column
			oDataColumn = new DataColumn();
			oDataColumn.DataType = System.Type.GetType("System.String");
			oDataColumn.ColumnName = Constants.GLOBALRESULTS_COLUMN_ITEMID;
			oDataColumn.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
			globalResultsTable.Columns.Add(oDataColumn);
			
			// Category Column
			oDataColumn = new DataColumn();
			oDataColumn.DataType = System.Type.GetType("System.String");
			oDataColumn.ColumnName = Constants.GLOBALRESULTS_COLUMN_CATEGORY;
			oDataColumn.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
			globalResultsTable.Columns.Add(oDataColumn);
			
			// Title Column
			oDataColumn = new DataColumn();
			oDataColumn.DataType = System.Type.GetType("System.String");
			oDataColumn.ColumnName = Constants.GLOBALRESULTS_COLUMN_TITLE;
			oDataColumn.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
			globalResultsTable.Columns.Add(oDataColumn);
			
			// Price Column
			oDataColumn = new DataColumn();
			oDataColumn.DataType = System.Type.GetType("System.String");
			oDataColumn.ColumnName = Constants.GLOBALRESULTS_COLUMN_HIGHBID;
			oDataColumn.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
			globalResultsTable.Columns.Add(oDataColumn);

			// Num Bids Column
			oDataColumn = new DataColumn();
			oDataColumn.DataType = System.Type.GetType("System.String");
			oDataColumn.ColumnName = Constants.GLOBALRESULTS_COLUMN_NUMBIDS;
			oDataColumn.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
			globalResultsTable.Columns.Add(oDataColumn);
			
			// Fair Market Column
			oDataColumn = new DataColumn();
			oDataColumn.DataType = System.Type.GetType("System.String");
			oDataColumn.ColumnName = Constants.GLOBALRESULTS_COLUMN_FAIRMARKET;
			oDataColumn.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
			globalResultsTable.Columns.Add(oDataColumn);
			
			// Item % Below Column
			oDataColumn = new DataColumn();
			oDataColumn.DataType = System.Type.GetType("System.String");
			oDataColumn.ColumnName = Constants.GLOBALRESULTS_COLUMN_PERCENTBELOW;
			oDataColumn.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
			globalResultsTable.Columns.Add(oDataColumn);

			// Time Left Column
			oDataColumn = new DataColumn();
			oDataColumn.DataType = System.Type.GetType("System.String");
			oDataColumn.ColumnName = Constants.GLOBALRESULTS_COLUMN_TIMELEFT;
			oDataColumn.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
			globalResultsTable.Columns.Add(oDataColumn);

			////////////
			// Setup the data grid table style columns -- use ColumnName when instantiating
			////////////

			DataGridColumnStyle columnStyleMonitor = new DataGridColoredTextBoxColumn(m_theMainForm, Constants.DATASET_GLOBALRESULTS);
			columnStyleMonitor.MappingName = Constants.GLOBALRESULTS_COLUMN_MONITOR;
			columnStyleMonitor.HeaderText = Constants.GLOBALRESULTS_COLUMN_MONITOR;
			columnStyleMonitor.Width = 0;
			m_tsGlobalResults.GridColumnStyles.Add(columnStyleMonitor);

			DataGridColumnStyle columnStyleItemID = new DataGridColoredTextBoxColumn(m_theMainForm, Constants.DATASET_GLOBALRESULTS);
			columnStyleItemID.MappingName = Constants.GLOBALRESULTS_COLUMN_ITEMID;
			columnStyleItemID.HeaderText = Constants.GLOBALRESULTS_COLUMN_ITEMID;
			columnStyleItemID.Width = 0;
			m_tsGlobalResults.GridColumnStyles.Add(columnStyleItemID);

			DataGridColumnStyle columnStyleCategory = new DataGridColoredTextBoxColumn(m_theMainForm, Constants.DATASET_GLOBALRESULTS);
			columnStyleCategory.MappingName = Constants.GLOBALRESULTS_COLUMN_CATEGORY;
			columnStyleCategory.HeaderText = Constants.GLOBALRESULTS_COLUMN_CATEGORY;
			columnStyleCategory.Width = 0;
			m_tsGlobalResults.GridColumnStyles.Add(columnStyleCategory);

			DataGridColumnStyle columnStyleTitle = new DataGridColoredTextBoxColumn(m_theMainForm, Constants.DATASET_GLOBALRESULTS);
			columnStyleTitle.MappingName = Constants.GLOBALRESULTS_COLUMN_TITLE;
			columnStyleTitle.HeaderText = Constants.GLOBALRESULTS_COLUMN_TITLE;
			// Visible widths come from the settings row; Convert.ToInt32 throws on a non-numeric
			// value, and the constructor has no catch.
			columnStyleTitle.Width = Convert.ToInt32(m_theMainForm.m_drSettings[Constants.CONFIG_COLUMN_GLOBALRESULTS_TITLE]);
			m_tsGlobalResults.GridColumnStyles.Add(columnStyleTitle);

			DataGridColumnStyle columnStyleHighBid = new DataGridColoredTextBoxColumn(m_theMainForm, Constants.DATASET_GLOBALRESULTS);
			columnStyleHighBid.MappingName = Constants.GLOBALRESULTS_COLUMN_HIGHBID;
			columnStyleHighBid.HeaderText = Constants.GLOBALRESULTS_COLUMN_HIGHBID;
			columnStyleHighBid.Width = Convert.ToInt32(m_theMainForm.m_drSettings[Constants.CONFIG_COLUMN_GLOBALRESULTS_HIGHBID]);
			m_tsGlobalResults.GridColumnStyles.Add(columnStyleHighBid);

			DataGridColumnStyle columnStyleNumBids = new DataGridColoredTextBoxColumn(m_theMainForm, Constants.DATASET_GLOBALRESULTS);
			columnStyleNumBids.MappingName = Constants.GLOBALRESULTS_COLUMN_NUMBIDS;
			columnStyleNumBids.HeaderText = Constants.GLOBALRESULTS_COLUMN_NUMBIDS;
			columnStyleNumBids.Width = Convert.ToInt32(m_theMainForm.m_drSettings[Constants.CONFIG_COLUMN_GLOBALRESULTS_NUMBIDS]);
			m_tsGlobalResults.GridColumnStyles.Add(columnStyleNumBids);

			DataGridColumnStyle columnStyleFairMarket = new DataGridColoredTextBoxColumn(m_theMainForm, Constants.DATASET_GLOBALRESULTS);
			columnStyleFairMarket.MappingName = Constants.GLOBALRESULTS_COLUMN_FAIRMARKET;
			columnStyleFairMarket.HeaderText = Constants.GLOBALRESULTS_COLUMN_FAIRMARKET;
			columnStyleFairMarket.Width = Convert.ToInt32(m_theMainForm.m_drSettings[Constants.CONFIG_COLUMN_GLOBALRESULTS_FAIRMARKET]);
			m_tsGlobalResults.GridColumnStyles.Add(columnStyleFairMarket);

			DataGridColumnStyle columnStylePctBelow = new DataGridColoredTextBoxColumn(m_theMainForm, Constants.DATASET_GLOBALRESULTS);
			columnStylePctBelow.MappingName = Constants.GLOBALRESULTS_COLUMN_PERCENTBELOW;
			columnStylePctBelow.HeaderText = Constants.GLOBALRESULTS_COLUMN_PERCENTBELOW ;
			columnStylePctBelow.Width = Convert.ToInt32(m_theMainForm.m_drSettings[Constants.CONFIG_COLUMN_GLOBALRESULTS_PERCENTBELOW]);
			m_tsGlobalResults.GridColumnStyles.Add(columnStylePctBelow);

			DataGridColumnStyle columnStyleTimeLeft = new DataGridColoredTextBoxColumn(m_theMainForm, Constants.DATASET_GLOBALRESULTS);
			columnStyleTimeLeft.MappingName = Constants.GLOBALRESULTS_COLUMN_TIMELEFT;
			columnStyleTimeLeft.HeaderText = Constants.GLOBALRESULTS_COLUMN_TIMELEFT;
			columnStyleTimeLeft.Width = Convert.ToInt32(m_theMainForm.m_drSettings[Constants.CONFIG_COLUMN_GLOBALRESULTS_TIMELEFT]);
			m_tsGlobalResults.GridColumnStyles.Add(columnStyleTimeLeft);

			////////////
			// Setup the DataGridTableStyle for the globalResultsTable
			////////////
			m_tsGlobalResults.MappingName = Constants.DATASET_GLOBALRESULTS;

			////////////
			// Add the globalResultsTable to the DataSet
			////////////
			m_dsGlobalResults.Tables.Add(globalResultsTable);
		}

		/// <summary>
		/// Scans every row comparing the item ID column as a string, so cost grows with the table.
		/// On any exception, such as a DBNull cell failing the string cast, it logs and returns
		/// false, so the item is then treated as new.
		/// </summary>
		public bool ItemExistsInGlobalResultsTable(string a_sItemID)
		{
			bool bExists = false;
			try
			{
				foreach (DataRow dr in m_dsGlobalResults.Tables[Constants.DATASET_GLOBALRESULTS].Rows)
				{
					if ((string)dr[Constants.GLOBALRESULTS_COLUMN_ITEMID] == a_sItemID)
					{
						bExists = true;
						break;
					}
				}
			}
			catch (Exception ex)
			{
				bExists = false;
				m_theMainForm.ExceptionLog("[Class=eBayGlobalScreener][Method=ItemExistsInGlobalResultsTable][ExceptionMessage=" + ex.Message + "]");
			}
			return bExists;
		}

		/// <summary>
		/// Invoke blocks the screening thread until the form has created the row, keeping table
		/// edits on the form's thread and letting later existence checks in the same pass see the
		/// new row.
		/// </summary>
		public void AddAuction(EbayItemInfo theEbayItemInfo)
		{
			try
			{
				CreateNewGlobalResultsDataRowDelegate createNewGlobalResultsDataRowDelegate = new CreateNewGlobalResultsDataRowDelegate(m_theMainForm.CreateNewGlobalResultsDataRow);
				m_theMainForm.Invoke(createNewGlobalResultsDataRowDelegate, new object[] {theEbayItemInfo});
			}
			catch (Exception ex)
			{
				m_theMainForm.ExceptionLog("[Class=eBayGlobalScreener][Method=AddAuction][ExceptionMessage=" + ex.Message + "]");
			}
		}

		/// <summary>
		/// Quotes the item's ID, title, high bid, percent below and fair-market figures plus a
		/// view-item link built from the site extension, item ID and category, then hands subject
		/// and body to the main form's e-mail alert. Failures are logged, not thrown.
		/// </summary>
		public void DoNotify(EbayItemInfo theEbayItemInfo)
		{
			try
			{
				string sSubject = "BrilaVex Global Screening Notification";
				string sURL = "http://cgi.ebay." + m_theMainForm.GetEbaySiteExtension() + "/ws/eBayISAPI.dll?ViewItem&item=" + theEbayItemInfo.m_sItemID + "&category=" + theEbayItemInfo.m_sCategory;
				string sMessageBody = "Item# " + theEbayItemInfo.m_sItemID + " \"" + theEbayItemInfo.m_sTitle + "\" is currently priced " + theEbayItemInfo.m_sHighBid + ", " + theEbayItemInfo.m_sPercentBelowFairMarket + " below the calculated Fair Market price of " + theEbayItemInfo.m_sFairMarket + "\n\nClick here to view the auction: " + sURL;
				m_theMainForm.DoEmailAlert(sSubject, sMessageBody);
			}
			catch (Exception ex)
			{
				m_theMainForm.ExceptionLog("[Class=eBayGlobalScreener][Method=DoNotify][ExceptionMessage=" + ex.Message + "]");
			}
		}

		public void DoScreen()
		{
			// Created once so that successive category picks come from one sequence.
			Random ranNum = new Random();
			try
			{
				// Runs until the thread is aborted or an exception escapes the per-page handler;
				// either way control falls through to the StopGlobalThread post below.
				while (true)
				{
					// With no category checked the loop idles, polling once a second.
					if (m_theMainForm.m_theSelectCategoryForm.m_hashCheckedGlobalCategories.Count == 0)
					{
						Thread.Sleep(1000);
					}
					else
					{
						string sCategoryNumber = "";
						string sCategoryName = "";
						// Next(Count) yields 0 to Count-1. A Hashtable cannot be indexed by
						// position, so the enumerator is advanced that many times after the first
						// MoveNext: with 3 checked categories and a draw of 2, it moves twice more
						// and lands on the third entry.
						int nRandomCategory = ranNum.Next(m_theMainForm.m_theSelectCategoryForm.m_hashCheckedGlobalCategories.Count);
						IDictionaryEnumerator enumSelected = m_theMainForm.m_theSelectCategoryForm.m_hashCheckedGlobalCategories.GetEnumerator();
						enumSelected.MoveNext();
						for (int j = 0; j < nRandomCategory; j++)
						{
							enumSelected.MoveNext();
						}
						sCategoryNumber = (string)enumSelected.Key;
						sCategoryName = (string)enumSelected.Value;
						string sSetCategoryLabel = sCategoryName + " (" + sCategoryNumber + ")";
						SetCategoryLabelTextDelegate setCategoryLabelTextDelegate = new SetCategoryLabelTextDelegate(m_theMainForm.SetCategoryLabelText);
						// BeginInvoke posts the label and progress updates without waiting, so the
						// scan continues while the form repaints; progress restarts at 1 for each
						// category.
						m_theMainForm.BeginInvoke(setCategoryLabelTextDelegate, new object[]{sSetCategoryLabel});
						SetGlobalProgressValueDelegate setGlobalProgressValueDelegate = new SetGlobalProgressValueDelegate(m_theMainForm.SetGlobalProgressValue);
						m_theMainForm.BeginInvoke(setGlobalProgressValueDelegate, new object[]{1});
						string sURL = GetGGGURL(sCategoryNumber);
						// Uppercasing lets the parsers match fixed uppercase markers such as
						// "&ITEM=", "MINS" and "SECS" whatever the page's casing.
						string sResult = m_theMainForm.DoWebRequest(sURL, false).ToUpper();
						try
						{
							// A failure while parsing one page is logged, and the loop moves on to
							// the next random category.
							ProcessSearchResult(sResult);
						}
						catch (Exception ex)
						{
							m_theMainForm.ExceptionLog("[Class=eBayGlobalScreener][Method=DoScreen][ExceptionMessage=" + ex.Message + "]");
						}
					}
				}
			}
			catch (ThreadAbortException){}
			catch (Exception ex)
			{
				// An exception outside the per-page try, such as in the category pick or the web
				// request, ends the loop and is logged under the DoScreen2 tag.
				m_theMainForm.ExceptionLog("[Class=eBayGlobalScreener][Method=DoScreen2][ExceptionMessage=" + ex.Message + "]");
			}
			// The form's StopGlobalThread is posted on every exit path out of the loop.
			StopGlobalThreadDelegate stopGlobalThreadDelegate = new StopGlobalThreadDelegate(m_theMainForm.StopGlobalThread);
			m_theMainForm.BeginInvoke(stopGlobalThreadDelegate);
		}

		public void ProcessSearchResult(string a_sResult)
		{
			// Pages reporting one item or fewer go to ProcessNewSearchResult, which takes its IDs
			// from GetNewItemIDs instead of scanning for "&ITEM=" links.
			int nItems = m_theMainForm.m_theEbaySearch.GetItemCount(a_sResult, false);
			if (nItems <= 1)
			{
				ProcessNewSearchResult(a_sResult);
				return;
			}
			SetGlobalProgressMaxDelegate setGlobalProgressMaxDelegate = new SetGlobalProgressMaxDelegate(m_theMainForm.SetGlobalProgressMax);
			// Invoke waits here, so the progress maximum is set before any step posted by the loop
			// below runs.
			m_theMainForm.Invoke(setGlobalProgressMaxDelegate, new object[]{nItems});
			
			// Each pass reads one item ID after an "&ITEM=" marker and then searches for the next
			// marker; a marker at position 0 or no marker ends the loop.
			int nPos = a_sResult.IndexOf("&ITEM=");
			string sPrev = "";
			while (nPos > 0)
			{
				StepGlobalProgressDelegate stepGlobalProgressDelegate = new StepGlobalProgressDelegate(m_theMainForm.StepGlobalProgress);
				m_theMainForm.BeginInvoke(stepGlobalProgressDelegate);
				// Skips the six characters of "&ITEM=" and collects the run of digits that
				// follows, so "&ITEM=4521'" yields "4521".
				nPos += 6;
				int nPos2 = nPos;
				while (Char.IsDigit(a_sResult[nPos2])) nPos2++;
				string sItemID = a_sResult.Substring(nPos, nPos2 - nPos);
				if (sItemID.Length == 0)
				{
					// With no digits, a quote right after the marker means an empty link and the
					// scan jumps past it; any other character stops processing this page.
					if (a_sResult[nPos2] != '\'') break;
					nPos = a_sResult.IndexOf("&ITEM=", nPos2 + 1);
					continue;
				}
				// The same ID can appear in adjacent links, so a repeat of the previous ID is
				// skipped without another lookup.
				if (sItemID == sPrev)
				{
					nPos = a_sResult.IndexOf("&ITEM=", nPos);
					continue;
				}
				sPrev = sItemID;
				// Items already in the results table are not fetched again.
				if (ItemExistsInGlobalResultsTable(sItemID))
				{
					nPos = a_sResult.IndexOf("&ITEM=", nPos);
					continue;
				}
				EbayItemInfo theEbayItemInfo = m_theMainForm.m_theEbaySearch.GetEbayItemInfo(sItemID, true, false, false);
				// Rejects invalid items, items whose percent-below text contains a minus sign,
				// items that have a reserve, and items without a high bid.
				if (!theEbayItemInfo.m_bValid || theEbayItemInfo.m_sPercentBelowFairMarket.IndexOf('-') != -1 || !theEbayItemInfo.m_bNoReserve || theEbayItemInfo.m_sHighBid.Length == 0)
				{
					nPos = a_sResult.IndexOf("&ITEM=", nPos);
					continue;
				}
				// Goes on only when both "MINS" and "SECS" appear after the first character of the
				// time text; otherwise an ended item is skipped and any other value stops this
				// page.
				if ((theEbayItemInfo.m_sTimeRemaining.IndexOf("MINS") <= 0) || (theEbayItemInfo.m_sTimeRemaining.IndexOf("SECS") <= 0))
				{
					if (theEbayItemInfo.m_sTimeRemaining != Constants.ENDED) break;
					nPos = a_sResult.IndexOf("&ITEM=", nPos);
					continue;
				}
				// Minutes are the text before the first "M": "12 MINS 30 SECS" gives "12 ",
				// trimmed to 12. Items with fewer minutes than the form's minimum global time are
				// skipped.
				nPos2 = theEbayItemInfo.m_sTimeRemaining.IndexOf("M");
				string sMinutes = theEbayItemInfo.m_sTimeRemaining.Substring(0, nPos2);
				int nMinutesLeftOnAuction = Convert.ToInt32(sMinutes.Trim());
				GetMinGlobalTimeDelegate getMinGlobalTimeDelegate = new GetMinGlobalTimeDelegate(m_theMainForm.GetMinGlobalTime);
				// The minimum is read through Invoke for every item, so a change made on the form
				// takes effect partway through a page.
				int nMinGlobalTime = (int)m_theMainForm.Invoke(getMinGlobalTimeDelegate);
				if (nMinutesLeftOnAuction < nMinGlobalTime)
				{
					nPos = a_sResult.IndexOf("&ITEM=", nPos);
					continue;
				}
				// Trims the percent sign before parsing, so "35%" becomes 35. The item is kept
				// only if this is strictly above the form's minimum: a minimum of 30 rejects
				// exactly 30 and accepts 35.
				decimal dPercentBelow = m_theMainForm.m_theEbaySearch.GetDecimal(theEbayItemInfo.m_sPercentBelowFairMarket.TrimEnd('%'));
				GetMinFairMarketDelegate getMinFairMarketDelegate = new GetMinFairMarketDelegate(m_theMainForm.GetMinFairMarket);
				int nMinFairMarket = (int)m_theMainForm.Invoke(getMinFairMarketDelegate);
				if (dPercentBelow <= nMinFairMarket)
				{
					nPos = a_sResult.IndexOf("&ITEM=", nPos);
					continue;
				}
				// Survivors go to AddAuction, and the search then resumes just past the current
				// marker.
				AddAuction(theEbayItemInfo);
				nPos = a_sResult.IndexOf("&ITEM=", nPos);
			} // while
		}

		public void ProcessNewSearchResult(string a_sResult)
		{
			// Applies the same filters as ProcessSearchResult to the ID list from GetNewItemIDs;
			// an empty list returns before the progress bar is touched.
			ArrayList alNewItems = m_theMainForm.m_theEbaySearch.GetNewItemIDs(a_sResult);
			if (alNewItems.Count <= 0) return;
			SetGlobalProgressMaxDelegate setGlobalProgressMaxDelegate = new SetGlobalProgressMaxDelegate(m_theMainForm.SetGlobalProgressMax);
			m_theMainForm.Invoke(setGlobalProgressMaxDelegate, new object[]{alNewItems.Count});
			foreach (string sItemID in alNewItems)
			{
				StepGlobalProgressDelegate stepGlobalProgressDelegate = new StepGlobalProgressDelegate(m_theMainForm.StepGlobalProgress);
				m_theMainForm.BeginInvoke(stepGlobalProgressDelegate);
				if (ItemExistsInGlobalResultsTable(sItemID)) continue;
				EbayItemInfo theEbayItemInfo = m_theMainForm.m_theEbaySearch.GetEbayItemInfo(sItemID, true, false, false);
				if (!theEbayItemInfo.m_bValid || theEbayItemInfo.m_sPercentBelowFairMarket.IndexOf('-') != -1 || !theEbayItemInfo.m_bNoReserve || theEbayItemInfo.m_sHighBid.Length == 0) continue;
				// As in ProcessSearchResult, a time text lacking either marker ends the whole list
				// unless the item has ended.
				if ((theEbayItemInfo.m_sTimeRemaining.IndexOf("MINS") <= 0) || (theEbayItemInfo.m_sTimeRemaining.IndexOf("SECS") <= 0))
				{
					if (theEbayItemInfo.m_sTimeRemaining != Constants.ENDED) break;
					continue;
				}
				int nPos = theEbayItemInfo.m_sTimeRemaining.IndexOf("M");
				string sMinutes = theEbayItemInfo.m_sTimeRemaining.Substring(0, nPos);
				int nMinutesLeftOnAuction = Convert.ToInt32(sMinutes.Trim());
				GetMinGlobalTimeDelegate getMinGlobalTimeDelegate = new GetMinGlobalTimeDelegate(m_theMainForm.GetMinGlobalTime);
				int nMinGlobalTime = (int)m_theMainForm.Invoke(getMinGlobalTimeDelegate);
				if (nMinutesLeftOnAuction < nMinGlobalTime) continue;
				decimal dPercentBelow = m_theMainForm.m_theEbaySearch.GetDecimal(theEbayItemInfo.m_sPercentBelowFairMarket.TrimEnd('%'));
				GetMinFairMarketDelegate getMinFairMarketDelegate = new GetMinFairMarketDelegate(m_theMainForm.GetMinFairMarket);
				int nMinFairMarket = (int)m_theMainForm.Invoke(getMinFairMarketDelegate);
				if (dPercentBelow <= nMinFairMarket) continue;
				AddAuction(theEbayItemInfo);
			}
		}

		/// <summary>
		/// Builds the category listing address. The host gets "motors." for Motors categories and
		/// "." otherwise, followed by the site extension, except that Canadian Motors categories
		/// use "com". The category number goes into a fixed listing path. Returns an empty string,
		/// after logging, if any step throws.
		/// </summary>
		private string GetGGGURL(string a_sCategoryNumber)
		{
			string sRetVal = "";
			try
			{
				sRetVal = "http://listings.ebay";
				if (m_theMainForm.m_theSelectCategoryForm.IsEbayMotorsCategory(a_sCategoryNumber))
				{
					sRetVal += "motors.";
				}
				else
				{
					sRetVal += ".";
				}
				if (m_theMainForm.m_theCountry == Country.Canada && m_theMainForm.m_theSelectCategoryForm.IsEbayMotorsCategory(a_sCategoryNumber))
				{
					sRetVal += "com";
				}
				else
				{
					sRetVal += m_theMainForm.GetEbaySiteExtension();
				}
				sRetVal += "/pool2/plistings/going/all/category";
				sRetVal += a_sCategoryNumber;
				sRetVal += "/page1.html?conv";
			}
			catch (Exception ex)
			{
				sRetVal = "";
				m_theMainForm.ExceptionLog("[Class=eBayGlobalScreener][Method=GetGGGURL][ExceptionMessage=" + ex.Message + "]");
			}
			return sRetVal;
		}
	}
}
