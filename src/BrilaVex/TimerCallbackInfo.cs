/*
 * Carries an item ID and its SnipeForm together as one object.
 */
namespace BrilaVex
{
	internal class TimerCallbackInfo
	{
		public string m_sItemID;
		public SnipeForm m_theSnipeForm;
	}
}
