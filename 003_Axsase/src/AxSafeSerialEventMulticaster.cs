using System;
using System.Windows.Forms;

namespace Axsase
{
    /// <summary>
    /// Event multicaster to manage control events
    /// </summary>
    public class AxSafeSerialEventMulticaster : sase.ISafeSerialEvents
    {    
        private AxSafeSerial parent;
 
        /// <summary>
        /// Parent must not be null; every notice dereferences it and would throw.
        /// </summary>
        public AxSafeSerialEventMulticaster(AxSafeSerial parent)
        {
            this.parent = parent;
        }

        public virtual void OnTerminate() 
        {
            // Notices carry no data, so empty EventArgs suffice.
            System.EventArgs e = new System.EventArgs();
            // The host control, not this sink, is passed as sender, so handlers see the control
            // the notice belongs to.
            parent.RaiseOnOnTerminate(parent, e);
        }

        public virtual void OnMaxUsers() 
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnMaxUsers(parent, e);
        }

        public virtual void OnTimeExpired() 
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnTimeExpired(parent, e);
        }

        public virtual void OnNotRegistered() 
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnNotRegistered(parent, e);
        }

        public virtual void OnMaxExecsDone() 
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnMaxExecsDone(parent, e);
        }

    }

}
