/*
 * Measures how long a bid takes to go through and turns the result into the snipe time floor.
 * Clicking the tuner button fetches one page of cheap listings for the main form's country. It
 * walks the page's item IDs through GetBidAmount to pick biddable ones, and bids each through the
 * main form's snipe form until the chosen count of timed bids is reached. Min, max and average
 * seconds are shown as they arrive, and at the end the rounded-up average is written into the
 * snipe form's control and the shared settings row. All work runs on the UI thread while the form
 * is disabled.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using Microsoft.Win32;
using Axsase;
using BrilaVex;

namespace BrilaVex 
{
	/// <summary>
	/// Dialog that places test bids on cheap listings and stores the rounded-up average bid time as
	/// the snipe time floor.
	/// </summary>
	public class SnipeTunerForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// The username also decides, in GetBidAmount, which listings are skipped because this user
		/// is already their high bidder.
		/// </summary>
		string m_sUsername                         = null;
		string m_sPassword                         = null;
		/// <summary>
		/// Supplies the country, web request, search helper, snipe form, settings row and exception
		/// log that every method here relies on.
		/// </summary>
		MainForm m_theMainForm                     = null;
		private System.Windows.Forms.Button m_CancelButton;
		private System.Windows.Forms.ToolTip m_toolTip;
		private System.Windows.Forms.GroupBox m_snipeGroupBox;
		private System.Windows.Forms.Label m_successfulBidsLabel;
		private System.Windows.Forms.Button m_snipeTunerButton;
		private System.Windows.Forms.NumericUpDown m_testBidsNumericUpDown;
		private System.Windows.Forms.Label m_minBidLabel;
		private System.Windows.Forms.Label m_maxBidLabel;
		private System.Windows.Forms.Label m_averageBidLabel;
		private System.Windows.Forms.GroupBox m_resultsGroupBox;
		private System.Windows.Forms.Label m_minBid;
		private System.Windows.Forms.Label m_averageBid;
		private System.Windows.Forms.Label m_maxBid;
		private System.Windows.Forms.Label m_successfulBids;
		private System.Windows.Forms.Label m_testBidsLabel;
		/// <summary>
		/// The Maximum of 10 set here matches the test-bid upper bound; the click handler resets it
		/// to the chosen count.
		/// </summary>
		private System.Windows.Forms.ProgressBar m_progressBar;
		/// <summary>
		/// Shows the title of the listing being examined, and is cleared at the end of a run that
		/// does not throw.
		/// </summary>
		private System.Windows.Forms.Label m_item;
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// The credentials are kept for every test bid placed from this dialog.
        /// </summary>
        public SnipeTunerForm(MainForm a_mainForm, string a_sUsername, string a_sPassword)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            m_theMainForm = a_mainForm;
			m_sUsername   = a_sUsername;
			m_sPassword   = a_sPassword;
		}

		///<summary>
		///Clean up any resources being used.
		///</summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components, here the tooltip's container, are released only on an explicit
			// dispose, not from the finalizer.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SnipeTunerForm));
			this.m_CancelButton = new System.Windows.Forms.Button();
			this.m_successfulBidsLabel = new System.Windows.Forms.Label();
			this.m_snipeGroupBox = new System.Windows.Forms.GroupBox();
			this.m_testBidsNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_testBidsLabel = new System.Windows.Forms.Label();
			this.m_snipeTunerButton = new System.Windows.Forms.Button();
			this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.m_minBidLabel = new System.Windows.Forms.Label();
			this.m_maxBidLabel = new System.Windows.Forms.Label();
			this.m_averageBidLabel = new System.Windows.Forms.Label();
			this.m_resultsGroupBox = new System.Windows.Forms.GroupBox();
			this.m_minBid = new System.Windows.Forms.Label();
			this.m_averageBid = new System.Windows.Forms.Label();
			this.m_maxBid = new System.Windows.Forms.Label();
			this.m_successfulBids = new System.Windows.Forms.Label();
			this.m_progressBar = new System.Windows.Forms.ProgressBar();
			this.m_item = new System.Windows.Forms.Label();
			this.m_snipeGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_testBidsNumericUpDown)).BeginInit();
			this.m_resultsGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_CancelButton
			// 
			this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_CancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_CancelButton.Location = new System.Drawing.Point(552, 168);
			this.m_CancelButton.Name = "m_CancelButton";
			this.m_CancelButton.Size = new System.Drawing.Size(81, 23);
			this.m_CancelButton.TabIndex = 14;
			this.m_CancelButton.Text = "Cancel";
			this.m_toolTip.SetToolTip(this.m_CancelButton, "Click Cancel to close the Snipe Tuner");
			// 
			// m_successfulBidsLabel
			// 
			this.m_successfulBidsLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_successfulBidsLabel.Location = new System.Drawing.Point(16, 32);
			this.m_successfulBidsLabel.Name = "m_successfulBidsLabel";
			this.m_successfulBidsLabel.Size = new System.Drawing.Size(112, 16);
			this.m_successfulBidsLabel.TabIndex = 6;
			this.m_successfulBidsLabel.Text = "Successful Bids :";
			this.m_successfulBidsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_snipeGroupBox
			// 
			this.m_snipeGroupBox.Controls.Add(this.m_testBidsNumericUpDown);
			this.m_snipeGroupBox.Controls.Add(this.m_testBidsLabel);
			this.m_snipeGroupBox.Controls.Add(this.m_snipeTunerButton);
			this.m_snipeGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_snipeGroupBox.Location = new System.Drawing.Point(8, 8);
			this.m_snipeGroupBox.Name = "m_snipeGroupBox";
			this.m_snipeGroupBox.Size = new System.Drawing.Size(304, 144);
			this.m_snipeGroupBox.TabIndex = 1;
			this.m_snipeGroupBox.TabStop = false;
			this.m_snipeGroupBox.Text = "Snipe Tuner";
			// 
			// m_testBidsNumericUpDown
			// 
			this.m_testBidsNumericUpDown.Location = new System.Drawing.Point(160, 48);
			this.m_testBidsNumericUpDown.Maximum = new System.Decimal(new int[] {
																					10,
																					0,
																					0,
																					0});
			this.m_testBidsNumericUpDown.Minimum = new System.Decimal(new int[] {
																					1,
																					0,
																					0,
																					0});
			this.m_testBidsNumericUpDown.Name = "m_testBidsNumericUpDown";
			this.m_testBidsNumericUpDown.Size = new System.Drawing.Size(40, 22);
			this.m_testBidsNumericUpDown.TabIndex = 3;
			this.m_testBidsNumericUpDown.Value = new System.Decimal(new int[] {
																				  5,
																				  0,
																				  0,
																				  0});
			// 
			// m_testBidsLabel
			// 
			this.m_testBidsLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_testBidsLabel.Location = new System.Drawing.Point(24, 48);
			this.m_testBidsLabel.Name = "m_testBidsLabel";
			this.m_testBidsLabel.Size = new System.Drawing.Size(136, 16);
			this.m_testBidsLabel.TabIndex = 2;
			this.m_testBidsLabel.Text = "Number of Test Bids :";
			this.m_testBidsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_snipeTunerButton
			// 
			this.m_snipeTunerButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_snipeTunerButton.Location = new System.Drawing.Point(24, 96);
			this.m_snipeTunerButton.Name = "m_snipeTunerButton";
			this.m_snipeTunerButton.Size = new System.Drawing.Size(256, 23);
			this.m_snipeTunerButton.TabIndex = 4;
			this.m_snipeTunerButton.Text = "Perform Snipe Tuning!";
			this.m_toolTip.SetToolTip(this.m_snipeTunerButton, "Automatically calculate the average snipe time for your system");
			this.m_snipeTunerButton.Click += new System.EventHandler(this.m_snipeTunerButton_Click);
			// 
			// m_toolTip
			// 
			this.m_toolTip.ShowAlways = true;
			// 
			// m_minBidLabel
			// 
			this.m_minBidLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_minBidLabel.Location = new System.Drawing.Point(16, 56);
			this.m_minBidLabel.Name = "m_minBidLabel";
			this.m_minBidLabel.Size = new System.Drawing.Size(120, 16);
			this.m_minBidLabel.TabIndex = 8;
			this.m_minBidLabel.Text = "Minimum Bid Time :";
			this.m_minBidLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_maxBidLabel
			// 
			this.m_maxBidLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_maxBidLabel.Location = new System.Drawing.Point(16, 80);
			this.m_maxBidLabel.Name = "m_maxBidLabel";
			this.m_maxBidLabel.Size = new System.Drawing.Size(120, 16);
			this.m_maxBidLabel.TabIndex = 10;
			this.m_maxBidLabel.Text = "Maximum Bid Time :";
			this.m_maxBidLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_averageBidLabel
			// 
			this.m_averageBidLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_averageBidLabel.Location = new System.Drawing.Point(16, 104);
			this.m_averageBidLabel.Name = "m_averageBidLabel";
			this.m_averageBidLabel.Size = new System.Drawing.Size(120, 16);
			this.m_averageBidLabel.TabIndex = 12;
			this.m_averageBidLabel.Text = "Average Bid Time :";
			this.m_averageBidLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_resultsGroupBox
			// 
			this.m_resultsGroupBox.Controls.Add(this.m_minBid);
			this.m_resultsGroupBox.Controls.Add(this.m_averageBid);
			this.m_resultsGroupBox.Controls.Add(this.m_maxBid);
			this.m_resultsGroupBox.Controls.Add(this.m_successfulBids);
			this.m_resultsGroupBox.Controls.Add(this.m_maxBidLabel);
			this.m_resultsGroupBox.Controls.Add(this.m_minBidLabel);
			this.m_resultsGroupBox.Controls.Add(this.m_successfulBidsLabel);
			this.m_resultsGroupBox.Controls.Add(this.m_averageBidLabel);
			this.m_resultsGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_resultsGroupBox.Location = new System.Drawing.Point(328, 8);
			this.m_resultsGroupBox.Name = "m_resultsGroupBox";
			this.m_resultsGroupBox.Size = new System.Drawing.Size(304, 144);
			this.m_resultsGroupBox.TabIndex = 5;
			this.m_resultsGroupBox.TabStop = false;
			this.m_resultsGroupBox.Text = "Results";
			// 
			// m_minBid
			// 
			this.m_minBid.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_minBid.ForeColor = System.Drawing.Color.RoyalBlue;
			this.m_minBid.Location = new System.Drawing.Point(136, 56);
			this.m_minBid.Name = "m_minBid";
			this.m_minBid.Size = new System.Drawing.Size(160, 16);
			this.m_minBid.TabIndex = 9;
			this.m_minBid.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_averageBid
			// 
			this.m_averageBid.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_averageBid.ForeColor = System.Drawing.Color.RoyalBlue;
			this.m_averageBid.Location = new System.Drawing.Point(136, 104);
			this.m_averageBid.Name = "m_averageBid";
			this.m_averageBid.Size = new System.Drawing.Size(160, 16);
			this.m_averageBid.TabIndex = 13;
			this.m_averageBid.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_maxBid
			// 
			this.m_maxBid.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_maxBid.ForeColor = System.Drawing.Color.RoyalBlue;
			this.m_maxBid.Location = new System.Drawing.Point(144, 80);
			this.m_maxBid.Name = "m_maxBid";
			this.m_maxBid.Size = new System.Drawing.Size(152, 16);
			this.m_maxBid.TabIndex = 11;
			this.m_maxBid.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_successfulBids
			// 
			this.m_successfulBids.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_successfulBids.ForeColor = System.Drawing.Color.RoyalBlue;
			this.m_successfulBids.Location = new System.Drawing.Point(128, 32);
			this.m_successfulBids.Name = "m_successfulBids";
			this.m_successfulBids.Size = new System.Drawing.Size(168, 16);
			this.m_successfulBids.TabIndex = 7;
			this.m_successfulBids.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_progressBar
			// 
			this.m_progressBar.Location = new System.Drawing.Point(8, 176);
			this.m_progressBar.Maximum = 10;
			this.m_progressBar.Name = "m_progressBar";
			this.m_progressBar.Size = new System.Drawing.Size(304, 16);
			this.m_progressBar.Step = 1;
			this.m_progressBar.TabIndex = 6;
			// 
			// m_item
			// 
			this.m_item.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_item.ForeColor = System.Drawing.Color.Black;
			this.m_item.Location = new System.Drawing.Point(8, 160);
			this.m_item.Name = "m_item";
			this.m_item.Size = new System.Drawing.Size(304, 16);
			this.m_item.TabIndex = 15;
			this.m_item.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// SnipeTunerForm
			// 
			this.AcceptButton = this.m_CancelButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(638, 198);
			this.ControlBox = false;
			this.Controls.Add(this.m_item);
			this.Controls.Add(this.m_snipeGroupBox);
			this.Controls.Add(this.m_CancelButton);
			this.Controls.Add(this.m_resultsGroupBox);
			this.Controls.Add(this.m_progressBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SnipeTunerForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Snipe Tuner";
			this.Load += new System.EventHandler(this.SnipeTunerForm_Load);
			this.m_snipeGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_testBidsNumericUpDown)).EndInit();
			this.m_resultsGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void SnipeTunerForm_Load(object sender, System.EventArgs e)
		{
			try 
			{
                // A NumericUpDown is drawn by inner child controls that receive the mouse, so the
                // tooltip is attached to each of them.
                foreach (Control control in m_testBidsNumericUpDown.Controls)
                {
                    m_toolTip.SetToolTip(control, "Number of test bids to measure");
                }
			}
			catch (Exception ex) 
			{
				// Errors are only logged, and the dialog still opens.
				m_theMainForm.ExceptionLog("[Class=SnipeTunerForm][Method=SnipeTunerForm_Load]" +
					"[ExceptionMessage=" + ex.Message + "]");
			}
		}

		private void m_snipeTunerButton_Click(object sender, System.EventArgs e)
		{
			try 
			{
				// Paint pending changes first, because the form is then disabled and the bid loop
				// holds the UI thread until it ends.
				this.Update();
				// Disabling the form keeps the buttons and the count box from taking input during
				// the run; both exit paths enable it again.
				this.Enabled = false;
				string sWebPageURL = "";
				// The four URLs differ only in host, category0 and siteid; each asks for listings
				// priced 0 to 100, sorted by end time, up to 100 per page.
				switch (m_theMainForm.m_theCountry) 
				{
					// Australia and the UK share one category0 value, Canada and the USA another;
					// only host and siteid vary within each pair.
					case Country.Australia:
						sWebPageURL = "http://search.ebay.com.au/search/search.dll?" +
							        "MfcISAPICommand=GetResult&ht=1&query2=test&search_option=1&submit=+Search+&minPrice=0&maxPrice=100&category0=37558&exclude=" +
							        "&st=&SortProperty=MetaEndSort&maxRecordsPerPage=100&worldlocation=ebayavail&region=0&available_to=1&located_in=1&ebaycurr=&siteid=15" +
							        "&query=test&shortcut=&ebaytag1code_tmp=&ebaytag1_tmp=&ebaytag1code=&ebaytag1=&ebaytag12=ebayreg&from=R6";
						break;
					case Country.Canada:
						sWebPageURL = "http://search.ebay.ca/search/search.dll?" +
							        "MfcISAPICommand=GetResult&ht=1&query2=test&search_option=1&submit=+Search+&minPrice=0&maxPrice=100&category0=14111&exclude=" +
							        "&st=&SortProperty=MetaEndSort&maxRecordsPerPage=100&worldlocation=ebayavail&region=0&available_to=1&located_in=1&ebaycurr=&siteid=2" +
							        "&query=test&shortcut=&ebaytag1code_tmp=&ebaytag1_tmp=&ebaytag1code=&ebaytag1=&ebaytag12=ebayreg&from=R6";
						break;
					case Country.UK:
						sWebPageURL = "http://search.ebay.co.uk/search/search.dll?" +
							        "MfcISAPICommand=GetResult&ht=1&query2=test&search_option=1&submit=+Search+&minPrice=0&maxPrice=100&category0=37558&exclude=" +
							        "&st=&SortProperty=MetaEndSort&maxRecordsPerPage=100&worldlocation=ebayavail&region=0&available_to=1&located_in=1&ebaycurr=&siteid=3" +
							        "&query=test&shortcut=&ebaytag1code_tmp=&ebaytag1_tmp=&ebaytag1code=&ebaytag1=&ebaytag12=ebayreg&from=R6";
						break;
					case Country.USA:
						sWebPageURL = "http://search.ebay.com/search/search.dll?" +
							        "MfcISAPICommand=GetResult&ht=1&query2=test&search_option=1&submit=+Search+&minPrice=0&maxPrice=100&category0=14111&exclude=" +
							        "&st=&SortProperty=MetaEndSort&maxRecordsPerPage=100&worldlocation=ebayavail&region=0&available_to=1&located_in=1&ebaycurr=&siteid=0" +
							        "&query=test&shortcut=&ebaytag1code_tmp=&ebaytag1_tmp=&ebaytag1code=&ebaytag1=&ebaytag12=ebayreg&from=R6";
						break;
				}
				// The page is upper-cased before item IDs are pulled from it, so GetNewItemIDs
				// receives capitalised markup.
				string sResponse = m_theMainForm.DoWebRequest(sWebPageURL, false).ToUpper();
				// IDs are used in page order, so the URL's end-time sorting decides which listings
				// are tried first.
				ArrayList alNewItemIDs = m_theMainForm.m_theEbaySearch.GetNewItemIDs(sResponse);
				m_progressBar.Value = 0;
				// One step per counted bid, so the bar is full exactly when the chosen number of
				// bids has succeeded.
				m_progressBar.Maximum = Convert.ToInt32(m_testBidsNumericUpDown.Value);
				// set the snipe values
				int nSuccessfulBids = 0;
				// All timings are in seconds, as reported in m_dSnipeSecondsElapsed by DoSnipe.
				double dMinTime = 0;
				double dMaxTime = 0;
				double dTotalTime = 0;
				double dAverageTime = 0;
				// The page may hold fewer biddable items than requested; then the loop runs out
				// and the results reflect only the bids that counted.
				foreach (string sItemID in alNewItemIDs)
				{
					// Items past the target are still enumerated but never fetched or bid on.
					if (nSuccessfulBids < m_testBidsNumericUpDown.Value) 
					{
						decimal theBidAmount = GetBidAmount(sItemID);
						// GetBidAmount returns -1 for a listing that cannot be bid on or failed to
						// load.
						if (theBidAmount > 0) 
						{
							// The bid amount is the listing's minimum bid parsed by GetBidAmount;
							// only the elapsed seconds in the result are read.
							SnipeStatusInfo theSnipeStatusInfo = m_theMainForm.m_theSnipeForm.DoSnipe(sItemID, theBidAmount, m_sUsername, m_sPassword, -1, false);
							// Only a positive elapsed time counts as a successful bid; any other
							// result advances neither the count nor the bar.
							if (theSnipeStatusInfo.m_dSnipeSecondsElapsed > 0) 
							{
								double dTime = theSnipeStatusInfo.m_dSnipeSecondsElapsed;
								// The first timing seeds min, max and total, because their
								// starting zero would otherwise stay the minimum.
								if (nSuccessfulBids == 0) 
								{
									dMinTime     = dTime;
									dMaxTime     = dTime;
									dTotalTime   = dTime;
								}
								else 
								{
									if (dTime < dMinTime)
										dMinTime = dTime;
									if (dTime > dMaxTime)
										dMaxTime = dTime;
									dTotalTime += dTime;
								}
								nSuccessfulBids++;
								// PerformStep adds the bar's Step of 1, so after n counted bids
								// the bar shows n of the chosen maximum.
								m_progressBar.PerformStep();
								// Example: timings 2.1, 3.4 and 1.9 give min 1.9, max 3.4, total
								// 7.4 and an average of about 2.47.
								dAverageTime = dTotalTime / nSuccessfulBids;
							}
							// Labels are refreshed for every biddable item, even when its bid did
							// not count.
							m_successfulBids.Text = Convert.ToString(nSuccessfulBids);
							m_minBid.Text = Convert.ToString(dMinTime);
							m_maxBid.Text = Convert.ToString(dMaxTime);
							m_averageBid.Text = Convert.ToString(dAverageTime);
							// Refresh repaints now, since the loop keeps the message queue from
							// running.
							this.Refresh();
						}
					}
				}
				// process the completed results
				{
					// Rounds up to whole seconds, e.g. an average of 2.3 becomes 3.
					int nAverageTime = Convert.ToInt32(Math.Ceiling(Math.Abs(dAverageTime)));
					// With no counted bid there is no average, and the settings are kept.
					if (nSuccessfulBids > 0)
					{
						// Minimum is set before Value because assigning a Value below the current
						// Minimum throws.
						m_theMainForm.m_theSnipeForm.m_snipeTimeNumericUpDown.Minimum = nAverageTime;
						// Value is set after Minimum so the two are equal, and the snipe form then
						// cannot go below the measured average.
						m_theMainForm.m_theSnipeForm.m_snipeTimeNumericUpDown.Value   = nAverageTime;
						// The snipe time and its floor are both saved as the same value.
						m_theMainForm.m_drSettings[Constants.CONFIG_SNIPE_SECONDS]    = nAverageTime;
						m_theMainForm.m_drSettings[Constants.CONFIG_SNIPE_SECONDSMIN] = nAverageTime;
						// The message appears only when at least one bid counted, so an empty run
						// ends without one.
						MessageBox.Show("The average snipe time from your machine to eBay is " +
							nAverageTime + " seconds.\nThis value will be used as your minimum snipe time threshold on the Configure Snipe screen.",
							"Snipe Tuner", 
							MessageBoxButtons.OK, 
							MessageBoxIcon.Information);
					}
					// This reset runs whether or not any bid counted, readying the dialog for
					// another run.
					m_progressBar.Value = 0;
					m_item.Text         = "";
					this.Refresh();
					this.Enabled = true;
				}
			}
			catch (Exception ex) 
			{
				// The log line names the class and method in brackets, the same shape used by
				// every handler here.
				m_theMainForm.ExceptionLog("[Class=SnipeTunerForm][Method=m_snipeTunerButton_Click]" +
					"[ExceptionMessage=" + ex.Message + "]");
				// Re-enable here so a failure does not leave the dialog locked.
				this.Enabled = true;
			}
		}

		/// <summary>
		/// Loads one listing, shows its title, and returns its minimum bid as a decimal when it
		/// passes the bid checks, otherwise -1; the click handler bids only on amounts above zero.
		/// </summary>
		private decimal GetBidAmount(string a_sItemID)
		{
			// -1 means do not bid; it is also what comes back after any exception.
			decimal theBidAmount = -1;
			try 
			{
				EbayItemInfo theEbayItemInfo = m_theMainForm.m_theEbaySearch.GetEbayItemInfo(a_sItemID, false, true, false);
				m_item.Text = theEbayItemInfo.m_sTitle;
				this.Refresh();
				// Skip invalid, Dutch, Buy It Now only and ended listings, and ones where this
				// user is already the high bidder, compared ignoring case.
				if (!(
					!theEbayItemInfo.m_bValid ||
					theEbayItemInfo.m_bDutch ||
					theEbayItemInfo.m_bBuyItNowOnly ||
					theEbayItemInfo.m_sTimeRemaining == Constants.ENDED ||
					theEbayItemInfo.m_sHighBidder.ToUpper() == m_sUsername.ToUpper()
					)) 
				{
					// all other conditions are OK, so it is possible to bid
					theBidAmount = m_theMainForm.m_theEbaySearch.GetDecimal(theEbayItemInfo.m_sMinBid);
				}
			}
			catch (Exception ex) 
			{
				// A failure while loading or checking the listing leaves -1, so the caller skips
				// the item and moves on.
				m_theMainForm.ExceptionLog("[Class=SnipeTunerForm][Method=GetBidAmount]" +
					"[ExceptionMessage=" + ex.Message + "]");
			}
			return theBidAmount;
		}
	}
}
