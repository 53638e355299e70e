/*
 * Hosts an ActiveX control in Windows Forms and exposes its properties, methods and events as .NET
 * members. AxHost creates the control from the class id passed by the constructor, then calls
 * AttachInterfaces, which stores the control's sase.ISafeSerial interface in ocx, and CreateSink,
 * which connects an event multicaster through a connection point cookie. Every property accessor
 * and method checks ocx and throws InvalidActiveXStateException while it is null; otherwise it
 * forwards the call and returns the control's result unchanged. Events flow the other way: the
 * control calls the multicaster, which calls the internal RaiseOn methods, which invoke whatever
 * handlers were added through the five public events. DetachSink disconnects the cookie when the
 * control is torn down.
 */
namespace Axsase {
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using System.Windows.Forms;
    
    
    /// <summary>
    /// Setting OnMaxExecsDone as the default event means that double-clicking the control in the
    /// Windows Forms designer wires a handler to that event rather than to any of the others.
    /// </summary>
    [DefaultEventAttribute("OnMaxExecsDone")]
    [DesignTimeVisibleAttribute(true)]
    [System.Windows.Forms.AxHost.ClsidAttribute("{e242a783-e945-11d2-bda2-0000c0eb2a6a}")]
    public class AxSafeSerial : System.Windows.Forms.AxHost {
        
        /// <summary>
        /// Null until AttachInterfaces succeeds. Each property and method checks it first, because
        /// a call made before the control is created has nothing to forward to.
        /// </summary>
        private sase.ISafeSerial ocx;

        /// <summary>
        /// Kept in a field so the event sink stays alive as long as the connection set up in
        /// CreateSink.
        /// </summary>
        private Axsase.AxSafeSerialEventMulticaster eventMulticaster;

        /// <summary>
        /// Holds the event connection so DetachSink can break it. It is null if CreateSink failed
        /// before assigning it.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// The string must stay identical to the ClsidAttribute value above. AxHost uses it to
        /// create the control once the handle is created, and until then ocx is null and every
        /// member throws.
        /// </summary>
        public AxSafeSerial() : 
                base("e242a783-e945-11d2-bda2-0000c0eb2a6a") {
        }
        
        /// <summary>
        /// Hidden keeps the designer from writing this value into InitializeComponent. It has to be
        /// set in code after the control has been created, or the setter throws.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(16)]
        public virtual int EncodeNum1 {
            // Every read goes straight to the control; the wrapper caches nothing, so each read
            // returns whatever the control reports at that moment, and a value set earlier through
            // this host is only what the control chose to keep.
            get {
                if (this.ocx == null) {
                    // The exception names the property and whether a read or a write was
                    // attempted, so the message shows which access happened before the control
                    // existed.
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EncodeNum1", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.EncodeNum1;
            }
            set {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EncodeNum1", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The value is passed straight to the control with no range check here. Any limits
                // are whatever the control enforces.
                this.ocx.EncodeNum1 = value;
            }
        }
        
        /// <summary>
        /// Same shape as EncodeNum1: a null check naming this property, then a direct read or write
        /// on the control. The attributes are listed in the opposite order here, which C# treats as
        /// equivalent; only the DispId value matters, and it must stay equal to the control's
        /// member number.
        /// </summary>
        [DispId(17)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int EncodeNum2 {
            get {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EncodeNum2", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.EncodeNum2;
            }
            set {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EncodeNum2", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.EncodeNum2 = value;
            }
        }
        
        /// <summary>
        /// The four EncodeNum properties are separate ints on the interface; setting one does
        /// nothing to the others in this wrapper, and none of them is range checked here.
        /// </summary>
        [DispId(18)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int EncodeNum3 {
            get {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EncodeNum3", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.EncodeNum3;
            }
            set {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EncodeNum3", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.EncodeNum3 = value;
            }
        }
        
        /// <summary>
        /// Like the other EncodeNum properties, a write before the control is created throws rather
        /// than being stored for later, so code that sets these must run after the handle exists.
        /// </summary>
        [DispId(19)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int EncodeNum4 {
            get {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EncodeNum4", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.EncodeNum4;
            }
            set {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EncodeNum4", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.EncodeNum4 = value;
            }
        }
        
        /// <summary>
        /// An int passed to the control as is; this wrapper defines no set of valid values, so what
        /// each number selects, and whether an unknown one is rejected, is decided by the control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(20)]
        public virtual int Language {
            get {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Language", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Language;
            }
            set {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Language", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Language = value;
            }
        }
        
        /// <summary>
        /// Named with a Ctl prefix because Control already defines a ProductName property; the
        /// wrapper maps CtlProductName onto the interface's ProductName so that the inherited
        /// member and the control's member stay separately reachable.
        /// </summary>
        [DispId(21)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string CtlProductName {
            get {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CtlProductName", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ProductName;
            }
            set {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CtlProductName", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ProductName = value;
            }
        }
        
        /// <summary>
        /// Same renaming as CtlProductName: Control already has CompanyName, so this property
        /// reaches the interface's CompanyName under a different name. A null or empty string is
        /// forwarded without a check.
        /// </summary>
        [DispId(22)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string CtlCompanyName {
            get {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CtlCompanyName", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CompanyName;
            }
            set {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CtlCompanyName", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.CompanyName = value;
            }
        }
        
        /// <summary>
        /// The wrapper name is kept identical to the interface member it forwards to; the forwarded
        /// call must use the interface's spelling, so renaming only the wrapper would leave the two
        /// out of step.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(23)]
        public virtual string AdressLine1 {
            get {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AdressLine1", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AdressLine1;
            }
            set {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AdressLine1", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AdressLine1 = value;
            }
        }
        
        /// <summary>
        /// Forwards the string unchanged in both directions, null included; no trimming or length
        /// limit is applied in this wrapper.
        /// </summary>
        [DispId(24)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string AdressLine2 {
            get {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AdressLine2", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AdressLine2;
            }
            set {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AdressLine2", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AdressLine2 = value;
            }
        }
        
        /// <summary>
        /// MaxExecs is a settable property, while ReadMaxExecs further down is a separate interface
        /// method; the wrapper forwards each on its own and does not check that they report the
        /// same number.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(25)]
        public virtual int MaxExecs {
            get {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MaxExecs", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MaxExecs;
            }
            set {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MaxExecs", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MaxExecs = value;
            }
        }
        
        /// <summary>
        /// Counter, readcounter and WriteCounter are three distinct interface members; this wrapper
        /// keeps no copy of the count, so any agreement among them comes from the control.
        /// </summary>
        [DispId(26)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int Counter {
            get {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Counter", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Counter;
            }
            set {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Counter", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Counter = value;
            }
        }
        
        /// <summary>
        /// DaysAllowed and the ReadDaysAllowed method are forwarded independently; no arithmetic
        /// with DaysMultiplier or DaysLeft happens in this wrapper.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(27)]
        public virtual int DaysAllowed {
            get {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DaysAllowed", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DaysAllowed;
            }
            set {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DaysAllowed", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DaysAllowed = value;
            }
        }
        
        /// <summary>
        /// LicenseType can be set here directly or through WriteLicenseType, and read here or
        /// through ReadLicenseType; the wrapper forwards each path separately without comparing
        /// them.
        /// </summary>
        [DispId(28)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int LicenseType {
            get {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LicenseType", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.LicenseType;
            }
            set {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LicenseType", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.LicenseType = value;
            }
        }
        
        /// <summary>
        /// A bool forwarded as is; changing it raises no event from this wrapper, since events come
        /// only from the control through the sink.
        /// </summary>
        [DispId(29)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool DefaultMessage {
            get {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DefaultMessage", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DefaultMessage;
            }
            set {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DefaultMessage", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DefaultMessage = value;
            }
        }
        
        /// <summary>
        /// Setting a bool property here only forwards it; any behavior that follows, such as one of
        /// the events being raised, comes from the control and reaches handlers through the
        /// multicaster.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(30)]
        public virtual bool Network {
            get {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Network", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Network;
            }
            set {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Network", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Network = value;
            }
        }
        
        [DispId(31)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool LimitUsers {
            get {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LimitUsers", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.LimitUsers;
            }
            set {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LimitUsers", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.LimitUsers = value;
            }
        }
        
        /// <summary>
        /// Forwarded as is; the wrapper itself never ends anything or raises OnTerminate, which
        /// reaches handlers only when the multicaster calls RaiseOnOnTerminate.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(32)]
        public virtual bool AutoTerminate {
            get {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AutoTerminate", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AutoTerminate;
            }
            set {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AutoTerminate", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AutoTerminate = value;
            }
        }
        
        /// <summary>
        /// The IDs need not follow the order of declaration. 34 here and 33 below are looked up by
        /// value, not by position.
        /// </summary>
        [DispId(34)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int Version {
            get {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Version", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Version;
            }
            set {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Version", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Version = value;
            }
        }
        
        /// <summary>
        /// The type sase.TxExpiration comes from the control's interop types; the value is returned
        /// and assigned as is, with no conversion in this wrapper.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(33)]
        public virtual sase.TxExpiration Expiration {
            get {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Expiration", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Expiration;
            }
            set {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Expiration", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Expiration = value;
            }
        }
        
        /// <summary>
        /// A plain bool forwarded in both directions; the wrapper opens and writes no file of its
        /// own.
        /// </summary>
        [DispId(37)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool LogFile {
            get {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LogFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.LogFile;
            }
            set {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LogFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.LogFile = value;
            }
        }
        
        /// <summary>
        /// LastSSError is writable here as well as readable, and ResetError is a separate interface
        /// method; this wrapper does not link the two, so whether one affects the other depends on
        /// the control.
        /// </summary>
        [DispId(38)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int LastSSError {
            get {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LastSSError", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.LastSSError;
            }
            set {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LastSSError", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.LastSSError = value;
            }
        }
        
        /// <summary>
        /// The path string is handed over as given, null or empty included; the wrapper neither
        /// checks that it exists nor changes its form.
        /// </summary>
        [DispId(40)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string SSPath {
            get {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SSPath", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.SSPath;
            }
            set {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SSPath", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.SSPath = value;
            }
        }
        
        [DispId(41)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool OldFormat {
            get {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OldFormat", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.OldFormat;
            }
            set {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OldFormat", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.OldFormat = value;
            }
        }
        
        /// <summary>
        /// Control already has Visible, so the control's own Visible is exposed as CtlVisible. The
        /// two are distinct: setting CtlVisible goes to the ActiveX control's property, while
        /// Visible on this host is the Windows Forms one.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(42)]
        public virtual bool CtlVisible {
            get {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CtlVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Visible;
            }
            set {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CtlVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Visible = value;
            }
        }
        
        /// <summary>
        /// As with CtlVisible, Enabled on this host is the Windows Forms property, and CtlEnabled
        /// reaches the control's own Enabled; setting one does not set the other here.
        /// </summary>
        [DispId(43)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool CtlEnabled {
            get {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CtlEnabled", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Enabled;
            }
            set {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CtlEnabled", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Enabled = value;
            }
        }
        
        /// <summary>
        /// Control.Cursor is a System.Windows.Forms.Cursor object, while the interface's Cursor is
        /// a short, so the wrapper exposes it as CtlCursor with the short type the interface uses.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(44)]
        public virtual short CtlCursor {
            get {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CtlCursor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Cursor;
            }
            set {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CtlCursor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Cursor = value;
            }
        }
        
        /// <summary>
        /// An int forwarded without any arithmetic; whatever it multiplies is computed inside the
        /// control, not here.
        /// </summary>
        [DispId(45)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int DaysMultiplier {
            get {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DaysMultiplier", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DaysMultiplier;
            }
            set {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DaysMultiplier", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DaysMultiplier = value;
            }
        }
        
        /// <summary>
        /// DaysLeft is settable and is not derived from DaysAllowed or DaysMultiplier in this
        /// wrapper; the value returned is the one the control reports.
        /// </summary>
        [DispId(46)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int DaysLeft {
            get {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DaysLeft", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DaysLeft;
            }
            set {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DaysLeft", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DaysLeft = value;
            }
        }
        
        /// <summary>
        /// Forwarded like the other ints; the wrapper keeps no user count and raises OnMaxUsers
        /// only when the multicaster calls RaiseOnOnMaxUsers.
        /// </summary>
        [DispId(47)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int UsersCount {
            get {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("UsersCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.UsersCount;
            }
            set {
                if (this.ocx == null) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("UsersCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.UsersCount = value;
            }
        }

        /// <summary>
        /// Null while nothing is subscribed. The Raise methods test for that before invoking.
        /// </summary>
        private System.EventHandler onTerminateHandler;
        
        /// <summary>
        /// Worked example of the add and remove below: adding handler A twice and then B gives the
        /// list A, A, B; removing A once takes out its last occurrence, leaving A, B; removing A
        /// and then B leaves the field null again.
        /// </summary>
        public event System.EventHandler OnTerminate {
            // Synchronized locks on this instance, so two threads adding handlers at once cannot
            // each combine against the same old delegate and lose one of them.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Delegate.Combine returns a new delegate, and the field is replaced rather than
                // changed in place, so a Raise call already holding the old delegate still invokes
                // the old list.
                this.onTerminateHandler = (System.EventHandler)System.Delegate.Combine(this.onTerminateHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // Removing a handler that was never added leaves the list unchanged. Removing the
                // last one sets the field back to null, which the Raise methods treat as no
                // subscribers.
                this.onTerminateHandler = (System.EventHandler)System.Delegate.Remove(this.onTerminateHandler, value);
            }
        }
        
        private System.EventHandler onMaxUsersHandler;
        
        /// <summary>
        /// Same add and remove pattern as OnTerminate; each of the five events has its own field,
        /// so subscribing to one never affects the others.
        /// </summary>
        public event System.EventHandler OnMaxUsers {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.onMaxUsersHandler = (System.EventHandler)System.Delegate.Combine(this.onMaxUsersHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.onMaxUsersHandler = (System.EventHandler)System.Delegate.Remove(this.onMaxUsersHandler, value);
            }
        }
        
        private System.EventHandler onTimeExpiredHandler;
        
        /// <summary>
        /// Both accessors lock the same instance as every other event's accessors, so adding to one
        /// event waits while another thread is adding to or removing from any of them.
        /// </summary>
        public event System.EventHandler OnTimeExpired {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.onTimeExpiredHandler = (System.EventHandler)System.Delegate.Combine(this.onTimeExpiredHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.onTimeExpiredHandler = (System.EventHandler)System.Delegate.Remove(this.onTimeExpiredHandler, value);
            }
        }
        
        private System.EventHandler onNotRegisteredHandler;
        
        public event System.EventHandler OnNotRegistered {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.onNotRegisteredHandler = (System.EventHandler)System.Delegate.Combine(this.onNotRegisteredHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.onNotRegisteredHandler = (System.EventHandler)System.Delegate.Remove(this.onNotRegisteredHandler, value);
            }
        }
        
        private System.EventHandler onMaxExecsDoneHandler;
        
        /// <summary>
        /// This is the event the designer wires on double-click, because of the
        /// DefaultEventAttribute on the class; it otherwise follows the same pattern as the other
        /// four.
        /// </summary>
        public event System.EventHandler OnMaxExecsDone {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.onMaxExecsDoneHandler = (System.EventHandler)System.Delegate.Combine(this.onMaxExecsDoneHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.onMaxExecsDoneHandler = (System.EventHandler)System.Delegate.Remove(this.onMaxExecsDoneHandler, value);
            }
        }
        
        /// <summary>
        /// The call is forwarded and its result is not inspected here. Errors come back as whatever
        /// the control raises through interop.
        /// </summary>
        public virtual void LogOutUser() {
            if (this.ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LogOutUser", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.LogOutUser();
        }
        
        /// <summary>
        /// Not paired with LogOutUser by this wrapper; each call is forwarded as made, with no
        /// count or logged-in flag kept here.
        /// </summary>
        public virtual void LogInUser() {
            if (this.ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LogInUser", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.LogInUser();
        }
        
        /// <summary>
        /// The integer the control returns is passed back unchanged. This wrapper gives it no
        /// meaning.
        /// </summary>
        public virtual int ResetError() {
            if (this.ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ResetError", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ResetError();
        }
        
        /// <summary>
        /// The code string goes to the control as given, including null or empty. The returned
        /// string is whatever the control produces.
        /// </summary>
        public virtual string ValidateCode(string unlockcode) {
            if (this.ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ValidateCode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ValidateCode(unlockcode);
        }
        
        /// <summary>
        /// The string is returned exactly as the control produces it; the wrapper does not trim,
        /// check or store it.
        /// </summary>
        public virtual string CustomerCode() {
            if (this.ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CustomerCode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CustomerCode();
        }
        
        /// <summary>
        /// Takes no arguments and returns nothing, so a failure shows only as an exception thrown
        /// through interop.
        /// </summary>
        public virtual void SafeImport() {
            if (this.ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SafeImport", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SafeImport();
        }
        
        /// <summary>
        /// Same as SafeImport: no arguments, no result, and no state kept on this side between
        /// calls.
        /// </summary>
        public virtual void SafeTrans() {
            if (this.ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SafeTrans", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SafeTrans();
        }
        
        /// <summary>
        /// The boolean comes from the control unchanged. Any event the control raises during this
        /// call reaches subscribers through the multicaster on the same path as any other event.
        /// </summary>
        public virtual bool Execution() {
            if (this.ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Execution", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Execution();
        }
        
        /// <summary>
        /// Returns the control's int, not a bool; the wrapper does not map it to yes or no, so
        /// callers must interpret the number.
        /// </summary>
        public virtual int IsRegistered() {
            if (this.ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsRegistered", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.IsRegistered();
        }
        
        /// <summary>
        /// Like IsRegistered, the int from the control is returned unchanged; the wrapper checks
        /// nothing else and raises no event of its own.
        /// </summary>
        public virtual int Checklicense() {
            if (this.ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Checklicense", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Checklicense();
        }
        
        /// <summary>
        /// The registration dialog is the control's own. This host only passes back its boolean
        /// result.
        /// </summary>
        public virtual bool RegisterDlg() {
            // The call is synchronous, so the caller waits until the control returns its result.
            if (this.ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RegisterDlg", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.RegisterDlg();
        }
        
        public virtual int ReadDaysAllowed() {
            if (this.ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadDaysAllowed", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ReadDaysAllowed();
        }
        
        /// <summary>
        /// The lowercase name follows the control's interface member and is kept so the forwarded
        /// call matches it.
        /// </summary>
        public virtual int readcounter() {
            if (this.ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("readcounter", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.readcounter();
        }
        
        public virtual int ReadExecs() {
            if (this.ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadExecs", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ReadExecs();
        }
        
        public virtual int ReadMaxExecs() {
            if (this.ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadMaxExecs", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ReadMaxExecs();
        }
        
        /// <summary>
        /// Returns an int as the control gives it; the wrapper does no conversion to a DateTime.
        /// </summary>
        public virtual int ReadInstallDate() {
            if (this.ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadInstallDate", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ReadInstallDate();
        }
        
        public virtual int ReadLicenseType() {
            if (this.ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadLicenseType", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ReadLicenseType();
        }
        
        /// <summary>
        /// The number is passed through with no check. Whether a negative or oversized value is
        /// accepted is up to the control.
        /// </summary>
        public virtual void WriteCounter(int number) {
            if (this.ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("WriteCounter", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.WriteCounter(number);
        }
        
        /// <summary>
        /// Like WriteCounter, forwarded without a check; reading LicenseType or calling
        /// ReadLicenseType afterwards returns whatever the control then reports.
        /// </summary>
        public virtual void WriteLicenseType(int number) {
            if (this.ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("WriteLicenseType", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.WriteLicenseType(number);
        }
        
        /// <summary>
        /// Forwarded like every other method. It throws InvalidActiveXStateException if called
        /// before the control is attached.
        /// </summary>
        public virtual void Loaded() {
            if (this.ocx == null) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Loaded", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Loaded();
        }
        
        /// <summary>
        /// Overrides the AxHost hook that runs after the control is created, so events can be
        /// connected only once ocx has been assigned.
        /// </summary>
        protected override void CreateSink() {
            // Both assignments sit in one try: if the cookie constructor throws, eventMulticaster
            // is still assigned but never connected, and cookie keeps its previous value.
            try {
                // The multicaster must exist before the cookie is made, because the connection
                // point hands the control's outgoing calls to it, and it forwards them to the
                // RaiseOn methods of this instance.
                this.eventMulticaster = new Axsase.AxSafeSerialEventMulticaster(this);
                // If the control does not offer a connection point for sase.ISafeSerialEvents, the
                // exception is swallowed. The host still works, but none of the five events is
                // ever raised.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(sase.ISafeSerialEvents));
            }
            catch (System.Exception) {
            }
        }
        
        /// <summary>
        /// Overrides the AxHost hook that runs when the control is torn down. It undoes what
        /// CreateSink set up.
        /// </summary>
        protected override void DetachSink() {
            // The fields are not cleared here, so cookie and eventMulticaster keep their
            // references until a later CreateSink replaces them.
            try {
                // Any exception from disconnecting is swallowed, including the case where
                // CreateSink never set the cookie, so tearing down the control does not throw from
                // here.
                this.cookie.Disconnect();
            }
            catch (System.Exception) {
            }
        }
        
        /// <summary>
        /// Called when the attached ocx is set/reset, so that
        /// we can attach to additional interfaces that the new ocx
        /// supports
        /// </summary>
        protected override void AttachInterfaces() {
            // A failed cast is swallowed, so ocx is left as it was (null before the first attach).
            // Every member below then throws InvalidActiveXStateException instead of calling
            // through, so check for that exception rather than expecting a cast error here.
            try {
                // Casting the object from GetOcx to the interface asks the COM object for
                // sase.ISafeSerial; the assignment runs only if that succeeds.
                this.ocx = (sase.ISafeSerial)this.GetOcx();
            }
            catch (System.Exception) {
            }
        }
        
        /// <summary>
        /// Called by the multicaster when the control fires the event. With no subscribers the
        /// field is null and the call does nothing. The sender passed on is the one the multicaster
        /// supplies, not necessarily this host.
        /// </summary>
        internal void RaiseOnOnTerminate(object sender, System.EventArgs e) {
            // With one or more handlers, each is invoked in the order added; an exception from a
            // handler propagates back to the caller, which is the multicaster.
            if (this.onTerminateHandler != null) {
                this.onTerminateHandler(sender, e);
            }
        }
        
        /// <summary>
        /// Same test and invoke as RaiseOnOnTerminate; with several handlers, one that throws stops
        /// the rest from running for that raise.
        /// </summary>
        internal void RaiseOnOnMaxUsers(object sender, System.EventArgs e) {
            if (this.onMaxUsersHandler != null) {
                this.onMaxUsersHandler(sender, e);
            }
        }
        
        /// <summary>
        /// Same pattern; it is internal, so only code in this assembly, such as the multicaster,
        /// can raise the event.
        /// </summary>
        internal void RaiseOnOnTimeExpired(object sender, System.EventArgs e) {
            if (this.onTimeExpiredHandler != null) {
                this.onTimeExpiredHandler(sender, e);
            }
        }
        
        /// <summary>
        /// Same pattern; handlers receive the sender and arguments exactly as passed in, without
        /// this host replacing either.
        /// </summary>
        internal void RaiseOnOnNotRegistered(object sender, System.EventArgs e) {
            if (this.onNotRegisteredHandler != null) {
                this.onNotRegisteredHandler(sender, e);
            }
        }
        
        /// <summary>
        /// Same pattern; with no subscriber the call returns at once and the event from the control
        /// is dropped.
        /// </summary>
        internal void RaiseOnOnMaxExecsDone(object sender, System.EventArgs e) {
            if (this.onMaxExecsDoneHandler != null) {
                this.onMaxExecsDoneHandler(sender, e);
            }
        }
    }
}
