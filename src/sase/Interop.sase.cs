/*
 * Declares the managed face of a native COM component so .NET code can create it and call it
 * through interop, with no managed method bodies anywhere. Callers write new SafeSerial(), which
 * the CoClass attribute turns into creation of SafeSerialClass; each call then goes through
 * ISafeSerial to the native object, and arguments, results and failed HRESULTs are marshalled both
 * ways by the runtime. TxExpiration is the value type carried by the Expiration property.
 * Notifications come back by DispId through the ISafeSerialEvents dispatch interface. In managed
 * code they surface as the five parameterless events of ISafeSerialEvents_Event, whose handlers
 * use the delegate types declared here.
 */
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
        /// The flags are copied from the type library description of the constant.
        /// </summary>
        [TypeLibVar(TypeLibVarFlags.FReadOnly | TypeLibVarFlags.FSource)]
        IfExpires = 0,
        
        /// <summary>
        /// An unset TxExpiration field and default(TxExpiration) are both 0, which is IfExpires,
        /// the member above. A cast such as (TxExpiration)9 is not checked by C#, so any int can
        /// reach the component through the Expiration property.
        /// </summary>
        [TypeLibVar(TypeLibVarFlags.FReadOnly | TypeLibVarFlags.FSource)]
        IfNotRegistered = 1,
        
        /// <summary>
        /// The enum has no Flags attribute, so IfBoth is its own value 2 and not a bitwise mix of
        /// the two members above. For example, IfExpires | IfNotRegistered gives 0 | 1 = 1, which
        /// is IfNotRegistered, not IfBoth.
        /// </summary>
        [TypeLibVar(TypeLibVarFlags.FReadOnly | TypeLibVarFlags.FSource)]
        IfBoth = 2,
        
        /// <summary>
        /// 3 equals IfNotRegistered | IfBoth numerically (1 | 2), but nothing here treats the
        /// members as bits, so callers compare against IfAny as a whole value.
        /// </summary>
        [TypeLibVar(TypeLibVarFlags.FReadOnly | TypeLibVarFlags.FSource)]
        IfAny = 3,
    }
    
    /// <summary>
    /// ComImport means the runtime builds calls from this declaration rather than from a managed
    /// body. Because the interface is dual, callers bound early go through the vtable.
    /// Method order here therefore fixes the vtable slots: inserting, removing or reordering
    /// members makes calls land on the wrong native method.
    /// </summary>
    [ComImport()]
    [Guid("E242A781-E945-11D2-BDA2-0000C0EB2A6A")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual)]
    public interface ISafeSerial
    {
        
        /// <summary>
        /// DispIds must match the component's type library for late-bound calls; the properties
        /// stand at their own DispIds (16 to 34, 37, 38, 40 to 47) between the methods.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Loaded();
        
        /// <summary>
        /// Without PreserveSig the native method returns an HRESULT, and the runtime turns a
        /// failing HRESULT into a thrown exception. A void here therefore means the call either
        /// completed or threw. The int goes in by value as a 32-bit COM long.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void WriteLicenseType([In()] int number);
        
        /// <summary>
        /// Same shape as WriteLicenseType: one 32-bit value in, nothing out. Any link between this
        /// call and the Counter property (DispId 26) or readcounter (DispId 8) is kept by the
        /// native component, not by these declarations.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void WriteCounter([In()] int number);
        
        /// <summary>
        /// The int result is the native method's [out, retval] value. The runtime reads it only
        /// after a success HRESULT, so a failure arrives as an exception rather than as a sentinel
        /// number.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ReadLicenseType();
        
        /// <summary>
        /// Returns a plain 32-bit integer, not a DateTime or a COM DATE. Any date encoding inside
        /// that number belongs to the component, and no conversion happens on the managed side.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ReadInstallDate();
        
        /// <summary>
        /// Sits beside the MaxExecs property (DispId 25), but the two are separate dispatch members
        /// with separate vtable slots. Changing one declaration does not update the other.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ReadMaxExecs();
        
        /// <summary>
        /// Parameterless read returning 32 bits. Nothing is cached in managed code, so each call
        /// asks the component afresh.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ReadExecs();
        
        /// <summary>
        /// Early-bound calls go by vtable slot and late-bound calls by DispId 8, so the managed
        /// name does not steer dispatch. SafeSerialClass still relies on this exact name to
        /// implement the member.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int readcounter();
        
        /// <summary>
        /// Method form of a read that also exists as the DaysAllowed property (DispId 27). Both are
        /// separate members returning a 32-bit int.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ReadDaysAllowed();
        
        /// <summary>
        /// A bool result in COM interop marshals by default as a VARIANT_BOOL. 0 becomes false, and
        /// any nonzero value, normally -1, becomes true.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool RegisterDlg();
        
        /// <summary>
        /// Returns an int rather than a bool, so callers get the component's own status number
        /// unchanged and must interpret it themselves.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Checklicense();
        
        /// <summary>
        /// Also an int despite its yes-or-no name; C# will not compare it with true, so callers
        /// must pick which numbers count as registered.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int IsRegistered();
        
        /// <summary>
        /// Marshalled as a VARIANT_BOOL like RegisterDlg. A failing HRESULT throws instead of
        /// yielding false.
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Execution();
        
        /// <summary>
        /// Takes and returns nothing but can still throw, because a failing HRESULT from the native
        /// method becomes an exception at this call.
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SafeTrans();
        
        /// <summary>
        /// Closes the run of methods at DispIds 1 to 15. Each property that follows is two methods,
        /// a getter and a setter, and each accessor takes a vtable slot of its own.
        /// </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SafeImport();
        
        /// <summary>
        /// A property and both of its accessors share one DispId. IDispatch callers choose get or
        /// put through the invoke flags, not through a separate number. The setter's [In] marks the
        /// value as passed in only.
        /// </summary>
        [DispId(16)]
        int EncodeNum1
        {
            // Read accessor of EncodeNum1; the 32-bit value comes back as the [out, retval] of the
            // native getter.
            [DispId(16)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(16)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        /// <summary>
        /// One of four int properties, EncodeNum1 to EncodeNum4, at consecutive DispIds 16 to 19.
        /// Values pass through as 32-bit integers with no managed check or transformation.
        /// </summary>
        [DispId(17)]
        int EncodeNum2
        {
            [DispId(17)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(17)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        [DispId(18)]
        int EncodeNum3
        {
            [DispId(18)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(18)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        /// <summary>
        /// Last of the four EncodeNum properties. Language follows at DispId 20, so inserting a
        /// property here would shift every later slot.
        /// </summary>
        [DispId(19)]
        int EncodeNum4
        {
            [DispId(19)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(19)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        /// <summary>
        /// Declared as int rather than an enum, so any 32-bit value can be set from managed code.
        /// Which values the component accepts is not enforced here.
        /// </summary>
        [DispId(20)]
        int Language
        {
            [DispId(20)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(20)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        /// <summary>
        /// Both accessors marshal as BSTR. The setter copies the managed string into a BSTR for the
        /// call, and the getter turns the returned BSTR into a managed string and frees the native
        /// copy. A null string is passed as a null BSTR.
        /// </summary>
        [DispId(21)]
        string ProductName
        {
            [DispId(21)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [DispId(21)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] [param: In()] set;
        }
        
        /// <summary>
        /// Same BSTR handling as ProductName. A null BSTR coming back from the getter arrives as
        /// null rather than as an empty string, so readers should allow for null.
        /// </summary>
        [DispId(22)]
        string CompanyName
        {
            [DispId(22)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [DispId(22)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] [param: In()] set;
        }
        
        /// <summary>
        /// String properties at DispIds 23 and 24 follow the same two-way BSTR marshalling as
        /// ProductName.
        /// </summary>
        [DispId(23)]
        string AdressLine1
        {
            [DispId(23)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [DispId(23)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] [param: In()] set;
        }
        
        /// <summary>
        /// Keep this next to AdressLine1: moving either one changes every later vtable slot.
        /// </summary>
        [DispId(24)]
        string AdressLine2
        {
            [DispId(24)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [DispId(24)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] [param: In()] set;
        }
        
        /// <summary>
        /// Readable and writable here, whereas ReadMaxExecs (DispId 6) only reads. Both reach the
        /// component, and the component decides how the two relate.
        /// </summary>
        [DispId(25)]
        int MaxExecs
        {
            [DispId(25)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(25)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        /// <summary>
        /// Setting this property and calling WriteCounter are distinct dispatch members, DispIds 26
        /// and 3, and may be handled differently by the component.
        /// </summary>
        [DispId(26)]
        int Counter
        {
            [DispId(26)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(26)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        /// <summary>
        /// A 32-bit value also readable through ReadDaysAllowed. DaysMultiplier (DispId 45) and
        /// DaysLeft (DispId 46) are further separate int properties.
        /// </summary>
        [DispId(27)]
        int DaysAllowed
        {
            [DispId(27)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(27)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        /// <summary>
        /// Property view at DispId 28, beside the WriteLicenseType and ReadLicenseType methods at
        /// DispIds 2 and 4.
        /// </summary>
        [DispId(28)]
        int LicenseType
        {
            [DispId(28)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(28)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        /// <summary>
        /// bool properties marshal as VARIANT_BOOL in both directions. The setter sends -1 for true
        /// and 0 for false.
        /// </summary>
        [DispId(29)]
        bool DefaultMessage
        {
            [DispId(29)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(29)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        [DispId(30)]
        bool Network
        {
            [DispId(30)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(30)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        /// <summary>
        /// Plain bool flag. Any effect on UsersCount, LogInUser, LogOutUser or the OnMaxUsers event
        /// is the component's affair; these declarations do not tie them together.
        /// </summary>
        [DispId(31)]
        bool LimitUsers
        {
            [DispId(31)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(31)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        /// <summary>
        /// Also a bool. The OnTerminate event (DispId 5 on ISafeSerialEvents) is a separate member
        /// with no declared link to this flag.
        /// </summary>
        [DispId(32)]
        bool AutoTerminate
        {
            [DispId(32)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(32)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        /// <summary>
        /// Typed as TxExpiration, which marshals as its underlying 32-bit int. An out-of-range cast
        /// value such as (TxExpiration)7 goes through unchanged.
        /// </summary>
        [DispId(33)]
        TxExpiration Expiration
        {
            [DispId(33)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(33)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        /// <summary>
        /// A writable int, not a string or System.Version. It ends the properties at DispIds 16 to
        /// 34; CustomerCode and ValidateCode take 35 and 36.
        /// </summary>
        [DispId(34)]
        int Version
        {
            [DispId(34)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(34)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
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
        
        /// <summary>
        /// Properties resume at DispId 37. Declared order and DispId order agree from 1 to 49,
        /// which keeps the vtable view and the dispatch view in step.
        /// </summary>
        [DispId(37)]
        bool LogFile
        {
            [DispId(37)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(37)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        /// <summary>
        /// Writable as well as readable. ResetError (DispId 39) is a separate call returning an
        /// int, so setting this property and calling ResetError are different dispatch members.
        /// </summary>
        [DispId(38)]
        int LastSSError
        {
            [DispId(38)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(38)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        /// <summary>
        /// Returns an int [out, retval] instead of void, and a failing HRESULT still throws before
        /// that value is read.
        /// </summary>
        [DispId(39)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ResetError();
        
        /// <summary>
        /// The path string is passed as a BSTR with no managed validation or normalisation on the
        /// way.
        /// </summary>
        [DispId(40)]
        string SSPath
        {
            [DispId(40)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [DispId(40)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] [param: In()] set;
        }
        
        [DispId(41)]
        bool OldFormat
        {
            [DispId(41)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(41)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        /// <summary>
        /// Visible and Enabled are plain bool properties at DispIds 42 and 43 and marshal as
        /// VARIANT_BOOL like the other flags.
        /// </summary>
        [DispId(42)]
        bool Visible
        {
            [DispId(42)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(42)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        [DispId(43)]
        bool Enabled
        {
            [DispId(43)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(43)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        /// <summary>
        /// short maps to a 16-bit COM integer. Values outside -32768 to 32767 need an explicit cast
        /// in C#, which wraps them before they are sent; for example, (short)40000 becomes -25536.
        /// </summary>
        [DispId(44)]
        short Cursor
        {
            [DispId(44)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(44)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        [DispId(45)]
        int DaysMultiplier
        {
            [DispId(45)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(45)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        /// <summary>
        /// Has a setter as well as a getter, so the interface allows writing it. What a write does
        /// is up to the component.
        /// </summary>
        [DispId(46)]
        int DaysLeft
        {
            [DispId(46)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(46)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        [DispId(47)]
        int UsersCount
        {
            [DispId(47)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(47)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        /// <summary>
        /// LogInUser and LogOutUser take no arguments and return nothing, so a failed HRESULT
        /// exception is the only result a caller can observe.
        /// </summary>
        [DispId(48)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void LogInUser();
        
        /// <summary>
        /// Final slot of ISafeSerial. Any member added after it must exist at the same place in the
        /// native component, or early-bound calls would reach the wrong code.
        /// </summary>
        [DispId(49)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void LogOutUser();
    }
    
    /// <summary>
    /// Shares its GUID with ISafeSerial as the coclass pattern requires. With the CoClass attribute
    /// C# accepts new SafeSerial(), which creates SafeSerialClass and yields an object exposing
    /// both the ISafeSerial members and the ISafeSerialEvents_Event events.
    /// </summary>
    [ComImport()]
    [Guid("E242A781-E945-11D2-BDA2-0000C0EB2A6A")]
    [CoClass(typeof(SafeSerialClass))]
    public interface SafeSerial : ISafeSerial, ISafeSerialEvents_Event
    {
    }
    
    /// <summary>
    /// Managed-only view of the events. It carries no GUID or ComImport, and ComVisible(false)
    /// keeps it out of any type library exported from this assembly. Each event name matches a
    /// method of ISafeSerialEvents.
    /// </summary>
    [ComVisible(false)]
    public interface ISafeSerialEvents_Event
    {
        /// <summary>
        /// Pairs with ISafeSerialEvents.OnMaxExecsDone, DispId 1.
        /// </summary>
        event ISafeSerialEvents_OnMaxExecsDoneEventHandler OnMaxExecsDone;
        
        /// <summary>
        /// Pairs with ISafeSerialEvents.OnNotRegistered, DispId 2.
        /// </summary>
        event ISafeSerialEvents_OnNotRegisteredEventHandler OnNotRegistered;
        
        /// <summary>
        /// Pairs with ISafeSerialEvents.OnTimeExpired, DispId 3.
        /// </summary>
        event ISafeSerialEvents_OnTimeExpiredEventHandler OnTimeExpired;
        
        /// <summary>
        /// Pairs with ISafeSerialEvents.OnMaxUsers, DispId 4. The events here follow the dispatch
        /// interface's DispId order, while the delegate types further down are declared in
        /// alphabetical order.
        /// </summary>
        event ISafeSerialEvents_OnMaxUsersEventHandler OnMaxUsers;
        
        /// <summary>
        /// Pairs with ISafeSerialEvents.OnTerminate, DispId 5.
        /// </summary>
        event ISafeSerialEvents_OnTerminateEventHandler OnTerminate;
    }
    
    /// <summary>
    /// The coclass is licensed, creatable and a control. ClassInterfaceType.None means no extra class
    /// interface is generated; callers reach the object only through the listed interfaces.
    /// </summary>
    [ComImport()]
    [Guid("E242A783-E945-11D2-BDA2-0000C0EB2A6A")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("sase.ISafeSerialEvents\0\0")]
    [TypeLibType(TypeLibTypeFlags.FControl | TypeLibTypeFlags.FLicensed | TypeLibTypeFlags.FCanCreate)]
    public class SafeSerialClass : ISafeSerial, SafeSerial, ISafeSerialEvents_Event
    {
        
        /// <summary>
        /// These extern members mirror ISafeSerial one for one. Keep the same DispIds, signatures
        /// and order as the interface.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Loaded();
        
        /// <summary>
        /// Implicitly implements ISafeSerial.WriteLicenseType by matching name and signature. If
        /// the parameter type here changes, that match breaks and the build reports the interface
        /// member as not implemented.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void WriteLicenseType([In()] int number);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void WriteCounter([In()] int number);
        
        /// <summary>
        /// A call made through a SafeSerialClass reference and one made through ISafeSerial both
        /// end in the same native method. Keep the return type identical to the interface's, or the
        /// implicit implementation no longer matches.
        /// </summary>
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
        
        /// <summary>
        /// Must keep the lower-case name readcounter to match the interface member it implements.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int readcounter();
        
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int ReadDaysAllowed();
        
        /// <summary>
        /// Like the interface, this relies on the default VARIANT_BOOL marshalling for its bool
        /// result; adding a MarshalAs on one side only would make the two declarations disagree.
        /// </summary>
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
        
        /// <summary>
        /// Each accessor is extern and has no managed body, and the runtime forwards it to the
        /// native getter or setter for DispId 16.
        /// </summary>
        [DispId(16)]
        public virtual extern int EncodeNum1
        {
            [DispId(16)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(16)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        [DispId(17)]
        public virtual extern int EncodeNum2
        {
            [DispId(17)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(17)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        [DispId(18)]
        public virtual extern int EncodeNum3
        {
            [DispId(18)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(18)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        [DispId(19)]
        public virtual extern int EncodeNum4
        {
            [DispId(19)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(19)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        [DispId(20)]
        public virtual extern int Language
        {
            [DispId(20)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(20)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        /// <summary>
        /// Both BSTR MarshalAs attributes must appear here exactly as on ISafeSerial.ProductName so
        /// that calls through the class and through the interface marshal alike.
        /// </summary>
        [DispId(21)]
        public virtual extern string ProductName
        {
            [DispId(21)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [DispId(21)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] [param: In()] set;
        }
        
        [DispId(22)]
        public virtual extern string CompanyName
        {
            [DispId(22)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [DispId(22)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] [param: In()] set;
        }
        
        [DispId(23)]
        public virtual extern string AdressLine1
        {
            [DispId(23)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [DispId(23)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] [param: In()] set;
        }
        
        [DispId(24)]
        public virtual extern string AdressLine2
        {
            [DispId(24)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [DispId(24)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] [param: In()] set;
        }
        
        [DispId(25)]
        public virtual extern int MaxExecs
        {
            [DispId(25)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(25)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        [DispId(26)]
        public virtual extern int Counter
        {
            [DispId(26)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(26)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        [DispId(27)]
        public virtual extern int DaysAllowed
        {
            [DispId(27)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(27)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        [DispId(28)]
        public virtual extern int LicenseType
        {
            [DispId(28)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(28)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        [DispId(29)]
        public virtual extern bool DefaultMessage
        {
            [DispId(29)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(29)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        [DispId(30)]
        public virtual extern bool Network
        {
            [DispId(30)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(30)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        [DispId(31)]
        public virtual extern bool LimitUsers
        {
            [DispId(31)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(31)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        [DispId(32)]
        public virtual extern bool AutoTerminate
        {
            [DispId(32)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(32)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        /// <summary>
        /// Same TxExpiration type as the interface property; switching either side to int would
        /// break the implicit implementation.
        /// </summary>
        [DispId(33)]
        public virtual extern TxExpiration Expiration
        {
            [DispId(33)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(33)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        [DispId(34)]
        public virtual extern int Version
        {
            [DispId(34)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(34)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        [DispId(35)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string CustomerCode();
        
        /// <summary>
        /// Passes unlockcode in as a BSTR and returns the component's answer as a new managed
        /// string. A null argument goes out as a null BSTR.
        /// </summary>
        [DispId(36)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string ValidateCode([MarshalAs(UnmanagedType.BStr)] [In()] string unlockcode);
        
        [DispId(37)]
        public virtual extern bool LogFile
        {
            [DispId(37)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(37)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        [DispId(38)]
        public virtual extern int LastSSError
        {
            [DispId(38)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(38)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        /// <summary>
        /// Mirrors ISafeSerial.ResetError at DispId 39, with the same int [out, retval] result.
        /// </summary>
        [DispId(39)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int ResetError();
        
        [DispId(40)]
        public virtual extern string SSPath
        {
            [DispId(40)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [DispId(40)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] [param: In()] set;
        }
        
        [DispId(41)]
        public virtual extern bool OldFormat
        {
            [DispId(41)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(41)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        [DispId(42)]
        public virtual extern bool Visible
        {
            [DispId(42)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(42)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        [DispId(43)]
        public virtual extern bool Enabled
        {
            [DispId(43)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(43)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        /// <summary>
        /// Must stay short to match the interface; widening it to int would change the native
        /// signature the runtime expects.
        /// </summary>
        [DispId(44)]
        public virtual extern short Cursor
        {
            [DispId(44)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(44)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        [DispId(45)]
        public virtual extern int DaysMultiplier
        {
            [DispId(45)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(45)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        [DispId(46)]
        public virtual extern int DaysLeft
        {
            [DispId(46)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(46)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        [DispId(47)]
        public virtual extern int UsersCount
        {
            [DispId(47)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [DispId(47)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set;
        }
        
        [DispId(48)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void LogInUser();
        
        /// <summary>
        /// Last mirrored method. The five events below complete the members that
        /// ISafeSerialEvents_Event requires.
        /// </summary>
        [DispId(49)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void LogOutUser();
        
        /// <summary>
        /// Like the methods, the event's add and remove accessors have no managed body. Handlers
        /// are parameterless delegates of the matching type declared below.
        /// </summary>
        public virtual extern event ISafeSerialEvents_OnMaxExecsDoneEventHandler OnMaxExecsDone;
        
        /// <summary>
        /// A handler attached here runs when the component raises OnNotRegistered, DispId 2 on
        /// ISafeSerialEvents.
        /// </summary>
        public virtual extern event ISafeSerialEvents_OnNotRegisteredEventHandler OnNotRegistered;
        
        /// <summary>
        /// A handler attached here runs when the component raises OnTimeExpired, DispId 3.
        /// </summary>
        public virtual extern event ISafeSerialEvents_OnTimeExpiredEventHandler OnTimeExpired;
        
        /// <summary>
        /// A handler attached here runs when the component raises OnMaxUsers, DispId 4.
        /// </summary>
        public virtual extern event ISafeSerialEvents_OnMaxUsersEventHandler OnMaxUsers;
        
        /// <summary>
        /// A handler attached here runs when the component raises OnTerminate, DispId 5.
        /// </summary>
        public virtual extern event ISafeSerialEvents_OnTerminateEventHandler OnTerminate;
    }
    
    /// <summary>
    /// These delegates are managed-only event handler types and are hidden from COM. They take no
    /// arguments because the matching event methods take none.
    /// </summary>
    [ComVisible(false)]
    public delegate void ISafeSerialEvents_OnMaxExecsDoneEventHandler();
    
    /// <summary>
    /// Handler type for OnMaxUsers, which the component raises at DispId 4. Delegates take no
    /// vtable slot, so the order they are declared in does not matter.
    /// </summary>
    [ComVisible(false)]
    public delegate void ISafeSerialEvents_OnMaxUsersEventHandler();
    
    /// <summary>
    /// Handler type for OnNotRegistered, raised at DispId 2.
    /// </summary>
    [ComVisible(false)]
    public delegate void ISafeSerialEvents_OnNotRegisteredEventHandler();
    
    /// <summary>
    /// Handler type for OnTerminate, raised at DispId 5.
    /// </summary>
    [ComVisible(false)]
    public delegate void ISafeSerialEvents_OnTerminateEventHandler();
    
    /// <summary>
    /// Handler type for OnTimeExpired, raised at DispId 3.
    /// </summary>
    [ComVisible(false)]
    public delegate void ISafeSerialEvents_OnTimeExpiredEventHandler();
    
    /// <summary>
    /// This is a pure IDispatch interface. The component fires these events by DispId, so the
    /// DispIds matter here and slot order does not.
    /// </summary>
    [ComImport()]
    [Guid("E242A782-E945-11D2-BDA2-0000C0EB2A6A")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ISafeSerialEvents
    {
        
        /// <summary>
        /// PreserveSig keeps the call signature exactly as declared, with no HRESULT-to-exception
        /// rewriting when the event is raised.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnMaxExecsDone();
        
        /// <summary>
        /// DispId 2 must stay on OnNotRegistered. The component raises events by number, so
        /// swapping two DispIds would run the wrong handlers.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnNotRegistered();
        
        /// <summary>
        /// DispId 3 binds the component's notification to OnTimeExpired and its managed event.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnTimeExpired();
        
        /// <summary>
        /// DispId 4 binds the component's notification to OnMaxUsers and its managed event.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnMaxUsers();
        
        /// <summary>
        /// DispId 5 binds the component's notification to OnTerminate, the last of the five events.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnTerminate();
    }
}
