/*
 * Screens eBay for new Buy-It-Now listings in a repeating loop and collects matching items into a
 * data set shown in a grid. The constructor builds the results table and its grid style. DoScreen
 * then walks the active search criteria rows, builds a URL with GetBINURL, fetches and upper-cases
 * the page, and passes it to ProcessSearchResult. When that page gives no item count,
 * ProcessNewSearchResult is used instead. Both filter each unseen item by reserve and shipping
 * rules and hand survivors to AddAuction. Progress, label and settings calls go through the main
 * form's Invoke or BeginInvoke, since DoScreen runs on a separate, abortable thread.
 */
using System;
using System.Data;
using System.Web;
using System.Threading;
using System.Collections;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace BrilaVex
{
	public class eBayBINScreener
	{
		private MainForm	m_theMainForm; 
		/// <summary>
		/// Holds a single table named by Constants.DATASET_BINRESULTS, which
		/// ItemExistsInBINResultsTable scans for duplicates.
		/// </summary>
		public DataSet		m_dsBINResults		= new DataSet( Constants.DATASET_BINRESULTS );
		/// <summary>
		/// Grid style whose MappingName equals the results table's name, so a grid bound to
		/// m_dsBINResults applies these column styles to that table.
		/// </summary>
		public DataGridTableStyle	m_tsBINResults	= new DataGridTableStyle();

		public eBayBINScreener( MainForm a_mainForm )
		{
			m_theMainForm	= a_mainForm;

			// create the BIN results table
			DataColumn	column;
			// Every column is typed as string, so prices, bids, shipping and time left are stored
			// as text rather than numbers; each column also gets a PROPERTY_SORT extended property
			// initialised to false.
			DataTable	table	= new DataTable( Constants.DATASET_BINRESULTS );

			column				= new DataColumn();
			column.DataType		= System.Type.GetType( "System.String" );
			column.ColumnName	= Constants.BINRESULTS_COLUMN_MONITOR;
			column.ExtendedProperties.Add( Constants.PROPERTY_SORT, false );
			table.Columns.Add( column );

			column				= new DataColumn();
			column.DataType		= System.Type.GetType( "System.String" );
			column.ColumnName	= Constants.BINRESULTS_COLUMN_ITEMID;
			column.ExtendedProperties.Add( Constants.PROPERTY_SORT, false );
			table.Columns.Add( column );

			column				= new DataColumn();
			column.DataType		= System.Type.GetType( "System.String" );
			column.ColumnName	= Constants.BINRESULTS_COLUMN_CATEGORY;
			column.ExtendedProperties.Add( Constants.PROPERTY_SORT, false );
			table.Columns.Add( column );

			column				= new DataColumn();
			column.DataType		= System.Type.GetType( "System.String" );
			column.ColumnName	= Constants.BINRESULTS_COLUMN_TITLE;
			column.ExtendedProperties.Add( Constants.PROPERTY_SORT, false );
			table.Columns.Add( column );

			column				= new DataColumn();
			column.DataType		= System.Type.GetType( "System.String" );
			column.ColumnName	= Constants.BINRESULTS_COLUMN_BINPRICE;
			column.ExtendedProperties.Add( Constants.PROPERTY_SORT, false );
			table.Columns.Add( column );

			column				= new DataColumn();
			column.DataType		= System.Type.GetType( "System.String" );
			column.ColumnName	= Constants.BINRESULTS_COLUMN_HIGHBID;
			column.ExtendedProperties.Add( Constants.PROPERTY_SORT, false );
			table.Columns.Add( column );

			column				= new DataColumn();
			column.DataType		= System.Type.GetType( "System.String" );
			column.ColumnName	= Constants.BINRESULTS_COLUMN_SHIPPING;
			column.ExtendedProperties.Add( Constants.PROPERTY_SORT, false );
			table.Columns.Add( column );

			column				= new DataColumn();
			column.DataType		= System.Type.GetType( "System.String" );
			column.ColumnName	= Constants.BINRESULTS_COLUMN_TIMELEFT;
			column.ExtendedProperties.Add( Constants.PROPERTY_SORT, false );
			table.Columns.Add( column );

			// create the table style for the BIN results table
			DataGridColumnStyle	monitorBINColumnStyle	= new DataGridColoredTextBoxColumn( m_theMainForm, Constants.DATASET_BINRESULTS );
			monitorBINColumnStyle.MappingName			= Constants.BINRESULTS_COLUMN_MONITOR;
			monitorBINColumnStyle.HeaderText			= Constants.BINRESULTS_COLUMN_MONITOR;
			// Width 0 keeps the monitor, item ID and category columns in the style but hidden,
			// while the visible columns take their widths from saved settings.
			monitorBINColumnStyle.Width					= 0;
			m_tsBINResults.GridColumnStyles.Add( monitorBINColumnStyle );

			DataGridColumnStyle	itemIDBINColumnStyle	= new DataGridColoredTextBoxColumn( m_theMainForm, Constants.DATASET_BINRESULTS );
			itemIDBINColumnStyle.MappingName			= Constants.BINRESULTS_COLUMN_ITEMID;
			itemIDBINColumnStyle.HeaderText				= Constants.BINRESULTS_COLUMN_ITEMID;
			itemIDBINColumnStyle.Width					= 0;
			m_tsBINResults.GridColumnStyles.Add( itemIDBINColumnStyle );

			DataGridColumnStyle	categoryBINColumnStyle	= new DataGridColoredTextBoxColumn( m_theMainForm, Constants.DATASET_BINRESULTS );
			categoryBINColumnStyle.MappingName			= Constants.BINRESULTS_COLUMN_CATEGORY;
			categoryBINColumnStyle.HeaderText			= Constants.BINRESULTS_COLUMN_CATEGORY;
			categoryBINColumnStyle.Width				= 0;
			m_tsBINResults.GridColumnStyles.Add( categoryBINColumnStyle );

			DataGridColumnStyle	titleBINColumnStyle		= new DataGridColoredTextBoxColumn( m_theMainForm, Constants.DATASET_BINRESULTS );
			titleBINColumnStyle.MappingName				= Constants.BINRESULTS_COLUMN_TITLE;
			titleBINColumnStyle.HeaderText				= Constants.BINRESULTS_COLUMN_TITLE;
			// Widths are stored in the settings row as strings and converted here; a non-numeric
			// setting makes Convert.ToInt32 throw, and nothing in the constructor catches it.
			titleBINColumnStyle.Width					= Convert.ToInt32( (string) m_theMainForm.m_drSettings[ Constants.CONFIG_COLUMN_BINRESULTS_TITLE ] );
			m_tsBINResults.GridColumnStyles.Add( titleBINColumnStyle );

			DataGridColumnStyle	buyItNowBINColumnStyle	= new DataGridColoredTextBoxColumn( m_theMainForm, Constants.DATASET_BINRESULTS );
			buyItNowBINColumnStyle.MappingName			= Constants.BINRESULTS_COLUMN_BINPRICE;
			buyItNowBINColumnStyle.HeaderText			= Constants.BINRESULTS_COLUMN_BINPRICE;
			buyItNowBINColumnStyle.Width				= Convert.ToInt32( (string) m_theMainForm.m_drSettings[ Constants.CONFIG_COLUMN_BINRESULTS_BINPRICE ] );
			m_tsBINResults.GridColumnStyles.Add( buyItNowBINColumnStyle );

			DataGridColumnStyle	highBidBINColumnStyle	= new DataGridColoredTextBoxColumn( m_theMainForm, Constants.DATASET_BINRESULTS );
			highBidBINColumnStyle.MappingName			= Constants.BINRESULTS_COLUMN_HIGHBID;
			highBidBINColumnStyle.HeaderText			= Constants.BINRESULTS_COLUMN_HIGHBID;
			highBidBINColumnStyle.Width					= Convert.ToInt32( (string) m_theMainForm.m_drSettings[ Constants.CONFIG_COLUMN_BINRESULTS_HIGHBID ] );
			m_tsBINResults.GridColumnStyles.Add( highBidBINColumnStyle );

			DataGridColumnStyle	shippingBINColumnStyle	= new DataGridColoredTextBoxColumn( m_theMainForm, Constants.DATASET_BINRESULTS );
			shippingBINColumnStyle.MappingName			= Constants.BINRESULTS_COLUMN_SHIPPING;
			shippingBINColumnStyle.HeaderText			= Constants.BINRESULTS_COLUMN_SHIPPING;
			shippingBINColumnStyle.Width				= Convert.ToInt32( (string) m_theMainForm.m_drSettings[ Constants.CONFIG_COLUMN_BINRESULTS_SHIPPING ] );
			m_tsBINResults.GridColumnStyles.Add( shippingBINColumnStyle );

			DataGridColumnStyle	timeLeftBINColumnStyle	= new DataGridColoredTextBoxColumn( m_theMainForm, Constants.DATASET_BINRESULTS );
			timeLeftBINColumnStyle.MappingName			= Constants.BINRESULTS_COLUMN_TIMELEFT;
			timeLeftBINColumnStyle.HeaderText			= Constants.BINRESULTS_COLUMN_TIMELEFT;
			timeLeftBINColumnStyle.Width				= Convert.ToInt32( (string) m_theMainForm.m_drSettings[ Constants.CONFIG_COLUMN_BINRESULTS_TIMELEFT ] );
			m_tsBINResults.GridColumnStyles.Add( timeLeftBINColumnStyle );

			// The style applies only to a table whose name equals this mapping name, which is the
			// same constant the table was created with.
			m_tsBINResults.MappingName					= Constants.DATASET_BINRESULTS;

			m_dsBINResults.Tables.Add( table );
		}

		/// <summary>
		/// Scans rows in order, comparing each row's item ID string with the given one, and stops
		/// at the first match. Any exception, such as a non-string item ID cell, is logged and
		/// reported as not found, so the caller then treats the item as new.
		/// </summary>
		public bool ItemExistsInBINResultsTable( string a_sItemID )
		{
			bool	bExists	= false;

			try
			{
				// loop through the BIN results table, looking for the item id
				foreach( DataRow dataRow in m_dsBINResults.Tables[ Constants.DATASET_BINRESULTS ].Rows )
				{
					// is this the row?
					if( (string) dataRow[ Constants.BINRESULTS_COLUMN_ITEMID ] == a_sItemID )
					{
						bExists				= true;
						break;
					}
				}
			}
			catch( Exception e )
			{
				bExists	= false;
				m_theMainForm.ExceptionLog( "[Class=eBayBINScreener][Method=ItemExistsInBINResultsTable][ExceptionMessage=" + e.Message + "]" );
			}

			return bExists;
		}

		/// <summary>
		/// Uses the blocking Invoke, so the row-creation call has finished on the UI thread before
		/// the scanner checks the next item for duplicates. a_bNotify is passed through unchanged.
		/// Failures are logged, not rethrown, so one bad item does not stop the screening loop.
		/// </summary>
		public void AddAuction( EbayItemInfo theEbayItemInfo, bool a_bNotify )
		{
			try
			{
				m_theMainForm.Invoke( 
					new CreateNewBINResultsDataRowDelegate( m_theMainForm.CreateNewBINResultsDataRow ), 
					new object[] { theEbayItemInfo, a_bNotify }
				);
			}
			catch( Exception e )
			{
				m_theMainForm.ExceptionLog( "[Class=eBayBINScreener][Method=AddAuction][ExceptionMessage=" + e.Message + "]" );
			}
		}

		public void DoNotify( EbayItemInfo theEbayItemInfo )
		{
			try
			{
				string	subject	= "BrilaVex Buy-It-Now Screening Notification";
				string	url		= "http://cgi.ebay." + m_theMainForm.GetEbaySiteExtension();
				url				+= "/ws/eBayISAPI.dll?ViewItem&item=";
				url				+= theEbayItemInfo.m_sItemID + "&category=" + theEbayItemInfo.m_sCategory;

				string	message	= "A Buy-It-Now auction for Item# " + theEbayItemInfo.m_sItemID;
				message			+= " \"" + theEbayItemInfo.m_sTitle + "\" was just listed on eBay priced at " + theEbayItemInfo.m_sHighBid;
				message			+= "\n\nClick here to view the auction: " + url;

				m_theMainForm.DoEmailAlert( subject, message );
			}
			catch( Exception e )
			{
				m_theMainForm.ExceptionLog( "[Class=eBayBINScreener][Method=DoNotify][ExceptionMessage=" + e.Message + "]" );
			}
		}

		/// <summary>
		/// Loops without end. Each pass scans every criteria row, then counts down the refresh
		/// interval one minute at a time. The method leaves only through an exception: an abort is
		/// caught without logging, and any other exception is logged before StopBINThread is posted
		/// to the form.
		/// </summary>
		public void DoScreen()
		{
			bool			bSilentRefresh;
			SetBINLabelTextDelegate	setBINLabelText;
			DataRowCollection	searchCriteriaRows;
			DataRow				searchCriteriaRow;
			string				sRequest, sResult;
			
			try
			{
				// The first pass runs with false and every later pass with true. This value is
				// passed as the notify flag down to AddAuction, so listings found on the initial
				// scan are added with notify off.
				bSilentRefresh			= false;

				setBINLabelText			= new SetBINLabelTextDelegate( m_theMainForm.SetBINLabelText );

				// The row collection is captured once, but Count is re-read on every pass, so rows
				// added or removed between passes are picked up.
				searchCriteriaRows		= m_theMainForm.m_theEbaySearch.m_dsSearchCriteria.Tables[ Constants.DATASET_SEARCHCRITERIA ].Rows;

				for( ; ; )
				{
					// loop through the  search criteria table
					for( int i = 0; i < searchCriteriaRows.Count; i++ )
					{
						searchCriteriaRow	= searchCriteriaRows[ i ];

						// is this row marked active?
						if( (string) searchCriteriaRow[ Constants.SEARCHCRITERIA_COLUMN_ACTIVE ] == "" )
						{
							// update the progress bar form
							m_theMainForm.BeginInvoke( setBINLabelText, new object[] { searchCriteriaRow[ Constants.SEARCHCRITERIA_COLUMN_SEARCHFOR ] } );
							
							// get the url
							sRequest		= GetBINURL( searchCriteriaRow );
							
							// do the request
							sResult			= m_theMainForm.DoWebRequest( sRequest, false ).ToUpper();
							
							// process the search results
							ProcessSearchResult( i, sResult, bSilentRefresh );
						}
					}

					bSilentRefresh	= true;

					SetBINProgressValueDelegate	setBINProgressValue	= new SetBINProgressValueDelegate( m_theMainForm.SetBINProgressValue );
					// Resets the progress bar before the countdown starts.
					m_theMainForm.Invoke( setBINProgressValue, new object[] { 0 } );

					GetFreqBINTimeDelegate	getFreqBINTime	= new GetFreqBINTimeDelegate( m_theMainForm.GetFreqBINTime );
	
					// The interval is read on the UI thread once per pass, so a changed setting
					// takes effect at the next wait. Example: 3 shows "3 minutes", "2 minutes",
					// then "1 minute", each for 60 seconds; 0 or a negative value skips the wait.
					for( int nMins = (int) m_theMainForm.Invoke( getFreqBINTime ), i = 0; i < nMins; i++ )
					{
						int		nMinsLeft	= nMins - i;
						string	sMessage	= nMinsLeft + " ";
						sMessage			+= "minute";
						if( nMinsLeft > 1 )
						{
							sMessage		+= "s";
						}
						sMessage			+= " until next refresh of Buy-It-Now auctions...";
						m_theMainForm.BeginInvoke( setBINLabelText, new object[] { sMessage } );
						// Sleeping in one-minute steps lets the label update each minute.
						Thread.Sleep( 60000 );
					}
				}
			}
			catch( ThreadAbortException )
			{
			}
			catch( Exception	e )
			{
				m_theMainForm.ExceptionLog( "[Class=eBayBINScreener][Method=DoScreen][ExceptionMessage=" + e.Message + "]" );
			}

			StopBINThreadDelegate	stopBINThread	= new StopBINThreadDelegate( m_theMainForm.StopBINThread );
			// BeginInvoke posts the stop request without making this thread wait for the UI
			// thread.
			m_theMainForm.BeginInvoke( stopBINThread );
		}

		/// <summary>
		/// Reads item IDs from the result page between the cache start and end markers, taking the
		/// digits that follow each "&amp;ITEM=". When GetItemCount reports zero items, the page is
		/// handed to ProcessNewSearchResult instead.
		/// </summary>
		public void ProcessSearchResult( int a_nRow, string a_sResult, bool a_bNotify )
		{
			// get the number of items in the search results 
			int nItemCount = m_theMainForm.m_theEbaySearch.GetItemCount( a_sResult, true );
			if( nItemCount == 0 )
			{
				ProcessNewSearchResult( a_nRow, a_sResult, a_bNotify );
				return;
			}
			// The progress maximum is the reported item count, and each loop step advances the bar
			// by one.
			m_theMainForm.Invoke( new SetBINProgressMaxDelegate( m_theMainForm.SetBINProgressMax ), new object[] { nItemCount } );
			m_theMainForm.Invoke( new SetBINProgressValueDelegate( m_theMainForm.SetBINProgressValue ), new object[] { 0 } );

			// The markers and "&ITEM=" are matched in upper case because DoScreen upper-cases the
			// whole response.
			int startIndex	= a_sResult.IndexOf( "<!-- EBAYCACHESTART -->" );
			int endIndex	= a_sResult.IndexOf( "<!-- EBAYCACHEEND -->" );
			string	sLastItem	= "";

			// Continues while the current position lies before the end marker and past position 0;
			// each step moves startIndex forward beyond the next "&ITEM=".
			while( ( startIndex < endIndex ) && ( startIndex > 0 ) )
			{
				m_theMainForm.Invoke( new StepBINProgressDelegate( m_theMainForm.StepBINProgress ) );

				// Adds 6, the length of "&ITEM=", so startIndex points at the first digit of the
				// ID.
				startIndex = a_sResult.IndexOf( "&ITEM=", startIndex ) + 6;

				int nStartIndex = startIndex;

				while( char.IsDigit( a_sResult[ nStartIndex ] ) ) nStartIndex++;

				// Example: "...&ITEM=4512&..." gives "4512"; a non-digit right after the parameter
				// gives an empty ID, which ends the method.
				string sItemID = a_sResult.Substring( startIndex, ( nStartIndex - startIndex ) );

				// no more item ids, get out of here
				if( sItemID.Length == 0 )
				{
					return;
				}

				// sLastItem skips an ID identical to the one just read, so adjacent repeated links
				// to one item are fetched once. The table lookup skips items already listed from
				// earlier passes or other criteria rows.
				if( ( sItemID != sLastItem ) && !ItemExistsInBINResultsTable( sItemID ) )
				{
					// Fetches the item's details; only items flagged valid go on to filtering.
					EbayItemInfo	eItemInfo	= m_theMainForm.m_theEbaySearch.GetEbayItemInfo( sItemID, false, false, false );

					if( eItemInfo.m_bValid )
					{
						// -1 marks an unknown shipping cost, which later skips the shipping range
						// check.
						decimal	dShipCost		= new decimal( -1 );

						if( eItemInfo.m_sShipping != Constants.NO_SHIPPING )
						{
							dShipCost	= m_theMainForm.m_theEbaySearch.GetDecimal( eItemInfo.m_sShipping );
						}

						// The criteria row is looked up again by index, so a_nRow must still refer
						// to the row DoScreen used for the request.
						DataRow	drSearchCriteriaRow	= m_theMainForm.m_theEbaySearch.m_dsSearchCriteria.Tables[ Constants.DATASET_SEARCHCRITERIA ].Rows[ a_nRow ];

						// Accepts the item when it has a high bid and the row does not require no
						// reserve, or when the row's no-reserve flag equals the item's. Example: a
						// row requiring no reserve accepts only no-reserve items. A row not
						// requiring it accepts any item with a high bid, and an item without one
						// only if it is not no-reserve.
						if( ( ( eItemInfo.m_sHighBid.Length > 0 ) && ( (bool) drSearchCriteriaRow[ Constants.SEARCHCRITERIA_COLUMN_NORESERVE ] == false ) ) || 
							( (bool) drSearchCriteriaRow[ Constants.SEARCHCRITERIA_COLUMN_NORESERVE ] == eItemInfo.m_bNoReserve ) )
						{
							bool	bDisplayThis	= true;

							if( dShipCost >= 0 )
							{
								// The range bounds are stored as strings in the criteria row; a
								// cost below the minimum or above the maximum hides the item.
								// Example: min 0 and max 10 accept 5.00 and 10.00 but reject
								// 12.50.
								decimal	dMinSC	= Convert.ToDecimal( (string) drSearchCriteriaRow[ Constants.SEARCHCRITERIA_COLUMN_MINSHIPPING ] );
								decimal dMaxSC	= Convert.ToDecimal( (string) drSearchCriteriaRow[ Constants.SEARCHCRITERIA_COLUMN_MAXSHIPPING ] );

								// check the shipping cost
								if( ( dShipCost < dMinSC ) || ( dShipCost > dMaxSC ) )
								{
									bDisplayThis	= false;
								}
							}

							if( bDisplayThis )
							{
								// a_bNotify is the silent-refresh flag from DoScreen, false on the
								// first pass.
								AddAuction( eItemInfo, a_bNotify );
							}
						}
					}
				}

				sLastItem	= sItemID;
			}
		}

		/// <summary>
		/// Used when the page gave no item count. It takes the ID list from GetNewItemIDs and
		/// applies the same validity, reserve and shipping checks as ProcessSearchResult. An empty
		/// list leaves the progress bar untouched.
		/// </summary>
		public void ProcessNewSearchResult( int a_nRow, string a_sResult, bool a_bNotify )
		{
			ArrayList	alNewIDs	= m_theMainForm.m_theEbaySearch.GetNewItemIDs( a_sResult );

			if( alNewIDs.Count > 0 )
			{
				m_theMainForm.Invoke( new SetBINProgressMaxDelegate( m_theMainForm.SetBINProgressMax ), new object[] { alNewIDs.Count } );
				m_theMainForm.Invoke( new SetBINProgressValueDelegate( m_theMainForm.SetBINProgressValue ), new object[] { 0 } );

				foreach( string	sItemID in alNewIDs )
				{
					m_theMainForm.Invoke( new StepBINProgressDelegate( m_theMainForm.StepBINProgress ) );

					// Only the table lookup guards against duplicates here, so a repeated ID in
					// the list is fetched again unless its first copy was added.
					if( !ItemExistsInBINResultsTable( sItemID ) )
					{
						EbayItemInfo	eItemInfo	= m_theMainForm.m_theEbaySearch.GetEbayItemInfo( sItemID, false, false, false );

						if( eItemInfo.m_bValid )
						{
							decimal	dShipCost		= new decimal( -1 );

							if( eItemInfo.m_sShipping != Constants.NO_SHIPPING )
							{
								dShipCost	= m_theMainForm.m_theEbaySearch.GetDecimal( eItemInfo.m_sShipping );
							}

							DataRow	drSearchCriteriaRow	= m_theMainForm.m_theEbaySearch.m_dsSearchCriteria.Tables[ Constants.DATASET_SEARCHCRITERIA ].Rows[ a_nRow ];

							if( ( ( eItemInfo.m_sHighBid.Length > 0 ) && ( (bool) drSearchCriteriaRow[ Constants.SEARCHCRITERIA_COLUMN_NORESERVE ] == false ) ) || 
								( (bool) drSearchCriteriaRow[ Constants.SEARCHCRITERIA_COLUMN_NORESERVE ] == eItemInfo.m_bNoReserve ) )
							{
								bool	bDisplayThis	= true;

								if( dShipCost >= 0 )
								{
									decimal	dMinSC	= Convert.ToDecimal( (string) drSearchCriteriaRow[ Constants.SEARCHCRITERIA_COLUMN_MINSHIPPING ] );
									decimal dMaxSC	= Convert.ToDecimal( (string) drSearchCriteriaRow[ Constants.SEARCHCRITERIA_COLUMN_MAXSHIPPING ] );

									// check the shipping cost
									if( ( dShipCost < dMinSC ) || ( dShipCost > dMaxSC ) )
									{
										bDisplayThis	= false;
									}
								}

								if( bDisplayThis )
								{
									AddAuction( eItemInfo, a_bNotify );
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds the search URL for one criteria row. When title-and-description search is on, the
		/// host becomes the search-desc form and srchdesc=y is added. Price range, category and
		/// PayPal flag come from the row, and site ID and extension come from the form. Any
		/// exception, such as a null in a column cast to bool, is logged and yields
		/// Constants.EMPTY_STRING.
		/// </summary>
		public string GetBINURL( DataRow a_dataRow )
		{
			string url	= Constants.EMPTY_STRING;

			try
			{
				url		= "http://search";

				if( (bool) a_dataRow[ Constants.SEARCHCRITERIA_COLUMN_TITLEDESC ] == true )
				{
					url	+= "-desc";
				}

				url		+= ".ebay." + m_theMainForm.GetEbaySiteExtension();
				url		+= "/search/search.dll?MfcISAPICommand=GetResult&SortProperty=MetaNewSort&ht=1&query=";
				// Spaces become '+'; other reserved characters in the search text are escaped.
				url		+= Uri.EscapeDataString( (string) a_dataRow[ Constants.SEARCHCRITERIA_COLUMN_SEARCHFOR ] ).Replace( "%20", "+" );
				url		+= "&search_option=";

				// Example: "All words" maps to 1, "Any words" to 2, and any other value, including
				// a misspelling, to 3.
				if( (string) a_dataRow[ Constants.SEARCHCRITERIA_COLUMN_SEARCHTYPE ] == "All words" )
				{
					url	+= "1";
				}
				else if( (string) a_dataRow[ Constants.SEARCHCRITERIA_COLUMN_SEARCHTYPE ] == "Any words" )
				{
					url	+= "2";
				}
				else
				{
					url	+= "3";
				}

				url		+= "&minPrice=";
				// Price and category values are appended as stored, without escaping.
				url		+= a_dataRow[ Constants.SEARCHCRITERIA_COLUMN_MINITEMPRICE ];
				url		+= "&maxPrice=";
				url		+= a_dataRow[ Constants.SEARCHCRITERIA_COLUMN_MAXITEMPRICE ];
				url		+= "&category0=";
				url		+= a_dataRow[ Constants.SEARCHCRITERIA_COLUMN_CATEGORY ];

				if( (bool) a_dataRow[ Constants.SEARCHCRITERIA_COLUMN_TITLEDESC ] == true )
				{
					url	+= "&srchdesc=y";
				}

				url		+= "&exclude=";
				url		+= "&ht=1";
				url		+= "&itf=2";
				// Asks for at most 100 results per page, so each criteria row's scan sees at most
				// one page.
				url		+= "&maxRecordsPerPage=100";
				url		+= "&worldlocation=locatedin";
				url		+= "&located_in=" + m_theMainForm.GetEbaySiteID();
				url		+= "&ebaycurr=";

				if( (bool) a_dataRow[ Constants.SEARCHCRITERIA_COLUMN_PAYPAL ] )
				{
					url	+= "&pt=2";
				}

				url		+= "&submit=+Search+";
				url		+= "&siteid=" + m_theMainForm.GetEbaySiteID();
				url		+= "&shortcut=";
				url		+= "&ebaytag1code_tmp=" + m_theMainForm.GetEbaySiteID();
				url		+= "&ebaytag1_tmp=ebayctry";
				url		+= "&ebaytag1code=" + m_theMainForm.GetEbaySiteID();
				url		+= "&ebaytag1=ebayctry";
				url		+= "&ebaytag12=ebayreg";
				url		+= "&currdisp=1";
			}
			catch( Exception e )
			{
				url		= Constants.EMPTY_STRING;
				m_theMainForm.ExceptionLog( "[Class=eBayBINScreener][Method=GetBINURL][ExceptionMessage=" + e.Message + "]" );
			}

			return url;
		}
	}
}
