/*
 * Dialog over a single DataRow: the constructor fills the text box from the row and titles the
 * window after it, and the OK handler is the only place the row is written.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace BrilaVex
{
	/// <summary>
	/// Edits the note of one Saved row: OK puts the text into the row's Note column, Cancel
	/// leaves the row as it was.
	/// </summary>
	public class NoteForm : System.Windows.Forms.Form
	{
		private DataRow m_dataRow;
		private System.Windows.Forms.TextBox m_noteTextBox;
		private System.Windows.Forms.Button m_OKButton;
		private System.Windows.Forms.Button m_cancelButton;

		public NoteForm(DataRow a_dataRow)
		{
			InitializeComponent();
			m_dataRow = a_dataRow;
			// ToString turns a DBNull note into an empty box.
			m_noteTextBox.Text = m_dataRow[Constants.SAVED_COLUMN_NOTE].ToString();
			this.Text = "Note - " + m_dataRow[Constants.SAVED_COLUMN_TITLE];
		}

		private void InitializeComponent()
		{
			this.m_noteTextBox = new System.Windows.Forms.TextBox();
			this.m_OKButton = new System.Windows.Forms.Button();
			this.m_cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.m_noteTextBox.Location = new System.Drawing.Point(8, 8);
			this.m_noteTextBox.Multiline = true;
			this.m_noteTextBox.Name = "m_noteTextBox";
			this.m_noteTextBox.Size = new System.Drawing.Size(384, 120);
			this.m_noteTextBox.TabIndex = 0;
			this.m_OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_OKButton.Location = new System.Drawing.Point(216, 136);
			this.m_OKButton.Name = "m_OKButton";
			this.m_OKButton.Size = new System.Drawing.Size(81, 23);
			this.m_OKButton.TabIndex = 1;
			this.m_OKButton.Text = "OK";
			this.m_OKButton.Click += new System.EventHandler(this.m_OKButton_Click);
			this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cancelButton.Location = new System.Drawing.Point(312, 136);
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.Size = new System.Drawing.Size(81, 23);
			this.m_cancelButton.TabIndex = 2;
			this.m_cancelButton.Text = "Cancel";
			this.AcceptButton = this.m_OKButton;
			this.CancelButton = this.m_cancelButton;
			this.ClientSize = new System.Drawing.Size(400, 168);
			this.Controls.Add(this.m_noteTextBox);
			this.Controls.Add(this.m_OKButton);
			this.Controls.Add(this.m_cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NoteForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}

		private void m_OKButton_Click(object sender, System.EventArgs e)
		{
			m_dataRow[Constants.SAVED_COLUMN_NOTE] = m_noteTextBox.Text;
		}
	}
}
