/*
 * Runs the main window of an auction-tracking desktop tool and manages its startup and shutdown.
 * The constructor checks that only one instance runs and that the network is reachable, starts the
 * registration helper, loads the settings file and builds helper objects that each receive this
 * form. It then restores pending snipes, starts a clock-sync thread and opens the site's home
 * page. Dispose reverses this: it stops each worker thread, writes still-pending snipes to a file
 * with their passwords encrypted for the current Windows user, and saves settings and helper data.
 * LoadPendingSnipes reads that file on the next start and then deletes it. LoadNewSettings
 * upgrades an older settings row with default columns.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Web;
using System.Net;
using System.Threading;
using System.Timers;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;
using AxSHDocVw;
using Axsase;

namespace BrilaVex
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Designer-created controls; the public ones can be reached by any object that holds this
		/// form, such as the helpers the constructor builds with this form.
		/// </summary>
		private System.Windows.Forms.MenuItem m_fileMenuItem;
		private System.Windows.Forms.MenuItem m_exitMenuItem;
		private System.Windows.Forms.MenuItem m_viewMenuItem;
		private System.Windows.Forms.MenuItem m_searchResultsMenuItem;
		private System.Windows.Forms.MenuItem m_searchCriteriaMenuItem;
		private System.Windows.Forms.MenuItem m_goingGoneMenuItem;
		private System.Windows.Forms.MenuItem m_toolsMenuItem;
		private System.Windows.Forms.MenuItem m_registerMenuItem;
		private System.Windows.Forms.MenuItem m_helpMenuItem;
		private System.Windows.Forms.MenuItem m_helpContentsMenuItem;
		private System.Windows.Forms.MenuItem m_aboutMenuItem;
		private System.Windows.Forms.TabControl m_tabControlMain;
		private System.Windows.Forms.TabPage m_tabPageSearchResults;
		public System.Windows.Forms.ProgressBar m_searchProgressBar;
		private System.Windows.Forms.Button m_searchButton;
		public System.Windows.Forms.DataGrid m_dataGridSearchResults;
		private System.Windows.Forms.TabPage m_tabPageSearchCriteria;
		private System.Windows.Forms.Button m_deleteButton;
		private System.Windows.Forms.Button m_addButton;
		public System.Windows.Forms.DataGrid m_dataGridSearchCriteria;
		private System.Windows.Forms.TabPage m_tabPageGoing;
		public System.Windows.Forms.CheckBox m_calculateCheckBox;
		private System.Windows.Forms.Label m_minutesLabel2;
		public System.Windows.Forms.NumericUpDown m_maxAuctionNumericUpDown;
		private System.Windows.Forms.Label m_maxTimeLabel;
		private System.Windows.Forms.Label m_minutesLabel1;
		public System.Windows.Forms.NumericUpDown m_minAuctionNumericUpDown;
		private System.Windows.Forms.Label m_minTimeLabel;
		public System.Windows.Forms.DataGrid m_dataGridGGGResults;
		private System.Windows.Forms.MainMenu m_mainMenu;
		private System.Windows.Forms.ToolTip m_toolTip;
		private System.Windows.Forms.TabPage m_tabPageGlobal;
		public System.Windows.Forms.Button m_globalScreenButton;
		private System.Windows.Forms.Label m_percentLabel;
		public System.Windows.Forms.NumericUpDown m_fairMarketMinNumericUpDown;
		private System.Windows.Forms.Label m_minutesLabel;
		public System.Windows.Forms.NumericUpDown m_minGlobalTimeNumericUpDown;
		private System.Windows.Forms.Label m_fairMarketLabel;
		private System.Windows.Forms.Label m_minGlobalTimeLabel;
		public System.Windows.Forms.CheckBox m_notifyCheckBox;
		public System.Windows.Forms.DataGrid m_dataGridGlobalResults;
		public System.Windows.Forms.ProgressBar m_globalProgressBar;
		public System.Windows.Forms.Label m_currentCategoryLabel;
		private System.Windows.Forms.MenuItem m_globalMenuItem;
		public System.Windows.Forms.DataGrid m_dataGridMonitor;
		private System.Windows.Forms.Button m_snipeButton;
		public System.Windows.Forms.Button m_refreshButton;
		private System.Windows.Forms.Button m_deleteMonitorButton;
		private System.Windows.Forms.Button m_monitorSearchButton;
		private System.Windows.Forms.Button m_monitorGoingButton;
		private System.Windows.Forms.Button m_monitorGlobalButton;
		private System.Windows.Forms.Button m_cancelSnipeButton;
		private System.Windows.Forms.NotifyIcon m_notifyIcon;
		private System.Windows.Forms.MenuItem m_monitorMenuItem;
		private System.Windows.Forms.TabPage m_tabPageMonitor;
		private System.Windows.Forms.Button m_toggleButton;
		public System.Windows.Forms.CheckBox m_outbidCheckBox;
		public System.Windows.Forms.CheckBox m_autoRefreshCheckBox;
		public System.Windows.Forms.NumericUpDown m_refreshNumericUpDown;
		private System.Windows.Forms.Label m_minsLabel;
		private System.Windows.Forms.Label m_everyLabel;
		private System.Windows.Forms.MenuItem m_countryMenuItem;
		private System.Windows.Forms.MenuItem m_canadaMenuItem;
		private System.Windows.Forms.MenuItem m_ukMenuItem;
		private System.Windows.Forms.MenuItem m_usaMenuItem;
		private System.Windows.Forms.MenuItem m_australiaMenuItem;
		private System.Windows.Forms.CheckBox m_allCheckBox;
		private System.Windows.Forms.CheckBox m_deleteAllCheckBox;
		private System.Windows.Forms.CheckBox m_deleteAllMonitorCheckBox;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem m_importMenuItem;
		private System.Windows.Forms.TabPage m_tabPageBIN;
		private System.Windows.Forms.Label m_currentSearchLabel;
		public System.Windows.Forms.ProgressBar m_BINProgressBar;
		public System.Windows.Forms.CheckBox m_notifyBINCheckBox;
		private System.Windows.Forms.Button m_BINScreenButton;
		public System.Windows.Forms.Label m_currentBINLabel;
		private System.Windows.Forms.Label m_BINMinLabel;
		public System.Windows.Forms.NumericUpDown m_freqBINTimeNumericUpDown;
		private System.Windows.Forms.Label m_BINFreqLabel;
		private System.Windows.Forms.Button m_monitorBINButton;
		public System.Windows.Forms.DataGrid m_dataGridBINResults;
		private System.Windows.Forms.MenuItem m_BINMenuItem;
		public System.Windows.Forms.Label m_currentMonitorLabel;
		public System.Windows.Forms.ProgressBar m_monitorProgressBar;
		private System.Windows.Forms.Label m_searchMinLabel;
		public System.Windows.Forms.NumericUpDown m_freqSearchTimeNumericUpDown;
		private System.Windows.Forms.Label m_searchFreqLabel;
		public System.Windows.Forms.CheckBox m_notifySearchCheckBox;
		private System.Windows.Forms.MenuItem m_printMenuItem;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem m_settingsMenuItem;
		private System.Windows.Forms.TabPage m_tabPageBrowser;
		private System.Windows.Forms.ToolBar m_toolBar;
		private System.Windows.Forms.ToolBarButton m_toolBarButtonBack;
		private System.Windows.Forms.ToolBarButton m_toolBarButtonNext;
		private System.Windows.Forms.ToolBarButton m_toolBarButtonRefresh;
		private System.Windows.Forms.ToolBarButton m_toolBarButtonStop;
		private System.Windows.Forms.ToolBarButton m_toolBarButtonHome;
		private System.Windows.Forms.ToolBarButton m_toolBarSeparator1;
		private System.Windows.Forms.ToolBarButton m_toolBarButtonCompleted;
		private System.Windows.Forms.ToolBarButton m_toolBarButtonFroogle;
		private System.Windows.Forms.ToolBarButton m_toolBarButtonGoogle;
		private System.Windows.Forms.ToolBarButton m_toolBarButtonAmazon;
		private System.Windows.Forms.ToolBarButton m_toolBarButtonCNET;
		private System.Windows.Forms.ToolBarButton m_toolBarButtonYahooAuctions;
		private System.Windows.Forms.ToolBarButton m_toolBarSeparator2;
		private System.Windows.Forms.TextBox m_searchTextBox;
		private System.Windows.Forms.Label m_searchLabel;
		private AxSHDocVw.AxWebBrowser m_webBrowser;
		private System.Windows.Forms.ToolBarButton m_toolBarButtonImport;
		private System.Windows.Forms.MenuItem m_browserMenuItem;
		private System.Windows.Forms.Label m_importStatusLabel;
		public System.Windows.Forms.Label m_currentItemLabel;
		private System.Windows.Forms.ContextMenu m_contextMenu;
		private System.Windows.Forms.MenuItem m_increaseFontContextMenuItem;
		private System.Windows.Forms.MenuItem m_decreaseFontContextMenuItem;
		private System.Windows.Forms.ImageList m_imageList;
		private System.Windows.Forms.TabPage m_tabPageBids;
		private System.Windows.Forms.TabPage m_tabPageSaved;
		private System.Windows.Forms.MenuItem m_BidsMenuItem;
		private System.Windows.Forms.MenuItem m_SavedMenuItem;
		private System.Windows.Forms.Button m_saveButton;
		public System.Windows.Forms.Button m_deleteSavedButton;
		private System.Windows.Forms.CheckBox m_deleteAllSavedCheckBox;
		public System.Windows.Forms.Button m_editNoteButton;
		public System.Windows.Forms.DataGrid m_dataGridSaved;
		private System.Windows.Forms.Button m_selectGlobalCategoriesButton;
		private System.Windows.Forms.Button m_selectGGGCategoriesButton;
		private System.Windows.Forms.Button m_gggScreenButton;
		private System.Windows.Forms.Button m_selectBidsCategoriesButton;
		public System.Windows.Forms.CheckBox m_calculateBidsCheckBox;
		private System.Windows.Forms.Label m_bidsLabel2;
		public System.Windows.Forms.NumericUpDown m_maxBidsNumericUpDown;
		private System.Windows.Forms.Label m_maxBidsLabel;
		private System.Windows.Forms.Button m_bidsScreenButton;
		private System.Windows.Forms.Label m_bidsLabel1;
		public System.Windows.Forms.NumericUpDown m_minBidsNumericUpDown;
		private System.Windows.Forms.Label m_minBidsLabel;
		public System.Windows.Forms.DataGrid m_dataGridBidsResults;
		public System.Windows.Forms.ProgressBar m_GGGProgressBar;
		public System.Windows.Forms.Label m_currentBidsItemLabel;
		public System.Windows.Forms.ProgressBar m_bidsProgressBar;
		private System.Windows.Forms.Button m_monitorBidsButton;
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// One running flag per background task, paired with the Thread fields further down; all
		/// start false.
		/// </summary>
		bool m_bSearchRunning = false;
		bool m_bBINScreenRunning = false;
		bool m_bBidsRunning = false;
		bool m_bGGGRunning = false;
		bool m_bGlobalScreenRunning = false;
		bool m_bMonitorRefreshRunning = false;
		bool m_bStopThreadPending = false;
		bool m_bWebTransactionPending = false;
		/// <summary>
		/// Public so that objects holding this form can read or set whether a snipe is under way.
		/// </summary>
		public bool m_bSnipeInProgress = false;

		/// <summary>
		/// Helper objects, each constructed with this form, so they can reach its public controls
		/// and the public settings row.
		/// </summary>
		public eBaySearch m_theEbaySearch;
		public SettingsForm m_theSettingsForm;
		public SelectCategoryForm m_theSelectCategoryForm;
		public eBayBINScreener m_theBINScreener;
		public eBayBidsScreener m_theBidsScreener;
		public eBayGGGScreener m_theGGGScreener;
		public eBayGlobalScreener m_theGlobalScreener;
		public eBayMonitor m_theMonitor;
		public eBaySaved m_theSaved;
		public Country m_theCountry;
		public SnipeForm m_theSnipeForm;
		/// <summary>
		/// Registration component; the constructor calls Execution and Checklicense before it reads
		/// IsRegistered and DaysLeft, and SetTitleBarText reads the same two members.
		/// </summary>
		public AxSafeSerial m_axSafeSerial;
		/// <summary>
		/// Holds the whole settings file, but only the first row of the first table is used,
		/// exposed through m_drSettings.
		/// </summary>
		private DataSet m_dsSettings;
		public DataRow m_drSettings;
		string m_sCategory;
		/// <summary>
		/// Background thread handles; the constructor starts m_clockSyncThread, and Dispose calls a
		/// stop method for all seven of them.
		/// </summary>
		Thread m_searchThread = null;
		Thread m_BINScreenThread = null;
		Thread m_BidsThread = null;
		Thread m_GGGThread = null;
		Thread m_globalScreenThread = null;
		Thread m_monitorRefreshThread = null;
		Thread m_clockSyncThread = null;
		System.Threading.Timer m_autoRefreshTimer = null;
		string m_sHomeURL = "";
		bool m_bResizeColumn = false; // user has double-clicked on separator to resize column

		/// <summary>
		/// Startup runs in a fixed order, and any exception that reaches the outer catch ends the
		/// process after a message, so no partly built window stays open.
		/// </summary>
		public MainForm()
		{
			try
			{
		
				// The returned list includes this process, so a length above 1 means another
				// process with the same name already exists; Exit(0) ends this one before any
				// window is shown.
				Process [] runningAppsArray = Process.GetProcessesByName("BrilaVex");

				if (runningAppsArray.Length > 1)
				{
					MessageBox.Show("BrilaVex is already running.\nShut down BrilaVex first before restarting.", "BrilaVex", MessageBoxButtons.OK, MessageBoxIcon.Error);
					System.Environment.Exit(0);
				}

				// check for Internet connection before doing anything else
				try
				{
					// A name lookup serves as the connectivity test; on failure the user may still
					// continue without a connection.
					Dns.GetHostByName("www.ebay.com");
				}
				catch (Exception exInternet)
				{
					ExceptionLog("[Class=MainForm][Method=MainForm][ExceptionMessage=" + exInternet.Message + "]");
					DialogResult dr = MessageBox.Show("No Internet connection detected.\nDo you want to continue loading BrilaVex?", 
						"BrilaVex", MessageBoxButtons.YesNo, MessageBoxIcon.Error);

					if (dr == DialogResult.No)
					{
						System.Environment.Exit(0);
					}
				}

				// start registration helper minimized
				ProcessStartInfo psi = new ProcessStartInfo("register.exe");
				// The helper is not waited on; if register.exe cannot be started, Process.Start
				// throws into the outer catch and startup ends.
				psi.WindowStyle = ProcessWindowStyle.Minimized;
				Process.Start(psi);
				
				// The splash stays up through InitializeComponent, settings, grids and snipe
				// restore, and it is hidden before the update check and the registration calls.
				SplashForm theSplashForm = new SplashForm();
				theSplashForm.Show();
				InitializeComponent();

				// get user settings
				m_dsSettings = new DataSet();
				// ReadXml throws if the config file is missing, and Rows[0] throws if it holds no
				// rows; either case ends startup through the outer catch.
				m_dsSettings.ReadXml(Constants.FILE_CONFIG);
				m_drSettings = m_dsSettings.Tables[0].Rows[0];
				// Adds any columns missing from an older settings file before the helpers and
				// LoadSettings run.
				LoadNewSettings();

				// create helper classes - we must pass this object as a parameter
				// to that objects will have complete access to this main form class
				m_theSettingsForm = new SettingsForm(this);
				m_theSelectCategoryForm = new SelectCategoryForm(this);
				m_theEbaySearch = new eBaySearch(this);
				m_theBINScreener = new eBayBINScreener(this);
				m_theBidsScreener = new eBayBidsScreener(this);
				m_theGGGScreener = new eBayGGGScreener(this);
				m_theGlobalScreener = new eBayGlobalScreener(this);
				m_theMonitor = new eBayMonitor(this);
				m_theSaved = new eBaySaved(this);
				m_theSnipeForm = new SnipeForm(this);
		
				// Must stay after the helper construction, because LoadPendingSnipes reads
				// m_theMonitor's data set and calls m_theSnipeForm.
				LoadSettings();
				ConfigureDatagrids();
				LoadPendingSnipes();
				SetTitleBarText();
				SetTooltips();
				theSplashForm.Hide();
				CheckUpdates();

				// call methods in unmanaged registration code
				m_axSafeSerial.Execution();
				m_axSafeSerial.Checklicense();

				// check number of days left in trial if not registered
				if (m_axSafeSerial.IsRegistered() != Constants.CHECKSUM)
				{
					if (m_axSafeSerial.DaysLeft == 0)
					{
						MessageBox.Show("This is the last day you may run BrilaVex without registration.\n" +
							"After today, you must register to continue using BrilaVex.\n" +
							"Thank you for evaluating BrilaVex!", 
							"BrilaVex", 
							MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}

				// Each tab's control states are set once, after settings, grids and pending snipes
				// are in place.
				SetSearchScreenStates();
				SetSearchCriteriaScreenStates();
				SetBINScreenStates();
				SetBidsScreenStates();
				SetGGGScreenStates();
				SetGlobalScreenStates();
				SetMonitorScreenStates();
				SetSavedScreenStates();

				// start clock sync thread
				m_clockSyncThread = new Thread(new ThreadStart(m_theSnipeForm.DoClockSync));
				m_clockSyncThread.Start();

				m_sHomeURL = "http://www.ebay." + GetEbaySiteExtension();

				// navigate to eBay home page
				object urlFlags = 0;
				object urlEmpty = "";
				m_webBrowser.Navigate(m_sHomeURL, ref urlFlags, ref urlEmpty, ref urlEmpty, ref urlEmpty);
			}
			catch (Exception ex)
			{
				// Both the message and any inner message are logged before the user sees the
				// error.
				ExceptionLog("[Class=MainForm][Method=MainForm][ExceptionMessage=" + ex.Message + "]");
				if (ex.InnerException != null)
				{
					ExceptionLog("[Class=MainForm][Method=MainForm][InnerExceptionMessage=" + ex.InnerException.Message + "]");
				}
				// A half-built form can't run, so the start ends here.
				MessageBox.Show("BrilaVex could not start:\n" + ex.Message, "BrilaVex", MessageBoxButtons.OK, MessageBoxIcon.Error);
				System.Environment.Exit(0);
			}
		}
		
		/// <summary>
		/// Everything runs inside one try, so an exception at any step is logged and the remaining
		/// steps, including base.Dispose, are skipped.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					// these means all threads are going to be stopped here
					// user settings are saved so can't be modified while we are saving
					// thread function write to the settings file while running
					StopSearchThread();
					StopBINThread();
					StopBidsThread();
					StopGGGThread();
					StopGlobalThread();
					StopMonitorRefreshThread();
					StopClockSyncThread();

					// The pending-snipe file is built from scratch on each shutdown, with one
					// column for each value that LoadPendingSnipes passes back to SetSnipe.
					DataSet pendingSnipesDataSet = new DataSet();
					pendingSnipesDataSet.Tables.Add("PendingSnipes");
					pendingSnipesDataSet.Tables[0].Columns.Add(Constants.SNIPES_COLUMN_ITEMID);
					pendingSnipesDataSet.Tables[0].Columns.Add(Constants.SNIPES_COLUMN_SNIPEBID);
					pendingSnipesDataSet.Tables[0].Columns.Add(Constants.SNIPES_COLUMN_SECONDS);
					pendingSnipesDataSet.Tables[0].Columns.Add(Constants.SNIPES_COLUMN_USERNAME);
					pendingSnipesDataSet.Tables[0].Columns.Add(Constants.SNIPES_COLUMN_PASSWORD);
					pendingSnipesDataSet.Tables[0].Columns.Add(Constants.SNIPES_COLUMN_LDA);

					foreach (DataRow drMonitorSnipe in m_theMonitor.m_dsMonitor.Tables[Constants.DATASET_MONITOR].Rows)
					{
						// Outbid rows are cleared in place, so the later m_theMonitor.WriteXML
						// saves them without snipe data, and they are not written to the pending
						// file.
						if ((string)drMonitorSnipe[Constants.MONITOR_COLUMN_SNIPEINFO] == Constants.SNIPE_OUTBID)
						{
							// delete any outbid snipes
							drMonitorSnipe[Constants.MONITOR_COLUMN_SNIPEINFO] = "";
							drMonitorSnipe[Constants.MONITOR_COLUMN_SNIPEBID] = "";
						}
						else if ((string)drMonitorSnipe[Constants.MONITOR_COLUMN_SNIPEINFO] == Constants.SNIPE_PENDING)
						{
							// must make sure to restore all snipes to save dataset
							DataRow newRow = pendingSnipesDataSet.Tables[0].NewRow();
							string sItemID = (string)drMonitorSnipe[Constants.MONITOR_COLUMN_ITEMID];
							TimerInfo theTimerInfo = (TimerInfo)m_theSnipeForm.m_hashTimerInfo[sItemID];
							newRow[Constants.SNIPES_COLUMN_ITEMID] = sItemID;
							newRow[Constants.SNIPES_COLUMN_SNIPEBID] = theTimerInfo.m_theEbayItemInfo.m_sSnipeBid;
							newRow[Constants.SNIPES_COLUMN_SECONDS] = theTimerInfo.m_nSecondsBeforeAuctionEnd;
							newRow[Constants.SNIPES_COLUMN_USERNAME] = theTimerInfo.m_sUsername;
							// Only the password is encrypted; item ID, bid, seconds, user name and
							// LDA flag are written as plain text.
							newRow[Constants.SNIPES_COLUMN_PASSWORD] = ProtectPassword(theTimerInfo.m_sPassword);
							newRow[Constants.SNIPES_COLUMN_LDA] = theTimerInfo.m_bLDA;
							pendingSnipesDataSet.Tables[0].Rows.Add(newRow);
						}
					}
	
					// With no pending snipes, no file is written, so on the next start
					// LoadPendingSnipes finds nothing and does nothing.
					if (pendingSnipesDataSet.Tables[0].Rows.Count > 0)
					{
						// save pending snipes
						pendingSnipesDataSet.WriteXml(Constants.FILE_PENDINGSNIPES);
					}

					m_theSnipeForm.SnipeLog("[event=shutdown and exit]");
					ExceptionLog("[event=shutdown and exit]");

					// Settings and the search, monitor and saved data are written only after the
					// threads have been stopped.
					SaveSettings();
					m_theEbaySearch.WriteXML();
					m_theMonitor.WriteXML();
					m_theSaved.WriteXML();
							
					// The tray icon is hidden before the components are disposed.
					m_notifyIcon.Visible = false;

					if (components != null) 
					{
						components.Dispose();
					}
				}
				
				base.Dispose( disposing );
			} 
			catch (Exception ex)
			{
				ExceptionLog("[Class=MainForm][Method=Dispose][ExceptionMessage=" + ex.Message + "]");
			}
		}

		/// <summary>
		/// Runs once at startup, after the helpers exist. Each saved snipe is matched against every
		/// monitor row by item ID; a saved snipe whose item is no longer monitored is dropped,
		/// because the file is deleted afterwards.
		/// </summary>
		private void LoadPendingSnipes()
		{
			try
			{
				// load pending snipes settings from previous session
				if (File.Exists(Constants.FILE_PENDINGSNIPES))
				{
					DataSet pendingSnipesDataSet = new DataSet();
					// The file is written without a schema, so ReadXml brings every column back as
					// a string; that is why each value is cast to string and then parsed.
					pendingSnipesDataSet.ReadXml(Constants.FILE_PENDINGSNIPES);
			
					// iterate through each saved snipe
					foreach (DataRow drSavedSnipe in pendingSnipesDataSet.Tables[0].Rows)
					{
						// iterate through each monitored item until we find match
						foreach (DataRow drMonitorSnipe in m_theMonitor.m_dsMonitor.Tables[Constants.DATASET_MONITOR].Rows)
						{
							// If the item ID appears in several monitor rows, SetSnipe is called
							// for each of them.
							if ((string)drMonitorSnipe[Constants.MONITOR_COLUMN_ITEMID] == 
								(string)drSavedSnipe[Constants.SNIPES_COLUMN_ITEMID])
							{
								// once we found match, start timer
								m_theSnipeForm.SetSnipe(drMonitorSnipe,
									(string)drSavedSnipe[Constants.SNIPES_COLUMN_SNIPEBID],
									Convert.ToInt32((string)drSavedSnipe[Constants.SNIPES_COLUMN_SECONDS]),
									(string)drSavedSnipe[Constants.SNIPES_COLUMN_USERNAME],
									UnprotectPassword((string)drSavedSnipe[Constants.SNIPES_COLUMN_PASSWORD]),
									Convert.ToBoolean((string)drSavedSnipe[Constants.SNIPES_COLUMN_LDA]));
							}
						}
					}

					// delete file
					File.Delete(Constants.FILE_PENDINGSNIPES);
				}
			}
			catch (Exception ex)
			{
				ExceptionLog("[Class=MainForm][Method=LoadPendingSnipes][ExceptionMessage=" + ex.Message + "]");
			}
		}

		/// <summary>
		/// Encrypts the UTF-8 bytes with the Windows data protection API in CurrentUser scope, with
		/// no extra entropy, and returns Base64 text so it fits an XML column. Only the same
		/// Windows user can decrypt it. A null or empty password is returned unchanged.
		/// </summary>
		private static string ProtectPassword(string sPassword)
		{
			if (string.IsNullOrEmpty(sPassword))
			{
				return sPassword;
			}
			byte[] protectedBytes = ProtectedData.Protect(Encoding.UTF8.GetBytes(sPassword), null, DataProtectionScope.CurrentUser);
			return Convert.ToBase64String(protectedBytes);
		}

		/// <summary>
		/// Reverses ProtectPassword: Base64 decode, decrypt in CurrentUser scope, then UTF-8
		/// decode. When decoding or decryption fails, the stored text itself is returned, so
		/// SetSnipe receives it unchanged; null or empty input is returned as is.
		/// </summary>
		private static string UnprotectPassword(string sStored)
		{
			if (string.IsNullOrEmpty(sStored))
			{
				return sStored;
			}
			try
			{
				byte[] plainBytes = ProtectedData.Unprotect(Convert.FromBase64String(sStored), null, DataProtectionScope.CurrentUser);
				return Encoding.UTF8.GetString(plainBytes);
			}
			catch (FormatException)
			{
				// value written by an earlier version as plain text
				return sStored;
			}
			catch (CryptographicException)
			{
				// value written by an earlier version as plain text
				return sStored;
			}
		}

		/// <summary>
		/// Compares the installed version from HKLM\SOFTWARE\BrilaVex with a number fetched from
		/// the web. For example, a registry value of "12" and a remote value of "13" lead to the
		/// prompt. A missing value, an empty reply or non-numeric text skips the prompt or is
		/// logged, and startup continues.
		/// </summary>
		private void CheckUpdates()
		{
			try
			{
				RegistryKey OurKey = Registry.LocalMachine.OpenSubKey("SOFTWARE");
				RegistryKey brilavex = OurKey.OpenSubKey("BrilaVex");
				if (brilavex != null)
				{
					// A missing registry value makes sVersion null, and the Length check then
					// throws into the catch, so the update check is skipped.
					string sVersion = (string)brilavex.GetValue(Constants.REG_VERSION);
					if (sVersion.Length > 0)
					{
						int nCurrentVersion = Convert.ToInt32(sVersion);
						
						// get version.txt from web site
						
						string sNewVersion = DoWebRequest("http://www.vendor-site.example/version.txt", false);

						if (sNewVersion.Length > 0)
						{
							int nNewVersion = Convert.ToInt32(sNewVersion);

							if (nNewVersion > nCurrentVersion)
							{
								// get user permission to download new version to disk
								DialogResult dr = MessageBox.Show("A new version of BrilaVex is now available from the BrilaVex website!\nYou are recommended to download and install the new version.\nDo you want to start the download now?", 
									"New Version Available", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

								// On Yes, the download is handed to the shell and the process
								// exits at once, inside the constructor.
								if (dr == DialogResult.Yes)
								{
									Process.Start("www.vendor-site.example/brilavex.exe");
									System.Environment.Exit(0);
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionLog("[Class=MainForm][Method=CheckUpdates][ExceptionMessage=" + ex.Message + "]");
			}
		}

		/// <summary>
		/// Builds the title from m_theCountry's string form. For an unregistered copy, a DaysLeft
		/// above 1 is shown as a count (5 gives " - 5 days remaining in free trial"); any other
		/// value gets the fixed singular text.
		/// </summary>
		private void SetTitleBarText()
		{
			try
			{
				string title = "BrilaVex  (" + m_theCountry + ")";

				if (m_axSafeSerial.IsRegistered() != Constants.CHECKSUM)
				{
					// show how many days are left in the trial
					if (m_axSafeSerial.DaysLeft > 1)
					{
						title += " - " + m_axSafeSerial.DaysLeft + " days remaining in free trial";
					}
					else
					{
						title += " - 1 day remaining in free trial!";
					}
				}

				this.Text = title;
			}
			catch (Exception ex)
			{
				ExceptionLog("[Class=MainForm][Method=SetTitleBarText][ExceptionMessage=" + ex.Message + "]");
			}
		}

		/// <summary>
		/// Upgrades a settings row from an older file. Each block adds a column only when it is
		/// absent and then sets its default, so running it again changes nothing and keeps existing
		/// values. The columns are added without a type, so they hold strings, and each default is
		/// given as text.
		/// </summary>
		private void LoadNewSettings()
		{
			// Rebinds m_drSettings to the current data set's first row before checking columns.
			m_drSettings = m_dsSettings.Tables[0].Rows[0];

			if (m_drSettings.Table.Columns.Contains(Constants.CONFIG_COLUMN_BINRESULTS_BINPRICE) == false)
			{
				m_drSettings.Table.Columns.Add(Constants.CONFIG_COLUMN_BINRESULTS_BINPRICE);
				// A newly added column is null in the existing row until this assignment sets the
				// default.
				m_drSettings[Constants.CONFIG_COLUMN_BINRESULTS_BINPRICE] = "80";
			}

			if (m_drSettings.Table.Columns.Contains(Constants.CONFIG_FONTSIZE) == false)
			{
				m_drSettings.Table.Columns.Add(Constants.CONFIG_FONTSIZE);
				// The font size default is text and has to be parsed wherever it is used as a
				// number.
				m_drSettings[Constants.CONFIG_FONTSIZE] = "7.8";
			}
 
			// Defaults for the saved tab's column settings follow, one block per column.
			if (m_drSettings.Table.Columns.Contains(Constants.CONFIG_COLUMN_SAVED_TITLE) == false)
			{
				m_drSettings.Table.Columns.Add(Constants.CONFIG_COLUMN_SAVED_TITLE);
				m_drSettings[Constants.CONFIG_COLUMN_SAVED_TITLE] = "210";
			}

			if (m_drSettings.Table.Columns.Contains(Constants.CONFIG_COLUMN_SAVED_SNIPEBID) == false)
			{
				m_drSettings.Table.Columns.Add(Constants.CONFIG_COLUMN_SAVED_SNIPEBID);
				m_drSettings[Constants.CONFIG_COLUMN_SAVED_SNIPEBID] = "80";
			}
 
			if (m_drSettings.Table.Columns.Contains(Constants.CONFIG_COLUMN_SAVED_HIGHBID) == false)
			{
				m_drSettings.Table.Columns.Add(Constants.CONFIG_COLUMN_SAVED_HIGHBID);
				m_drSettings[Constants.CONFIG_COLUMN_SAVED_HIGHBID] = "80";
			}
 
			if (m_drSettings.Table.Columns.Contains(Constants.CONFIG_COLUMN_SAVED_NUMBIDS) == false)
			{
				m_drSettings.Table.Columns.Add(Constants.CONFIG_COLUMN_SAVED_NUMBIDS);
				m_drSettings[Constants.CONFIG_COLUMN_SAVED_NUMBIDS] = "40";
			}
 
			if (m_drSettings.Table.Columns.Contains(Constants.CONFIG_COLUMN_SAVED_SHIPPING) == false)
			{
				m_drSettings.Table.Columns.Add(Constants.CONFIG_COLUMN_SAVED_SHIPPING);
				m_drSettings[Constants.CONFIG_COLUMN_SAVED_SHIPPING] = "70";
			}
 
			if (m_drSettings.Table.Columns.Contains(Constants.CONFIG_COLUMN_SAVED_FAIRMARKET) == false)
			{
				m_drSettings.Table.Columns.Add(Constants.CONFIG_COLUMN_SAVED_FAIRMARKET);
				m_drSettings[Constants.CONFIG_COLUMN_SAVED_FAIRMARKET] = "80";
			}
 
			if (m_drSettings.Table.Columns.Contains(Constants.CONFIG_COLUMN_SAVED_PERCENTBELOW) == false)
			{
				m_drSettings.Table.Columns.Add(Constants.CONFIG_COLUMN_SAVED_PERCENTBELOW);
				m_drSettings[Constants.CONFIG_COLUMN_SAVED_PERCENTBELOW] = "55";
			}
 
			if (m_drSettings.Table.Columns.Contains(Constants.CONFIG_COLUMN_SAVED_NOTE) == false)
			{
				m_drSettings.Table.Columns.Add(Constants.CONFIG_COLUMN_SAVED_NOTE);
				m_drSettings[Constants.CONFIG_COLUMN_SAVED_NOTE] = "80";
			}
 
			// The bid screen defaults start with calculation off ("False") and a bid range of "0"
			// to "999", all stored as text.
			if (m_drSettings.Table.Columns.Contains(Constants.CONFIG_BIDS_CALCULATE) == false)
			{
				m_drSettings.Table.Columns.Add(Constants.CONFIG_BIDS_CALCULATE);
				m_drSettings[Constants.CONFIG_BIDS_CALCULATE] = "False";
			}
 
			if (m_drSettings.Table.Columns.Contains(Constants.CONFIG_BIDS_MINBIDS) == false)
			{
				m_drSettings.Table.Columns.Add(Constants.CONFIG_BIDS_MINBIDS);
				m_drSettings[Constants.CONFIG_BIDS_MINBIDS] = "0";
			}
 
			if (m_drSettings.Table.Columns.Contains(Constants.CONFIG_BIDS_MAXBIDS) == false)
			{
				m_drSettings.Table.Columns.Add(Constants.CONFIG_BIDS_MAXBIDS);
				m_drSettings[Constants.CONFIG_BIDS_MAXBIDS] = "999";
			}
 
			// Defaults for the bid results grid's column settings follow, in the same pattern.
			if (m_drSettings.Table.Columns.Contains(Constants.CONFIG_COLUMN_BIDSRESULTS_TITLE) == false)
			{
				m_drSettings.Table.Columns.Add(Constants.CONFIG_COLUMN_BIDSRESULTS_TITLE);
				m_drSettings[Constants.CONFIG_COLUMN_BIDSRESULTS_TITLE] = "385";
			}
 
			if (m_drSettings.Table.Columns.Contains(Constants.CONFIG_COLUMN_BIDSRESULTS_HIGHBID) == false)
			{
				m_drSettings.Table.Columns.Add(Constants.CONFIG_COLUMN_BIDSRESULTS_HIGHBID);
				m_drSettings[Constants.CONFIG_COLUMN_BIDSRESULTS_HIGHBID] = "80";
			}
 
			if (m_drSettings.Table.Columns.Contains(Constants.CONFIG_COLUMN_BIDSRESULTS_NUMBIDS) == false)
			{
				m_drSettings.Table.Columns.Add(Constants.CONFIG_COLUMN_BIDSRESULTS_NUMBIDS);
				m_drSettings[Constants.CONFIG_COLUMN_BIDSRESULTS_NUMBIDS] = "40";
			}
 
			if (m_drSettings.Table.Columns.Contains(Constants.CONFIG_COLUMN_BIDSRESULTS_FAIRMARKET) == false)
			{
				m_drSettings.Table.Columns.Add(Constants.CONFIG_COLUMN_BIDSRESULTS_FAIRMARKET);
				m_drSettings[Constants.CONFIG_COLUMN_BIDSRESULTS_FAIRMARKET] = "80";
			}
 
			if (m_drSettings.Table.Columns.Contains(Constants.CONFIG_COLUMN_BIDSRESULTS_PERCENTBELOW) == false)
			{
				m_drSettings.Table.Columns.Add(Constants.CONFIG_COLUMN_BIDSRESULTS_PERCENTBELOW);
				m_drSettings[Constants.CONFIG_COLUMN_BIDSRESULTS_PERCENTBELOW] = "55";
			}
 
			if (m_drSettings.Table.Columns.Contains(Constants.CONFIG_COLUMN_BIDSRESULTS_TIMELEFT) == false)
			{
				m_drSettings.Table.Columns.Add(Constants.CONFIG_COLUMN_BIDSRESULTS_TIMELEFT);
				m_drSettings[Constants.CONFIG_COLUMN_BIDSRESULTS_TIMELEFT] = "65";
			}
		}
	}
}
