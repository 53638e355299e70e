/*
 * Declares internal delegate types with fixed signatures: some take an EbayItemInfo, optionally
 * with a notify flag, some take a DataRow, some set a string or int, some take nothing and return
 * nothing, and some take nothing and return a bool or an int.
 */
using System.Data;

/// <summary>
/// These delegates sit in the global namespace, outside BrilaVex, so BrilaVex types in their
/// parameters are written fully qualified.
/// </summary>
internal delegate void CreateNewBINResultsDataRowDelegate(BrilaVex.EbayItemInfo theEbayItemInfo, bool a_bNotify);
internal delegate void CreateNewBidsResultsDataRowDelegate(BrilaVex.EbayItemInfo theEbayItemInfo);
internal delegate void CreateNewGGGResultsDataRowDelegate(BrilaVex.EbayItemInfo theEbayItemInfo);
internal delegate void CreateNewGlobalResultsDataRowDelegate(BrilaVex.EbayItemInfo theEbayItemInfo);
internal delegate void CreateNewMonitorDataRowDelegate(BrilaVex.EbayItemInfo theEbayItemInfo);
/// <summary>
/// Unlike its neighbours, this takes an existing DataRow rather than an EbayItemInfo, so callers
/// must supply a row, not an item.
/// </summary>
internal delegate void CreateNewSavedDataRowDelegate(System.Data.DataRow a_monitorRow);
internal delegate void CreateNewSearchResultsDataRowDelegate(BrilaVex.EbayItemInfo theEbayItemInfo, bool a_bNotify);
internal delegate bool GetBidsFairMarketDelegate();
internal delegate int GetMaxBidsDelegate();
internal delegate int GetMinBidsDelegate();
/// <summary>
/// The two refresh delegates take both a DataRow and an EbayItemInfo.
/// </summary>
internal delegate void RefreshMonitorDataRowDelegate(System.Data.DataRow a_row, BrilaVex.EbayItemInfo theEbayItemInfo);
internal delegate void RefreshSearchResultsDataRowDelegate(System.Data.DataRow a_row, BrilaVex.EbayItemInfo theEbayItemInfo);
internal delegate void SetBidsItemLabelTextDelegate(string a_sText);
internal delegate void SetBidsProgressMaxDelegate(int a_nValue);
internal delegate void SetBidsProgressValueDelegate(int a_nValue);
internal delegate void SetGGGProgressMaxDelegate(int a_nValue);
internal delegate void SetGGGProgressValueDelegate(int a_nValue);
internal delegate void SetItemLabelTextDelegate(string a_sText);
internal delegate void StepBidsProgressDelegate();
internal delegate void StepGGGProgressDelegate();
/// <summary>
/// These six take no arguments and return a bool.
/// </summary>
internal delegate bool StopBINThreadDelegate();
internal delegate bool StopBidsThreadDelegate();
internal delegate bool StopGGGThreadDelegate();
internal delegate bool StopGlobalThreadDelegate();
internal delegate bool StopMonitorRefreshThreadDelegate();
internal delegate bool StopSearchThreadDelegate();
