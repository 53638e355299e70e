/*
 * Handles the main window's startup, closing and resizing, plus its keyboard, menu, tab, toolbar
 * and monitor-grid events, handing the work to the monitor, search and screener objects the form
 * holds. The pending-snipe scan over the monitor table runs on both window closing and the Exit
 * menu item. Tab indexes 0 to 8 pick which table to print, which screen-state routine to run and
 * whether the browser toolbar is usable, so they must follow the order of the tab pages. A country
 * change stops every worker thread before it empties the result tables and rebuilds the category
 * and snipe state. Monitor-grid clicks are sorted into column resizing, select-all, row selection
 * and column sorting by a flag that mouse-down sets and mouse-up clears.
 */
#region Using_Directives

using System;
using System.IO;
using System.Drawing;
using System.Web;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
using Axsase;

#endregion

namespace BrilaVex
{
	/// <summary>
	/// Main form for BrilaVex
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Application.Run blocks on this form's message loop until it closes, and the
			// STAThread attribute gives Windows Forms the single-threaded apartment it needs.
			Application.Run(new MainForm());
		}
		
        /// <summary>
        /// Form load hack to get the grid to expand instantly
        /// </summary>
        private void MainForm_Load(object sender, System.EventArgs e) 
        {
            //Kludge to make the data grids expand instantly and fill the tabs
            // after the main form is first displayed and its size changes from the InitializeComponent() default 
            this.Size = new Size(this.Size.Width-1, this.Size.Height);
            // Shrinking the width by one pixel and then restoring it forces two layout passes with
            // the same final size. MainForm_Resize also runs each time but does nothing, because
            // the window is not minimized.
            this.Size = new Size(this.Size.Width+1, this.Size.Height);
        }
        /// <summary>
        /// Confirm exit
        /// </summary>
		private void MainForm_Closing(object sender, CancelEventArgs e)
		{
            // If anything in the scan throws, the exception is logged and e.Cancel stays false, so
            // the window closes without asking.
            try
            {
                // Restore the main form so a confirmation dialog can be seen
                this.WindowState = FormWindowState.Normal;
            
                // One pending row is enough to ask, so the loop breaks on the first row whose
                // snipe info equals the pending marker.
                bool bConfirmClose = false;
                foreach (DataRow dr in m_theMonitor.m_dsMonitor.Tables[Constants.DATASET_MONITOR].Rows)
                {
                    // The cast needs a string in this column: a DBNull value throws
                    // InvalidCastException, which lands in the catch below and lets the close go
                    // ahead.
                    if ((string)dr[Constants.MONITOR_COLUMN_SNIPEINFO] == Constants.SNIPE_PENDING)
                    {
                        bConfirmClose = true;
                        break;
                    }
                }
                if (bConfirmClose)
                {
                    DialogResult result1 = MessageBox.Show("If you close BrilaVex now, any pending snipe bids will NOT be placed as long as BrilaVex is closed.\nWhen you restart BrilaVex, your pending snipes will be reloaded.  Any snipes yet to expire will be automatically reactivated when BrilaVex is restarted.\n\nAre you sure you want to close BrilaVex?", "Pending Snipes Detected", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Only an answer of No cancels the close. Yes leaves e.Cancel false and the
                    // form closes.
                    if (result1 == DialogResult.No)
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception theException)
            {
                // Every handler in this class follows the same pattern: log the class, method and
                // message through ExceptionLog, then return normally.
                ExceptionLog("[Class=MainForm][Method=MainForm_Closing][ExceptionMessage=" + theException.Message + "]");
            }
		}
        /// <summary>
        /// Event for main form resizing - hides from view (iff minimized)
        /// </summary>
		private void MainForm_Resize(object sender, System.EventArgs e)
		{
            try
            {
                // Hide only clears Visible. WindowState stays Minimized, which is why
                // MainForm_Closing sets it back to Normal before it shows its question.
                if (this.WindowState == FormWindowState.Minimized)
                {
                    Hide();
                }
            }
            catch (Exception theException)
            {
                ExceptionLog("[Class=MainForm][Method=MainForm_Resize][ExceptionMessage=" + theException.Message + "]");
            }
		}
		/// <summary>
		/// Maps the Delete key to the program's own deletion for the current tab. Only tab 0
		/// (monitored auctions) and tab 2 (search criteria) respond, and every other tab ignores
		/// the key.
		/// </summary>
		private void mainKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            try
            {
                if (e.KeyCode == Keys.Delete)
                {
                    switch (m_tabControlMain.SelectedIndex)
                    {
                        case 0:
                            // The delete button's Enabled state is the only gate here. The
                            // screen-state routines set it, so Delete removes nothing that the
                            // button could not remove.
                            if (m_deleteMonitorButton.Enabled == true)
                            {
                                DeleteSelectedMonitor();
                            }
                            break;
                        case 2:
                            if (m_deleteButton.Enabled == true)
                            {
                                DeleteSelectedCriteria();
                            }
                            break;
                    }
                }
            }
            catch (Exception theException)
            {
                ExceptionLog("[Class=MainForm][Method=mainKeyUp][ExceptionMessage=" + theException.Message + "]");
            }
		}

		/// <summary>
		/// Mono's DataGrid removes its selected rows on Delete even when ReadOnly: in a grid the
		/// key is kept from it and left to mainKeyUp, the program's own deletion.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// FromHandle returns null for a handle that belongs to no managed control, and such
			// keys fall through to the base. The Parent test also catches focus inside a child of
			// a grid, such as its cell edit box.
			Control theControl = Control.FromHandle(msg.HWnd);
			if (keyData == Keys.Delete && theControl != null && (theControl is DataGrid || theControl.Parent is DataGrid))
			{
				// Returning true marks the key as handled, so the grid's own key processing never
				// sees Delete.
				return true;
			}
			// All other keys, and Delete outside a grid, keep their normal routing, including menu
			// shortcuts.
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// Every grid is ReadOnly; Mono's DataGrid still edits row 0 of an empty list that allows
		/// new rows, and fails, when it gets the focus. Its list is told that it takes none.
		/// </summary>
		private void m_dataGrid_DataSourceChanged(object sender, System.EventArgs e)
		{
			try
			{
				// One handler can serve all grids because the grid comes from sender. A sender
				// that is not a DataGrid throws here and is only logged.
				DataGrid theDataGrid = (DataGrid)sender;
				// An unbound grid, such as after SetDataBinding(null, "") in
				// CreateNewMonitorDataRow, has no list to adjust. Binding it again raises this
				// event once more, and AllowNew is then set to false on the new list. The cast to
				// DataView holds only while grids are bound to DataSet or DataTable sources.
				if (theDataGrid.DataSource != null)
				{
					((DataView)((CurrencyManager)theDataGrid.BindingContext[theDataGrid.DataSource, theDataGrid.DataMember]).List).AllowNew = false;
				}
			}
			catch (Exception theException)
			{
				ExceptionLog("[Class=MainForm][Method=m_dataGrid_DataSourceChanged][ExceptionMessage=" + theException.Message + "]");
			}
		}

        /// <summary>
        /// Screen refresh
        /// </summary>
		private void m_tabControlMain_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            try
            {
                // Each case runs the matching screen-state routine for its tab. The toolbar drives
                // only the web browser, so only tab 8, the browser page, enables it.
                switch (m_tabControlMain.SelectedIndex)
                {
                    case 0:
                        m_toolBar.Enabled = false;
                        SetMonitorScreenStates();
                        // This runs after SetMonitorScreenStates, so the refresh button's Click
                        // handler reloads the monitor with button states that already match the
                        // current selection.
                        m_refreshButton.PerformClick();
                        break;
                    case 1:
                        m_toolBar.Enabled = false;
                        SetSearchScreenStates();
                        break;
                    case 2:
                        m_toolBar.Enabled = false;
                        SetSearchCriteriaScreenStates();
                        break;
                    case 3:
                        m_toolBar.Enabled = false;
                        SetBINScreenStates();
                        break;
                    case 4:
                        m_toolBar.Enabled = false;
                        SetBidsScreenStates();
                        break;
                    case 5:
                        m_toolBar.Enabled = false;
                        SetGGGScreenStates();
                        break;
                    case 6:
                        m_toolBar.Enabled = false;
                        SetGlobalScreenStates();
                        break;
                    case 7:
                        m_toolBar.Enabled = false;
                        SetSavedScreenStates();
                        break;
                    case 8:
                        m_toolBar.Enabled = true;
                        break;
                }
            }
            catch (Exception theException)
            {
                ExceptionLog("[Class=MainForm][Method=m_tabControlMain_SelectedIndexChanged][ExceptionMessage=" + theException.Message + "]");
            }
		}

        #region File Menu Event Handlers
        /// <summary>
        /// Call import dialog box
        /// </summary>
        private void m_importMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                // ShowDialog is modal: the main form's handlers wait until the import dialog
                // closes. The dialog gets this form so that it can reach the main form's public
                // members.
                ImportForm theImportForm = new ImportForm(this);
                theImportForm.ShowDialog();
            }
            catch (Exception theException)
            {
                ExceptionLog("[Class=MainForm][Method=m_importMenuItem_Click][ExceptionMessage=" + theException.Message + "]");
            }
        }
        /// <summary>
        /// Print the selected grid
        /// </summary>
		private void m_printMenuItem_Click(object sender, System.EventArgs e)
		{
            try
            {
                PrintTable thePrintTable;

                // The tab index picks which live DataTable is handed to PrintTable. Tab 8 and any
                // other index match no case, so nothing is printed.
                switch (m_tabControlMain.SelectedIndex)
                {
                    case 0:
                        // The table itself is passed, not the grid's view, and the rows printed
                        // are that table's current rows.
                        thePrintTable = new PrintTable(m_theMonitor.m_dsMonitor.Tables[Constants.DATASET_MONITOR], this);
                        thePrintTable.DoPrint();
                        break;
                    case 1:
                        thePrintTable = new PrintTable(m_theEbaySearch.m_dsSearchResults.Tables[Constants.DATASET_SEARCHRESULTS], this);
                        thePrintTable.DoPrint();
                        break;
                    case 2:
                        thePrintTable = new PrintTable(m_theEbaySearch.m_dsSearchCriteria.Tables[Constants.DATASET_SEARCHCRITERIA], this);
                        thePrintTable.DoPrint();
                        break;
                    case 3:
                        thePrintTable = new PrintTable(m_theBINScreener.m_dsBINResults.Tables[Constants.DATASET_BINRESULTS], this);
                        thePrintTable.DoPrint();
                        break;
                    case 4:
                        thePrintTable = new PrintTable(m_theBidsScreener.m_dsBidsResults.Tables[Constants.DATASET_BIDSRESULTS], this);
                        thePrintTable.DoPrint();
                        break;
                    case 5:
                        thePrintTable = new PrintTable(m_theGGGScreener.m_dsGGGResults.Tables[Constants.DATASET_GGGRESULTS], this);
                        thePrintTable.DoPrint();
                        break;
                    case 6:
                        thePrintTable = new PrintTable(m_theGlobalScreener.m_dsGlobalResults.Tables[Constants.DATASET_GLOBALRESULTS], this);
                        thePrintTable.DoPrint();
                        break;
                    case 7:
                        thePrintTable = new PrintTable(m_theSaved.m_dsSaved.Tables[Constants.DATASET_SAVED], this);
                        thePrintTable.DoPrint();
                        break;
                }
            }
            catch (Exception theException)
            {
                ExceptionLog("[Class=MainForm][Method=m_printMenuItem_Click][ExceptionMessage=" + theException.Message + "]");
            }
		}
        /// <summary>
        /// Exit the application after confirmation
        /// </summary>
		private void m_exitMenuItem_Click(object sender, System.EventArgs e)
		{
            try
            {
                // The scan matches MainForm_Closing: it stops at the first row whose snipe info
                // equals the pending marker.
                bool bConfirmClose = false;
                // This is the same pending-snipe check as MainForm_Closing. Application.Exit
                // raises the form's Closing event, so a confirmed exit leaves that handler first
                // and is not asked a second time.
                foreach (DataRow dr in m_theMonitor.m_dsMonitor.Tables[Constants.DATASET_MONITOR].Rows)
                {
                    if ((string)dr[Constants.MONITOR_COLUMN_SNIPEINFO] == Constants.SNIPE_PENDING)
                    {
                        bConfirmClose = true;
                        break;
                    }
                }
                if (bConfirmClose)
                {
                    DialogResult result1 = MessageBox.Show("If you close BrilaVex now, any pending snipe bids will NOT be placed as long as BrilaVex is closed.\nWhen you restart BrilaVex, your pending snipes will be reloaded.  Any snipes yet to expire will be automatically reactivated when BrilaVex is restarted.\n\nAre you sure you want to close BrilaVex?", "Pending Snipes Detected", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // No, or closing the box, does nothing and the application keeps running.
                    if (result1 == DialogResult.Yes)
                    {
                        // A new delegate for the same target and method removes the matching
                        // subscription. Application.Exit then closes the form without
                        // MainForm_Closing asking again.
                        this.Closing -= new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
                        Application.Exit();
                    }
                }
                else
                {
                    // With no pending snipes, MainForm_Closing still runs during Exit, but its own
                    // scan finds nothing and it does not ask.
                    Application.Exit();
                }
            }
            catch (Exception theException)
            {
                ExceptionLog("[Class=MainForm][Method=m_exitMenuItem_Click][ExceptionMessage=" + theException.Message + "]");
            }
		}
        #endregion

        #region View Menu Event Handlers
		/// <summary>
		/// The View menu handlers only set SelectedTab. Setting it raises SelectedIndexChanged when
		/// the selection changes, so the per-tab setup happens in that handler and not here.
		/// </summary>
		private void m_monitorMenuItem_Click(object sender, System.EventArgs e)
		{
            m_tabControlMain.SelectedTab = m_tabPageMonitor;
		}

		private void m_searchResultsMenuItem_Click(object sender, System.EventArgs e)
		{
            m_tabControlMain.SelectedTab = m_tabPageSearchResults;
        }

		private void m_searchCriteriaMenuItem_Click(object sender, System.EventArgs e)
		{
            m_tabControlMain.SelectedTab = m_tabPageSearchCriteria;
		}

		private void m_BINMenuItem_Click(object sender, System.EventArgs e)
		{
            m_tabControlMain.SelectedTab = m_tabPageBIN;
		}

		private void m_BidsMenuItem_Click(object sender, System.EventArgs e)
		{
            m_tabControlMain.SelectedTab = m_tabPageBids;
		}

		private void m_goingGoneMenuItem_Click(object sender, System.EventArgs e)
		{
            m_tabControlMain.SelectedTab = m_tabPageGoing;
		}

		private void m_globalMenuItem_Click(object sender, System.EventArgs e)
		{
            m_tabControlMain.SelectedTab = m_tabPageGlobal;
		}

		private void m_SavedMenuItem_Click(object sender, System.EventArgs e)
		{
            m_tabControlMain.SelectedTab = m_tabPageSaved;
		}
        private void m_browserMenuItem_Click(object sender, System.EventArgs e)
        {
            m_tabControlMain.SelectedTab = m_tabPageBrowser;
        }
        #endregion

        #region Country Menu Event Handlers
		/// <summary>
		/// Each country item follows the same pattern: picking the current country does nothing,
		/// and any other choice is confirmed and then applied through ChangeCountry.
		/// </summary>
		private void m_australiaMenuItem_Click(object sender, System.EventArgs e)
		{
            if (m_theCountry != Country.Australia)
            {
                if (ConfirmChangeCountry())
                {
                    ChangeCountry(Country.Australia);
                }
            }
		}
		private void m_canadaMenuItem_Click(object sender, System.EventArgs e)
		{
            if (m_theCountry != Country.Canada)
            {
                if (ConfirmChangeCountry())
                {
                    ChangeCountry(Country.Canada);
                }
            }
		}
        private void m_ukMenuItem_Click(object sender, System.EventArgs e)
        {
            if (m_theCountry != Country.UK)
            {
                if (ConfirmChangeCountry())
                {
                    ChangeCountry(Country.UK);
                }
            }
        }
        private void m_usaMenuItem_Click(object sender, System.EventArgs e)
        {
            if (m_theCountry != Country.USA)
            {
                if (ConfirmChangeCountry())
                {
                    ChangeCountry(Country.USA);
                }
            }
        }
        /// <summary>
        /// Alerts the user that changing countries will remove all monitored items
        /// </summary>
        private bool ConfirmChangeCountry()
        {
            // Defaults to true, so an empty monitor table, or an exception while checking, allows
            // the change without asking.
            bool bReturnValue = true;
            try
            {
                // Only monitored auctions prompt a question. The search and screener results that
                // ChangeCountry also clears are removed without one.
                if (m_theMonitor.m_dsMonitor.Tables[Constants.DATASET_MONITOR].Rows.Count > 0)
                {
                    // Button1 is Yes, so Enter accepts the change.
                    DialogResult ask = MessageBox.Show("Changing countries will cause your monitored auctions to be deleted.\nAre you sure you want to change country and lose all your monitored auctions?", "Confirm Country Change", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1 );
                    if (ask == DialogResult.No)
                    {
                        bReturnValue = false;
                    }
                }
            }
            catch (Exception theException)
            {
                ExceptionLog("[Class=MainForm][Method=ConfirmChangeCountry][ExceptionMessage=" + theException.Message + "]");
            }
            return bReturnValue;
        }
        #endregion
        /// <summary>
        /// Changes the country
        /// </summary>
        private void ChangeCountry(Country a_Country)
        {
            // A step that throws is logged and skips every later step, while the steps already
            // done, such as the new m_theCountry value and menu checks, stay in place.
            try
            {
                // GetEbaySiteExtension takes no argument. So the country field and menu checks are
                // updated before it and SetTitleBarText run below.
                m_theCountry = a_Country;
                // Each of the four cases leaves exactly one country item checked. A Country value
                // without a case leaves the checks as they were.
                switch (a_Country)
                {
                    case Country.Australia:
                        m_australiaMenuItem.Checked = true;
                        m_canadaMenuItem.Checked = false;
                        m_ukMenuItem.Checked = false;
                        m_usaMenuItem.Checked = false;
                        break;
                    case Country.Canada:
                        m_australiaMenuItem.Checked = false;
                        m_canadaMenuItem.Checked = true;
                        m_ukMenuItem.Checked = false;
                        m_usaMenuItem.Checked = false;
                        break;
                    case Country.UK:
                        m_australiaMenuItem.Checked = false;
                        m_canadaMenuItem.Checked = false;
                        m_ukMenuItem.Checked = true;
                        m_usaMenuItem.Checked = false;
                        break;
                    case Country.USA:
                        m_australiaMenuItem.Checked = false;
                        m_canadaMenuItem.Checked = false;
                        m_ukMenuItem.Checked = false;
                        m_usaMenuItem.Checked = true;
                        break;
                }
                // Update the title bar text
                SetTitleBarText();
                // The Home toolbar button uses this URL. It is only rebuilt here, so the browser
                // stays on its current page until Home is pressed.
                m_sHomeURL = "http://www.ebay." + GetEbaySiteExtension();

                // Stop all monitor refresh and screener threads if they are running
                StopMonitorRefreshThread();
                // These stop calls come before the clears below, so the tables are emptied only
                // after the threads that fill them have been told to stop.
                StopSearchThread();
                StopBINThread();
                StopBidsThread();
                StopGGGThread();
                StopGlobalThread();

                // Clear results
                m_theMonitor.m_dsMonitor.Tables[Constants.DATASET_MONITOR].Rows.Clear();
                // Only result tables are emptied. The search-criteria and saved tables keep their
                // rows across a country change.
                m_theEbaySearch.m_dsSearchResults.Tables[Constants.DATASET_SEARCHRESULTS].Rows.Clear();
                m_theBINScreener.m_dsBINResults.Tables[Constants.DATASET_BINRESULTS].Rows.Clear();
                m_theBidsScreener.m_dsBidsResults.Tables[Constants.DATASET_BIDSRESULTS].Rows.Clear();
                m_theGGGScreener.m_dsGGGResults.Tables[Constants.DATASET_GGGRESULTS].Rows.Clear();
                m_theGlobalScreener.m_dsGlobalResults.Tables[Constants.DATASET_GLOBALRESULTS].Rows.Clear();

                // Clear category selections
                m_theSelectCategoryForm.m_sSelectedCategoryNumber = "";

                // Get new categories for this country
                m_theSelectCategoryForm.RefreshCategories();

                // The old snipe form is disposed and a new one is built with this form as its
                // owner, so nothing from the previous country's snipe form carries over.
                m_theSnipeForm.Dispose();
                m_theSnipeForm = new SnipeForm(this);
            }
            catch (Exception theException)
            {
                ExceptionLog("[Class=MainForm][Method=ChangeCountry][ExceptionMessage=" + theException.Message + "]");
            }
        }

        /// <summary>
        /// Settings menu item click event, which launches the setting dialog box
        /// </summary>
        private void m_settingsMenuItem_Click(object sender, System.EventArgs e)
        {
            // The same settings form instance is shown every time, so its controls keep their
            // values between openings. This handler has no try block.
            m_theSettingsForm.ShowDialog();
        }
        /// <summary>
        /// Activation menu item click event, which launches the registration dialog
        /// </summary>
        private void m_registerMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Only a return of 0 leads to the registration dialog; any other value takes the
                // already-registered branch.
                if (m_axSafeSerial.IsRegistered() == 0)
                {
                    // Not registered prompt for key
                    RegisterForm theRegisterForm = new RegisterForm(this, m_axSafeSerial);
                    theRegisterForm.ShowDialog();
                }
                else
                {
                    // Registered, display thank you box
                    MessageBox.Show("BrilaVex is already registered on this machine.\nThank you for purchasing BrilaVex!", "BrilaVex", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception theException)
            {
                ExceptionLog("[Class=MainForm][Method=m_registerMenuItem_Click][ExceptionMessage=" + theException.Message + "]");
            }
        }
        /// <summary>
        /// Help menu event, launches the help file
        /// </summary>
        private void m_helpContentsMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The help file is given by name only, with no folder.
                Help.ShowHelp(this, "BrilaVexHelp.chm");
            }
            catch (Exception theException)
            {
                ExceptionLog("[Class=MainForm][Method=m_helpContentsMenuItem_Click][ExceptionMessage=" + theException.Message + "]");
            }
        }
        /// <summary>
        /// About menu item event, launches the about dialog box
        /// </summary>
		private void m_aboutMenuItem_Click(object sender, System.EventArgs e)
		{
            try
            {
                AboutForm theAboutForm = new AboutForm(this);
                theAboutForm.ShowDialog();
            }
            catch (Exception theException)
            {
                ExceptionLog("[Class=MainForm][Method=m_aboutMenuItem_Click][ExceptionMessage=" + theException.Message + "]");
            }
		}
        /// <summary>
        /// Font size increase event
        /// </summary>
        private void m_increaseFontContextMenuItem_Click(object sender, System.EventArgs e)
        {
            // The monitor grid's font is the reference for all eight grids, so after any change
            // they all share one size. For example, 8.25 pt becomes 9.25 pt everywhere. This Font
            // constructor produces Regular style.
            Font CurrentFont = m_dataGridMonitor.Font;
            Font newFont = new Font(CurrentFont.FontFamily, CurrentFont.Size + 1);
            m_dataGridMonitor.Font = newFont;
            m_dataGridSearchResults.Font = newFont;
            m_dataGridSearchCriteria.Font = newFont;
            m_dataGridBINResults.Font = newFont;
            m_dataGridBidsResults.Font = newFont;
            m_dataGridGGGResults.Font = newFont;
            m_dataGridGlobalResults.Font = newFont;
            m_dataGridSaved.Font = newFont;
        }
        /// <summary>
        /// Font size decrase event
        /// </summary>
        private void m_decreaseFontContextMenuItem_Click(object sender, System.EventArgs e)
        {
            Font CurrentFont = m_dataGridMonitor.Font;
            // Math.Abs mirrors results below zero. For example, 9.25 pt becomes 8.25 pt, and 0.5
            // pt gives -0.5, which becomes 0.5 pt.
            Font newFont = new Font(CurrentFont.FontFamily, Math.Abs(CurrentFont.Size - 1));
            m_dataGridMonitor.Font = newFont;
            m_dataGridSearchResults.Font = newFont;
            m_dataGridSearchCriteria.Font = newFont;
            m_dataGridBINResults.Font = newFont;
            m_dataGridBidsResults.Font = newFont;
            m_dataGridGGGResults.Font = newFont;
            m_dataGridGlobalResults.Font = newFont;
            m_dataGridSaved.Font = newFont;
        }
        /// <summary>
        /// Toolbar click event
        /// </summary>
        private void m_toolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            try
            {
                // The browser's Navigate takes its optional arguments as ref object, so flags and
                // the empty frame, post-data and header values are held in boxed locals.
                object urlFlags = 0;
                // The tests are separate ifs, but a click carries one button, so at most one
                // branch runs.
                if (e.Button == m_toolBarButtonHome)
                {
                    object urlEmpty = "";
                    m_webBrowser.Navigate(m_sHomeURL, ref urlFlags, ref urlEmpty, ref urlEmpty, ref urlEmpty);
                }
                if (e.Button == m_toolBarButtonBack)
                {
                    m_webBrowser.GoBack();
                }
                if (e.Button == m_toolBarButtonNext)
                {
                    m_webBrowser.GoForward();
                }
                if (e.Button == m_toolBarButtonRefresh)
                {
                    // The refresh level is boxed into a local because Refresh2 takes it by ref.
                    object level = 3;
                    m_webBrowser.Refresh2(ref level);
                }
                if (e.Button == m_toolBarButtonStop)
                {
                    m_webBrowser.Stop();
                }
                if (e.Button == m_toolBarButtonCompleted)
                {
                    // Each search button needs non-empty text in the search box. With empty text
                    // the click does nothing and shows no message.
                    if (m_searchTextBox.Text.Length > 0)
                    {
                        object urlEmpty = "";
                        // The completed-items URL is built by the search object from m_sCategory
                        // and the raw text. The text does not pass through FormatSearchString
                        // here, unlike the external searches below.
                        string sURL = m_theEbaySearch.GetCompletedItemsURL(m_sCategory, m_searchTextBox.Text);
                        m_webBrowser.Navigate(sURL, ref urlFlags, ref urlEmpty, ref urlEmpty, ref urlEmpty);
                    }
                }
                if (e.Button == m_toolBarButtonFroogle)
                {
                    if (m_searchTextBox.Text.Length > 0)
                    {
                        object urlEmpty = "";
                        string sURL = "http://froogle.google.com/froogle?q=";
                        // Only four characters are escaped, and the rest go in as typed. For
                        // example, "a&b c" becomes "a%26b c".
                        sURL += FormatSearchString(m_searchTextBox.Text);
                        m_webBrowser.Navigate(sURL, ref urlFlags, ref urlEmpty, ref urlEmpty, ref urlEmpty);
                    }
                }
                if (e.Button == m_toolBarButtonGoogle)
                {
                    if (m_searchTextBox.Text.Length > 0)
                    {
                        object urlEmpty = "";
                        string sURL = "http://www.google.com/search?&q=";
                        sURL += FormatSearchString(m_searchTextBox.Text);
                        m_webBrowser.Navigate(sURL, ref urlFlags, ref urlEmpty, ref urlEmpty, ref urlEmpty);
                    }
                }
                if (e.Button == m_toolBarButtonCNET)
                {
                    if (m_searchTextBox.Text.Length > 0)
                    {
                        object urlEmpty = "";
                        string sURL = "http://www.search.com/search?q=";
                        sURL += FormatSearchString(m_searchTextBox.Text);
                        // Fixed query parameters follow the escaped search term.
                        sURL += "&channel=1&cat=19";
                        m_webBrowser.Navigate(sURL, ref urlFlags, ref urlEmpty, ref urlEmpty, ref urlEmpty);
                    }
                }
                if (e.Button == m_toolBarButtonAmazon)
                {
                    if (m_searchTextBox.Text.Length > 0)
                    {
                        object urlEmpty = "";
                        string sURL = "http://www.amazon.com/exec/obidos/search-handle-url/index=blended&field-keywords=";
                        sURL += FormatSearchString(m_searchTextBox.Text);
                        m_webBrowser.Navigate(sURL, ref urlFlags, ref urlEmpty, ref urlEmpty, ref urlEmpty);
                    }
                }
                if (e.Button == m_toolBarButtonYahooAuctions)
                {
                    if (m_searchTextBox.Text.Length > 0)
                    {
                        object urlEmpty = "";
                        string sURL = "http://search.auctions.shopping.yahoo.com/search/auc?alocale=0us&p=";
                        sURL += FormatSearchString(m_searchTextBox.Text);
                        m_webBrowser.Navigate(sURL, ref urlFlags, ref urlEmpty, ref urlEmpty, ref urlEmpty);
                    }
                }
                if (e.Button == m_toolBarButtonImport)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // If the URL holds no item number, this freshly built object is what the
                    // validity test below checks.
                    EbayItemInfo theEbayItemInfo = new EbayItemInfo();
                    // The URL is upper-cased so "&item=" matches in any case. For example,
                    // "...?x&item=123&y=1" gives "&ITEM=" at p, the number starts at p+6, and it
                    // ends at the next "&", giving "123". With no later "&", the number runs to
                    // the end. An item that is the first parameter, after "?", is not found.
                    string sCurrentURL = m_webBrowser.LocationURL.ToUpper();
                    int iNumLocation = sCurrentURL.IndexOf("&ITEM=");
                    if (iNumLocation != -1)
                    {
                        iNumLocation += 6;
                        int iEndNumLocation = sCurrentURL.IndexOf("&", iNumLocation);
                        if (iEndNumLocation == -1)
                        {
                            iEndNumLocation = sCurrentURL.Length;
                        }
                        string sItemNumber = sCurrentURL.Substring(iNumLocation, iEndNumLocation - iNumLocation);
                        theEbayItemInfo = m_theEbaySearch.GetEbayItemInfo(sItemNumber, false, false, false);
                    }
                    // The import counts only when the item is flagged valid, has a non-empty title
                    // and is not the "INVALID ITEM" marker.
                    if (theEbayItemInfo.m_bValid && theEbayItemInfo.m_sTitle.Length > 0 && theEbayItemInfo.m_sTitle != "INVALID ITEM")
                    {
                        m_theMonitor.AddAuction(theEbayItemInfo);
                        m_importStatusLabel.Text = "Import OK";
                        m_importStatusLabel.ForeColor = Color.Green;
                        m_importStatusLabel.Refresh();
                        // DoEvents handles pending messages before Sleep blocks the UI thread. For
                        // the next two seconds the window does not respond, and then the label is
                        // cleared.
                        Application.DoEvents();
                        Thread.Sleep(2000);
                        m_importStatusLabel.Text = "";
                        // Switching to the monitor tab raises SelectedIndexChanged, which
                        // refreshes the monitor so the new auction shows.
                        m_tabControlMain.SelectedTab = m_tabPageMonitor;
                    }
                    else
                    {
                        m_importStatusLabel.Text = "Import FAILED";
                        m_importStatusLabel.ForeColor = Color.Red;
                        m_importStatusLabel.Refresh();
                        Application.DoEvents();
                        Thread.Sleep(2000);
                        m_importStatusLabel.Text = "";
                    }
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception theException)
            {
                ExceptionLog("[Class=MainForm][Method=m_toolBar_ButtonClick][ExceptionMessage=" + theException.Message + "]");
            }
        }
        /// <summary>
        /// This function replaces the % , &, # and + symbols with their URL references
        /// </summary>
        private string FormatSearchString(string a_sSearch)
        {
            string sReturnValue = "";
            try
            {
                // "%" must be replaced first. Otherwise the "%" in the later codes would be
                // escaped again. For example, "5%+" becomes "5%25" and then "5%25%2B", whereas
                // doing "%" last would turn "%2B" into "%252B".
                sReturnValue = a_sSearch.Replace("%", "%25");
                sReturnValue = sReturnValue.Replace("&", "%26");
                sReturnValue = sReturnValue.Replace("#", "%23");
                sReturnValue = sReturnValue.Replace("+", "%2B");
            }
            catch (Exception theException)
            {
                // A null argument throws here, and the caller then gets an empty string, so
                // nothing is appended to its URL.
                sReturnValue = "";
                ExceptionLog("[Class=MainForm][Method=FormatSearchString][ExceptionMessage=" + theException.Message + "]");
            }
            return sReturnValue;
        }
        /// <summary>
        /// Locates the double-clicked row in the monitor screen, and calls BrowseItem()
        /// </summary>
        private void m_dataGridMonitor_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                // The binding manager for the monitor table's DataSource and member gives the
                // grid's current row. With no rows, Current throws, the exception is logged, and
                // nothing is browsed.
                BindingManagerBase bm = BindingContext[m_dataGridMonitor.DataSource, Constants.DATASET_MONITOR];
                DataRowView dRowView = (DataRowView)bm.Current;
                DataRow selectedDataRow = dRowView.Row;
                string sURL = m_theEbaySearch.GetBrowseItemURL(selectedDataRow);
                // The casts need the title and category columns to hold strings. A DBNull in
                // either goes to the catch.
                BrowseItem(sURL, (string)selectedDataRow[Constants.MONITOR_COLUMN_TITLE], (string)selectedDataRow[Constants.MONITOR_COLUMN_CATEGORY]);
            }
            catch (Exception theException)
            {
                ExceptionLog("[Class=MainForm][Method=m_dataGridMonitor_DoubleClick][ExceptionMessage=" + theException.Message + "]");
            }
        }
        
        /// <summary>
        /// Monitor Screen mouse down event
        /// </summary>
        private void m_dataGridMonitor_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                //Check to see if resize column actions is occuring
                DataGrid.HitTestInfo hti;
                // Mouse-down only records the start of a column-resize drag. All click handling
                // waits for mouse-up, so releasing a resize drag is not taken as a click or a
                // sort.
                hti = m_dataGridMonitor.HitTest(new Point(e.X, e.Y));
                if (hti.Type == DataGrid.HitTestType.ColumnResize)
                {
                    m_bResizeColumn = true;
                }
            }
            catch (Exception theException)
            {
                ExceptionLog("[Class=MainForm][Method=m_dataGridMonitor_MouseDown][ExceptionMessage=" + theException.Message + "]");
            }
        }

        /// <summary>
        /// Monitor Screen mouse up event
        /// </summary>
        private void m_dataGridMonitor_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // While the flag is set, the mouse-up that ends a resize does nothing else, not
                // even SetMonitorScreenStates.
                if (m_bResizeColumn)
                {
                    //Clicking and dragging to resize a column
                    m_bResizeColumn = false;
                }
                else
                {
                    DataGrid.HitTestInfo hti;
                    //Used to determine area of data grid that was clicked on
                    hti = m_dataGridMonitor.HitTest(new Point(e.X, e.Y));
                    if ((hti.Row == -1) && (hti.Column == -1))
                    {
                        //Upper left hand corner of the data grid clicked
                        int iNumRows = m_dataGridMonitor.BindingContext[m_dataGridMonitor.DataSource, m_dataGridMonitor.DataMember].Count;
                        // Row 0 alone decides the toggle. If it is selected, every row is
                        // unselected. Otherwise every row is selected. For example, with rows 0
                        // and 1 selected and row 2 not, all three become unselected.
                        if (iNumRows > 0)
                        {
                            bool bSelect = (m_dataGridMonitor.IsSelected(0)) ? false : true;
                            for (int iRow = 0; iRow < iNumRows; iRow++)
                            {
                                if (bSelect)
                                {
                                    m_dataGridMonitor.Select(iRow);
                                }
                                else
                                {
                                    m_dataGridMonitor.UnSelect(iRow);
                                }
                            }
                        }
                    }
                    else if ((hti.Type == DataGrid.HitTestType.RowHeader) || (hti.Type == DataGrid.HitTestType.Cell))
                    {
                        //Select a row when a cell is clicked
                        if (hti.Type == DataGrid.HitTestType.Cell)
                        {
                            // A row-header click is left to the grid's own selection. A cell click
                            // selects that cell's row here.
                            m_dataGridMonitor.Select(hti.Row);
                        }
                    }
                    else if (hti.Type == DataGrid.HitTestType.ColumnHeader)
                    {
                        //Sort column
                        StopMonitorRefreshThread();
                        // The refresh thread is stopped before sorting and is not restarted here.
                        // hti.Column indexes the table's Columns directly, so the grid's column
                        // positions must match the table's column order.
                        SortByColumn(m_theMonitor.m_dsMonitor.Tables[Constants.DATASET_MONITOR].Columns[hti.Column].ColumnName, m_theMonitor.m_dsMonitor.Tables[Constants.DATASET_MONITOR]);
                    }
                    //Set enabled states for buttons
                    SetMonitorScreenStates();
                }
            }
            catch (Exception theException)
            {
                ExceptionLog("[Class=MainForm][Method=m_dataGridMonitor_MouseUp][ExceptionMessage=" + theException.Message + "]");
            }
        }
        /// <summary>
        /// Adds a new auction to the monitor screen
        /// </summary>
        public void CreateNewMonitorDataRow(EbayItemInfo theEbayItemInfo)
        {
            try
            {
                // Rows whose item ID is already in the table, and items whose title is blank or
                // whitespace, are skipped without any message.
                if (m_theMonitor.ItemExistsInMonitorTable(theEbayItemInfo.m_sItemID) == false && theEbayItemInfo.m_sTitle.Trim().Length > 0)
                {
                    DataRow dataRow;
                    dataRow = m_theMonitor.m_dsMonitor.Tables[Constants.DATASET_MONITOR].NewRow();
                    // fill new row with given data
                    dataRow[Constants.MONITOR_COLUMN_ITEMID] = theEbayItemInfo.m_sItemID;
                    dataRow[Constants.MONITOR_COLUMN_CATEGORY] = theEbayItemInfo.m_sCategory;
                    dataRow[Constants.MONITOR_COLUMN_TITLE] = theEbayItemInfo.m_sTitle;
                    dataRow[Constants.MONITOR_COLUMN_HIGHBID] = theEbayItemInfo.m_sHighBid;
                    dataRow[Constants.MONITOR_COLUMN_NUMBIDS] = theEbayItemInfo.m_sBids;
                    dataRow[Constants.MONITOR_COLUMN_SHIPPING] = theEbayItemInfo.m_sShipping;
                    dataRow[Constants.MONITOR_COLUMN_TIMELEFT] = theEbayItemInfo.m_sTimeRemaining;
                    // Both snipe columns start at SNIPE_NONE. The no-bids test further down may
                    // then overwrite the snipe info.
                    dataRow[Constants.MONITOR_COLUMN_SNIPEINFO] = Constants.SNIPE_NONE;
                    dataRow[Constants.MONITOR_COLUMN_SNIPEBID] = Constants.SNIPE_NONE;
                    // Only a " -" after the first character clears the field. For example, "abc
                    // -x" has index 3 and gives an empty value, while a string starting with " -"
                    // is kept.
                    if (theEbayItemInfo.m_sFairMarket.IndexOf(" -") > 0) //Check for errors in the strings
                    {
                        dataRow[Constants.MONITOR_COLUMN_FAIRMARKET] = "";
                    }
                    else
                    {
                        dataRow[Constants.MONITOR_COLUMN_FAIRMARKET] = theEbayItemInfo.m_sFairMarket;
                    }
                    if (theEbayItemInfo.m_sPercentBelowFairMarket.IndexOf(" -") > 0) //Check for errors in the strings
                    {
                        dataRow[Constants.MONITOR_COLUMN_PERCENTBELOW] = "";
                    }
                    else
                    {
                        dataRow[Constants.MONITOR_COLUMN_PERCENTBELOW] = theEbayItemInfo.m_sPercentBelowFairMarket;
                    }
                    // An item with no bids gets SNIPE_NOT_ALLOWED as its snipe info, while its
                    // snipe bid stays SNIPE_NONE.
                    if (theEbayItemInfo.m_sBids == Constants.NO_BIDS)
                    {
                        dataRow[Constants.MONITOR_COLUMN_SNIPEINFO] = Constants.SNIPE_NOT_ALLOWED;
                    }
                    // Mono's DataGrid fails on a first row added while it is bound: unbound here, bound again below
                    m_dataGridMonitor.SetDataBinding(null, "");
                    m_theMonitor.m_dsMonitor.Tables[Constants.DATASET_MONITOR].Rows.Add(dataRow);
                    m_dataGridMonitor.SetDataBinding(m_theMonitor.m_dsMonitor, Constants.DATASET_MONITOR);
                    // Each child control of the rebound grid is enabled again, so it responds
                    // after the unbind and rebind.
                    foreach (Control c in m_dataGridMonitor.Controls)
                    {
                        c.Enabled = true;
                    }
                    // The XML is written only when a row was actually added, so skipped duplicates
                    // and blank titles leave the saved file untouched.
                    m_theMonitor.WriteXML();	// Update the XML

                }
            }
            catch (Exception theException)
            {
                ExceptionLog("[Class=MainForm][Method=CreateNewMonitorDataRow][ExceptionMessage=" + theException.Message + "]");
            }
        }
    }
}
