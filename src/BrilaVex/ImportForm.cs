/*
 * Presents a fixed dialog where the user types a numeric auction item ID and imports it. The
 * import button is also the form's AcceptButton, so Enter fires the same click handler. That
 * handler asks the main form's search object for the item and, on success, adds it to the main
 * form's monitor with a green status, or shows a red failure status. A key filter admits only
 * digits and backspace and clears the status after each accepted key.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System;
using System.Resources;

namespace BrilaVex
{
	//========
	// ImportForm class
	//
	//	It provides a basic interface for the user to type in an eBay Item ID # to find and
	//	import into the Monitor list or into the Snipe list
	//========
	public class ImportForm: Form
	{
		#region class members
		private MainForm       m_theMainForm;
		private Button         m_CancelButton;
		private Button         m_importButton;
		private ToolTip        m_toolTip;
		private PictureBox     m_pictureBox;
		private Label          m_IDLabel;
		private TextBox        m_itemIDTextBox;
		private Label          m_importStatusLabel;
		#endregion
		
		#region Windows Form Designer generated code
		private IContainer components;
		#endregion

		#region constructor
		/// <summary>
		/// Instantiates the ImportForm class
		/// </summary>
		public ImportForm(MainForm a_mainForm)
		{
			InitializeComponent();
			// The main form supplies both the search service and the monitor list that the import
			// handler uses.
			m_theMainForm = a_mainForm;
		}
		#endregion

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ResourceManager resources = new ResourceManager(typeof(ImportForm));
			this.m_CancelButton = new System.Windows.Forms.Button();
			this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.m_itemIDTextBox = new System.Windows.Forms.TextBox();
			this.m_importButton = new System.Windows.Forms.Button();
			this.m_pictureBox = new System.Windows.Forms.PictureBox();
			this.m_IDLabel = new System.Windows.Forms.Label();
			this.m_importStatusLabel = new System.Windows.Forms.Label();
			SuspendLayout();
			// 
			// m_CancelButton
			// 
			this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_CancelButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_CancelButton.Location = new System.Drawing.Point(312, 224);
			this.m_CancelButton.Name = "m_CancelButton";
			this.m_CancelButton.Size = new System.Drawing.Size(81, 23);
			this.m_CancelButton.TabIndex = 5;
			this.m_CancelButton.Text = "Cancel";
			this.m_toolTip.SetToolTip(this.m_CancelButton, "Click Cancel to return to the main window");
			// 
			// m_itemIDTextBox
			// 
			this.m_itemIDTextBox.AcceptsReturn = true;
			this.m_itemIDTextBox.Location = new System.Drawing.Point(152, 160);
			this.m_itemIDTextBox.Name = "m_itemIDTextBox";
			this.m_itemIDTextBox.Size = new System.Drawing.Size(120, 22);
			this.m_itemIDTextBox.TabIndex = 2;
			this.m_itemIDTextBox.Text = "";
			this.m_toolTip.SetToolTip(this.m_itemIDTextBox, "Enter an eBay Auction Item ID");
			this.m_itemIDTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_itemIDTextBox_KeyPress);
			// 
			// m_importButton
			// 
			this.m_importButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_importButton.Location = new System.Drawing.Point(288, 160);
			this.m_importButton.Name = "m_importButton";
			this.m_importButton.Size = new System.Drawing.Size(104, 23);
			this.m_importButton.TabIndex = 3;
			this.m_importButton.Text = "Import!";
			this.m_toolTip.SetToolTip(this.m_importButton, "Click or press ENTER to import the eBay Auction to the Monitor/Snipe list");
			this.m_importButton.Click += new System.EventHandler(this.m_importButton_Click);
			// 
			// m_pictureBox
			// 
			this.m_pictureBox.Image = ((System.Drawing.Image)(resources.GetObject("m_pictureBox.Image")));
			this.m_pictureBox.Location = new System.Drawing.Point(0, 0);
			this.m_pictureBox.Name = "m_pictureBox";
			this.m_pictureBox.Size = new System.Drawing.Size(400, 136);
			this.m_pictureBox.TabIndex = 15;
			this.m_pictureBox.TabStop = false;
			// 
			// m_IDLabel
			// 
			this.m_IDLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_IDLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.m_IDLabel.Location = new System.Drawing.Point(8, 160);
			this.m_IDLabel.Name = "m_IDLabel";
			this.m_IDLabel.Size = new System.Drawing.Size(144, 23);
			this.m_IDLabel.TabIndex = 1;
			this.m_IDLabel.Text = "eBay Auction Item ID :";
			this.m_IDLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_importStatusLabel
			// 
			this.m_importStatusLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_importStatusLabel.Location = new System.Drawing.Point(152, 184);
			this.m_importStatusLabel.Name = "m_importStatusLabel";
			this.m_importStatusLabel.Size = new System.Drawing.Size(112, 23);
			this.m_importStatusLabel.TabIndex = 4;
			this.m_importStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ImportForm
			// 
			this.AcceptButton = this.m_importButton;
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(398, 254);
			this.ControlBox = false;
			this.Controls.Add(this.m_importButton);
			this.Controls.Add(this.m_importStatusLabel);
			this.Controls.Add(this.m_itemIDTextBox);
			this.Controls.Add(this.m_IDLabel);
			this.Controls.Add(this.m_pictureBox);
			this.Controls.Add(this.m_CancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ImportForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Import eBay Auctions";
			this.ResumeLayout(false);

		}
		#endregion

		private void m_importButton_Click(object sender, EventArgs e)
		{
			try
			{
				if (m_itemIDTextBox.Text.Length > 0) 
				{
					System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
					EbayItemInfo theEbayItemInfo = m_theMainForm.m_theEbaySearch.GetEbayItemInfo(m_itemIDTextBox.Text.Trim(), false, false, false);
					// All three checks must hold: a valid result whose title is empty or equals
					// the literal "INVALID ITEM" still counts as a failed import.
					if (theEbayItemInfo.m_bValid && theEbayItemInfo.m_sTitle.Length > 0 && theEbayItemInfo.m_sTitle != "INVALID ITEM") 
					{
						m_theMainForm.m_theMonitor.AddAuction(theEbayItemInfo);
						// Clearing the box readies it for the next ID while the green label
						// confirms the last one.
						m_itemIDTextBox.Text = "";
						m_importStatusLabel.Text  = "Import OK";
						m_importStatusLabel.ForeColor = Color.Green;
					}
					else
					{
						m_importStatusLabel.Text  = "Import FAILED";
						m_importStatusLabel.ForeColor = Color.Red;
					}
					System.Windows.Forms.Cursor.Current = Cursors.Default;
				}
			}
			catch (Exception ex)
			{
				m_theMainForm.ExceptionLog("[Class=ImportForm][Method=m_importButton_Click][ExceptionMessage=" + ex.Message + "]");
			}
		}

		private void m_itemIDTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			try
			{
				// Setting Handled to true drops the keystroke, so only digits and backspace reach
				// the box.
				if(!Char.IsDigit(e.KeyChar) && e.KeyChar != (char)8) // 8 = BACKSPACE
				{
					e.Handled = true;
				}
				else
				{
					// Any accepted key, including backspace, wipes the previous result so a stale
					// status never sits beside a changed ID.
					m_importStatusLabel.Text = "";
				}
			}
			catch (Exception ex)
			{
				m_theMainForm.ExceptionLog("[Class=ImportForm][Method=m_itemIDTextBox_KeyPress][ExceptionMessage=" + ex.Message + "]");
			}
		}
	}
}
