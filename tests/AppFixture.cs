/*
 * Brings up the whole program for xUnit tests that share one instance. The constructor clears the
 * program's data files from the test output directory and starts the eBay server script on a free
 * loopback port. It waits until that port accepts connections, rewrites Config.xml so the
 * program's proxy points there, and only then starts MainForm on its own STA thread. Ui drives
 * that form from the test thread by reflection, sending every call through Control.Invoke or
 * BeginInvoke so handlers run on the UI thread, and polls Application.OpenForms to find and answer
 * the dialogs they open.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace BrilaVex.Tests
{
	/// <summary>
	/// Starts the eBay stand-in and the program the way a user does: the program's files in the
	/// working directory, its proxy set to the stand-in, MainForm running its own message loop.
	/// </summary>
	public class AppFixture : IDisposable
	{
		/// <summary>
		/// Four levels up from the folder holding the test assembly; the server script and the
		/// template Config.xml are read from there.
		/// </summary>
		public static readonly string RepoDir = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(new Uri(typeof(AppFixture).Assembly.CodeBase).LocalPath), "../../../.."));
		public static readonly string WorkDir = Path.GetDirectoryName(new Uri(typeof(AppFixture).Assembly.CodeBase).LocalPath);
		public MainForm m_theMainForm;
		public int m_nPort;
		private Process m_ebayProcess;

		public AppFixture()
		{
			// The program reads and writes these files relative to the current directory, so
			// deleting them makes each run start with no lists, snipes or logs. File.Delete does
			// nothing when a file is missing.
			Directory.SetCurrentDirectory(WorkDir);
			foreach (string sFile in new string[] { "MonitorList.xml", "SavedList.xml", "SearchCriteria.xml", "PendingSnipes.xml", "categories", "sase.dat", "snipe.log", "exception.log" })
			{
				File.Delete(sFile);
			}
			// Chosen before the server starts, because the same number goes to the script, into
			// Config.xml and into the pkill pattern in Dispose.
			m_nPort = FreePort();
			// The script path is quoted inside bash -c and the port is its only argument; both
			// output streams go to ebay.log in the working directory.
			m_ebayProcess = Process.Start(new ProcessStartInfo("bash", "-c '\"" + Path.Combine(RepoDir, "stubs/ebay/start.sh") + "\" " + m_nPort + " > ebay.log 2>&1'") { UseShellExecute = false });
			// Neither the config nor the form may be set up until the server answers on the port.
			WaitForPort(m_nPort);
			WriteConfig();
			m_theMainForm = StartMainForm();
		}

		public void WriteConfig()
		{
			DataSet dsConfig = new DataSet();
			dsConfig.ReadXml(Path.Combine(RepoDir, "Config.xml"));
			DataRow drSettings = dsConfig.Tables[0].Rows[0];
			drSettings["SettingsProxyEnable"] = "True";
			drSettings["SettingsProxyServer"] = "127.0.0.1";
			drSettings["SettingsProxyPort"] = m_nPort.ToString();
			dsConfig.WriteXml("Config.xml");
		}

		public static MainForm StartMainForm()
		{
			MainForm theMainForm = null;
			ManualResetEvent ready = new ManualResetEvent(false);
			// The form is created on the thread that runs its message loop. The event is set on
			// the first Application.Idle, once the loop has emptied its queue, and the test thread
			// waits up to 60 seconds for it before reading the captured theMainForm.
			Thread uiThread = new Thread(delegate()
			{
				theMainForm = new MainForm();
				Application.Idle += delegate { ready.Set(); };
				Application.Run(theMainForm);
			});
			uiThread.SetApartmentState(ApartmentState.STA);
			uiThread.Start();
			Assert.True(ready.WaitOne(60000), "the main window did not open");
			return theMainForm;
		}

		private static int FreePort()
		{
			// Port 0 lets the system pick an unused loopback port; the listener stops at once so
			// the script can bind that port.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int nPort = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return nPort;
		}

		private static void WaitForPort(int a_nPort)
		{
			// Up to 600 connection attempts 200 ms apart, so about two minutes before the
			// TimeoutException.
			for (int i = 0; i < 600; i++)
			{
				try
				{
					new TcpClient("127.0.0.1", a_nPort).Close();
					return;
				}
				catch (SocketException)
				{
					Thread.Sleep(200);
				}
			}
			throw new TimeoutException("the eBay stand-in did not start");
		}

		public void Dispose()
		{
			// Closes the main window first, then ends the process whose command line contains
			// ebay.exe followed by this port, waiting for pkill to finish.
			Ui.CloseMainForm(m_theMainForm);
			Process.Start(new ProcessStartInfo("pkill", "-f \"ebay.exe " + m_nPort + "\"") { UseShellExecute = false }).WaitForExit();
		}
	}

	/// <summary>
	/// Test classes marked [Collection("App")] share one AppFixture, so the program starts once for
	/// all of them and those classes do not run in parallel.
	/// </summary>
	[CollectionDefinition("App")]
	public class AppCollection : ICollectionFixture<AppFixture>
	{
	}

	/// <summary>
	/// Runs the program's own handlers on its UI thread, and answers the dialogs they open.
	/// </summary>
	public static class Ui
	{
		public static object Call(Control a_control, object a_target, string a_sMethod, params object[] a_args)
		{
			// Looks up an instance method of any visibility on the runtime type, so the name must
			// not be overloaded. The call runs on a_control's UI thread and blocks until it
			// returns.
			MethodInfo method = a_target.GetType().GetMethod(a_sMethod, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return a_control.Invoke(new Func<object>(delegate { return method.Invoke(a_target, a_args); }));
		}

		public static object Click(Control a_control, object a_target, string a_sHandler)
		{
			// null as sender and EventArgs.Empty match the usual event-handler signature.
			return Call(a_control, a_target, a_sHandler, null, EventArgs.Empty);
		}

		public static T Field<T>(object a_target, string a_sName)
		{
			return (T)a_target.GetType().GetField(a_sName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(a_target);
		}

		/// <summary>
		/// Starts a handler that opens a modal form, and returns that form once it shows.
		/// </summary>
		public static T Open<T>(Control a_control, object a_target, string a_sHandler) where T : Form
		{
			MethodInfo method = a_target.GetType().GetMethod(a_sHandler, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			// BeginInvoke rather than Invoke, because the handler stays inside ShowDialog until
			// the form closes and an Invoke would not return.
			a_control.BeginInvoke(new MethodInvoker(delegate { method.Invoke(a_target, new object[] { null, EventArgs.Empty }); }));
			return WaitForForm<T>(a_control);
		}

		public static T WaitForForm<T>(Control a_control) where T : Form
		{
			// Polls every 100 ms, up to 600 times, about a minute, for the first visible form of
			// type T, searching on the UI thread.
			for (int i = 0; i < 600; i++)
			{
				T form = (T)a_control.Invoke(new Func<Form>(delegate
				{
					foreach (Form open in Application.OpenForms)
					{
						if (open is T && open.Visible) return open;
					}
					return null;
				}));
				if (form != null) return form;
				Thread.Sleep(100);
			}
			throw new TimeoutException("no " + typeof(T).Name + " opened");
		}

		/// <summary>
		/// Waits for the next message box, closes it with the answer given, and returns its text.
		/// </summary>
		public static string AnswerMessageBox(Control a_control, DialogResult a_answer)
		{
			// Message boxes are found by the runtime type name MessageBoxForm. Their text comes
			// from the private msgbox_text field when it exists, otherwise from the window title,
			// and setting DialogResult ends the modal loop with the chosen answer.
			Form box = WaitForForm<Form>(a_control, "MessageBoxForm");
			string sText = (string)a_control.Invoke(new Func<string>(delegate
			{
				FieldInfo field = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
				string s = (field == null) ? box.Text : (string)field.GetValue(box);
				box.DialogResult = a_answer;
				return s;
			}));
			return sText;
		}

		private static Form WaitForForm<T>(Control a_control, string a_sTypeName)
		{
			for (int i = 0; i < 600; i++)
			{
				// Same polling as the public WaitForForm, but matches on the type's name.
				Form form = (Form)a_control.Invoke(new Func<Form>(delegate
				{
					foreach (Form open in Application.OpenForms)
					{
						if (open.GetType().Name == a_sTypeName && open.Visible) return open;
					}
					return null;
				}));
				if (form != null) return form;
				Thread.Sleep(100);
			}
			throw new TimeoutException("no message box opened");
		}

		/// <summary>
		/// Ends a modal form with the result given and waits until it has gone.
		/// </summary>
		public static void CloseDialog(Control a_control, Form a_form, DialogResult a_result)
		{
			a_control.Invoke(new MethodInvoker(() => a_form.DialogResult = a_result));
			// Allows 30 seconds for the modal loop to end and hide the form.
			WaitUntil(() => !(bool)a_control.Invoke(new Func<bool>(() => a_form.Visible)), 30, "the dialog stayed open");
		}

		/// <summary>
		/// Closes the main window as File > Exit does, answering Yes when it asks about pending
		/// snipes, and waits until it has saved its files and gone.
		/// </summary>
		public static void CloseMainForm(MainForm a_theMainForm)
		{
			// Close is posted rather than invoked because closing may show a modal question. The
			// loop then checks every 100 ms, for about 30 seconds or until the form is disposed,
			// and answers Yes to any open message box.
			a_theMainForm.BeginInvoke(new MethodInvoker(a_theMainForm.Close));
			for (int i = 0; i < 300 && !a_theMainForm.IsDisposed; i++)
			{
				try
				{
					Form box = (Form)a_theMainForm.Invoke(new Func<Form>(delegate
					{
						foreach (Form open in Application.OpenForms)
						{
							if (open.GetType().Name == "MessageBoxForm") return open;
						}
						return null;
					}));
					if (box != null) a_theMainForm.Invoke(new MethodInvoker(() => box.DialogResult = DialogResult.Yes));
				}
				catch (Exception)
				{
				}
				Thread.Sleep(100);
			}
		}

		public static void WaitUntil(Func<bool> a_condition, int a_nSeconds, string a_sWhat)
		{
			// Checks ten times a second, so a_nSeconds of 30 allows 300 checks before a
			// TimeoutException carrying a_sWhat.
			for (int i = 0; i < a_nSeconds * 10; i++)
			{
				if (a_condition()) return;
				Thread.Sleep(100);
			}
			throw new TimeoutException(a_sWhat);
		}
	}
}
