/*
 * Declares the per-session COM interface. After the name-lookup members it covers session opening,
 * closing and identity queries, error-message lookup, and saving, restoring and resetting named
 * interfaces. It also covers dependency lists, plugin and port queries, and inspection of saved
 * files by port. Every member is an InternalCall extern, so each call goes to the COM object
 * through interop. Lists come back as a count plus a System.Array marshalled as a SAFEARRAY.
 * Inputs that name several interfaces or ports are passed the same way.
 */
namespace WelleZa
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Per-session interface, reached through GetSessionInterface on the manager. Like the manager's
    /// IWelleZaManager, it is dual and dispatchable and redeclares the inherited members first.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("07DACDD2-ABA5-11D5-867C-0010B5484553")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface ITallalorTestSession : ITallalorGetInterfaceByName
    {
        
        /// <summary>
        /// A ComImport interface's vtable holds only its own declared members after IDispatch, so
        /// the two inherited members are declared again here to fill the first slots. Removing or
        /// reordering any member shifts every later call onto the wrong slot. The result comes back
        /// as a raw IUnknown, so the caller casts it to the interface it expects.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [System.Runtime.InteropServices.DispId(1610743808)]
        object GetInterfaceByName([In] [MarshalAs(UnmanagedType.BStr)] string InterfaceName);
        
        /// <summary>
        /// Count and the array are both [In, Out] by ref. The caller's values are marshalled in and
        /// whatever the object writes back replaces them, so both must be variables.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743809)]
        void ListInterfaces([In] [Out] ref int Count, [In] [Out] ref System.Array pInterfaceNames);
        
        /// <summary>
        /// The DispIds move to a second block here, after the two redeclared members. The session
        /// type goes in as a BStr name with a mode enum, and an int comes back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809344)]
        int OpenSession([In] [MarshalAs(UnmanagedType.BStr)] string SessionType, [In] EWelleZaMode SessionMode);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809345)]
        void CloseSession();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809346)]
        void CloseSessionForce();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809347)]
        int GetHandle();
        
        /// <summary>
        /// This GetType returns a BStr from the COM object and is a separate member from
        /// object.GetType, with a different return type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(1610809348)]
        string GetType();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809349)]
        EWelleZaMode GetMode();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809350)]
        int GetListeningPort();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809351)]
        EWelleZaContext GetContext();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(1610809352)]
        string GetSessionLabel([In] int SessionHandle);
        
        /// <summary>
        /// GetErrorMessage and GetLastErrorMessage share one signature, an int code in and a BStr
        /// out, and the interface shows no other difference between them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(1610809353)]
        string GetErrorMessage([In] int ErrorCode);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(1610809354)]
        string GetLastErrorMessage([In] int ErrorCode);
        
        /// <summary>
        /// Same count-and-array pattern as ListInterfaces: both are passed by ref and replaced by
        /// the object's output.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809355)]
        void ListSaveableInterfaces([In] [Out] ref int Count, [In] [Out] ref System.Array InterfaceNames);
        
        /// <summary>
        /// Takes an interface name as a BStr and returns names through the same by-ref count and
        /// array.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809356)]
        void ListDependencies([In] [MarshalAs(UnmanagedType.BStr)] string InterfaceName, [In] [Out] ref int Count, [In] [Out] ref System.Array InterfaceNames);
        
        /// <summary>
        /// Same shape as ListDependencies; only the COM object defines how its result differs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809357)]
        void ListAllDependencies([In] [MarshalAs(UnmanagedType.BStr)] string InterfaceName, [In] [Out] ref int Count, [In] [Out] ref System.Array InterfaceNames);
        
        /// <summary>
        /// The description comes back through a ref BStr rather than a return value, so the
        /// caller's string is marshalled in and then replaced.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809358)]
        void GetSaveableInterfaceDescription([In] [MarshalAs(UnmanagedType.BStr)] string InterfaceName, [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string pDescription);
        
        /// <summary>
        /// Here Count and the array are inputs only: Count is passed by value and the array is [In]
        /// by ref, so nothing the object writes comes back. The object receives Count alongside the
        /// array's own length.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809359)]
        void SaveInterfaces([In] [MarshalAs(UnmanagedType.BStr)] string Filename, [In] int Count, [In] ref System.Array InterfaceNames);
        
        /// <summary>
        /// SaveSession and RestoreSession take only a file name as a BStr, with no list of
        /// interfaces.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809360)]
        void SaveSession([In] [MarshalAs(UnmanagedType.BStr)] string Filename);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809361)]
        void RestoreSession([In] [MarshalAs(UnmanagedType.BStr)] string Filename);
        
        /// <summary>
        /// Reads names from a saved file and returns them through a by-ref count and array, the
        /// same shape RestoreInterfaces takes as input.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809362)]
        void ListSavedInterfaces([In] [MarshalAs(UnmanagedType.BStr)] string Filename, [In] [Out] ref int Count, [In] [Out] ref System.Array InterfaceNames);
        
        /// <summary>
        /// As in SaveInterfaces, Count and the array are passed in only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809363)]
        void RestoreInterfaces([In] [MarshalAs(UnmanagedType.BStr)] string Filename, [In] int Count, [In] ref System.Array InterfaceNames);
        
        /// <summary>
        /// Takes no arguments, unlike ResetInterfaces below, which names what to reset.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809364)]
        void ResetSession();
        
        /// <summary>
        /// Uses the same input-only count and array as SaveInterfaces.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809365)]
        void ResetInterfaces([In] int Count, [In] ref System.Array InterfaceNames);
        
        /// <summary>
        /// The plugin type goes in as a BStr, and the answer comes back as a plain int, not a bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809366)]
        int IsPluginEnabled([In] [MarshalAs(UnmanagedType.BStr)] string PluginType);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809367)]
        int GetNumPorts();
        
        /// <summary>
        /// Same by-ref count-and-array output as the other list methods, read from the named file.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809368)]
        void GetSavedPorts([In] [MarshalAs(UnmanagedType.BStr)] string Filename, [In] [Out] ref int Count, [In] [Out] ref System.Array PortHandles);
        
        /// <summary>
        /// Ports go in as an input-only count and an array of names, like SaveInterfaces.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809369)]
        void RestoreSessionOnPorts([In] [MarshalAs(UnmanagedType.BStr)] string Filename, [In] int Count, [In] ref System.Array PortNames);
        
        /// <summary>
        /// ListSavedPorts, ListSavedPortTypes and ListSavedPortComments each fill one by-ref count
        /// and array for a single saved file.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809370)]
        void ListSavedPorts([In] [MarshalAs(UnmanagedType.BStr)] string Filename, [In] [Out] ref int pCount, [In] [Out] ref System.Array psaPortLabels);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809371)]
        void ListSavedPortTypes([In] [MarshalAs(UnmanagedType.BStr)] string Filename, [In] [Out] ref int pCount, [In] [Out] ref System.Array psaPortTypes);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809372)]
        void ListSavedPortComments([In] [MarshalAs(UnmanagedType.BStr)] string Filename, [In] [Out] ref int pCount, [In] [Out] ref System.Array psaPortComments);
        
        /// <summary>
        /// Takes two BStr inputs, a file name and a label, and returns a BStr; GetSavedPortComment
        /// has the same shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(1610809373)]
        string GetSavedPortType([In] [MarshalAs(UnmanagedType.BStr)] string Filename, [In] [MarshalAs(UnmanagedType.BStr)] string portLabel);
        
        /// <summary>
        /// Fills two count-and-array pairs from one file in a single call, each pair with its own
        /// count: labels into pLabelCount and psaPortLabels, and types into pTypeCount and
        /// psaPortTypes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809374)]
        void PreviewFile([In] [MarshalAs(UnmanagedType.BStr)] string Filename, [In] [Out] ref int pLabelCount, [In] [Out] ref System.Array psaPortLabels, [In] [Out] ref int pTypeCount, [In] [Out] ref System.Array psaPortTypes);
        
        /// <summary>
        /// Last member, so it holds the final vtable slot; any member added to this interface must
        /// come after it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(1610809375)]
        string GetSavedPortComment([In] [MarshalAs(UnmanagedType.BStr)] string Filename, [In] [MarshalAs(UnmanagedType.BStr)] string portLabel);
    }
}
