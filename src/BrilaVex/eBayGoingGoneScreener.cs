/*
 * Builds a nine-column, all-string results table and a matching grid style, then screens "going"
 * listing pages for the category chosen on the main form. DoScreen fetches pages one by one and
 * reads each page's item count. It passes every non-empty page to ProcessSearchResult, which pulls
 * the item IDs, looks each one up and keeps no-reserve items whose minutes left fall in the form's
 * range. Those items can be priced against fair market and are handed to AddAuction, which builds
 * a row and passes it to the form. Every read of form settings and every UI update goes through
 * Invoke or BeginInvoke on the form. The table in m_dsScreenedResults is the shared state that
 * screening checks for duplicates.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace BrilaVex
{
	// eBayGoingGoneScreener class
	public class eBayGoingGoneScreener
	{
		/// <summary>
		/// Form that supplies category, depth, time range, fair-market flag, country and the search
		/// helper, and receives progress and result rows.
		/// </summary>
		private MainForm m_theMainForm;
		/// <summary>
		/// Holds the single "ScreenedResults" table, which ItemExistsInResultsTable scans to skip
		/// item IDs that are already listed.
		/// </summary>
		public DataSet m_dsScreenedResults = new DataSet("ScreenedResults");
		/// <summary>
		/// Its MappingName is set to "ScreenedResults" so a DataGrid can match this style to the
		/// table by name.
		/// </summary>
		public DataGridTableStyle m_tsScreenedResults = new DataGridTableStyle();

		// Public methods and properties
		public eBayGoingGoneScreener(MainForm a_mainForm)
		{
			this.m_theMainForm = a_mainForm;

			#region Define columns
			// Every column is typed string and tagged with a "sort" extended property of false, so
			// prices, counts and percentages are stored as display text.
			DataColumn myDataColumn;

			// Create New ScreenedResults DataTable.
			DataTable tableScreenedResults = new DataTable("ScreenedResults");

			// Create Monitor column.
			myDataColumn = new DataColumn();
			myDataColumn.DataType = System.Type.GetType("System.String");
			myDataColumn.ColumnName = "Monitor";
			myDataColumn.ExtendedProperties.Add("sort", false);
			tableScreenedResults.Columns.Add(myDataColumn);

			// Create Item ID column.
			myDataColumn = new DataColumn();
			myDataColumn.DataType = System.Type.GetType("System.String");
			myDataColumn.ColumnName = "Item ID";
			myDataColumn.ExtendedProperties.Add("sort", false);
			tableScreenedResults.Columns.Add(myDataColumn);

			// Create Category column.
			myDataColumn = new DataColumn();
			myDataColumn.DataType = System.Type.GetType("System.String");
			myDataColumn.ColumnName = "Category";
			myDataColumn.ExtendedProperties.Add("sort", false);
			tableScreenedResults.Columns.Add(myDataColumn);

			// Create Title column.
			myDataColumn = new DataColumn();
			myDataColumn.DataType = System.Type.GetType("System.String");
			myDataColumn.ColumnName = "Title";
			myDataColumn.ExtendedProperties.Add("sort", false);
			tableScreenedResults.Columns.Add(myDataColumn);

			// Create High Bid column.
			myDataColumn = new DataColumn();
			myDataColumn.DataType = System.Type.GetType("System.String");
			myDataColumn.ColumnName = "High Bid";
			myDataColumn.ExtendedProperties.Add("sort", false);
			tableScreenedResults.Columns.Add(myDataColumn);

			// Create #Bids column.
			myDataColumn = new DataColumn();
			myDataColumn.DataType = System.Type.GetType("System.String");
			myDataColumn.ColumnName = "#Bids";
			myDataColumn.ExtendedProperties.Add("sort", false);
			tableScreenedResults.Columns.Add(myDataColumn);

			// Create Fair Market column.
			myDataColumn = new DataColumn();
			myDataColumn.DataType = System.Type.GetType("System.String");
			myDataColumn.ColumnName = "Fair Market";
			myDataColumn.ExtendedProperties.Add("sort", false);
			tableScreenedResults.Columns.Add(myDataColumn);

			// Create %Below column.
			myDataColumn = new DataColumn();
			myDataColumn.DataType = System.Type.GetType("System.String");
			myDataColumn.ColumnName = "%Below";
			myDataColumn.ExtendedProperties.Add("sort", false);
			tableScreenedResults.Columns.Add(myDataColumn);

			// Create Time Left column.
			myDataColumn = new DataColumn();
			myDataColumn.DataType = System.Type.GetType("System.String");
			myDataColumn.ColumnName = "Time Left";
			myDataColumn.ExtendedProperties.Add("sort", false);
			tableScreenedResults.Columns.Add(myDataColumn);
			#endregion

			#region Define the TableStyles
			// Each style maps to a column by name; a width of 0 keeps Monitor, Item ID and
			// Category in the row but hidden in the grid.
			DataGridColumnStyle monitor = new DataGridColoredTextBoxColumn(m_theMainForm, "ScreenedResults");
			monitor.MappingName = "Monitor";
			monitor.HeaderText = "Monitor";
			monitor.Width = 0;
			m_tsScreenedResults.GridColumnStyles.Add(monitor);

			DataGridColumnStyle itemID = new DataGridColoredTextBoxColumn(m_theMainForm, "ScreenedResults");
			itemID.MappingName = "Item ID";
			itemID.HeaderText = "Item ID";
			itemID.Width = 0;
			m_tsScreenedResults.GridColumnStyles.Add(itemID);

			DataGridColumnStyle storeCategory = new DataGridColoredTextBoxColumn(m_theMainForm, "ScreenedResults");
			storeCategory.MappingName = "Category";
			storeCategory.HeaderText = "Category";
			storeCategory.Width = 0;
			m_tsScreenedResults.GridColumnStyles.Add(storeCategory);

			DataGridColumnStyle title = new DataGridColoredTextBoxColumn(m_theMainForm, "ScreenedResults");
			title.MappingName = "Title";
			title.HeaderText = "Title";
			title.Width = 385;
			m_tsScreenedResults.GridColumnStyles.Add(title);

			DataGridColumnStyle highBid = new DataGridColoredTextBoxColumn(m_theMainForm, "ScreenedResults");
			highBid.MappingName = "High Bid";
			highBid.HeaderText = "High Bid";
			highBid.Width = 80;
			m_tsScreenedResults.GridColumnStyles.Add(highBid);

			DataGridColumnStyle bids = new DataGridColoredTextBoxColumn(m_theMainForm, "ScreenedResults");
			bids.MappingName = "#Bids";
			bids.HeaderText = "#Bids";
			bids.Width = 40;
			m_tsScreenedResults.GridColumnStyles.Add(bids);

			DataGridColumnStyle fairMarket = new DataGridColoredTextBoxColumn(m_theMainForm, "ScreenedResults");
			fairMarket.MappingName = "Fair Market";
			fairMarket.HeaderText = "Fair Market";
			fairMarket.Width = 80;
			m_tsScreenedResults.GridColumnStyles.Add(fairMarket);

			DataGridColumnStyle percentBelowFairMarket = new DataGridColoredTextBoxColumn(m_theMainForm, "ScreenedResults");
			percentBelowFairMarket.MappingName = "%Below";
			percentBelowFairMarket.HeaderText = "%Below";
			percentBelowFairMarket.Width = 55;
			m_tsScreenedResults.GridColumnStyles.Add(percentBelowFairMarket);

			DataGridColumnStyle timeLeft = new DataGridColoredTextBoxColumn(m_theMainForm, "ScreenedResults");
			timeLeft.MappingName = "Time Left";
			timeLeft.HeaderText = "Time Left";
			timeLeft.Width = 65;
			m_tsScreenedResults.GridColumnStyles.Add(timeLeft);

			// Define the DataGridTableStyle.
			m_tsScreenedResults.MappingName = "ScreenedResults";
			#endregion

			// Remember to add the table to the DataSet.
			m_dsScreenedResults.Tables.Add(tableScreenedResults);
		}

		/// <summary>
		/// Walks every row and compares Item ID strings exactly, stopping at the first match; any
		/// exception during the scan makes the result false.
		/// </summary>
		private bool ItemExistsInResultsTable(string a_sItemID)
		{
			bool itemExists = false;
			try
			{
				DataTable itemsTable = m_dsScreenedResults.Tables["ScreenedResults"];

				foreach (DataRow row in itemsTable.Rows)
				{
					if ((string)row["Item ID"] == a_sItemID)
					{
						itemExists = true;
						break;
					}
				}
			}
			catch
			{
				itemExists = false;
			}
			return itemExists;
		}

		/// <summary>
		/// Skips an item whose ID is already in the table or whose trimmed title is empty, and
		/// swallows any exception. The row comes from NewRow and is not added to the table here;
		/// the form's RefreshScreenedResults receives it.
		/// </summary>
		public void AddAuction(EbayItemInfo theEbayItemInfo)
		{
			try
			{
				if (this.ItemExistsInResultsTable(theEbayItemInfo.m_sItemID) == false &&
					theEbayItemInfo.m_sTitle.Trim().Length > 0)
				{
					DataTable itemsTable = m_dsScreenedResults.Tables["ScreenedResults"];					

					// Create a new DataRow and fill with entry's info.
					DataRow itemRow = itemsTable.NewRow();
					// Monitor starts empty for every screened row.
					itemRow["Monitor"] = "";
					itemRow["Item ID"] = theEbayItemInfo.m_sItemID;
					itemRow["Category"] = theEbayItemInfo.m_sCategory;
					itemRow["Title"] = theEbayItemInfo.m_sTitle;                  
					itemRow["High Bid"] = theEbayItemInfo.m_sHighBid;
					itemRow["#Bids"] = theEbayItemInfo.m_sBids;
					itemRow["Fair Market"] = theEbayItemInfo.m_sFairMarket;
					itemRow["%Below"] = theEbayItemInfo.m_sPercentBelowFairMarket;
					itemRow["Time Left"] = theEbayItemInfo.m_sTimeRemaining;

					// Hand the new DataRow to the main form
					// through the RefreshScreenedResults delegate.
					RefreshScreenedResultsDelegate refreshScreenedResults = new RefreshScreenedResultsDelegate(m_theMainForm.RefreshScreenedResults);			
					// Invoke runs RefreshScreenedResults on the form's thread and waits for it to
					// return before screening goes on.
					this.m_theMainForm.Invoke(refreshScreenedResults, new object[]{itemRow});
				}
			}
			catch
			{
			}
		}


		/// <summary>
		/// Fetches depth / 50 pages, so a depth of 200 gives pages 1 to 4 and a depth under 50
		/// fetches none. Whether it finishes or throws, it ends by posting ScreenThreadStop to the
		/// form.
		/// </summary>
		public void DoScreen()
		{
			try
			{
				GetCategoryDelegate getCategory = new GetCategoryDelegate(m_theMainForm.getCategory);
				string category = (string)m_theMainForm.Invoke(getCategory);

				GetDepthDelegate getDepth = new GetDepthDelegate(m_theMainForm.getDepth);
				int depth = (int)m_theMainForm.Invoke(getDepth);
				for (int j = 1; j <= depth / 50; j++)
				{
					string url = GetGoingURL(category, j);

					System.Net.WebRequest wrGETURL;
					wrGETURL = System.Net.WebRequest.Create(url);
					// Timeout is in milliseconds, so this allows 300 seconds per page.
					wrGETURL.Timeout = 300 *1000 ; 
					System.Net.WebResponse objResponse = wrGETURL.GetResponse();

					System.IO.Stream objStream = objResponse.GetResponseStream();
					System.IO.StreamReader objReader = new System.IO.StreamReader(objStream);
					// The whole page is upper-cased, which is why every marker searched later,
					// here and in ProcessSearchResult, is written in capitals.
					string result = objReader.ReadToEnd().ToUpper();
					objReader.Close();
					objResponse.Close();

					// Picks the count marker by country. Canadian motors categories use the same
					// marker as the USA, and a country not listed leaves m at -1, which ends the
					// loop.
					int m = -1;
					switch (m_theMainForm.m_theCountry)
					{
						case Country.Australia:
							m = result.IndexOf("WITHIN EBAY AUSTRALIA");
							break;
						case Country.Canada:
                            if (m_theMainForm.m_theSelectCategoryForm.IsEbayMotorsCategory(category))
                            {
                                m = result.IndexOf("ITEMS FOUND");
                            }
                            else
                            {
							    m = result.IndexOf("WITHIN EBAY CANADA");
                            }
							break;
						case Country.UK:
							m = result.IndexOf("WITHIN EBAY UNITED KINGDOM");
							break;
						case Country.USA:
							m = result.IndexOf("ITEMS FOUND");
							break;
					}
					if (m > -1)
					{
						// The count is the text between the first "<B>" found from 25 characters
						// before the marker and the next "</B>". For example "<B>1,234</B> ITEMS
						// FOUND" yields "1,234", which becomes 1234 once the comma is removed.
						m = result.IndexOf("<B>", m - 25) + 3;
						int n = result.IndexOf("</B>", m);
						string numItems = result.Substring(m, n - m);
						int numItemsInt = Convert.ToInt32(numItems.Replace(",", ""));
						if (numItemsInt > 0)
						{
							this.ProcessSearchResult(result);
						}
						// Stops once this page covers the reported total. For example, 130 items
						// gives (130 + 49) / 50 = 3, so it stops after page 3.
						if (j >= (numItemsInt + 49) / 50)
						{
							// Setting j to 100 leaves the for loop as long as depth / 50 is below
							// 100.
							j = 100;	// Bail
						}
					}
					else
					{
						j = 100;	// Bail
					}
				}
			}
			catch (Exception e)
			{
				// Logs only the message; rows already handed to the form stay.
				m_theMainForm.ExceptionLog("[Class=eBayGoingGoneScreener][Method=DoScreen][ExceptionMessage=" + e.Message + "]");
			}

			ScreenThreadStopDelegate threadStop = new ScreenThreadStopDelegate(m_theMainForm.ScreenThreadStop);
			// BeginInvoke posts the stop call without waiting for the form to run it.
			m_theMainForm.BeginInvoke(threadStop);
		}

		/// <summary>
		/// Reads the minute range and fair-market flag from the form once per page, then sets the
		/// progress maximum to the page's item count. It stops the whole page at the first item
		/// with more than maxTime minutes left, or whose time text is neither a minutes-and-seconds
		/// value nor "ENDED".
		/// </summary>
		public void ProcessSearchResult(string a_sResult)
		{
			GetMinTimeDelegate getMinTime = new GetMinTimeDelegate(m_theMainForm.getMinTime);
			int minTime = (int)m_theMainForm.Invoke(getMinTime);

			GetMaxTimeDelegate getMaxTime = new GetMaxTimeDelegate(m_theMainForm.getMaxTime);
			int maxTime = (int)m_theMainForm.Invoke(getMaxTime);

			GetFairMarketDelegate getFairMarket = new GetFairMarketDelegate(m_theMainForm.getFairMarket);
			bool fairMarket = (bool)m_theMainForm.Invoke(getFairMarket);

			int numItems = m_theMainForm.m_theEbaySearch.GetItemCount(a_sResult, false);
			if (numItems > 0)
			{
				SetScreenedProgressMaxDelegate setScreenedProgressMax = new SetScreenedProgressMaxDelegate(m_theMainForm.SetScreenedProgressMax);
				m_theMainForm.Invoke(setScreenedProgressMax, new object[]{numItems});

				// Each "&ITEM=" match steps the progress bar. The next search starts at i, which
				// has already been moved past the previous match, and a first match at index 0 or
				// none skips the loop.
				for (int i = a_sResult.IndexOf("&ITEM="); i > 0; i = a_sResult.IndexOf("&ITEM=", i))
				{
					StepScreenedProgressDelegate stepScreenedProgress = new StepScreenedProgressDelegate(m_theMainForm.stepScreenedProgress);
					m_theMainForm.BeginInvoke(stepScreenedProgress);

					// Six is the length of "&ITEM=". The ID is the run of digits that follows, so
					// "&ITEM=12345&" gives "12345", and an empty run ends the scan.
					i += 6;
					int j = i;
					while (Char.IsDigit(a_sResult[j]))
					{
						j++;
					}

					string itemID = a_sResult.Substring(i,j - i);
					if (itemID.Length == 0)
					{
						break;
					}

					if (this.ItemExistsInResultsTable(itemID) == false)
					{
						EbayItemInfo theEbayItemInfo = m_theMainForm.m_theEbaySearch.GetEbayItemInfo(itemID);

						// When the lookup gives an approximate converted bid, that value replaces
						// the high bid for pricing and display.
						if (theEbayItemInfo.m_sHighBidApproxCurrency != "")
						{
							theEbayItemInfo.m_sHighBid = theEbayItemInfo.m_sHighBidApproxCurrency;
						}                        

						// Only no-reserve items with a non-empty high bid are considered.
						if (theEbayItemInfo.m_bNoReserve && theEbayItemInfo.m_sHighBid.Length > 0)
						{
							string timeLeft;
							// Time text containing both "MINS" and "SECS" is parsed from its start
							// up to the first "M". For example "12 MINS 30 SECS" gives "12 " and
							// then 12; "ENDED" items are passed over.
							if (theEbayItemInfo.m_sTimeRemaining.IndexOf("MINS") > 0 && theEbayItemInfo.m_sTimeRemaining.IndexOf("SECS") > 0)
							{
								j = theEbayItemInfo.m_sTimeRemaining.IndexOf("M");
								timeLeft = theEbayItemInfo.m_sTimeRemaining.Substring(0,j);
								int iTimeLeft = Convert.ToInt32(timeLeft.Trim());
								if (iTimeLeft >= minTime && iTimeLeft <= maxTime)
								{	
									decimal fairMarketPrice = 0;
									if (fairMarket)
									{
										fairMarketPrice = m_theMainForm.m_theEbaySearch.CalculateFairMarket(theEbayItemInfo.m_sCategory,
											theEbayItemInfo.m_sTitle);
									}

									decimal highBid = m_theMainForm.m_theEbaySearch.GetDecimal(theEbayItemInfo.m_sHighBid);
                                    
									decimal percentBelowFairMarket = 0;
									if (fairMarketPrice > 0)
									{
										// With a high bid of 75 and a fair market of 100 this
										// gives 25. It is divided by 100 to 0.25 so the "P" format
										// shows it as a percentage, with spaces removed. A fair
										// market of 0 leaves it at 0, so no percentage is set.
										percentBelowFairMarket = (100 - ((highBid / fairMarketPrice) * 100));
									}

									if (percentBelowFairMarket != 0)
									{
										percentBelowFairMarket /= 100;
										theEbayItemInfo.m_sPercentBelowFairMarket = percentBelowFairMarket.ToString("P").Replace(" ", "");
									}

									if (fairMarketPrice != 0)
									{
										// The currency text uses the current culture's format with
										// a per-country prefix; for the UK the first character of
										// that text is dropped and "£" put in front.
										switch (m_theMainForm.m_theCountry)
										{
											case Country.Australia:
												theEbayItemInfo.m_sFairMarket = "AU " + fairMarketPrice.ToString("C");
												break;
											case Country.Canada:
												theEbayItemInfo.m_sFairMarket = "C " + fairMarketPrice.ToString("C");
												break;
											case Country.UK:
												string temp = fairMarketPrice.ToString("C").Remove(0,1);
												theEbayItemInfo.m_sFairMarket = "£" + temp;
												break;
											case Country.USA:
												theEbayItemInfo.m_sFairMarket = "US " + fairMarketPrice.ToString("C");
												break;
										}
                                        
									}

									this.AddAuction(theEbayItemInfo);
								}
								else if (iTimeLeft > maxTime)
								{
									break; // done
								}
							}
							else if (theEbayItemInfo.m_sTimeRemaining != "ENDED")
							{
								break; // done
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Joins host, domain and path: "motors." for motors categories, otherwise "."; then "com"
		/// for Canadian motors categories, otherwise the form's site extension. The category and
		/// page number follow in the path, and any exception returns an empty string.
		/// </summary>
		private string GetGoingURL(string a_sCategory, int a_nPage)
		{
			string url = "";
			try
			{
				url = "http://listings.ebay";

                if (m_theMainForm.m_theSelectCategoryForm.IsEbayMotorsCategory(a_sCategory))
                {
                    url += "motors.";
                }
                else
                {
                    url += ".";
                }                

                if (m_theMainForm.m_theCountry == Country.Canada && m_theMainForm.m_theSelectCategoryForm.IsEbayMotorsCategory(a_sCategory))
                {
                    url += "com";
                }
                else
                {
                    url += m_theMainForm.GetEbaySiteExtension();
                }

				url += "/pool2/plistings/going/all/category";
				url += a_sCategory;
				url += "/page";
				url += a_nPage;
				url += ".html?conv";
			}
			catch
			{
				url = "";
			}
			return url;
		}


	}
}
