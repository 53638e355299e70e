#region Using Statements

using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Security.Cryptography;

using System.Web;

using Microsoft.Win32;

#endregion

namespace BrilaVex
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Designer layout; handlers wired here must exist on the form, and controls stay inert
		/// until the form enables them.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
			this.m_mainMenu = new System.Windows.Forms.MainMenu();
			this.m_fileMenuItem = new System.Windows.Forms.MenuItem();
			this.m_importMenuItem = new System.Windows.Forms.MenuItem();
			this.m_printMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.m_exitMenuItem = new System.Windows.Forms.MenuItem();
			this.m_viewMenuItem = new System.Windows.Forms.MenuItem();
			this.m_monitorMenuItem = new System.Windows.Forms.MenuItem();
			this.m_searchResultsMenuItem = new System.Windows.Forms.MenuItem();
			this.m_searchCriteriaMenuItem = new System.Windows.Forms.MenuItem();
			this.m_BINMenuItem = new System.Windows.Forms.MenuItem();
			this.m_BidsMenuItem = new System.Windows.Forms.MenuItem();
			this.m_goingGoneMenuItem = new System.Windows.Forms.MenuItem();
			this.m_globalMenuItem = new System.Windows.Forms.MenuItem();
			this.m_SavedMenuItem = new System.Windows.Forms.MenuItem();
			this.m_browserMenuItem = new System.Windows.Forms.MenuItem();
			this.m_toolsMenuItem = new System.Windows.Forms.MenuItem();
			this.m_countryMenuItem = new System.Windows.Forms.MenuItem();
			this.m_australiaMenuItem = new System.Windows.Forms.MenuItem();
			this.m_canadaMenuItem = new System.Windows.Forms.MenuItem();
			this.m_ukMenuItem = new System.Windows.Forms.MenuItem();
			this.m_usaMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.m_settingsMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.m_registerMenuItem = new System.Windows.Forms.MenuItem();
			this.m_helpMenuItem = new System.Windows.Forms.MenuItem();
			this.m_helpContentsMenuItem = new System.Windows.Forms.MenuItem();
			this.m_aboutMenuItem = new System.Windows.Forms.MenuItem();
			this.m_tabControlMain = new System.Windows.Forms.TabControl();
			this.m_contextMenu = new System.Windows.Forms.ContextMenu();
			this.m_increaseFontContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_decreaseFontContextMenuItem = new System.Windows.Forms.MenuItem();
			this.m_tabPageMonitor = new System.Windows.Forms.TabPage();
			this.m_saveButton = new System.Windows.Forms.Button();
			this.m_axSafeSerial = new Axsase.AxSafeSerial();
			this.m_currentMonitorLabel = new System.Windows.Forms.Label();
			this.m_monitorProgressBar = new System.Windows.Forms.ProgressBar();
			this.m_deleteAllMonitorCheckBox = new System.Windows.Forms.CheckBox();
			this.m_minsLabel = new System.Windows.Forms.Label();
			this.m_refreshNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_autoRefreshCheckBox = new System.Windows.Forms.CheckBox();
			this.m_outbidCheckBox = new System.Windows.Forms.CheckBox();
			this.m_everyLabel = new System.Windows.Forms.Label();
			this.m_cancelSnipeButton = new System.Windows.Forms.Button();
			this.m_deleteMonitorButton = new System.Windows.Forms.Button();
			this.m_snipeButton = new System.Windows.Forms.Button();
			this.m_refreshButton = new System.Windows.Forms.Button();
			this.m_dataGridMonitor = new System.Windows.Forms.DataGrid();
			this.m_tabPageSearchResults = new System.Windows.Forms.TabPage();
			this.m_searchMinLabel = new System.Windows.Forms.Label();
			this.m_freqSearchTimeNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_searchFreqLabel = new System.Windows.Forms.Label();
			this.m_notifySearchCheckBox = new System.Windows.Forms.CheckBox();
			this.m_monitorSearchButton = new System.Windows.Forms.Button();
			this.m_currentSearchLabel = new System.Windows.Forms.Label();
			this.m_searchProgressBar = new System.Windows.Forms.ProgressBar();
			this.m_searchButton = new System.Windows.Forms.Button();
			this.m_dataGridSearchResults = new System.Windows.Forms.DataGrid();
			this.m_tabPageSearchCriteria = new System.Windows.Forms.TabPage();
			this.m_deleteAllCheckBox = new System.Windows.Forms.CheckBox();
			this.m_allCheckBox = new System.Windows.Forms.CheckBox();
			this.m_toggleButton = new System.Windows.Forms.Button();
			this.m_deleteButton = new System.Windows.Forms.Button();
			this.m_addButton = new System.Windows.Forms.Button();
			this.m_dataGridSearchCriteria = new System.Windows.Forms.DataGrid();
			this.m_tabPageBIN = new System.Windows.Forms.TabPage();
			this.m_BINMinLabel = new System.Windows.Forms.Label();
			this.m_freqBINTimeNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_BINFreqLabel = new System.Windows.Forms.Label();
			this.m_dataGridBINResults = new System.Windows.Forms.DataGrid();
			this.m_currentBINLabel = new System.Windows.Forms.Label();
			this.m_BINProgressBar = new System.Windows.Forms.ProgressBar();
			this.m_notifyBINCheckBox = new System.Windows.Forms.CheckBox();
			this.m_monitorBINButton = new System.Windows.Forms.Button();
			this.m_BINScreenButton = new System.Windows.Forms.Button();
			this.m_tabPageBids = new System.Windows.Forms.TabPage();
			this.m_selectBidsCategoriesButton = new System.Windows.Forms.Button();
			this.m_currentBidsItemLabel = new System.Windows.Forms.Label();
			this.m_monitorBidsButton = new System.Windows.Forms.Button();
			this.m_calculateBidsCheckBox = new System.Windows.Forms.CheckBox();
			this.m_bidsLabel2 = new System.Windows.Forms.Label();
			this.m_maxBidsNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_maxBidsLabel = new System.Windows.Forms.Label();
			this.m_bidsProgressBar = new System.Windows.Forms.ProgressBar();
			this.m_bidsScreenButton = new System.Windows.Forms.Button();
			this.m_bidsLabel1 = new System.Windows.Forms.Label();
			this.m_minBidsNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_minBidsLabel = new System.Windows.Forms.Label();
			this.m_dataGridBidsResults = new System.Windows.Forms.DataGrid();
			this.m_tabPageGoing = new System.Windows.Forms.TabPage();
			this.m_selectGGGCategoriesButton = new System.Windows.Forms.Button();
			this.m_currentItemLabel = new System.Windows.Forms.Label();
			this.m_monitorGoingButton = new System.Windows.Forms.Button();
			this.m_calculateCheckBox = new System.Windows.Forms.CheckBox();
			this.m_minutesLabel2 = new System.Windows.Forms.Label();
			this.m_maxAuctionNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_maxTimeLabel = new System.Windows.Forms.Label();
			this.m_GGGProgressBar = new System.Windows.Forms.ProgressBar();
			this.m_gggScreenButton = new System.Windows.Forms.Button();
			this.m_minutesLabel1 = new System.Windows.Forms.Label();
			this.m_minAuctionNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_minTimeLabel = new System.Windows.Forms.Label();
			this.m_dataGridGGGResults = new System.Windows.Forms.DataGrid();
			this.m_tabPageGlobal = new System.Windows.Forms.TabPage();
			this.m_selectGlobalCategoriesButton = new System.Windows.Forms.Button();
			this.m_monitorGlobalButton = new System.Windows.Forms.Button();
			this.m_currentCategoryLabel = new System.Windows.Forms.Label();
			this.m_globalProgressBar = new System.Windows.Forms.ProgressBar();
			this.m_notifyCheckBox = new System.Windows.Forms.CheckBox();
			this.m_globalScreenButton = new System.Windows.Forms.Button();
			this.m_percentLabel = new System.Windows.Forms.Label();
			this.m_fairMarketMinNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_minutesLabel = new System.Windows.Forms.Label();
			this.m_minGlobalTimeNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_fairMarketLabel = new System.Windows.Forms.Label();
			this.m_minGlobalTimeLabel = new System.Windows.Forms.Label();
			this.m_dataGridGlobalResults = new System.Windows.Forms.DataGrid();
			this.m_tabPageSaved = new System.Windows.Forms.TabPage();
			this.m_editNoteButton = new System.Windows.Forms.Button();
			this.m_deleteAllSavedCheckBox = new System.Windows.Forms.CheckBox();
			this.m_deleteSavedButton = new System.Windows.Forms.Button();
			this.m_dataGridSaved = new System.Windows.Forms.DataGrid();
			this.m_tabPageBrowser = new System.Windows.Forms.TabPage();
			this.m_importStatusLabel = new System.Windows.Forms.Label();
			this.m_searchTextBox = new System.Windows.Forms.TextBox();
			this.m_searchLabel = new System.Windows.Forms.Label();
			this.m_webBrowser = new AxSHDocVw.AxWebBrowser();
			this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.m_notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.m_imageList = new System.Windows.Forms.ImageList(this.components);
			this.m_toolBar = new System.Windows.Forms.ToolBar();
			this.m_toolBarButtonBack = new System.Windows.Forms.ToolBarButton();
			this.m_toolBarButtonNext = new System.Windows.Forms.ToolBarButton();
			this.m_toolBarButtonRefresh = new System.Windows.Forms.ToolBarButton();
			this.m_toolBarButtonStop = new System.Windows.Forms.ToolBarButton();
			this.m_toolBarButtonHome = new System.Windows.Forms.ToolBarButton();
			this.m_toolBarSeparator1 = new System.Windows.Forms.ToolBarButton();
			this.m_toolBarButtonCompleted = new System.Windows.Forms.ToolBarButton();
			this.m_toolBarButtonFroogle = new System.Windows.Forms.ToolBarButton();
			this.m_toolBarButtonGoogle = new System.Windows.Forms.ToolBarButton();
			this.m_toolBarButtonAmazon = new System.Windows.Forms.ToolBarButton();
			this.m_toolBarButtonCNET = new System.Windows.Forms.ToolBarButton();
			this.m_toolBarButtonYahooAuctions = new System.Windows.Forms.ToolBarButton();
			this.m_toolBarSeparator2 = new System.Windows.Forms.ToolBarButton();
			this.m_toolBarButtonImport = new System.Windows.Forms.ToolBarButton();
			this.m_tabControlMain.SuspendLayout();
			this.m_tabPageMonitor.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_axSafeSerial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_refreshNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_dataGridMonitor)).BeginInit();
			this.m_tabPageSearchResults.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_freqSearchTimeNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_dataGridSearchResults)).BeginInit();
			this.m_tabPageSearchCriteria.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_dataGridSearchCriteria)).BeginInit();
			this.m_tabPageBIN.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_freqBINTimeNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_dataGridBINResults)).BeginInit();
			this.m_tabPageBids.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_maxBidsNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_minBidsNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_dataGridBidsResults)).BeginInit();
			this.m_tabPageGoing.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_maxAuctionNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_minAuctionNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_dataGridGGGResults)).BeginInit();
			this.m_tabPageGlobal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_fairMarketMinNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_minGlobalTimeNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_dataGridGlobalResults)).BeginInit();
			this.m_tabPageSaved.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_dataGridSaved)).BeginInit();
			this.m_tabPageBrowser.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_webBrowser)).BeginInit();
			this.SuspendLayout();
			// 
			// m_mainMenu
			// 
			this.m_mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.m_fileMenuItem,
																					   this.m_viewMenuItem,
																					   this.m_toolsMenuItem,
																					   this.m_helpMenuItem});
			// 
			// m_fileMenuItem
			// 
			this.m_fileMenuItem.Index = 0;
			this.m_fileMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.m_importMenuItem,
																							this.m_printMenuItem,
																							this.menuItem3,
																							this.m_exitMenuItem});
			this.m_fileMenuItem.Text = "&File";
			// 
			// m_importMenuItem
			// 
			this.m_importMenuItem.Index = 0;
			this.m_importMenuItem.Text = "&Import Auctions";
			this.m_importMenuItem.Click += new System.EventHandler(this.m_importMenuItem_Click);
			// 
			// m_printMenuItem
			// 
			this.m_printMenuItem.Index = 1;
			this.m_printMenuItem.Text = "&Print Table";
			this.m_printMenuItem.Click += new System.EventHandler(this.m_printMenuItem_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 2;
			this.menuItem3.Text = "-";
			// 
			// m_exitMenuItem
			// 
			this.m_exitMenuItem.Index = 3;
			this.m_exitMenuItem.Text = "E&xit";
			this.m_exitMenuItem.Click += new System.EventHandler(this.m_exitMenuItem_Click);
			// 
			// m_viewMenuItem
			// 
			this.m_viewMenuItem.Index = 1;
			this.m_viewMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.m_monitorMenuItem,
																							this.m_searchResultsMenuItem,
																							this.m_searchCriteriaMenuItem,
																							this.m_BINMenuItem,
																							this.m_BidsMenuItem,
																							this.m_goingGoneMenuItem,
																							this.m_globalMenuItem,
																							this.m_SavedMenuItem,
																							this.m_browserMenuItem});
			this.m_viewMenuItem.Text = "&View";
			// 
			// m_monitorMenuItem
			// 
			this.m_monitorMenuItem.Index = 0;
			this.m_monitorMenuItem.Text = "&Monitor/Snipe";
			this.m_monitorMenuItem.Click += new System.EventHandler(this.m_monitorMenuItem_Click);
			// 
			// m_searchResultsMenuItem
			// 
			this.m_searchResultsMenuItem.Index = 1;
			this.m_searchResultsMenuItem.Text = "&Search";
			this.m_searchResultsMenuItem.Click += new System.EventHandler(this.m_searchResultsMenuItem_Click);
			// 
			// m_searchCriteriaMenuItem
			// 
			this.m_searchCriteriaMenuItem.Index = 2;
			this.m_searchCriteriaMenuItem.Text = "Search &Criteria";
			this.m_searchCriteriaMenuItem.Click += new System.EventHandler(this.m_searchCriteriaMenuItem_Click);
			// 
			// m_BINMenuItem
			// 
			this.m_BINMenuItem.Index = 3;
			this.m_BINMenuItem.Text = "&Buy-It-Now Screener";
			this.m_BINMenuItem.Click += new System.EventHandler(this.m_BINMenuItem_Click);
			// 
			// m_BidsMenuItem
			// 
			this.m_BidsMenuItem.Index = 4;
			this.m_BidsMenuItem.Text = "Bi&ds Screener";
			this.m_BidsMenuItem.Click += new System.EventHandler(this.m_BidsMenuItem_Click);
			// 
			// m_goingGoneMenuItem
			// 
			this.m_goingGoneMenuItem.Index = 5;
			this.m_goingGoneMenuItem.Text = "&Going, Going, Gone Screener";
			this.m_goingGoneMenuItem.Click += new System.EventHandler(this.m_goingGoneMenuItem_Click);
			// 
			// m_globalMenuItem
			// 
			this.m_globalMenuItem.Index = 6;
			this.m_globalMenuItem.Text = "Glo&bal Screener";
			this.m_globalMenuItem.Click += new System.EventHandler(this.m_globalMenuItem_Click);
			// 
			// m_SavedMenuItem
			// 
			this.m_SavedMenuItem.Index = 7;
			this.m_SavedMenuItem.Text = "Sa&ved Items";
			this.m_SavedMenuItem.Click += new System.EventHandler(this.m_SavedMenuItem_Click);
			// 
			// m_browserMenuItem
			// 
			this.m_browserMenuItem.Index = 8;
			this.m_browserMenuItem.Text = "Com&parison Shopping";
			this.m_browserMenuItem.Click += new System.EventHandler(this.m_browserMenuItem_Click);
			// 
			// m_toolsMenuItem
			// 
			this.m_toolsMenuItem.Index = 2;
			this.m_toolsMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.m_countryMenuItem,
																							 this.menuItem4,
																							 this.m_settingsMenuItem,
																							 this.menuItem2,
																							 this.m_registerMenuItem});
			this.m_toolsMenuItem.Text = "&Tools";
			// 
			// m_countryMenuItem
			// 
			this.m_countryMenuItem.Index = 0;
			this.m_countryMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							  this.m_australiaMenuItem,
																							  this.m_canadaMenuItem,
																							  this.m_ukMenuItem,
																							  this.m_usaMenuItem});
			this.m_countryMenuItem.Text = "&Country";
			// 
			// m_australiaMenuItem
			// 
			this.m_australiaMenuItem.Index = 0;
			this.m_australiaMenuItem.Text = "&Australia";
			this.m_australiaMenuItem.Click += new System.EventHandler(this.m_australiaMenuItem_Click);
			// 
			// m_canadaMenuItem
			// 
			this.m_canadaMenuItem.Index = 1;
			this.m_canadaMenuItem.Text = "&Canada";
			this.m_canadaMenuItem.Click += new System.EventHandler(this.m_canadaMenuItem_Click);
			// 
			// m_ukMenuItem
			// 
			this.m_ukMenuItem.Index = 2;
			this.m_ukMenuItem.Text = "United &Kingdom";
			this.m_ukMenuItem.Click += new System.EventHandler(this.m_ukMenuItem_Click);
			// 
			// m_usaMenuItem
			// 
			this.m_usaMenuItem.Index = 3;
			this.m_usaMenuItem.Text = "&USA";
			this.m_usaMenuItem.Click += new System.EventHandler(this.m_usaMenuItem_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 1;
			this.menuItem4.Text = "-";
			// 
			// m_settingsMenuItem
			// 
			this.m_settingsMenuItem.Index = 2;
			this.m_settingsMenuItem.Text = "&Settings...";
			this.m_settingsMenuItem.Click += new System.EventHandler(this.m_settingsMenuItem_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 3;
			this.menuItem2.Text = "-";
			// 
			// m_registerMenuItem
			// 
			this.m_registerMenuItem.Index = 4;
			this.m_registerMenuItem.Text = "&Register...";
			this.m_registerMenuItem.Click += new System.EventHandler(this.m_registerMenuItem_Click);
			// 
			// m_helpMenuItem
			// 
			this.m_helpMenuItem.Index = 3;
			this.m_helpMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.m_helpContentsMenuItem,
																						   this.m_aboutMenuItem});
			this.m_helpMenuItem.Text = "&Help";
			// 
			// m_helpContentsMenuItem
			// 
			this.m_helpContentsMenuItem.Index = 0;
			this.m_helpContentsMenuItem.Text = "Help &Contents...";
			this.m_helpContentsMenuItem.Click += new System.EventHandler(this.m_helpContentsMenuItem_Click);
			// 
			// m_aboutMenuItem
			// 
			this.m_aboutMenuItem.Index = 1;
			this.m_aboutMenuItem.Text = "&About BrilaVex...";
			this.m_aboutMenuItem.Click += new System.EventHandler(this.m_aboutMenuItem_Click);
			// 
			// m_tabControlMain
			// 
			this.m_tabControlMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.m_tabControlMain.ContextMenu = this.m_contextMenu;
			this.m_tabControlMain.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this.m_tabPageMonitor,
																							this.m_tabPageSearchResults,
																							this.m_tabPageSearchCriteria,
																							this.m_tabPageBIN,
																							this.m_tabPageBids,
																							this.m_tabPageGoing,
																							this.m_tabPageGlobal,
																							this.m_tabPageSaved,
																							this.m_tabPageBrowser});
			this.m_tabControlMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_tabControlMain.Location = new System.Drawing.Point(8, 64);
			this.m_tabControlMain.Name = "m_tabControlMain";
			this.m_tabControlMain.SelectedIndex = 0;
			this.m_tabControlMain.Size = new System.Drawing.Size(776, 464);
			this.m_tabControlMain.TabIndex = 3;
			this.m_tabControlMain.SelectedIndexChanged += new System.EventHandler(this.m_tabControlMain_SelectedIndexChanged);
			// 
			// m_contextMenu
			// 
			this.m_contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.m_increaseFontContextMenuItem,
																						   this.m_decreaseFontContextMenuItem});
			// 
			// m_increaseFontContextMenuItem
			// 
			this.m_increaseFontContextMenuItem.Index = 0;
			this.m_increaseFontContextMenuItem.Text = "Increase Font";
			this.m_increaseFontContextMenuItem.Click += new System.EventHandler(this.m_increaseFontContextMenuItem_Click);
			// 
			// m_decreaseFontContextMenuItem
			// 
			this.m_decreaseFontContextMenuItem.Index = 1;
			this.m_decreaseFontContextMenuItem.Text = "Decrease Font";
			this.m_decreaseFontContextMenuItem.Click += new System.EventHandler(this.m_decreaseFontContextMenuItem_Click);
			// 
			// m_tabPageMonitor
			// 
			this.m_tabPageMonitor.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.m_saveButton,
																						   this.m_axSafeSerial,
																						   this.m_currentMonitorLabel,
																						   this.m_monitorProgressBar,
																						   this.m_deleteAllMonitorCheckBox,
																						   this.m_minsLabel,
																						   this.m_refreshNumericUpDown,
																						   this.m_autoRefreshCheckBox,
																						   this.m_outbidCheckBox,
																						   this.m_everyLabel,
																						   this.m_cancelSnipeButton,
																						   this.m_deleteMonitorButton,
																						   this.m_snipeButton,
																						   this.m_refreshButton,
																						   this.m_dataGridMonitor});
			this.m_tabPageMonitor.Location = new System.Drawing.Point(4, 25);
			this.m_tabPageMonitor.Name = "m_tabPageMonitor";
			this.m_tabPageMonitor.Size = new System.Drawing.Size(768, 435);
			this.m_tabPageMonitor.TabIndex = 4;
			this.m_tabPageMonitor.Text = "Monitor/Snipe";
			// 
			// m_saveButton
			// 
			this.m_saveButton.Enabled = false;
			this.m_saveButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_saveButton.Location = new System.Drawing.Point(384, 40);
			this.m_saveButton.Name = "m_saveButton";
			this.m_saveButton.Size = new System.Drawing.Size(120, 23);
			this.m_saveButton.TabIndex = 6;
			this.m_saveButton.Text = "Copy to Saved";
			this.m_toolTip.SetToolTip(this.m_saveButton, "Click to copy the selected auctions to the Saved List");
			this.m_saveButton.Click += new System.EventHandler(this.m_saveButton_Click);
			// 
			// m_axSafeSerial
			// 
			this.m_axSafeSerial.ContainingControl = this;
			this.m_axSafeSerial.Enabled = true;
			this.m_axSafeSerial.Location = new System.Drawing.Point(696, 24);
			this.m_axSafeSerial.Name = "m_axSafeSerial";
			this.m_axSafeSerial.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("m_axSafeSerial.OcxState")));
			this.m_axSafeSerial.Size = new System.Drawing.Size(50, 50);
			this.m_axSafeSerial.TabIndex = 20;
			this.m_axSafeSerial.OnMaxExecsDone += new System.EventHandler(this.m_axSafeSerial_OnMaxExecsDone);
			this.m_axSafeSerial.OnTimeExpired += new System.EventHandler(this.m_axSafeSerial_OnTimeExpired);
			this.m_axSafeSerial.OnTerminate += new System.EventHandler(this.m_axSafeSerial_OnTerminate);
			// 
			// m_currentMonitorLabel
			// 
			this.m_currentMonitorLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_currentMonitorLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_currentMonitorLabel.Location = new System.Drawing.Point(8, 416);
			this.m_currentMonitorLabel.Name = "m_currentMonitorLabel";
			this.m_currentMonitorLabel.Size = new System.Drawing.Size(360, 16);
			this.m_currentMonitorLabel.TabIndex = 18;
			this.m_currentMonitorLabel.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// m_monitorProgressBar
			// 
			this.m_monitorProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_monitorProgressBar.Location = new System.Drawing.Point(376, 416);
			this.m_monitorProgressBar.Name = "m_monitorProgressBar";
			this.m_monitorProgressBar.Size = new System.Drawing.Size(384, 16);
			this.m_monitorProgressBar.Step = 1;
			this.m_monitorProgressBar.TabIndex = 19;
			this.m_toolTip.SetToolTip(this.m_monitorProgressBar, "Displays activity of the Monitor Refresh");
			// 
			// m_deleteAllMonitorCheckBox
			// 
			this.m_deleteAllMonitorCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_deleteAllMonitorCheckBox.Location = new System.Drawing.Point(384, 8);
			this.m_deleteAllMonitorCheckBox.Name = "m_deleteAllMonitorCheckBox";
			this.m_deleteAllMonitorCheckBox.Size = new System.Drawing.Size(96, 24);
			this.m_deleteAllMonitorCheckBox.TabIndex = 5;
			this.m_deleteAllMonitorCheckBox.Text = "Delete All?";
			this.m_toolTip.SetToolTip(this.m_deleteAllMonitorCheckBox, "Check to delete all auctions from the Monitor List");
			// 
			// m_minsLabel
			// 
			this.m_minsLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_minsLabel.Location = new System.Drawing.Point(720, 8);
			this.m_minsLabel.Name = "m_minsLabel";
			this.m_minsLabel.Size = new System.Drawing.Size(48, 23);
			this.m_minsLabel.TabIndex = 10;
			this.m_minsLabel.Text = "minutes";
			this.m_minsLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// m_refreshNumericUpDown
			// 
			this.m_refreshNumericUpDown.Enabled = false;
			this.m_refreshNumericUpDown.Location = new System.Drawing.Point(680, 8);
			this.m_refreshNumericUpDown.Maximum = new System.Decimal(new int[] {
																				   60,
																				   0,
																				   0,
																				   0});
			this.m_refreshNumericUpDown.Minimum = new System.Decimal(new int[] {
																				   1,
																				   0,
																				   0,
																				   0});
			this.m_refreshNumericUpDown.Name = "m_refreshNumericUpDown";
			this.m_refreshNumericUpDown.Size = new System.Drawing.Size(40, 22);
			this.m_refreshNumericUpDown.TabIndex = 9;
			this.m_refreshNumericUpDown.Value = new System.Decimal(new int[] {
																				 10,
																				 0,
																				 0,
																				 0});
			this.m_refreshNumericUpDown.ValueChanged += new System.EventHandler(this.m_refreshNumericUpDown_ValueChanged);
			// 
			// m_autoRefreshCheckBox
			// 
			this.m_autoRefreshCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_autoRefreshCheckBox.Location = new System.Drawing.Point(528, 8);
			this.m_autoRefreshCheckBox.Name = "m_autoRefreshCheckBox";
			this.m_autoRefreshCheckBox.Size = new System.Drawing.Size(112, 24);
			this.m_autoRefreshCheckBox.TabIndex = 7;
			this.m_autoRefreshCheckBox.Text = "Auto Refresh?";
			this.m_toolTip.SetToolTip(this.m_autoRefreshCheckBox, "Check to enable Auto-Refresh of the Monitor List auctions");
			this.m_autoRefreshCheckBox.CheckedChanged += new System.EventHandler(this.m_autoRefreshCheckBox_CheckedChanged);
			// 
			// m_outbidCheckBox
			// 
			this.m_outbidCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_outbidCheckBox.Location = new System.Drawing.Point(528, 40);
			this.m_outbidCheckBox.Name = "m_outbidCheckBox";
			this.m_outbidCheckBox.Size = new System.Drawing.Size(192, 24);
			this.m_outbidCheckBox.TabIndex = 11;
			this.m_outbidCheckBox.Text = "Notify if any snipe is outbid?";
			this.m_toolTip.SetToolTip(this.m_outbidCheckBox, "Check to enable E-Mail notifications whenever your snipes are outbid");
			this.m_outbidCheckBox.CheckedChanged += new System.EventHandler(this.m_outbidCheckBox_CheckedChanged);
			// 
			// m_everyLabel
			// 
			this.m_everyLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_everyLabel.Location = new System.Drawing.Point(640, 8);
			this.m_everyLabel.Name = "m_everyLabel";
			this.m_everyLabel.Size = new System.Drawing.Size(40, 23);
			this.m_everyLabel.TabIndex = 8;
			this.m_everyLabel.Text = "every";
			this.m_everyLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// m_cancelSnipeButton
			// 
			this.m_cancelSnipeButton.Enabled = false;
			this.m_cancelSnipeButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_cancelSnipeButton.Location = new System.Drawing.Point(200, 40);
			this.m_cancelSnipeButton.Name = "m_cancelSnipeButton";
			this.m_cancelSnipeButton.Size = new System.Drawing.Size(168, 23);
			this.m_cancelSnipeButton.TabIndex = 4;
			this.m_cancelSnipeButton.Text = "Cancel Snipe";
			this.m_toolTip.SetToolTip(this.m_cancelSnipeButton, "Click to cancel the snipe bid for the selected auction");
			this.m_cancelSnipeButton.Click += new System.EventHandler(this.m_cancelSnipeButton_Click);
			// 
			// m_deleteMonitorButton
			// 
			this.m_deleteMonitorButton.Enabled = false;
			this.m_deleteMonitorButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_deleteMonitorButton.Location = new System.Drawing.Point(200, 8);
			this.m_deleteMonitorButton.Name = "m_deleteMonitorButton";
			this.m_deleteMonitorButton.Size = new System.Drawing.Size(168, 23);
			this.m_deleteMonitorButton.TabIndex = 3;
			this.m_deleteMonitorButton.Text = "Delete From List";
			this.m_toolTip.SetToolTip(this.m_deleteMonitorButton, "Click to delete the selected auction from the Monitor list");
			this.m_deleteMonitorButton.Click += new System.EventHandler(this.m_deleteMonitorButton_Click);
			// 
			// m_snipeButton
			// 
			this.m_snipeButton.Enabled = false;
			this.m_snipeButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_snipeButton.Location = new System.Drawing.Point(16, 40);
			this.m_snipeButton.Name = "m_snipeButton";
			this.m_snipeButton.Size = new System.Drawing.Size(168, 23);
			this.m_snipeButton.TabIndex = 2;
			this.m_snipeButton.Text = "Set Snipe Bid...";
			this.m_toolTip.SetToolTip(this.m_snipeButton, "Click to configure a snipe bid for the selected auction");
			this.m_snipeButton.Click += new System.EventHandler(this.m_snipeButton_Click);
			// 
			// m_refreshButton
			// 
			this.m_refreshButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_refreshButton.Location = new System.Drawing.Point(16, 8);
			this.m_refreshButton.Name = "m_refreshButton";
			this.m_refreshButton.Size = new System.Drawing.Size(168, 23);
			this.m_refreshButton.TabIndex = 1;
			this.m_refreshButton.Text = "Refresh Now!";
			this.m_toolTip.SetToolTip(this.m_refreshButton, "Refreshes the Monitor List auctions");
			this.m_refreshButton.Click += new System.EventHandler(this.m_refreshButton_Click);
			// 
			// m_dataGridMonitor
			// 
			this.m_dataGridMonitor.AllowSorting = false;
			this.m_dataGridMonitor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.m_dataGridMonitor.CaptionText = "Monitor/Snipe List (Double-click an item to View Auction and Comparison Shop)";
			this.m_dataGridMonitor.ContextMenu = this.m_contextMenu;
			this.m_dataGridMonitor.DataMember = "";
			this.m_dataGridMonitor.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.m_dataGridMonitor.Location = new System.Drawing.Point(16, 72);
			this.m_dataGridMonitor.Name = "m_dataGridMonitor";
			this.m_dataGridMonitor.ReadOnly = true;
			this.m_dataGridMonitor.Size = new System.Drawing.Size(744, 344);
			this.m_dataGridMonitor.TabIndex = 14;
			this.m_dataGridMonitor.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_dataGridMonitor_MouseDown);
			this.m_dataGridMonitor.DoubleClick += new System.EventHandler(this.m_dataGridMonitor_DoubleClick);
			this.m_dataGridMonitor.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_dataGridMonitor_MouseUp);
			this.m_dataGridMonitor.DataSourceChanged += new System.EventHandler(this.m_dataGrid_DataSourceChanged);
			// 
			// m_tabPageSearchResults
			// 
			this.m_tabPageSearchResults.Controls.AddRange(new System.Windows.Forms.Control[] {
																								  this.m_searchMinLabel,
																								  this.m_freqSearchTimeNumericUpDown,
																								  this.m_searchFreqLabel,
																								  this.m_notifySearchCheckBox,
																								  this.m_monitorSearchButton,
																								  this.m_currentSearchLabel,
																								  this.m_searchProgressBar,
																								  this.m_searchButton,
																								  this.m_dataGridSearchResults});
			this.m_tabPageSearchResults.Location = new System.Drawing.Point(4, 25);
			this.m_tabPageSearchResults.Name = "m_tabPageSearchResults";
			this.m_tabPageSearchResults.Size = new System.Drawing.Size(768, 435);
			this.m_tabPageSearchResults.TabIndex = 0;
			this.m_tabPageSearchResults.Text = "Search";
			// 
			// m_searchMinLabel
			// 
			this.m_searchMinLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_searchMinLabel.Location = new System.Drawing.Point(312, 8);
			this.m_searchMinLabel.Name = "m_searchMinLabel";
			this.m_searchMinLabel.Size = new System.Drawing.Size(56, 16);
			this.m_searchMinLabel.TabIndex = 5;
			this.m_searchMinLabel.Text = "Minutes";
			this.m_searchMinLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_freqSearchTimeNumericUpDown
			// 
			this.m_freqSearchTimeNumericUpDown.Location = new System.Drawing.Point(272, 8);
			this.m_freqSearchTimeNumericUpDown.Maximum = new System.Decimal(new int[] {
																						  60,
																						  0,
																						  0,
																						  0});
			this.m_freqSearchTimeNumericUpDown.Minimum = new System.Decimal(new int[] {
																						  1,
																						  0,
																						  0,
																						  0});
			this.m_freqSearchTimeNumericUpDown.Name = "m_freqSearchTimeNumericUpDown";
			this.m_freqSearchTimeNumericUpDown.Size = new System.Drawing.Size(40, 22);
			this.m_freqSearchTimeNumericUpDown.TabIndex = 4;
			this.m_freqSearchTimeNumericUpDown.Value = new System.Decimal(new int[] {
																						10,
																						0,
																						0,
																						0});
			// 
			// m_searchFreqLabel
			// 
			this.m_searchFreqLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_searchFreqLabel.Location = new System.Drawing.Point(200, 8);
			this.m_searchFreqLabel.Name = "m_searchFreqLabel";
			this.m_searchFreqLabel.Size = new System.Drawing.Size(80, 16);
			this.m_searchFreqLabel.TabIndex = 3;
			this.m_searchFreqLabel.Text = "Frequency :";
			this.m_searchFreqLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_notifySearchCheckBox
			// 
			this.m_notifySearchCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_notifySearchCheckBox.Location = new System.Drawing.Point(200, 40);
			this.m_notifySearchCheckBox.Name = "m_notifySearchCheckBox";
			this.m_notifySearchCheckBox.Size = new System.Drawing.Size(184, 24);
			this.m_notifySearchCheckBox.TabIndex = 6;
			this.m_notifySearchCheckBox.Text = "Notify when match found?";
			this.m_toolTip.SetToolTip(this.m_notifySearchCheckBox, "Check to enable E-Mail notifications of screened results");
			this.m_notifySearchCheckBox.CheckedChanged += new System.EventHandler(this.m_notifySearchCheckBox_CheckedChanged);
			// 
			// m_monitorSearchButton
			// 
			this.m_monitorSearchButton.Enabled = false;
			this.m_monitorSearchButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_monitorSearchButton.Location = new System.Drawing.Point(16, 40);
			this.m_monitorSearchButton.Name = "m_monitorSearchButton";
			this.m_monitorSearchButton.Size = new System.Drawing.Size(168, 23);
			this.m_monitorSearchButton.TabIndex = 2;
			this.m_monitorSearchButton.Text = "Save to Monitor List";
			this.m_toolTip.SetToolTip(this.m_monitorSearchButton, "Click to save the selected auction to the Monitor List");
			this.m_monitorSearchButton.Click += new System.EventHandler(this.m_monitorSearchButton_Click);
			// 
			// m_currentSearchLabel
			// 
			this.m_currentSearchLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_currentSearchLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_currentSearchLabel.Location = new System.Drawing.Point(16, 416);
			this.m_currentSearchLabel.Name = "m_currentSearchLabel";
			this.m_currentSearchLabel.Size = new System.Drawing.Size(352, 16);
			this.m_currentSearchLabel.TabIndex = 6;
			this.m_currentSearchLabel.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// m_searchProgressBar
			// 
			this.m_searchProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_searchProgressBar.Location = new System.Drawing.Point(376, 416);
			this.m_searchProgressBar.Name = "m_searchProgressBar";
			this.m_searchProgressBar.Size = new System.Drawing.Size(384, 16);
			this.m_searchProgressBar.TabIndex = 7;
			this.m_toolTip.SetToolTip(this.m_searchProgressBar, "Displays progress as all the Active searches defined on the \"Search Criteria\" page" +
				" are executed");
			// 
			// m_searchButton
			// 
			this.m_searchButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_searchButton.Location = new System.Drawing.Point(16, 8);
			this.m_searchButton.Name = "m_searchButton";
			this.m_searchButton.Size = new System.Drawing.Size(168, 23);
			this.m_searchButton.TabIndex = 1;
			this.m_searchButton.Text = "Start Search!";
			this.m_toolTip.SetToolTip(this.m_searchButton, "Starts/Stops all Active searches defined on the \"Search Criteria\" page");
			this.m_searchButton.Click += new System.EventHandler(this.m_searchButton_Click);
			// 
			// m_dataGridSearchResults
			// 
			this.m_dataGridSearchResults.AllowSorting = false;
			this.m_dataGridSearchResults.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.m_dataGridSearchResults.CaptionText = "Search Results (Double-click an item to View Auction and Comparison Shop)";
			this.m_dataGridSearchResults.DataMember = "";
			this.m_dataGridSearchResults.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.m_dataGridSearchResults.Location = new System.Drawing.Point(16, 72);
			this.m_dataGridSearchResults.Name = "m_dataGridSearchResults";
			this.m_dataGridSearchResults.ReadOnly = true;
			this.m_dataGridSearchResults.Size = new System.Drawing.Size(744, 344);
			this.m_dataGridSearchResults.TabIndex = 5;
			this.m_dataGridSearchResults.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_dataGridSearchResults_MouseDown);
			this.m_dataGridSearchResults.DoubleClick += new System.EventHandler(this.m_dataGridSearchResults_DoubleClick);
			this.m_dataGridSearchResults.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_dataGridSearchResults_MouseUp);
			this.m_dataGridSearchResults.DataSourceChanged += new System.EventHandler(this.m_dataGrid_DataSourceChanged);
			// 
			// m_tabPageSearchCriteria
			// 
			this.m_tabPageSearchCriteria.Controls.AddRange(new System.Windows.Forms.Control[] {
																								   this.m_deleteAllCheckBox,
																								   this.m_allCheckBox,
																								   this.m_toggleButton,
																								   this.m_deleteButton,
																								   this.m_addButton,
																								   this.m_dataGridSearchCriteria});
			this.m_tabPageSearchCriteria.Location = new System.Drawing.Point(4, 25);
			this.m_tabPageSearchCriteria.Name = "m_tabPageSearchCriteria";
			this.m_tabPageSearchCriteria.Size = new System.Drawing.Size(768, 435);
			this.m_tabPageSearchCriteria.TabIndex = 1;
			this.m_tabPageSearchCriteria.Text = "Search Criteria";
			// 
			// m_deleteAllCheckBox
			// 
			this.m_deleteAllCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_deleteAllCheckBox.Location = new System.Drawing.Point(400, 32);
			this.m_deleteAllCheckBox.Name = "m_deleteAllCheckBox";
			this.m_deleteAllCheckBox.TabIndex = 5;
			this.m_deleteAllCheckBox.Text = "All criteria?";
			this.m_toolTip.SetToolTip(this.m_deleteAllCheckBox, "Check to delete all search criteria");
			this.m_deleteAllCheckBox.CheckedChanged += new System.EventHandler(this.m_deleteAllCheckBox_CheckedChanged);
			// 
			// m_allCheckBox
			// 
			this.m_allCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_allCheckBox.Location = new System.Drawing.Point(240, 32);
			this.m_allCheckBox.Name = "m_allCheckBox";
			this.m_allCheckBox.TabIndex = 3;
			this.m_allCheckBox.Text = "All criteria?";
			this.m_toolTip.SetToolTip(this.m_allCheckBox, "Check to activate/deactivate all search criteria");
			this.m_allCheckBox.CheckedChanged += new System.EventHandler(this.m_allCheckBox_CheckedChanged);
			// 
			// m_toggleButton
			// 
			this.m_toggleButton.Enabled = false;
			this.m_toggleButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_toggleButton.Location = new System.Drawing.Point(216, 8);
			this.m_toggleButton.Name = "m_toggleButton";
			this.m_toggleButton.Size = new System.Drawing.Size(136, 23);
			this.m_toggleButton.TabIndex = 2;
			this.m_toggleButton.Text = "Activate/Deactivate";
			this.m_toolTip.SetToolTip(this.m_toggleButton, "Toggles the selected search criteria active state");
			this.m_toggleButton.Click += new System.EventHandler(this.m_toggleButton_Click);
			// 
			// m_deleteButton
			// 
			this.m_deleteButton.Enabled = false;
			this.m_deleteButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_deleteButton.Location = new System.Drawing.Point(376, 8);
			this.m_deleteButton.Name = "m_deleteButton";
			this.m_deleteButton.Size = new System.Drawing.Size(144, 23);
			this.m_deleteButton.TabIndex = 4;
			this.m_deleteButton.Text = "Delete Search Criteria";
			this.m_toolTip.SetToolTip(this.m_deleteButton, "Deletes the selected search criteria");
			this.m_deleteButton.Click += new System.EventHandler(this.m_deleteButton_Click);
			// 
			// m_addButton
			// 
			this.m_addButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_addButton.Location = new System.Drawing.Point(16, 8);
			this.m_addButton.Name = "m_addButton";
			this.m_addButton.Size = new System.Drawing.Size(176, 23);
			this.m_addButton.TabIndex = 1;
			this.m_addButton.Text = "Add New Search Criteria...";
			this.m_toolTip.SetToolTip(this.m_addButton, "Creates a new customizable search");
			this.m_addButton.Click += new System.EventHandler(this.AddButton_Click);
			// 
			// m_dataGridSearchCriteria
			// 
			this.m_dataGridSearchCriteria.AllowSorting = false;
			this.m_dataGridSearchCriteria.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.m_dataGridSearchCriteria.CaptionText = "Search Criteria (Double-click a row to edit)";
			this.m_dataGridSearchCriteria.ContextMenu = this.m_contextMenu;
			this.m_dataGridSearchCriteria.DataMember = "";
			this.m_dataGridSearchCriteria.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.m_dataGridSearchCriteria.Location = new System.Drawing.Point(16, 56);
			this.m_dataGridSearchCriteria.Name = "m_dataGridSearchCriteria";
			this.m_dataGridSearchCriteria.ReadOnly = true;
			this.m_dataGridSearchCriteria.Size = new System.Drawing.Size(744, 360);
			this.m_dataGridSearchCriteria.TabIndex = 6;
			this.m_dataGridSearchCriteria.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_dataGridSearchCriteria_MouseDown);
			this.m_dataGridSearchCriteria.DoubleClick += new System.EventHandler(this.m_dataGridSearchCriteria_DoubleClick);
			this.m_dataGridSearchCriteria.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_dataGridSearchCriteria_MouseUp);
			this.m_dataGridSearchCriteria.DataSourceChanged += new System.EventHandler(this.m_dataGrid_DataSourceChanged);
			// 
			// m_tabPageBIN
			// 
			this.m_tabPageBIN.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.m_BINMinLabel,
																					   this.m_freqBINTimeNumericUpDown,
																					   this.m_BINFreqLabel,
																					   this.m_dataGridBINResults,
																					   this.m_currentBINLabel,
																					   this.m_BINProgressBar,
																					   this.m_notifyBINCheckBox,
																					   this.m_monitorBINButton,
																					   this.m_BINScreenButton});
			this.m_tabPageBIN.Location = new System.Drawing.Point(4, 25);
			this.m_tabPageBIN.Name = "m_tabPageBIN";
			this.m_tabPageBIN.Size = new System.Drawing.Size(768, 435);
			this.m_tabPageBIN.TabIndex = 5;
			this.m_tabPageBIN.Text = "Buy-It-Now";
			// 
			// m_BINMinLabel
			// 
			this.m_BINMinLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_BINMinLabel.Location = new System.Drawing.Point(312, 8);
			this.m_BINMinLabel.Name = "m_BINMinLabel";
			this.m_BINMinLabel.Size = new System.Drawing.Size(56, 16);
			this.m_BINMinLabel.TabIndex = 5;
			this.m_BINMinLabel.Text = "Minutes";
			this.m_BINMinLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_freqBINTimeNumericUpDown
			// 
			this.m_freqBINTimeNumericUpDown.Location = new System.Drawing.Point(272, 8);
			this.m_freqBINTimeNumericUpDown.Maximum = new System.Decimal(new int[] {
																					   60,
																					   0,
																					   0,
																					   0});
			this.m_freqBINTimeNumericUpDown.Minimum = new System.Decimal(new int[] {
																					   1,
																					   0,
																					   0,
																					   0});
			this.m_freqBINTimeNumericUpDown.Name = "m_freqBINTimeNumericUpDown";
			this.m_freqBINTimeNumericUpDown.Size = new System.Drawing.Size(40, 22);
			this.m_freqBINTimeNumericUpDown.TabIndex = 4;
			this.m_freqBINTimeNumericUpDown.Value = new System.Decimal(new int[] {
																					 10,
																					 0,
																					 0,
																					 0});
			// 
			// m_BINFreqLabel
			// 
			this.m_BINFreqLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_BINFreqLabel.Location = new System.Drawing.Point(200, 8);
			this.m_BINFreqLabel.Name = "m_BINFreqLabel";
			this.m_BINFreqLabel.Size = new System.Drawing.Size(80, 16);
			this.m_BINFreqLabel.TabIndex = 3;
			this.m_BINFreqLabel.Text = "Frequency :";
			this.m_BINFreqLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_dataGridBINResults
			// 
			this.m_dataGridBINResults.AllowSorting = false;
			this.m_dataGridBINResults.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.m_dataGridBINResults.CaptionText = "Buy-It-Now Screener Results (Double-click an item to View Auction and Comparison Sh" +
				"op)";
			this.m_dataGridBINResults.ContextMenu = this.m_contextMenu;
			this.m_dataGridBINResults.DataMember = "";
			this.m_dataGridBINResults.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_dataGridBINResults.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.m_dataGridBINResults.Location = new System.Drawing.Point(16, 72);
			this.m_dataGridBINResults.Name = "m_dataGridBINResults";
			this.m_dataGridBINResults.ReadOnly = true;
			this.m_dataGridBINResults.Size = new System.Drawing.Size(744, 344);
			this.m_dataGridBINResults.TabIndex = 22;
			this.m_dataGridBINResults.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_dataGridBINResults_MouseDown);
			this.m_dataGridBINResults.DoubleClick += new System.EventHandler(this.m_dataGridBINResults_DoubleClick);
			this.m_dataGridBINResults.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_dataGridBINResults_MouseUp);
			this.m_dataGridBINResults.DataSourceChanged += new System.EventHandler(this.m_dataGrid_DataSourceChanged);
			// 
			// m_currentBINLabel
			// 
			this.m_currentBINLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_currentBINLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_currentBINLabel.Location = new System.Drawing.Point(16, 416);
			this.m_currentBINLabel.Name = "m_currentBINLabel";
			this.m_currentBINLabel.Size = new System.Drawing.Size(352, 16);
			this.m_currentBINLabel.TabIndex = 6;
			this.m_currentBINLabel.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// m_BINProgressBar
			// 
			this.m_BINProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_BINProgressBar.Location = new System.Drawing.Point(376, 416);
			this.m_BINProgressBar.Name = "m_BINProgressBar";
			this.m_BINProgressBar.Size = new System.Drawing.Size(384, 16);
			this.m_BINProgressBar.Step = 1;
			this.m_BINProgressBar.TabIndex = 7;
			this.m_toolTip.SetToolTip(this.m_BINProgressBar, "Displays progress of the BIN screening");
			// 
			// m_notifyBINCheckBox
			// 
			this.m_notifyBINCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_notifyBINCheckBox.Location = new System.Drawing.Point(200, 40);
			this.m_notifyBINCheckBox.Name = "m_notifyBINCheckBox";
			this.m_notifyBINCheckBox.Size = new System.Drawing.Size(184, 24);
			this.m_notifyBINCheckBox.TabIndex = 6;
			this.m_notifyBINCheckBox.Text = "Notify when match found?";
			this.m_toolTip.SetToolTip(this.m_notifyBINCheckBox, "Check to enable E-Mail notifications of screened results");
			this.m_notifyBINCheckBox.CheckedChanged += new System.EventHandler(this.m_notifyBINCheckBox_CheckedChanged);
			// 
			// m_monitorBINButton
			// 
			this.m_monitorBINButton.Enabled = false;
			this.m_monitorBINButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_monitorBINButton.Location = new System.Drawing.Point(16, 40);
			this.m_monitorBINButton.Name = "m_monitorBINButton";
			this.m_monitorBINButton.Size = new System.Drawing.Size(168, 23);
			this.m_monitorBINButton.TabIndex = 2;
			this.m_monitorBINButton.Text = "Save to Monitor List";
			this.m_toolTip.SetToolTip(this.m_monitorBINButton, "Click to save the selected auction to the Monitor List");
			this.m_monitorBINButton.Click += new System.EventHandler(this.m_monitorBINButton_Click);
			// 
			// m_BINScreenButton
			// 
			this.m_BINScreenButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_BINScreenButton.Location = new System.Drawing.Point(16, 8);
			this.m_BINScreenButton.Name = "m_BINScreenButton";
			this.m_BINScreenButton.Size = new System.Drawing.Size(168, 23);
			this.m_BINScreenButton.TabIndex = 1;
			this.m_BINScreenButton.Text = "Start BIN Screen!";
			this.m_toolTip.SetToolTip(this.m_BINScreenButton, "Starts/Stops the Buy-It-Now Screener");
			this.m_BINScreenButton.Click += new System.EventHandler(this.m_BINScreenButton_Click);
			// 
			// m_tabPageBids
			// 
			this.m_tabPageBids.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.m_selectBidsCategoriesButton,
																						this.m_currentBidsItemLabel,
																						this.m_monitorBidsButton,
																						this.m_calculateBidsCheckBox,
																						this.m_bidsLabel2,
																						this.m_maxBidsNumericUpDown,
																						this.m_maxBidsLabel,
																						this.m_bidsProgressBar,
																						this.m_bidsScreenButton,
																						this.m_bidsLabel1,
																						this.m_minBidsNumericUpDown,
																						this.m_minBidsLabel,
																						this.m_dataGridBidsResults});
			this.m_tabPageBids.Location = new System.Drawing.Point(4, 25);
			this.m_tabPageBids.Name = "m_tabPageBids";
			this.m_tabPageBids.Size = new System.Drawing.Size(768, 435);
			this.m_tabPageBids.TabIndex = 7;
			this.m_tabPageBids.Text = "Bids";
			// 
			// m_selectBidsCategoriesButton
			// 
			this.m_selectBidsCategoriesButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_selectBidsCategoriesButton.Location = new System.Drawing.Point(200, 8);
			this.m_selectBidsCategoriesButton.Name = "m_selectBidsCategoriesButton";
			this.m_selectBidsCategoriesButton.Size = new System.Drawing.Size(192, 23);
			this.m_selectBidsCategoriesButton.TabIndex = 3;
			this.m_selectBidsCategoriesButton.Text = "Choose Categories to Screen";
			this.m_toolTip.SetToolTip(this.m_selectBidsCategoriesButton, "Displays a category tree where you can visually select categories to screen");
			this.m_selectBidsCategoriesButton.Click += new System.EventHandler(this.m_selectBidsCategoriesButton_Click);
			// 
			// m_currentBidsItemLabel
			// 
			this.m_currentBidsItemLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_currentBidsItemLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_currentBidsItemLabel.Location = new System.Drawing.Point(16, 416);
			this.m_currentBidsItemLabel.Name = "m_currentBidsItemLabel";
			this.m_currentBidsItemLabel.Size = new System.Drawing.Size(352, 16);
			this.m_currentBidsItemLabel.TabIndex = 32;
			this.m_currentBidsItemLabel.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// m_monitorBidsButton
			// 
			this.m_monitorBidsButton.Enabled = false;
			this.m_monitorBidsButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_monitorBidsButton.Location = new System.Drawing.Point(16, 40);
			this.m_monitorBidsButton.Name = "m_monitorBidsButton";
			this.m_monitorBidsButton.Size = new System.Drawing.Size(168, 23);
			this.m_monitorBidsButton.TabIndex = 2;
			this.m_monitorBidsButton.Text = "Save to Monitor List";
			this.m_toolTip.SetToolTip(this.m_monitorBidsButton, "Click to save the selected auction to the Monitor List");
			this.m_monitorBidsButton.Click += new System.EventHandler(this.m_monitorBidsButton_Click);
			// 
			// m_calculateBidsCheckBox
			// 
			this.m_calculateBidsCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_calculateBidsCheckBox.Location = new System.Drawing.Point(200, 40);
			this.m_calculateBidsCheckBox.Name = "m_calculateBidsCheckBox";
			this.m_calculateBidsCheckBox.Size = new System.Drawing.Size(200, 24);
			this.m_calculateBidsCheckBox.TabIndex = 4;
			this.m_calculateBidsCheckBox.Text = "Calculate Fair Market Prices?";
			this.m_toolTip.SetToolTip(this.m_calculateBidsCheckBox, "Check this to calculate the Fair Market price of matching Completed Items; takes " +
				"more time");
			// 
			// m_bidsLabel2
			// 
			this.m_bidsLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_bidsLabel2.Location = new System.Drawing.Point(696, 40);
			this.m_bidsLabel2.Name = "m_bidsLabel2";
			this.m_bidsLabel2.Size = new System.Drawing.Size(32, 16);
			this.m_bidsLabel2.TabIndex = 30;
			this.m_bidsLabel2.Text = "Bids";
			this.m_bidsLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_maxBidsNumericUpDown
			// 
			this.m_maxBidsNumericUpDown.Location = new System.Drawing.Point(648, 40);
			this.m_maxBidsNumericUpDown.Maximum = new System.Decimal(new int[] {
																				   999,
																				   0,
																				   0,
																				   0});
			this.m_maxBidsNumericUpDown.Name = "m_maxBidsNumericUpDown";
			this.m_maxBidsNumericUpDown.Size = new System.Drawing.Size(48, 22);
			this.m_maxBidsNumericUpDown.TabIndex = 29;
			this.m_maxBidsNumericUpDown.Value = new System.Decimal(new int[] {
																				 999,
																				 0,
																				 0,
																				 0});
			this.m_maxBidsNumericUpDown.ValueChanged += new System.EventHandler(this.m_maxBidsNumericUpDown_ValueChanged);
			// 
			// m_maxBidsLabel
			// 
			this.m_maxBidsLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_maxBidsLabel.Location = new System.Drawing.Point(544, 40);
			this.m_maxBidsLabel.Name = "m_maxBidsLabel";
			this.m_maxBidsLabel.Size = new System.Drawing.Size(104, 16);
			this.m_maxBidsLabel.TabIndex = 28;
			this.m_maxBidsLabel.Text = "Maximum :";
			this.m_maxBidsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_bidsProgressBar
			// 
			this.m_bidsProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_bidsProgressBar.Location = new System.Drawing.Point(376, 416);
			this.m_bidsProgressBar.Name = "m_bidsProgressBar";
			this.m_bidsProgressBar.Size = new System.Drawing.Size(384, 16);
			this.m_bidsProgressBar.TabIndex = 25;
			this.m_toolTip.SetToolTip(this.m_bidsProgressBar, "Displays progress of the Going, Going, Gone screening");
			// 
			// m_bidsScreenButton
			// 
			this.m_bidsScreenButton.Enabled = false;
			this.m_bidsScreenButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_bidsScreenButton.Location = new System.Drawing.Point(16, 8);
			this.m_bidsScreenButton.Name = "m_bidsScreenButton";
			this.m_bidsScreenButton.Size = new System.Drawing.Size(168, 23);
			this.m_bidsScreenButton.TabIndex = 1;
			this.m_bidsScreenButton.Text = "Start Bids Screen!";
			this.m_toolTip.SetToolTip(this.m_bidsScreenButton, "Starts/Stops the Going, Going, Gone Screening");
			this.m_bidsScreenButton.Click += new System.EventHandler(this.m_bidsScreenButton_Click);
			// 
			// m_bidsLabel1
			// 
			this.m_bidsLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_bidsLabel1.Location = new System.Drawing.Point(696, 8);
			this.m_bidsLabel1.Name = "m_bidsLabel1";
			this.m_bidsLabel1.Size = new System.Drawing.Size(32, 16);
			this.m_bidsLabel1.TabIndex = 27;
			this.m_bidsLabel1.Text = "Bids";
			this.m_bidsLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_minBidsNumericUpDown
			// 
			this.m_minBidsNumericUpDown.Location = new System.Drawing.Point(648, 8);
			this.m_minBidsNumericUpDown.Maximum = new System.Decimal(new int[] {
																				   999,
																				   0,
																				   0,
																				   0});
			this.m_minBidsNumericUpDown.Name = "m_minBidsNumericUpDown";
			this.m_minBidsNumericUpDown.Size = new System.Drawing.Size(48, 22);
			this.m_minBidsNumericUpDown.TabIndex = 26;
			this.m_minBidsNumericUpDown.ValueChanged += new System.EventHandler(this.m_minBidsNumericUpDown_ValueChanged);
			// 
			// m_minBidsLabel
			// 
			this.m_minBidsLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_minBidsLabel.Location = new System.Drawing.Point(552, 8);
			this.m_minBidsLabel.Name = "m_minBidsLabel";
			this.m_minBidsLabel.Size = new System.Drawing.Size(96, 16);
			this.m_minBidsLabel.TabIndex = 24;
			this.m_minBidsLabel.Text = "Minimum :";
			this.m_minBidsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_dataGridBidsResults
			// 
			this.m_dataGridBidsResults.AllowSorting = false;
			this.m_dataGridBidsResults.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.m_dataGridBidsResults.CaptionText = "Bids Screener Results (Double-click an item to View Auction and Comparison Shop)";
			this.m_dataGridBidsResults.ContextMenu = this.m_contextMenu;
			this.m_dataGridBidsResults.DataMember = "";
			this.m_dataGridBidsResults.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.m_dataGridBidsResults.Location = new System.Drawing.Point(16, 72);
			this.m_dataGridBidsResults.Name = "m_dataGridBidsResults";
			this.m_dataGridBidsResults.ReadOnly = true;
			this.m_dataGridBidsResults.Size = new System.Drawing.Size(744, 344);
			this.m_dataGridBidsResults.TabIndex = 31;
			this.m_dataGridBidsResults.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_dataGridBidsResults_MouseDown);
			this.m_dataGridBidsResults.DoubleClick += new System.EventHandler(this.m_dataGridBidsResults_DoubleClick);
			this.m_dataGridBidsResults.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_dataGridBidsResults_MouseUp);
			this.m_dataGridBidsResults.DataSourceChanged += new System.EventHandler(this.m_dataGrid_DataSourceChanged);
			// 
			// m_tabPageGoing
			// 
			this.m_tabPageGoing.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.m_selectGGGCategoriesButton,
																						 this.m_currentItemLabel,
																						 this.m_monitorGoingButton,
																						 this.m_calculateCheckBox,
																						 this.m_minutesLabel2,
																						 this.m_maxAuctionNumericUpDown,
																						 this.m_maxTimeLabel,
																						 this.m_GGGProgressBar,
																						 this.m_gggScreenButton,
																						 this.m_minutesLabel1,
																						 this.m_minAuctionNumericUpDown,
																						 this.m_minTimeLabel,
																						 this.m_dataGridGGGResults});
			this.m_tabPageGoing.Location = new System.Drawing.Point(4, 25);
			this.m_tabPageGoing.Name = "m_tabPageGoing";
			this.m_tabPageGoing.Size = new System.Drawing.Size(768, 435);
			this.m_tabPageGoing.TabIndex = 2;
			this.m_tabPageGoing.Text = "Going, Going, Gone";
			// 
			// m_selectGGGCategoriesButton
			// 
			this.m_selectGGGCategoriesButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_selectGGGCategoriesButton.Location = new System.Drawing.Point(200, 8);
			this.m_selectGGGCategoriesButton.Name = "m_selectGGGCategoriesButton";
			this.m_selectGGGCategoriesButton.Size = new System.Drawing.Size(192, 23);
			this.m_selectGGGCategoriesButton.TabIndex = 20;
			this.m_selectGGGCategoriesButton.Text = "Choose Categories to Screen";
			this.m_toolTip.SetToolTip(this.m_selectGGGCategoriesButton, "Displays a category tree where you can visually select categories to screen");
			this.m_selectGGGCategoriesButton.Click += new System.EventHandler(this.m_selectGGGCategoriesButton_Click);
			// 
			// m_currentItemLabel
			// 
			this.m_currentItemLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_currentItemLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_currentItemLabel.Location = new System.Drawing.Point(16, 416);
			this.m_currentItemLabel.Name = "m_currentItemLabel";
			this.m_currentItemLabel.Size = new System.Drawing.Size(352, 16);
			this.m_currentItemLabel.TabIndex = 19;
			this.m_currentItemLabel.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// m_monitorGoingButton
			// 
			this.m_monitorGoingButton.Enabled = false;
			this.m_monitorGoingButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_monitorGoingButton.Location = new System.Drawing.Point(16, 40);
			this.m_monitorGoingButton.Name = "m_monitorGoingButton";
			this.m_monitorGoingButton.Size = new System.Drawing.Size(168, 23);
			this.m_monitorGoingButton.TabIndex = 2;
			this.m_monitorGoingButton.Text = "Save to Monitor List";
			this.m_toolTip.SetToolTip(this.m_monitorGoingButton, "Click to save the selected auction to the Monitor List");
			this.m_monitorGoingButton.Click += new System.EventHandler(this.m_monitorGoingButton_Click);
			// 
			// m_calculateCheckBox
			// 
			this.m_calculateCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_calculateCheckBox.Location = new System.Drawing.Point(200, 40);
			this.m_calculateCheckBox.Name = "m_calculateCheckBox";
			this.m_calculateCheckBox.Size = new System.Drawing.Size(200, 24);
			this.m_calculateCheckBox.TabIndex = 3;
			this.m_calculateCheckBox.Text = "Calculate Fair Market Prices?";
			this.m_toolTip.SetToolTip(this.m_calculateCheckBox, "Check this to calculate the Fair Market price of matching Completed Items; takes " +
				"more time");
			// 
			// m_minutesLabel2
			// 
			this.m_minutesLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_minutesLabel2.Location = new System.Drawing.Point(688, 40);
			this.m_minutesLabel2.Name = "m_minutesLabel2";
			this.m_minutesLabel2.Size = new System.Drawing.Size(56, 16);
			this.m_minutesLabel2.TabIndex = 12;
			this.m_minutesLabel2.Text = "Minutes";
			this.m_minutesLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_maxAuctionNumericUpDown
			// 
			this.m_maxAuctionNumericUpDown.Increment = new System.Decimal(new int[] {
																						10,
																						0,
																						0,
																						0});
			this.m_maxAuctionNumericUpDown.Location = new System.Drawing.Point(648, 40);
			this.m_maxAuctionNumericUpDown.Maximum = new System.Decimal(new int[] {
																					  60,
																					  0,
																					  0,
																					  0});
			this.m_maxAuctionNumericUpDown.Minimum = new System.Decimal(new int[] {
																					  20,
																					  0,
																					  0,
																					  0});
			this.m_maxAuctionNumericUpDown.Name = "m_maxAuctionNumericUpDown";
			this.m_maxAuctionNumericUpDown.Size = new System.Drawing.Size(40, 22);
			this.m_maxAuctionNumericUpDown.TabIndex = 11;
			this.m_maxAuctionNumericUpDown.Value = new System.Decimal(new int[] {
																					20,
																					0,
																					0,
																					0});
			this.m_maxAuctionNumericUpDown.ValueChanged += new System.EventHandler(this.m_maxAuctionNumericUpDown_ValueChanged);
			// 
			// m_maxTimeLabel
			// 
			this.m_maxTimeLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_maxTimeLabel.Location = new System.Drawing.Point(520, 40);
			this.m_maxTimeLabel.Name = "m_maxTimeLabel";
			this.m_maxTimeLabel.Size = new System.Drawing.Size(128, 16);
			this.m_maxTimeLabel.TabIndex = 10;
			this.m_maxTimeLabel.Text = "Maximum Time Left :";
			this.m_maxTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_GGGProgressBar
			// 
			this.m_GGGProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_GGGProgressBar.Location = new System.Drawing.Point(376, 416);
			this.m_GGGProgressBar.Name = "m_GGGProgressBar";
			this.m_GGGProgressBar.Size = new System.Drawing.Size(384, 16);
			this.m_GGGProgressBar.TabIndex = 8;
			this.m_toolTip.SetToolTip(this.m_GGGProgressBar, "Displays progress of the Going, Going, Gone screening");
			// 
			// m_gggScreenButton
			// 
			this.m_gggScreenButton.Enabled = false;
			this.m_gggScreenButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_gggScreenButton.Location = new System.Drawing.Point(16, 8);
			this.m_gggScreenButton.Name = "m_gggScreenButton";
			this.m_gggScreenButton.Size = new System.Drawing.Size(168, 23);
			this.m_gggScreenButton.TabIndex = 1;
			this.m_gggScreenButton.Text = "Start GGG Screen!";
			this.m_toolTip.SetToolTip(this.m_gggScreenButton, "Starts/Stops the Going, Going, Gone Screening");
			this.m_gggScreenButton.Click += new System.EventHandler(this.m_gggScreenButton_Click);
			// 
			// m_minutesLabel1
			// 
			this.m_minutesLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_minutesLabel1.Location = new System.Drawing.Point(688, 8);
			this.m_minutesLabel1.Name = "m_minutesLabel1";
			this.m_minutesLabel1.Size = new System.Drawing.Size(56, 16);
			this.m_minutesLabel1.TabIndex = 9;
			this.m_minutesLabel1.Text = "Minutes";
			this.m_minutesLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_minAuctionNumericUpDown
			// 
			this.m_minAuctionNumericUpDown.Increment = new System.Decimal(new int[] {
																						10,
																						0,
																						0,
																						0});
			this.m_minAuctionNumericUpDown.Location = new System.Drawing.Point(648, 8);
			this.m_minAuctionNumericUpDown.Maximum = new System.Decimal(new int[] {
																					  50,
																					  0,
																					  0,
																					  0});
			this.m_minAuctionNumericUpDown.Minimum = new System.Decimal(new int[] {
																					  10,
																					  0,
																					  0,
																					  0});
			this.m_minAuctionNumericUpDown.Name = "m_minAuctionNumericUpDown";
			this.m_minAuctionNumericUpDown.Size = new System.Drawing.Size(40, 22);
			this.m_minAuctionNumericUpDown.TabIndex = 8;
			this.m_minAuctionNumericUpDown.Value = new System.Decimal(new int[] {
																					10,
																					0,
																					0,
																					0});
			this.m_minAuctionNumericUpDown.ValueChanged += new System.EventHandler(this.m_minAuctionNumericUpDown_ValueChanged);
			// 
			// m_minTimeLabel
			// 
			this.m_minTimeLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_minTimeLabel.Location = new System.Drawing.Point(528, 8);
			this.m_minTimeLabel.Name = "m_minTimeLabel";
			this.m_minTimeLabel.Size = new System.Drawing.Size(120, 16);
			this.m_minTimeLabel.TabIndex = 7;
			this.m_minTimeLabel.Text = "Minimum Time Left :";
			this.m_minTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_dataGridGGGResults
			// 
			this.m_dataGridGGGResults.AllowSorting = false;
			this.m_dataGridGGGResults.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.m_dataGridGGGResults.CaptionText = "Going, Going, Gone Screener Results (Double-click an item to View Auction and Comp" +
				"arison Shop)";
			this.m_dataGridGGGResults.ContextMenu = this.m_contextMenu;
			this.m_dataGridGGGResults.DataMember = "";
			this.m_dataGridGGGResults.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.m_dataGridGGGResults.Location = new System.Drawing.Point(16, 72);
			this.m_dataGridGGGResults.Name = "m_dataGridGGGResults";
			this.m_dataGridGGGResults.ReadOnly = true;
			this.m_dataGridGGGResults.Size = new System.Drawing.Size(744, 344);
			this.m_dataGridGGGResults.TabIndex = 18;
			this.m_dataGridGGGResults.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_dataGridGGGResults_MouseDown);
			this.m_dataGridGGGResults.DoubleClick += new System.EventHandler(this.m_dataGridGGGResults_DoubleClick);
			this.m_dataGridGGGResults.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_dataGridGGGResults_MouseUp);
			this.m_dataGridGGGResults.DataSourceChanged += new System.EventHandler(this.m_dataGrid_DataSourceChanged);
			// 
			// m_tabPageGlobal
			// 
			this.m_tabPageGlobal.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.m_selectGlobalCategoriesButton,
																						  this.m_monitorGlobalButton,
																						  this.m_currentCategoryLabel,
																						  this.m_globalProgressBar,
																						  this.m_notifyCheckBox,
																						  this.m_globalScreenButton,
																						  this.m_percentLabel,
																						  this.m_fairMarketMinNumericUpDown,
																						  this.m_minutesLabel,
																						  this.m_minGlobalTimeNumericUpDown,
																						  this.m_fairMarketLabel,
																						  this.m_minGlobalTimeLabel,
																						  this.m_dataGridGlobalResults});
			this.m_tabPageGlobal.Location = new System.Drawing.Point(4, 25);
			this.m_tabPageGlobal.Name = "m_tabPageGlobal";
			this.m_tabPageGlobal.Size = new System.Drawing.Size(768, 435);
			this.m_tabPageGlobal.TabIndex = 3;
			this.m_tabPageGlobal.Text = "Global";
			// 
			// m_selectGlobalCategoriesButton
			// 
			this.m_selectGlobalCategoriesButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_selectGlobalCategoriesButton.Location = new System.Drawing.Point(200, 8);
			this.m_selectGlobalCategoriesButton.Name = "m_selectGlobalCategoriesButton";
			this.m_selectGlobalCategoriesButton.Size = new System.Drawing.Size(192, 23);
			this.m_selectGlobalCategoriesButton.TabIndex = 3;
			this.m_selectGlobalCategoriesButton.Text = "Choose Categories to Screen";
			this.m_toolTip.SetToolTip(this.m_selectGlobalCategoriesButton, "Displays a category tree where you can visually select categories to screen");
			this.m_selectGlobalCategoriesButton.Click += new System.EventHandler(this.m_selectGlobalCategoriesButton_Click);
			// 
			// m_monitorGlobalButton
			// 
			this.m_monitorGlobalButton.Enabled = false;
			this.m_monitorGlobalButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_monitorGlobalButton.Location = new System.Drawing.Point(16, 40);
			this.m_monitorGlobalButton.Name = "m_monitorGlobalButton";
			this.m_monitorGlobalButton.Size = new System.Drawing.Size(168, 23);
			this.m_monitorGlobalButton.TabIndex = 2;
			this.m_monitorGlobalButton.Text = "Save to Monitor List";
			this.m_toolTip.SetToolTip(this.m_monitorGlobalButton, "Click to save the selected auction to the Monitor List");
			this.m_monitorGlobalButton.Click += new System.EventHandler(this.m_monitorGlobalButton_Click);
			// 
			// m_currentCategoryLabel
			// 
			this.m_currentCategoryLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_currentCategoryLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_currentCategoryLabel.Location = new System.Drawing.Point(16, 416);
			this.m_currentCategoryLabel.Name = "m_currentCategoryLabel";
			this.m_currentCategoryLabel.Size = new System.Drawing.Size(352, 16);
			this.m_currentCategoryLabel.TabIndex = 10;
			this.m_currentCategoryLabel.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// m_globalProgressBar
			// 
			this.m_globalProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_globalProgressBar.Location = new System.Drawing.Point(376, 416);
			this.m_globalProgressBar.Name = "m_globalProgressBar";
			this.m_globalProgressBar.Size = new System.Drawing.Size(384, 16);
			this.m_globalProgressBar.TabIndex = 11;
			this.m_toolTip.SetToolTip(this.m_globalProgressBar, "Displays activity of the Global screening");
			// 
			// m_notifyCheckBox
			// 
			this.m_notifyCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_notifyCheckBox.Location = new System.Drawing.Point(200, 40);
			this.m_notifyCheckBox.Name = "m_notifyCheckBox";
			this.m_notifyCheckBox.Size = new System.Drawing.Size(184, 24);
			this.m_notifyCheckBox.TabIndex = 4;
			this.m_notifyCheckBox.Text = "Notify when match found?";
			this.m_toolTip.SetToolTip(this.m_notifyCheckBox, "Check to enable E-Mail notifications of screened results");
			this.m_notifyCheckBox.CheckedChanged += new System.EventHandler(this.m_notifyCheckBox_CheckedChanged);
			// 
			// m_globalScreenButton
			// 
			this.m_globalScreenButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_globalScreenButton.Location = new System.Drawing.Point(16, 8);
			this.m_globalScreenButton.Name = "m_globalScreenButton";
			this.m_globalScreenButton.Size = new System.Drawing.Size(168, 23);
			this.m_globalScreenButton.TabIndex = 1;
			this.m_globalScreenButton.Text = "Start Global Screen!";
			this.m_toolTip.SetToolTip(this.m_globalScreenButton, "Starts/Stops the Global Screening");
			this.m_globalScreenButton.Click += new System.EventHandler(this.m_globalScreenButton_Click);
			// 
			// m_percentLabel
			// 
			this.m_percentLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_percentLabel.Location = new System.Drawing.Point(688, 40);
			this.m_percentLabel.Name = "m_percentLabel";
			this.m_percentLabel.Size = new System.Drawing.Size(56, 16);
			this.m_percentLabel.TabIndex = 10;
			this.m_percentLabel.Text = "Percent";
			this.m_percentLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_fairMarketMinNumericUpDown
			// 
			this.m_fairMarketMinNumericUpDown.Increment = new System.Decimal(new int[] {
																						   5,
																						   0,
																						   0,
																						   0});
			this.m_fairMarketMinNumericUpDown.Location = new System.Drawing.Point(648, 40);
			this.m_fairMarketMinNumericUpDown.Maximum = new System.Decimal(new int[] {
																						 95,
																						 0,
																						 0,
																						 0});
			this.m_fairMarketMinNumericUpDown.Minimum = new System.Decimal(new int[] {
																						 5,
																						 0,
																						 0,
																						 0});
			this.m_fairMarketMinNumericUpDown.Name = "m_fairMarketMinNumericUpDown";
			this.m_fairMarketMinNumericUpDown.Size = new System.Drawing.Size(40, 22);
			this.m_fairMarketMinNumericUpDown.TabIndex = 9;
			this.m_fairMarketMinNumericUpDown.Value = new System.Decimal(new int[] {
																					   95,
																					   0,
																					   0,
																					   0});
			// 
			// m_minutesLabel
			// 
			this.m_minutesLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_minutesLabel.Location = new System.Drawing.Point(688, 8);
			this.m_minutesLabel.Name = "m_minutesLabel";
			this.m_minutesLabel.Size = new System.Drawing.Size(56, 16);
			this.m_minutesLabel.TabIndex = 7;
			this.m_minutesLabel.Text = "Minutes";
			this.m_minutesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_minGlobalTimeNumericUpDown
			// 
			this.m_minGlobalTimeNumericUpDown.Increment = new System.Decimal(new int[] {
																						   10,
																						   0,
																						   0,
																						   0});
			this.m_minGlobalTimeNumericUpDown.Location = new System.Drawing.Point(648, 8);
			this.m_minGlobalTimeNumericUpDown.Maximum = new System.Decimal(new int[] {
																						 50,
																						 0,
																						 0,
																						 0});
			this.m_minGlobalTimeNumericUpDown.Minimum = new System.Decimal(new int[] {
																						 10,
																						 0,
																						 0,
																						 0});
			this.m_minGlobalTimeNumericUpDown.Name = "m_minGlobalTimeNumericUpDown";
			this.m_minGlobalTimeNumericUpDown.Size = new System.Drawing.Size(40, 22);
			this.m_minGlobalTimeNumericUpDown.TabIndex = 6;
			this.m_minGlobalTimeNumericUpDown.Value = new System.Decimal(new int[] {
																					   10,
																					   0,
																					   0,
																					   0});
			// 
			// m_fairMarketLabel
			// 
			this.m_fairMarketLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_fairMarketLabel.Location = new System.Drawing.Point(496, 40);
			this.m_fairMarketLabel.Name = "m_fairMarketLabel";
			this.m_fairMarketLabel.Size = new System.Drawing.Size(152, 16);
			this.m_fairMarketLabel.TabIndex = 8;
			this.m_fairMarketLabel.Text = "Fair Market Minimum :";
			this.m_fairMarketLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_minGlobalTimeLabel
			// 
			this.m_minGlobalTimeLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_minGlobalTimeLabel.Location = new System.Drawing.Point(520, 8);
			this.m_minGlobalTimeLabel.Name = "m_minGlobalTimeLabel";
			this.m_minGlobalTimeLabel.Size = new System.Drawing.Size(128, 16);
			this.m_minGlobalTimeLabel.TabIndex = 5;
			this.m_minGlobalTimeLabel.Text = "Minimum Time Left :";
			this.m_minGlobalTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_dataGridGlobalResults
			// 
			this.m_dataGridGlobalResults.AllowSorting = false;
			this.m_dataGridGlobalResults.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.m_dataGridGlobalResults.CaptionText = "Global Screener Results (Double-click an item to View Auction and Comparison Shop)";
			this.m_dataGridGlobalResults.ContextMenu = this.m_contextMenu;
			this.m_dataGridGlobalResults.DataMember = "";
			this.m_dataGridGlobalResults.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_dataGridGlobalResults.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.m_dataGridGlobalResults.Location = new System.Drawing.Point(16, 72);
			this.m_dataGridGlobalResults.Name = "m_dataGridGlobalResults";
			this.m_dataGridGlobalResults.ReadOnly = true;
			this.m_dataGridGlobalResults.Size = new System.Drawing.Size(744, 344);
			this.m_dataGridGlobalResults.TabIndex = 16;
			this.m_dataGridGlobalResults.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_dataGridGlobalResults_MouseDown);
			this.m_dataGridGlobalResults.DoubleClick += new System.EventHandler(this.m_dataGridGlobalResults_DoubleClick);
			this.m_dataGridGlobalResults.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_dataGridGlobalResults_MouseUp);
			this.m_dataGridGlobalResults.DataSourceChanged += new System.EventHandler(this.m_dataGrid_DataSourceChanged);
			// 
			// m_tabPageSaved
			// 
			this.m_tabPageSaved.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.m_editNoteButton,
																						 this.m_deleteAllSavedCheckBox,
																						 this.m_deleteSavedButton,
																						 this.m_dataGridSaved});
			this.m_tabPageSaved.Location = new System.Drawing.Point(4, 25);
			this.m_tabPageSaved.Name = "m_tabPageSaved";
			this.m_tabPageSaved.Size = new System.Drawing.Size(768, 435);
			this.m_tabPageSaved.TabIndex = 8;
			this.m_tabPageSaved.Text = "Saved";
			// 
			// m_editNoteButton
			// 
			this.m_editNoteButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_editNoteButton.Location = new System.Drawing.Point(16, 8);
			this.m_editNoteButton.Name = "m_editNoteButton";
			this.m_editNoteButton.Size = new System.Drawing.Size(168, 23);
			this.m_editNoteButton.TabIndex = 1;
			this.m_editNoteButton.Text = "Edit Note...";
			this.m_toolTip.SetToolTip(this.m_editNoteButton, "Edit a note for the selected item");
			this.m_editNoteButton.Click += new System.EventHandler(this.m_editNoteButton_Click);
			// 
			// m_deleteAllSavedCheckBox
			// 
			this.m_deleteAllSavedCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_deleteAllSavedCheckBox.Location = new System.Drawing.Point(384, 8);
			this.m_deleteAllSavedCheckBox.Name = "m_deleteAllSavedCheckBox";
			this.m_deleteAllSavedCheckBox.Size = new System.Drawing.Size(96, 24);
			this.m_deleteAllSavedCheckBox.TabIndex = 3;
			this.m_deleteAllSavedCheckBox.Text = "Delete All?";
			this.m_toolTip.SetToolTip(this.m_deleteAllSavedCheckBox, "Check to delete all auctions from the Saved List");
			// 
			// m_deleteSavedButton
			// 
			this.m_deleteSavedButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_deleteSavedButton.Location = new System.Drawing.Point(200, 8);
			this.m_deleteSavedButton.Name = "m_deleteSavedButton";
			this.m_deleteSavedButton.Size = new System.Drawing.Size(168, 23);
			this.m_deleteSavedButton.TabIndex = 2;
			this.m_deleteSavedButton.Text = "Delete From List";
			this.m_toolTip.SetToolTip(this.m_deleteSavedButton, "Click to delete the selected auction from the Saved list");
			this.m_deleteSavedButton.Click += new System.EventHandler(this.m_deleteSavedButton_Click);
			// 
			// m_dataGridSaved
			// 
			this.m_dataGridSaved.AllowSorting = false;
			this.m_dataGridSaved.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.m_dataGridSaved.CaptionText = "Saved Auctions List (Double-click an item to View Auction)";
			this.m_dataGridSaved.ContextMenu = this.m_contextMenu;
			this.m_dataGridSaved.DataMember = "";
			this.m_dataGridSaved.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.m_dataGridSaved.Location = new System.Drawing.Point(16, 40);
			this.m_dataGridSaved.Name = "m_dataGridSaved";
			this.m_dataGridSaved.ReadOnly = true;
			this.m_dataGridSaved.Size = new System.Drawing.Size(744, 387);
			this.m_dataGridSaved.TabIndex = 15;
			this.m_dataGridSaved.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_dataGridSaved_MouseDown);
			this.m_dataGridSaved.DoubleClick += new System.EventHandler(this.m_dataGridSaved_DoubleClick);
			this.m_dataGridSaved.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_dataGridSaved_MouseUp);
			this.m_dataGridSaved.DataSourceChanged += new System.EventHandler(this.m_dataGrid_DataSourceChanged);
			// 
			// m_tabPageBrowser
			// 
			this.m_tabPageBrowser.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.m_importStatusLabel,
																						   this.m_searchTextBox,
																						   this.m_searchLabel,
																						   this.m_webBrowser});
			this.m_tabPageBrowser.Location = new System.Drawing.Point(4, 25);
			this.m_tabPageBrowser.Name = "m_tabPageBrowser";
			this.m_tabPageBrowser.Size = new System.Drawing.Size(768, 435);
			this.m_tabPageBrowser.TabIndex = 6;
			this.m_tabPageBrowser.Text = "Comparison Shopping";
			// 
			// m_importStatusLabel
			// 
			this.m_importStatusLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_importStatusLabel.Location = new System.Drawing.Point(616, 8);
			this.m_importStatusLabel.Name = "m_importStatusLabel";
			this.m_importStatusLabel.Size = new System.Drawing.Size(144, 16);
			this.m_importStatusLabel.TabIndex = 7;
			this.m_importStatusLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// m_searchTextBox
			// 
			this.m_searchTextBox.Location = new System.Drawing.Point(104, 0);
			this.m_searchTextBox.Name = "m_searchTextBox";
			this.m_searchTextBox.Size = new System.Drawing.Size(496, 22);
			this.m_searchTextBox.TabIndex = 6;
			this.m_searchTextBox.Text = "";
			this.m_toolTip.SetToolTip(this.m_searchTextBox, "You can edit the item description and click the search buttons for better matches");
			// 
			// m_searchLabel
			// 
			this.m_searchLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_searchLabel.Location = new System.Drawing.Point(0, 0);
			this.m_searchLabel.Name = "m_searchLabel";
			this.m_searchLabel.Size = new System.Drawing.Size(112, 23);
			this.m_searchLabel.TabIndex = 5;
			this.m_searchLabel.Text = "Item Description:";
			this.m_searchLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_webBrowser
			// 
			this.m_webBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.m_webBrowser.ContainingControl = this;
			this.m_webBrowser.Enabled = true;
			this.m_webBrowser.Location = new System.Drawing.Point(0, 24);
			this.m_webBrowser.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("m_webBrowser.OcxState")));
			this.m_webBrowser.Size = new System.Drawing.Size(768, 416);
			this.m_webBrowser.TabIndex = 4;
			// 
			// m_notifyIcon
			// 
			this.m_notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("m_notifyIcon.Icon")));
			this.m_notifyIcon.Text = "BrilaVex";
			this.m_notifyIcon.Visible = true;
			this.m_notifyIcon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_notifyIcon_MouseDown);
			// 
			// m_imageList
			// 
			this.m_imageList.ImageSize = new System.Drawing.Size(32, 32);
			this.m_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
			this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// m_toolBar
			// 
			this.m_toolBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_toolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.m_toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						 this.m_toolBarButtonBack,
																						 this.m_toolBarButtonNext,
																						 this.m_toolBarButtonRefresh,
																						 this.m_toolBarButtonStop,
																						 this.m_toolBarButtonHome,
																						 this.m_toolBarSeparator1,
																						 this.m_toolBarButtonCompleted,
																						 this.m_toolBarButtonFroogle,
																						 this.m_toolBarButtonGoogle,
																						 this.m_toolBarButtonAmazon,
																						 this.m_toolBarButtonCNET,
																						 this.m_toolBarButtonYahooAuctions,
																						 this.m_toolBarSeparator2,
																						 this.m_toolBarButtonImport});
			this.m_toolBar.Dock = System.Windows.Forms.DockStyle.None;
			this.m_toolBar.DropDownArrows = true;
			this.m_toolBar.Enabled = false;
			this.m_toolBar.ImageList = this.m_imageList;
			this.m_toolBar.Location = new System.Drawing.Point(0, 0);
			this.m_toolBar.Name = "m_toolBar";
			this.m_toolBar.ShowToolTips = true;
			this.m_toolBar.Size = new System.Drawing.Size(792, 61);
			this.m_toolBar.TabIndex = 4;
			this.m_toolBar.Wrappable = false;
			this.m_toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.m_toolBar_ButtonClick);
			// 
			// m_toolBarButtonBack
			// 
			this.m_toolBarButtonBack.ImageIndex = 0;
			this.m_toolBarButtonBack.Text = "Back";
			this.m_toolBarButtonBack.ToolTipText = "Back to previous page";
			// 
			// m_toolBarButtonNext
			// 
			this.m_toolBarButtonNext.ImageIndex = 1;
			this.m_toolBarButtonNext.Text = "Next";
			this.m_toolBarButtonNext.ToolTipText = "Forward to next page";
			// 
			// m_toolBarButtonRefresh
			// 
			this.m_toolBarButtonRefresh.ImageIndex = 2;
			this.m_toolBarButtonRefresh.Text = "Refresh";
			this.m_toolBarButtonRefresh.ToolTipText = "Refresh current page";
			// 
			// m_toolBarButtonStop
			// 
			this.m_toolBarButtonStop.ImageIndex = 3;
			this.m_toolBarButtonStop.Text = "Stop";
			this.m_toolBarButtonStop.ToolTipText = "Stop loading current page";
			// 
			// m_toolBarButtonHome
			// 
			this.m_toolBarButtonHome.ImageIndex = 5;
			this.m_toolBarButtonHome.Text = "Home";
			this.m_toolBarButtonHome.ToolTipText = "Return to the Item page";
			// 
			// m_toolBarSeparator1
			// 
			this.m_toolBarSeparator1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// m_toolBarButtonCompleted
			// 
			this.m_toolBarButtonCompleted.ImageIndex = 6;
			this.m_toolBarButtonCompleted.Text = "eBay Completed";
			this.m_toolBarButtonCompleted.ToolTipText = "Show matching eBay Completed Items";
			// 
			// m_toolBarButtonFroogle
			// 
			this.m_toolBarButtonFroogle.ImageIndex = 6;
			this.m_toolBarButtonFroogle.Text = "Froogle";
			this.m_toolBarButtonFroogle.ToolTipText = "Search Froogle for this item";
			// 
			// m_toolBarButtonGoogle
			// 
			this.m_toolBarButtonGoogle.ImageIndex = 6;
			this.m_toolBarButtonGoogle.Text = "Google";
			this.m_toolBarButtonGoogle.ToolTipText = "Search Google for this item";
			// 
			// m_toolBarButtonAmazon
			// 
			this.m_toolBarButtonAmazon.ImageIndex = 6;
			this.m_toolBarButtonAmazon.Text = "Amazon";
			this.m_toolBarButtonAmazon.ToolTipText = "Search Amazon for this item";
			// 
			// m_toolBarButtonCNET
			// 
			this.m_toolBarButtonCNET.ImageIndex = 6;
			this.m_toolBarButtonCNET.Text = "CNET";
			this.m_toolBarButtonCNET.ToolTipText = "Search CNET for this item";
			// 
			// m_toolBarButtonYahooAuctions
			// 
			this.m_toolBarButtonYahooAuctions.ImageIndex = 6;
			this.m_toolBarButtonYahooAuctions.Text = "Yahoo! Auctions";
			this.m_toolBarButtonYahooAuctions.ToolTipText = "Search Yahoo! Auctions for this item";
			// 
			// m_toolBarSeparator2
			// 
			this.m_toolBarSeparator2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// m_toolBarButtonImport
			// 
			this.m_toolBarButtonImport.ImageIndex = 7;
			this.m_toolBarButtonImport.Text = "Import";
			this.m_toolBarButtonImport.ToolTipText = "Import this Item into the Snipe List";
			// 
			// MainForm
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(792, 534);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_tabControlMain,
																		  this.m_toolBar});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Menu = this.m_mainMenu;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "BrilaVex";
			this.Resize += new System.EventHandler(this.MainForm_Resize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.mainKeyUp);
			this.m_tabControlMain.ResumeLayout(false);
			this.m_tabPageMonitor.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_axSafeSerial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_refreshNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_dataGridMonitor)).EndInit();
			this.m_tabPageSearchResults.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_freqSearchTimeNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_dataGridSearchResults)).EndInit();
			this.m_tabPageSearchCriteria.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_dataGridSearchCriteria)).EndInit();
			this.m_tabPageBIN.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_freqBINTimeNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_dataGridBINResults)).EndInit();
			this.m_tabPageBids.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_maxBidsNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_minBidsNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_dataGridBidsResults)).EndInit();
			this.m_tabPageGoing.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_maxAuctionNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_minAuctionNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_dataGridGGGResults)).EndInit();
			this.m_tabPageGlobal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_fairMarketMinNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_minGlobalTimeNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_dataGridGlobalResults)).EndInit();
			this.m_tabPageSaved.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_dataGridSaved)).EndInit();
			this.m_tabPageBrowser.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_webBrowser)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
