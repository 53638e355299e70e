#region - using Statements -

//--- System Libraries ---//

using System.Data;
using System.Data.OleDb;
using System.Timers;
using System.Web;

//--- BrilaVex Libraries ---//

using BrilaVex;

//--- Windows Libraries ---//

using System.Windows.Forms;

#endregion

namespace BrilaVex
{
//--- Forward declarations ---//

//  doRefresh
internal delegate void doRefreshDelegate();

//--- Get Value of ... ---//

//  getCategory
internal delegate string getCategoryDelegate();

//  getDepth
internal delegate int getDepthDelegate();

//  getEmail
internal delegate string getEmailDelegate();

//  getFairMarket
internal delegate bool getFairMarketDelegate();

//  getMaxTime
internal delegate int getMaxTimeDelegate();

//  getMinFairMarket
internal delegate int getMinFairMarketDelegate();

//  getMinGlobalTime
internal delegate int getMinGlobalTimeDelegate();

//  getMinTime
internal delegate int getMinTimeDelegate();

//  getNotify
internal delegate bool getNotifyDelegate();

//  globalThreadStop
internal delegate void globalThreadStopDelegate();

//  monitorRefreshThreadStop
internal delegate void monitorRefreshThreadStopDelegate();

//--- Refresh ... ---//

//  refreshGlobalResults
internal delegate void refreshGlobalResultsDelegate( System.Data.DataRow
  a_row );

//  refreshMonitor
internal delegate void refreshMonitorDelegate( System.Data.DataRow a_row );

//  refreshScreenedResults
internal delegate void refreshScreenedResultsDelegate( System.Data.DataRow
  a_row );

//  refreshSearchResults
internal delegate void refreshSearchResultsDelegate( System.Data.DataRow
  a_row );

//  screenThreadStop
internal delegate void screenThreadStopDelegate();

//  searchThreadStop
internal delegate void searchThreadStopDelegate();

//  setCategoryLabelText
internal delegate void setCategoryLabelTextDelegate( string a_sText );

//  setGlobalProgressValue
internal delegate void setGlobalProgressValueDelegate( int a_nValue );

//  setScreenedProgressValue
internal delegate void setScreenedProgressValueDelegate( int a_nValue );

//  setSearchProgressMaximum
internal delegate void setSearchProgressMaxDelegate( int a_nValue );

//  setSearchProgressValue
internal delegate void setSearchProgressValueDelegate( int a_nValue );

//  stepGlobalProgress
internal delegate void stepGlobalProgressDelegate();

//  stepScreenedProgress
internal delegate void stepScreenedProgressDelegate();

//  stepSearchProgress
internal delegate void stepSearchProgressDelegate();

} // namespace BrilaVex
