/*
 * Groups what one timer needs: credentials, a data row, item info, the main form and timing
 * values.
 */
using System.Data;
using System.Windows.Forms;

namespace BrilaVex
{
	internal class TimerInfo
	{
		/// <summary>
		/// Stays -1 until a caller sets a real lead time.
		/// </summary>
		public int m_nSecondsBeforeAuctionEnd = -1;
		public bool m_bLDA = false;
		public string m_sUsername;
		public string m_sPassword;
		public DataRow m_dataRow;
		public EbayItemInfo m_theEbayItemInfo;
		public MainForm m_theMainForm;
	}
}
