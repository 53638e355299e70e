using System;
using System.Windows.Forms;

namespace BrilaVex
{
	/// <summary>
	/// This is the main form for the eBay Monitor/Sniper program.
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
		private void m_axSafeSerial_OnTimeExpired(object sender, System.EventArgs e)
		{
			try
			{ 
				// The registration form is shown modally, so the expired handler waits here until
				// the user closes it.
				RegisterForm theRegisterForm = new RegisterForm(this, m_axSafeSerial);
				theRegisterForm.ShowDialog();
				// Cancelling the registration dialog ends the whole process at once, without
				// normal form shutdown.
				if(theRegisterForm.DialogResult == DialogResult.Cancel)
					Environment.Exit(0);
			}
			catch (Exception exception)
			{
				ExceptionLog("[Class=MainForm][Method=m_axSafeSerial_OnTimeExpired][ExceptionMessage=" + exception.Message + "]");
			}
		}

		private void m_axSafeSerial_OnTerminate(object sender, System.EventArgs e)
		{
			try
			{ 
				// Error codes 10 to 12 mean an invalid registration number, 0 lets the program
				// continue, and any other code ends the program with the code shown.
				switch(m_axSafeSerial.LastSSError)
				{
					case 10:
					case 11:
					case 12:
						MessageBox.Show("Invalid Registration Number!\nDid you type it correctly?\nBrilaVex is terminating.", "BrilaVex", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						Environment.Exit(0);
						break;
					case 0:
						break;
					default:
						MessageBox.Show("Fatal Error #"+m_axSafeSerial.LastSSError+" During Registration\nBrilaVex is terminating.", "BrilaVex", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						Environment.Exit(0);
						break;
				}
			}
			catch (Exception exception)
			{
				ExceptionLog("[Class=MainForm][Method=m_axSafeSerial_OnTerminate][ExceptionMessage=" + exception.Message + "]");
			}
		}
	}
}
