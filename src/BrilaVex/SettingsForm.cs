/*
 * Shows a modal dialog for editing the e-mail alert and proxy settings held in the main form's
 * shared settings row, m_drSettings. The constructor copies each column into a control, and
 * m_OKButton_Click writes every control back into the same columns. The proxy tab's controls are
 * enabled or disabled by SetProxyScreenState, which the constructor calls and the checkbox and
 * radio button handlers call again on each change. The two test buttons use the values on screen
 * at that moment: the e-mail test goes through the main form's DoEmailAlert, and the proxy test
 * makes a real HTTP request.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using System.IO;

namespace BrilaVex
{
	public class SettingsForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Supplies the settings row, the e-mail sender and the exception log, so it must be
		/// non-null before the constructor runs.
		/// </summary>
		private MainForm m_theMainForm;
		private Button m_OKButton;
		private ToolTip m_toolTip;
		private TabControl m_tabControlSettings;
		private TabPage m_tabPageEmail;
		private Label m_emailLabel;
		private Button m_testEmailButton;
		public TextBox m_emailTextBox;
		public TextBox m_smtpTextBox;
		private Label m_smtpLabel;
		private Label m_label;
		private Label label1;
		private Button m_helpEmailButton;
		private Label m_proxyLabel;
		public TextBox m_proxyTextBox;
		private Label m_portLabel;
		public TextBox m_portTextBox;
		private Button m_helpProxyButton;
		private Button m_testProxyButton;
		private RadioButton m_defaultRadioButton;
		private RadioButton m_customRadioButton;
		private Label m_userLabel;
		public TextBox m_usernameTextBox;
		private Label m_pwdLabel;
		public TextBox m_passwordTextBox;
		private TabPage m_tabPageProxy;
		private GroupBox groupBox1;
		private GroupBox groupBox2;
		private CheckBox m_enableProxyCheckBox;
		private System.ComponentModel.IContainer components;

		public SettingsForm(MainForm a_mainForm)
		{
			m_theMainForm = a_mainForm;

			// The controls are created here and are null before this call, so it must come before
			// any field is filled.
			InitializeComponent();
			// Each cast to string throws InvalidCastException if the column holds DBNull or a
			// value that is not a string.
			m_smtpTextBox.Text = (string)m_theMainForm.m_drSettings[Constants.CONFIG_SETTINGS_SMTP];
			m_emailTextBox.Text = (string)m_theMainForm.m_drSettings[Constants.CONFIG_SETTINGS_EMAIL];

			// A value other than "True" or "False" (in any letter case) throws FormatException
			// here. Nothing in the constructor catches it.
			m_enableProxyCheckBox.Checked = Convert.ToBoolean((string)m_theMainForm.m_drSettings[Constants.CONFIG_SETTINGS_PROXYENABLE]);
			m_proxyTextBox.Text = (string)m_theMainForm.m_drSettings[Constants.CONFIG_SETTINGS_PROXYSERVER];
			m_portTextBox.Text = (string)m_theMainForm.m_drSettings[Constants.CONFIG_SETTINGS_PROXYPORT];
			m_defaultRadioButton.Checked = Convert.ToBoolean((string)m_theMainForm.m_drSettings[Constants.CONFIG_SETTINGS_PROXYDEFAULT]);
			// Keeps exactly one of the pair checked, even when the stored flag does not parse as
			// true.
			m_customRadioButton.Checked = !m_defaultRadioButton.Checked;
			m_usernameTextBox.Text = (string)m_theMainForm.m_drSettings[Constants.CONFIG_SETTINGS_PROXYUSERNAME];
			m_passwordTextBox.Text = (string)m_theMainForm.m_drSettings[Constants.CONFIG_SETTINGS_PROXYPASSWORD];

			// Must run after all the fields are loaded, because the enabled state depends on the
			// checkbox and the radio buttons.
			SetProxyScreenState();

		}

		/// <summary>
		/// The components container owns the tooltip, so disposing it releases every tooltip
		/// registration made in InitializeComponent.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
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
		/// Both tab pages put their Help and Test buttons at the same coordinates, which works
		/// because only one page is visible at a time. AcceptButton makes Enter trigger m_OKButton,
		/// so Enter saves and closes with DialogResult.OK.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SettingsForm));
			m_OKButton = new System.Windows.Forms.Button();
			m_toolTip = new System.Windows.Forms.ToolTip(this.components);
			m_testEmailButton = new System.Windows.Forms.Button();
			m_emailTextBox = new System.Windows.Forms.TextBox();
			m_smtpTextBox = new System.Windows.Forms.TextBox();
			m_helpEmailButton = new System.Windows.Forms.Button();
			m_proxyTextBox = new System.Windows.Forms.TextBox();
			m_portTextBox = new System.Windows.Forms.TextBox();
			m_helpProxyButton = new System.Windows.Forms.Button();
			m_testProxyButton = new System.Windows.Forms.Button();
			m_defaultRadioButton = new System.Windows.Forms.RadioButton();
			m_customRadioButton = new System.Windows.Forms.RadioButton();
			m_usernameTextBox = new System.Windows.Forms.TextBox();
			m_passwordTextBox = new System.Windows.Forms.TextBox();
			m_tabControlSettings = new System.Windows.Forms.TabControl();
			m_tabPageEmail = new System.Windows.Forms.TabPage();
			m_label = new System.Windows.Forms.Label();
			m_smtpLabel = new System.Windows.Forms.Label();
			m_emailLabel = new System.Windows.Forms.Label();
			m_tabPageProxy = new System.Windows.Forms.TabPage();
			m_userLabel = new System.Windows.Forms.Label();
			m_pwdLabel = new System.Windows.Forms.Label();
			m_proxyLabel = new System.Windows.Forms.Label();
			m_portLabel = new System.Windows.Forms.Label();
			label1 = new System.Windows.Forms.Label();
			groupBox1 = new System.Windows.Forms.GroupBox();
			groupBox2 = new System.Windows.Forms.GroupBox();
			m_enableProxyCheckBox = new System.Windows.Forms.CheckBox();
			m_tabControlSettings.SuspendLayout();
			m_tabPageEmail.SuspendLayout();
			m_tabPageProxy.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_OKButton
			// 
			this.m_OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_OKButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_OKButton.Location = new System.Drawing.Point(320, 464);
			this.m_OKButton.Name = "m_OKButton";
			this.m_OKButton.TabIndex = 5;
			this.m_OKButton.Text = "OK";
			this.m_toolTip.SetToolTip(this.m_OKButton, "Click OK to close the window");
			this.m_OKButton.Click += new System.EventHandler(this.m_OKButton_Click);
			// 
			// m_testEmailButton
			// 
			this.m_testEmailButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_testEmailButton.Location = new System.Drawing.Point(192, 376);
			this.m_testEmailButton.Name = "m_testEmailButton";
			this.m_testEmailButton.Size = new System.Drawing.Size(168, 23);
			this.m_testEmailButton.TabIndex = 4;
			this.m_testEmailButton.Text = "Test E-Mail Notification";
			this.m_toolTip.SetToolTip(this.m_testEmailButton, "Click to send a test notification message to the E-Mail address");
			this.m_testEmailButton.Click += new System.EventHandler(this.m_testEmailButton_Click);
			// 
			// m_emailTextBox
			// 
			this.m_emailTextBox.Location = new System.Drawing.Point(144, 216);
			this.m_emailTextBox.Name = "m_emailTextBox";
			this.m_emailTextBox.Size = new System.Drawing.Size(192, 22);
			this.m_emailTextBox.TabIndex = 2;
			this.m_emailTextBox.Text = "";
			this.m_toolTip.SetToolTip(this.m_emailTextBox, "Enter a valid E-Mail address");
			// 
			// m_smtpTextBox
			// 
			this.m_smtpTextBox.Location = new System.Drawing.Point(144, 176);
			this.m_smtpTextBox.Name = "m_smtpTextBox";
			this.m_smtpTextBox.Size = new System.Drawing.Size(192, 22);
			this.m_smtpTextBox.TabIndex = 1;
			this.m_smtpTextBox.Text = "";
			this.m_toolTip.SetToolTip(this.m_smtpTextBox, "Enter your SMTP server address");
			// 
			// m_helpEmailButton
			// 
			this.m_helpEmailButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_helpEmailButton.Location = new System.Drawing.Point(96, 376);
			this.m_helpEmailButton.Name = "m_helpEmailButton";
			this.m_helpEmailButton.TabIndex = 3;
			this.m_helpEmailButton.Text = "Help...";
			this.m_toolTip.SetToolTip(this.m_helpEmailButton, "Click for additional help information");
			this.m_helpEmailButton.Click += new System.EventHandler(this.m_helpEmailButton_Click);
			// 
			// m_proxyTextBox
			// 
			this.m_proxyTextBox.Location = new System.Drawing.Point(144, 144);
			this.m_proxyTextBox.Name = "m_proxyTextBox";
			this.m_proxyTextBox.Size = new System.Drawing.Size(192, 22);
			this.m_proxyTextBox.TabIndex = 1;
			this.m_proxyTextBox.Text = "";
			this.m_toolTip.SetToolTip(this.m_proxyTextBox, "Enter your Proxy Server address (URL)");
			// 
			// m_portTextBox
			// 
			this.m_portTextBox.Location = new System.Drawing.Point(144, 184);
			this.m_portTextBox.Name = "m_portTextBox";
			this.m_portTextBox.Size = new System.Drawing.Size(64, 22);
			this.m_portTextBox.TabIndex = 2;
			this.m_portTextBox.Text = "";
			this.m_toolTip.SetToolTip(this.m_portTextBox, "Enter the Proxy Server port number");
			this.m_portTextBox.LostFocus += new System.EventHandler(this.m_portTextBox_LostFocus);
			this.m_portTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_portTextBox_KeyPress);
			// 
			// m_helpProxyButton
			// 
			this.m_helpProxyButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_helpProxyButton.Location = new System.Drawing.Point(96, 376);
			this.m_helpProxyButton.Name = "m_helpProxyButton";
			this.m_helpProxyButton.TabIndex = 7;
			this.m_helpProxyButton.Text = "Help...";
			this.m_toolTip.SetToolTip(this.m_helpProxyButton, "Click for additional help information");
			this.m_helpProxyButton.Click += new System.EventHandler(this.m_helpProxyButton_Click);
			// 
			// m_testProxyButton
			// 
			this.m_testProxyButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_testProxyButton.Location = new System.Drawing.Point(192, 376);
			this.m_testProxyButton.Name = "m_testProxyButton";
			this.m_testProxyButton.Size = new System.Drawing.Size(168, 23);
			this.m_testProxyButton.TabIndex = 8;
			this.m_testProxyButton.Text = "Test Internet Connection";
			this.m_toolTip.SetToolTip(this.m_testProxyButton, "Click to send a test transaction to the Internet via your Proxy Server");
			this.m_testProxyButton.Click += new System.EventHandler(this.m_testProxyButton_Click);
			// 
			// m_defaultRadioButton
			// 
			this.m_defaultRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_defaultRadioButton.Location = new System.Drawing.Point(144, 224);
			this.m_defaultRadioButton.Name = "m_defaultRadioButton";
			this.m_defaultRadioButton.Size = new System.Drawing.Size(208, 24);
			this.m_defaultRadioButton.TabIndex = 3;
			this.m_defaultRadioButton.Text = "Use Default Login Credentials";
			this.m_toolTip.SetToolTip(this.m_defaultRadioButton, "Select to use your default network login credentials");
			this.m_defaultRadioButton.CheckedChanged += new System.EventHandler(this.m_defaultRadioButton_CheckedChanged);
			// 
			// m_customRadioButton
			// 
			this.m_customRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_customRadioButton.Location = new System.Drawing.Point(144, 248);
			this.m_customRadioButton.Name = "m_customRadioButton";
			this.m_customRadioButton.Size = new System.Drawing.Size(184, 24);
			this.m_customRadioButton.TabIndex = 4;
			this.m_customRadioButton.Text = "Use Username/Password";
			this.m_toolTip.SetToolTip(this.m_customRadioButton, "Select to provide your Proxy server username/password credential");
			this.m_customRadioButton.CheckedChanged += new System.EventHandler(this.m_customRadioButton_CheckedChanged);
			// 
			// m_usernameTextBox
			// 
			this.m_usernameTextBox.Location = new System.Drawing.Point(144, 288);
			this.m_usernameTextBox.Name = "m_usernameTextBox";
			this.m_usernameTextBox.Size = new System.Drawing.Size(192, 22);
			this.m_usernameTextBox.TabIndex = 5;
			this.m_usernameTextBox.Text = "";
			this.m_toolTip.SetToolTip(this.m_usernameTextBox, "Enter your Proxy Server username");
			// 
			// m_passwordTextBox
			// 
			this.m_passwordTextBox.Location = new System.Drawing.Point(144, 328);
			this.m_passwordTextBox.Name = "m_passwordTextBox";
			this.m_passwordTextBox.PasswordChar = '*';
			this.m_passwordTextBox.Size = new System.Drawing.Size(192, 22);
			this.m_passwordTextBox.TabIndex = 6;
			this.m_passwordTextBox.Text = "";
			this.m_toolTip.SetToolTip(this.m_passwordTextBox, "Enter your Proxy Server password");
			// 
			// m_tabControlSettings
			// 
			this.m_tabControlSettings.Controls.Add(this.m_tabPageEmail);
			this.m_tabControlSettings.Controls.Add(this.m_tabPageProxy);
			this.m_tabControlSettings.Location = new System.Drawing.Point(8, 8);
			this.m_tabControlSettings.Name = "m_tabControlSettings";
			this.m_tabControlSettings.SelectedIndex = 0;
			this.m_tabControlSettings.Size = new System.Drawing.Size(384, 440);
			this.m_tabControlSettings.TabIndex = 7;
			// 
			// m_tabPageEmail
			// 
			this.m_tabPageEmail.Controls.Add(this.m_label);
			this.m_tabPageEmail.Controls.Add(this.m_helpEmailButton);
			this.m_tabPageEmail.Controls.Add(this.m_smtpLabel);
			this.m_tabPageEmail.Controls.Add(this.m_smtpTextBox);
			this.m_tabPageEmail.Controls.Add(this.m_emailLabel);
			this.m_tabPageEmail.Controls.Add(this.m_testEmailButton);
			this.m_tabPageEmail.Controls.Add(this.m_emailTextBox);
			this.m_tabPageEmail.Controls.Add(this.groupBox1);
			this.m_tabPageEmail.Location = new System.Drawing.Point(4, 25);
			this.m_tabPageEmail.Name = "m_tabPageEmail";
			this.m_tabPageEmail.Size = new System.Drawing.Size(376, 411);
			this.m_tabPageEmail.TabIndex = 0;
			this.m_tabPageEmail.Text = "E-Mail";
			this.m_tabPageEmail.ToolTipText = "E-mail settings for alerts";
			// 
			// m_label
			// 
			this.m_label.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_label.Location = new System.Drawing.Point(24, 48);
			this.m_label.Name = "m_label";
			this.m_label.Size = new System.Drawing.Size(296, 24);
			this.m_label.TabIndex = 18;
			this.m_label.Text = "These settings are used for sending e-mail alerts";
			// 
			// m_smtpLabel
			// 
			this.m_smtpLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_smtpLabel.Location = new System.Drawing.Point(48, 176);
			this.m_smtpLabel.Name = "m_smtpLabel";
			this.m_smtpLabel.Size = new System.Drawing.Size(96, 23);
			this.m_smtpLabel.TabIndex = 17;
			this.m_smtpLabel.Text = "SMTP Server :";
			this.m_smtpLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_emailLabel
			// 
			this.m_emailLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_emailLabel.Location = new System.Drawing.Point(40, 216);
			this.m_emailLabel.Name = "m_emailLabel";
			this.m_emailLabel.Size = new System.Drawing.Size(104, 23);
			this.m_emailLabel.TabIndex = 14;
			this.m_emailLabel.Text = "E-Mail Address :";
			this.m_emailLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_tabPageProxy
			// 
			this.m_tabPageProxy.Controls.Add(this.m_enableProxyCheckBox);
			this.m_tabPageProxy.Controls.Add(this.m_userLabel);
			this.m_tabPageProxy.Controls.Add(this.m_usernameTextBox);
			this.m_tabPageProxy.Controls.Add(this.m_pwdLabel);
			this.m_tabPageProxy.Controls.Add(this.m_passwordTextBox);
			this.m_tabPageProxy.Controls.Add(this.m_customRadioButton);
			this.m_tabPageProxy.Controls.Add(this.m_defaultRadioButton);
			this.m_tabPageProxy.Controls.Add(this.m_helpProxyButton);
			this.m_tabPageProxy.Controls.Add(this.m_testProxyButton);
			this.m_tabPageProxy.Controls.Add(this.m_proxyLabel);
			this.m_tabPageProxy.Controls.Add(this.m_proxyTextBox);
			this.m_tabPageProxy.Controls.Add(this.m_portLabel);
			this.m_tabPageProxy.Controls.Add(this.m_portTextBox);
			this.m_tabPageProxy.Controls.Add(this.label1);
			this.m_tabPageProxy.Controls.Add(this.groupBox2);
			this.m_tabPageProxy.Location = new System.Drawing.Point(4, 25);
			this.m_tabPageProxy.Name = "m_tabPageProxy";
			this.m_tabPageProxy.Size = new System.Drawing.Size(376, 411);
			this.m_tabPageProxy.TabIndex = 1;
			this.m_tabPageProxy.Text = "Proxy Server";
			this.m_tabPageProxy.ToolTipText = "Proxy server settings for communicating outside corporate firewalls";
			// 
			// m_userLabel
			// 
			this.m_userLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_userLabel.Location = new System.Drawing.Point(72, 288);
			this.m_userLabel.Name = "m_userLabel";
			this.m_userLabel.Size = new System.Drawing.Size(72, 23);
			this.m_userLabel.TabIndex = 31;
			this.m_userLabel.Text = "Username :";
			this.m_userLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_pwdLabel
			// 
			this.m_pwdLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_pwdLabel.Location = new System.Drawing.Point(72, 328);
			this.m_pwdLabel.Name = "m_pwdLabel";
			this.m_pwdLabel.Size = new System.Drawing.Size(72, 23);
			this.m_pwdLabel.TabIndex = 30;
			this.m_pwdLabel.Text = "Password :";
			this.m_pwdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_proxyLabel
			// 
			this.m_proxyLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_proxyLabel.Location = new System.Drawing.Point(56, 144);
			this.m_proxyLabel.Name = "m_proxyLabel";
			this.m_proxyLabel.Size = new System.Drawing.Size(88, 23);
			this.m_proxyLabel.TabIndex = 23;
			this.m_proxyLabel.Text = "Proxy Server :";
			this.m_proxyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_portLabel
			// 
			this.m_portLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_portLabel.Location = new System.Drawing.Point(56, 184);
			this.m_portLabel.Name = "m_portLabel";
			this.m_portLabel.Size = new System.Drawing.Size(88, 23);
			this.m_portLabel.TabIndex = 22;
			this.m_portLabel.Text = "Port Number :";
			this.m_portLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label1.Location = new System.Drawing.Point(24, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(296, 72);
			this.label1.TabIndex = 19;
			this.label1.Text = "These settings allow BrilaVex to communicate to the Internet through corpora" +
				"te firewalls via a Proxy Server.  Home users should typically not have to use the" +
				"se settings.";
			// 
			// groupBox1
			// 
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.groupBox1.Location = new System.Drawing.Point(24, 128);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(336, 144);
			this.groupBox1.TabIndex = 19;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "E-Mail Settings";
			// 
			// groupBox2
			// 
			this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.groupBox2.Location = new System.Drawing.Point(24, 120);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(336, 248);
			this.groupBox2.TabIndex = 32;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Proxy Server Settings";
			// 
			// m_enableProxyCheckBox
			// 
			this.m_enableProxyCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_enableProxyCheckBox.Location = new System.Drawing.Point(24, 88);
			this.m_enableProxyCheckBox.Name = "m_enableProxyCheckBox";
			this.m_enableProxyCheckBox.Size = new System.Drawing.Size(256, 24);
			this.m_enableProxyCheckBox.TabIndex = 33;
			this.m_enableProxyCheckBox.Text = "Enable Proxy Server Communication";
			this.m_toolTip.SetToolTip(this.m_enableProxyCheckBox, "Activate your Proxy Server settings for all Internet communication");
			this.m_enableProxyCheckBox.CheckedChanged += new System.EventHandler(this.m_enableProxyCheckBox_CheckedChanged);
			// 
			// SettingsForm
			// 
			this.AcceptButton = this.m_OKButton;
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(410, 498);
			this.ControlBox = false;
			this.Controls.Add(this.m_tabControlSettings);
			this.Controls.Add(this.m_OKButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SettingsForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "BrilaVex Settings";
			m_tabControlSettings.ResumeLayout(false);
			m_tabPageEmail.ResumeLayout(false);
			m_tabPageProxy.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Sends a fixed subject and message and reports the outcome in a message box.
		/// </summary>
		private void m_testEmailButton_Click(object sender, System.EventArgs e)
		{
			string subject = "BrilaVex Notification Test";
			string message = "Test Successful!";

			// DoEmailAlert receives only the subject and text. The edited boxes reach the settings
			// row only in m_OKButton_Click, while the address in the success message is read
			// straight from the text box.
			if (m_theMainForm.DoEmailAlert(subject, message))
				MessageBox.Show(
					"Notification sent to " + m_emailTextBox.Text + ".\nCheck your E-Mail to verify the notification message arrived.",
					"BrilaVex",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation);
			else
				MessageBox.Show(
					"Unable to send E-Mail.\nCheck your SMTP and E-Mail address settings.",
					"BrilaVex",
					MessageBoxButtons.OK,
					MessageBoxIcon.Stop);
		}

		/// <summary>
		/// Shows static help text only and reads no settings.
		/// </summary>
		private void m_helpEmailButton_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show(
				"The SMTP server is your outgoing e-mail server.\nTypically, if you use Outlook you already have this setting and just need to copy it to BrilaVex.\nEvery version of Outlook and other e-mail programs differ in where this setting is stored.\nYou should find it where your e-mail accounts are configured.\nIf you need further help, open your e-mail program's help and search for \"SMTP\" and/or \"Outgoing Server\".",
				"BrilaVex E-Mail Help",
				MessageBoxButtons.OK,
				MessageBoxIcon.Information);
		}

		/// <summary>
		/// With the proxy off, all six dependent controls are disabled. With it on, the server,
		/// port and both radio buttons are enabled, and the login boxes follow the custom radio
		/// button. For example, if the proxy is on and default is checked, the username and
		/// password boxes are disabled. It reads only current Checked values, so running it several
		/// times in a row gives the same result.
		/// </summary>
		private void SetProxyScreenState()
		{
			// USERNAME AND PASSWORD
			m_usernameTextBox.Enabled = m_customRadioButton.Checked;
			m_passwordTextBox.Enabled = m_customRadioButton.Checked;

			// PROXY SERVER AND PORT FIELDS
			m_proxyTextBox.Enabled = m_enableProxyCheckBox.Checked;
			m_portTextBox.Enabled = m_enableProxyCheckBox.Checked;

			// RADIO BUTTONS
			m_defaultRadioButton.Enabled = m_enableProxyCheckBox.Checked;
			m_customRadioButton.Enabled = m_enableProxyCheckBox.Checked;

			// Overrides the two assignments at the top: while the proxy is disabled, the login
			// fields stay off whichever radio button is checked.
			if (m_enableProxyCheckBox.Checked == false)
			{
				m_usernameTextBox.Enabled = m_enableProxyCheckBox.Checked;
				m_passwordTextBox.Enabled = m_enableProxyCheckBox.Checked;
			}
			else
			{
				m_usernameTextBox.Enabled = m_customRadioButton.Checked;
				m_passwordTextBox.Enabled = m_customRadioButton.Checked;
			}


		}
		/// <summary>
		/// Only empty text is replaced. Any other text is left as it is.
		/// </summary>
		private void m_portTextBox_LostFocus(object sender, System.EventArgs e)
		{
			try
			{
				if (m_portTextBox.Text.Length == 0)
				{
					// An empty port becomes "0", so a port saved or tested after leaving the box
					// is never empty.
					m_portTextBox.Text = "0";
				}
			}
			catch (Exception exc)
			{
				m_theMainForm.ExceptionLog("[Class=SettingsForm][Method=m_portTextBox_LostFocus][ExceptionMessage=" + exc.Message + "]");
			}
		}

		/// <summary>
		/// Only typed characters reach this handler. Text pasted into the box does not go through
		/// it.
		/// </summary>
		private void m_portTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				if (System.Char.IsDigit(e.KeyChar) == false)
				{
					if (System.Char.IsControl(e.KeyChar) == false)
					{
						// Drops every character except digits. Control keys such as Backspace
						// still pass through.
						e.Handled = true;
					}
				}
			}
			catch (Exception exc)
			{
				m_theMainForm.ExceptionLog("[Class=SettingsForm][Method=m_portTextBox_KeyPress][ExceptionMessage=" + exc.Message + "]");
			}

		}

		/// <summary>
		/// A single click can run both radio handlers, so SetProxyScreenState may run more than
		/// once per change. It is harmless because each run sets the same states.
		/// </summary>
		private void m_defaultRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checked raises CheckedChanged only when the value actually changes, so the two
			// handlers settle after one round instead of calling each other forever.
			m_customRadioButton.Checked = !m_defaultRadioButton.Checked;
			SetProxyScreenState();

		}

		/// <summary>
		/// Mirrors the default-button handler, so whichever button changes, the other ends up with
		/// the opposite value.
		/// </summary>
		private void m_customRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			m_defaultRadioButton.Checked = !m_customRadioButton.Checked;
			SetProxyScreenState();
		}

		/// <summary>
		/// Turning the proxy on or off changes which controls are enabled. It leaves their values
		/// alone.
		/// </summary>
		private void m_enableProxyCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			SetProxyScreenState();	
		}

		/// <summary>
		/// Passes true so the user sees a message for both success and failure.
		/// </summary>
		private void m_testProxyButton_Click(object sender, System.EventArgs e)
		{
			DoProxyTest(true); // show status
		}
		/// <summary>
		/// Returns true only if a response body was read completely. Every failure is logged, but a
		/// message box is shown only when a_bShowMessages is set.
		/// </summary>
		private bool DoProxyTest(bool a_bShowMessages)
		{
			bool bReturn = false;

			try
			{
				// Open a request to a web server that will return a simple page,
				// through the configured proxy server when it is enabled
				HttpWebRequest req = (HttpWebRequest)WebRequest.Create("http://www.google.com");
				// When the checkbox is clear, req.Proxy is never assigned, so the request uses the
				// library's default proxy.
				if (m_enableProxyCheckBox.Checked == true)
				{
					// An empty port, or a number too large for Int32, throws here. The catch below
					// logs it and reports it as a failed test.
					WebProxy proxy = new WebProxy(m_proxyTextBox.Text, Convert.ToInt32(m_portTextBox.Text));

					// The custom branch builds a NetworkCredential from the boxes even when they
					// are empty.
					if (m_defaultRadioButton.Checked)
					// Using Default Credentials (Network Username/Password)
						proxy.Credentials = CredentialCache.DefaultCredentials;
					else
					// Using Custom Username/Password
						proxy.Credentials = new NetworkCredential(m_usernameTextBox.Text, m_passwordTextBox.Text);

					req.Proxy = proxy;
				}

				HttpWebResponse httpResponse = null;
				Stream streamResponse = null;

				// GetResponse throws WebException on name-resolution failure, timeout or an HTTP
				// error status. The catch below handles all of these as a failed test.
				httpResponse = (HttpWebResponse)req.GetResponse();
				streamResponse = httpResponse.GetResponseStream();
				StreamReader oReader = new StreamReader(streamResponse);
				// The whole body is read, so the test covers a full transfer and not just the
				// response headers.
				oReader.ReadToEnd();
				oReader.Close();
				httpResponse.Close();
				if (a_bShowMessages)
				{
						MessageBox.Show("Internet transaction was successful!", "BrilaVex", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				// Set only after the body has been read and both the reader and the response are
				// closed.
				bReturn = true;
			}
			catch (Exception exc)
			{
				// The same bracketed Class/Method/ExceptionMessage format is used by every handler
				// in this class.
				m_theMainForm.ExceptionLog("[Class=SettingsForm][Method=DoProxyTest][ExceptionMessage=" + exc.Message + "]");
				if (a_bShowMessages)
				{
						MessageBox.Show(exc.Message, "Unable to send Internet transaction via Proxy Server", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
			}
			return (bReturn);
		}

		/// <summary>
		/// Shows static help text only and changes nothing.
		/// </summary>
		private void m_helpProxyButton_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show(
				"The proxy server name and port number is for your corporate Proxy Server.\nTypically, if you use Internet Explorer you already have this setting and just need to copy it to BrilaVex.\nIn Internet Explorer, from the Tools menu select Internet Options and the Connections tab.  Click the LAN Settings button to view your Proxy Server settings.\nIf you need further help, open Internet Explorer's help and search for \"LAN\" and/or \"Proxy Server\".",
				"BrilaVex Proxy Server Help",
				MessageBoxButtons.OK,
				MessageBoxIcon.Information);
		}

		/// <summary>
		/// Copies every field into the shared settings row, with no validation. The DialogResult of
		/// OK then closes the dialog.
		/// </summary>
		private void m_OKButton_Click(object sender, System.EventArgs e)
		{
			// SAVE THESE SETTINGS IN TO THE SETTINGS ROW
			m_theMainForm.m_drSettings[Constants.CONFIG_SETTINGS_SMTP] = m_smtpTextBox.Text;
			m_theMainForm.m_drSettings[Constants.CONFIG_SETTINGS_EMAIL] = m_emailTextBox.Text;

			// The constructor reads this value back with a string cast and Convert.ToBoolean, so
			// the column has to hold text such as "True" or "False" for the dialog to reopen.
			m_theMainForm.m_drSettings[Constants.CONFIG_SETTINGS_PROXYENABLE] = m_enableProxyCheckBox.Checked;
			m_theMainForm.m_drSettings[Constants.CONFIG_SETTINGS_PROXYSERVER] = m_proxyTextBox.Text;
			// Stored as the typed digit text, or "0" once the box has lost focus while empty. The
			// constructor reads it back as a string.
			m_theMainForm.m_drSettings[Constants.CONFIG_SETTINGS_PROXYPORT] = m_portTextBox.Text;
			// Same as the enable flag: stored from a bool, read back as a string.
			m_theMainForm.m_drSettings[Constants.CONFIG_SETTINGS_PROXYDEFAULT] = m_defaultRadioButton.Checked;
			// Saved even while their boxes are disabled, so the values come back if the custom
			// option is chosen again.
			m_theMainForm.m_drSettings[Constants.CONFIG_SETTINGS_PROXYUSERNAME] = m_usernameTextBox.Text;
			m_theMainForm.m_drSettings[Constants.CONFIG_SETTINGS_PROXYPASSWORD] = m_passwordTextBox.Text;
		}




	}
}
