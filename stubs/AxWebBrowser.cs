// Stand-in for Internet Explorer's WebBrowser ActiveX control (AxSHDocVw.AxWebBrowser), a renderer.
// It keeps the navigation history and shows the current address; it fetches nothing.
using System;
using System.Collections;
using System.Windows.Forms;

namespace AxSHDocVw
{
	public class AxWebBrowser : AxHost
	{
		private ArrayList m_history = new ArrayList();
		private int m_nCurrent = -1;
		private Label m_addressLabel = new Label();

		public AxWebBrowser() : base("8856f961-340a-11d0-a96b-00c04fd705a2")
		{
			m_addressLabel.Dock = DockStyle.Fill;
			m_addressLabel.UseMnemonic = false;
			Controls.Add(m_addressLabel);
		}

		public string LocationURL
		{
			get { return (m_nCurrent < 0) ? "" : (string)m_history[m_nCurrent]; }
		}

		/// <summary>
		/// Flags, target frame, post data and headers are ignored and nothing is loaded in this
		/// stub, while the real control sends the post data and headers with its request.
		/// </summary>
		public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
		{
			m_history.RemoveRange(m_nCurrent + 1, m_history.Count - m_nCurrent - 1);
			m_history.Add(URL);
			Show(m_history.Count - 1);
		}

		public void GoBack()
		{
			if (m_nCurrent < 1)
			{
				throw new InvalidOperationException("No earlier page in the history");
			}
			Show(m_nCurrent - 1);
		}

		public void GoForward()
		{
			if (m_nCurrent + 1 >= m_history.Count)
			{
				throw new InvalidOperationException("No later page in the history");
			}
			Show(m_nCurrent + 1);
		}

		public void Refresh2(ref object Level)
		{
			Show(m_nCurrent);
		}

		public void Stop()
		{
		}

		private void Show(int a_nIndex)
		{
			m_nCurrent = a_nIndex;
			m_addressLabel.Text = LocationURL;
		}
	}
}
