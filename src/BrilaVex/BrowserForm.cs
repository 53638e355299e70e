/*
 * Hosts a web browser control under a toolbar so an item can be compared across several shopping
 * and search sites, using an item description the user can edit. The constructor stores the home
 * URL, category and main form, fills the text box and loads the first page. Every toolbar click
 * goes through one handler, which checks the clicked button against each button field. Search
 * buttons append the escaped text-box contents to a fixed base URL, while Completed asks the main
 * form's m_theEbaySearch for its URL. Exceptions from the handler and from the formatter are
 * passed to the main form's ExceptionLog and go no further.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BrilaVex
{
    /// <summary>
    /// This class defines the custom Browser Window class that allows the application 
    /// to browse comparison shopping sites. The form is very basic and that is by design. 
    /// It is not to be used as a general purpose web browser. It's only purpose is to 
    /// perform comparison shopping searches.
    /// </summary>
	public class BrowserForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// URL given to the constructor, which the Home button loads again.
        /// </summary>
        private string m_sHomeURL;
        /// <summary>
        /// Category given to the constructor; used only when building the eBay completed-items URL.
        /// </summary>
        private string m_sCategory;
        /// <summary>
        /// Tracks the form's TopMost setting. It starts true to match the TopMost = true set in
        /// InitializeComponent, and the Topmost button flips both together.
        /// </summary>
        private bool m_bTopmost = true;

        /// <summary>
        /// Main form reference, used for the completed-items URL and for exception logging.
        /// </summary>
        private MainForm m_theMainForm;

        private System.Windows.Forms.ToolBar m_toolBar;
        private System.Windows.Forms.ToolBarButton m_toolBarButtonBack;
        private System.Windows.Forms.ToolBarButton m_toolBarButtonNext;
        private System.Windows.Forms.ToolBarButton m_toolBarButtonRefresh;
        private System.Windows.Forms.ToolBarButton m_toolBarButtonStop;
        private AxSHDocVw.AxWebBrowser m_webBrowser;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolBarButton m_toolBarButtonClose;
        private System.Windows.Forms.ToolBarButton m_toolBarSeparator1;
        private System.Windows.Forms.ToolBarButton m_toolBarButtonGoogle;
        private System.Windows.Forms.ToolBarButton m_toolBarButtonFroogle;
        private System.Windows.Forms.ToolBarButton m_toolBarButtonHome;
        private System.Windows.Forms.ToolBarButton m_toolBarButtonYahooAuctions;
        private System.Windows.Forms.ToolBarButton m_toolBarButtonAmazon;
        private System.Windows.Forms.ToolBarButton m_toolBarButtonCNET;
        private System.Windows.Forms.Label m_searchLabel;
        private System.Windows.Forms.TextBox m_searchTextBox;
        private System.Windows.Forms.ToolBarButton m_toolBarSeparator2;
        private System.Windows.Forms.ToolBarButton m_toolBarButtonCompleted;
        private System.Windows.Forms.ToolBarButton m_toolBarButtonTopmost;
		private System.Windows.Forms.ToolTip m_toolTip;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// This is the constructor of the BrowserForm.
        /// </summary>
        /// <param name="a_sURL">Specifies the URL of the web page to browse.</param>
        /// <param name="a_sItemName">Specifies the title of the item to search for.</param>
		/// <param name="a_sCategory">Specifies the category of the item.</param>
		/// <param name="a_mainForm">Specifies the reference to the application main form object.</param>
		public BrowserForm(string a_sURL, string a_sItemName, string a_sCategory, MainForm a_mainForm)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            m_sHomeURL = a_sURL;
            m_sCategory = a_sCategory;
			m_theMainForm = a_mainForm;
			// The item name is filled in before any click can happen. An empty name leaves every
			// search button doing nothing until the user types, because each checks for text
			// length above zero.
			m_searchTextBox.Text = a_sItemName;
			
			// The browser control's Navigate takes its optional flags, target frame, post data and
			// headers as ref objects, so boxed locals are used: 0 for the flags and empty strings
			// for the rest.
			object urlFlags = 0;
			object urlEmpty = "";
			m_webBrowser.Navigate(a_sURL, ref urlFlags, ref urlEmpty, ref urlEmpty, ref urlEmpty);
		}

        /// <summary>
        /// This method is used to clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Specifies whether the managed resources should be disposed.</param>
		protected override void Dispose( bool disposing )
		{
			// components owns imageList1 and m_toolTip, which were created with it. Those are
			// released only when disposing is true, not on the finalizer path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region WINDOWS INITIALIZATION
		/// <summary>
		/// This method creates and initializes all the controls.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BrowserForm));
			this.m_webBrowser = new AxSHDocVw.AxWebBrowser();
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
			this.m_toolBarButtonTopmost = new System.Windows.Forms.ToolBarButton();
			this.m_toolBarButtonClose = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.m_searchLabel = new System.Windows.Forms.Label();
			this.m_searchTextBox = new System.Windows.Forms.TextBox();
			this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.m_webBrowser)).BeginInit();
			this.SuspendLayout();
			// 
			// m_webBrowser
			// 
			this.m_webBrowser.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.m_webBrowser.Enabled = true;
			this.m_webBrowser.Location = new System.Drawing.Point(0, 96);
			this.m_webBrowser.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("m_webBrowser.OcxState")));
			this.m_webBrowser.Size = new System.Drawing.Size(792, 464);
			this.m_webBrowser.TabIndex = 0;
			// 
			// m_toolBar
			// 
			this.m_toolBar.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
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
																						 this.m_toolBarButtonTopmost,
																						 this.m_toolBarButtonClose});
			this.m_toolBar.Dock = System.Windows.Forms.DockStyle.None;
			this.m_toolBar.DropDownArrows = true;
			this.m_toolBar.ImageList = this.imageList1;
			this.m_toolBar.Location = new System.Drawing.Point(0, 0);
			this.m_toolBar.Name = "m_toolBar";
			this.m_toolBar.ShowToolTips = true;
			this.m_toolBar.Size = new System.Drawing.Size(792, 61);
			this.m_toolBar.TabIndex = 1;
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
			this.m_toolBarButtonCompleted.Text = "Completed";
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
			// m_toolBarButtonTopmost
			// 
			this.m_toolBarButtonTopmost.ImageIndex = 7;
			this.m_toolBarButtonTopmost.Text = "Top-most On";
			this.m_toolBarButtonTopmost.ToolTipText = "Toggles the browser window Top-most status";
			// 
			// m_toolBarButtonClose
			// 
			this.m_toolBarButtonClose.ImageIndex = 4;
			this.m_toolBarButtonClose.Text = "Close";
			this.m_toolBarButtonClose.ToolTipText = "Close the Browser window";
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(32, 32);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// m_searchLabel
			// 
			this.m_searchLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_searchLabel.Location = new System.Drawing.Point(232, 64);
			this.m_searchLabel.Name = "m_searchLabel";
			this.m_searchLabel.Size = new System.Drawing.Size(40, 23);
			this.m_searchLabel.TabIndex = 2;
			this.m_searchLabel.Text = "Item :";
			this.m_searchLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_searchTextBox
			// 
			this.m_searchTextBox.Location = new System.Drawing.Point(272, 64);
			this.m_searchTextBox.Name = "m_searchTextBox";
			this.m_searchTextBox.Size = new System.Drawing.Size(376, 22);
			this.m_searchTextBox.TabIndex = 3;
			this.m_searchTextBox.Text = "";
			this.m_toolTip.SetToolTip(this.m_searchTextBox, "You can edit the item description and click the search buttons for better matches");
			// 
			// BrowserForm
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(792, 560);
			this.Controls.Add(this.m_searchTextBox);
			this.Controls.Add(this.m_searchLabel);
			this.Controls.Add(this.m_toolBar);
			this.Controls.Add(this.m_webBrowser);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "BrowserForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "BrilaVex Comparison Shopping Tool";
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)(this.m_webBrowser)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#region BROWSER FORM EVENTS HANDLERS

		/// <summary>
		/// This method handles the toolbar buttons click events.
		/// </summary>
		private void m_toolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// A failing browser call is logged through the main form, so the exception never
			// leaves the click event.
			try
			{
				// Buttons are matched by reference, one branch per field. The two separators match
				// no branch, so clicking them does nothing.
				if (e.Button == this.m_toolBarButtonHome)
				{
					object urlFlags = 0;
					object urlEmpty = "";
					m_webBrowser.Navigate(m_sHomeURL, 
						ref urlFlags, ref urlEmpty, ref urlEmpty, ref urlEmpty);
				}
				else if (e.Button == this.m_toolBarButtonBack)
				{
					m_webBrowser.GoBack();
				}
				else if (e.Button == this.m_toolBarButtonNext)
				{
					m_webBrowser.GoForward();
				}
				else if (e.Button == this.m_toolBarButtonRefresh)
				{
					object level = 3; // OLECMDIDF_REFRESH_COMPLETELY, reload completely even POST data
					m_webBrowser.Refresh2(ref level);
				}
				else if (e.Button == this.m_toolBarButtonStop)
				{
					m_webBrowser.Stop();
				}
				else if (e.Button == this.m_toolBarButtonCompleted)
				{
					// An empty item box makes this button do nothing; the same check guards each
					// search button below.
					if (m_searchTextBox.Text.Length > 0)
					{
						object urlFlags = 0;
						object urlEmpty = "";
						string sURL = m_theMainForm.m_theEbaySearch.GetCompletedItemsURL(m_sCategory, m_searchTextBox.Text);
						m_webBrowser.Navigate(sURL, ref urlFlags, ref urlEmpty, ref urlEmpty, ref urlEmpty);
					}
				}
				else if (e.Button == this.m_toolBarButtonFroogle)
				{
					if (m_searchTextBox.Text.Length > 0)
					{
						object urlFlags = 0;
						object urlEmpty = "";
						string sURL = "http://froogle.google.com/froogle?q=";
						// Example: "Tom & Jerry" is appended as "Tom %26 Jerry", so the ampersand
						// is not read as a new query parameter. Spaces are left as they are.
						sURL += FormatSearchString(m_searchTextBox.Text);
						m_webBrowser.Navigate(sURL, ref urlFlags, ref urlEmpty, ref urlEmpty, ref urlEmpty);
					}
				}
                else if (e.Button == this.m_toolBarButtonGoogle)
                {
                    if (m_searchTextBox.Text.Length > 0)
                    {
                        object urlFlags = 0;
						object urlEmpty = "";
                        string sURL = "http://www.google.com/search?&q=";
                        sURL += FormatSearchString(m_searchTextBox.Text);
                        m_webBrowser.Navigate(sURL, ref urlFlags, ref urlEmpty, ref urlEmpty, ref urlEmpty);
                    }
                }
                else if (e.Button == this.m_toolBarButtonAmazon)
                {
                    if (m_searchTextBox.Text.Length > 0)
                    {
                        object urlFlags = 0;
						object urlEmpty = "";
                        string sURL = "http://www.amazon.com/exec/obidos/search-handle-url/index=blended&field-keywords=";
                        sURL += FormatSearchString(m_searchTextBox.Text);
                        m_webBrowser.Navigate(sURL, ref urlFlags, ref urlEmpty, ref urlEmpty, ref urlEmpty);
                    }
                }
                else if (e.Button == this.m_toolBarButtonCNET)
                {
                    if (m_searchTextBox.Text.Length > 0)
                    {
                        object urlFlags = 0;
						object urlEmpty = "";
                        string sURL = "http://www.search.com/search?q=";
                        sURL += FormatSearchString(m_searchTextBox.Text);
                        // These fixed parameters follow the query text, so they still reach the
                        // server whatever the user typed.
                        sURL += "&channel=1&cat=19";
                        m_webBrowser.Navigate(sURL, ref urlFlags, ref urlEmpty, ref urlEmpty, ref urlEmpty);
                    }
                }
                else if (e.Button == this.m_toolBarButtonYahooAuctions)
                {
                    if (m_searchTextBox.Text.Length > 0)
                    {
                        object urlFlags = 0;
						object urlEmpty = "";
                        string sURL = "http://search.auctions.shopping.yahoo.com/search/auc?alocale=0us&p=";
                        sURL += FormatSearchString(m_searchTextBox.Text);
                        m_webBrowser.Navigate(sURL, 
							ref urlFlags, ref urlEmpty, ref urlEmpty, ref urlEmpty);
                    }
                }
				else if (e.Button == this.m_toolBarButtonTopmost)
				{
					// Each click reverses the current state. The image and text both change (7
					// with "Top-most On", 8 with "Top-most Off"), so the button always shows the
					// state in force.
					if (m_bTopmost)
					{
						m_bTopmost = false;
						this.TopMost = false;
                        this.m_toolBarButtonTopmost.ImageIndex = 8;
                        this.m_toolBarButtonTopmost.Text = "Top-most Off";
					}
					else
					{
						m_bTopmost = true;
						this.TopMost = true;
                        this.m_toolBarButtonTopmost.ImageIndex = 7;
                        this.m_toolBarButtonTopmost.Text = "Top-most On";
					}
				}
                else if (e.Button == this.m_toolBarButtonClose)
                {
                    // Loading is stopped before the form closes, so no page load is still running
                    // on the control as the form goes away.
                    m_webBrowser.Stop();
                    this.Close();
                }
			}
			catch(Exception ex)
			{
				// The log entry names the class, the method and the exception message in bracketed
				// key=value fields.
				m_theMainForm.ExceptionLog("[Class=BrowserForm][Method=" +
					"m_toolBar_ButtonClick][ExceptionMessage=" + ex.Message + "]");
			}
		}
		#endregion
		#region MISC UTILITY METHODS
		/// <summary>
		/// This method escapes the percent, ampersand, hash and plus characters of a search string for URL.
		/// </summary>
		/// <param name="a_sSearch">Specifies the search string to format.</param>
		/// <returns>Returns a valid search formatted search string for URL.</returns>
		private string FormatSearchString(string a_sSearch)
		{
			string sRet = "";
			try
			{
				// Percent must be replaced first. Otherwise the "%26" produced for an ampersand
				// would be escaped again into "%2526". Example: "50% & up" becomes "50%25 %26 up".
				sRet = a_sSearch.Replace("%", "%25"); // replace percent
				sRet = sRet.Replace("&" , "%26"); // replace ampersand
				sRet = sRet.Replace("#", "%23"); // replace hash
				sRet = sRet.Replace("+", "%2B"); // replace plus
			}
			catch(Exception ex)
			{
				// On failure an empty string is returned, so the caller loads the bare base URL
				// with no query text.
				sRet = "";
                m_theMainForm.ExceptionLog("[Class=BrowserForm][Method=" +
                    "FormatSearchString][ExceptionMessage=" + ex.Message + "]");
            }
			// Only these four characters are escaped; everything else, including spaces, is
			// returned unchanged.
			return sRet;
		}
		#endregion
	}
}
