namespace sase
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The GUID ties this enum to the component's type library. Each member's numeric value is what
    /// travels across COM, so values must not be renumbered or reordered.
    /// </summary>
    [Guid("E242A784-E945-11D2-BDA2-0000C0EB2A6A")]
    public enum TxExpiration
    {
        
        /// <summary>
        /// TypeLibVar 3 is FReadOnly | FSource, copied from the type library description of the
        /// constant.
        /// </summary>
        [TypeLibVar(((short)(3)))]
        IfExpires = 0,
        
        [TypeLibVar(((short)(3)))]
        IfNotRegistered = 1,
        
        [TypeLibVar(((short)(3)))]
        IfBoth = 2,
        
        [TypeLibVar(((short)(3)))]
        IfAny = 3,
    }
    
    /// <summary>
    /// ComImport means the runtime builds calls from this declaration rather than from a managed
    /// body. Because TypeLibType 80 is FDual | FHidden, callers bound early go through the vtable.
    /// Method order here therefore fixes the vtable slots: inserting, removing or reordering
    /// members makes calls land on the wrong native method.
    /// </summary>
    [ComImport()]
    [Guid("E242A781-E945-11D2-BDA2-0000C0EB2A6A")]
    [TypeLibType(((short)(80)))]
    public interface ISafeSerial
    {
        
        /// <summary>
        /// DispIds must match the component's type library for late-bound calls. The gaps (15 to
        /// 35, 36 to 39, 39 to 48) are real and must be kept; do not renumber to close them.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Loaded();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void WriteLicenseType([In()] int number);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void WriteCounter([In()] int number);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ReadLicenseType();
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ReadInstallDate();
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ReadMaxExecs();
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ReadExecs();
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int readcounter();
        
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ReadDaysAllowed();
        
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool RegisterDlg();
        
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Checklicense();
        
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int IsRegistered();
        
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Execution();
        
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SafeTrans();
        
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SafeImport();
        
        /// <summary>
        /// The returned BSTR is marshalled into a managed string.
        /// </summary>
        [DispId(35)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string CustomerCode();
        
        /// <summary>
        /// The unlock code is passed in only, as a BSTR. Whatever the component reports back comes
        /// through the returned string, not through the argument.
        /// </summary>
        [DispId(36)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string ValidateCode([MarshalAs(UnmanagedType.BStr)] [In()] string unlockcode);
        
        [DispId(39)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ResetError();
        
        [DispId(48)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void LogInUser();
        
        [DispId(49)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void LogOutUser();
    }
    
    /// <summary>
    /// The coclass is licensed, creatable and a control (TypeLibType 38 = FControl | FLicensed |
    /// FCanCreate). ClassInterface 0 (None) means no extra class interface is generated; callers
    /// reach the object only through the listed interfaces.
    /// </summary>
    [ComImport()]
    [Guid("E242A783-E945-11D2-BDA2-0000C0EB2A6A")]
    [ClassInterface(((short)(0)))]
    [ComSourceInterfaces("sase.ISafeSerialEvents\0\0")]
    [TypeLibType(((short)(38)))]
    public class SafeSerialClass : ISafeSerial, SafeSerial, ISafeSerialEvents_Event
    {
        
        /// <summary>
        /// These extern members mirror ISafeSerial one for one. Keep the same DispIds, signatures
        /// and order as the interface.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Loaded();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void WriteLicenseType([In()] int number);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void WriteCounter([In()] int number);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int ReadLicenseType();
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int ReadInstallDate();
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int ReadMaxExecs();
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int ReadExecs();
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int readcounter();
        
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int ReadDaysAllowed();
        
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool RegisterDlg();
        
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int Checklicense();
        
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int IsRegistered();
        
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool Execution();
        
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SafeTrans();
        
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SafeImport();
        
        [DispId(35)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string CustomerCode();
        
        [DispId(36)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string ValidateCode([MarshalAs(UnmanagedType.BStr)] [In()] string unlockcode);
        
        [DispId(39)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int ResetError();
        
        [DispId(48)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void LogInUser();
        
        [DispId(49)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void LogOutUser();
    }
    
    /// <summary>
    /// These delegates are managed-only event handler types and are hidden from COM. They take no
    /// arguments because the matching event methods take none.
    /// </summary>
    [ComVisible(false)]
    public delegate void ISafeSerialEvents_OnMaxExecsDoneEventHandler();
    
    [ComVisible(false)]
    public delegate void ISafeSerialEvents_OnMaxUsersEventHandler();
    
    [ComVisible(false)]
    public delegate void ISafeSerialEvents_OnNotRegisteredEventHandler();
    
    [ComVisible(false)]
    public delegate void ISafeSerialEvents_OnTerminateEventHandler();
    
    [ComVisible(false)]
    public delegate void ISafeSerialEvents_OnTimeExpiredEventHandler();
    
    /// <summary>
    /// InterfaceType 2 makes this a pure IDispatch interface. The component fires these events by
    /// DispId, so the DispIds matter here and slot order does not.
    /// </summary>
    [ComImport()]
    [Guid("E242A782-E945-11D2-BDA2-0000C0EB2A6A")]
    [InterfaceType(((short)(2)))]
    public interface ISafeSerialEvents
    {
        
        /// <summary>
        /// PreserveSig keeps the call signature exactly as declared, with no HRESULT-to-exception
        /// rewriting when the event is raised.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnMaxExecsDone();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnNotRegistered();
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnTimeExpired();
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnMaxUsers();
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnTerminate();
    }
}
