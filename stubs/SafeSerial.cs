// Stand-in for the SafeSerial licensing control (the OCX behind Axsase.AxSafeSerial, CLSID
// E242A783-E945-11D2-BDA2-0000C0EB2A6A). A 30-day trial that never registers: IsRegistered() is
// 0, the first run's date is kept in a file of its own (sase.dat in the working directory),
// DaysLeft counts down from it, Execution() raises OnTimeExpired once the trial is over,
// ValidateCode() refuses every registration number (LastSSError 10), and Checklicense() on an
// expired trial raises OnTerminate with LastSSError set, which ends the program.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace sase
{
	[Guid("E242A783-E945-11D2-BDA2-0000C0EB2A6A")]
	public class SafeSerialTrial : ISafeSerial, IConnectionPointContainer, IConnectionPoint
	{
		private const string FILE_TRIAL = "sase.dat";
		private const int TRIAL_DAYS = 30;
		private const int ERROR_INVALID_CODE = 10;
		private const int ERROR_TIME_EXPIRED = 1;
		private Hashtable m_hashSinks = new Hashtable();
		private int m_nNextCookie = 1;

		public int EncodeNum1 { get; set; }
		public int EncodeNum2 { get; set; }
		public int EncodeNum3 { get; set; }
		public int EncodeNum4 { get; set; }
		public int Language { get; set; }
		public string ProductName { get; set; }
		public string CompanyName { get; set; }
		public string AdressLine1 { get; set; }
		public string AdressLine2 { get; set; }
		public int MaxExecs { get; set; }
		public int Counter { get; set; }
		public int DaysAllowed { get { return TRIAL_DAYS; } set { } }
		public int LicenseType { get; set; }
		public bool DefaultMessage { get; set; }
		public bool Network { get; set; }
		public bool LimitUsers { get; set; }
		public bool AutoTerminate { get; set; }
		public TxExpiration Expiration { get; set; }
		public int Version { get; set; }
		public bool LogFile { get; set; }
		public int LastSSError { get; set; }
		public string SSPath { get; set; }
		public bool OldFormat { get; set; }
		public bool Visible { get; set; }
		public bool Enabled { get; set; }
		public short Cursor { get; set; }
		public int DaysMultiplier { get; set; }
		public int UsersCount { get; set; }

		public int DaysLeft
		{
			get { return Math.Max(0, TRIAL_DAYS - (int)(DateTime.Today - GetFirstRun()).TotalDays); }
			set { }
		}

		private DateTime GetFirstRun()
		{
			if (File.Exists(FILE_TRIAL))
			{
				return DateTime.ParseExact(File.ReadAllText(FILE_TRIAL).Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture);
			}
			File.WriteAllText(FILE_TRIAL, DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
			return DateTime.Today;
		}

		public void Loaded() { }
		public void WriteLicenseType(int number) { LicenseType = number; }
		public void WriteCounter(int number) { Counter = number; }
		public int ReadLicenseType() { return LicenseType; }
		public int ReadInstallDate() { return Convert.ToInt32(GetFirstRun().ToString("yyyyMMdd")); }
		public int ReadMaxExecs() { return MaxExecs; }
		public int ReadExecs() { return Counter; }
		public int readcounter() { return Counter; }
		public int ReadDaysAllowed() { return TRIAL_DAYS; }
		public bool RegisterDlg() { return false; }

		public int Checklicense()
		{
			if (!TrialRunning())
			{
				if (LastSSError == 0)
				{
					LastSSError = ERROR_TIME_EXPIRED;
				}
				foreach (ISafeSerialEvents sink in new ArrayList(m_hashSinks.Values))
				{
					sink.OnTerminate();
				}
			}
			return IsRegistered();
		}

		public int IsRegistered() { return 0; }
		public void SafeTrans() { }
		public void SafeImport() { }
		public int ResetError() { LastSSError = 0; return 0; }
		public void LogInUser() { }
		public void LogOutUser() { }

		private bool TrialRunning()
		{
			return (DateTime.Today - GetFirstRun()).TotalDays <= TRIAL_DAYS;
		}

		public bool Execution()
		{
			if (TrialRunning())
			{
				return true;
			}
			foreach (ISafeSerialEvents sink in new ArrayList(m_hashSinks.Values))
			{
				sink.OnTimeExpired();
			}
			return false;
		}

		public string CustomerCode()
		{
			uint nCode = 17;
			foreach (char c in Environment.MachineName.ToUpperInvariant())
			{
				nCode = nCode * 31 + c;
			}
			return nCode.ToString("D10");
		}

		public string ValidateCode(string unlockcode)
		{
			LastSSError = ERROR_INVALID_CODE;
			throw new COMException("Invalid registration number");
		}

		public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// For any other interface this stub sets a null point and reports success, whereas a COM
		/// connection-point container returns CONNECT_E_NOCONNECTION.
		/// </summary>
		public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
		{
			ppCP = (riid == typeof(ISafeSerialEvents).GUID) ? this : null;
		}

		public void GetConnectionInterface(out Guid pIID)
		{
			pIID = typeof(ISafeSerialEvents).GUID;
		}

		public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
		{
			ppCPC = this;
		}

		public void Advise(object pUnkSink, out int pdwCookie)
		{
			pdwCookie = m_nNextCookie++;
			m_hashSinks[pdwCookie] = (ISafeSerialEvents)pUnkSink;
		}

		public void Unadvise(int dwCookie)
		{
			m_hashSinks.Remove(dwCookie);
		}

		public void EnumConnections(out IEnumConnections ppEnum)
		{
			throw new NotImplementedException();
		}
	}
}
