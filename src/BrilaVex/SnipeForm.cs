/*
 * Lets the user set up, run and cancel timed last-second bids ("snipes") on monitored auction
 * items, and keeps the PC clock in step for that timing. The dialog loads item details and saved
 * settings, checks the bid the user types, and on OK calls SetSnipe. SetSnipe stores a TimerInfo
 * and a one-shot System.Threading.Timer per item ID in two Hashtables and counts them in
 * m_nPendingSnipeCount. When a timer fires, the static MyTimerCallback runs DoSnipe on a
 * thread-pool thread, then removes both entries and lowers the count. DoSnipe pauses the main
 * form's background threads, bids through MakeBid (and DoLDA if asked), reads the result from the
 * returned page, and restarts those threads. DoClockSync loops forever, setting the system time
 * from a daytime server and checking that the three pending-snipe records still agree.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Net.Sockets;
using System.Data;
using System.IO;
using System.Text;

namespace BrilaVex
{
	public class SnipeForm : System.Windows.Forms.Form
	{
        #region Private variables

        /// <summary>
        /// Row of the monitor grid for the item being configured; the caller sets it before the
        /// form loads, because SnipeForm_Load and InitBidTextBox read its item ID, fair-market,
        /// percent-below and snipe-bid columns.
        /// </summary>
        public DataRow m_dataRow;
        /// <summary>
        /// Lowest bid the item takes, parsed in SnipeForm_Load from the item's minimum-bid text;
        /// m_bidTextBox_LostFocus raises smaller entries to it. It stays 0 when the item info comes
        /// back invalid.
        /// </summary>
        private decimal m_dMinimumBid;
        /// <summary>
        /// Holding each timer here also keeps a reference to it, so a pending timer is not
        /// garbage-collected before it fires; CancelSnipe disposes it through this table.
        /// </summary>
        private Hashtable m_hashTimers;      // ItemID is key (for access in event handlers below)
        /// <summary>
        /// Same keys as m_hashTimers; public so the static MyTimerCallback can reach it through the
        /// form in the callback state. SnipeForm_Load also reads it to show an item's earlier LDA
        /// and timing choices.
        /// </summary>
        public Hashtable m_hashTimerInfo;
        /// <summary>
        /// Raised in SetSnipe, lowered in CancelSnipe and MyTimerCallback; DumpActiveSnipesToLog
        /// warns the user when it no longer matches the size of both tables.
        /// </summary>
        private int m_nPendingSnipeCount = 0;
        private MainForm m_theMainForm;
        private EbayItemInfo m_theEbayItemInfo;

        #endregion
        #region Win32 DLL imports for Clock Sync

        // Win32 struct to use on call to SetSystemTime(Win32 DLL)
        public struct SystemTime
        {
            /// <summary>
            /// Fields must stay in this order and width: they mirror the Win32 SYSTEMTIME layout of
            /// eight 16-bit values that SetSystemTime reads by reference.
            /// </summary>
            public short wYear;
            public short wMonth;
            public short wDayOfWeek;
            public short wDay;
            public short wHour;
            public short wMinute;
            public short wSecond;
            public short wMilliseconds;
        }
      
        // Win32 DLL that wraps Win32 API function SetSystemTime
        [DllImport("kernel32.dll")]
        public static extern bool SetSystemTime(ref SystemTime systime);

        #endregion
        #region Members created by the Visual Studio Designer

        private System.Windows.Forms.Button m_OKButton;
		private System.Windows.Forms.Button m_CancelButton;
		private System.Windows.Forms.ToolTip m_toolTip;
		private System.Windows.Forms.Label m_titleLabel;
		private System.Windows.Forms.Label m_currentBidLabel;
		private System.Windows.Forms.GroupBox m_snipeGroupBox;
		public System.Windows.Forms.NumericUpDown m_snipeTimeNumericUpDown;
		private System.Windows.Forms.TextBox m_bidTextBox;
		private System.Windows.Forms.GroupBox m_accountGroupBox;
		private System.Windows.Forms.TextBox m_passwordTextBox;
		private System.Windows.Forms.TextBox m_usernameTextBox;
		private System.Windows.Forms.Button m_testLogonButton;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label m_maxBidLabel;
		private System.Windows.Forms.Label m_pwdLabel;
		private System.Windows.Forms.Label m_usernameLabel;
		private System.Windows.Forms.Label m_secondsBeforeEndLabel;
		private System.Windows.Forms.Label m_secondsLabel;
		private System.Windows.Forms.Label m_minBidLabel;
		private System.Windows.Forms.Label m_shLabel;
		private System.Windows.Forms.Label m_fairMarketLabel;
		private System.Windows.Forms.Label m_percentBelowLabel;
		private System.Windows.Forms.GroupBox m_itemGroupBox;
		private System.Windows.Forms.Label m_title;
		private System.Windows.Forms.Label m_percentBelow;
		private System.Windows.Forms.Label m_fairMarket;
		private System.Windows.Forms.Label m_shipping;
		private System.Windows.Forms.Label m_currentBid;
		private System.Windows.Forms.Button m_testSnipeButton;
		private System.Windows.Forms.CheckBox m_LDACheckBox;

        #endregion

		/// <summary>
		/// The main form supplies the search object, settings row, web requests and logging used
		/// throughout. Both tables start with room for 50 items and grow past that.
		/// </summary>
		public SnipeForm(MainForm a_mainForm)
		{
            InitializeComponent();
      
			m_theMainForm = a_mainForm;
			m_hashTimers = new Hashtable(50);
            m_hashTimerInfo = new Hashtable(50);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components (the tooltip container) are disposed here; pending snipe
			// timers live in m_hashTimers and are not touched.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SnipeForm));
            this.m_OKButton = new System.Windows.Forms.Button();
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_titleLabel = new System.Windows.Forms.Label();
            this.m_currentBidLabel = new System.Windows.Forms.Label();
            this.m_snipeGroupBox = new System.Windows.Forms.GroupBox();
            this.m_LDACheckBox = new System.Windows.Forms.CheckBox();
            this.m_testSnipeButton = new System.Windows.Forms.Button();
            this.m_minBidLabel = new System.Windows.Forms.Label();
            this.m_snipeTimeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_secondsLabel = new System.Windows.Forms.Label();
            this.m_secondsBeforeEndLabel = new System.Windows.Forms.Label();
            this.m_maxBidLabel = new System.Windows.Forms.Label();
            this.m_bidTextBox = new System.Windows.Forms.TextBox();
            this.m_accountGroupBox = new System.Windows.Forms.GroupBox();
            this.m_testLogonButton = new System.Windows.Forms.Button();
            this.m_pwdLabel = new System.Windows.Forms.Label();
            this.m_passwordTextBox = new System.Windows.Forms.TextBox();
            this.m_usernameLabel = new System.Windows.Forms.Label();
            this.m_usernameTextBox = new System.Windows.Forms.TextBox();
            this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_title = new System.Windows.Forms.Label();
            this.m_shLabel = new System.Windows.Forms.Label();
            this.m_fairMarketLabel = new System.Windows.Forms.Label();
            this.m_percentBelowLabel = new System.Windows.Forms.Label();
            this.m_itemGroupBox = new System.Windows.Forms.GroupBox();
            this.m_shipping = new System.Windows.Forms.Label();
            this.m_percentBelow = new System.Windows.Forms.Label();
            this.m_fairMarket = new System.Windows.Forms.Label();
            this.m_currentBid = new System.Windows.Forms.Label();
            this.m_snipeGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_snipeTimeNumericUpDown)).BeginInit();
            this.m_accountGroupBox.SuspendLayout();
            this.m_itemGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_OKButton
            // 
            this.m_OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_OKButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_OKButton.Location = new System.Drawing.Point(136, 528);
            this.m_OKButton.Name = "m_OKButton";
            this.m_OKButton.Size = new System.Drawing.Size(81, 23);
            this.m_OKButton.TabIndex = 28;
            this.m_OKButton.Text = "OK";
            this.m_toolTip.SetToolTip(this.m_OKButton, "Click OK to activate the Snipe Bid");
            this.m_OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_CancelButton.Location = new System.Drawing.Point(232, 528);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(81, 23);
            this.m_CancelButton.TabIndex = 29;
            this.m_CancelButton.Text = "Cancel";
            this.m_toolTip.SetToolTip(this.m_CancelButton, "Click Cancel to ignore your changes");
            this.m_CancelButton.Click += new System.EventHandler(this.m_CancelButton_Click);
            // 
            // m_titleLabel
            // 
            this.m_titleLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_titleLabel.Location = new System.Drawing.Point(16, 40);
            this.m_titleLabel.Name = "m_titleLabel";
            this.m_titleLabel.Size = new System.Drawing.Size(40, 16);
            this.m_titleLabel.TabIndex = 2;
            this.m_titleLabel.Text = "Title :";
            this.m_titleLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_currentBidLabel
            // 
            this.m_currentBidLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_currentBidLabel.Location = new System.Drawing.Point(8, 72);
            this.m_currentBidLabel.Name = "m_currentBidLabel";
            this.m_currentBidLabel.Size = new System.Drawing.Size(80, 16);
            this.m_currentBidLabel.TabIndex = 4;
            this.m_currentBidLabel.Text = "Current Bid :";
            this.m_currentBidLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_snipeGroupBox
            // 
            this.m_snipeGroupBox.Controls.Add(this.m_LDACheckBox);
            this.m_snipeGroupBox.Controls.Add(this.m_testSnipeButton);
            this.m_snipeGroupBox.Controls.Add(this.m_minBidLabel);
            this.m_snipeGroupBox.Controls.Add(this.m_snipeTimeNumericUpDown);
            this.m_snipeGroupBox.Controls.Add(this.m_secondsLabel);
            this.m_snipeGroupBox.Controls.Add(this.m_secondsBeforeEndLabel);
            this.m_snipeGroupBox.Controls.Add(this.m_maxBidLabel);
            this.m_snipeGroupBox.Controls.Add(this.m_bidTextBox);
            this.m_snipeGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_snipeGroupBox.Location = new System.Drawing.Point(8, 184);
            this.m_snipeGroupBox.Name = "m_snipeGroupBox";
            this.m_snipeGroupBox.Size = new System.Drawing.Size(304, 192);
            this.m_snipeGroupBox.TabIndex = 12;
            this.m_snipeGroupBox.TabStop = false;
            this.m_snipeGroupBox.Text = "Snipe Bid";
            // 
            // m_LDACheckBox
            // 
            this.m_LDACheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_LDACheckBox.Location = new System.Drawing.Point(24, 112);
            this.m_LDACheckBox.Name = "m_LDACheckBox";
            this.m_LDACheckBox.Size = new System.Drawing.Size(240, 24);
            this.m_LDACheckBox.TabIndex = 13;
            this.m_LDACheckBox.Text = "Make a Last Ditch Attempt if outbid?";
            this.m_toolTip.SetToolTip(this.m_LDACheckBox, "If checked, BrilaVex attempts to win the auction in the closing seconds with" +
                    " a minimum increment bid");
            // 
            // m_testSnipeButton
            // 
            this.m_testSnipeButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_testSnipeButton.Location = new System.Drawing.Point(24, 152);
            this.m_testSnipeButton.Name = "m_testSnipeButton";
            this.m_testSnipeButton.Size = new System.Drawing.Size(256, 23);
            this.m_testSnipeButton.TabIndex = 20;
            this.m_testSnipeButton.Text = "Snipe Tuner...";
            this.m_toolTip.SetToolTip(this.m_testSnipeButton, "Automatically calculate the minimum snipe time for your system");
            this.m_testSnipeButton.Click += new System.EventHandler(this.m_testSnipeButton_Click);
            // 
            // m_minBidLabel
            // 
            this.m_minBidLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_minBidLabel.ForeColor = System.Drawing.Color.Blue;
            this.m_minBidLabel.Location = new System.Drawing.Point(120, 48);
            this.m_minBidLabel.Name = "m_minBidLabel";
            this.m_minBidLabel.Size = new System.Drawing.Size(176, 16);
            this.m_minBidLabel.TabIndex = 16;
            this.m_minBidLabel.Text = "(Minimum = $0.00)";
            this.m_minBidLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_snipeTimeNumericUpDown
            // 
            this.m_snipeTimeNumericUpDown.Location = new System.Drawing.Point(200, 80);
            this.m_snipeTimeNumericUpDown.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.m_snipeTimeNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_snipeTimeNumericUpDown.Name = "m_snipeTimeNumericUpDown";
            this.m_snipeTimeNumericUpDown.Size = new System.Drawing.Size(40, 22);
            this.m_snipeTimeNumericUpDown.TabIndex = 18;
            this.m_snipeTimeNumericUpDown.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
            // 
            // m_secondsLabel
            // 
            this.m_secondsLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_secondsLabel.Location = new System.Drawing.Point(240, 80);
            this.m_secondsLabel.Name = "m_secondsLabel";
            this.m_secondsLabel.Size = new System.Drawing.Size(56, 24);
            this.m_secondsLabel.TabIndex = 19;
            this.m_secondsLabel.Text = "seconds";
            this.m_secondsLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_secondsBeforeEndLabel
            // 
            this.m_secondsBeforeEndLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_secondsBeforeEndLabel.Location = new System.Drawing.Point(24, 80);
            this.m_secondsBeforeEndLabel.Name = "m_secondsBeforeEndLabel";
            this.m_secondsBeforeEndLabel.Size = new System.Drawing.Size(192, 24);
            this.m_secondsBeforeEndLabel.TabIndex = 17;
            this.m_secondsBeforeEndLabel.Text = "Seconds before auction ends :";
            this.m_secondsBeforeEndLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_maxBidLabel
            // 
            this.m_maxBidLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_maxBidLabel.Location = new System.Drawing.Point(24, 24);
            this.m_maxBidLabel.Name = "m_maxBidLabel";
            this.m_maxBidLabel.Size = new System.Drawing.Size(96, 24);
            this.m_maxBidLabel.TabIndex = 14;
            this.m_maxBidLabel.Text = "Maximum Bid :";
            this.m_maxBidLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_bidTextBox
            // 
            this.m_bidTextBox.Location = new System.Drawing.Point(120, 24);
            this.m_bidTextBox.Name = "m_bidTextBox";
            this.m_bidTextBox.Size = new System.Drawing.Size(120, 22);
            this.m_bidTextBox.TabIndex = 15;
            this.m_bidTextBox.Text = "";
            this.m_toolTip.SetToolTip(this.m_bidTextBox, "Enter the maximum amount you are willing to bid for the item");
            this.m_bidTextBox.LostFocus += new System.EventHandler(this.m_bidTextBox_LostFocus);
            this.m_bidTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_bidTextBox_KeyPress);
            // 
            // m_accountGroupBox
            // 
            this.m_accountGroupBox.Controls.Add(this.m_testLogonButton);
            this.m_accountGroupBox.Controls.Add(this.m_pwdLabel);
            this.m_accountGroupBox.Controls.Add(this.m_passwordTextBox);
            this.m_accountGroupBox.Controls.Add(this.m_usernameLabel);
            this.m_accountGroupBox.Controls.Add(this.m_usernameTextBox);
            this.m_accountGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_accountGroupBox.Location = new System.Drawing.Point(8, 384);
            this.m_accountGroupBox.Name = "m_accountGroupBox";
            this.m_accountGroupBox.Size = new System.Drawing.Size(304, 136);
            this.m_accountGroupBox.TabIndex = 22;
            this.m_accountGroupBox.TabStop = false;
            this.m_accountGroupBox.Text = "eBay Account Information";
            // 
            // m_testLogonButton
            // 
            this.m_testLogonButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_testLogonButton.Location = new System.Drawing.Point(96, 96);
            this.m_testLogonButton.Name = "m_testLogonButton";
            this.m_testLogonButton.Size = new System.Drawing.Size(184, 23);
            this.m_testLogonButton.TabIndex = 27;
            this.m_testLogonButton.Text = "Test eBay Account";
            this.m_toolTip.SetToolTip(this.m_testLogonButton, "Attempt an eBay sign in using your account info");
            this.m_testLogonButton.Click += new System.EventHandler(this.m_testLogonButton_Click);
            // 
            // m_pwdLabel
            // 
            this.m_pwdLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_pwdLabel.Location = new System.Drawing.Point(16, 64);
            this.m_pwdLabel.Name = "m_pwdLabel";
            this.m_pwdLabel.Size = new System.Drawing.Size(72, 24);
            this.m_pwdLabel.TabIndex = 25;
            this.m_pwdLabel.Text = "Password :";
            this.m_pwdLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_passwordTextBox
            // 
            this.m_passwordTextBox.Location = new System.Drawing.Point(96, 64);
            this.m_passwordTextBox.Name = "m_passwordTextBox";
            this.m_passwordTextBox.PasswordChar = '*';
            this.m_passwordTextBox.Size = new System.Drawing.Size(184, 22);
            this.m_passwordTextBox.TabIndex = 26;
            this.m_passwordTextBox.Text = "";
            this.m_toolTip.SetToolTip(this.m_passwordTextBox, "Enter your eBay password");
            // 
            // m_usernameLabel
            // 
            this.m_usernameLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_usernameLabel.Location = new System.Drawing.Point(16, 32);
            this.m_usernameLabel.Name = "m_usernameLabel";
            this.m_usernameLabel.Size = new System.Drawing.Size(80, 24);
            this.m_usernameLabel.TabIndex = 23;
            this.m_usernameLabel.Text = "Username :";
            this.m_usernameLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_usernameTextBox
            // 
            this.m_usernameTextBox.Location = new System.Drawing.Point(96, 32);
            this.m_usernameTextBox.Name = "m_usernameTextBox";
            this.m_usernameTextBox.Size = new System.Drawing.Size(184, 22);
            this.m_usernameTextBox.TabIndex = 24;
            this.m_usernameTextBox.Text = "";
            this.m_toolTip.SetToolTip(this.m_usernameTextBox, "Enter your eBay username");
            this.m_toolTip.ShowAlways = true;
            // 
            // m_title
            // 
            this.m_title.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_title.ForeColor = System.Drawing.Color.Firebrick;
            this.m_title.Location = new System.Drawing.Point(56, 40);
            this.m_title.Name = "m_title";
            this.m_title.Size = new System.Drawing.Size(248, 32);
            this.m_title.TabIndex = 3;
            // 
            // m_shLabel
            // 
            this.m_shLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_shLabel.Location = new System.Drawing.Point(8, 96);
            this.m_shLabel.Name = "m_shLabel";
            this.m_shLabel.Size = new System.Drawing.Size(40, 16);
            this.m_shLabel.TabIndex = 6;
            this.m_shLabel.Text = "S&&H :";
            this.m_shLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_fairMarketLabel
            // 
            this.m_fairMarketLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_fairMarketLabel.Location = new System.Drawing.Point(8, 120);
            this.m_fairMarketLabel.Name = "m_fairMarketLabel";
            this.m_fairMarketLabel.Size = new System.Drawing.Size(120, 16);
            this.m_fairMarketLabel.TabIndex = 8;
            this.m_fairMarketLabel.Text = "Fair Market Price :";
            this.m_fairMarketLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_percentBelowLabel
            // 
            this.m_percentBelowLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_percentBelowLabel.Location = new System.Drawing.Point(8, 144);
            this.m_percentBelowLabel.Name = "m_percentBelowLabel";
            this.m_percentBelowLabel.Size = new System.Drawing.Size(176, 16);
            this.m_percentBelowLabel.TabIndex = 10;
            this.m_percentBelowLabel.Text = "Percent Below Fair Market :";
            this.m_percentBelowLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_itemGroupBox
            // 
            this.m_itemGroupBox.Controls.Add(this.m_shipping);
            this.m_itemGroupBox.Controls.Add(this.m_percentBelow);
            this.m_itemGroupBox.Controls.Add(this.m_fairMarket);
            this.m_itemGroupBox.Controls.Add(this.m_currentBid);
            this.m_itemGroupBox.Controls.Add(this.m_fairMarketLabel);
            this.m_itemGroupBox.Controls.Add(this.m_shLabel);
            this.m_itemGroupBox.Controls.Add(this.m_currentBidLabel);
            this.m_itemGroupBox.Controls.Add(this.m_percentBelowLabel);
            this.m_itemGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_itemGroupBox.Location = new System.Drawing.Point(8, 8);
            this.m_itemGroupBox.Name = "m_itemGroupBox";
            this.m_itemGroupBox.Size = new System.Drawing.Size(304, 168);
            this.m_itemGroupBox.TabIndex = 1;
            this.m_itemGroupBox.TabStop = false;
            this.m_itemGroupBox.Text = "Auction Item to Snipe";
            // 
            // m_shipping
            // 
            this.m_shipping.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_shipping.ForeColor = System.Drawing.Color.Firebrick;
            this.m_shipping.Location = new System.Drawing.Point(56, 96);
            this.m_shipping.Name = "m_shipping";
            this.m_shipping.Size = new System.Drawing.Size(176, 16);
            this.m_shipping.TabIndex = 7;
            this.m_shipping.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_percentBelow
            // 
            this.m_percentBelow.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_percentBelow.ForeColor = System.Drawing.Color.Firebrick;
            this.m_percentBelow.Location = new System.Drawing.Point(184, 144);
            this.m_percentBelow.Name = "m_percentBelow";
            this.m_percentBelow.Size = new System.Drawing.Size(104, 16);
            this.m_percentBelow.TabIndex = 11;
            this.m_percentBelow.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_fairMarket
            // 
            this.m_fairMarket.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_fairMarket.ForeColor = System.Drawing.Color.Firebrick;
            this.m_fairMarket.Location = new System.Drawing.Point(128, 120);
            this.m_fairMarket.Name = "m_fairMarket";
            this.m_fairMarket.Size = new System.Drawing.Size(160, 16);
            this.m_fairMarket.TabIndex = 9;
            this.m_fairMarket.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_currentBid
            // 
            this.m_currentBid.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_currentBid.ForeColor = System.Drawing.Color.Firebrick;
            this.m_currentBid.Location = new System.Drawing.Point(88, 72);
            this.m_currentBid.Name = "m_currentBid";
            this.m_currentBid.Size = new System.Drawing.Size(176, 16);
            this.m_currentBid.TabIndex = 5;
            this.m_currentBid.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // SnipeForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(318, 558);
            this.ControlBox = false;
            this.Controls.Add(this.m_title);
            this.Controls.Add(this.m_accountGroupBox);
            this.Controls.Add(this.m_snipeGroupBox);
            this.Controls.Add(this.m_titleLabel);
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_OKButton);
            this.Controls.Add(this.m_itemGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SnipeForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configure Snipe Bid";
            this.Load += new System.EventHandler(this.SnipeForm_Load);
            this.m_snipeGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_snipeTimeNumericUpDown)).EndInit();
            this.m_accountGroupBox.ResumeLayout(false);
            this.m_itemGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #region SnipeForm_Load

        private void SnipeForm_Load(object sender, System.EventArgs e)
        {
            try
            {
                // NumericUpDown is built from inner child controls, so the tooltip is set on each
                // of them; otherwise hovering over the text or spin buttons shows nothing.
                foreach (Control theControl in m_snipeTimeNumericUpDown.Controls)
                {
                    m_toolTip.SetToolTip(theControl, "Number of seconds before auction ends to place the snipe bid");
                }

                string sItemID = (string)m_dataRow[Constants.MONITOR_COLUMN_ITEMID];
                // Fetches fresh item data from the site so the labels show the current bid and
                // minimum, not the values stored in the grid row.
                m_theEbayItemInfo = m_theMainForm.m_theEbaySearch.GetEbayItemInfo(sItemID, false, true, false);

                // When the item info is invalid the labels stay blank and m_dMinimumBid stays 0,
                // so no lower limit is enforced on the bid.
                if (m_theEbayItemInfo.m_bValid)
                {
                    m_title.Text = m_theEbayItemInfo.m_sTitle;
                    m_currentBid.Text = m_theEbayItemInfo.m_sHighBid;
                    m_shipping.Text = m_theEbayItemInfo.m_sShipping;
                    m_fairMarket.Text = (string)m_dataRow[Constants.MONITOR_COLUMN_FAIRMARKET];
                    m_percentBelow.Text = (string)m_dataRow[Constants.MONITOR_COLUMN_PERCENTBELOW];

                    m_minBidLabel.Text = "(Minimum = " + m_theEbayItemInfo.m_sMinBid + ")";
                    m_dMinimumBid = m_theMainForm.m_theEbaySearch.GetDecimal(m_theEbayItemInfo.m_sMinBid);
                }

                m_LDACheckBox.Checked = false;

                // An existing TimerInfo for this item means a snipe is already pending; its LDA
                // flag and seconds are shown so the user edits rather than replaces them blindly.
                if (m_hashTimerInfo.ContainsKey(m_theEbayItemInfo.m_sItemID))
                {
                    TimerInfo theTimerInfo = (TimerInfo)m_hashTimerInfo[m_theEbayItemInfo.m_sItemID];
                    m_LDACheckBox.Checked = theTimerInfo.m_bLDA;
                    m_snipeTimeNumericUpDown.Value = theTimerInfo.m_nSecondsBeforeAuctionEnd;
                }
                else
                {
                    m_snipeTimeNumericUpDown.Value = Convert.ToInt32((string)m_theMainForm.m_drSettings[Constants.CONFIG_SNIPE_SECONDS]);
                }

                // Minimum is set after Value; NumericUpDown raises Value to the new Minimum if it
                // is lower. For example, a saved value of 3 with a configured minimum of 5 shows
                // 5.
                m_snipeTimeNumericUpDown.Minimum = Convert.ToInt32((string)m_theMainForm.m_drSettings[Constants.CONFIG_SNIPE_SECONDSMIN]);

                // Account fields are filled from the settings row that OKButton_Click writes back,
                // so the last account used is offered again.
                m_usernameTextBox.Text = (string)m_theMainForm.m_drSettings[Constants.CONFIG_SNIPE_USERNAME];
                m_passwordTextBox.Text = (string)m_theMainForm.m_drSettings[Constants.CONFIG_SNIPE_PASSWORD];

                InitBidTextBox();
            }
            catch (Exception theException)
            {
                // Any failure while loading is only logged; the dialog still opens with whatever
                // fields were filled before the exception.
                m_theMainForm.ExceptionLog("[Class=SnipeForm][Method=SnipeForm_Load][ExceptionMessage=" + theException.Message + "]");
            }
        }
        #endregion
        #region InitBidTextBox

        /// <summary>
        /// Prefers a bid already stored in the row, so reopening a configured snipe shows the old
        /// amount; otherwise it starts at the item's minimum bid.
        /// </summary>
        private void InitBidTextBox()
        {
            try
            {
                if (((string)m_dataRow[Constants.MONITOR_COLUMN_SNIPEBID]).Length > 0)
                {
                    m_bidTextBox.Text = m_theMainForm.m_theEbaySearch.GetDecimal((string)m_dataRow[Constants.MONITOR_COLUMN_SNIPEBID]).ToString();
                }
                else
                {
                    m_bidTextBox.Text = m_theMainForm.m_theEbaySearch.GetDecimal(m_theEbayItemInfo.m_sMinBid).ToString();
                }

                // Gives the box a two-decimal look when the number has no point: "25" becomes
                // "25.00", while "25.5" is left as it is.
                if ((m_bidTextBox.Text.Length > 0) && (m_bidTextBox.Text.IndexOf(".") == -1))
                {
                    m_bidTextBox.Text += ".00";
                }
            }
            catch (Exception theException)
            {
                m_theMainForm.ExceptionLog("[Class=SnipeForm][Method=InitBidTextBox][ExceptionMessage=" + theException.Message + "]");
            }
        }
        #endregion
        #region m_bidTextBox_KeyPress

        /// <summary>
        /// Setting Handled on a key press drops the character, so only digits, the decimal point
        /// and control keys such as Backspace reach the box; pasted text is not filtered here.
        /// </summary>
        private void m_bidTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                //if key is numeric, acceptable
                if (((Char.IsDigit(e.KeyChar)) || (Char.IsControl(e.KeyChar)) || (e.KeyChar == '.')))
                {
                }
                //else key is not numeric, unacceptable
                else
                {
                    e.Handled = true;
                }
            }
            catch (Exception theException)
            {
                m_theMainForm.ExceptionLog("[Class=SnipeForm][Method=m_bidTextBox_KeyPress][ExceptionMessage=" + theException.Message + "]");
            }
        }
        #endregion
        #region m_bidTextBox_LostFocus

        private void m_bidTextBox_LostFocus(object sender, System.EventArgs e)
        {
            try
            {
                // Appends ".00" before converting so a whole number is shown the same way as in
                // InitBidTextBox.
                if (m_bidTextBox.Text.IndexOf(".") == -1)
                {
                    m_bidTextBox.Text += ".00";
                }

                decimal dEnteredAmount = Convert.ToDecimal(m_bidTextBox.Text);

                // Raises a low entry to the minimum: with a minimum of 12.50, typing 10 becomes
                // "10.00", parses to 10, and the box is reset to 12.50. Text that fails to convert
                // throws and is only logged, leaving the box as typed.
                if (dEnteredAmount < m_dMinimumBid)
                {
                    m_bidTextBox.Text = Convert.ToString(m_dMinimumBid);
                }
            }
            catch (Exception theException)
            {
                m_theMainForm.ExceptionLog("[Class=SnipeForm][Method=m_bidTextBox_LostFocus][ExceptionMessage=" + theException.Message + "]");
            }
        }
        #endregion
        #region m_testSnipeButton_Click

        private void m_testSnipeButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The Snipe Tuner gets the typed credentials only after a test sign-in with them
                // has succeeded.
                if (TestLogin())
                {
                    SnipeTunerForm snipeTunerForm = new SnipeTunerForm(m_theMainForm, m_usernameTextBox.Text, m_passwordTextBox.Text);
                    snipeTunerForm.ShowDialog();
                }
                else
                {
                    MessageBox.Show("eBay login failed!\n\nEnter a valid eBay account before starting the Snipe Tuner.", "Snipe Tuner", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception theException)
            {
                m_theMainForm.ExceptionLog("[Class=SnipeForm][Method=m_testSnipeButton_Click][ExceptionMessage=" + theException.Message + "]");
            }
        }
        #endregion
        #region m_testLogonButton_Click

        /// <summary>
        /// Lets the user try the account fields without setting a snipe; both outcomes are reported
        /// in a message box.
        /// </summary>
        private void m_testLogonButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (TestLogin())
                {
                    MessageBox.Show("eBay login was successful!", "Test eBay Account", MessageBoxButtons.OK, MessageBoxIcon.None);
                }
                else
                {
                    MessageBox.Show("eBay login failed!", "Test eBay Account", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception theException)
            {
                m_theMainForm.ExceptionLog("[Class=SnipeForm][Method=m_testLogonButton_Click][ExceptionMessage=" + theException.Message + "]");
            }
        }
        #endregion
        #region TestLogin

        private bool TestLogin()
        {
            try
            {
                // Builds a sign-in request for the current site; username and password are escaped
                // so characters such as & or spaces do not break the query string.
                string sURL = "https://signin.ebay." + m_theMainForm.GetEbaySiteExtension();
                sURL += "/aw-cgi/eBayISAPI.dll?MfcISAPICommand=SigninWelcome&userid=";
                sURL += Uri.EscapeDataString(m_usernameTextBox.Text);
                sURL += "&pass=";
                sURL += Uri.EscapeDataString(m_passwordTextBox.Text);

                string sResult = m_theMainForm.DoWebRequest(sURL, false);

                // A successful sign-in is recognised only by the text "CookieErrorInfo" appearing
                // in the response after its first character; any other page counts as failure.
                if (sResult.IndexOf("CookieErrorInfo") > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception theException)
            {
                m_theMainForm.ExceptionLog("[Class=SnipeForm][Method=TestLogin][ExceptionMessage=" + theException.Message + "]");
            }

            // Reached only after an exception has been logged, so a failed request also reports a
            // failed login.
            return false;
        }
        #endregion
        #region OKButton_Click

        private void OKButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The LDA bid ignores the maximum bid, so the user must confirm. Answering No
                // returns before SetSnipe; the button's DialogResult of OK still closes the
                // dialog, but with no snipe set or changed.
                if (m_LDACheckBox.Checked)
                {
                    DialogResult theMsgBoxResult = MessageBox.Show(
                        "Although a Last Ditch Attempt can outsnipe others snipers trying to steal the item from you, the LDA bid will be" +
                        " determined by the other bidders' bids and eBay's Minimum Bid Increment [AND NOT YOUR MAXIMUM BID SETTING], if" +
                        " the LDA bid is in fact needed and placed.\n\nThis feature is meant for auction items you must win at \"all cost\"." +
                        "\n\nAre you sure?  Click YES to configure your Snipe Bid using the Last Ditch Attempt feature.", "Confirm Last Ditch Attempt",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (theMsgBoxResult == DialogResult.No)
                    {
                        return;
                    }
                }

                // The typed amount has no currency symbol, so the symbol is taken from the item's
                // high-bid text and placed in front; the same string is stored as the row's snipe
                // bid.
                SetSnipe(m_dataRow, m_theMainForm.m_theEbaySearch.GetCurrency(m_theEbayItemInfo.m_sHighBid) + m_bidTextBox.Text,
                    (int)m_snipeTimeNumericUpDown.Value, m_usernameTextBox.Text, m_passwordTextBox.Text, m_LDACheckBox.Checked);

                // Saved after SetSnipe so the next dialog opens with these seconds and account; if
                // SetSnipe threw, the outer catch skips these writes.
                m_theMainForm.m_drSettings[Constants.CONFIG_SNIPE_SECONDS] = m_snipeTimeNumericUpDown.Value;
                m_theMainForm.m_drSettings[Constants.CONFIG_SNIPE_USERNAME] = m_usernameTextBox.Text;
                m_theMainForm.m_drSettings[Constants.CONFIG_SNIPE_PASSWORD] = m_passwordTextBox.Text;
            }
            catch (Exception theException)
            {
                m_theMainForm.ExceptionLog("[Class=SnipeForm][Method=OKButton_Click][ExceptionMessage=" + theException.Message + "]");
            }
        }

        private void m_CancelButton_Click(object sender, System.EventArgs e)
        {

        }
        #endregion

        #region SetSnipe

        /// <summary>
        /// Also callable from outside the dialog with an explicit row and settings. It replaces any
        /// pending snipe for the item, fetches fresh item data, and either schedules a timer, marks
        /// the row as ended, or only logs when the item data is invalid.
        /// </summary>
        public void SetSnipe(DataRow a_dataRow, string a_sSnipeBid, int a_nSecondsBeforeAuctionEnd, string a_sUsername, string a_sPassword, bool a_bLDA)
        {
            try
            {
                // The callback is static, so everything it needs is reached through the state
                // object built below rather than through this instance.
                TimerCallback theTimerCallback = new TimerCallback(MyTimerCallback);

                SnipeLog("[event=BeginSetSnipe][itemID=" + ((string)a_dataRow[Constants.MONITOR_COLUMN_ITEMID]) + "]");

                // Cancelling first removes any existing entries for the item, so the Hashtable.Add
                // calls further down cannot fail on a duplicate key.
                CancelSnipe((string)a_dataRow[Constants.MONITOR_COLUMN_ITEMID]);

                string sItemID = (string)a_dataRow[Constants.MONITOR_COLUMN_ITEMID];
                EbayItemInfo anItem = m_theMainForm.m_theEbaySearch.GetEbayItemInfo(sItemID, false, true, false);

                // A snipe is only scheduled for a valid item that has not ended; the row is then
                // shown as pending with the new bid text.
                if (anItem.m_bValid && (anItem.m_sTimeRemaining != Constants.ENDED))
                {
                    anItem.m_sSnipeInfo = Constants.SNIPE_PENDING;
                    anItem.m_sSnipeBid = a_sSnipeBid;

                    // Save TimerInfo class to Hashtable to pass the argument to the TimerCallback function
                    TimerInfo theTimerInfo = new TimerInfo();
                    theTimerInfo.m_bLDA = a_bLDA;
                    theTimerInfo.m_nSecondsBeforeAuctionEnd = a_nSecondsBeforeAuctionEnd;
                    theTimerInfo.m_sUsername = a_sUsername;
                    theTimerInfo.m_sPassword = a_sPassword;
                    theTimerInfo.m_dataRow = a_dataRow;
                    theTimerInfo.m_theMainForm = m_theMainForm;
                    theTimerInfo.m_theEbayItemInfo = anItem;

                    // Fire time is the auction end minus the chosen seconds. Example: an end of
                    // 12:00:00 UTC with 7 seconds gives 11:59:53; if it is now 11:59:00 UTC the
                    // wait is 53 seconds.
                    DateTime dtSnipeTimeUTC = anItem.m_dtEndTimeUTC.Subtract(new TimeSpan(0, 0, a_nSecondsBeforeAuctionEnd));
                    TimeSpan theWaitTime = dtSnipeTimeUTC.Subtract(DateTime.UtcNow);
                    TimerCallbackInfo theTimerCallbackInfo = new TimerCallbackInfo();

                    // Only the form and item ID go into the callback state; the callback looks up
                    // the TimerInfo by that ID, so the ID must stay in m_hashTimerInfo until it
                    // fires.
                    theTimerCallbackInfo.m_theSnipeForm = this;
                    theTimerCallbackInfo.m_sItemID = sItemID;

                    // Created stopped (both periods infinite) so it cannot fire before its entries
                    // below are stored.
                    System.Threading.Timer theNewSnipeTimer = new System.Threading.Timer(theTimerCallback, theTimerCallbackInfo, Timeout.Infinite, Timeout.Infinite);
                    m_hashTimers.Add(a_dataRow[Constants.MONITOR_COLUMN_ITEMID], theNewSnipeTimer);
                    m_hashTimerInfo.Add(a_dataRow[Constants.MONITOR_COLUMN_ITEMID], theTimerInfo);
                    m_nPendingSnipeCount++;
                    // Started once its info is stored; a snipe time already past fires at once.
                    theNewSnipeTimer.Change(Math.Max(0, Convert.ToInt64(theWaitTime.TotalMilliseconds)), Timeout.Infinite);

                    // SetSnipe may run off the UI thread, so the grid row is updated through
                    // Invoke on the main form.
                    RefreshMonitorDataRowDelegate theRefreshMonitorDataRowDelegate = new RefreshMonitorDataRowDelegate(m_theMainForm.RefreshMonitorDataRow);
                    m_theMainForm.Invoke(theRefreshMonitorDataRowDelegate, new object[] { a_dataRow, anItem });

                    SnipeLog("[event=SetSnipe][itemID=" + ((string)a_dataRow[Constants.MONITOR_COLUMN_ITEMID])
                        + "][country=" + m_theMainForm.m_theCountry
                        + "][auction_endUTC=" + anItem.m_dtEndTimeUTC.ToString()
                        + "][snipe_timeUTC=" + dtSnipeTimeUTC.ToString()
                        + "][wait_time=" + theWaitTime.ToString() + "]");
                }

                else if (anItem.m_sTimeRemaining == Constants.ENDED)
                {
                    // An already-ended auction gets a failed snipe status in the grid instead of a
                    // timer.
                    anItem.m_sSnipeInfo = Constants.SNIPE_FAIL;
                    anItem.m_sSnipeBid = "Ended before snipe bid placed";

                    RefreshMonitorDataRowDelegate theRefreshMonitorDataRowDelegate = new RefreshMonitorDataRowDelegate(m_theMainForm.RefreshMonitorDataRow);
                    m_theMainForm.Invoke(theRefreshMonitorDataRowDelegate, new object[] { a_dataRow, anItem });

                    SnipeLog("[event=SetSnipe][msg=Auction has ended; pending snipe not loaded][itemID=" + ((string)a_dataRow[Constants.MONITOR_COLUMN_ITEMID]) + "]");
                }

                else
                {
                    // An invalid item gets no timer and no grid change, and because CancelSnipe
                    // already ran, any earlier snipe for the item is gone.
                    SnipeLog("[event=SetSnipeError][msg=eBayItemInfo INVALID]");
                }
            }
            catch (Exception theException)
            {
                m_theMainForm.ExceptionLog("[Class=SnipeForm][Method=SetSnipe][ExceptionMessage=" + theException.Message + "]");
            }
        }
        #endregion
        #region CancelSnipe

        /// <summary>
        /// Disposing the timer stops a snipe that has not fired yet; both table entries and the
        /// count are removed together so DumpActiveSnipesToLog sees them agree.
        /// </summary>
        public void CancelSnipe(string a_sItemID)
        {
            try
            {
                if (m_hashTimers.ContainsKey(a_sItemID))
                {
                    System.Threading.Timer theSnipeTimer = (System.Threading.Timer)m_hashTimers[a_sItemID];
                    theSnipeTimer.Dispose();
                    m_hashTimers.Remove(a_sItemID);
                    m_hashTimerInfo.Remove(a_sItemID);
                    m_nPendingSnipeCount--;
                    SnipeLog("[event=CancelSnipe][itemID=" + a_sItemID + "]");
                }
                else
                {
                    // Not finding the item is normal when SetSnipe configures it for the first
                    // time, so it is only logged.
                    SnipeLog("[event=CancelSnipeItemNotFound][itemID=" + a_sItemID + "]");
                }
            }
            catch (Exception theException)
            {
                m_theMainForm.ExceptionLog("[Class=SnipeForm][Method=CancelSnipe][ExceptionMessage=" + theException.Message + "]");
            }
        }
        #endregion

        #region MyTimerCallback

        /// <summary>
        /// Runs once on a thread-pool thread when a snipe timer fires. It reads the bid from the
        /// grid row, places it through DoSnipe, re-reads the item, turns the status into grid text
        /// and pushes the row update to the UI thread.
        /// </summary>
        private static void MyTimerCallback(object a_TimerCallbackInfo)
        {
            SnipeForm theSnipeForm = ((TimerCallbackInfo)a_TimerCallbackInfo).m_theSnipeForm;
            // The item ID from the callback state is the key shared with SetSnipe; if the entry
            // has been removed, theTimerInfo is null and the next line throws.
            TimerInfo theTimerInfo = (TimerInfo)theSnipeForm.m_hashTimerInfo[((TimerCallbackInfo)a_TimerCallbackInfo).m_sItemID];
            // The flag is set for the whole callback, around the DoSnipe call, which also sets and
            // clears it.
            theTimerInfo.m_theMainForm.m_bSnipeInProgress = true;

            SnipeStatusInfo theSnipeStatusInfo = null;

            try
            {
                // The bid comes from the grid row rather than from TimerInfo, so it is the
                // snipe-bid column value at fire time.
                string sSnipeBid = (string)theTimerInfo.m_dataRow[Constants.MONITOR_COLUMN_SNIPEBID];
                decimal dSnipeBid = theTimerInfo.m_theMainForm.m_theEbaySearch.GetDecimal(sSnipeBid);

                theSnipeStatusInfo = theTimerInfo.m_theMainForm.m_theSnipeForm.DoSnipe((string)theTimerInfo.m_dataRow[Constants.MONITOR_COLUMN_ITEMID],
                    dSnipeBid, theTimerInfo.m_sUsername, theTimerInfo.m_sPassword, theTimerInfo.m_nSecondsBeforeAuctionEnd, theTimerInfo.m_bLDA);

                // Item info is fetched again after bidding so the refreshed row shows the state
                // after the snipe, with the snipe columns overwritten below.
                theTimerInfo.m_theEbayItemInfo = theTimerInfo.m_theMainForm.m_theEbaySearch.GetEbayItemInfo(theTimerInfo.m_theEbayItemInfo.m_sItemID, false, true, false);

                // Each outcome maps to a status and a short text shown in the row. A status not
                // listed, such as HighBidder, leaves the freshly fetched values unchanged.
                switch (theSnipeStatusInfo.m_snipeStatus)
                {
                    case SnipeStatus.Won:
                        theTimerInfo.m_theEbayItemInfo.m_sSnipeInfo = Constants.SNIPE_OK;
                        theTimerInfo.m_theEbayItemInfo.m_sSnipeBid = "WON";
                        break;
                    case SnipeStatus.Outbid:
                        theTimerInfo.m_theEbayItemInfo.m_sSnipeInfo = Constants.SNIPE_FAIL;
                        theTimerInfo.m_theEbayItemInfo.m_sSnipeBid = "Outbid";
                        break;
                    case SnipeStatus.InvalidAccount:
                        theTimerInfo.m_theEbayItemInfo.m_sSnipeInfo = Constants.SNIPE_FAIL;
                        theTimerInfo.m_theEbayItemInfo.m_sSnipeBid = "Bad username/password";
                        break;
                    case SnipeStatus.NotAccepted:
                        theTimerInfo.m_theEbayItemInfo.m_sSnipeInfo = Constants.SNIPE_FAIL;
                        theTimerInfo.m_theEbayItemInfo.m_sSnipeBid = "Bid not accepted";
                        break;
                    case SnipeStatus.Ended:
                        theTimerInfo.m_theEbayItemInfo.m_sSnipeInfo = Constants.SNIPE_FAIL;
                        theTimerInfo.m_theEbayItemInfo.m_sSnipeBid = "Ended before snipe bid placed";
                        break;
                    case SnipeStatus.NoKey:
                        theTimerInfo.m_theEbayItemInfo.m_sSnipeInfo = Constants.SNIPE_FAIL;
                        theTimerInfo.m_theEbayItemInfo.m_sSnipeBid = "No eBay key; invalid account?";
                        break;
                }
        
                // Refresh the MonitorDataRow information in theMonitorDataGrid
                RefreshMonitorDataRowDelegate theRefreshMonitorDataRowDelegate = new RefreshMonitorDataRowDelegate(theTimerInfo.m_theMainForm.RefreshMonitorDataRow);
                // Invoke blocks this thread until the UI thread has applied the row update.
                theTimerInfo.m_theMainForm.Invoke(theRefreshMonitorDataRowDelegate, new object[] { theTimerInfo.m_dataRow, theTimerInfo.m_theEbayItemInfo });
            }
            catch (ThreadAbortException)
            {
                // A thread abort gets its own text in the row and its own log event, so it can be
                // told apart from ordinary failures.
                theTimerInfo.m_theEbayItemInfo.m_sSnipeInfo = Constants.SNIPE_FAIL;
                theTimerInfo.m_theEbayItemInfo.m_sSnipeBid = "Thread aborted failure";

                // Refresh the MonitorDataRow information in theMonitorDataGrid
                RefreshMonitorDataRowDelegate theRefreshMonitorDataRowDelegate = new RefreshMonitorDataRowDelegate(theTimerInfo.m_theMainForm.RefreshMonitorDataRow);
                theTimerInfo.m_theMainForm.Invoke(theRefreshMonitorDataRowDelegate, new object[] { theTimerInfo.m_dataRow, theTimerInfo.m_theEbayItemInfo });
                theTimerInfo.m_theMainForm.m_theSnipeForm.SnipeLog("[event=SnipeThreadAbortException][itemID=" + theTimerInfo.m_dataRow[Constants.MONITOR_COLUMN_ITEMID] + "]");
            }
            catch (Exception theException)
            {
                // The exception message itself becomes the row's snipe-bid text.
                theTimerInfo.m_theEbayItemInfo.m_sSnipeInfo = Constants.SNIPE_FAIL;
                theTimerInfo.m_theEbayItemInfo.m_sSnipeBid = theException.Message;

                // Refresh the MonitorDataRow information in theMonitorDataGrid
                RefreshMonitorDataRowDelegate theRefreshMonitorDataRowDelegate = new RefreshMonitorDataRowDelegate(theTimerInfo.m_theMainForm.RefreshMonitorDataRow);
                theTimerInfo.m_theMainForm.Invoke(theRefreshMonitorDataRowDelegate, new object[] { theTimerInfo.m_dataRow, theTimerInfo.m_theEbayItemInfo });
                theTimerInfo.m_theMainForm.m_theSnipeForm.SnipeLog("[event=SnipeException][itemID=" + theTimerInfo.m_dataRow[Constants.MONITOR_COLUMN_ITEMID] + "][msg=" + theException.Message.ToString() + "]");
            }

            // Clean-up runs after either path and frees the item's keys, so a later SetSnipe for
            // the same item can add them again.
            theSnipeForm.m_hashTimers.Remove(((TimerCallbackInfo)a_TimerCallbackInfo).m_sItemID);
            theSnipeForm.m_hashTimerInfo.Remove(((TimerCallbackInfo)a_TimerCallbackInfo).m_sItemID);
            theSnipeForm.m_nPendingSnipeCount--;
            theTimerInfo.m_theMainForm.m_bSnipeInProgress = false;
        }
        #endregion
        #region DoSnipe

        /// <summary>
        /// Places one snipe and reports how it ended. It pauses the main form's background work
        /// first so the bid requests do not compete with it. A negative wait value with the user
        /// already high bidder returns HighBidder without bidding, and a positive value waits past
        /// the end to confirm the winner.
        /// </summary>
        public SnipeStatusInfo DoSnipe(string a_sItemID, decimal a_dSnipeBid, string a_sUsername, string a_sPassword, int a_nWaitSeconds, bool a_bLDA)
        {
            // Set at entry and cleared in the finally block, so the flag is false again even if
            // bidding throws.
            m_theMainForm.m_bSnipeInProgress = true;
            DateTime dtMyTimeBeforeBid = DateTime.UtcNow;
            SnipeStatusInfo theSnipeStatusInfo = new SnipeStatusInfo();
      
            // Each Stop call reports whether that thread was running; the flags decide which
            // threads the finally block restarts, so threads that were idle stay idle.
            bool bMonitorDidStop = m_theMainForm.StopMonitorRefreshThread();
            bool bSearchDidStop = m_theMainForm.StopSearchThread();
            bool bBINDidStop = m_theMainForm.StopBINThread();
            bool bBidsDidStop = m_theMainForm.StopBidsThread();
            bool bGGGDidStop = m_theMainForm.StopGGGThread();
            bool bGlobalDidStop = m_theMainForm.StopGlobalThread();

            try
            {
                SnipeLog("[event=BeginSnipe][itemID=" + a_sItemID + "][country=" + m_theMainForm.m_theCountry + "]");
      
                // Item data is read again just before bidding so the bid check uses the latest
                // price and bid count.
                EbayItemInfo anItem = m_theMainForm.m_theEbaySearch.GetEbayItemInfo(a_sItemID, false, true, true);

                if (anItem.m_bValid)
                {
                    // Compared in upper case because usernames from the page and from the user may
                    // differ in case.
                    if ((a_nWaitSeconds < 0) && (anItem.m_sHighBidder.ToUpper() == a_sUsername.ToUpper()))
                    {
                        theSnipeStatusInfo.m_snipeStatus = SnipeStatus.HighBidder;
                        SnipeLog("[event=SnipeTunerHighBidder][high_bidder=" + anItem.m_sHighBidder + "]" + "username=" + a_sUsername + "]");
                        return theSnipeStatusInfo;
                    }

                    decimal dCurrentBid = m_theMainForm.m_theEbaySearch.GetDecimal(anItem.m_sHighBid);

                    SnipeLog("[event=SnipeItemDetails][itemID=" + a_sItemID + "][category=" + anItem.m_sCategory + "][current_bid=" + dCurrentBid + "][high_bidder=" + anItem.m_sHighBidder + "][snipe_bid=" + a_dSnipeBid + "][number_bids=" + anItem.m_sBids + "][country=" + m_theMainForm.m_theCountry + "]");

                    // The bid must exceed the current price, or equal it when there are no bids
                    // yet, since the starting price is then a valid first bid. Example: bid 10.00
                    // against 10.00 with "0" bids is placed; with "1" bid it is reported as
                    // Outbid.
                    if ((a_dSnipeBid > dCurrentBid) || ((a_dSnipeBid == dCurrentBid) && (anItem.m_sBids == "0")))   // Handle the "starting bid" first bidder scenario
                    {
                        SnipeLog("[event=SnipeBidAllowed][itemID=" + a_sItemID + "]");
                        // MakeBid returns the final response page (upper case after a real bid),
                        // and may already set a failure status in theSnipeStatusInfo.
                        string sResult = MakeBid(a_sItemID, anItem.m_sCategory, a_dSnipeBid, a_sUsername, a_sPassword, ref theSnipeStatusInfo);

                        if (a_bLDA)
                        {
                            // A non-empty LDA response replaces the snipe response, because the
                            // bidder shown on that later page is the one that counts.
                            string sLDAResult = DoLDA(a_sItemID, a_sUsername, a_sPassword);
                            if (sLDAResult.Length > 0)
                            {
                                sResult = sLDAResult;
                            }
                        }

                        string sHighBidder = "";
                        int nIndex = 0;
                        // The bidder name is the link text just before the first "</A>" after the
                        // label: the code finds the last quote-and-bracket before that tag and
                        // takes what lies between. The page is searched in upper case, so the name
                        // is compared with the upper-cased username.
                        int nPosition = sResult.IndexOf("HIGH BIDDER:");
                        if (nPosition == -1)
                        {
                            nPosition = sResult.IndexOf("WINNING BIDDER:");
                        }

                        if (nPosition > 0)
                        {
                            nIndex = sResult.IndexOf("</A>", nPosition);
                            nPosition = sResult.LastIndexOf("\">", nIndex) + 2;
                            sHighBidder = sResult.Substring(nPosition, nIndex - nPosition);
                        }

                        bool bUserIsHighBidder = false;

                        if ((sHighBidder.Length > 0) && (sHighBidder == a_sUsername.ToUpper()))
                        {
                            bUserIsHighBidder = true;
                        }

                        if (bUserIsHighBidder)
                        {
                            SnipeLog("[event=UserIsHighBidder][itemID=" + a_sItemID + "]");
                            string sURL = "http://cgi6.ebay.";

                            if (m_theMainForm.m_theCountry == Country.Canada || m_theMainForm.m_theCountry == Country.USA)
                            {
                                if (m_theMainForm.m_theSelectCategoryForm.IsEbayMotorsCategory(anItem.m_sCategory))
                                {
                                    sURL += "com/ebaymotors";
                                }
                                else
                                {
                                    sURL += m_theMainForm.GetEbaySiteExtension();
                                }
                            }
                            else
                            {
                                sURL += m_theMainForm.GetEbaySiteExtension();
                            }

                            sURL += "/aw-cgi/eBayISAPI.dll?ViewBids&item=";
                            sURL += a_sItemID;

                            // Waits two seconds so the bid history page has time to include the
                            // new bid before it is read.
                            Thread.Sleep(2000);

                            sResult = m_theMainForm.DoWebRequest(sURL, true).ToUpper();
                            // Finds the user's row in the bid history, then the marker comment
                            // after it; the text between the next ">" and "<" is the bid time that
                            // GetEbayTimeUTC converts.
                            nPosition = sResult.IndexOf(a_sUsername.ToUpper());
                            nPosition = sResult.IndexOf("<!--** DISPLAY TIME OF BID IF IT IS PROVIDED **-->", nPosition);
                            nPosition = sResult.IndexOf(">", nPosition) + 1;
                            nIndex = sResult.IndexOf("<", nPosition);

                            string sTimeSinceEndOfAuction = sResult.Substring(nPosition, nIndex - nPosition);
                            DateTime dtSnipeTimeUTC = m_theMainForm.m_theEbaySearch.GetEbayTimeUTC(sTimeSinceEndOfAuction);

                            // Seconds from just before bidding (taken when DoSnipe started) to the
                            // bid time recorded by the site; this is the figure returned for
                            // tuning snipe timing.
                            TimeSpan theTimeBeforeBidDelta = dtSnipeTimeUTC.Subtract(dtMyTimeBeforeBid);
                            theSnipeStatusInfo.m_dSnipeSecondsElapsed = theTimeBeforeBidDelta.TotalSeconds;

                            SnipeLog("[event=SnipeComplete][itemID=" + a_sItemID + "][seconds_elapsed=" + theTimeBeforeBidDelta.TotalSeconds + "]");
                            theSnipeStatusInfo.m_snipeStatus = SnipeStatus.Won;

                            // After a real snipe the code waits the snipe seconds plus two more so
                            // the auction has closed, then reads the item page. Example: 7 seconds
                            // means a 9000 ms sleep. Won stays unless another name is shown as
                            // winning bidder.
                            if (a_nWaitSeconds > 0)
                            {
                                Thread.Sleep((a_nWaitSeconds + 2) * 1000);
                                sURL = m_theMainForm.m_theEbaySearch.GetItemURL(a_sItemID);
                                sResult = m_theMainForm.DoWebRequest(sURL, true).ToUpper();
                                nPosition = sResult.IndexOf("WINNING BIDDER:");

                                if (nPosition > 0)
                                {
                                    nIndex = sResult.IndexOf("</A>", nPosition);
                                    // Here the name starts after the last ">" before "</A>",
                                    // unlike the quote-and-bracket used for the first page.
                                    nPosition = sResult.LastIndexOf(">", nIndex) + 1;

                                    string sWinningBidder = sResult.Substring(nPosition, nIndex - nPosition);

                                    if (a_sUsername.ToUpper().CompareTo(sWinningBidder) == 0)
                                    {
                                        SnipeLog("[event=SnipeWon][itemID=" + a_sItemID + "][winner=" + sWinningBidder + "]");
                                    }
                                    else
                                    {
                                        theSnipeStatusInfo.m_snipeStatus = SnipeStatus.Outbid;
                                        SnipeLog("[event=SnipeOutbid][itemID=" + a_sItemID + "][winner=" + sWinningBidder + "]");
                                    }
                                }
                            }
                        }
                        else
                        {
                            // When the user is not the high bidder, the current price is read from
                            // the response to decide between being outbid and a rejected bid.
                            string sCurrentBid = "";
                            nPosition = sResult.IndexOf("CURRENT BID");
                            if (nPosition > 0)
                            {
                                nPosition = sResult.IndexOf("<B>", nPosition) + 3;
                                nIndex = sResult.IndexOf("<", nPosition);
                                sCurrentBid = sResult.Substring(nPosition, nIndex - nPosition);

                                // On the UK site the amount may be read without its currency sign,
                                // so a pound sign is added when the text starts with a digit.
                                if (m_theMainForm.m_theCountry == Country.UK && char.IsDigit(sCurrentBid[0]))
                                {
                                    sCurrentBid = "£" + sCurrentBid;
                                }
                            }

                            decimal dCurrentBid2 = m_theMainForm.m_theEbaySearch.GetDecimal(sCurrentBid);

                            // A price at or above our bid means another bidder's maximum is
                            // higher; otherwise the page is checked for an account error.
                            if (dCurrentBid2 >= a_dSnipeBid)
                            {
                                theSnipeStatusInfo.m_snipeStatus = SnipeStatus.Outbid;
                                SnipeLog("[event=SnipeBidOutbid][itemID=" + a_sItemID + "]");
                            }
                            else
                            {
                                nPosition = sResult.IndexOf("OR PASSWORD INVALID");

                                if (nPosition > 0)
                                {
                                    theSnipeStatusInfo.m_snipeStatus = SnipeStatus.InvalidAccount;
                                    SnipeLog("[event=SnipeBidInvalidAccount][itemID=" + a_sItemID + "]");
                                }
                                else
                                {
                                    theSnipeStatusInfo.m_snipeStatus = SnipeStatus.NotAccepted;
                                    SnipeLog("[event=SnipeBidNotAccepted][itemID=" + a_sItemID + "]");
                                }
                            }
                        }
                    }
                    else
                    {
                        // Bids not above the current price are never sent and count as Outbid.
                        theSnipeStatusInfo.m_snipeStatus = SnipeStatus.Outbid;
                        SnipeLog("[event=SnipeBidNotAllowed(outbid)][itemID=" + a_sItemID + "]");
                    }
                }
                else
                {
                    theSnipeStatusInfo.m_snipeStatus = SnipeStatus.NotAccepted;
                    SnipeLog("[event=SnipeError][msg=eBayItemInfo INVALID]");
                }
            }
            finally
            {
                // The stopped threads start again however the snipe ended.
                if (bMonitorDidStop)
                {
                    m_theMainForm.DoRefresh();
                }

                if (bSearchDidStop)
                {
                    m_theMainForm.DoSearch(true);
                }

                if (bBINDidStop)
                {
                    m_theMainForm.DoBINScreen(true);
                }

                if (bBidsDidStop)
                {
                    m_theMainForm.DoBidsScreen(true);
                }

                if (bGGGDidStop)
                {
                    m_theMainForm.DoGGGScreen(true);
                }

                if (bGlobalDidStop)
                {
                    m_theMainForm.DoGlobalScreen(true);
                }

                m_theMainForm.m_bSnipeInProgress = false;
            }

            return theSnipeStatusInfo;
        }
        #endregion
        #region DoLDA

        /// <summary>
        /// Last Ditch Attempt: polls the item while the user is still high bidder and it has not
        /// ended, then, if someone else has taken the lead, bids the site's current minimum rather
        /// than the user's maximum. Returns that bid's response page, or an empty string when no
        /// bid was made.
        /// </summary>
        private string DoLDA(string a_sItemID, string a_sUsername, string a_sPassword)
        {
            string sResult = "";
            SnipeStatusInfo theLDAStatusInfo = new SnipeStatusInfo();

            SnipeLog("[event=BeginLDA][itemID=" + a_sItemID + "][country=" + m_theMainForm.m_theCountry + "]");

            EbayItemInfo anItem = m_theMainForm.m_theEbaySearch.GetEbayItemInfo(a_sItemID, false, true, true);

            if (anItem.m_bValid)
            {
                decimal dCurrentBid = m_theMainForm.m_theEbaySearch.GetDecimal(anItem.m_sHighBid);

                SnipeLog("[event=LDAItemDetails][itemID=" + a_sItemID + "][category=" + anItem.m_sCategory + "][current_bid=" + dCurrentBid + "][high_bidder=" + anItem.m_sHighBidder + "][number_bids=" + anItem.m_sBids + "][country=" + m_theMainForm.m_theCountry + "]");

                // The loop re-fetches the item with no delay between requests and stops as soon as
                // another bidder leads, the time text is empty, or the auction shows as ended.
                while ((anItem.m_sHighBidder.ToUpper() == a_sUsername.ToUpper()) &&
                    ((anItem.m_sTimeRemaining.Length > 0) && (anItem.m_sTimeRemaining != Constants.ENDED)))
                {
                    anItem = m_theMainForm.m_theEbaySearch.GetEbayItemInfo(a_sItemID, false, true, true);

                    if (anItem.m_bValid)
                    {
                        dCurrentBid = m_theMainForm.m_theEbaySearch.GetDecimal(anItem.m_sHighBid);

                        SnipeLog("[event=LDAItemDetailLoop][itemID=" + a_sItemID + "][category=" + anItem.m_sCategory
                            + "][current_bid=" + dCurrentBid + "][high_bidder=" + anItem.m_sHighBidder +
                            "][number_bids=" + anItem.m_sBids + "][time_remaining=" + anItem.m_sTimeRemaining +
                            "][country=" + m_theMainForm.m_theCountry + "]");
                    }
                    else
                    {
                        SnipeLog("[event=LDAItemDetailLoopError][msg=eBayItemInfo INVALID]");
                    }
                }

                // A bid is made only when another named bidder leads, a minimum bid is known and
                // the auction has not ended; otherwise the reason is logged.
                if ((anItem.m_sHighBidder.Length > 0) && (anItem.m_sHighBidder.ToUpper() != a_sUsername.ToUpper()) &&
                    (anItem.m_sMinBid.Length > 0) && (anItem.m_sTimeRemaining != Constants.ENDED))
                {
                    SnipeLog("[event=BeforeLDABid][itemID=" + a_sItemID + "][bid=" + m_theMainForm.m_theEbaySearch.GetDecimal(anItem.m_sMinBid) + "]");
                    // The LDA status object is local, so failure statuses from this bid are not
                    // passed back to DoSnipe; only the page text is.
                    sResult = MakeBid(a_sItemID, anItem.m_sCategory, m_theMainForm.m_theEbaySearch.GetDecimal(anItem.m_sMinBid), a_sUsername, a_sPassword, ref theLDAStatusInfo);
                    SnipeLog("[event=AfterLDABid][itemID=" + a_sItemID + "]");
                }
                else
                {
                    SnipeLog("[event=LDABidNotPlaced][itemID=" + a_sItemID + "][category=" + anItem.m_sCategory +
                        "][current_bid=" + dCurrentBid + "][high_bidder=" + anItem.m_sHighBidder + "][number_bids=" + anItem.m_sBids +
                        "][time_remaining=" + anItem.m_sTimeRemaining + "][country=" + m_theMainForm.m_theCountry + "]");
                }
            }
            else
            {
                SnipeLog("[event=LDAError][msg=eBayItemInfo INVALID]");
            }

            return sResult;
        }

        #endregion
    
        #region MakeBid

        /// <summary>
        /// Bids in two requests: the first asks to bid and returns a confirmation page with a
        /// hidden "key" field, the second accepts the bid using that key with the account details.
        /// Returns the upper-cased accept page, the raw first page when no key was found, or an
        /// empty string after an exception.
        /// </summary>
        private string MakeBid(string a_sItemID, string a_sCategory, decimal a_dSnipeBid, string a_sUsername, string a_sPassword, ref SnipeStatusInfo theSnipeStatusInfo)
        {
            string sResult = "";

            try
            {
                string sURL = "http://cgi.ebay.";

                // For Canada and the USA, items in a motors category are bid through the
                // ebaymotors path on the .com site instead of the country's own site extension.
                if (m_theMainForm.m_theCountry == Country.Canada || m_theMainForm.m_theCountry == Country.USA)
                {
                    if (m_theMainForm.m_theSelectCategoryForm.IsEbayMotorsCategory(a_sCategory))
                    {
                        sURL += "com/ebaymotors";
                    }
                    else
                    {
                        sURL += m_theMainForm.GetEbaySiteExtension();
                    }
                }
                else
                {
                    sURL += m_theMainForm.GetEbaySiteExtension();
                }

                sURL += "/aw-cgi/eBayISAPI.dll?MfcISAPICommand=MakeBid&item=";
                sURL += a_sItemID;
                sURL += "&maxbid=";
                sURL += a_dSnipeBid.ToString();

                sResult = m_theMainForm.DoWebRequest(sURL, true);

                int nPosition = sResult.IndexOf("\"key\"");

                if (nPosition > 0)  // eBay popup confirmimg bidder ID page found
                {
                    // Skips the 7 characters of value=" to reach the key text, which runs to the
                    // next double quote.
                    nPosition = sResult.IndexOf("value=\"", nPosition) + 7;
                    int nIndex = sResult.IndexOf("\"", nPosition);
                    string sKey = sResult.Substring(nPosition, nIndex - nPosition);

                    SnipeLog("[event=SnipeKey obtained][itemID=" + a_sItemID + "]");

                    sURL = "https://cgi.ebay.";

                    if (m_theMainForm.m_theCountry == Country.Canada || m_theMainForm.m_theCountry == Country.USA)
                    {
                        if (m_theMainForm.m_theSelectCategoryForm.IsEbayMotorsCategory(a_sCategory))
                        {
                            sURL += "com/ebaymotors";
                        }
                        else
                        {
                            sURL += m_theMainForm.GetEbaySiteExtension();
                        }
                    }
                    else
                    {
                        sURL += m_theMainForm.GetEbaySiteExtension();
                    }


                    // Quantity is fixed at 1; the username and password are escaped because they
                    // go into the query string.
                    sURL += "/aw-cgi/eBayISAPI.dll?MfcISAPICommand=AcceptBid&item=";
                    sURL += a_sItemID;
                    sURL += "&key=";
                    sURL += sKey;
                    sURL += "&maxbid=";
                    sURL += a_dSnipeBid.ToString();
                    sURL += "&quant=1&userid=";
                    sURL += Uri.EscapeDataString(a_sUsername);
                    sURL += "&pass=";
                    sURL += Uri.EscapeDataString(a_sPassword);

                    SnipeLog("[event=SnipeBidBeforeBid][itemID=" + a_sItemID + "]");
                    sResult = m_theMainForm.DoWebRequest(sURL, true).ToUpper();
                    SnipeLog("[event=SnipeBidPlaced][itemID=" + a_sItemID + "]");
                }
                else if (sResult.IndexOf(">The following must be corrected") > 0)
                {
                    theSnipeStatusInfo.m_snipeStatus = SnipeStatus.Outbid;
                    SnipeLog("[event=SnipeBidInvalidBid][itemID=" + a_sItemID + "]");
                }
                else if (sResult.IndexOf("<b>Auction ended</b>") > 0)
                {
                    theSnipeStatusInfo.m_snipeStatus = SnipeStatus.Ended;
                    SnipeLog("[event=SnipeBidAuctionEndedBeforeSnipePlaced][itemID=" + a_sItemID + "]");
                }
                else
                {
                    theSnipeStatusInfo.m_snipeStatus = SnipeStatus.NoKey;
                    SnipeLog("[event=KeyNotFound][itemID=" + a_sItemID + "]");
                    SnipeLog("[event=KeyNotFound][sResult=" + sResult + "]");
                }
            }
            catch (Exception theException)
            {
                sResult = "";
                m_theMainForm.ExceptionLog("[Class=SnipeForm][Method=MakeBid][ExceptionMessage=" + theException.Message + "]");
            }

            return sResult;
        }
        #endregion

        #region DoClockSync

        /// <summary>
        /// Never returns; each pass sets the system clock from a daytime server reply and then, ten
        /// minutes later, runs the pending-snipe check. A failed pass is only logged and the loop
        /// continues.
        /// </summary>
        public void DoClockSync()
        {
            while (true)
            {
                try
                {
                    DateTime currTime;
                    string result = null;
                    string[] currDate = new string[4];
                    string[] currentTime = new string[4];
                    string[] ResultTimeSplit = new string[11];

                    TcpClient client = new TcpClient();
                    // Port 13 is the daytime protocol, which answers with one line of text holding
                    // the current UTC date and time.
                    client.Connect("time.nist.gov", 13);

                    NetworkStream netStream = client.GetStream();

                    if (netStream.CanWrite && netStream.CanRead)
                    {
                        byte[] bytes = Encoding.ASCII.GetBytes("Hello");
                        netStream.Write(bytes, 0, bytes.Length);

                        // Receive the TcpServer.response.
                        byte[] bytes2 = new byte[client.ReceiveBufferSize];
                        // A single read is taken as the whole reply, and only the bytes read are
                        // kept.
                        int bytesRead = netStream.Read(bytes2, 0, client.ReceiveBufferSize);

                        result = Encoding.ASCII.GetString(bytes2).Substring(0, bytesRead);
                    }

                    client.Close();

                    if (result.Length > 0)
                    {
                        // separate date and time values to be parsed
                        ResultTimeSplit = result.Split(' ');
                        // Field 1 of the reply is the date as dash-separated parts with a
                        // two-digit year, field 2 the time such as "13:05:42"; the year is offset
                        // by 2000 when the DateTime is built.
                        currDate = ResultTimeSplit[1].Split('-');
                        currentTime = ResultTimeSplit[2].Split(':');

                        // convert string values to integers
                        currTime = new DateTime(int.Parse(currDate[0]) + 2000, int.Parse(currDate[1]), int.Parse(currDate[2]),
                            int.Parse(currentTime[0]), int.Parse(currentTime[1]), int.Parse(currentTime[2]));

                        // set up SystemTime struct for Win32.SetSystemTime DLL
                        SystemTime theSystemTime = new SystemTime();
                        // Milliseconds and day of week stay 0 from the new struct. SetSystemTime
                        // takes UTC, which matches the server's reply, so no zone conversion is
                        // made.
                        theSystemTime.wYear = (short)currTime.Year;
                        theSystemTime.wMonth = (short)currTime.Month;
                        theSystemTime.wDay = (short)currTime.Day;
                        theSystemTime.wHour = (short)currTime.Hour;
                        theSystemTime.wMinute = (short)currTime.Minute;
                        theSystemTime.wSecond = (short)currTime.Second;

                        // call Win32 DLL to set the PC time to time from nist.gov (UTC)
                        SetSystemTime(ref theSystemTime);
                    }
                }
                catch (Exception theException)
                {
                    SnipeLog("[ClockSyncError=" + theException.Message + "]");
                }

                // Wait 10 minutes
                Thread.Sleep(600000);

                // Runs after every sleep, including after a failed sync, so the check happens
                // about every ten minutes.
                DumpActiveSnipesToLog();
            }
        }
        #endregion
        #region DumpActiveSnipesToLog

        /// <summary>
        /// Lists every key in both tables to the snipe log, then warns the user when the count and
        /// either table size disagree, for instance when a timer entry was removed without its
        /// counterpart.
        /// </summary>
        private void DumpActiveSnipesToLog()
        {
            SnipeLog("[event=BeginDumpActiveSnipesToLog()][m_hashTimers.Count=" + m_hashTimers.Count + "][m_hashTimerInfo.Count=" + m_hashTimerInfo.Count + "]");

            // Enumerating a Hashtable yields DictionaryEntry values, hence the cast to reach each
            // key.
            foreach (object theKey in m_hashTimers)
            {
                DictionaryEntry anItem = (DictionaryEntry)theKey;
                SnipeLog("[TimerItemID=" + (string)anItem.Key + "]");
            }

            foreach (object theKey in m_hashTimerInfo)
            {
                DictionaryEntry anItem = (DictionaryEntry)theKey;
                SnipeLog("[TimerInfoItemID=" + (string)anItem.Key + "]");
            }

            if ((m_nPendingSnipeCount != m_hashTimers.Count) || (m_nPendingSnipeCount != m_hashTimerInfo.Count))
            {
                MessageBox.Show("An error was detected with your pending snipe bid(s).\nOne or more System Timers experienced a problem.\nYour pending snipe bid(s) will NOT be placed unless you reconfigure them.\nPlease forward the SNIPE.LOG and EXCEPTION.LOG files in the BrilaVex installation directory to support@helpdesk.example",
                    "System Timers Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region SnipeLog

        /// <summary>
        /// Appends one time-stamped line to the snipe log file. The lock serialises writers from
        /// the UI, timer callbacks and the clock-sync loop so lines do not interleave; the file is
        /// opened in append mode and closed on every call.
        /// </summary>
        public void SnipeLog(string a_sMsg)
        {
            try
            {
                lock (this)
                {
                    // The stamp uses local time, while the auction times logged elsewhere are UTC.
                    string aTimeStamp = "[datetime=" + DateTime.Now.ToString() + "]";

                    aTimeStamp += a_sMsg + "\n";

                    StreamWriter SnipeLogWriter = new StreamWriter(Constants.FILE_SNIPELOG, true, Encoding.ASCII);
                    SnipeLogWriter.Write(aTimeStamp);
                    SnipeLogWriter.Flush();
                    SnipeLogWriter.Close();
                }
            }
            catch
            {
            }
        }
        #endregion
    }
}
