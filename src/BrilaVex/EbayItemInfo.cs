using System;

namespace BrilaVex
{
	/// <summary>
	/// What one eBay item page says about an item, as read by eBaySearch.GetEbayItemInfo.
	/// Strings start empty and flags false, so callers may test any field of an invalid item.
	/// </summary>
	public class EbayItemInfo
	{
		public bool m_bValid = false;
		public string m_sItemID = "";
		public string m_sCategory = "";
		public string m_sTitle = "";
		public string m_sHighBid = "";
		public string m_sBids = "";
		public string m_sShipping = "";
		public string m_sTimeRemaining = "";
		public bool m_bNoReserve = false;
		public string m_sBINPrice = "";
		public string m_sFairMarket = Constants.NO_FAIRMARKET;
		public string m_sPercentBelowFairMarket = Constants.NO_PERCENT;
		public string m_sMinBid = "";
		public string m_sHighBidder = "";
		public DateTime m_dtEndTimeUTC = DateTime.MinValue;
		public bool m_bDutch = false;
		public bool m_bBuyItNowOnly = false;
		public string m_sSnipeInfo = Constants.SNIPE_NONE;
		public string m_sSnipeBid = Constants.SNIPE_NONE;
	}
}
