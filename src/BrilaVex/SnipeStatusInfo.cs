/*
 * Pairs a snipe status with elapsed seconds, which start at -1.0 until assigned.
 */
namespace BrilaVex
{
	public class SnipeStatusInfo
	{
		public SnipeStatus m_snipeStatus;
		public double m_dSnipeSecondsElapsed = -1.0;
	}
}
