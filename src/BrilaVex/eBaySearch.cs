/*
 * Builds the Search tab's two data sets, criteria and results, each with a grid table style whose
 * column widths come from the main form's settings row, then loads saved criteria from XML. The
 * rest reads eBay pages fetched through the main form's DoWebRequest by plain string search on an
 * upper-cased copy: item ids from result pages, label and value cells from an item page, and
 * completed-item prices for a fair-market average. DoSearch is the worker thread's loop. For each
 * active criteria row it fetches the Buy-It-Now screener's URL and looks up every id not yet in
 * the results table. It filters each item with PassesCriteria and hands the ones that pass to the
 * main form through Invoke. Failures are logged with ExceptionLog rather than thrown, so callers
 * get a default value, an invalid item or an unchanged table.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace BrilaVex
{
	/// <summary>
	/// Owns the Search Criteria and Search Results tables, reads eBay's item, search and completed
	/// items pages, and runs the Search tab's worker thread.
	/// </summary>
	public class eBaySearch
	{
		private MainForm	m_theMainForm;
		public DataSet		m_dsSearchCriteria	= new DataSet( Constants.DATASET_SEARCHCRITERIA );
		public DataSet		m_dsSearchResults	= new DataSet( Constants.DATASET_SEARCHRESULTS );
		public DataGridTableStyle	m_tsSearchCriteria	= new DataGridTableStyle();
		public DataGridTableStyle	m_tsSearchResults	= new DataGridTableStyle();

		public eBaySearch( MainForm a_mainForm )
		{
			m_theMainForm	= a_mainForm;

			try
			{
				DataTable	criteriaTable	= new DataTable( Constants.DATASET_SEARCHCRITERIA );
				// The Active column has no width key, so it is added with width 0 and does not
				// show; DoSearch runs only the rows whose Active cell holds the empty string.
				AddColumn( criteriaTable, m_tsSearchCriteria, Constants.SEARCHCRITERIA_COLUMN_ACTIVE, typeof( string ), null );
				AddColumn( criteriaTable, m_tsSearchCriteria, Constants.SEARCHCRITERIA_COLUMN_CATEGORY, typeof( string ), Constants.CONFIG_COLUMN_SEARCHCRITERIA_CATEGORY );
				AddColumn( criteriaTable, m_tsSearchCriteria, Constants.SEARCHCRITERIA_COLUMN_SEARCHFOR, typeof( string ), Constants.CONFIG_COLUMN_SEARCHCRITERIA_SEARCHFOR );
				AddColumn( criteriaTable, m_tsSearchCriteria, Constants.SEARCHCRITERIA_COLUMN_TITLEDESC, typeof( bool ), Constants.CONFIG_COLUMN_SEARCHCRITERIA_TITLEDESC );
				AddColumn( criteriaTable, m_tsSearchCriteria, Constants.SEARCHCRITERIA_COLUMN_SEARCHTYPE, typeof( string ), Constants.CONFIG_COLUMN_SEARCHCRITERIA_SEARCHTYPE );
				AddColumn( criteriaTable, m_tsSearchCriteria, Constants.SEARCHCRITERIA_COLUMN_MINITEMPRICE, typeof( string ), Constants.CONFIG_COLUMN_SEARCHCRITERIA_MINITEMPRICE );
				AddColumn( criteriaTable, m_tsSearchCriteria, Constants.SEARCHCRITERIA_COLUMN_MAXITEMPRICE, typeof( string ), Constants.CONFIG_COLUMN_SEARCHCRITERIA_MAXITEMPRICE );
				AddColumn( criteriaTable, m_tsSearchCriteria, Constants.SEARCHCRITERIA_COLUMN_NORESERVE, typeof( bool ), Constants.CONFIG_COLUMN_SEARCHCRITERIA_NORESERVE );
				AddColumn( criteriaTable, m_tsSearchCriteria, Constants.SEARCHCRITERIA_COLUMN_MINSHIPPING, typeof( string ), Constants.CONFIG_COLUMN_SEARCHCRITERIA_MINSHIPPING );
				AddColumn( criteriaTable, m_tsSearchCriteria, Constants.SEARCHCRITERIA_COLUMN_MAXSHIPPING, typeof( string ), Constants.CONFIG_COLUMN_SEARCHCRITERIA_MAXSHIPPING );
				AddColumn( criteriaTable, m_tsSearchCriteria, Constants.SEARCHCRITERIA_COLUMN_PAYPAL, typeof( bool ), Constants.CONFIG_COLUMN_SEARCHCRITERIA_PAYPAL );
				// A grid applies a table style only to the table whose name equals the style's
				// MappingName, so each style takes the name of its table.
				m_tsSearchCriteria.MappingName	= Constants.DATASET_SEARCHCRITERIA;
				m_dsSearchCriteria.Tables.Add( criteriaTable );

				DataTable	resultsTable	= new DataTable( Constants.DATASET_SEARCHRESULTS );
				// Monitor, item id and category are hidden the same way but still hold data:
				// ItemExistsInSearchResultsTable matches on the item id column.
				AddColumn( resultsTable, m_tsSearchResults, Constants.SEARCHRESULTS_COLUMN_MONITOR, typeof( string ), null );
				AddColumn( resultsTable, m_tsSearchResults, Constants.SEARCHRESULTS_COLUMN_ITEMID, typeof( string ), null );
				AddColumn( resultsTable, m_tsSearchResults, Constants.SEARCHRESULTS_COLUMN_CATEGORY, typeof( string ), null );
				AddColumn( resultsTable, m_tsSearchResults, Constants.SEARCHRESULTS_COLUMN_TITLE, typeof( string ), Constants.CONFIG_COLUMN_SEARCHRESULTS_TITLE );
				AddColumn( resultsTable, m_tsSearchResults, Constants.SEARCHRESULTS_COLUMN_HIGHBID, typeof( string ), Constants.CONFIG_COLUMN_SEARCHRESULTS_HIGHBID );
				AddColumn( resultsTable, m_tsSearchResults, Constants.SEARCHRESULTS_COLUMN_NUMBIDS, typeof( string ), Constants.CONFIG_COLUMN_SEARCHRESULTS_NUMBIDS );
				AddColumn( resultsTable, m_tsSearchResults, Constants.SEARCHRESULTS_COLUMN_SHIPPING, typeof( string ), Constants.CONFIG_COLUMN_SEARCHRESULTS_SHIPPING );
				AddColumn( resultsTable, m_tsSearchResults, Constants.SEARCHRESULTS_COLUMN_TIMELEFT, typeof( string ), Constants.CONFIG_COLUMN_SEARCHRESULTS_TIMELEFT );
				AddColumn( resultsTable, m_tsSearchResults, Constants.SEARCHRESULTS_COLUMN_NORESERVE, typeof( bool ), Constants.CONFIG_COLUMN_SEARCHRESULTS_NORESERVE );
				m_tsSearchResults.MappingName	= Constants.DATASET_SEARCHRESULTS;
				m_dsSearchResults.Tables.Add( resultsTable );

				// ReadXML runs last so the saved rows load into the columns defined above, with
				// their declared types, instead of a schema inferred from the file.
				ReadXML();
			}
			catch( Exception e )
			{
				// Any failure, such as a width setting that is not a number, stops the build here:
				// the remaining columns are never added and ReadXML does not run.
				m_theMainForm.ExceptionLog( "[Class=eBaySearch][Method=eBaySearch][ExceptionMessage=" + e.Message + "]" );
			}
		}

		/// <summary>
		/// Adds a column sorted by nothing yet, and its grid style; a null width key hides it.
		/// </summary>
		private void AddColumn( DataTable a_table, DataGridTableStyle a_tableStyle, string a_sName, Type a_type, string a_sWidthKey )
		{
			DataColumn	column	= new DataColumn( a_sName, a_type );
			column.ExtendedProperties.Add( Constants.PROPERTY_SORT, false );
			a_table.Columns.Add( column );

			DataGridColumnStyle	columnStyle;
			// Bool columns get the colored check-box style and all others the colored text style;
			// both are given the table's name.
			if( a_type == typeof( bool ) )
			{
				columnStyle	= new DataGridColoredBoolColumn( m_theMainForm, a_table.TableName );
			}
			else
			{
				columnStyle	= new DataGridColoredTextBoxColumn( m_theMainForm, a_table.TableName );
			}
			columnStyle.MappingName	= a_sName;
			columnStyle.HeaderText	= a_sName;
			// A width of 0 hides the column; a setting is a string such as "120" and must be a
			// whole number, or Convert.ToInt32 throws and the constructor's catch ends the build.
			columnStyle.Width		= ( a_sWidthKey == null ) ? 0 : Convert.ToInt32( (string) m_theMainForm.m_drSettings[ a_sWidthKey ] );
			a_tableStyle.GridColumnStyles.Add( columnStyle );
		}

		public bool ItemExistsInSearchResultsTable( string a_sItemID )
		{
			bool	bExists	= false;

			try
			{
				// A linear scan over every row, run once per found id by DoSearch; any failure,
				// such as an empty (DBNull) item id cell, is logged and reported as not found, so
				// the item is treated as new.
				foreach( DataRow dataRow in m_dsSearchResults.Tables[ Constants.DATASET_SEARCHRESULTS ].Rows )
				{
					if( (string) dataRow[ Constants.SEARCHRESULTS_COLUMN_ITEMID ] == a_sItemID )
					{
						bExists	= true;
						break;
					}
				}
			}
			catch( Exception e )
			{
				bExists	= false;
				m_theMainForm.ExceptionLog( "[Class=eBaySearch][Method=ItemExistsInSearchResultsTable][ExceptionMessage=" + e.Message + "]" );
			}

			return bExists;
		}

		public string GetItemURL( string a_sItemID )
		{
			// The host is built from the main form's site extension, such as com or co.uk, and the
			// id goes in unescaped; ids from GetIDs are digits only, so they need no escaping.
			return "http://cgi.ebay." + m_theMainForm.GetEbaySiteExtension() + "/ws/eBayISAPI.dll?ViewItem&item=" + a_sItemID;
		}

		public string GetBrowseItemURL( DataRow a_dataRow )
		{
			// Reads the Monitor table's item id and category columns, so the row must come from a
			// table with those column names; the category is appended as it stands.
			return GetItemURL( (string) a_dataRow[ Constants.MONITOR_COLUMN_ITEMID ] ) + "&category=" + a_dataRow[ Constants.MONITOR_COLUMN_CATEGORY ];
		}

		public string GetCompletedItemsURL( string a_sCategory, string a_sSearchText )
		{
			string	url	= "http://search-completed.ebay." + m_theMainForm.GetEbaySiteExtension();
			// Only the search text is escaped; the category goes in raw. MetaEndSort orders
			// results by end time, and CalculateFairMarket reads only the part of the page between
			// the cache markers.
			url			+= "/search/search.dll?MfcISAPICommand=GetResult&query=" + Uri.EscapeDataString( a_sSearchText );
			url			+= "&category0=" + a_sCategory + "&SortProperty=MetaEndSort";
			return url;
		}

		/// <summary>
		/// The amount from the first digit on, thousands separators ignored; 0 when there is none.
		/// </summary>
		public decimal GetDecimal( string a_sValue )
		{
			// Skips to the first digit, then takes digits, dots and commas: "US $1,234.50" gives
			// the run "1,234.50", then "1234.50", then 1234.50. A trailing dot, as in "5.", is
			// dropped, while a run such as "1.2.3" makes decimal.Parse throw. No digit at all, or
			// an empty string, gives 0.
			int	nStart	= 0;

			while( ( nStart < a_sValue.Length ) && !char.IsDigit( a_sValue[ nStart ] ) ) nStart++;

			int	nEnd	= nStart;

			while( ( nEnd < a_sValue.Length ) && ( char.IsDigit( a_sValue[ nEnd ] ) || a_sValue[ nEnd ] == '.' || a_sValue[ nEnd ] == ',' ) ) nEnd++;

			string	sNumber	= a_sValue.Substring( nStart, nEnd - nStart ).Replace( ",", "" ).TrimEnd( '.' );

			return ( sNumber.Length == 0 ) ? 0 : decimal.Parse( sNumber, CultureInfo.InvariantCulture );
		}

		public string GetCurrency( string a_sPrice )
		{
			int	nStart	= 0;

			while( ( nStart < a_sPrice.Length ) && !char.IsDigit( a_sPrice[ nStart ] ) ) nStart++;

			// Everything before the first digit, e.g. "US $" from "US $12.00"; a string with no
			// digit comes back whole. GetEbayItemInfo puts it in front of the fair-market figure
			// so that figure shows in the item's own currency.
			return a_sPrice.Substring( 0, nStart );
		}

		/// <summary>
		/// eBay's Pacific time ("DEC-14-26 13:45:00 PST", or PDT) as UTC.
		/// </summary>
		public DateTime GetEbayTimeUTC( string a_sTime )
		{
			string		sTime	= a_sTime.Trim();
			// The date must fill the first 18 characters, e.g. "DEC-14-26 13:45:00"; a shorter
			// string, such as the empty text GetField gives for a missing label, throws
			// ArgumentOutOfRangeException.
			DateTime	dtTime	= DateTime.ParseExact( sTime.Substring( 0, 18 ), "MMM-dd-yy HH:mm:ss", CultureInfo.InvariantCulture );

			// Pacific daylight time is UTC-7 and standard time UTC-8, so 13:45:00 PST gives
			// 21:45:00 UTC and 13:45:00 PDT gives 20:45:00; any suffix other than PDT is taken as
			// standard time.
			return dtTime.AddHours( sTime.ToUpper().EndsWith( "PDT" ) ? 7 : 8 );
		}

		public int GetItemCount( string a_sPage, bool a_bCacheBlock )
		{
			// Counts every link in the page or cache block, repeats included, unlike
			// GetNewItemIDs.
			return GetIDs( a_sPage, a_bCacheBlock, false ).Count;
		}

		public ArrayList GetItemIDs( string a_sPage )
		{
			// Same result as GetNewItemIDs: unique ids from the whole page, cache markers ignored.
			return GetNewItemIDs( a_sPage );
		}

		public ArrayList GetNewItemIDs( string a_sPage )
		{
			return GetIDs( a_sPage, false, true );
		}

		/// <summary>
		/// The item ids of the item links (&amp;ITEM=digits) in page order, optionally only between
		/// the cache markers and without repeats.
		/// </summary>
		private ArrayList GetIDs( string a_sPage, bool a_bCacheBlock, bool a_bUnique )
		{
			ArrayList	alIDs	= new ArrayList();
			// Markers and link text are matched in upper case, so the page's own case does not
			// matter.
			string		sPage	= a_sPage.ToUpper();
			int			nStart	= 0;
			int			nEnd	= sPage.Length;

			if( a_bCacheBlock )
			{
				nStart	= sPage.IndexOf( "<!-- EBAYCACHESTART -->" );
				nEnd	= sPage.IndexOf( "<!-- EBAYCACHEEND -->" );
				// A missing start marker, or an end marker that is missing (-1) or comes before
				// the start, gives an empty list rather than a scan of the whole page.
				if( ( nStart < 0 ) || ( nEnd < nStart ) )
				{
					return alIDs;
				}
			}

			// A link counts only if it begins before nEnd, though its digits may run past it.
			// Example: "&item=42", "&ITEM=42", "&ITEM=7" give 42, 42, 7, or 42, 7 when unique.
			while( ( nStart = sPage.IndexOf( "&ITEM=", nStart ) ) >= 0 && nStart < nEnd )
			{
				nStart	+= 6;
				int	nDigit	= nStart;

				while( ( nDigit < sPage.Length ) && char.IsDigit( sPage[ nDigit ] ) ) nDigit++;

				string	sItemID	= sPage.Substring( nStart, nDigit - nStart );

				// A link with no digits after the = gives an empty id, which is skipped.
				if( ( sItemID.Length > 0 ) && !( a_bUnique && alIDs.Contains( sItemID ) ) )
				{
					alIDs.Add( sItemID );
				}
			}

			return alIDs;
		}

		/// <summary>
		/// The text of an item page's field, tags removed: the cell after the label's cell.
		/// </summary>
		private string GetField( string a_sPage, string a_sLabel )
		{
			// Labels are passed in capitals, so the caller must have upper-cased the page, and the
			// label must fill its cell exactly: ">ITEM NUMBER:</TD>" matches, but a space before
			// </TD> would not.
			int	nPosition	= a_sPage.IndexOf( ">" + a_sLabel + "</TD>" );

			if( nPosition < 0 )
			{
				return "";
			}

			// The value is the next <TD> after the label and runs to the row's end, so it must be
			// the last cell of its row. Without a following "</TD></TR>", Substring gets a
			// negative length and throws, and GetEbayItemInfo's catch turns that into an invalid
			// item.
			nPosition		= a_sPage.IndexOf( "<TD>", nPosition ) + 4;
			string	sCell	= a_sPage.Substring( nPosition, a_sPage.IndexOf( "</TD></TR>", nPosition ) - nPosition );

			// Tags are stripped, so "<B>US $5.00</B>" gives "US $5.00".
			return System.Text.RegularExpressions.Regex.Replace( sCell, "<[^>]*>", "" ).Trim();
		}

		public EbayItemInfo GetEbayItemInfo( string a_sItemID, bool a_bFairMarket, bool a_bBidDetails, bool a_bSnipe )
		{
			EbayItemInfo	theEbayItemInfo	= new EbayItemInfo();
			theEbayItemInfo.m_sItemID		= a_sItemID;

			try
			{
				// The page is upper-cased once, so every field, the title included, comes back in
				// capitals.
				string	sPage	= m_theMainForm.DoWebRequest( GetItemURL( a_sItemID ), a_bSnipe ).ToUpper();
				int		nTitle	= sPage.IndexOf( "<H1>" );

				// A page without a title, or without an item number below, returns before m_bValid
				// is set here.
				if( nTitle < 0 )
				{
					return theEbayItemInfo;
				}

				theEbayItemInfo.m_sTitle	= sPage.Substring( nTitle + 4, sPage.IndexOf( "</H1>", nTitle ) - nTitle - 4 ).Trim();

				if( GetField( sPage, "ITEM NUMBER:" ).Length == 0 )
				{
					return theEbayItemInfo;
				}

				string	sCategory	= GetField( sPage, "CATEGORY:" );
				// The category number is the text after the last "(#" with the closing bracket
				// trimmed: "COINS (#11116)" gives "11116".
				theEbayItemInfo.m_sCategory			= sCategory.Substring( sCategory.LastIndexOf( "(#" ) + 2 ).TrimEnd( ')' );
				theEbayItemInfo.m_sHighBid			= GetField( sPage, "CURRENT BID:" );
				// An item with no bids shows a starting bid instead of a current bid.
				if( theEbayItemInfo.m_sHighBid.Length == 0 )
				{
					theEbayItemInfo.m_sHighBid		= GetField( sPage, "STARTING BID:" );
				}
				theEbayItemInfo.m_sBINPrice			= GetField( sPage, "BUY IT NOW PRICE:" );
				theEbayItemInfo.m_sBids				= GetField( sPage, "# OF BIDS:" );
				// No bid-count row marks a Buy-It-Now-only item, and a quantity above 1 sets
				// m_bDutch; both get NO_BIDS in place of a count.
				theEbayItemInfo.m_bBuyItNowOnly		= ( theEbayItemInfo.m_sBids.Length == 0 );
				theEbayItemInfo.m_bDutch			= ( GetDecimal( GetField( sPage, "QUANTITY:" ) ) > 1 );
				if( theEbayItemInfo.m_bBuyItNowOnly || theEbayItemInfo.m_bDutch )
				{
					theEbayItemInfo.m_sBids			= Constants.NO_BIDS;
				}
				theEbayItemInfo.m_sShipping			= GetField( sPage, "SHIPPING:" );
				if( theEbayItemInfo.m_sShipping.Length == 0 )
				{
					// A missing shipping row is stored as NO_SHIPPING, and PassesCriteria lets
					// such items through without checking the shipping bounds.
					theEbayItemInfo.m_sShipping		= Constants.NO_SHIPPING;
				}
				theEbayItemInfo.m_sTimeRemaining	= GetField( sPage, "TIME LEFT:" );
				// Only a cell reading exactly "NO RESERVE" sets the flag; any other text, or no
				// row, leaves it false.
				theEbayItemInfo.m_bNoReserve		= ( GetField( sPage, "RESERVE:" ) == "NO RESERVE" );

				if( a_bBidDetails )
				{
					theEbayItemInfo.m_sMinBid		= GetField( sPage, "MINIMUM BID:" );
					theEbayItemInfo.m_sHighBidder	= GetField( sPage, "HIGH BIDDER:" );
					// Without an ENDS row GetEbayTimeUTC throws, so when bid details are asked
					// for, such an item comes back invalid.
					theEbayItemInfo.m_dtEndTimeUTC	= GetEbayTimeUTC( GetField( sPage, "ENDS:" ) );
				}

				if( a_bFairMarket )
				{
					decimal	dFairMarket	= CalculateFairMarket( theEbayItemInfo.m_sCategory, theEbayItemInfo.m_sTitle );

					if( dFairMarket > 0 )
					{
						// A high bid of US $40.00 against an average of 50.00 gives (1 - 40/50) *
						// 100 = 20.00%; a bid above the average gives a negative figure. Both
						// fields stay unset when the average is 0.
						decimal	dPercent	= ( 1 - GetDecimal( theEbayItemInfo.m_sHighBid ) / dFairMarket ) * 100;
						theEbayItemInfo.m_sFairMarket				= GetCurrency( theEbayItemInfo.m_sHighBid ) + dFairMarket.ToString( "#,##0.00", CultureInfo.InvariantCulture );
						theEbayItemInfo.m_sPercentBelowFairMarket	= dPercent.ToString( "0.00", CultureInfo.InvariantCulture ) + "%";
					}
				}

				// Set only after every step above succeeded; any exception leaves it false through
				// the catch.
				theEbayItemInfo.m_bValid	= true;
			}
			catch( Exception e )
			{
				theEbayItemInfo.m_bValid	= false;
				m_theMainForm.ExceptionLog( "[Class=eBaySearch][Method=GetEbayItemInfo][ExceptionMessage=" + e.Message + "]" );
			}

			return theEbayItemInfo;
		}

		/// <summary>
		/// The average final price of the matching completed items that had bids; 0 when none.
		/// </summary>
		public decimal CalculateFairMarket( string a_sCategory, string a_sSearchText )
		{
			decimal	dTotal	= 0;
			int		nCount	= 0;

			try
			{
				string	sPage	= m_theMainForm.DoWebRequest( GetCompletedItemsURL( a_sCategory, a_sSearchText ), false ).ToUpper();
				int		nStart	= sPage.IndexOf( "<!-- EBAYCACHESTART -->" );
				int		nEnd	= sPage.IndexOf( "<!-- EBAYCACHEEND -->" );

				// The loop starts at the cache start marker and stops at the first link at or
				// after the end marker; with either marker missing it never runs and the result is
				// 0.
				while( ( nStart >= 0 ) && ( ( nStart = sPage.IndexOf( "&ITEM=", nStart ) ) >= 0 ) && ( nStart < nEnd ) )
				{
					// the row's cells after the link: price, then bid count
					nStart			= sPage.IndexOf( "<B>", nStart ) + 3;
					decimal	dPrice	= GetDecimal( sPage.Substring( nStart, sPage.IndexOf( "</B>", nStart ) - nStart ) );
					nStart			= sPage.IndexOf( "<TD>", nStart ) + 4;
					// A bid cell that is not a whole number makes Convert.ToInt32 throw; the catch
					// keeps the totals so far, so the average covers only the rows read before it.
					int		nBids	= Convert.ToInt32( sPage.Substring( nStart, sPage.IndexOf( "</TD>", nStart ) - nStart ) );

					// Items that ended with no bids are left out: prices 10, 20 and 30 with 2, 1
					// and 0 bids average to (10 + 20) / 2 = 15.00.
					if( nBids > 0 )
					{
						dTotal	+= dPrice;
						nCount++;
					}
				}
			}
			catch( Exception e )
			{
				m_theMainForm.ExceptionLog( "[Class=eBaySearch][Method=CalculateFairMarket][ExceptionMessage=" + e.Message + "]" );
			}

			// decimal.Round to two places uses banker's rounding, so 10.005 becomes 10.00 and
			// 10.015 becomes 10.02.
			return ( nCount == 0 ) ? 0 : decimal.Round( dTotal / nCount, 2 );
		}

		public void TestSearch( DataRow a_criteriaRow )
		{
			try
			{
				// The same screener URL DoSearch fetches for this row, so the window shows the
				// page the search thread reads.
				string	url	= m_theMainForm.m_theBINScreener.GetBINURL( a_criteriaRow );
				BrowserForm	theBrowserForm	= new BrowserForm( url, (string) a_criteriaRow[ Constants.SEARCHCRITERIA_COLUMN_SEARCHFOR ], (string) a_criteriaRow[ Constants.SEARCHCRITERIA_COLUMN_CATEGORY ], m_theMainForm );
				theBrowserForm.Show();
			}
			catch( Exception e )
			{
				m_theMainForm.ExceptionLog( "[Class=eBaySearch][Method=TestSearch][ExceptionMessage=" + e.Message + "]" );
			}
		}

		public void DoNotify( EbayItemInfo theEbayItemInfo )
		{
			try
			{
				string	subject	= "BrilaVex Search Notification";
				string	message	= "An auction for Item# " + theEbayItemInfo.m_sItemID;
				message			+= " \"" + theEbayItemInfo.m_sTitle + "\" matching your search was found on eBay priced at " + theEbayItemInfo.m_sHighBid;
				message			+= "\n\nClick here to view the auction: " + GetItemURL( theEbayItemInfo.m_sItemID ) + "&category=" + theEbayItemInfo.m_sCategory;

				m_theMainForm.DoEmailAlert( subject, message );
			}
			catch( Exception e )
			{
				m_theMainForm.ExceptionLog( "[Class=eBaySearch][Method=DoNotify][ExceptionMessage=" + e.Message + "]" );
			}
		}

		/// <summary>
		/// Search thread body: runs each active criterion, then counts down the configured minutes
		/// before repeating. Only items found after the first pass are mailed.
		/// </summary>
		public void DoSearch()
		{
			// Passed to CreateNewSearchResultsDataRow as its second argument: false for every item
			// found in the first pass over the criteria, true from the second pass on.
			bool	bNotify	= false;

			try
			{
				// Controls belong to the UI thread, so all form work goes through Invoke or
				// BeginInvoke; the label delegate is made once and reused.
				SetSearchLabelTextDelegate	setSearchLabelText	= new SetSearchLabelTextDelegate( m_theMainForm.SetSearchLabelText );
				DataRowCollection	searchCriteriaRows	= m_dsSearchCriteria.Tables[ Constants.DATASET_SEARCHCRITERIA ].Rows;

				for( ; ; )
				{
					// The row count is read on each step, so rows added or removed on the UI
					// thread during a pass change how many are visited.
					for( int i = 0; i < searchCriteriaRows.Count; i++ )
					{
						DataRow	searchCriteriaRow	= searchCriteriaRows[ i ];

						if( (string) searchCriteriaRow[ Constants.SEARCHCRITERIA_COLUMN_ACTIVE ] == "" )
						{
							m_theMainForm.BeginInvoke( setSearchLabelText, new object[] { searchCriteriaRow[ Constants.SEARCHCRITERIA_COLUMN_SEARCHFOR ] } );

							string		sResult		= m_theMainForm.DoWebRequest( m_theMainForm.m_theBINScreener.GetBINURL( searchCriteriaRow ), false );
							ArrayList	alNewIDs	= GetNewItemIDs( sResult );

							// Invoke waits for the form, so the bar's maximum and zero are set
							// before stepping, one step per id whether or not the id is already
							// known.
							m_theMainForm.Invoke( new SetSearchProgressMaxDelegate( m_theMainForm.SetSearchProgressMax ), new object[] { alNewIDs.Count } );
							m_theMainForm.Invoke( new SetSearchProgressValueDelegate( m_theMainForm.SetSearchProgressValue ), new object[] { 0 } );

							foreach( string sItemID in alNewIDs )
							{
								m_theMainForm.Invoke( new StepSearchProgressDelegate( m_theMainForm.StepSearchProgress ) );

								// Ids already in the results table are skipped without fetching
								// their item page.
								if( !ItemExistsInSearchResultsTable( sItemID ) )
								{
									// No fair market, bid details or snipe mode, so each new id
									// costs one item page request.
									EbayItemInfo	eItemInfo	= GetEbayItemInfo( sItemID, false, false, false );

									if( eItemInfo.m_bValid && PassesCriteria( searchCriteriaRow, eItemInfo ) )
									{
										m_theMainForm.Invoke( new CreateNewSearchResultsDataRowDelegate( m_theMainForm.CreateNewSearchResultsDataRow ), new object[] { eItemInfo, bNotify } );
									}
								}
							}
						}
					}

					bNotify	= true;

					m_theMainForm.Invoke( new SetSearchProgressValueDelegate( m_theMainForm.SetSearchProgressValue ), new object[] { 0 } );

					// The interval is read through Invoke at the end of each cycle, so a change
					// applies at the next wait; with 3 the label shows 3 minutes, 2 minutes, 1
					// minute, a minute apart, and 0 or less starts the next pass at once.
					for( int nMins = (int) m_theMainForm.Invoke( new GetFreqSearchTimeDelegate( m_theMainForm.GetFreqSearchTime ) ), i = 0; i < nMins; i++ )
					{
						int		nMinsLeft	= nMins - i;
						string	sMessage	= nMinsLeft + " minute" + ( ( nMinsLeft > 1 ) ? "s" : "" ) + " until next search...";
						m_theMainForm.BeginInvoke( setSearchLabelText, new object[] { sMessage } );
						Thread.Sleep( 60000 );
					}
				}
			}
			catch( ThreadAbortException )
			{
			}
			catch( Exception e )
			{
				m_theMainForm.ExceptionLog( "[Class=eBaySearch][Method=DoSearch][ExceptionMessage=" + e.Message + "]" );
			}

			// Reached only after a logged exception: a ThreadAbortException caught above is raised
			// again at the end of its catch block, so an aborted thread ends without this call.
			m_theMainForm.BeginInvoke( new StopSearchThreadDelegate( m_theMainForm.StopSearchThread ) );
		}

		/// <summary>
		/// The Buy-It-Now screener's reserve rule, and the shipping range with an empty bound open.
		/// </summary>
		private bool PassesCriteria( DataRow a_criteriaRow, EbayItemInfo a_itemInfo )
		{
			// A DBNull NoReserve cell makes this cast throw, which leaves DoSearch's loop and ends
			// the search thread.
			bool	bNoReserve	= (bool) a_criteriaRow[ Constants.SEARCHCRITERIA_COLUMN_NORESERVE ];

			// An item passes when it has high bid text and the criterion does not ask for no
			// reserve, or when its no-reserve flag equals the criterion's. With the criterion set,
			// only no-reserve items pass; unset, any item with bid text passes, and one without
			// passes only if it has a reserve.
			if( !( ( ( a_itemInfo.m_sHighBid.Length > 0 ) && !bNoReserve ) || ( bNoReserve == a_itemInfo.m_bNoReserve ) ) )
			{
				return false;
			}

			if( a_itemInfo.m_sShipping == Constants.NO_SHIPPING )
			{
				return true;
			}

			decimal	dShipCost	= GetDecimal( a_itemInfo.m_sShipping );
			string	sMinSC		= (string) a_criteriaRow[ Constants.SEARCHCRITERIA_COLUMN_MINSHIPPING ];
			string	sMaxSC		= (string) a_criteriaRow[ Constants.SEARCHCRITERIA_COLUMN_MAXSHIPPING ];

			// Empty bounds are open. Convert.ToDecimal reads the bounds in the current culture,
			// unlike GetDecimal: a min of "5" and shipping of "US $7.50" pass, as 7.50 >= 5. A
			// bound that is not a number throws out to DoSearch.
			return ( ( sMinSC.Length == 0 ) || ( dShipCost >= Convert.ToDecimal( sMinSC ) ) ) &&
				( ( sMaxSC.Length == 0 ) || ( dShipCost <= Convert.ToDecimal( sMaxSC ) ) );
		}

		public void WriteXML()
		{
			try
			{
				// Only writes lock this object, so two WriteXML calls cannot write the file at
				// once; ReadXML takes no lock. Only the criteria set is written; nothing here
				// saves the results set.
				lock( this )
				{
					m_dsSearchCriteria.WriteXml( Constants.FILE_SEARCHCRITERIA );
				}
			}
			catch( Exception e )
			{
				m_theMainForm.ExceptionLog( "[Class=eBaySearch][Method=WriteXML][ExceptionMessage=" + e.Message + "]" );
			}
		}

		public void ReadXML()
		{
			try
			{
				if( System.IO.File.Exists( Constants.FILE_SEARCHCRITERIA ) )
				{
					// A missing file leaves the table empty. Rows are added to those already
					// present, and with no primary key a second call loads them all again.
					m_dsSearchCriteria.ReadXml( Constants.FILE_SEARCHCRITERIA );
				}
			}
			catch( Exception e )
			{
				m_theMainForm.ExceptionLog( "[Class=eBaySearch][Method=ReadXML][ExceptionMessage=" + e.Message + "]" );
			}
		}
	}
}
