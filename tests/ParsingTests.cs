/*
 * Calls the shared main form's eBaySearch directly, with no dialog, to pin down how it reads
 * money, times, item links and item pages.
 */
using System;
using System.Collections;
using Xunit;

namespace BrilaVex.Tests
{
	/// <summary>
	/// The rules eBaySearch reads eBay's pages by, through the program's own eBaySearch.
	/// </summary>
	[Collection("App")]
	public class ParsingTests
	{
		private eBaySearch m_theEbaySearch;

		public ParsingTests(AppFixture a_fixture)
		{
			m_theEbaySearch = a_fixture.m_theMainForm.m_theEbaySearch;
		}

		[Fact]
		public void MoneyReadsTheAmountAfterAnyCurrency()
		{
			Assert.Equal(1234.50m, m_theEbaySearch.GetDecimal("US $1,234.50"));
			Assert.Equal(12m, m_theEbaySearch.GetDecimal("£12.00"));
			// Text with no number reads as 0, and so does empty text. GetCurrency returns what
			// comes before the amount, or an empty string.
			Assert.Equal(0m, m_theEbaySearch.GetDecimal("Buy-It-Now"));
			Assert.Equal(0m, m_theEbaySearch.GetDecimal(""));
			Assert.Equal("AU $", m_theEbaySearch.GetCurrency("AU $3.10"));
			Assert.Equal("", m_theEbaySearch.GetCurrency(""));
		}

		[Fact]
		public void EbayTimeIsPacificStandardOrDaylight()
		{
			// 13:45 PST plus eight hours is 21:45 UTC, and 12:00:05 PDT plus seven hours is
			// 19:00:05.
			Assert.Equal(new DateTime(2026, 12, 14, 21, 45, 0), m_theEbaySearch.GetEbayTimeUTC("DEC-14-26 13:45:00 PST"));
			Assert.Equal(new DateTime(2026, 7, 4, 19, 0, 5), m_theEbaySearch.GetEbayTimeUTC("JUL-04-26 12:00:05 PDT"));
		}

		[Fact]
		public void ItemLinksAreCountedInsideTheCacheBlockOnly()
		{
			string sPage = "<p><a href=\"x?ViewItem&item=1\">a</a><!-- eBayCacheStart --><a href=\"x?ViewItem&item=22\">b</a><a href=\"x?ViewItem&item=333\">c</a>" +
				"<a href=\"x?ViewItem&item=22\">b</a><!-- eBayCacheEnd --><a href=\"x?ViewItem&item=4\">d</a>";
			// Inside the markers there are three links, with 22 counted twice; with false, all
			// five links on the page count, duplicates included.
			Assert.Equal(3, m_theEbaySearch.GetItemCount(sPage, true));
			Assert.Equal(5, m_theEbaySearch.GetItemCount(sPage, false));
			// Each ID comes once, in page order, taken from the whole page whether inside the
			// markers or not.
			Assert.Equal(new ArrayList { "1", "22", "333", "4" }, m_theEbaySearch.GetNewItemIDs(sPage));
			// With true and no markers the count is 0, whatever the text holds.
			Assert.Equal(0, m_theEbaySearch.GetItemCount("no cache markers &ITEM=5", true));
			Assert.Empty(m_theEbaySearch.GetNewItemIDs(""));
		}

		[Fact]
		public void ItemPageFieldsAndUnreadableItems()
		{
			EbayItemInfo theBuyItNow = m_theEbaySearch.GetEbayItemInfo("4500000007", false, true, false);
			Assert.True(theBuyItNow.m_bValid && theBuyItNow.m_bBuyItNowOnly);
			// Four spaces and a dash are what this Buy-It-Now-only item gets in place of a bid
			// count.
			Assert.Equal("    -", theBuyItNow.m_sBids);
			Assert.Equal("US $30.00", theBuyItNow.m_sBINPrice);
			Assert.Equal("", theBuyItNow.m_sMinBid);
			Assert.Matches("^[0-9]+ HOURS [0-9]+ MINS$", theBuyItNow.m_sTimeRemaining);

			EbayItemInfo theEnded = m_theEbaySearch.GetEbayItemInfo("4500000009", false, true, false);
			Assert.Equal("ENDED", theEnded.m_sTimeRemaining);
			Assert.Equal("", theEnded.m_sHighBidder);

			EbayItemInfo theMotors = m_theEbaySearch.GetEbayItemInfo("4500000013", false, false, false);
			Assert.Equal("        -", theMotors.m_sShipping);
			Assert.True(theMotors.m_bNoReserve);

			// An unknown item keeps its Item ID but is marked invalid and given a fixed title.
			EbayItemInfo theUnknown = m_theEbaySearch.GetEbayItemInfo("4599999999", true, true, false);
			Assert.False(theUnknown.m_bValid);
			Assert.Equal("INVALID ITEM", theUnknown.m_sTitle);
			Assert.Equal("4599999999", theUnknown.m_sItemID);
		}
	}
}
