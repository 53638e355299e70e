/*
 * Shows a modal dialog that creates or edits one search criteria row. The constructor fills the
 * controls either from the given row (edit mode) or from the saved defaults on the main form (new
 * mode). OKButton_Click copies the controls back into that same row, saves through
 * eBaySearch.WriteXML and, in new mode, stores the values as the new defaults. Key and focus
 * handlers restrict what the category, price and shipping boxes accept and tidy their text when
 * focus leaves, while the two search-type handlers keep the checked match type in step with the
 * selected one. Test Search and Fair Market read the live control values, so unsaved edits are
 * used, and every event handler logs its exceptions through the main form's ExceptionLog instead
 * of letting them escape.
 */
using System;

using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace BrilaVex
{
	/// <summary>
	/// ControlBox is off, so the caption has no close button and the dialog is dismissed through OK
	/// or Cancel, whose DialogResult values become the form's result for the caller.
	/// </summary>
	public class EditSearchCriteriaForm : Form
	{
        /// <summary>
        /// Holds the settings row m_drSettings, which supplies defaults in new mode and receives
        /// them on OK, and ExceptionLog, which every handler here reports to.
        /// </summary>
        private MainForm m_theMainForm;
        /// <summary>
        /// Supplies the search criteria table used to build throwaway test rows, plus the
        /// TestSearch, CalculateFairMarket and WriteXML calls.
        /// </summary>
        private eBaySearch m_theEbaySearch;
        /// <summary>
        /// Category picker passed in by the caller. It is shown from here, and its GetCategoryName
        /// also turns the typed number into the category box's tool tip.
        /// </summary>
        private SelectCategoryForm m_theSelectCategoryForm;
        /// <summary>
        /// True when editing an existing row. When false, the constructor reads defaults instead of
        /// the row, and OK also saves the values as the new defaults.
        /// </summary>
        private bool m_bEdit;
        /// <summary>
        /// Row that OK writes into in place, so the caller sees the edits without any return value.
        /// It is read only in edit mode, but OK writes to it in both modes.
        /// </summary>
        private DataRow m_dataRow;

        #region Windows Form Designer generated code

        private System.Windows.Forms.Button m_OKButton;
        private System.Windows.Forms.Button m_CancelButton;
        private System.Windows.Forms.Label m_categoryLabel;
        /// <summary>
        /// Holds the category number as text. The KeyPress filter lets only digits and control keys
        /// through.
        /// </summary>
        private System.Windows.Forms.TextBox m_categoryTextBox;
        private System.Windows.Forms.Button m_selectCategoryButton;
        private System.Windows.Forms.Label m_searchPhraseLabel;
        private System.Windows.Forms.TextBox m_searchPhraseTextBox;
        /// <summary>
        /// The item order All words, Any words, Exact phrase is relied on by index 0, 1 and 2 in
        /// the constructor, in the selection loop and in the defaults saved by OK.
        /// </summary>
        private System.Windows.Forms.CheckedListBox m_searchTypeCheckedListBox;
        private System.Windows.Forms.CheckBox m_searchDescriptionCheckBox;
        private System.Windows.Forms.GroupBox m_itemGroupBox;
        private System.Windows.Forms.CheckBox m_noReserveCheckBox;
        private System.Windows.Forms.Label m_maxItemLabel;
        /// <summary>
        /// The price and shipping boxes are stored in the row and settings as text, not parsed
        /// numbers.
        /// </summary>
        private System.Windows.Forms.TextBox m_maxPriceTextBox;
        private System.Windows.Forms.Label m_minItemLabel;
        private System.Windows.Forms.TextBox m_minPriceTextBox;
        private System.Windows.Forms.CheckBox m_payPalCheckBox;
        private System.Windows.Forms.GroupBox m_shGroupBox;
        private System.Windows.Forms.Label m_maxSHLabel;
        private System.Windows.Forms.TextBox m_maxSHTextBox;
        private System.Windows.Forms.Label m_minSHLabel;
        private System.Windows.Forms.TextBox m_minSHTextBox;
        private System.Windows.Forms.Button m_TestSearchButton;
        private System.Windows.Forms.Button m_calculateButton;
        /// <summary>
        /// Besides the fixed hints, its text for the category box is replaced with the category
        /// name whenever the number changes.
        /// </summary>
        private System.Windows.Forms.ToolTip m_toolTip;
        private System.ComponentModel.IContainer components;

        #endregion Windows Form Designer generated code

        /// <summary>
        /// Controls are created first by InitializeComponent, because the values below are written
        /// straight into them. In edit mode every listed column is cast directly, so a DBNull value
        /// in any of them makes the cast throw, and the constructor has no catch.
        /// </summary>
        public EditSearchCriteriaForm(MainForm a_mainForm, eBaySearch a_eBaySearch, SelectCategoryForm a_selectCategoryForm, DataRow a_dataRow, bool a_bEditMode)
		{
            InitializeComponent();
            m_theMainForm = a_mainForm;
            m_theEbaySearch = a_eBaySearch;
            m_theSelectCategoryForm = a_selectCategoryForm;
            m_dataRow = a_dataRow;
            m_bEdit = a_bEditMode;

            // Edit mode reads every control from the row. New mode reads the defaults that OK
            // stored after the last new search.
            if (m_bEdit)
            {
                m_categoryTextBox.Text = (string)m_dataRow[Constants.SEARCHCRITERIA_COLUMN_CATEGORY];
                // Sets the tool tip once up front, because KeyUp and LostFocus only refresh it
                // after the user interacts with the box.
                m_toolTip.SetToolTip(m_categoryTextBox, m_theSelectCategoryForm.GetCategoryName(m_categoryTextBox.Text));
                m_searchPhraseTextBox.Text = (string)m_dataRow[Constants.SEARCHCRITERIA_COLUMN_SEARCHFOR];
                m_searchDescriptionCheckBox.Checked = (bool)m_dataRow[Constants.SEARCHCRITERIA_COLUMN_TITLEDESC];
                // Maps the stored text to an item index: "All words" is 0, "Any words" is 1, and
                // anything else, including "Exact phrase", falls to 2. No item is selected yet
                // (SelectedIndex is -1), so the ItemCheck handler does not interfere with these
                // calls.
                if ((string)m_dataRow[Constants.SEARCHCRITERIA_COLUMN_SEARCHTYPE] == "All words")
                {
                    m_searchTypeCheckedListBox.SetItemChecked(0, true);
                }
                else if ((string)m_dataRow[Constants.SEARCHCRITERIA_COLUMN_SEARCHTYPE] == "Any words")
                {
                    m_searchTypeCheckedListBox.SetItemChecked(1, true);
                }
                else
                {
                    m_searchTypeCheckedListBox.SetItemChecked(2, true);
                }
                m_minPriceTextBox.Text = (string)m_dataRow[Constants.SEARCHCRITERIA_COLUMN_MINITEMPRICE];
                m_maxPriceTextBox.Text = (string)m_dataRow[Constants.SEARCHCRITERIA_COLUMN_MAXITEMPRICE];
                m_noReserveCheckBox.Checked = (bool)m_dataRow[Constants.SEARCHCRITERIA_COLUMN_NORESERVE];
                m_minSHTextBox.Text = (string)m_dataRow[Constants.SEARCHCRITERIA_COLUMN_MINSHIPPING];
                m_maxSHTextBox.Text = (string)m_dataRow[Constants.SEARCHCRITERIA_COLUMN_MAXSHIPPING];
                m_payPalCheckBox.Checked = (bool)m_dataRow[Constants.SEARCHCRITERIA_COLUMN_PAYPAL];
            }
            else
            {
                m_categoryTextBox.Text = (string)m_theMainForm.m_drSettings[Constants.CONFIG_CRITERIA_CATEGORY];
                // The default type is stored as index text, for example "1" converts to 1 and
                // checks "Any words". A value outside 0 to 2 makes SetItemChecked throw.
                m_searchTypeCheckedListBox.SetItemChecked(Convert.ToInt32((string)m_theMainForm.m_drSettings[Constants.CONFIG_CRITERIA_TYPE]), true);
                // Convert.ToBoolean parses "True" or "False" text regardless of case; null gives
                // false, and any other text throws FormatException.
                m_searchDescriptionCheckBox.Checked = Convert.ToBoolean((string)m_theMainForm.m_drSettings[Constants.CONFIG_CRITERIA_BOTH]);
                m_minPriceTextBox.Text = (string)m_theMainForm.m_drSettings[Constants.CONFIG_CRITERIA_PRICEMIN];
                m_maxPriceTextBox.Text = (string)m_theMainForm.m_drSettings[Constants.CONFIG_CRITERIA_PRICEMAX];
                m_noReserveCheckBox.Checked = Convert.ToBoolean((string)m_theMainForm.m_drSettings[Constants.CONFIG_CRITERIA_RESERVE]);
                m_payPalCheckBox.Checked = Convert.ToBoolean((string)m_theMainForm.m_drSettings[Constants.CONFIG_CRITERIA_PAYPAL]);
                m_minSHTextBox.Text = (string)m_theMainForm.m_drSettings[Constants.CONFIG_CRITERIA_SHIPPINGMIN];
                m_maxSHTextBox.Text = (string)m_theMainForm.m_drSettings[Constants.CONFIG_CRITERIA_SHIPPINGMAX];
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true only when called through Dispose(), which is the only case where
			// the managed components such as the tool tip may be released. From a finalizer, only
			// the base class cleanup runs.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Designer-built layout. It creates and places the controls, sets the hints and the
		/// starting texts 0.01, 100.00, 0.00 and 10.00 that the LostFocus handlers also restore,
		/// and wires every handler. OK carries DialogResult.OK and is the AcceptButton, so Enter
		/// also runs OKButton_Click.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EditSearchCriteriaForm));
            this.m_OKButton = new System.Windows.Forms.Button();
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_categoryLabel = new System.Windows.Forms.Label();
            this.m_categoryTextBox = new System.Windows.Forms.TextBox();
            this.m_selectCategoryButton = new System.Windows.Forms.Button();
            this.m_searchPhraseLabel = new System.Windows.Forms.Label();
            this.m_searchPhraseTextBox = new System.Windows.Forms.TextBox();
            this.m_searchTypeCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.m_searchDescriptionCheckBox = new System.Windows.Forms.CheckBox();
            this.m_itemGroupBox = new System.Windows.Forms.GroupBox();
            this.m_noReserveCheckBox = new System.Windows.Forms.CheckBox();
            this.m_maxItemLabel = new System.Windows.Forms.Label();
            this.m_maxPriceTextBox = new System.Windows.Forms.TextBox();
            this.m_minItemLabel = new System.Windows.Forms.Label();
            this.m_minPriceTextBox = new System.Windows.Forms.TextBox();
            this.m_payPalCheckBox = new System.Windows.Forms.CheckBox();
            this.m_shGroupBox = new System.Windows.Forms.GroupBox();
            this.m_maxSHLabel = new System.Windows.Forms.Label();
            this.m_maxSHTextBox = new System.Windows.Forms.TextBox();
            this.m_minSHLabel = new System.Windows.Forms.Label();
            this.m_minSHTextBox = new System.Windows.Forms.TextBox();
            this.m_TestSearchButton = new System.Windows.Forms.Button();
            this.m_calculateButton = new System.Windows.Forms.Button();
            this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_itemGroupBox.SuspendLayout();
            this.m_shGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_OKButton
            // 
            this.m_OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_OKButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_OKButton.Location = new System.Drawing.Point(256, 432);
            this.m_OKButton.Name = "m_OKButton";
            this.m_OKButton.Size = new System.Drawing.Size(81, 23);
            this.m_OKButton.TabIndex = 1;
            this.m_OKButton.Text = "OK";
            this.m_toolTip.SetToolTip(this.m_OKButton, "Click OK to save your changes");
            this.m_OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_CancelButton.Location = new System.Drawing.Point(352, 432);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(81, 23);
            this.m_CancelButton.TabIndex = 2;
            this.m_CancelButton.Text = "Cancel";
            this.m_toolTip.SetToolTip(this.m_CancelButton, "Click Cancel to ignore your changes");
            // 
            // m_categoryLabel
            // 
            this.m_categoryLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_categoryLabel.Location = new System.Drawing.Point(8, 8);
            this.m_categoryLabel.Name = "m_categoryLabel";
            this.m_categoryLabel.Size = new System.Drawing.Size(120, 16);
            this.m_categoryLabel.TabIndex = 3;
            this.m_categoryLabel.Text = "Category Number :";
            this.m_categoryLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // m_categoryTextBox
            // 
            this.m_categoryTextBox.Location = new System.Drawing.Point(8, 32);
            this.m_categoryTextBox.Name = "m_categoryTextBox";
            this.m_categoryTextBox.Size = new System.Drawing.Size(112, 22);
            this.m_categoryTextBox.TabIndex = 4;
            this.m_categoryTextBox.Text = "";
            this.m_toolTip.SetToolTip(this.m_categoryTextBox, "If you know the category number, enter it here");
            this.m_categoryTextBox.LostFocus += new System.EventHandler(this.CategoryTextBox_LostFocus);
            this.m_categoryTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CategoryTextBox_KeyPress);
            this.m_categoryTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CategoryTextBox_KeyUp);
            // 
            // m_selectCategoryButton
            // 
            this.m_selectCategoryButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_selectCategoryButton.Location = new System.Drawing.Point(136, 32);
            this.m_selectCategoryButton.Name = "m_selectCategoryButton";
            this.m_selectCategoryButton.Size = new System.Drawing.Size(200, 23);
            this.m_selectCategoryButton.TabIndex = 5;
            this.m_selectCategoryButton.Text = "<-- Select Category From Tree";
            this.m_toolTip.SetToolTip(this.m_selectCategoryButton, "Displays a category tree where you can visually select a category number");
            this.m_selectCategoryButton.Click += new System.EventHandler(this.SelectCategoryButton_Click);
            // 
            // m_searchPhraseLabel
            // 
            this.m_searchPhraseLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_searchPhraseLabel.Location = new System.Drawing.Point(8, 72);
            this.m_searchPhraseLabel.Name = "m_searchPhraseLabel";
            this.m_searchPhraseLabel.Size = new System.Drawing.Size(100, 16);
            this.m_searchPhraseLabel.TabIndex = 6;
            this.m_searchPhraseLabel.Text = "Search Phrase :";
            this.m_searchPhraseLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // m_searchPhraseTextBox
            // 
            this.m_searchPhraseTextBox.Location = new System.Drawing.Point(8, 96);
            this.m_searchPhraseTextBox.Name = "m_searchPhraseTextBox";
            this.m_searchPhraseTextBox.Size = new System.Drawing.Size(312, 22);
            this.m_searchPhraseTextBox.TabIndex = 7;
            this.m_searchPhraseTextBox.Text = "";
            this.m_toolTip.SetToolTip(this.m_searchPhraseTextBox, "Enter search criteria");
            this.m_searchPhraseTextBox.LostFocus += new System.EventHandler(this.SearchPhraseTextBox_LostFocus);
            this.m_searchPhraseTextBox.GotFocus += new System.EventHandler(this.SearchPhraseTextBox_GotFocus);
            // 
            // m_searchTypeCheckedListBox
            // 
            this.m_searchTypeCheckedListBox.CheckOnClick = true;
            this.m_searchTypeCheckedListBox.Items.AddRange(new object[] {
                                                                            "All words",
                                                                            "Any words",
                                                                            "Exact phrase"});
            this.m_searchTypeCheckedListBox.Location = new System.Drawing.Point(328, 80);
            this.m_searchTypeCheckedListBox.Name = "m_searchTypeCheckedListBox";
            this.m_searchTypeCheckedListBox.Size = new System.Drawing.Size(104, 55);
            this.m_searchTypeCheckedListBox.TabIndex = 8;
            this.m_searchTypeCheckedListBox.ThreeDCheckBoxes = true;
            this.m_toolTip.SetToolTip(this.m_searchTypeCheckedListBox, "Select how the search criteria will be matched");
            this.m_searchTypeCheckedListBox.SelectedIndexChanged += new System.EventHandler(this.SearchTypeCheckedListBox_SelectedIndexChanged);
            this.m_searchTypeCheckedListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.SearchTypeCheckedListBox_ItemCheck);
            // 
            // m_searchDescriptionCheckBox
            // 
            this.m_searchDescriptionCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_searchDescriptionCheckBox.Location = new System.Drawing.Point(8, 128);
            this.m_searchDescriptionCheckBox.Name = "m_searchDescriptionCheckBox";
            this.m_searchDescriptionCheckBox.Size = new System.Drawing.Size(296, 24);
            this.m_searchDescriptionCheckBox.TabIndex = 9;
            this.m_searchDescriptionCheckBox.Text = "Search Both Item Title and Item Description?";
            this.m_toolTip.SetToolTip(this.m_searchDescriptionCheckBox, "Check to search both item titles and descriptions");
            // 
            // m_itemGroupBox
            // 
            this.m_itemGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                         this.m_noReserveCheckBox,
                                                                                         this.m_maxItemLabel,
                                                                                         this.m_maxPriceTextBox,
                                                                                         this.m_minItemLabel,
                                                                                         this.m_minPriceTextBox,
                                                                                         this.m_payPalCheckBox});
            this.m_itemGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_itemGroupBox.Location = new System.Drawing.Point(8, 168);
            this.m_itemGroupBox.Name = "m_itemGroupBox";
            this.m_itemGroupBox.Size = new System.Drawing.Size(352, 120);
            this.m_itemGroupBox.TabIndex = 10;
            this.m_itemGroupBox.TabStop = false;
            this.m_itemGroupBox.Text = "Item Price Range";
            // 
            // m_noReserveCheckBox
            // 
            this.m_noReserveCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_noReserveCheckBox.Location = new System.Drawing.Point(16, 88);
            this.m_noReserveCheckBox.Name = "m_noReserveCheckBox";
            this.m_noReserveCheckBox.Size = new System.Drawing.Size(192, 24);
            this.m_noReserveCheckBox.TabIndex = 15;
            this.m_noReserveCheckBox.Text = "No Reserve Auction Only?";
            this.m_toolTip.SetToolTip(this.m_noReserveCheckBox, "Check to search No Reserve auctions only");
            // 
            // m_maxItemLabel
            // 
            this.m_maxItemLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_maxItemLabel.Location = new System.Drawing.Point(192, 40);
            this.m_maxItemLabel.Name = "m_maxItemLabel";
            this.m_maxItemLabel.Size = new System.Drawing.Size(40, 24);
            this.m_maxItemLabel.TabIndex = 13;
            this.m_maxItemLabel.Text = "Max :";
            this.m_maxItemLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // m_maxPriceTextBox
            // 
            this.m_maxPriceTextBox.Location = new System.Drawing.Point(232, 40);
            this.m_maxPriceTextBox.Name = "m_maxPriceTextBox";
            this.m_maxPriceTextBox.TabIndex = 14;
            this.m_maxPriceTextBox.Text = "100.00";
            this.m_toolTip.SetToolTip(this.m_maxPriceTextBox, "Enter the maximum item price");
            this.m_maxPriceTextBox.LostFocus += new System.EventHandler(this.MaxPriceTextBox_LostFocus);
            this.m_maxPriceTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MaxPriceTextBox_KeyPress);
            // 
            // m_minItemLabel
            // 
            this.m_minItemLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_minItemLabel.Location = new System.Drawing.Point(16, 40);
            this.m_minItemLabel.Name = "m_minItemLabel";
            this.m_minItemLabel.Size = new System.Drawing.Size(40, 24);
            this.m_minItemLabel.TabIndex = 11;
            this.m_minItemLabel.Text = "Min :";
            this.m_minItemLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // m_minPriceTextBox
            // 
            this.m_minPriceTextBox.Location = new System.Drawing.Point(56, 40);
            this.m_minPriceTextBox.Name = "m_minPriceTextBox";
            this.m_minPriceTextBox.TabIndex = 12;
            this.m_minPriceTextBox.Text = "0.01";
            this.m_toolTip.SetToolTip(this.m_minPriceTextBox, "Enter the minimum item price");
            this.m_minPriceTextBox.LostFocus += new System.EventHandler(this.MinPriceTextBox_LostFocus);
            this.m_minPriceTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MinPriceTextBox_KeyPress);
            // 
            // m_payPalCheckBox
            // 
            this.m_payPalCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_payPalCheckBox.Location = new System.Drawing.Point(232, 88);
            this.m_payPalCheckBox.Name = "m_payPalCheckBox";
            this.m_payPalCheckBox.Size = new System.Drawing.Size(112, 24);
            this.m_payPalCheckBox.TabIndex = 16;
            this.m_payPalCheckBox.Text = "PayPal Only?";
            this.m_toolTip.SetToolTip(this.m_payPalCheckBox, "Check to only search auctions that accept PayPal");
            // 
            // m_shGroupBox
            // 
            this.m_shGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                       this.m_maxSHLabel,
                                                                                       this.m_maxSHTextBox,
                                                                                       this.m_minSHLabel,
                                                                                       this.m_minSHTextBox});
            this.m_shGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_shGroupBox.Location = new System.Drawing.Point(8, 304);
            this.m_shGroupBox.Name = "m_shGroupBox";
            this.m_shGroupBox.Size = new System.Drawing.Size(352, 80);
            this.m_shGroupBox.TabIndex = 17;
            this.m_shGroupBox.TabStop = false;
            this.m_shGroupBox.Text = "Shipping && Handling Price Range";
            // 
            // m_maxSHLabel
            // 
            this.m_maxSHLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_maxSHLabel.Location = new System.Drawing.Point(192, 40);
            this.m_maxSHLabel.Name = "m_maxSHLabel";
            this.m_maxSHLabel.Size = new System.Drawing.Size(40, 24);
            this.m_maxSHLabel.TabIndex = 20;
            this.m_maxSHLabel.Text = "Max :";
            this.m_maxSHLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // m_maxSHTextBox
            // 
            this.m_maxSHTextBox.Location = new System.Drawing.Point(232, 40);
            this.m_maxSHTextBox.Name = "m_maxSHTextBox";
            this.m_maxSHTextBox.TabIndex = 21;
            this.m_maxSHTextBox.Text = "10.00";
            this.m_toolTip.SetToolTip(this.m_maxSHTextBox, "Enter the maximum S&H price");
            this.m_maxSHTextBox.LostFocus += new System.EventHandler(this.MaxSHTextBox_LostFocus);
            this.m_maxSHTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MaxSHTextBox_KeyPress);
            // 
            // m_minSHLabel
            // 
            this.m_minSHLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_minSHLabel.Location = new System.Drawing.Point(16, 40);
            this.m_minSHLabel.Name = "m_minSHLabel";
            this.m_minSHLabel.Size = new System.Drawing.Size(40, 24);
            this.m_minSHLabel.TabIndex = 18;
            this.m_minSHLabel.Text = "Min :";
            this.m_minSHLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // m_minSHTextBox
            // 
            this.m_minSHTextBox.Location = new System.Drawing.Point(56, 40);
            this.m_minSHTextBox.Name = "m_minSHTextBox";
            this.m_minSHTextBox.TabIndex = 19;
            this.m_minSHTextBox.Text = "0.00";
            this.m_toolTip.SetToolTip(this.m_minSHTextBox, "Enter the minimum S&H price");
            this.m_minSHTextBox.LostFocus += new System.EventHandler(this.MinSHTextBox_LostFocus);
            this.m_minSHTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MinSHTextBox_KeyPress);
            // 
            // m_TestSearchButton
            // 
            this.m_TestSearchButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_TestSearchButton.Location = new System.Drawing.Point(8, 392);
            this.m_TestSearchButton.Name = "m_TestSearchButton";
            this.m_TestSearchButton.Size = new System.Drawing.Size(112, 23);
            this.m_TestSearchButton.TabIndex = 22;
            this.m_TestSearchButton.Text = "Test Search...";
            this.m_toolTip.SetToolTip(this.m_TestSearchButton, "Performs a simple test of the selected search; ignores No Reserve and S&H setting" +
                    "s for performance");
            this.m_TestSearchButton.Click += new System.EventHandler(this.TestSearchButton_Click);
            // 
            // m_calculateButton
            // 
            this.m_calculateButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_calculateButton.Location = new System.Drawing.Point(136, 392);
            this.m_calculateButton.Name = "m_calculateButton";
            this.m_calculateButton.Size = new System.Drawing.Size(224, 23);
            this.m_calculateButton.TabIndex = 23;
            this.m_calculateButton.Text = "Calculate Fair Market item price...";
            this.m_toolTip.SetToolTip(this.m_calculateButton, "Calculates the Fair Market price for Completed Items matching the search criteria" +
                    "");
            this.m_calculateButton.Click += new System.EventHandler(this.AverageButton_Click);
            // 
            // EditSearchCriteriaForm
            // 
            this.AcceptButton = this.m_OKButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(438, 462);
            this.ControlBox = false;
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.m_calculateButton,
                                                                          this.m_TestSearchButton,
                                                                          this.m_shGroupBox,
                                                                          this.m_itemGroupBox,
                                                                          this.m_searchDescriptionCheckBox,
                                                                          this.m_searchTypeCheckedListBox,
                                                                          this.m_searchPhraseTextBox,
                                                                          this.m_searchPhraseLabel,
                                                                          this.m_selectCategoryButton,
                                                                          this.m_categoryTextBox,
                                                                          this.m_categoryLabel,
                                                                          this.m_CancelButton,
                                                                          this.m_OKButton});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditSearchCriteriaForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Search Criteria";
            this.m_itemGroupBox.ResumeLayout(false);
            this.m_shGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /////////////////////////////////////////////////////////////////////
        // Event handler for SelectedIndexChanged event on Checkbox list box
        /////////////////////////////////////////////////////////////////////
        private void SearchTypeCheckedListBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Makes the list act like a set of radio buttons: only the selected index stays
            // checked. The loop bound 3 equals the item count and must change if items are added.
            // Each SetItemChecked raises ItemCheck, which can only force the selected item to
            // Checked, so the two handlers agree. If SelectedIndex were -1, all three items would
            // be unchecked.
            try
            {
                // A selection was made check only that one and uncheck rest
                int iSelectedIndex = m_searchTypeCheckedListBox.SelectedIndex;
                for (int iPtr=0; iPtr < 3; iPtr++)
                    {
                        if (iPtr == iSelectedIndex)
                            m_searchTypeCheckedListBox.SetItemChecked(iPtr, true);
                        else
                            m_searchTypeCheckedListBox.SetItemChecked(iPtr, false);
                    }
            }
            catch (Exception excep)
            {
                m_theMainForm.ExceptionLog("[Class=EditSearchCriteriaForm][Method=SearchTypeCheckedListBox_SelectedIndexChanged][ExceptionMessage=" + excep.Message + "]");
            }
        }

        /////////////////////////////////////////////////////////////////////
        // Event handler for ItemCheck event on Checkbox list box
        /////////////////////////////////////////////////////////////////////
        private void SearchTypeCheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the state changes, so overwriting NewValue cancels the toggle
            // that CheckOnClick would apply. Example: "Any words" is selected and checked, and the
            // user clicks it again. NewValue arrives as Unchecked and is set back to Checked, and
            // SelectedIndexChanged does not fire because the selection did not move.
            try
            {
                // A click or space on the selected item would uncheck it without a selection
                // change, leaving no match type checked; the selected item stays checked.
                if (e.Index == m_searchTypeCheckedListBox.SelectedIndex)
                    e.NewValue = CheckState.Checked;
            }
            catch (Exception excep)
            {
                m_theMainForm.ExceptionLog("[Class=EditSearchCriteriaForm][Method=SearchTypeCheckedListBox_ItemCheck][ExceptionMessage=" + excep.Message + "]");
            }
        }

        /////////////////////////////////////////////////////////////////////
        // Event handler for GotFocus event on Search Phrase textbox
        /////////////////////////////////////////////////////////////////////
        private void SearchPhraseTextBox_GotFocus(object sender, System.EventArgs e)
        {
            // Selecting everything lets typing replace the whole text, including the placeholder
            // that LostFocus puts in an empty box.
            try
            {
                // When got focus select its contents
                m_searchPhraseTextBox.SelectAll();
            }
            catch (Exception excep)
            {
                m_theMainForm.ExceptionLog("[Class=EditSearchCriteriaForm][Method=SearchPhraseTextBox_GotFocus][ExceptionMessage=" + excep.Message + "]");
            }
        }

        /////////////////////////////////////////////////////////////////////
        // Event handler for LostFocus event on Search Phrase textbox
        /////////////////////////////////////////////////////////////////////
        private void SearchPhraseTextBox_LostFocus(object sender, System.EventArgs e)
        {
            try
            {
                // An empty phrase is replaced by placeholder text when focus leaves. The
                // placeholder is ordinary text, so OK or Test Search would use it as the phrase if
                // it is left in place.
                if (m_searchPhraseTextBox.Text == "") 
                    {
                        m_searchPhraseTextBox.Text = "Enter search phrase here";
                        return;
                    }
            }
            catch (Exception excep)
            {
                m_theMainForm.ExceptionLog("[Class=EditSearchCriteriaForm][Method=SearchPhraseTextBox_LostFocus][ExceptionMessage=" + excep.Message + "]");
            }
        }

        /////////////////////////////////////////////////////////////////////
        // Event handler for KeyUp event on Category textbox
        /////////////////////////////////////////////////////////////////////
        private void CategoryTextBox_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // KeyUp runs after the key has changed the text, so the tool tip follows each
                // keystroke. Empty text is skipped here but not in LostFocus.
                if (m_categoryTextBox.Text != "")
                    m_toolTip.SetToolTip(m_categoryTextBox, m_theSelectCategoryForm.GetCategoryName(m_categoryTextBox.Text)); 
            }
            catch (Exception excep)
            {
                m_theMainForm.ExceptionLog("[Class=EditSearchCriteriaForm][Method=CategoryTextBox_KeyUp][ExceptionMessage=" + excep.Message + "]");
            }
        }

        /////////////////////////////////////////////////////////////////////
        // Event handler for LostFocus event on Category textbox
        /////////////////////////////////////////////////////////////////////
        private void CategoryTextBox_LostFocus(object sender, System.EventArgs e)
        {
            try
            {
                // Looks the name up on every focus loss, even when the box is empty; what appears
                // then depends on what GetCategoryName returns for that text.
                m_toolTip.SetToolTip(m_categoryTextBox, m_theSelectCategoryForm.GetCategoryName(m_categoryTextBox.Text));
            }
            catch (Exception excep)
            {
                m_theMainForm.ExceptionLog("[Class=EditSearchCriteriaForm][Method=CategoryTextBox_LostFocus][ExceptionMessage=" + excep.Message + "]");
            }
        }

        /////////////////////////////////////////////////////////////////////
        // Event handler for KeyPress event on Category textbox
        /////////////////////////////////////////////////////////////////////
        private void CategoryTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // Setting Handled drops the key before it reaches the box. Control characters such
                // as Backspace pass, so deleting still works.
                if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar))
                {
                    // Only accept digits and control characters for category entry
                    e.Handled = true;
                }
            }
            catch (Exception excep)
            {
                m_theMainForm.ExceptionLog("[Class=EditSearchCriteriaForm][Method=CategoryTextBox_KeyPress][ExceptionMessage=" + excep.Message + "]");
            }
        }

        /////////////////////////////////////////////////////////////////////
        // Event handler for KeyPress event on Min Price textbox
        /////////////////////////////////////////////////////////////////////
        private void MinPriceTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // The same digit-and-period filter is used by all four price and shipping boxes.
            try
            {
                // Only accept digits, control characters and the period
                if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
            }
            catch (Exception excep)
            {
                m_theMainForm.ExceptionLog("[Class=EditSearchCriteriaForm][Method=MinPriceTextBox_KeyPress][ExceptionMessage=" + excep.Message + "]");
            }
        }

        /////////////////////////////////////////////////////////////////////
        // Event handler for LostFocus event on Min Price textbox
        /////////////////////////////////////////////////////////////////////
        private void MinPriceTextBox_LostFocus(object sender, System.EventArgs e)
        {
            try
            {
                // Empty becomes the default "0.01". A whole number gets ".00" appended, so "15"
                // becomes "15.00". "15.5" is left as is, because any period stops the padding.
                if (m_minPriceTextBox.Text == "") 
                    m_minPriceTextBox.Text = "0.01";
                else if (m_minPriceTextBox.Text.IndexOf(".") == -1) 
                    m_minPriceTextBox.Text = m_minPriceTextBox.Text + ".00";
           }
            catch (Exception excep)
            {
                m_theMainForm.ExceptionLog("[Class=EditSearchCriteriaForm][Method=MinPriceTextBox_LostFocus][ExceptionMessage=" + excep.Message + "]");
            }
        }

        /////////////////////////////////////////////////////////////////////
        // Event handler for KeyPress event on Max Price textbox
        /////////////////////////////////////////////////////////////////////
        private void MaxPriceTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // Only accept digits, control characters and the period
                if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
            }
            catch (Exception excep)
            {
                m_theMainForm.ExceptionLog("[Class=EditSearchCriteriaForm][Method=MaxPriceTextBox_KeyPress][ExceptionMessage=" + excep.Message + "]");
            }
        }

        /////////////////////////////////////////////////////////////////////
        // Event handler for LostFocus event on Max Price textbox
        /////////////////////////////////////////////////////////////////////
        private void MaxPriceTextBox_LostFocus(object sender, System.EventArgs e)
        {
            try
            {
                // Empty becomes the default "100.00", and "250" becomes "250.00". Text that
                // already contains a period is left unchanged.
                if (m_maxPriceTextBox.Text == "") 
                    m_maxPriceTextBox.Text = "100.00";
                else if (m_maxPriceTextBox.Text.IndexOf(".") == -1) 
                    m_maxPriceTextBox.Text = m_maxPriceTextBox.Text + ".00";
            }
            catch (Exception excep)
            {
                m_theMainForm.ExceptionLog("[Class=EditSearchCriteriaForm][Method=MaxPriceTextBox_LostFocus][ExceptionMessage=" + excep.Message + "]");
            }
        }

        /////////////////////////////////////////////////////////////////////
        // Event handler for KeyPress event on Min S&H textbox
        /////////////////////////////////////////////////////////////////////
        private void MinSHTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // The key filter is identical to the price boxes': digits, control keys and the
                // period.
                if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
            }
            catch (Exception excep)
            {
                m_theMainForm.ExceptionLog("[Class=EditSearchCriteriaForm][Method=MinSHTextBox_KeyPress][ExceptionMessage=" + excep.Message + "]");
            }
        }

        /////////////////////////////////////////////////////////////////////
        // Event handler for LostFocus event on Min S&H textbox
        /////////////////////////////////////////////////////////////////////
        private void MinSHTextBox_LostFocus(object sender, System.EventArgs e)
        {
            try
            {
                // Empty becomes "0.00", so unlike the minimum item price a zero shipping minimum
                // is the fallback. "3" becomes "3.00".
                if (m_minSHTextBox.Text == "")
                    m_minSHTextBox.Text = "0.00";
                else if (m_minSHTextBox.Text.IndexOf(".") == -1)
                    m_minSHTextBox.Text = m_minSHTextBox.Text + ".00";
            }
            catch (Exception excep)
            {
                m_theMainForm.ExceptionLog("[Class=EditSearchCriteriaForm][Method=MinSHTextBox_LostFocus][ExceptionMessage=" + excep.Message + "]");
            }
        }

        /////////////////////////////////////////////////////////////////////
        // Event handler for KeyPress event on Max S&H textbox
        /////////////////////////////////////////////////////////////////////
        private void MaxSHTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
            }
            catch (Exception excep)
            {
                m_theMainForm.ExceptionLog("[Class=EditSearchCriteriaForm][Method=MaxSHTextBox_KeyPress][ExceptionMessage=" + excep.Message + "]");
            }
        }

        /////////////////////////////////////////////////////////////////////
        // Event handler for LostFocus event on Max S&H textbox
        /////////////////////////////////////////////////////////////////////
        private void MaxSHTextBox_LostFocus(object sender, System.EventArgs e)
        {
            try
            {
                // Empty becomes the default "10.00". Whole numbers gain ".00", as in the other
                // boxes.
                if (m_maxSHTextBox.Text == "")
                    m_maxSHTextBox.Text = "10.00";
                else if (m_maxSHTextBox.Text.IndexOf(".") == -1)
                    m_maxSHTextBox.Text = m_maxSHTextBox.Text + ".00";
            }
            catch (Exception excep)
            {
                m_theMainForm.ExceptionLog("[Class=EditSearchCriteriaForm][Method=MaxSHTextBox_LostFocus][ExceptionMessage=" + excep.Message + "]");
            }
        }

        /////////////////////////////////////////////////////////////////////
        // Event handler for Click event on Test Search button
        /////////////////////////////////////////////////////////////////////
        private void TestSearchButton_Click(object sender, System.EventArgs e)
        {
            // NewRow gives a row with the criteria table's columns but does not add it to the
            // table, so the test leaves the saved criteria list unchanged.
            try
            {
                // Build a row using the settings on this form, not the criteria
                // list, because user might have changed something and hasnt saved
                DataRow drNewCriteria = m_theEbaySearch.m_dsSearchCriteria.Tables[Constants.DATASET_SEARCHCRITERIA].NewRow();
                drNewCriteria[Constants.SEARCHCRITERIA_COLUMN_CATEGORY] = m_categoryTextBox.Text;
                drNewCriteria[Constants.SEARCHCRITERIA_COLUMN_SEARCHFOR] = m_searchPhraseTextBox.Text;
                drNewCriteria[Constants.SEARCHCRITERIA_COLUMN_TITLEDESC] = m_searchDescriptionCheckBox.Checked;
                // CheckedItems[0] is the text of the first checked item. If nothing is checked,
                // the indexer throws, the test is skipped, and the catch logs the error.
                drNewCriteria[Constants.SEARCHCRITERIA_COLUMN_SEARCHTYPE] = m_searchTypeCheckedListBox.CheckedItems[0].ToString();
                drNewCriteria[Constants.SEARCHCRITERIA_COLUMN_MINITEMPRICE] = m_minPriceTextBox.Text;
                drNewCriteria[Constants.SEARCHCRITERIA_COLUMN_MAXITEMPRICE] = m_maxPriceTextBox.Text;
                drNewCriteria[Constants.SEARCHCRITERIA_COLUMN_NORESERVE] = m_noReserveCheckBox.Checked;
                drNewCriteria[Constants.SEARCHCRITERIA_COLUMN_MINSHIPPING] = m_minSHTextBox.Text;
                drNewCriteria[Constants.SEARCHCRITERIA_COLUMN_MAXSHIPPING] = m_maxSHTextBox.Text;
                drNewCriteria[Constants.SEARCHCRITERIA_COLUMN_PAYPAL] = m_payPalCheckBox.Checked;

                // Peform the search
                m_theEbaySearch.TestSearch(drNewCriteria);
           }
            catch (Exception excep)
            {
                m_theMainForm.ExceptionLog("[Class=EditSearchCriteriaForm][Method=TestSearchButton_Click][ExceptionMessage=" + excep.Message + "]");
            }
        }

        /////////////////////////////////////////////////////////////////////
        // Event handler for Click event on Average Button
        /////////////////////////////////////////////////////////////////////
        private void AverageButton_Click(object sender, System.EventArgs e)
        {
            // The form is disabled while the synchronous CalculateFairMarket call runs, so its
            // buttons and boxes ignore input until the result box is closed. Only the category and
            // phrase are passed. A result of zero or less is reported as "no matches"; otherwise
            // "C" formats it in the current culture's currency, for example 12.5 shows as $12.50
            // under en-US.
            try
            {
                // Disable this form
                this.Enabled = false;

                // Calculate the fair market price, ignoring the max / min prices and no reserve and S&H options
                decimal decFairMarket = m_theEbaySearch.CalculateFairMarket(m_categoryTextBox.Text, m_searchPhraseTextBox.Text);
                
                // Tell the customer what the calculation was
                if (decFairMarket > 0)
                    MessageBox.Show("Calculated Fair Market Price = " + decFairMarket.ToString("C"), "Fair Market Price Results", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("No matching completed auctions found.  Cannot calculate Fair Market price.", "Fair Market Price Results", MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Enable this form
                this.Enabled = true;
            }
            catch (Exception excep)
            {
                m_theMainForm.ExceptionLog("[Class=EditSearchCriteriaForm][Method=AverageButton_Click][ExceptionMessage=" + excep.Message + "]");
                // Re-enabling here as well keeps a failed calculation from leaving the dialog
                // locked.
                this.Enabled = true;
            }
        }

        /////////////////////////////////////////////////////////////////////
        // Event handler for Click event on OK button
        /////////////////////////////////////////////////////////////////////
        private void OKButton_Click(object sender, System.EventArgs e)
        {
            // The button's DialogResult is OK, so the dialog closes with OK once this handler
            // returns, unless the save fails.
            try
            {
                // Clears the Active column on every save in both modes. All columns are then
                // filled before WriteXML, so the saved data includes this edit.
                m_dataRow[Constants.SEARCHCRITERIA_COLUMN_ACTIVE] = "";

                // No need to update the row index since we are only editing data here
                m_dataRow[Constants.SEARCHCRITERIA_COLUMN_CATEGORY] = m_categoryTextBox.Text;
                m_dataRow[Constants.SEARCHCRITERIA_COLUMN_SEARCHFOR] = m_searchPhraseTextBox.Text;
                m_dataRow[Constants.SEARCHCRITERIA_COLUMN_TITLEDESC] = m_searchDescriptionCheckBox.Checked;
                // As in Test Search, an empty checked list makes this indexer throw, which lands
                // in the catch and keeps the dialog open.
                m_dataRow[Constants.SEARCHCRITERIA_COLUMN_SEARCHTYPE] = m_searchTypeCheckedListBox.CheckedItems[0].ToString();
                m_dataRow[Constants.SEARCHCRITERIA_COLUMN_MINITEMPRICE] = m_minPriceTextBox.Text;
                m_dataRow[Constants.SEARCHCRITERIA_COLUMN_MAXITEMPRICE] = m_maxPriceTextBox.Text;
                m_dataRow[Constants.SEARCHCRITERIA_COLUMN_NORESERVE] = m_noReserveCheckBox.Checked;
                m_dataRow[Constants.SEARCHCRITERIA_COLUMN_MINSHIPPING] = m_minSHTextBox.Text;
                m_dataRow[Constants.SEARCHCRITERIA_COLUMN_MAXSHIPPING] = m_maxSHTextBox.Text;
                m_dataRow[Constants.SEARCHCRITERIA_COLUMN_PAYPAL] = m_payPalCheckBox.Checked;

                // Save it
                m_theEbaySearch.WriteXML();

                // Make this search the saved default search criteria when this form is used to create new search
                if (!m_bEdit)
                {
                    // The defaults are written only after WriteXML succeeds; if the save throws,
                    // the previous defaults stay unchanged.
                    m_theMainForm.m_drSettings[Constants.CONFIG_CRITERIA_CATEGORY] = m_categoryTextBox.Text;
                    string sSearchType = m_searchTypeCheckedListBox.CheckedItems[0].ToString();
                    // This is the reverse of the constructor's index read: "All words" is stored
                    // as "0", "Any words" as "1", and any other text as "2".
                    if (sSearchType == "All words")
                        m_theMainForm.m_drSettings[Constants.CONFIG_CRITERIA_TYPE] = "0";
                    else if (sSearchType == "Any words")
                        m_theMainForm.m_drSettings[Constants.CONFIG_CRITERIA_TYPE] = "1";
                    else
                        m_theMainForm.m_drSettings[Constants.CONFIG_CRITERIA_TYPE] = "2";
                    m_theMainForm.m_drSettings[Constants.CONFIG_CRITERIA_BOTH] = m_searchDescriptionCheckBox.Checked;
                    m_theMainForm.m_drSettings[Constants.CONFIG_CRITERIA_PRICEMIN] = m_minPriceTextBox.Text;
                    m_theMainForm.m_drSettings[Constants.CONFIG_CRITERIA_PRICEMAX] = m_maxPriceTextBox.Text;
                    m_theMainForm.m_drSettings[Constants.CONFIG_CRITERIA_RESERVE] = m_noReserveCheckBox.Checked;
                    m_theMainForm.m_drSettings[Constants.CONFIG_CRITERIA_PAYPAL] = m_payPalCheckBox.Checked;
                    m_theMainForm.m_drSettings[Constants.CONFIG_CRITERIA_SHIPPINGMIN] = m_minSHTextBox.Text;
                    m_theMainForm.m_drSettings[Constants.CONFIG_CRITERIA_SHIPPINGMAX] = m_maxSHTextBox.Text;
                }

                // Note that we don't save the configuration data here
                // we let the main screen do it after this form is closed
                // and the settings variable is finalized
            }
            catch (Exception excep)
            {
                // The OK button's DialogResult would otherwise close the form. Setting None keeps
                // it open, and the row keeps whatever columns were written before the failure.
                m_theMainForm.ExceptionLog("[Class=EditSearchCriteriaForm][Method=OKButton_Click][ExceptionMessage=" + excep.Message + "]");
                // The dialog stays open, so a failed save is not returned as OK.
                this.DialogResult = DialogResult.None;
            }
        }

        /////////////////////////////////////////////////////////////////////
        // Event handler for Click event on Select Category button
        /////////////////////////////////////////////////////////////////////
        private void SelectCategoryButton_Click(object sender, System.EventArgs e)
        {
            // The picker is shown modally while this form is disabled. Its mode fields are reset
            // first so earlier settings on the shared instance do not carry over. The current
            // number (blank if none) becomes its preselection, and only an OK result copies the
            // picked number back; Cancel leaves the box unchanged.
            try
            {
                // Disable this form
                this.Enabled = false;

                // Initialize Select Category screen to default mode
                m_theSelectCategoryForm.m_bAllowTopLevel = true;
                m_theSelectCategoryForm.m_enumSelectCategoryMode = SelectCategoryMode.None;
                m_theSelectCategoryForm.m_globalCategoryTreeView.CheckBoxes = false;

                // Default to whatever is in the category text box
                // or blank if there is no category
                m_theSelectCategoryForm.m_sSelectedCategoryNumber = m_categoryTextBox.Text;

                // Show select category form
                DialogResult aDialogResult = m_theSelectCategoryForm.ShowDialog();

                // Enable this form
                this.Enabled = true;

                // Put the selected category number in the category text box
                if (aDialogResult == DialogResult.OK)
                {
                    // Setting Text from code does not raise KeyUp, so the tool tip is refreshed
                    // explicitly on the next line.
                    m_categoryTextBox.Text = m_theSelectCategoryForm.m_sSelectedCategoryNumber;
                    m_toolTip.SetToolTip(m_categoryTextBox, m_theSelectCategoryForm.GetCategoryName(m_categoryTextBox.Text));
                }
           }
            catch (Exception excep)
            {
                m_theMainForm.ExceptionLog("[Class=EditSearchCriteriaForm][Method=SelectCategoryButton_Click][ExceptionMessage=" + excep.Message + "]");
                // Re-enables the form if showing the picker or reading its result fails, so the
                // dialog is not left disabled.
                this.Enabled = true;
            }
        }
	}
}
