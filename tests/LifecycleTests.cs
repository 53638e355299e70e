/*
 * Exercises what outlives a single action on the main form: a restart with pending snipes, a
 * country switch, the font menu, help and printing. The tests share the collection's AppFixture,
 * so each one leaves the form as the next expects: the restart test stores its new MainForm back
 * into the fixture, and the country test switches back to USA. Effects outside the form are
 * checked through files reached by relative path in the working directory, such as
 * PendingSnipes.xml, snipe.log, categories, viewer.out and printed.txt.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace BrilaVex.Tests
{
	[Collection("App")]
	public class LifecycleTests
	{
		private AppFixture m_fixture;

		public LifecycleTests(AppFixture a_fixture)
		{
			m_fixture = a_fixture;
		}

		/// <summary>
		/// Snipes set, then File > Exit and a new start: the window's place, the lists and the
		/// pending snipes come back, and the snipes fire at the end less their seconds.
		/// </summary>
		[Fact]
		public void PendingSnipesComeBackAfterARestartAndFireAtTheEnd()
		{
			MainForm theMainForm = m_fixture.m_theMainForm;
			SnipeTests.SetSnipe(theMainForm, "4500000019", "30.00", "buyer", "secret");
			SnipeTests.SetSnipe(theMainForm, "4500000020", "30.00", "buyer", "secret");
			// The third snipe gets the wrong password, so after the restart it has to come back
			// and then fail with the bad-account message.
			SnipeTests.SetSnipe(theMainForm, "4500000021", "30.00", "buyer", "wrong");
			Assert.Equal("US $30.00", SnipeTests.Cell(theMainForm, "4500000019", "Snipe Bid"));
			theMainForm.Invoke(new MethodInvoker(() => { theMainForm.Location = new Point(120, 90); theMainForm.Size = new Size(900, 650); }));
			// The location is read back after it is set, so the check after the restart compares
			// against the place the form really took and not the one asked for.
			Point place = (Point)theMainForm.Invoke(new Func<Point>(() => theMainForm.Location));

			Ui.CloseMainForm(theMainForm);
			Assert.True(File.Exists("PendingSnipes.xml"));
			// The keys are copied into an ArrayList first, so CancelSnipe can change the Hashtable
			// without breaking the loop's enumeration.
			foreach (string sItemID in new System.Collections.ArrayList(theMainForm.m_theSnipeForm.m_hashTimerInfo.Keys))
			{
				theMainForm.m_theSnipeForm.CancelSnipe(sItemID);	// the timers end with the program
			}
			// The new form goes back into the fixture, so every later test in the collection
			// drives the restarted program.
			theMainForm = m_fixture.m_theMainForm = AppFixture.StartMainForm();
			Assert.Equal(place, (Point)theMainForm.Invoke(new Func<Point>(() => theMainForm.Location)));
			Assert.Equal(new Size(900, 650), (Size)theMainForm.Invoke(new Func<Size>(() => theMainForm.Size)));
			Assert.Equal("SnipePending", SnipeTests.Cell(theMainForm, "4500000020", "SnipeInfo"));

			// The wait ends once the last snipe leaves SnipePending; the other two are checked
			// after it.
			Ui.WaitUntil(() => SnipeTests.Cell(theMainForm, "4500000021", "SnipeInfo") != "SnipePending", 480, "the snipes did not fire");
			Assert.Equal("WON", SnipeTests.Cell(theMainForm, "4500000019", "Snipe Bid"));
			Assert.Equal("Outbid", SnipeTests.Cell(theMainForm, "4500000020", "Snipe Bid"));
			Assert.Equal("Bad username/password", SnipeTests.Cell(theMainForm, "4500000021", "Snipe Bid"));
			Assert.Equal("US $15.50", SnipeTests.Cell(theMainForm, "4500000019", "High Bid"));
			string sLog = File.ReadAllText("snipe.log");
			Assert.Contains("[event=SnipeWon][itemID=4500000019][winner=BUYER]", sLog);
			Assert.Contains("[event=SnipeBidInvalidAccount][itemID=4500000021]", sLog);
		}

		[Fact]
		public void CountryChangeClearsTheListsAndFollowsTheSite()
		{
			MainForm theMainForm = m_fixture.m_theMainForm;
			MonitorTests.Import(theMainForm, "4500000001");
			theMainForm.BeginInvoke(new MethodInvoker(() => Ui.Click(theMainForm, theMainForm, "m_ukMenuItem_Click")));
			Assert.StartsWith("Changing countries will cause your monitored auctions to be deleted.", Ui.AnswerMessageBox(theMainForm, DialogResult.Yes));
			// The expected title has two spaces before (UK). The wait needs both the country field
			// and the title, so the switch has fully run before anything is checked.
			Ui.WaitUntil(() => theMainForm.m_theCountry == Country.UK && (string)theMainForm.Invoke(new Func<string>(() => theMainForm.Text)) == "BrilaVex  (UK) - 30 days remaining in free trial", 60, "the country did not change");
			Ui.WaitUntil(() => File.ReadAllText("categories").Contains("37558"), 60, "the categories were not reloaded");
			// Only the one item imported before the switch was in the list, and none may remain
			// after it.
			Assert.Equal(0, theMainForm.m_theMonitor.m_dsMonitor.Tables["Monitor"].Rows.Count);
			Assert.Equal("http://www.ebay.co.uk", Ui.Field<string>(theMainForm, "m_sHomeURL"));
			Assert.Equal("Import OK", MonitorTests.Import(theMainForm, "4500000015"));
			Assert.Equal("£42.00", SnipeTests.Cell(theMainForm, "4500000015", "High Bid"));

			// Switching back to USA restores the state the other tests assume; the text of this
			// answer is not checked.
			theMainForm.BeginInvoke(new MethodInvoker(() => Ui.Click(theMainForm, theMainForm, "m_usaMenuItem_Click")));
			Ui.AnswerMessageBox(theMainForm, DialogResult.Yes);
			Ui.WaitUntil(() => theMainForm.m_theCountry == Country.USA && File.ReadAllText("categories").Contains("6001"), 60, "the country did not change back");
		}

		[Fact]
		public void FontMenuChangesEveryGrid()
		{
			MainForm theMainForm = m_fixture.m_theMainForm;
			float dBefore = (float)theMainForm.Invoke(new Func<float>(() => theMainForm.m_dataGridSaved.Font.Size));
			Ui.Click(theMainForm, theMainForm, "m_increaseFontContextMenuItem_Click");
			// Increase adds exactly one point to the font of every grid, and decrease undoes it,
			// which is checked on a third grid.
			Assert.Equal(dBefore + 1, (float)theMainForm.Invoke(new Func<float>(() => theMainForm.m_dataGridSaved.Font.Size)));
			Assert.Equal(dBefore + 1, (float)theMainForm.Invoke(new Func<float>(() => theMainForm.m_dataGridMonitor.Font.Size)));
			Ui.Click(theMainForm, theMainForm, "m_decreaseFontContextMenuItem_Click");
			Assert.Equal(dBefore, (float)theMainForm.Invoke(new Func<float>(() => theMainForm.m_dataGridSearchResults.Font.Size)));
		}

		[Fact]
		public void HelpContentsOpensTheHelpFile()
		{
			MainForm theMainForm = m_fixture.m_theMainForm;
			string sViewer = Path.Combine(AppFixture.WorkDir, "viewer.sh");
			File.WriteAllText(sViewer, "#!/bin/sh\necho \"$@\" > \"" + AppFixture.WorkDir + "/viewer.out\"\n");
			// The file is deleted first so that one left by an earlier run cannot end the wait;
			// the script above writes its arguments into viewer.out.
			File.Delete("viewer.out");
			LicensingTests.Run("chmod", "+x " + sViewer);
			// The help handler is expected to start whatever MONO_HELP_VIEWER names; chmod +x
			// above makes the script runnable.
			Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", sViewer);
			Ui.Click(theMainForm, theMainForm, "m_helpContentsMenuItem_Click");
			Ui.WaitUntil(() => File.Exists("viewer.out") && File.ReadAllText("viewer.out").Contains("BrilaVexHelp.chm"), 30, "the help viewer did not start");
			Assert.True(File.Exists("BrilaVexHelp.chm"));
		}

		/// <summary>
		/// The table printed to the default printer (CUPS' PDF printer here): the PDF holds the
		/// grid's headers and the rows.
		/// </summary>
		[Fact]
		public void PrintTablePrintsTheTabsTable()
		{
			MainForm theMainForm = m_fixture.m_theMainForm;
			MonitorTests.Import(theMainForm, "4500000001");
			string sTimeLeft = SnipeTests.Cell(theMainForm, "4500000001", "Time Left");
			string sPDFDir = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
			Directory.CreateDirectory(sPDFDir);
			// Counting the files first lets the wait notice the new PDF even when the folder
			// already holds old ones.
			int nBefore = Directory.GetFiles(sPDFDir).Length;
			theMainForm.Invoke(new MethodInvoker(() => new PrintTable(theMainForm.m_theMonitor.m_dsMonitor.Tables["Monitor"], theMainForm).m_printDocument.Print()));
			Ui.WaitUntil(() => Directory.GetFiles(sPDFDir).Length > nBefore, 60, "nothing was printed");
			string[] files = Directory.GetFiles(sPDFDir);
			// The files are sorted by write time, oldest first, so the last entry is the newest
			// PDF.
			Array.Sort(files, (a, b) => File.GetLastWriteTime(a).CompareTo(File.GetLastWriteTime(b)));
			System.Threading.Thread.Sleep(1000);
			LicensingTests.Run("pdftotext", "\"" + files[files.Length - 1] + "\" printed.txt");
			string sText = File.ReadAllText("printed.txt");
			Assert.Contains("High Bid", sText);
			Assert.Contains("EGYPTIAN SCARAB AMULET", sText);
			// the last visible column, as far as its width takes the value ("45 MINS 10 SECS")
			Assert.Contains("Time Left", sText);
			Assert.Contains(sTimeLeft.Substring(0, 7), sText);
			Assert.DoesNotContain("SnipeInfo", sText);
		}
	}
}
