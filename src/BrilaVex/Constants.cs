/*
 * Holds the fixed strings the program shares: DataSet table names, grid column captions that also
 * serve as DataTable column keys, snipe state codes, configuration keys, placeholder cell texts
 * and file names, plus one integer. The table and column strings must match the names the data
 * tables actually use, because code such as the coloured grid columns looks rows up with
 * Tables[name] and Rows[i][column] using these values. Every member is a public static field, not
 * const or readonly, so any code in the assembly can read one without an instance and could also
 * assign a new value at run time. The class is internal, so only this assembly sees it.
 */
using System;

namespace BrilaVex
{
	/// <summary>
	/// Summary description for Constants.
	/// </summary>
	internal class Constants
	{
		/// <summary>
		/// The only non-string member. Nothing in this class gives the number a meaning, so check
		/// the code that reads it before changing it.
		/// </summary>
		public static int CHECKSUM										= 807;

		public static string REG_VERSION								= "Version";

		/// <summary>
		/// Table names. The coloured grid columns compare their stored table name against these
		/// with string equality to choose a colour rule, then use the same string as the key into
		/// the dataset's Tables collection. Each value must therefore equal the name of the
		/// DataTable it refers to exactly, including case and spelling.
		/// </summary>
		public static string DATASET_MONITOR							= "Monitor";
		public static string DATASET_SEARCHRESULTS						= "SearchResults";
		public static string DATASET_SEARCHCRITERIA						= "SearchCriteria";
		public static string DATASET_BINRESULTS							= "BINResults";
		public static string DATASET_BIDSRESULTS						= "BidsResults";
		public static string DATASET_GGGRESULTS							= "GGGResults";
		public static string DATASET_GLOBALRESULTS						= "GlobalResults";
		public static string DATASET_SAVED								= "Saved";

		/// <summary>
		/// Monitor table captions, used as column keys. Paint reads Rows[rowNum]["SnipeInfo"]
		/// through MONITOR_COLUMN_SNIPEINFO to colour monitor rows. Many captions repeat across
		/// tables (Item ID, Title, High Bid, S&amp;H and others), but each table has its own
		/// constant, so editing one constant changes only the table that uses it.
		/// </summary>
		public static string MONITOR_COLUMN_SNIPEINFO					= "SnipeInfo";
		public static string MONITOR_COLUMN_ITEMID						= "Item ID";
		public static string MONITOR_COLUMN_CATEGORY					= "Category";
		public static string MONITOR_COLUMN_TITLE						= "Title";
		public static string MONITOR_COLUMN_SNIPEBID					= "Snipe Bid";
		public static string MONITOR_COLUMN_HIGHBID						= "High Bid";
		public static string MONITOR_COLUMN_NUMBIDS						= "#Bids";
		public static string MONITOR_COLUMN_SHIPPING					= "S&H";
		public static string MONITOR_COLUMN_FAIRMARKET					= "Fair Market";
		public static string MONITOR_COLUMN_PERCENTBELOW				= "%Below";
		public static string MONITOR_COLUMN_TIMELEFT					= "Time Left";

		/// <summary>
		/// The Active cell is compared against NO by the coloured columns. A row whose value equals
		/// NO is painted light grey with black text in the criteria grid, and any other value keeps
		/// the default colours.
		/// </summary>
		public static string SEARCHCRITERIA_COLUMN_ACTIVE				= "Active";
		public static string SEARCHCRITERIA_COLUMN_CATEGORY				= "Category";
		public static string SEARCHCRITERIA_COLUMN_SEARCHFOR			= "Search For";
		public static string SEARCHCRITERIA_COLUMN_TITLEDESC			= "Title & Desc?";
		public static string SEARCHCRITERIA_COLUMN_SEARCHTYPE			= "Search Type";
		public static string SEARCHCRITERIA_COLUMN_MINITEMPRICE			= "Min Item Price";
		public static string SEARCHCRITERIA_COLUMN_MAXITEMPRICE			= "Max Item Price";
		public static string SEARCHCRITERIA_COLUMN_NORESERVE			= "No Reserve?";
		public static string SEARCHCRITERIA_COLUMN_MINSHIPPING			= "Min Shipping";
		public static string SEARCHCRITERIA_COLUMN_MAXSHIPPING			= "Max Shipping";
		public static string SEARCHCRITERIA_COLUMN_PAYPAL				= "PayPal?";

		/// <summary>
		/// In each results table the Monitor cell is compared with YES. A match paints the row
		/// black with white text, unless the row is also selected, in which case selection colours
		/// win.
		/// </summary>
		public static string SEARCHRESULTS_COLUMN_MONITOR				= "Monitor";
		public static string SEARCHRESULTS_COLUMN_ITEMID				= "Item ID";
		public static string SEARCHRESULTS_COLUMN_CATEGORY				= "Category";
		public static string SEARCHRESULTS_COLUMN_TITLE					= "Title";
		public static string SEARCHRESULTS_COLUMN_HIGHBID				= "High Bid";
		public static string SEARCHRESULTS_COLUMN_NUMBIDS				= "#Bids";
		public static string SEARCHRESULTS_COLUMN_SHIPPING				= "S&H";
		public static string SEARCHRESULTS_COLUMN_TIMELEFT				= "Time Left";
		public static string SEARCHRESULTS_COLUMN_NORESERVE				= "No Reserve?";

		/// <summary>
		/// The BIN results table has a BIN Price column and no #Bids column, unlike the search,
		/// bids, GGG and global results tables.
		/// </summary>
		public static string BINRESULTS_COLUMN_MONITOR					= "Monitor";
		public static string BINRESULTS_COLUMN_ITEMID					= "Item ID";
		public static string BINRESULTS_COLUMN_CATEGORY					= "Category";
		public static string BINRESULTS_COLUMN_TITLE					= "Title";
		public static string BINRESULTS_COLUMN_BINPRICE					= "BIN Price";
		public static string BINRESULTS_COLUMN_HIGHBID					= "High Bid";
		public static string BINRESULTS_COLUMN_SHIPPING					= "S&H";
		public static string BINRESULTS_COLUMN_TIMELEFT					= "Time Left";

		/// <summary>
		/// The bids, GGG and global results tables use the same nine caption strings in the same
		/// order, so their columns line up by name.
		/// </summary>
		public static string BIDSRESULTS_COLUMN_MONITOR					= "Monitor";
		public static string BIDSRESULTS_COLUMN_ITEMID					= "Item ID";
		public static string BIDSRESULTS_COLUMN_CATEGORY				= "Category";
		public static string BIDSRESULTS_COLUMN_TITLE					= "Title";
		public static string BIDSRESULTS_COLUMN_HIGHBID					= "High Bid";
		public static string BIDSRESULTS_COLUMN_NUMBIDS					= "#Bids";
		public static string BIDSRESULTS_COLUMN_FAIRMARKET				= "Fair Market";
		public static string BIDSRESULTS_COLUMN_PERCENTBELOW			= "%Below";
		public static string BIDSRESULTS_COLUMN_TIMELEFT				= "Time Left";

		public static string GGGRESULTS_COLUMN_MONITOR					= "Monitor";
		public static string GGGRESULTS_COLUMN_ITEMID					= "Item ID";
		public static string GGGRESULTS_COLUMN_CATEGORY					= "Category";
		public static string GGGRESULTS_COLUMN_TITLE					= "Title";
		public static string GGGRESULTS_COLUMN_HIGHBID					= "High Bid";
		public static string GGGRESULTS_COLUMN_NUMBIDS					= "#Bids";
		public static string GGGRESULTS_COLUMN_FAIRMARKET				= "Fair Market";
		public static string GGGRESULTS_COLUMN_PERCENTBELOW				= "%Below";
		public static string GGGRESULTS_COLUMN_TIMELEFT					= "Time Left";

		public static string GLOBALRESULTS_COLUMN_MONITOR				= "Monitor";
		public static string GLOBALRESULTS_COLUMN_ITEMID				= "Item ID";
		public static string GLOBALRESULTS_COLUMN_CATEGORY				= "Category";
		public static string GLOBALRESULTS_COLUMN_TITLE					= "Title";
		public static string GLOBALRESULTS_COLUMN_HIGHBID				= "High Bid";
		public static string GLOBALRESULTS_COLUMN_NUMBIDS				= "#Bids";
		public static string GLOBALRESULTS_COLUMN_FAIRMARKET			= "Fair Market";
		public static string GLOBALRESULTS_COLUMN_PERCENTBELOW			= "%Below";
		public static string GLOBALRESULTS_COLUMN_TIMELEFT				= "Time Left";

		/// <summary>
		/// The saved table uses the same strings as the monitor table except that it has Note in
		/// place of Time Left.
		/// </summary>
		public static string SAVED_COLUMN_SNIPEINFO						= "SnipeInfo";
		public static string SAVED_COLUMN_ITEMID						= "Item ID";
		public static string SAVED_COLUMN_CATEGORY						= "Category";
		public static string SAVED_COLUMN_TITLE							= "Title";
		public static string SAVED_COLUMN_SNIPEBID						= "Snipe Bid";
		public static string SAVED_COLUMN_HIGHBID						= "High Bid";
		public static string SAVED_COLUMN_NUMBIDS						= "#Bids";
		public static string SAVED_COLUMN_SHIPPING						= "S&H";
		public static string SAVED_COLUMN_FAIRMARKET					= "Fair Market";
		public static string SAVED_COLUMN_PERCENTBELOW					= "%Below";
		public static string SAVED_COLUMN_NOTE							= "Note";

		/// <summary>
		/// Snipe column names contain no spaces, unlike the display captions above, so they cannot
		/// be used in place of the MONITOR_ or SAVED_ constants even where the data matches, such
		/// as ItemID against Item ID.
		/// </summary>
		public static string SNIPES_COLUMN_ITEMID						= "ItemID";
		public static string SNIPES_COLUMN_SNIPEBID						= "SnipeBid";
		public static string SNIPES_COLUMN_SECONDS						= "SecondsBeforeAuctionEnd";
		public static string SNIPES_COLUMN_USERNAME						= "Username";
		public static string SNIPES_COLUMN_PASSWORD						= "Password";
		public static string SNIPES_COLUMN_LDA							= "LDA";

		/// <summary>
		/// Placeholder texts for cells with no value. Each is a dash after a different run of
		/// leading spaces, so the four are not interchangeable and any comparison against one must
		/// match its padding exactly.
		/// </summary>
		public static string NO_BIDS									= "    -";
		public static string NO_FAIRMARKET								= "         -";
		public static string NO_PERCENT									= "       -";
		public static string NO_SHIPPING								= "        -";
		/// <summary>
		/// Plain text with no leading spaces, unlike the placeholders above.
		/// </summary>
		public static string ENDED										= "ENDED";

		/// <summary>
		/// Snipe state codes held in the monitor table's SnipeInfo column. Paint maps SNIPE_PENDING
		/// to yellow, SNIPE_OK to green, SNIPE_FAIL to red, SNIPE_OUTBID to pink and
		/// SNIPE_NOT_ALLOWED to light grey, all with black text. SNIPE_NONE matches none of these,
		/// so rows with that state keep the grid's default brushes.
		/// </summary>
		public static string SNIPE_NONE									= "";
		public static string EMPTY_STRING								= "";
		public static string SNIPE_PENDING								= "SnipePending";
		public static string SNIPE_OK									= "SnipeOK";
		public static string SNIPE_FAIL									= "SnipeFail";
		public static string SNIPE_OUTBID								= "SnipeOutbid";
		/// <summary>
		/// The stored text is BIN, not a word matching the constant's name, so code testing
		/// SnipeInfo must compare against this constant rather than a literal built from its name.
		/// </summary>
		public static string SNIPE_NOT_ALLOWED							= "BIN";

		/// <summary>
		/// Configuration keys. Each value is the lookup string itself, so two settings must not
		/// share a value, and editing a value changes which stored entry is matched.
		/// </summary>
		public static string CONFIG_MAINWINDOW_LEFT						= "MainWindowLeft";
		public static string CONFIG_MAINWINDOW_TOP						= "MainWindowTop";
		public static string CONFIG_MAINWINDOW_WIDTH					= "MainWindowWidth";
		public static string CONFIG_MAINWINDOW_HEIGHT					= "MainWindowHeight";
		public static string CONFIG_COUNTRY								= "Country";

		/// <summary>
		/// Per-screen settings for the monitor, search, BIN, bids, GGG and global screens. The bids
		/// and GGG screens each have a MIN/MAX pair of keys whose strings must stay distinct from
		/// each other.
		/// </summary>
		public static string CONFIG_MONITOR_INTERVAL					= "MonitorInterval";
		public static string CONFIG_MONITOR_AUTO						= "MonitorAuto";
		public static string CONFIG_MONITOR_NOTIFY						= "MonitorNotify";
		public static string CONFIG_SEARCH_FREQTIME						= "SearchFreqTime";
		public static string CONFIG_SEARCH_NOTIFY						= "SearchNotify";
		public static string CONFIG_BIN_FREQTIME						= "BINFreqTime";
		public static string CONFIG_BIN_NOTIFY							= "BINNotify";
		public static string CONFIG_BIDS_CALCULATE						= "BidsCalculate";
		public static string CONFIG_BIDS_MINBIDS						= "BidsMinBids";
		public static string CONFIG_BIDS_MAXBIDS						= "BidsMaxBids";
		public static string CONFIG_GGG_CALCULATE						= "GGGCalculate";
		public static string CONFIG_GGG_MINTIME							= "GGGMinTime";
		public static string CONFIG_GGG_MAXTIME							= "GGGMaxTime";

		public static string CONFIG_GLOBAL_MINTIME						= "GlobalMinTime";
		public static string CONFIG_GLOBAL_FAIRMARKET					= "GlobalFairMarket";
		public static string CONFIG_GLOBAL_NOTIFY						= "GlobalNotify";

		public static string CONFIG_SETTINGS_SMTP						= "SettingsSMTP";
		public static string CONFIG_SETTINGS_EMAIL						= "SettingsEmail";

		/// <summary>
		/// Six separate proxy keys: enable, server, port, default, username and password.
		/// </summary>
		public static string CONFIG_SETTINGS_PROXYENABLE				= "SettingsProxyEnable";				
		public static string CONFIG_SETTINGS_PROXYSERVER				= "SettingsProxyServer";				
		public static string CONFIG_SETTINGS_PROXYPORT					= "SettingsProxyPort";				
		public static string CONFIG_SETTINGS_PROXYDEFAULT				= "SettingsProxyDefault";				
		public static string CONFIG_SETTINGS_PROXYUSERNAME				= "SettingsProxyUsername";				
		public static string CONFIG_SETTINGS_PROXYPASSWORD				= "SettingsProxyPassword";				

		public static string CONFIG_CRITERIA_CATEGORY					= "CriteriaCategory";
		public static string CONFIG_CRITERIA_TYPE						= "CriteriaType";
		public static string CONFIG_CRITERIA_BOTH						= "CriteriaBoth";
		public static string CONFIG_CRITERIA_PRICEMIN					= "CriteriaPriceMin";
		public static string CONFIG_CRITERIA_PRICEMAX					= "CriteriaPriceMax";
		public static string CONFIG_CRITERIA_RESERVE					= "CriteriaReserve";
		public static string CONFIG_CRITERIA_PAYPAL						= "CriteriaPayPal";
		public static string CONFIG_CRITERIA_SHIPPINGMIN				= "CriteriaShippingMin";
		public static string CONFIG_CRITERIA_SHIPPINGMAX				= "CriteriaShippingMax";
		/// <summary>
		/// SnipeSeconds and SnipeSecondsMin are separate keys, so reading one never yields the
		/// value stored under the other.
		/// </summary>
		public static string CONFIG_SNIPE_SECONDS						= "SnipeSeconds";
		public static string CONFIG_SNIPE_SECONDSMIN					= "SnipeSecondsMin";
		public static string CONFIG_SNIPE_USERNAME						= "SnipeUsername";
		public static string CONFIG_SNIPE_PASSWORD						= "SnipePassword";

		/// <summary>
		/// Column keys follow the pattern Column, then the table, then the column. Not every
		/// caption has one: the Item ID, Category and SnipeInfo or Monitor columns of the monitor,
		/// results and saved tables have none, and the search criteria table has none for Active.
		/// </summary>
		public static string CONFIG_COLUMN_MONITOR_TITLE				= "ColumnMonitorTitle";
		public static string CONFIG_COLUMN_MONITOR_SNIPEBID				= "ColumnMonitorSnipeBid";
		public static string CONFIG_COLUMN_MONITOR_HIGHBID				= "ColumnMonitorHighBid";
		public static string CONFIG_COLUMN_MONITOR_NUMBIDS				= "ColumnMonitorNumBids";
		public static string CONFIG_COLUMN_MONITOR_SHIPPING				= "ColumnMonitorShipping";
		public static string CONFIG_COLUMN_MONITOR_FAIRMARKET			= "ColumnMonitorFairMarket";
		public static string CONFIG_COLUMN_MONITOR_PERCENTBELOW			= "ColumnMonitorPercentBelow";
		public static string CONFIG_COLUMN_MONITOR_TIMELEFT				= "ColumnMonitorTimeLeft";

		public static string CONFIG_COLUMN_SEARCHRESULTS_TITLE			= "ColumnSearchResultsTitle";
		public static string CONFIG_COLUMN_SEARCHRESULTS_HIGHBID		= "ColumnSearchResultsHighBid";
		public static string CONFIG_COLUMN_SEARCHRESULTS_NUMBIDS		= "ColumnSearchResultsNumBids";
		public static string CONFIG_COLUMN_SEARCHRESULTS_SHIPPING		= "ColumnSearchResultsShipping";
		public static string CONFIG_COLUMN_SEARCHRESULTS_TIMELEFT		= "ColumnSearchResultsTimeLeft";
		public static string CONFIG_COLUMN_SEARCHRESULTS_NORESERVE		= "ColumnSearchResultsNoReserve";

		public static string CONFIG_COLUMN_SEARCHCRITERIA_CATEGORY		= "ColumnSearchCriteriaCategory";
		public static string CONFIG_COLUMN_SEARCHCRITERIA_SEARCHFOR		= "ColumnSearchCriteriaSearchFor";
		public static string CONFIG_COLUMN_SEARCHCRITERIA_TITLEDESC		= "ColumnSearchCriteriaTitleDesc";
		public static string CONFIG_COLUMN_SEARCHCRITERIA_SEARCHTYPE	= "ColumnSearchCriteriaSearchType";
		public static string CONFIG_COLUMN_SEARCHCRITERIA_MINITEMPRICE	= "ColumnSearchCriteriaMinItemPrice";
		public static string CONFIG_COLUMN_SEARCHCRITERIA_MAXITEMPRICE	= "ColumnSearchCriteriaMaxItemPrice";
		public static string CONFIG_COLUMN_SEARCHCRITERIA_NORESERVE		= "ColumnSearchCriteriaNoReserve";
		public static string CONFIG_COLUMN_SEARCHCRITERIA_MINSHIPPING	= "ColumnSearchCriteriaMinShipping";
		public static string CONFIG_COLUMN_SEARCHCRITERIA_MAXSHIPPING	= "ColumnSearchCriteriaMaxShipping";
		public static string CONFIG_COLUMN_SEARCHCRITERIA_PAYPAL		= "ColumnSearchCriteriaPayPal";

		public static string CONFIG_COLUMN_BINRESULTS_TITLE				= "ColumnBINResultsTitle";
		public static string CONFIG_COLUMN_BINRESULTS_BINPRICE			= "ColumnBINResultsBINPrice";
		public static string CONFIG_COLUMN_BINRESULTS_HIGHBID			= "ColumnBINResultsHighBid";
		public static string CONFIG_COLUMN_BINRESULTS_SHIPPING			= "ColumnBINResultsShipping";
		public static string CONFIG_COLUMN_BINRESULTS_TIMELEFT			= "ColumnBINResultsTimeLeft";

		public static string CONFIG_COLUMN_BIDSRESULTS_TITLE			= "ColumnBidsResultsTitle";
		public static string CONFIG_COLUMN_BIDSRESULTS_HIGHBID			= "ColumnBidsResultsHighBid";
		public static string CONFIG_COLUMN_BIDSRESULTS_NUMBIDS			= "ColumnBidsResultsNumBids";
		public static string CONFIG_COLUMN_BIDSRESULTS_FAIRMARKET		= "ColumnBidsResultsFairMarket";
		public static string CONFIG_COLUMN_BIDSRESULTS_PERCENTBELOW		= "ColumnBidsResultsPercentBelow";
		public static string CONFIG_COLUMN_BIDSRESULTS_TIMELEFT			= "ColumnBidsResultsTimeLeft";

		public static string CONFIG_COLUMN_GGGRESULTS_TITLE				= "ColumnGGGResultsTitle";
		public static string CONFIG_COLUMN_GGGRESULTS_HIGHBID			= "ColumnGGGResultsHighBid";
		public static string CONFIG_COLUMN_GGGRESULTS_NUMBIDS			= "ColumnGGGResultsNumBids";
		public static string CONFIG_COLUMN_GGGRESULTS_FAIRMARKET		= "ColumnGGGResultsFairMarket";
		public static string CONFIG_COLUMN_GGGRESULTS_PERCENTBELOW		= "ColumnGGGResultsPercentBelow";
		public static string CONFIG_COLUMN_GGGRESULTS_TIMELEFT			= "ColumnGGGResultsTimeLeft";

		public static string CONFIG_COLUMN_GLOBALRESULTS_TITLE			= "ColumnGlobalResultsTitle";
		public static string CONFIG_COLUMN_GLOBALRESULTS_HIGHBID		= "ColumnGlobalResultsHighBid";
		public static string CONFIG_COLUMN_GLOBALRESULTS_NUMBIDS		= "ColumnGlobalResultsNumBids";
		public static string CONFIG_COLUMN_GLOBALRESULTS_FAIRMARKET		= "ColumnGlobalResultsFairMarket";
		public static string CONFIG_COLUMN_GLOBALRESULTS_PERCENTBELOW	= "ColumnGlobalResultsPercentBelow";
		public static string CONFIG_COLUMN_GLOBALRESULTS_TIMELEFT		= "ColumnGlobalResultsTimeLeft";

		public static string CONFIG_COLUMN_SAVED_TITLE					= "ColumnSavedTitle";
		public static string CONFIG_COLUMN_SAVED_SNIPEBID				= "ColumnSavedSnipeBid";
		public static string CONFIG_COLUMN_SAVED_HIGHBID				= "ColumnSavedHighBid";
		public static string CONFIG_COLUMN_SAVED_NUMBIDS				= "ColumnSavedNumBids";
		public static string CONFIG_COLUMN_SAVED_SHIPPING				= "ColumnSavedShipping";
		public static string CONFIG_COLUMN_SAVED_FAIRMARKET				= "ColumnSavedFairMarket";
		public static string CONFIG_COLUMN_SAVED_PERCENTBELOW			= "ColumnSavedPercentBelow";
		public static string CONFIG_COLUMN_SAVED_NOTE					= "ColumnSavedNote";

		public static string CONFIG_FONTSIZE							= "FontSize";

		/// <summary>
		/// Texts the coloured columns compare flag cells against. The comparison is ordinal, so a
		/// cell holding yes in lower case matches neither YES nor NO.
		/// </summary>
		public static string YES										= "Yes";
		public static string NO											= "No";

		public static string PROPERTY_SORT								= "sort";

		/// <summary>
		/// Bare file names with no directory. Used on their own they resolve against the process's
		/// current directory, unless the code using them joins them to a folder. The categories
		/// name has no extension, unlike the others.
		/// </summary>
		public static string FILE_CATEGORIES							= "categories";
		public static string FILE_SNIPELOG								= "snipe.log";
		public static string FILE_EXCEPTIONLOG							= "exception.log";
		public static string FILE_MONITORLIST							= "MonitorList.xml";
		public static string FILE_SAVEDLIST								= "SavedList.xml";
		public static string FILE_SEARCHCRITERIA						= "SearchCriteria.xml";
		public static string FILE_CONFIG								= "Config.xml";
		public static string FILE_PENDINGSNIPES							= "PendingSnipes.xml";
	}
}
