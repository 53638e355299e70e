/*
 * Shows an about dialog whose status label reflects the registration check on the main form's
 * serial component, and whose two link labels start a mail client and a web address through the
 * shell. The constructor builds the controls first and only then reads the registration state, so
 * InitializeComponent must run before the status label is touched. If either link fails to start,
 * the exception is caught and passed to the main form's ExceptionLog instead of propagating.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BrilaVex
{
	public class AboutForm : System.Windows.Forms.Form
	{
		MainForm		m_theMainForm;
		private System.Windows.Forms.Button m_OKButton;
		private System.Windows.Forms.ToolTip m_toolTip;
		private System.Windows.Forms.GroupBox m_groupBox;
		private System.Windows.Forms.LinkLabel m_emailLinkLabel;
		private System.Windows.Forms.LinkLabel m_websiteLinkLabel;
		private System.Windows.Forms.PictureBox m_pictureBox;
		private System.Windows.Forms.Label m_versionLabel;
		private System.Windows.Forms.Label m_copyrightLabel;
		private System.Windows.Forms.Label m_allRightsLabel;
		private System.Windows.Forms.Label m_emailLabel;
		private System.Windows.Forms.Label m_websiteLabel;
		private System.Windows.Forms.Label m_infoLabel;
		private System.Windows.Forms.Label m_RegisterStatusLabel;
		private System.ComponentModel.IContainer components;

		public AboutForm(MainForm a_mainForm)
		{
			InitializeComponent();

			// The main form is kept for its serial component here and for ExceptionLog in both
			// link handlers.
			m_theMainForm = a_mainForm;
			
			// The form counts as registered only when IsRegistered returns exactly
			// Constants.CHECKSUM, and any other value falls into the trial branch.
			if(m_theMainForm.m_axSafeSerial.IsRegistered() == Constants.CHECKSUM)
				m_RegisterStatusLabel.Text = "REGISTERED";
			else
			{
				// With DaysLeft 5 the label reads "UNREGISTERED -- 5 days remaining in free
				// trial". With 1, 0 or a negative value it shows the last-day text on a white
				// background.
				if(m_theMainForm.m_axSafeSerial.DaysLeft > 1)
				{
					m_RegisterStatusLabel.ForeColor = Color.Red;
					m_RegisterStatusLabel.Text = "UNREGISTERED -- " + m_theMainForm.m_axSafeSerial.DaysLeft + " days remaining in free trial";
				}
				else
				{
					m_RegisterStatusLabel.ForeColor = Color.Red;
					m_RegisterStatusLabel.BackColor = Color.White;
					m_RegisterStatusLabel.Text = "UNREGISTERED -- LAST DAY IN FREE TRIAL"; 
				}
			}
		}
		protected override void Dispose( bool disposing )
		{
			// components owns the tooltip, so disposing it releases the tooltip along with the
			// form.
			if (disposing && components != null)
			{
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AboutForm));
			this.m_OKButton = new System.Windows.Forms.Button();
			this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.m_emailLinkLabel = new System.Windows.Forms.LinkLabel();
			this.m_websiteLinkLabel = new System.Windows.Forms.LinkLabel();
			this.m_versionLabel = new System.Windows.Forms.Label();
			this.m_RegisterStatusLabel = new System.Windows.Forms.Label();
			this.m_copyrightLabel = new System.Windows.Forms.Label();
			this.m_allRightsLabel = new System.Windows.Forms.Label();
			this.m_groupBox = new System.Windows.Forms.GroupBox();
			this.m_emailLabel = new System.Windows.Forms.Label();
			this.m_websiteLabel = new System.Windows.Forms.Label();
			this.m_infoLabel = new System.Windows.Forms.Label();
			this.m_pictureBox = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// m_OKButton
			// 
			this.m_OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_OKButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_OKButton.Location = new System.Drawing.Point(320, 368);
			this.m_OKButton.Name = "m_OKButton";
			this.m_OKButton.TabIndex = 3;
			this.m_OKButton.Text = "OK";
			this.m_toolTip.SetToolTip(this.m_OKButton, "Click OK to close the window");
			// 
			// m_emailLinkLabel
			// 
			this.m_emailLinkLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_emailLinkLabel.Location = new System.Drawing.Point(104, 256);
			this.m_emailLinkLabel.Name = "m_emailLinkLabel";
			this.m_emailLinkLabel.Size = new System.Drawing.Size(192, 23);
			this.m_emailLinkLabel.TabIndex = 11;
			this.m_emailLinkLabel.TabStop = true;
			this.m_emailLinkLabel.Text = "support@vendor.example";
			this.m_toolTip.SetToolTip(this.m_emailLinkLabel, "Click to send an email to BrilaVex");
			this.m_emailLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.EmailLinkLabel_LinkClicked);
			// 
			// m_websiteLinkLabel
			// 
			this.m_websiteLinkLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_websiteLinkLabel.Location = new System.Drawing.Point(104, 288);
			this.m_websiteLinkLabel.Name = "m_websiteLinkLabel";
			this.m_websiteLinkLabel.Size = new System.Drawing.Size(160, 23);
			this.m_websiteLinkLabel.TabIndex = 12;
			this.m_websiteLinkLabel.TabStop = true;
			this.m_websiteLinkLabel.Text = "www.vendor.example";
			this.m_toolTip.SetToolTip(this.m_websiteLinkLabel, "Click to visit the BrilaVex website");
			this.m_websiteLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_websiteLinkLabel_LinkClicked);
			// 
			// m_versionLabel
			// 
			this.m_versionLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_versionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_versionLabel.Location = new System.Drawing.Point(8, 136);
			this.m_versionLabel.Name = "m_versionLabel";
			this.m_versionLabel.Size = new System.Drawing.Size(384, 23);
			this.m_versionLabel.TabIndex = 1;
			this.m_versionLabel.Text = "Version: 3.3";
			this.m_versionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_RegisterStatusLabel
			// 
			this.m_RegisterStatusLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_RegisterStatusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_RegisterStatusLabel.Location = new System.Drawing.Point(8, 168);
			this.m_RegisterStatusLabel.Name = "m_RegisterStatusLabel";
			this.m_RegisterStatusLabel.Size = new System.Drawing.Size(384, 23);
			this.m_RegisterStatusLabel.TabIndex = 4;
			this.m_RegisterStatusLabel.Text = "RegisterStatus";
			this.m_RegisterStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_copyrightLabel
			// 
			this.m_copyrightLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_copyrightLabel.Location = new System.Drawing.Point(40, 344);
			this.m_copyrightLabel.Name = "m_copyrightLabel";
			this.m_copyrightLabel.Size = new System.Drawing.Size(240, 23);
			this.m_copyrightLabel.TabIndex = 5;
			this.m_copyrightLabel.Text = "Copyright © 2003 Sample Software Co.";
			// 
			// m_allRightsLabel
			// 
			this.m_allRightsLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_allRightsLabel.Location = new System.Drawing.Point(40, 368);
			this.m_allRightsLabel.Name = "m_allRightsLabel";
			this.m_allRightsLabel.Size = new System.Drawing.Size(128, 23);
			this.m_allRightsLabel.TabIndex = 6;
			this.m_allRightsLabel.Text = "All Rights Reserved";
			// 
			// m_groupBox
			// 
			this.m_groupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_groupBox.Location = new System.Drawing.Point(0, 208);
			this.m_groupBox.Name = "m_groupBox";
			this.m_groupBox.Size = new System.Drawing.Size(400, 8);
			this.m_groupBox.TabIndex = 7;
			this.m_groupBox.TabStop = false;
			// 
			// m_emailLabel
			// 
			this.m_emailLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_emailLabel.Location = new System.Drawing.Point(40, 256);
			this.m_emailLabel.Name = "m_emailLabel";
			this.m_emailLabel.Size = new System.Drawing.Size(48, 23);
			this.m_emailLabel.TabIndex = 8;
			this.m_emailLabel.Text = "E-Mail: ";
			// 
			// m_websiteLabel
			// 
			this.m_websiteLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_websiteLabel.Location = new System.Drawing.Point(40, 288);
			this.m_websiteLabel.Name = "m_websiteLabel";
			this.m_websiteLabel.Size = new System.Drawing.Size(64, 23);
			this.m_websiteLabel.TabIndex = 9;
			this.m_websiteLabel.Text = "Website:";
			// 
			// m_infoLabel
			// 
			this.m_infoLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_infoLabel.Location = new System.Drawing.Point(40, 224);
			this.m_infoLabel.Name = "m_infoLabel";
			this.m_infoLabel.Size = new System.Drawing.Size(136, 23);
			this.m_infoLabel.TabIndex = 10;
			this.m_infoLabel.Text = "For more information:";
			// 
			// m_pictureBox
			// 
			this.m_pictureBox.Image = ((System.Drawing.Image)(resources.GetObject("m_pictureBox.Image")));
			this.m_pictureBox.Location = new System.Drawing.Point(0, 0);
			this.m_pictureBox.Name = "m_pictureBox";
			this.m_pictureBox.Size = new System.Drawing.Size(400, 136);
			this.m_pictureBox.TabIndex = 13;
			this.m_pictureBox.TabStop = false;
			// 
			// AboutForm
			// 
			this.AcceptButton = this.m_OKButton;
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(400, 400);
			this.ControlBox = false;
			this.Controls.Add(this.m_pictureBox);
			this.Controls.Add(this.m_websiteLinkLabel);
			this.Controls.Add(this.m_emailLinkLabel);
			this.Controls.Add(this.m_infoLabel);
			this.Controls.Add(this.m_websiteLabel);
			this.Controls.Add(this.m_emailLabel);
			this.Controls.Add(this.m_groupBox);
			this.Controls.Add(this.m_allRightsLabel);
			this.Controls.Add(this.m_copyrightLabel);
			this.Controls.Add(this.m_RegisterStatusLabel);
			this.Controls.Add(this.m_OKButton);
			this.Controls.Add(this.m_versionLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "About BrilaVex";
			this.ResumeLayout(false);
		}
		#endregion

		private void EmailLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				System.Diagnostics.Process.Start("mailto:support@vendor.example");
			}
			catch( Exception eAboutFormClick)
			{
				m_theMainForm.ExceptionLog("[Class=AboutForm][Method=EmailLinkLabel_LinkClicked][ExceptionMessage=" + eAboutFormClick.Message + "]");
			}
		}

		private void m_websiteLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// Any exception from Process.Start on this string goes to the main form's log.
				System.Diagnostics.Process.Start("www.vendor.example");
			}
			catch( Exception eAboutFormClick)
			{
				m_theMainForm.ExceptionLog("[Class=AboutForm][Method=m_websiteLinkLabel_LinkClicked][ExceptionMessage=" + eAboutFormClick.Message + "]");
			}
		}
	}
}
