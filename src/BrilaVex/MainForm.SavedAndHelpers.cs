/*
 * Handles the main form's global-screen results grid and saved-items grid, and provides shared
 * helpers for the rest of MainForm. StopGlobalThread and DoWebRequest work together through
 * m_bStopThreadPending and m_bWebTransactionPending, so that the global screen worker is only
 * aborted between web transactions. The saved grid's mouse handlers turn clicks into select-all
 * toggles, single-row selection or column sorts through SortByColumn. Each change to the saved
 * table is followed by SetSavedScreenStates to update the buttons and by WriteXML to persist the
 * table. Almost every method catches its own exceptions and passes them to ExceptionLog, which
 * never throws, so UI events and worker calls keep running after a failure.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Data;
using System.Web;
using System.Net;
using System.IO;
using System.Text;
using Quiksoft.FreeSMTP;
using System.Web.Mail;
using System.Drawing;
using AxSHDocVw;



namespace BrilaVex
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        #region Event Section

        /// <summary>
        /// Returns true only when m_bGlobalScreenRunning was set on entry; button and progress bar
        /// states are refreshed whether or not anything was stopped.
        /// </summary>
        public bool StopGlobalThread()
        {
            // stop the Global Screen Monitor Refresh thread, returns TRUE if a thread had to be stopped
            bool stopped = false;
            try
            {
                // stop any global screening that is in progress
                if (m_bGlobalScreenRunning == true)
                {
                    // stop the worker thread
                    try
                    {
                        if (m_globalScreenThread != null)
                        {
                            // the global screen thread is running, wait for it to be at a 
                            // proper place to be stopped, else it might be in the middle of a write or
                            // web transaction so stopping it prematurely corrupts things

                            m_bStopThreadPending = true;
                            // Handshake with DoWebRequest: once the stop flag is raised, a worker
                            // that finishes its request clears m_bWebTransactionPending and then
                            // spins on the stop flag, so the abort below lands in that spin loop
                            // and not in the middle of a request.
                            while (m_bWebTransactionPending == true)
                            {
                                Thread.Sleep(100);
                            }

                            // it won't take long for the thread do die since it is just waiting in a spin
                            // loop on our  say-so, so our blocking it here shouldn't be too bad
                            m_globalScreenThread.Abort();
                            // Clearing the reference lets a later call skip the abort when the
                            // screen is stopped again.
                            m_globalScreenThread = null;

                            // The flag must be lowered after the abort, or any other caller of
                            // DoWebRequest would spin forever in its wait loops.
                            m_bStopThreadPending = false;


                        }

                    }
                    catch (Exception myException)
                    {
                        // if eception, reset the StopPending flag
                        m_bStopThreadPending = false;

                        // Logging does not return early; the code below still marks the screen as
                        // stopped and reports true.
                        ExceptionLog("[Class=MainForm][Method=StopGlobalThread][ExceptionMessage=" + myException.Message + "]");
                    }

                    // set progress bar and global buttons to defaults
                    m_bGlobalScreenRunning = false;
                    stopped = true;

                    // Builds the status text from the result count, for example 1 row gives
                    // "Search complete -- 1 matching item returned" and 3 rows give "Search
                    // complete -- 3 matching items returned".
                    int iItems = m_theGlobalScreener.m_dsGlobalResults.Tables[Constants.DATASET_GLOBALRESULTS].Rows.Count;
                    string strLabel = "Search complete -- " + iItems + " matching ";
                    if (iItems == 1)
                        strLabel += "item ";
                    else
                        strLabel += "items ";

                    strLabel += "returned";

                    m_currentCategoryLabel.Text = strLabel;
                }
                // Runs even when no screen was running, so calling this method also resyncs the
                // global buttons.
                SetGlobalScreenStates();
            }
            catch (Exception myException)
            {
                ExceptionLog("[Class=MainForm][Method=StopGlobalThread2][ExceptionMessage=" + myException.Message + "]");
            }

            return stopped;
        }

        /// <summary>
        /// Copies every selected global result into the monitor through AddAuction, flags it as
        /// monitored and clears its selection, so pressing the button twice does not add the same
        /// rows again.
        /// </summary>
        private void m_monitorGlobalButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // stop monitor thread if running
                StopMonitorRefreshThread();

                // loop through selected rows
                for (int iRow = 0; iRow < m_theGlobalScreener.m_dsGlobalResults.Tables[Constants.DATASET_GLOBALRESULTS].Rows.Count; iRow++)
                {
                    // Assumes grid row i shows table row i; both loops index the DataTable and the
                    // grid with the same counter.
                    if (m_dataGridGlobalResults.IsSelected(iRow) == true)
                    {
                        DataRow drRowFrom = m_theGlobalScreener.m_dsGlobalResults.Tables[Constants.DATASET_GLOBALRESULTS].Rows[iRow];

                        EbayItemInfo theItemInfo = new EbayItemInfo();
                        // Every column is cast to string, so a non-string value throws; the catch
                        // then logs and stops the loop, and rows already added stay added.
                        theItemInfo.m_sItemID = (string)drRowFrom[Constants.GLOBALRESULTS_COLUMN_ITEMID];
                        theItemInfo.m_sCategory = (string)drRowFrom[Constants.GLOBALRESULTS_COLUMN_CATEGORY];
                        theItemInfo.m_sTitle = (string)drRowFrom[Constants.GLOBALRESULTS_COLUMN_TITLE];
                        theItemInfo.m_sHighBid = (string)drRowFrom[Constants.GLOBALRESULTS_COLUMN_HIGHBID];
                        theItemInfo.m_sBids = (string)drRowFrom[Constants.GLOBALRESULTS_COLUMN_NUMBIDS];
                        theItemInfo.m_sFairMarket = (string)drRowFrom[Constants.GLOBALRESULTS_COLUMN_FAIRMARKET];
                        theItemInfo.m_sPercentBelowFairMarket = (string)drRowFrom[Constants.GLOBALRESULTS_COLUMN_PERCENTBELOW];
                        theItemInfo.m_sTimeRemaining = (string)drRowFrom[Constants.GLOBALRESULTS_COLUMN_TIMELEFT];

                        // add the auction
                        m_theMonitor.AddAuction(theItemInfo);

                        // set the monitored flag to yes
                        drRowFrom[Constants.GLOBALRESULTS_COLUMN_MONITOR] = Constants.YES;  
                      
                        // unselect row
                        m_dataGridGlobalResults.UnSelect(iRow);
                    }
                }
            }
            catch (Exception myException)
            {
                ExceptionLog("[Class=MainForm][Method=m_monitorGlobalButton_Click][ExceptionMessage=" + myException.Message + "]");
            }
        }

        /// <summary>
        /// Opens the settings dialog whenever the check state changes and no email address is set,
        /// so alerts have an address to send to.
        /// </summary>
        private void m_notifyCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (m_theSettingsForm.m_emailTextBox.Text.Length == 0)
                    m_theSettingsForm.ShowDialog();
            }
            catch (Exception myException)
            {
                ExceptionLog("[Class=MainForm][Method=m_notifyCheckBox_CheckedChanged][ExceptionMessage=" + myException.Message + "]");
            }
        }

        /// <summary>
        /// Opens the shared category picker in global mode; its fields are reset before each
        /// ShowDialog because the same form instance is reused for other modes.
        /// </summary>
        private void m_selectGlobalCategoriesButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // select categories for global screener
                this.Enabled = false;
                // Global mode accepts top-level categories and uses tree checkboxes so several
                // categories can be picked at once.
                m_theSelectCategoryForm.m_bAllowTopLevel = true;
                m_theSelectCategoryForm.m_enumSelectCategoryMode = SelectCategoryMode.Global;

                // allow multiple categories to be selected
                m_theSelectCategoryForm.m_globalCategoryTreeView.CheckBoxes = true;
                m_theSelectCategoryForm.m_sSelectedCategoryNumber = "";
                m_theSelectCategoryForm.ShowDialog();
                // The main form is disabled while the modal picker is open and enabled again once
                // it closes.
                this.Enabled = true;
            }
            catch (Exception myException)
            {
                ExceptionLog("[Class=MainForm][Method=m_selectGlobalCategoriesButton_Click][ExceptionMessage=" + myException.Message + "]");
            }
        }

        /// <summary>
        /// Recomputes global-tab controls from scratch: both buttons start disabled, print is
        /// enabled when any result exists, and monitor only when at least one row is selected.
        /// </summary>
        private void SetGlobalScreenStates()
        {
            try
            {
                m_monitorGlobalButton.Enabled = false;
                m_printMenuItem.Enabled = false;

                // reflect stopped/not started status
                if (m_bGlobalScreenRunning == true)
                    m_globalScreenButton.Text = "Halt Global Screen";
                else
                {
                    m_globalScreenButton.Text = "Start Global Screen!";
                    // Resetting the progress bar only when stopped leaves a running screen's
                    // progress untouched.
                    m_globalProgressBar.Value = 0;
                }

                // check if items are selected, disable/enable
                if (m_theGlobalScreener.m_dsGlobalResults.Tables[Constants.DATASET_GLOBALRESULTS].Rows.Count > 0)
                {
                    m_printMenuItem.Enabled = true;
                    for (int iRow = 0; iRow < m_theGlobalScreener.m_dsGlobalResults.Tables[Constants.DATASET_GLOBALRESULTS].Rows.Count; iRow++)
                    {
                        if (m_dataGridGlobalResults.IsSelected(iRow) == true)
                        {
                            m_monitorGlobalButton.Enabled = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception myException)
            {
                ExceptionLog("[Class=MainForm][Method=SetGlobalScreenStates][ExceptionMessage=" + myException.Message + "]");
            }
        }

        /// <summary>
        /// Opens the double-clicked saved item in the embedded browser, using the URL built by
        /// GetBrowseItemURL and the row's title and category.
        /// </summary>
        private void m_dataGridSaved_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                // The binding manager's Current gives the row under the grid cursor as a
                // DataRowView, which is unwrapped to reach the underlying DataRow.
                BindingManagerBase cm = this.BindingContext[m_dataGridSaved.DataSource, Constants.DATASET_SAVED];
                DataRowView dataView = (DataRowView)cm.Current;
                DataRow drRow = dataView.Row;

                // fetch item URL and launch browser
                string url = m_theEbaySearch.GetBrowseItemURL(drRow);
                BrowseItem(url, (string)drRow[Constants.SAVED_COLUMN_TITLE], (string)drRow[Constants.SAVED_COLUMN_CATEGORY]);

            }
            catch (Exception myException)
            {
                ExceptionLog("[Class=MainForm][Method=m_dataGridSaved_DoubleClick][ExceptionMessage=" + myException.Message + "]");
            }
        }

        /// <summary>
        /// Records that a column-resize drag has started so the matching MouseUp does not count as
        /// a click.
        /// </summary>
        private void m_dataGridSaved_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                DataGrid.HitTestInfo theInfo = m_dataGridSaved.HitTest(new Point(e.X, e.Y));
                if (theInfo.Type == DataGrid.HitTestType.ColumnResize)
                    m_bResizeColumn = true;
            }
            catch (Exception myException)
            {
                ExceptionLog("[Class=MainForm][Method=m_dataGridSaved_MouseDown][ExceptionMessage=" + myException.Message + "]");
            }
        }

        /// <summary>
        /// Interprets a release on the saved grid as a corner click, a cell click or a
        /// column-header click, then refreshes the saved buttons; a release that ends a column
        /// resize does nothing else.
        /// </summary>
        private void m_dataGridSaved_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // The flag is cleared here so only the one release after a resize is ignored.
                if (m_bResizeColumn == true)
                    m_bResizeColumn = false;
                else
                {
                    DataGrid.HitTestInfo theInfo = m_dataGridSaved.HitTest(new Point(e.X, e.Y));

                    // A hit with neither row nor column is the top-left corner, which toggles
                    // selection of every row.
                    if (theInfo.Row == -1 && theInfo.Column == -1) // select all 
                    {
                        if (m_dataGridSaved.BindingContext[m_dataGridSaved.DataSource, m_dataGridSaved.DataMember].Count > 0)
                        {
                            // The first row's state decides the direction: if row 0 is unselected
                            // every row is selected, otherwise every row is unselected, whatever
                            // the other rows were.
                            bool bSelect = m_dataGridSaved.IsSelected(0) == false;
                            for (int i = 0; i < m_dataGridSaved.BindingContext[m_dataGridSaved.DataSource, m_dataGridSaved.DataMember].Count; i++)
                            {
                                if (bSelect == true)
                                    m_dataGridSaved.Select(i);
                                else
                                    m_dataGridSaved.UnSelect(i);
                            }
                        }
                    }
                    else if (theInfo.Type == DataGrid.HitTestType.RowHeader || theInfo.Type == DataGrid.HitTestType.Cell)
                    {
                        // Only cell clicks select here; a row-header click falls into this branch
                        // but changes nothing.
                        if (theInfo.Type == DataGrid.HitTestType.Cell)
                            m_dataGridSaved.Select(theInfo.Row);
                    }
                    else if (theInfo.Type == DataGrid.HitTestType.ColumnHeader)
                    {
                        // The monitor refresh thread is stopped before the sort rebuilds the
                        // table's rows.
                        StopMonitorRefreshThread();

                        DataTable theTable = m_theSaved.m_dsSaved.Tables[Constants.DATASET_SAVED];
                        // The hit column index is used as a DataTable column index, so grid
                        // columns must appear in table column order.
                        SortByColumn(theTable.Columns[theInfo.Column].ColumnName, theTable);
                    }
       
                    // Runs after every handled click so delete, edit-note and print buttons match
                    // the new selection.
                    SetSavedScreenStates();
                }
            }
            catch (Exception myException)
            {
                ExceptionLog("[Class=MainForm][Method=m_dataGridSaved_MouseUp][ExceptionMessage=" + myException.Message + "]");
            }
        }

        /// <summary>
        /// Copies a monitor row into the saved table unless that item ID is already saved; a
        /// duplicate leaves the table and file unchanged.
        /// </summary>
        public void CreateNewSavedDataRow(DataRow a_monitorRow)
        {
            try
            {
                // check for item in saved table
                if (m_theSaved.ItemExistsInSavedTable((string)a_monitorRow[Constants.MONITOR_COLUMN_ITEMID]) == false)
                {
                    DataTable saveTable = m_theSaved.m_dsSaved.Tables[Constants.DATASET_SAVED];
                    DataRow newSavedRow = saveTable.NewRow();

                    // Each saved column takes the monitor column of the same meaning; monitor
                    // columns without a saved counterpart are dropped.
                    newSavedRow[Constants.SAVED_COLUMN_ITEMID] = a_monitorRow[Constants.MONITOR_COLUMN_ITEMID];
                    newSavedRow[Constants.SAVED_COLUMN_CATEGORY] = a_monitorRow[Constants.MONITOR_COLUMN_CATEGORY];
                    newSavedRow[Constants.SAVED_COLUMN_TITLE] = a_monitorRow[Constants.MONITOR_COLUMN_TITLE];
                    newSavedRow[Constants.SAVED_COLUMN_HIGHBID] = a_monitorRow[Constants.MONITOR_COLUMN_HIGHBID];
                    newSavedRow[Constants.SAVED_COLUMN_NUMBIDS] = a_monitorRow[Constants.MONITOR_COLUMN_NUMBIDS];
                    newSavedRow[Constants.SAVED_COLUMN_SHIPPING] = a_monitorRow[Constants.MONITOR_COLUMN_SHIPPING];
                    newSavedRow[Constants.SAVED_COLUMN_SNIPEBID] = a_monitorRow[Constants.MONITOR_COLUMN_SNIPEBID];
                    newSavedRow[Constants.SAVED_COLUMN_FAIRMARKET] = a_monitorRow[Constants.MONITOR_COLUMN_FAIRMARKET];
                    newSavedRow[Constants.SAVED_COLUMN_PERCENTBELOW] = a_monitorRow[Constants.MONITOR_COLUMN_PERCENTBELOW];
                    // New saved rows start with an empty note; notes are edited later through
                    // NoteForm.
                    newSavedRow[Constants.SAVED_COLUMN_NOTE] = "";

                    // save row to dataset
                    // Mono's DataGrid fails on a first row added while it is bound: unbound here, bound again below
                    m_dataGridSaved.SetDataBinding(null, "");
                    m_theSaved.m_dsSaved.Tables[Constants.DATASET_SAVED].Rows.Add(newSavedRow);
                    m_dataGridSaved.SetDataBinding(m_theSaved.m_dsSaved, Constants.DATASET_SAVED);

                    // The grid's child controls are enabled again after rebinding so the grid
                    // stays usable.
                    foreach (System.Windows.Forms.Control theControl in m_dataGridSaved.Controls)
                        theControl.Enabled = true;

                    // write saved file out
                    m_theSaved.WriteXML();
                }
            }
            catch (Exception myException)
            {
                ExceptionLog("[Class=MainForm][Method=CreateNewSavedDataRow][ExceptionMessage=" + myException.Message + "]");
            }
        }

        /// <summary>
        /// Opens NoteForm on the saved row under the grid cursor, then rewrites the saved file.
        /// </summary>
        private void m_editNoteButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                BindingManagerBase cm = this.BindingContext[m_dataGridSaved.DataSource, Constants.DATASET_SAVED];
                DataRowView dataView = (DataRowView)cm.Current;
                DataRow drRow = dataView.Row;

                // launch note editor
                NoteForm theNoteForm = new NoteForm(drRow);
                // NoteForm edits the DataRow directly, and WriteXML below runs whatever the dialog
                // result is.
                theNoteForm.ShowDialog();

                // save edit to file
                m_theSaved.WriteXML();
            }
            catch (Exception myException)
            {
                ExceptionLog("[Class=MainForm][Method=m_editNoteButton_Click][ExceptionMessage=" + myException.Message + "]");
            }
        }

        /// <summary>
        /// Either clears the whole saved table when the delete-all box is checked, or deletes only
        /// the selected rows; both paths rebind the grid, refresh buttons and rewrite the file.
        /// </summary>
        private void m_deleteSavedButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (m_deleteAllSavedCheckBox.Checked == true)
                {
                    // Rows.Clear removes the rows outright, and the delete-all box is unchecked so
                    // the next press deletes only the selection again.
                    m_theSaved.m_dsSaved.Tables[Constants.DATASET_SAVED].Rows.Clear();
                    m_deleteAllSavedCheckBox.Checked = false;
                }
                else
                {
                    // get selected row indexes
                    ArrayList alRowIndexes = new ArrayList();
                    // Selected indexes are gathered first, in ascending order, before anything is
                    // deleted.
                    for (int iRow = 0; iRow < m_theSaved.m_dsSaved.Tables[Constants.DATASET_SAVED].Rows.Count; iRow++)
                    {
                        if (m_dataGridSaved.IsSelected(iRow) == true)
                            alRowIndexes.Add(iRow);
                    }

                    // delete selected rows
                    for (int i = alRowIndexes.Count; i > 0; i--)
                    {
                        // Deleting from the highest index down keeps the lower indexes valid:
                        // Delete on a row added since the last AcceptChanges removes it from the
                        // collection and shifts later rows. For selections 1 and 3, row 3 goes
                        // first and row 1 still points at the same row.
                        int iRow = (int)alRowIndexes[i-1];
                        m_theSaved.m_dsSaved.Tables[Constants.DATASET_SAVED].Rows[iRow].Delete();
                    }
                }
                // Bound again so that the grid's current row is not left on a deleted row
                m_dataGridSaved.SetDataBinding(m_theSaved.m_dsSaved, Constants.DATASET_SAVED);

                // Buttons are recomputed after the rebinding so they reflect the post-deletion
                // selection.
                SetSavedScreenStates();

                // save deletion to file
                m_theSaved.WriteXML();
            }
            catch (Exception myException)
            {
                ExceptionLog("[Class=MainForm][Method=m_deleteSavedButton_Click][ExceptionMessage=" + myException.Message + "]");
            }
        }

        /// <summary>
        /// Enables saved-tab buttons by selection count: none selected leaves delete and edit note
        /// disabled, one enables both, and two or more enable delete only.
        /// </summary>
        private void SetSavedScreenStates()
        {
            try
            {
                m_deleteSavedButton.Enabled = false;
                m_editNoteButton.Enabled = false;
                m_printMenuItem.Enabled = false;

                // check if items are selected, disable/enable
                if (m_theSaved.m_dsSaved.Tables[Constants.DATASET_SAVED].Rows.Count > 0)
                {
                    m_printMenuItem.Enabled = true;

                    int iRowsSelected = 0;

                    for (int iRow = 0; iRow < m_theSaved.m_dsSaved.Tables[Constants.DATASET_SAVED].Rows.Count; iRow++)
                    {
                        if (m_dataGridSaved.IsSelected(iRow) == true)
                        {
                            // Counting stops at two because the rules only tell apart zero, one
                            // and more than one.
                            if (++iRowsSelected > 1)
                                break;
                        }
                    }

                    // if 1 row selected, then enable delete/edit note button
                    if (iRowsSelected == 1)
                    {
                        m_deleteSavedButton.Enabled = true;
                        m_editNoteButton.Enabled = true;
                    }
                    // if >1 rows selected, then enable delete button and disable edit note button
                    else if (iRowsSelected > 1)
                    {
                        m_deleteSavedButton.Enabled = true;
                        m_editNoteButton.Enabled = false;
                    }
                }
            }
            catch (Exception myException)
            {
                ExceptionLog("[Class=MainForm][Method=SetSavedScreenStates][ExceptionMessage=" + myException.Message + "]");
            }
        }

        /// <summary>
        /// Records the URL, description and category on the form, switches to the browser tab and
        /// starts navigation; the page loads asynchronously after this returns.
        /// </summary>
        public void BrowseItem(string a_sURL, string a_sDescription, string a_sCategory)
        {
            try
            {
                m_sHomeURL = a_sURL;
                m_searchTextBox.Text = a_sDescription;
                m_sCategory = a_sCategory;
                m_tabControlMain.SelectedTab = m_tabPageBrowser;

                // fire off web request for page
                object flags = 0, headers = "", post = "";
                // The ActiveX Navigate takes its optional arguments as ref objects, so they are
                // boxed into locals first.
                m_webBrowser.Navigate(m_sHomeURL, ref flags, ref post, ref headers, ref post);
                
            }
            catch (Exception myException)
            {
                ExceptionLog("[Class=MainForm][Method=BrowseItem][ExceptionMessage=" + myException.Message + "]");
            }
        }

        /// <summary>
        /// Sends the alert to the single configured address, which is also used as the sender.
        /// Returns false only when both send attempts fail.
        /// </summary>
        public bool DoEmailAlert(string a_sSubject, string a_sBody)
        {
            bool bSuccess = true;
            // Both addresses read the same settings text box.
            string sFrom = m_theSettingsForm.m_emailTextBox.Text;
            string sTo = m_theSettingsForm.m_emailTextBox.Text;

            try
            {
                // The first attempt uses System.Web.Mail's SmtpMail.
                SmtpMail.Send(sFrom, sTo, a_sSubject, a_sBody);
            }
            catch (Exception myException)
            {
                ExceptionLog("[Class=MainForm][Method=DoEmailAlert][ExceptionMessage=" + myException.Message + "]");

                try
                {
                    // The fallback goes through the FreeSMTP library with the SMTP server typed
                    // into the settings form.
                    SMTP.QuickSend(m_theSettingsForm.m_smtpTextBox.Text, sTo, sFrom, a_sSubject, a_sBody, BodyPartFormat.Plain);
                }
                catch (Exception myException1)
                {
                    bSuccess = false;
                    ExceptionLog("[Class=MainForm][Method=DoEmailAlert1][ExceptionMessage=" + myException1.Message + "]");
                }
            }
            // The result stays true when either attempt succeeds; every failure is also written to
            // the exception log.
            return bSuccess;
        }

        /// <summary>
        /// Fetches a URL and returns the response body as a string, or an empty string when the
        /// request fails. While a snipe is in progress, only snipe transactions may go out; any
        /// other request throws before anything is sent.
        /// </summary>
        public string DoWebRequest(string a_sURL, bool a_bSnipeTransaction)
        {
            string sResult = "";

            // if no snipe in progess or a snipe is in progress and the request is a snipe transaction, perform web request, otherwise throw an exception
            if (m_bSnipeInProgress == false || (m_bSnipeInProgress == true && a_bSnipeTransaction == true))
            {
                try
                {
                    // The lock lets one request run at a time. Inside it, the method first waits
                    // out a pending stop, then sets m_bWebTransactionPending so StopGlobalThread
                    // knows not to abort during the request.
                    lock(this)
                    {
                        // working around .NET threading security issues
                        while (m_bStopThreadPending == true)
                        {
                            Thread.Sleep(100);
                        }
                        m_bWebTransactionPending = true;

                        HttpWebRequest httpRequest;
                        httpRequest = (HttpWebRequest)WebRequest.Create(a_sURL);

                        // Proxy settings are stored as strings in m_drSettings, so the flags go
                        // through Convert.ToBoolean and the port through Convert.ToInt32; a
                        // malformed value throws and the request is logged as failed.
                        if (Convert.ToBoolean((string)m_drSettings[Constants.CONFIG_SETTINGS_PROXYENABLE]) == true)
                        {
                            WebProxy myProxy = new WebProxy((string)m_drSettings[Constants.CONFIG_SETTINGS_PROXYSERVER], Convert.ToInt32((string)m_drSettings[Constants.CONFIG_SETTINGS_PROXYPORT]));
                            if (Convert.ToBoolean((string)m_drSettings[Constants.CONFIG_SETTINGS_PROXYDEFAULT]) == true)
                                myProxy.Credentials = CredentialCache.DefaultCredentials;
                            else
                                myProxy.Credentials = new NetworkCredential((string)m_drSettings[Constants.CONFIG_SETTINGS_PROXYUSERNAME], (string)m_drSettings[Constants.CONFIG_SETTINGS_PROXYPASSWORD]);

                            httpRequest.Proxy = myProxy;
                        }          
          
                        HttpWebResponse httpResponse = null;
                        Stream streamResponse = null;

                        // GetResponse throws on protocol errors, which sends control to the catch
                        // and returns an empty result.
                        httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                        streamResponse = httpResponse.GetResponseStream();
                        StreamReader streamRead = new StreamReader(streamResponse);
                        sResult = streamRead.ReadToEnd();
                        streamRead.Close();
                        httpResponse.Close();

                        // working around .NET threading security issues
                        m_bWebTransactionPending = false;
                        // After the transaction flag is cleared, the worker parks here while a
                        // stop is pending, which is where StopGlobalThread aborts it.
                        while (m_bStopThreadPending == true)
                        {
                            Thread.Sleep(100);
                        }
                    }
                }
                catch (Exception myException)
                {
                    // reset this flag to allow thread about to be shut down to do so
                    m_bWebTransactionPending = false;
                    // Clearing the flag in the catch keeps StopGlobalThread from spinning forever
                    // after a failed request.
                    ExceptionLog("[Class=MainForm][Method=DoWebRequest][ExceptionMessage=" + myException.Message + "]");
                }
            }
            else
                throw new Exception("Snipe in progress, no other web traffic allowed");

            // An empty string is what every failed request returns, so callers cannot tell a
            // failure from an empty page.
            return sResult;
        }
       
        /// <summary>
        /// Aborts the clock sync thread if one was created; both the abort and any outer failure
        /// are logged and not rethrown.
        /// </summary>
        public void StopClockSyncThread()
        {
            // stop the Clock Sync thread 
            try
            {
                if (m_clockSyncThread != null)
                {
                    // stop the worker thread
                    try
                    {
                        // The field is not cleared after the abort.
                        m_clockSyncThread.Abort();
                    }
                    catch (Exception myException)
                    {
                        ExceptionLog("[Class=MainForm][Method=StopClockSyncThread][ExceptionMessage=" + myException.Message + "]");
                    }
                }
            }
            catch (Exception myException)
            {
                ExceptionLog("[Class=MainForm][Method=StopClockSyncThread2][ExceptionMessage=" + myException.Message + "]");
            }
        }

        /// <summary>
        /// Any mouse press on the tray icon shows the form again and restores it from the minimized
        /// state.
        /// </summary>
        private void m_notifyIcon_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // restore from tray
                this.Show();
                this.WindowState = FormWindowState.Normal;
            }
            catch (Exception myException)
            {
                ExceptionLog("[Class=MainForm][Method=m_notifyIcon_MouseDown][ExceptionMessage=" + myException.Message + "]");
            }
        }

        #endregion


        #region Private Section

        /// <summary>
        /// Rebuilds the table with its rows ordered by one column. Each call flips the column's
        /// sort-direction flag, so repeated header clicks alternate the order. The rows are placed
        /// into an ArrayList by insertion, and copies are imported back in that order before the
        /// original rows are removed.
        /// </summary>
        private void SortByColumn(string a_sColumn, DataTable a_table) // simple insertion sort :(
        {
            try
            {
                // Row references are copied into an array first because the table is appended to
                // and pruned below while these originals are still needed.
                DataRow[] rowArray = new DataRow[a_table.Rows.Count];
                a_table.Rows.CopyTo(rowArray, 0);
                if (rowArray.Length > 0)
                {
                    ArrayList arrayList = new ArrayList();
                    // Seeds the list with the first row; each insertion loop below starts at i = 1
                    // and places every later row against the rows already in the list.
                    arrayList.Add(rowArray[0]); // add 1st row to determine direction of sort

                    // The column must already hold a bool under PROPERTY_SORT; if it is missing
                    // the cast throws and the catch leaves the table unsorted.
                    bool bUp = (bool)a_table.Columns[a_sColumn].ExtendedProperties[Constants.PROPERTY_SORT];
                    a_table.Columns[a_sColumn].ExtendedProperties.Remove(Constants.PROPERTY_SORT);
                    // Stores the flipped direction for the next click; this call sorts with the
                    // value read before the flip.
                    a_table.Columns[a_sColumn].ExtendedProperties.Add(Constants.PROPERTY_SORT, !bUp);

                    switch (a_sColumn)
                    {
                        // boolean sorts - no reserve, paypal, title/desc
                        case "No Reserve?":
                        case "PayPal?":
                        case "Title & Desc?":
                        {
                            // Boolean columns rebuild the list from empty. With bUp, true rows are
                            // put in front and false rows appended, and the reverse without bUp;
                            // inserting at index 0 reverses the original order among the front
                            // group.
                            arrayList.Clear();
                            for (int i = 0; i < rowArray.Length; i++)
                            {
                                if (bUp == true)
                                {
                                    // For example, with bUp and rows A true, B false, C true, the
                                    // list grows [A], then [A, B], then [C, A, B].
                                    if ((bool)rowArray[i][a_sColumn] == true)
                                        arrayList.Insert(0, rowArray[i]);
                                    else 
                                        arrayList.Add(rowArray[i]);
                                }
                                else if ((bool)rowArray[i][a_sColumn] == false)
                                    arrayList.Insert(0, rowArray[i]);
                                else
                                    arrayList.Add(rowArray[i]);
                            }
                        }
                        break;

                        // percentage sorts
                        case "%Below": 
                        {
                            // Values containing " -" are not parsed and take Decimal.MinValue, so
                            // with bUp they end up last and otherwise first.
                            Decimal dInvalidValue = Decimal.MinValue;
                            for (int i = 1; i < rowArray.Length; i++)
                            {
                                string sValuei = (string)rowArray[i][a_sColumn];
                                sValuei = sValuei.TrimEnd('%'); // strip off '%' character
                                Decimal dValuei = dInvalidValue;
                                // The trailing '%' is stripped first, so "12.5%" parses as 12.5;
                                // any other text that is not a number throws and aborts the sort.
                                if (sValuei.IndexOf(" -") == -1)
                                    dValuei = Convert.ToDecimal(sValuei);

                                // The row is inserted before the first placed row it should
                                // precede. With bUp and values 5, 20, 10, the list grows [5], then
                                // [20, 5], then [20, 10, 5], so bUp gives largest first.
                                for (int j = 0; j < i; j++)
                                {
                                    string sValuej = (string)((DataRow)arrayList[j])[a_sColumn];
                                    sValuej = sValuej.TrimEnd('%'); // strip off '%' character
                                    Decimal dValuej = dInvalidValue;
                                    if (sValuej.IndexOf(" -") == -1)
                                        dValuej = Convert.ToDecimal(sValuej);

                                    // Equal values never satisfy the strict comparison, so a row
                                    // lands after rows of the same value and the earlier row order
                                    // is kept among equals.
                                    if (bUp == true)
                                    {
                                        if (dValuej < dValuei)
                                        {
                                            arrayList.Insert(j, rowArray[i]);
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        if (dValuej > dValuei)
                                        {
                                            arrayList.Insert(j, rowArray[i]);
                                            break;
                                        }
                                    }

                                    // Reaching the last placed row without inserting appends the
                                    // row at the end.
                                    if (j == arrayList.Count - 1)
                                    {
                                        arrayList.Add(rowArray[i]);
                                        break;
                                    }
                                }
                            }
                        }
                        break;

                        // decimal sorts
                        case "High Bid":
                        case "BIN Price":
                        case "S&H":
                        case "#Bids":
                        case "Snipe Bid":
                        case "Fair Market":
                        case "Category":
                        case "Min Item Price":
                        case "Max Item Price":
                        case "Min Shipping":
                        case "Max Shipping":
                        {
                            // Same insertion scheme as the percentage case, but parsing goes
                            // through GetDecimal, and values containing " -" again sort as
                            // Decimal.MinValue.
                            Decimal dInvalidValue = Decimal.MinValue;
                            for (int i = 1; i < rowArray.Length; i++)
                            {
                                string sValuei = (string)rowArray[i][a_sColumn];
                                Decimal dValuei = dInvalidValue;
                                // The Category column is also parsed through GetDecimal in this
                                // case.
                                if (sValuei.IndexOf(" -") == -1)
                                    dValuei = m_theEbaySearch.GetDecimal(sValuei);

                                for (int j = 0; j < i; j++)
                                {
                                    string sValuej = (string)((DataRow)arrayList[j])[a_sColumn];
                                    Decimal dValuej = dInvalidValue;
                                    if (sValuej.IndexOf(" -") == -1)
                                        dValuej = m_theEbaySearch.GetDecimal(sValuej);

                                    if (bUp == true)
                                    {
                                        if (dValuej < dValuei)
                                        {
                                            arrayList.Insert(j, rowArray[i]);
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        if (dValuej > dValuei)
                                        {
                                            arrayList.Insert(j, rowArray[i]);
                                            break;
                                        }
                                    }

                                    if (j == arrayList.Count - 1)
                                    {
                                        arrayList.Add(rowArray[i]);
                                        break;
                                    }
                                }
                            }
                        }
                        break;

                        // time left string sorts
                        case "Time Left":
                        {
                            for (int i = 1; i < rowArray.Length; i++)
                            {
                                string sTimeLefti = (string)rowArray[i][a_sColumn];

                                // Time-left strings are compared as TimeSpans; a string
                                // GetTimeSpan cannot parse becomes TimeSpan.MinValue and sorts at
                                // the far end.
                                TimeSpan tsTimeLefti = GetTimeSpan(sTimeLefti);

                                for (int j = 0; j < i; j++)
                                {
                                    string sTimeLeftj = (string)((DataRow)arrayList[j])[a_sColumn];
                                    TimeSpan tsTimeLeftj = GetTimeSpan(sTimeLeftj);

                                    if (bUp == true)
                                    {
                                        if (tsTimeLeftj < tsTimeLefti)
                                        {
                                            arrayList.Insert(j, rowArray[i]);
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        if (tsTimeLeftj > tsTimeLefti)
                                        {
                                            arrayList.Insert(j, rowArray[i]);
                                            break;
                                        }
                                    }

                                    if (j == arrayList.Count - 1)
                                    {
                                        arrayList.Add(rowArray[i]);
                                        break;
                                    }
                                }
                            }
                        }
                        break;

                        default:
                        {
                            // write out all string columns
                            for (int i = 1; i < rowArray.Length; i++)
                            {
                                for (int j = 0; j < i; j++)
                                {
                                    if (bUp == true)
                                    {
                                        // Any column not named above is compared as text with
                                        // String.CompareTo, placing rows the same way as the
                                        // numeric cases.
                                        if (((string)((DataRow)arrayList[j])[a_sColumn]).CompareTo((string)rowArray[i][a_sColumn]) < 0)
                                        {
                                            arrayList.Insert(j, rowArray[i]);
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        if (((string)((DataRow)arrayList[j])[a_sColumn]).CompareTo((string)rowArray[i][a_sColumn]) > 0)
                                        {
                                            arrayList.Insert(j, rowArray[i]);
                                            break;
                                        }
                                    }

                                    if (j == arrayList.Count - 1)
                                    {
                                        arrayList.Add(rowArray[i]);
                                        break;
                                    }
                                }
                            }
                        }
                        break;
                    }

                    // now write out the items from the array list back to the main result table
                    for (int i = 0; i < arrayList.Count; i++)
                    {
                        DataRow theRow = (DataRow)arrayList[i];
                        // ImportRow appends a copy of each row in sorted order; the original rows
                        // are removed only after every copy has been added.
                        a_table.ImportRow(theRow);

                        // if monitor result set, then update hash table reference to row in the timer object table
                        if (a_table.TableName == Constants.DATASET_MONITOR)
                        {
                            // The copy just imported is the last row of the table.
                            DataRow drNew = a_table.Rows[a_table.Rows.Count-1];

                            if (m_theSnipeForm.m_hashTimerInfo.ContainsKey((string)drNew[Constants.MONITOR_COLUMN_ITEMID]) == true)
                            {
                                TimerInfo theTimerInfo = (TimerInfo)m_theSnipeForm.m_hashTimerInfo[(string)drNew[Constants.MONITOR_COLUMN_ITEMID]];
                                // The snipe form's timer entry is pointed at the new copy, because
                                // the original row it held is removed from the table below.
                                theTimerInfo.m_dataRow = drNew;
                            }
                        }
                    }

                    // remove original rows from result table
                    for (int i = 0; i < rowArray.Length; i++)
                        a_table.Rows.Remove(rowArray[i]);
                }
            }
            catch (Exception myException)
            {
                ExceptionLog("[Class=MainForm][Method=SortByColumn][ExceptionMessage=" + myException.Message + "]"); 
            }
        }
       
        /// <summary>
        /// Parses a time-left string into a TimeSpan. A three-character string is read as minutes
        /// with a trailing 'M'. Longer strings are read as "&lt;n&gt; DAYS &lt;h&gt; ...",
        /// "&lt;n&gt; HOURS &lt;m&gt; ..." or "&lt;m&gt; &lt;word&gt; &lt;s&gt; ...". Any failure
        /// returns TimeSpan.MinValue.
        /// </summary>
        private TimeSpan GetTimeSpan(string a_sTime)
        {
            a_sTime = a_sTime.Trim();

            // MinValue is returned for anything not parsed, including a string longer than three
            // characters that has no space.
            TimeSpan ts = TimeSpan.MinValue;

            try
            {
                // For example, "45M" has length 3 and becomes 45 minutes.
                if (a_sTime.Length != 3)
                {
                    int iIndex;
                    int iValuei;
                    int iValuej;

                    // check for days
                    if (a_sTime.IndexOf("DAYS") != -1)
                    {
                        // Reads the first token and the token between the second and third spaces;
                        // "2 DAYS 5 HOURS" gives days 2 and hours 5. Without a space after the
                        // third token, the Substring length goes negative, throws, and the catch
                        // logs it and returns MinValue.
                        iIndex = a_sTime.IndexOf(" ");
                        iValuei = Convert.ToInt32(a_sTime.Substring(0, iIndex));
   
                        iIndex = a_sTime.IndexOf(" ", iIndex + 1) + 1;
                        int iIndex1 = a_sTime.IndexOf(" ", iIndex);
   
                        iValuej = Convert.ToInt32(a_sTime.Substring(iIndex, iIndex1 - iIndex));

                        ts = new TimeSpan(iValuei, iValuej, 0, 0);
                    }
                    // check for hours
                    else if (a_sTime.IndexOf("HOURS") != -1)
                    {
                        // "3 HOURS 12 MINS" gives 3 hours and 12 minutes by the same token
                        // positions; the keyword match is case-sensitive.
                        iIndex = a_sTime.IndexOf(" ");
                        iValuei = Convert.ToInt32(a_sTime.Substring(0, iIndex));

                        iIndex = a_sTime.IndexOf(" ", iIndex + 1) + 1;
                        int iIndex1 = a_sTime.IndexOf(" ", iIndex);

                        iValuej = Convert.ToInt32(a_sTime.Substring(iIndex, iIndex1 - iIndex));

                        ts = new TimeSpan(iValuei, iValuej, 0);
                    }
                    else // mm ss
                    {
                        iIndex = a_sTime.IndexOf(" ");
                        // Otherwise the first and third tokens become minutes and seconds, so "4
                        // MINS 30 SECS" gives 4 minutes 30 seconds.
                        if (iIndex > 0)
                        {
                            iValuei = Convert.ToInt32(a_sTime.Substring(0, iIndex));

                            iIndex = a_sTime.IndexOf(" ", iIndex + 1) + 1;
                            int iIndex1 = a_sTime.IndexOf(" ", iIndex);

                            iValuej = Convert.ToInt32(a_sTime.Substring(iIndex, iIndex1 - iIndex));

                            ts = new TimeSpan(0, iValuei, iValuej);
                        }
                    } 
                }
                else
                    ts = TimeSpan.FromMinutes(Convert.ToDouble(a_sTime.TrimEnd('M')));
            }
            catch (Exception myException)
            {
                ExceptionLog("[Class=MainForm][Method=GetTimeSpan][ExceptionMessage=" + myException.Message + "]");
            }

            return ts;
        }

        /// <summary>
        /// Returns the domain suffix for m_theCountry; a country not listed gives an empty string.
        /// </summary>
        public string GetEbaySiteExtension()
        {
            string sEbaySiteExtension = "";

            switch (m_theCountry)
            {
                case Country.Australia:
                    sEbaySiteExtension = "com.au";
                    break;
                case Country.Canada:
                    sEbaySiteExtension = "ca";
                    break;
                case Country.UK:
                    sEbaySiteExtension = "co.uk";
                    break;
                case Country.USA:
                    sEbaySiteExtension = "com";
                    break;
            }

            return sEbaySiteExtension;
        }

        /// <summary>
        /// Returns the fixed site ID string for m_theCountry; a country not listed gives an empty
        /// string.
        /// </summary>
        public string GetEbaySiteID()
        {
            string sEbaySiteID = "";

            switch (m_theCountry)
            {
                case Country.Australia:
                    sEbaySiteID = "15";
                    break;
                case Country.Canada:
                    sEbaySiteID = "2";
                    break;
                case Country.UK:
                    sEbaySiteID = "3";
                    break;
                case Country.USA:
                    sEbaySiteID = "1";
                    break;
            }

            return sEbaySiteID;
        }

        /// <summary>
        /// Appends one timestamped line to the exception log file. Every failure is swallowed, so
        /// the catch blocks that call this never throw again.
        /// </summary>
        public void ExceptionLog(string a_sMsg)
        {
            // write the message out to file
            try
            {
                lock (this)
                {
                    // Each entry is "[datetime=...]" followed by the caller's bracketed message
                    // and a newline.
                    string sMsg = "[datetime=" + DateTime.Now.ToString() + "]";
                    sMsg += a_sMsg + "\n";

                    // The file is opened in append mode with ASCII encoding, so characters outside
                    // ASCII are written as '?'; the lock keeps writes from different threads from
                    // interleaving.
                    StreamWriter writer = new StreamWriter(Constants.FILE_EXCEPTIONLOG, true, System.Text.Encoding.ASCII);
                    writer.Write(sMsg);
                    writer.Flush();
                    writer.Close();
                }
            }
            catch
            {
                // any error, just eat it and continue :)
            }
        }
     

        /// <summary>
        /// Shows the registration form modally when the serial control raises OnMaxExecsDone.
        /// </summary>
        private void m_axSafeSerial_OnMaxExecsDone(object sender, System.EventArgs e)
        {
            try
            {
                RegisterForm theRegisterForm = new RegisterForm(this, m_axSafeSerial);
                theRegisterForm.ShowDialog();

                // Cancelling the dialog ends the process at once with exit code 0.
                if (theRegisterForm.DialogResult == DialogResult.Cancel)
                    Environment.Exit(0);
            }
            catch (Exception myException)
            {
                ExceptionLog("[Class=MainForm][Method=m_axSafeSerial_OnMaxExecsDone][ExceptionMessage=" + myException.Message + "]");
            }
        }
        #endregion
    }
}
