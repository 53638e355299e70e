/*
 * Checks the main form the fixture started: it must show nine tabs and the trial title. The title
 * is read on the form's thread.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace BrilaVex.Tests
{
	[Collection("App")]
	public class StartTests
	{
		private AppFixture m_fixture;

		public StartTests(AppFixture a_fixture)
		{
			m_fixture = a_fixture;
		}

		[Fact]
		public void StartShowsNineTabsAndTrialTitle()
		{
			MainForm theMainForm = m_fixture.m_theMainForm;
			TabControl tabControl = Ui.Field<TabControl>(theMainForm, "m_tabControlMain");
			Assert.Equal(9, tabControl.TabPages.Count);
			Assert.Equal("BrilaVex  (USA) - 30 days remaining in free trial", (string)theMainForm.Invoke(new Func<string>(() => theMainForm.Text)));
		}
	}
}
