// Stand-in for eBay's web site (stubs/ebay): a small web server on 127.0.0.1 that serves the pages
// of shared/ebay-pages.md from its own data file (ebay-data.txt) and live state: time runs from its
// start, bids follow eBay's proxy rule, ended items take no bids. BrilaVex reaches it as its HTTP
// proxy; https requests arrive as CONNECT and are served over TLS with the certificate given.
// Usage: mono ebay.exe <port> <data file> [<PKCS#12 certificate> <password>]
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Web;

namespace EbayStandIn
{
	internal class Item
	{
		public string m_sID, m_sSite, m_sCategory, m_sTitle, m_sDescription, m_sSeller, m_sHighBidder, m_sShipping;
		public decimal m_dStart, m_dCurrent, m_dHighMax, m_dReserve, m_dBIN;
		public int m_nBids, m_nQuantity;
		public bool m_bBINOnly, m_bPayPal;
		public DateTime m_dtEndUTC;
		public ArrayList m_bids = new ArrayList();	// string[] { bidder, amount, time }, newest first
	}

	internal class EbayServer
	{
		private static Hashtable m_hashCategories = new Hashtable();	// number -> string[] { name, parent, motors }
		private static ArrayList m_categoryOrder = new ArrayList();
		private static Hashtable m_hashUsers = new Hashtable();
		private static ArrayList m_items = new ArrayList();
		private static Hashtable m_hashKeys = new Hashtable();		// bid key -> item id
		private static X509Certificate2 m_certificate;
		private static object m_lock = new object();

		private static void Main(string[] a_args)
		{
			int nPort = (a_args.Length > 0) ? Convert.ToInt32(a_args[0]) : 8080;
			LoadData((a_args.Length > 1) ? a_args[1] : "ebay-data.txt");
			if (a_args.Length > 3)
			{
				m_certificate = new X509Certificate2(a_args[2], a_args[3]);
			}
			TcpListener listener = new TcpListener(IPAddress.Loopback, nPort);
			listener.Start();
			Console.WriteLine("eBay stand-in listening on 127.0.0.1:" + nPort);
			for (; ; )
			{
				TcpClient client = listener.AcceptTcpClient();
				new Thread(delegate() { Serve(client); }).Start();
			}
		}

		private static void LoadData(string a_sFile)
		{
			DateTime dtStart = DateTime.UtcNow;
			foreach (string sLine in File.ReadAllLines(a_sFile))
			{
				string[] f = sLine.Split('|');
				if (f[0] == "C")
				{
					m_hashCategories[f[1]] = new string[] { f[2], f[3], f[4] };
					m_categoryOrder.Add(f[1]);
				}
				else if (f[0] == "U")
				{
					m_hashUsers[f[1]] = f[2];
				}
				else if (f[0] == "I")
				{
					Item item = new Item();
					item.m_sID = f[1]; item.m_sSite = f[2]; item.m_sCategory = f[3]; item.m_sTitle = f[4];
					item.m_sDescription = f[5]; item.m_sSeller = f[6]; item.m_dStart = Money(f[7]); item.m_dCurrent = Money(f[8]);
					item.m_nBids = Convert.ToInt32(f[9]); item.m_sHighBidder = f[10]; item.m_dHighMax = Money(f[11]);
					item.m_nQuantity = Convert.ToInt32(f[12]); item.m_dReserve = Money(f[13]); item.m_dBIN = Money(f[14]);
					item.m_bBINOnly = f[15] == "1"; item.m_sShipping = f[16]; item.m_bPayPal = f[17] == "1";
					item.m_dtEndUTC = dtStart.AddMinutes(double.Parse(f[18], CultureInfo.InvariantCulture));
					for (int i = 0; i < item.m_nBids; i++)
					{
						item.m_bids.Add(new string[] { item.m_sHighBidder, Format(item.m_sSite, item.m_dCurrent), EbayTime(dtStart.AddMinutes(-i - 1)) });
					}
					m_items.Add(item);
				}
			}
		}

		private static decimal Money(string a_s)
		{
			return (a_s.Length == 0) ? 0 : decimal.Parse(a_s, CultureInfo.InvariantCulture);
		}

		private static void Serve(TcpClient a_client)
		{
			try
			{
				Stream stream = a_client.GetStream();
				string[] request = ReadRequest(stream);
				string sTarget = request[1];
				if (request[0] == "CONNECT")
				{
					// This stub answers a CONNECT itself and reads one request inside the TLS
					// tunnel, whereas a real proxy relays the tunnel's bytes to the named host.
					string sHost = sTarget.Split(':')[0];
					byte[] established = Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n");
					stream.Write(established, 0, established.Length);
					SslStream ssl = new SslStream(stream);
					ssl.AuthenticateAsServer(m_certificate, false, System.Security.Authentication.SslProtocols.Tls12, false);
					stream = ssl;
					request = ReadRequest(stream);
					sTarget = "https://" + sHost + request[1];
				}
				Uri uri = new Uri(sTarget);
				string sPage;
				lock (m_lock)
				{
					sPage = Route(uri.Host.ToLowerInvariant(), uri.AbsolutePath.ToLowerInvariant(), uri.Query.TrimStart('?'));
				}
				byte[] body = Encoding.UTF8.GetBytes(sPage ?? "<html><body>Not found</body></html>");
				string sHead = ((sPage == null) ? "HTTP/1.1 404 Not Found" : "HTTP/1.1 200 OK") +
					"\r\nContent-Type: text/html; charset=utf-8\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\nProxy-Connection: close\r\n\r\n";
				byte[] head = Encoding.ASCII.GetBytes(sHead);
				stream.Write(head, 0, head.Length);
				stream.Write(body, 0, body.Length);
				stream.Flush();
				stream.Close();
			}
			catch (Exception ex)
			{
				Console.WriteLine("request failed: " + ex.Message);
			}
			a_client.Close();
		}

		/// <summary>
		/// The request line's method and target; the headers are read and passed over.
		/// </summary>
		private static string[] ReadRequest(Stream a_stream)
		{
			// Only the request line and headers are read. A body is never read here, so form
			// fields count only in the query string, while a real HTTP server reads a body of the
			// length its headers give.
			ArrayList lines = new ArrayList();
			StringBuilder sbLine = new StringBuilder();
			int c;
			while ((c = a_stream.ReadByte()) >= 0)
			{
				if (c == '\n')
				{
					string sLine = sbLine.ToString().TrimEnd('\r');
					if (sLine.Length == 0)
					{
						break;
					}
					lines.Add(sLine);
					sbLine.Length = 0;
				}
				else
				{
					sbLine.Append((char)c);
				}
			}
			return ((string)lines[0]).Split(' ');
		}

		private static string SiteOf(string a_sHost)
		{
			if (a_sHost.EndsWith("ebaymotors.com") || a_sHost.EndsWith("ebay.com")) return "US";
			if (a_sHost.EndsWith("ebay.ca")) return "CA";
			if (a_sHost.EndsWith("ebay.co.uk")) return "UK";
			if (a_sHost.EndsWith("ebay.com.au")) return "AU";
			return null;
		}

		private static string Extension(string a_sSite)
		{
			switch (a_sSite)
			{
				case "CA": return "ca";
				case "UK": return "co.uk";
				case "AU": return "com.au";
				default: return "com";
			}
		}

		private static string Route(string a_sHost, string a_sPath, string a_sQuery)
		{
			System.Collections.Specialized.NameValueCollection a_query = HttpUtility.ParseQueryString(a_sQuery);
			string sRaw = a_sQuery.ToLowerInvariant();
			string sSite = SiteOf(a_sHost);
			string sCommand = (a_query["MfcISAPICommand"] ?? "").ToLowerInvariant();
			if (sSite == null)
			{
				return null;
			}
			if (a_sPath.StartsWith("/ebaymotors/"))
			{
				a_sPath = a_sPath.Substring(11);
			}
			if (a_sHost.StartsWith("listings.ebaymotors.") && a_sPath == "/aw/plistings/list/categories.html")
			{
				return CategoryPage("6000");
			}
			if (a_sHost.StartsWith("listings.") && a_sPath == "/aw/plistings/list/categories.html")
			{
				return CategoryList();
			}
			if (a_sHost.StartsWith("listings.") && a_sPath.StartsWith("/aw/plistings/list/category") && a_sPath.EndsWith("/index.html"))
			{
				return CategoryPage(a_sPath.Substring(27, a_sPath.Length - 38));
			}
			if (a_sHost.StartsWith("listings.") && a_sPath.StartsWith("/pool2/plistings/going/all/category"))
			{
				string[] parts = a_sPath.Substring(35).Replace(".html", "").Split(new string[] { "/page" }, StringSplitOptions.None);
				return GoingPage(sSite, a_sHost.StartsWith("listings.ebaymotors."), parts[0], Convert.ToInt32(parts[1]));
			}
			if (a_sPath == "/search/search.dll")
			{
				return SearchPage(sSite, a_sHost.StartsWith("search-completed."), a_sHost.StartsWith("search-desc.") || a_query["srchdesc"] == "y", a_query);
			}
			if (a_sPath == "/ws/ebayisapi.dll" && sRaw.StartsWith("viewitem"))
			{
				return ItemPage(sSite, a_query["item"]);
			}
			if (a_sPath == "/aw-cgi/ebayisapi.dll" && sRaw.StartsWith("viewbids"))
			{
				return BidHistory(sSite, a_query["item"]);
			}
			if (a_sPath == "/aw-cgi/ebayisapi.dll" && sCommand == "makebid")
			{
				return MakeBid(sSite, a_query["item"], a_query["maxbid"]);
			}
			if (a_sPath == "/aw-cgi/ebayisapi.dll" && sCommand == "acceptbid")
			{
				return AcceptBid(sSite, a_query);
			}
			if (a_sPath == "/aw-cgi/ebayisapi.dll" && sCommand == "signinwelcome")
			{
				return IsUser(a_query["userid"], a_query["pass"]) ? Page("Welcome back, " + a_query["userid"] + "\n<!-- CookieErrorInfo -->") : Page("Sign in failed: your User ID or password is invalid.");
			}
			return null;
		}

		private static string Page(string a_sBody)
		{
			return "<html><head><title>eBay</title></head><body>\n" + a_sBody + "\n</body></html>\n";
		}

		private static bool IsUser(string a_sUser, string a_sPassword)
		{
			string sKnown = (a_sUser == null) ? null : (string)m_hashUsers[a_sUser.ToLowerInvariant()];
			return sKnown != null && sKnown == a_sPassword;
		}

		private static string Format(string a_sSite, decimal a_dAmount)
		{
			string sPrefix = (a_sSite == "CA") ? "C $" : (a_sSite == "UK") ? "£" : (a_sSite == "AU") ? "AU $" : "US $";
			return sPrefix + a_dAmount.ToString("#,##0.00", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// eBay time, Pacific: PDT from the second Sunday of March to the first Sunday of November.
		/// </summary>
		private static string EbayTime(DateTime a_dtUTC)
		{
			DateTime dtPST = a_dtUTC.AddHours(-8);
			DateTime dtMarch = new DateTime(dtPST.Year, 3, 8).AddHours(2);
			dtMarch = dtMarch.AddDays((7 - (int)dtMarch.DayOfWeek) % 7);
			DateTime dtNovember = new DateTime(dtPST.Year, 11, 1).AddHours(1);
			dtNovember = dtNovember.AddDays((7 - (int)dtNovember.DayOfWeek) % 7);
			bool bDaylight = dtPST >= dtMarch && dtPST < dtNovember;
			return (bDaylight ? dtPST.AddHours(1) : dtPST).ToString("MMM-dd-yy HH:mm:ss", CultureInfo.InvariantCulture) + (bDaylight ? " PDT" : " PST");
		}

		private static string TimeLeft(Item a_item)
		{
			TimeSpan ts = a_item.m_dtEndUTC - DateTime.UtcNow;
			if (ts.Ticks <= 0) return "Ended";
			if (ts.TotalDays >= 1) return ts.Days + " days " + ts.Hours + " hours";
			if (ts.TotalHours >= 1) return ts.Hours + " hours " + ts.Minutes + " mins";
			return ts.Minutes + " mins " + ts.Seconds + " secs";
		}

		private static bool Ended(Item a_item)
		{
			return DateTime.UtcNow >= a_item.m_dtEndUTC;
		}

		private static decimal Increment(decimal a_dPrice)
		{
			decimal[] limits = { 1m, 5m, 25m, 100m, 250m, 500m, 1000m, 2500m, 5000m };
			decimal[] steps = { 0.05m, 0.25m, 0.50m, 1m, 2.50m, 5m, 10m, 25m, 50m };
			for (int i = 0; i < limits.Length; i++)
			{
				if (a_dPrice < limits[i]) return steps[i];
			}
			return 100m;
		}

		private static decimal MinimumBid(Item a_item)
		{
			return (a_item.m_nBids == 0) ? a_item.m_dStart : a_item.m_dCurrent + Increment(a_item.m_dCurrent);
		}

		private static Item FindItem(string a_sSite, string a_sID)
		{
			foreach (Item item in m_items)
			{
				if (item.m_sID == a_sID && item.m_sSite == a_sSite) return item;
			}
			return null;
		}

		/// <summary>
		/// True when the category is a_sAncestor or lies below it.
		/// </summary>
		private static bool IsIn(string a_sCategory, string a_sAncestor)
		{
			while (a_sCategory != null && m_hashCategories.ContainsKey(a_sCategory))
			{
				if (a_sCategory == a_sAncestor) return true;
				a_sCategory = ((string[])m_hashCategories[a_sCategory])[1];
			}
			return false;
		}

		private static string CategoryList()
		{
			StringBuilder sb = new StringBuilder("<html><body><a name=\"r0#_top\"></a>All categories\n");
			foreach (string sNumber in m_categoryOrder)
			{
				string[] category = (string[])m_hashCategories[sNumber];
				if (category[1] == "Top" && category[2] == "0")
				{
					sb.Append("<a href=\"/aw/plistings/list/category" + sNumber + "/index.html?from=R1\">" + category[0] + "</a><br>\n");
				}
			}
			return sb.Append("</body></html>\n").ToString();
		}

		private static string CategoryPage(string a_sNumber)
		{
			string[] top = (string[])m_hashCategories[a_sNumber];
			if (top == null) return null;
			StringBuilder sb = new StringBuilder("<html><body><table><tr><td>\n<b>" + top[0] + " (#" + a_sNumber + ")</b>\n");
			AppendChildren(sb, a_sNumber);
			return sb.Append("</td></tr>\n</table>\n</body></html>\n").ToString();
		}

		private static void AppendChildren(StringBuilder a_sb, string a_sParent)
		{
			a_sb.Append("<ul>\n");
			foreach (string sNumber in m_categoryOrder)
			{
				string[] category = (string[])m_hashCategories[sNumber];
				if (category[1] == a_sParent)
				{
					a_sb.Append("<li><a href=\"/aw/plistings/list/category" + sNumber + "/index.html\">" + category[0] + " (#" + sNumber + ")</a>\n");
					if (HasChildren(sNumber))
					{
						AppendChildren(a_sb, sNumber);
					}
				}
			}
			a_sb.Append("</ul>\n");
		}

		private static bool HasChildren(string a_sNumber)
		{
			foreach (string[] category in m_hashCategories.Values)
			{
				if (category[1] == a_sNumber) return true;
			}
			return false;
		}

		private static string ResultRow(Item a_item)
		{
			return "<tr><td><a href=\"http://cgi.ebay." + Extension(a_item.m_sSite) + "/ws/eBayISAPI.dll?ViewItem&item=" + a_item.m_sID + "\">" +
				a_item.m_sTitle + "</a></td><td><b>" + Format(a_item.m_sSite, a_item.m_dCurrent) + "</b></td><td>" + a_item.m_nBids +
				"</td><td>" + TimeLeft(a_item) + "</td></tr>\n";
		}

		private static ArrayList SortByEnd(ArrayList a_items)
		{
			a_items.Sort(new EndComparer());
			return a_items;
		}

		private class EndComparer : IComparer
		{
			public int Compare(object a_item1, object a_item2)
			{
				return ((Item)a_item1).m_dtEndUTC.CompareTo(((Item)a_item2).m_dtEndUTC);
			}
		}

		private static string GoingPage(string a_sSite, bool a_bMotors, string a_sCategory, int a_nPage)
		{
			ArrayList found = new ArrayList();
			foreach (Item item in m_items)
			{
				if (item.m_sSite == a_sSite && !Ended(item) && IsIn(item.m_sCategory, a_sCategory))
				{
					found.Add(item);
				}
			}
			SortByEnd(found);
			int nPages = Math.Max(1, (found.Count + 49) / 50);
			string sWithin = a_bMotors ? "" : (a_sSite == "CA") ? " within eBay Canada" : (a_sSite == "UK") ? " within eBay United Kingdom" : (a_sSite == "AU") ? " within eBay Australia" : "";
			StringBuilder sb = new StringBuilder("<html><body>\nGoing, going, gone: Page <b>" + a_nPage + "</b> of <b>" + nPages + "</b>\n");
			sb.Append("<p>Listings ending soonest first</p>\n<b>" + found.Count + "</b> items found" + sWithin + "\n<table>\n");
			for (int i = (a_nPage - 1) * 50; i < found.Count && i < a_nPage * 50; i++)
			{
				sb.Append(ResultRow((Item)found[i]));
			}
			return sb.Append("</table>\n</body></html>\n").ToString();
		}

		private static bool Matches(string a_sText, string a_sQuery, string a_sOption)
		{
			string sText = " " + a_sText.ToLowerInvariant() + " ";
			string sQuery = a_sQuery.ToLowerInvariant().Trim();
			if (sQuery.Length == 0) return true;
			if (a_sOption == "3") return sText.Contains(sQuery);
			string[] words = sQuery.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			int nFound = 0;
			foreach (string sWord in words)
			{
				if (sText.Contains(" " + sWord + " ")) nFound++;
			}
			return (a_sOption == "2") ? nFound > 0 : nFound == words.Length;
		}

		private static string SearchPage(string a_sSite, bool a_bCompleted, bool a_bDescription, System.Collections.Specialized.NameValueCollection a_query)
		{
			string sQuery = a_query["query"] ?? a_query["query2"] ?? "";
			string sOption = a_query["search_option"] ?? "1";
			string sCategory = a_query["category0"] ?? "";
			string sMin = a_query["minPrice"] ?? "", sMax = a_query["maxPrice"] ?? "";
			ArrayList found = new ArrayList();
			foreach (Item item in m_items)
			{
				string sText = item.m_sTitle + (a_bDescription ? " " + item.m_sDescription : "");
				if (item.m_sSite == a_sSite && Ended(item) == a_bCompleted && Matches(sText, sQuery, sOption) &&
					(sCategory.Length == 0 || IsIn(item.m_sCategory, sCategory)) &&
					(sMin.Length == 0 || item.m_dCurrent >= Money(sMin)) && (sMax.Length == 0 || item.m_dCurrent <= Money(sMax)) &&
					(a_query["pt"] != "2" || item.m_bPayPal))
				{
					found.Add(item);
				}
			}
			SortByEnd(found);
			if ((a_query["SortProperty"] ?? "") == "MetaNewSort")
			{
				found.Reverse();
			}
			StringBuilder sb = new StringBuilder("<html><body>\n<p>" + found.Count + " items found for " + HttpUtility.HtmlEncode(sQuery) + "</p>\n<table>\n<!-- eBayCacheStart -->\n");
			foreach (Item item in found)
			{
				sb.Append(ResultRow(item));
			}
			return sb.Append("<!-- eBayCacheEnd -->\n</table>\n</body></html>\n").ToString();
		}

		private static string ItemPage(string a_sSite, string a_sID)
		{
			Item item = FindItem(a_sSite, a_sID);
			if (item == null)
			{
				return Page("<h1>Invalid Item</h1>");
			}
			bool bEnded = Ended(item);
			string sName = ((string[])m_hashCategories[item.m_sCategory])[0];
			StringBuilder sb = new StringBuilder("<h1>" + item.m_sTitle + "</h1>\n<table>\n");
			sb.Append("<tr><td>Item number:</td><td>" + item.m_sID + "</td></tr>\n");
			sb.Append("<tr><td>Category:</td><td><a href=\"/aw/plistings/list/category" + item.m_sCategory + "/index.html\">" + sName + "</a> (#" + item.m_sCategory + ")</td></tr>\n");
			sb.Append("<tr><td>" + ((item.m_nBids > 0) ? "Current bid:" : "Starting bid:") + "</td><td><b>" + Format(item.m_sSite, item.m_dCurrent) + "</b></td></tr>\n");
			if (item.m_dBIN > 0)
			{
				sb.Append("<tr><td>Buy It Now price:</td><td><b>" + Format(item.m_sSite, item.m_dBIN) + "</b></td></tr>\n");
			}
			sb.Append("<tr><td>Quantity:</td><td>" + item.m_nQuantity + "</td></tr>\n");
			if (!item.m_bBINOnly)
			{
				sb.Append("<tr><td># of bids:</td><td>" + item.m_nBids + "</td></tr>\n");
			}
			sb.Append("<tr><td>Time left:</td><td><b>" + TimeLeft(item) + "</b></td></tr>\n");
			sb.Append("<tr><td>Ends:</td><td>" + EbayTime(item.m_dtEndUTC) + "</td></tr>\n");
			if (item.m_nBids > 0)
			{
				sb.Append("<tr><td>" + (bEnded ? "Winning bidder:" : "High bidder:") + "</td><td><a href=\"/ws/eBayISAPI.dll?ViewFeedback\">" + item.m_sHighBidder + "</a></td></tr>\n");
			}
			sb.Append("<tr><td>Reserve:</td><td>" + ((item.m_dReserve == 0) ? "No reserve" : (item.m_dCurrent >= item.m_dReserve) ? "Reserve met" : "Reserve not met") + "</td></tr>\n");
			if (!bEnded && !item.m_bBINOnly)
			{
				sb.Append("<tr><td>Minimum bid:</td><td>" + Format(item.m_sSite, MinimumBid(item)) + "</td></tr>\n");
			}
			if (item.m_sShipping.Length > 0)
			{
				sb.Append("<tr><td>Shipping:</td><td>" + Format(item.m_sSite, Money(item.m_sShipping)) + "</td></tr>\n");
			}
			sb.Append("<tr><td>Payment:</td><td>" + (item.m_bPayPal ? "PayPal" : "Money order") + "</td></tr>\n</table>\n<p>" + item.m_sDescription + "</p>");
			return Page(sb.ToString());
		}

		private static string BidHistory(string a_sSite, string a_sID)
		{
			Item item = FindItem(a_sSite, a_sID);
			if (item == null) return null;
			StringBuilder sb = new StringBuilder("<h2>Bid history</h2>\n<table>\n");
			foreach (string[] bid in item.m_bids)
			{
				sb.Append("<tr><td><a href=\"/ws/eBayISAPI.dll?ViewFeedback\">" + bid[0] + "</a></td><td>" + bid[1] + "</td><td><!--** DISPLAY TIME OF BID IF IT IS PROVIDED **-->" + bid[2] + "</td></tr>\n");
			}
			return Page(sb.Append("</table>").ToString());
		}

		/// <summary>
		/// The answer to a bid that cannot be taken, or null when it can.
		/// </summary>
		private static string Refusal(Item a_item, decimal a_dBid)
		{
			if (a_item == null) return Page("<h1>Invalid Item</h1>");
			if (Ended(a_item) || a_item.m_bBINOnly) return Page("Bidding is closed: <b>Auction ended</b>");
			if (a_dBid < MinimumBid(a_item)) return Page("<p>The following must be corrected: your bid must be at least " + Format(a_item.m_sSite, MinimumBid(a_item)) + "</p>");
			return null;
		}

		private static string MakeBid(string a_sSite, string a_sID, string a_sMaxBid)
		{
			Item item = FindItem(a_sSite, a_sID);
			decimal dBid = Money(a_sMaxBid ?? "0");
			string sRefusal = Refusal(item, dBid);
			if (sRefusal != null) return sRefusal;
			string sKey = Guid.NewGuid().ToString("N");
			m_hashKeys[sKey] = item.m_sID;
			return Page("Review and confirm your bid of " + Format(item.m_sSite, dBid) + " on " + item.m_sTitle + "\n<form><input type=hidden name=\"key\" value=\"" + sKey + "\"></form>");
		}

		private static string AcceptBid(string a_sSite, System.Collections.Specialized.NameValueCollection a_query)
		{
			string sUser = a_query["userid"];
			if (!IsUser(sUser, a_query["pass"]))
			{
				return Page("Your User ID or password invalid. Please try again.");
			}
			Item item = FindItem(a_sSite, a_query["item"]);
			decimal dBid = Money(a_query["maxbid"] ?? "0");
			string sKey = a_query["key"] ?? "";
			if (item == null || (string)m_hashKeys[sKey] != item.m_sID)
			{
				return Refusal(item, dBid) ?? Page("Your bid could not be confirmed.");
			}
			string sRefusal = Refusal(item, dBid);
			if (sRefusal != null) return sRefusal;
			m_hashKeys.Remove(sKey);
			sUser = sUser.ToLowerInvariant();
			if (item.m_nBids == 0)
			{
				item.m_sHighBidder = sUser; item.m_dHighMax = dBid; item.m_dCurrent = item.m_dStart;
			}
			else if (sUser == item.m_sHighBidder)
			{
				item.m_dHighMax = Math.Max(item.m_dHighMax, dBid);
			}
			else if (dBid > item.m_dHighMax)
			{
				item.m_dCurrent = Math.Min(item.m_dHighMax + Increment(item.m_dHighMax), dBid);
				item.m_sHighBidder = sUser; item.m_dHighMax = dBid;
			}
			else
			{
				item.m_dCurrent = Math.Min(dBid + Increment(dBid), item.m_dHighMax);
			}
			item.m_nBids++;
			// eBay shows whole seconds; the bid is recorded at the second it completes in
			DateTime dtNow = DateTime.UtcNow;
			item.m_bids.Insert(0, new string[] { sUser, Format(item.m_sSite, dBid), EbayTime(dtNow.AddTicks(TimeSpan.TicksPerSecond - dtNow.Ticks % TimeSpan.TicksPerSecond)) });
			return Page("Bid confirmed for " + item.m_sTitle + "\n<table><tr><td>High bidder: <a href=\"/ws/eBayISAPI.dll?ViewFeedback\">" + item.m_sHighBidder +
				"</a></td></tr>\n<tr><td>Current bid: <b>" + Format(item.m_sSite, item.m_dCurrent) + "</b></td></tr></table>");
		}
	}
}
