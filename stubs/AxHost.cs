// Stand-in for the ActiveX host of Windows Forms (System.Windows.Forms.AxHost). Mono's own AxHost
// throws on Linux (ContainingControl, CreateHandle, ConnectionPointCookie), so this one shadows it
// inside BrilaVex.exe (warning CS0436 is expected). At EndInit it creates the managed stand-in
// whose Guid is the control's CLSID, then calls AttachInterfaces and CreateSink, so the generated
// wrappers (Axsase.AxSafeSerial) run unchanged. A control with a parent is created at once, its
// parents' handles with it, as the real host does.
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace System.Windows.Forms
{
	public abstract class AxHost : Control, ISupportInitialize
	{
		private Guid m_clsid;
		private object m_theOcx;

		protected AxHost(string a_sClsid)
		{
			m_clsid = new Guid(a_sClsid);
		}

		public ContainerControl ContainingControl { get; set; }

		public State OcxState { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			// the managed stand-in carries the control's CLSID as its Guid and is no COM import
			foreach (Type type in Assembly.GetExecutingAssembly().GetTypes())
			{
				if (type.IsClass && !type.IsImport && type.IsDefined(typeof(GuidAttribute), false) && type.GUID == m_clsid)
				{
					m_theOcx = Activator.CreateInstance(type);
					AttachInterfaces();
					CreateSink();
					break;
				}
			}
			// as the real host does, a sited control is created at once, and its parents with it
			if (Parent != null)
			{
				CreateControl();
			}
		}

		public object GetOcx()
		{
			return m_theOcx;
		}

		protected virtual void AttachInterfaces()
		{
		}

		protected virtual void CreateSink()
		{
		}

		protected virtual void DetachSink()
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && m_theOcx != null)
			{
				DetachSink();
				m_theOcx = null;
			}
			base.Dispose(disposing);
		}

		public class State
		{
		}

		public enum ActiveXInvokeKind
		{
			MethodInvoke,
			PropertyGet,
			PropertySet
		}

		[AttributeUsage(AttributeTargets.Class)]
		public sealed class ClsidAttribute : Attribute
		{
			private string m_sValue;

			public ClsidAttribute(string a_sClsid)
			{
				m_sValue = a_sClsid;
			}

			public string Value
			{
				get { return m_sValue; }
			}
		}

		public class InvalidActiveXStateException : Exception
		{
			public InvalidActiveXStateException(string a_sName, ActiveXInvokeKind a_kind)
				: base("The ActiveX control is not created: " + a_kind + " " + a_sName)
			{
			}
		}

		public class ConnectionPointCookie
		{
			private IConnectionPoint m_connectionPoint;
			private int m_nCookie;

			public ConnectionPointCookie(object a_source, object a_sink, Type a_eventInterface)
			{
				IConnectionPointContainer container = (IConnectionPointContainer)a_source;
				Guid iid = a_eventInterface.GUID;
				container.FindConnectionPoint(ref iid, out m_connectionPoint);
				if (m_connectionPoint == null)
				{
					throw new ArgumentException("No connection point for " + a_eventInterface.FullName);
				}
				m_connectionPoint.Advise(a_sink, out m_nCookie);
			}

			public void Disconnect()
			{
				if (m_connectionPoint != null)
				{
					m_connectionPoint.Unadvise(m_nCookie);
					m_connectionPoint = null;
				}
			}
		}
	}
}
