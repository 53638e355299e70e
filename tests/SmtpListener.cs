/*
 * Runs a minimal SMTP server on port 25 of the given address. One background thread serves one
 * connection at a time, and every message body it receives is stored for tests to poll with
 * WaitForMessage.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace BrilaVex.Tests
{
	/// <summary>
	/// A mail server for the tests on a loopback address: answers SMTP and keeps each message.
	/// </summary>
	public class SmtpListener : IDisposable
	{
		private TcpListener m_listener;
		/// <summary>
		/// Synchronized because the server thread adds messages while the test thread reads them.
		/// </summary>
		public ArrayList m_messages = ArrayList.Synchronized(new ArrayList());

		public SmtpListener(string a_sAddress)
		{
			m_listener = new TcpListener(IPAddress.Parse(a_sAddress), 25);
			m_listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		private void Serve()
		{
			// Stopping the listener in Dispose makes the pending accept throw, and the empty catch
			// then ends this thread.
			try
			{
				for (; ; )
				{
					using (TcpClient client = m_listener.AcceptTcpClient())
					{
						StreamReader reader = new StreamReader(client.GetStream());
						StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
						writer.WriteLine("220 localhost SMTP");
						string sLine;
						while ((sLine = reader.ReadLine()) != null)
						{
							if (sLine.StartsWith("DATA", StringComparison.OrdinalIgnoreCase))
							{
								writer.WriteLine("354 go ahead");
								string sMessage = "";
								while ((sLine = reader.ReadLine()) != null && sLine != ".") sMessage += sLine + "\n";
								m_messages.Add(sMessage);
								writer.WriteLine("250 queued");
							}
							else if (sLine.StartsWith("QUIT", StringComparison.OrdinalIgnoreCase))
							{
								writer.WriteLine("221 bye");
								break;
							}
							else
							{
								writer.WriteLine("250 OK");
							}
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		public string WaitForMessage(string a_sSubject, int a_nSeconds)
		{
			// Polls every 100 ms, so 5 seconds means 50 tries. ToArray takes a snapshot that adds
			// on the server thread cannot disturb. A null return means no match arrived in time.
			for (int i = 0; i < a_nSeconds * 10; i++)
			{
				foreach (string sMessage in m_messages.ToArray())
				{
					if (sMessage.Contains("Subject: " + a_sSubject)) return sMessage;
				}
				Thread.Sleep(100);
			}
			return null;
		}

		public void Dispose()
		{
			m_listener.Stop();
		}
	}
}
