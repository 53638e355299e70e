/*
 * Declares two int-backed enums with explicit values starting at zero: category selection modes
 * and snipe outcomes.
 */
namespace BrilaVex
{
	public enum SelectCategoryMode : int
	{
		None   = 0,
		Bids   = 1,
		GGG    = 2,
		Global = 3,
	}

	public enum SnipeStatus : int
	{
		Won            = 0,
		HighBidder     = 1,
		Outbid         = 2,
		InvalidAccount = 3,
		NotAccepted    = 4,
		NoKey          = 5,
		Ended          = 6,
	}
}
