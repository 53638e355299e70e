/*
 * Passive progress window: it has no handlers and no close box, so callers drive the public label
 * and bar directly and close it themselves.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BrilaVex
{
	/// <summary>
	/// A small modeless window that shows a step's text and a progress bar while a long job,
	/// such as refreshing the eBay categories, runs.
	/// </summary>
	public class ProgressForm : System.Windows.Forms.Form
	{
		public System.Windows.Forms.Label m_progressStatusLabel;
		public System.Windows.Forms.ProgressBar m_progressBar;

		public ProgressForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.m_progressStatusLabel = new System.Windows.Forms.Label();
			this.m_progressBar = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			this.m_progressStatusLabel.Location = new System.Drawing.Point(8, 8);
			this.m_progressStatusLabel.Name = "m_progressStatusLabel";
			this.m_progressStatusLabel.Size = new System.Drawing.Size(384, 32);
			this.m_progressBar.Location = new System.Drawing.Point(8, 48);
			this.m_progressBar.Name = "m_progressBar";
			this.m_progressBar.Size = new System.Drawing.Size(384, 23);
			this.ClientSize = new System.Drawing.Size(400, 80);
			this.ControlBox = false;
			this.Controls.Add(this.m_progressStatusLabel);
			this.Controls.Add(this.m_progressBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ProgressForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "BrilaVex";
			this.ResumeLayout(false);
		}
	}
}
