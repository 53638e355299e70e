/*
 * Shows the registration dialog. The constructor fills the read-only software number from the
 * serial object's CustomerCode and sets the status banner from the registration check and the
 * trial days left. Typing in the registration box enables OK only while the box holds text. OK
 * passes that text to ValidateCode, retitles the main form and shows the returned confirmation
 * code. Each handler sends exceptions to the main form's ExceptionLog, so a main form must be
 * supplied before any event fires.
 */
using Axsase;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Diagnostics;

namespace BrilaVex
{
	public class RegisterForm : Form
	{

		private MainForm m_theMainForm;

		private AxSafeSerial m_axSafeSerial;

		private Button m_OKButton;

		private Button m_CancelButton;

		private ToolTip m_toolTip;

		private Label m_infoLabel;

		private LinkLabel m_websiteLinkLabel;

		private PictureBox m_pictureBox;

		private Label m_RegisterStatusLabel;

		private GroupBox m_groupBox;

		private Label m_softNumLabel;

		private Label m_enterLabel;

		private TextBox m_registrationNumberTextBox;

		private TextBox m_softwareNumberTextBox;

		private IContainer components;

		public RegisterForm(MainForm a_mainForm, AxSafeSerial a_axSafeSerial)
		{
			this.InitializeComponent();
			this.m_theMainForm = a_mainForm;
			this.m_axSafeSerial = a_axSafeSerial;
			this.m_softwareNumberTextBox.Text = this.m_axSafeSerial.CustomerCode();
			// Registration counts only when IsRegistered returns Constants.CHECKSUM. Each branch
			// returns early, so only one banner style is ever applied.
			if (this.m_axSafeSerial.IsRegistered() == Constants.CHECKSUM)
			{
				this.m_RegisterStatusLabel.Text = "REGISTERED";
				return;
			}
			// For example, DaysLeft 5 shows "5 days remaining". Exactly 1 gets the last-day text,
			// and 0 or below falls through to the red expired banner.
			if (this.m_axSafeSerial.DaysLeft > 1)
			{
				this.m_RegisterStatusLabel.ForeColor = Color.Red;
				this.m_RegisterStatusLabel.Text = string.Concat(new object[]
				{
					"UNREGISTERED -- ",
					this.m_axSafeSerial.DaysLeft,
					" days remaining in free trial"
				});
				return;
			}
			if (this.m_axSafeSerial.DaysLeft == 1)
			{
				this.m_RegisterStatusLabel.ForeColor = Color.Red;
				this.m_RegisterStatusLabel.BackColor = Color.White;
				this.m_RegisterStatusLabel.Text = "UNREGISTERED -- LAST DAY IN FREE TRIAL";
				return;
			}
			this.m_RegisterStatusLabel.ForeColor = Color.White;
			this.m_RegisterStatusLabel.BackColor = Color.Red;
			this.m_RegisterStatusLabel.Text = "TRIAL PERIOD COMPLETE - YOU MUST REGISTER";
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			ResourceManager resourceManager = new ResourceManager(typeof(RegisterForm));
			this.m_OKButton = new Button();
			this.m_CancelButton = new Button();
			this.m_infoLabel = new Label();
			this.m_toolTip = new ToolTip(this.components);
			this.m_websiteLinkLabel = new LinkLabel();
			this.m_registrationNumberTextBox = new TextBox();
			this.m_softwareNumberTextBox = new TextBox();
			this.m_pictureBox = new PictureBox();
			this.m_RegisterStatusLabel = new Label();
			this.m_groupBox = new GroupBox();
			this.m_softNumLabel = new Label();
			this.m_enterLabel = new Label();
			base.SuspendLayout();
			this.m_OKButton.DialogResult = DialogResult.OK;
			this.m_OKButton.Enabled = false;
			this.m_OKButton.FlatStyle = FlatStyle.System;
			this.m_OKButton.Location = new Point(216, 320);
			this.m_OKButton.Name = "m_OKButton";
			this.m_OKButton.Size = new Size(81, 23);
			this.m_OKButton.TabIndex = 1;
			this.m_OKButton.Text = "OK";
			this.m_toolTip.SetToolTip(this.m_OKButton, "Click OK to register");
			this.m_OKButton.Click += new EventHandler(this.m_OKButton_Click);
			this.m_CancelButton.DialogResult = DialogResult.Cancel;
			this.m_CancelButton.FlatStyle = FlatStyle.System;
			this.m_CancelButton.Location = new Point(312, 320);
			this.m_CancelButton.Name = "m_CancelButton";
			this.m_CancelButton.Size = new Size(81, 23);
			this.m_CancelButton.TabIndex = 2;
			this.m_CancelButton.Text = "Cancel";
			this.m_toolTip.SetToolTip(this.m_CancelButton, "Click Cancel to return without selecting a category");
			this.m_infoLabel.FlatStyle = FlatStyle.System;
			this.m_infoLabel.Location = new Point(8, 208);
			this.m_infoLabel.Name = "m_infoLabel";
			this.m_infoLabel.Size = new Size(136, 24);
			this.m_infoLabel.TabIndex = 4;
			this.m_infoLabel.Text = "Click here to register :";
			this.m_infoLabel.TextAlign = ContentAlignment.MiddleLeft;
			this.m_websiteLinkLabel.FlatStyle = FlatStyle.System;
			this.m_websiteLinkLabel.Location = new Point(160, 208);
			this.m_websiteLinkLabel.Name = "m_websiteLinkLabel";
			this.m_websiteLinkLabel.Size = new Size(237, 23);
			this.m_websiteLinkLabel.TabIndex = 13;
			this.m_websiteLinkLabel.TabStop = true;
			this.m_websiteLinkLabel.Text = "www.vendor-site.example/purchase.htm";
			this.m_websiteLinkLabel.TextAlign = ContentAlignment.MiddleLeft;
			this.m_toolTip.SetToolTip(this.m_websiteLinkLabel, "Click to go to the BrilaVex purchase page");
			this.m_websiteLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.m_websiteLinkLabel_LinkClicked);
			this.m_registrationNumberTextBox.ForeColor = Color.Green;
			this.m_registrationNumberTextBox.Location = new Point(8, 264);
			this.m_registrationNumberTextBox.Name = "m_registrationNumberTextBox";
			this.m_registrationNumberTextBox.Size = new Size(384, 22);
			this.m_registrationNumberTextBox.TabIndex = 20;
			this.m_registrationNumberTextBox.Text = "";
			this.m_toolTip.SetToolTip(this.m_registrationNumberTextBox, "Paste your Registration Number here");
			this.m_registrationNumberTextBox.KeyUp += new KeyEventHandler(this.m_registrationNumberTextBox_KeyUp);
			this.m_softwareNumberTextBox.BackColor = Color.White;
			this.m_softwareNumberTextBox.ForeColor = Color.Red;
			this.m_softwareNumberTextBox.Location = new Point(160, 176);
			this.m_softwareNumberTextBox.Name = "m_softwareNumberTextBox";
			this.m_softwareNumberTextBox.ReadOnly = true;
			this.m_softwareNumberTextBox.Size = new Size(232, 22);
			this.m_softwareNumberTextBox.TabIndex = 21;
			this.m_softwareNumberTextBox.Text = "";
			this.m_toolTip.SetToolTip(this.m_softwareNumberTextBox, "Copy this number and paste it into the Purchase form");
			this.m_pictureBox.Image = (Image)resourceManager.GetObject("m_pictureBox.Image");
			this.m_pictureBox.Location = new Point(0, 0);
			this.m_pictureBox.Name = "m_pictureBox";
			this.m_pictureBox.Size = new Size(400, 136);
			this.m_pictureBox.TabIndex = 15;
			this.m_pictureBox.TabStop = false;
			this.m_RegisterStatusLabel.Font = new Font("Microsoft Sans Serif", 7.8f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.m_RegisterStatusLabel.Location = new Point(0, 136);
			this.m_RegisterStatusLabel.Name = "m_RegisterStatusLabel";
			this.m_RegisterStatusLabel.Size = new Size(400, 23);
			this.m_RegisterStatusLabel.TabIndex = 14;
			this.m_RegisterStatusLabel.Text = "RegisterStatus";
			this.m_RegisterStatusLabel.TextAlign = ContentAlignment.MiddleCenter;
			this.m_groupBox.Location = new Point(0, 160);
			this.m_groupBox.Name = "m_groupBox";
			this.m_groupBox.Size = new Size(400, 8);
			this.m_groupBox.TabIndex = 16;
			this.m_groupBox.TabStop = false;
			this.m_softNumLabel.FlatStyle = FlatStyle.System;
			this.m_softNumLabel.ForeColor = SystemColors.ControlText;
			this.m_softNumLabel.Location = new Point(8, 176);
			this.m_softNumLabel.Name = "m_softNumLabel";
			this.m_softNumLabel.Size = new Size(152, 23);
			this.m_softNumLabel.TabIndex = 17;
			this.m_softNumLabel.Text = "Your Software Number :";
			this.m_softNumLabel.TextAlign = ContentAlignment.MiddleLeft;
			this.m_enterLabel.FlatStyle = FlatStyle.System;
			this.m_enterLabel.ForeColor = SystemColors.ControlText;
			this.m_enterLabel.Location = new Point(8, 240);
			this.m_enterLabel.Name = "m_enterLabel";
			this.m_enterLabel.Size = new Size(200, 24);
			this.m_enterLabel.TabIndex = 19;
			this.m_enterLabel.Text = "Enter your Registration Number :";
			this.m_enterLabel.TextAlign = ContentAlignment.MiddleLeft;
			base.AcceptButton = this.m_OKButton;
			base.AutoScale = false;
			base.AutoScaleBaseSize = new Size(6, 15);
			base.ClientSize = new Size(398, 350);
			base.ControlBox = false;
			base.Controls.Add(this.m_softwareNumberTextBox);
			base.Controls.Add(this.m_registrationNumberTextBox);
			base.Controls.Add(this.m_enterLabel);
			base.Controls.Add(this.m_softNumLabel);
			base.Controls.Add(this.m_groupBox);
			base.Controls.Add(this.m_pictureBox);
			base.Controls.Add(this.m_RegisterStatusLabel);
			base.Controls.Add(this.m_websiteLinkLabel);
			base.Controls.Add(this.m_infoLabel);
			base.Controls.Add(this.m_CancelButton);
			base.Controls.Add(this.m_OKButton);
			base.FormBorderStyle = FormBorderStyle.Fixed3D;
			base.Icon = (Icon)resourceManager.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "RegisterForm";
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Register BrilaVex";
			base.ResumeLayout(false);
		}

		/// <summary>
		/// This runs only on key release, so OK's enabled state follows the text only after
		/// keyboard input.
		/// </summary>
		private void m_registrationNumberTextBox_KeyUp(object sender, KeyEventArgs e)
		{
			try
			{
				if (this.m_registrationNumberTextBox.Text == "")
				{
					this.m_OKButton.Enabled = false;
				}
				else
				{
					this.m_OKButton.Enabled = true;
				}
			}
			catch (Exception ex)
			{
				this.m_theMainForm.ExceptionLog("[Class=RegisterForm][Method=m_registrationNumberTextBox_KeyUp][ExceptionMessage=" + ex.Message + "]");
			}
		}

		private void m_OKButton_Click(object sender, EventArgs e)
		{
			try
			{
				// Success is assumed unless ValidateCode or a later step throws. The returned
				// string is shown to the user as the confirmation code.
				string text = this.m_axSafeSerial.ValidateCode(this.m_registrationNumberTextBox.Text);
				this.m_theMainForm.Text = "BrilaVex  (" + this.m_theMainForm.m_theCountry + ")";
				MessageBox.Show("Registration Successful!\nYour Confirmation Code is '" + text + "'.\nKeep this code in a safe place, along with your Registration Number.\nThank you for purchasing BrilaVex!", "BrilaVex", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			catch (Exception ex)
			{
				// Failure is both logged and shown, but the dialog result stays OK because the
				// button's DialogResult is fixed.
				this.m_theMainForm.ExceptionLog("[Class=RegisterForm][Method=m_OKButton_Click][ExceptionMessage=" + ex.Message + "]");
				MessageBox.Show("Registration Not Successful!\nPlease contact support@vendor-site.example", "BrilaVex", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void m_websiteLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// Failures here are only logged; the user sees no message.
				Process.Start("www.vendor-site.example/purchase.htm");
			}
			catch (Exception ex)
			{
				this.m_theMainForm.ExceptionLog("[Class=RegisterForm][Method=m_websiteLinkLabel_LinkClicked][ExceptionMessage=" + ex.Message + "]");
			}
		}
	}
}
