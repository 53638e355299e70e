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
            // The host control, not this sink, is passed as sender, so handlers see the control
            // the notice belongs to.
            parent.RaiseOnOnTerminate(parent, new System.EventArgs());
        }

        public virtual void OnMaxUsers() 
        {
            parent.RaiseOnOnMaxUsers(parent, new System.EventArgs());
        }

        public virtual void OnTimeExpired() 
        {
            parent.RaiseOnOnTimeExpired(parent, new System.EventArgs());
        }

        public virtual void OnNotRegistered() 
        {
            parent.RaiseOnOnNotRegistered(parent, new System.EventArgs());
        }

        public virtual void OnMaxExecsDone() 
        {
            parent.RaiseOnOnMaxExecsDone(parent, new System.EventArgs());
        }

    }

}
