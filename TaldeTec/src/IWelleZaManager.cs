/*
 * Declares how managed code calls a COM object that opens and closes int-handled sessions, reports
 * each session's type, ports, context, label and process ID, lists items through count-and-array
 * pairs, returns error text and controls GUI connections per session. The runtime supplies every
 * body: each call goes through the COM object's vtable, or by dispatch ID, so declaration order
 * and signatures must match the type library exactly. Strings cross as BSTRs, and any failing
 * HRESULT is raised as an exception instead of being returned. Callers normally get a handle from
 * OpenSession first and pass it to the per-session members.
 */
namespace TaldeTec
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using WelleZa;
    
    
    /// <summary>
    /// COM interface bound to an existing type library by this GUID; the GUID must not change, or
    /// the cast from the COM object fails with an invalid-cast error. It is dual and dispatchable,
    /// so it can be called through the vtable or by dispatch ID.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("0EA803ED-3F04-11D3-AD93-0060B0EB18B4")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface IWelleZaManager : ITallalorGetInterfaceByName
    {
        
        /// <summary>
        /// The two members from the base interface are declared again first, because a ComImport
        /// interface does not inherit its base's vtable slots. Removing or moving them would shift
        /// every later slot, and calls would reach the wrong native method. The result comes back
        /// as a raw IUnknown-based object that the caller must cast to the interface it asked for
        /// by name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [System.Runtime.InteropServices.DispId(1610743808)]
        object GetInterfaceByName([In] [MarshalAs(UnmanagedType.BStr)] string InterfaceName);
        
        /// <summary>
        /// Both arguments are passed by reference and can be replaced by the callee, so the caller
        /// must initialise them and then read Count together with the returned array. The same
        /// count-and-array pattern is used by every List member below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743809)]
        void ListInterfaces([In] [Out] ref int Count, [In] [Out] ref System.Array pInterfaceNames);
        
        /// <summary>
        /// The dispatch IDs switch from the 1610743808 range to the 1610809344 range here, which
        /// marks where this interface's own members begin after the inherited ones. Because
        /// PreserveSig is not set, the int result is the method's return value, not an HRESULT;
        /// failures surface as exceptions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809344)]
        int OpenSession([In] [MarshalAs(UnmanagedType.BStr)] string SessionType, [In] EWelleZaMode SessionMode);
        
        /// <summary>
        /// Takes the int handle that OpenSession produced; the same handle type is used by every
        /// per-session member that follows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809345)]
        void CloseSession([In] int SessionHandle);
        
        /// <summary>
        /// Has the same signature as CloseSession and a separate vtable slot directly after it, so
        /// the two must not be swapped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809346)]
        void KillSession([In] int SessionHandle);
        
        /// <summary>
        /// Unlike ListOpenSessions below, this member takes no handle, so it can be called before
        /// any session has been opened.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809347)]
        void ListSessionTypes([In] [Out] ref int Count, [In] [Out] ref System.Array SessionTypes);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809348)]
        void ListOpenSessions([In] [Out] ref int Count, [In] [Out] ref System.Array SessionHandles);
        
        /// <summary>
        /// Adds a session-type string in front of the usual count-and-array pair, using the same
        /// type string that OpenSession accepts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809349)]
        void ListOpenSessionsByType([In] [MarshalAs(UnmanagedType.BStr)] string SessionType, [In] [Out] ref int Count, [In] [Out] ref System.Array SessionHandles);
        
        /// <summary>
        /// The returned BSTR is converted to a managed string, and the marshaller frees the native
        /// copy.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(1610809350)]
        string GetSessionType([In] int SessionHandle);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809351)]
        int GetSessionPort([In] int SessionHandle);
        
        /// <summary>
        /// Returns a value of the EWelleZaContext enum defined in the WelleZa namespace; it is not
        /// marshalled as a string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809352)]
        EWelleZaContext GetSessionContext([In] int SessionHandle);
        
        /// <summary>
        /// Marshalling as Interface gives a typed ITallalorTestSession wrapper, so no cast is
        /// needed, unlike the IUnknown object returned by GetInterfaceByName.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(1610809353)]
        ITallalorTestSession GetSessionInterface([In] int SessionHandle);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809354)]
        void SetSessionLabel([In] int SessionHandle, [In] [MarshalAs(UnmanagedType.BStr)] string SessionLabel);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(1610809355)]
        string GetSessionLabel([In] int SessionHandle);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809356)]
        int GetSessionPid([In] int SessionHandle);
        
        /// <summary>
        /// This is the only member in the interface that takes no arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809357)]
        void PendingSessionClosed();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809358)]
        void FatalSessionError([In] int SessionHandle, [In] [MarshalAs(UnmanagedType.BStr)] string Message);
        
        /// <summary>
        /// Takes an error code and returns its text as a BSTR; a code the COM object does not
        /// recognise shows up as an exception, not an empty result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(1610809359)]
        string GetErrorMessage([In] int ErrorCode);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(1610809360)]
        string GetLastErrorMessage([In] int ErrorCode);
        
        /// <summary>
        /// ConnectGui, DisconnectGui, IsGuiConnectionAllowed and GetNumGuiConnections all key on
        /// the same pair of session handle and GUI type string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809361)]
        void ConnectGui([In] int SessionHandle, [In] [MarshalAs(UnmanagedType.BStr)] string GuiType);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809362)]
        void DisconnectGui([In] int SessionHandle, [In] [MarshalAs(UnmanagedType.BStr)] string GuiType);
        
        /// <summary>
        /// Returns a plain int, not a bool, so callers test it against zero themselves.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809363)]
        int IsGuiConnectionAllowed([In] int SessionHandle, [In] [MarshalAs(UnmanagedType.BStr)] string GuiType);
        
        /// <summary>
        /// Unlike the other List members, this one is scoped to a single session through its
        /// leading handle argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809364)]
        void ListSessionPorts([In] int SessionHandle, [In] [Out] ref int Count, [In] [Out] ref System.Array PortHandles);
        
        /// <summary>
        /// The two ref ints are in-out, so the caller must initialise them before the call and read
        /// the module and port numbers back from them afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809365)]
        void GetSessionPortDetails([In] int SessionHandle, [In] int PortHandle, [In] [Out] ref int pModuleNumber, [In] [Out] ref int pPortNumber);
        
        /// <summary>
        /// Takes a module and port number, the pair returned by GetSessionPortDetails, instead of a
        /// port handle, and writes the result into the caller's ETallalorPortType variable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809366)]
        void GetSessionPortType([In] int SessionHandle, [In] int ModuleNumber, [In] int PortNumber, [In] [Out] ref ETallalorPortType pPortType);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809367)]
        void GetSessionPortSubinterfaces([In] int SessionHandle, [In] int PortHandle, [In] [Out] ref int pPortSubinterfaces);
        
        /// <summary>
        /// This is the only member that uses out parameters, so the caller does not need to
        /// initialise the three uint results. They come back unsigned, unlike the int values used
        /// elsewhere.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809368)]
        void GetDPacketAddress([In] int SessionHandle, [In] int PortHandle, out uint pIpAddress, out uint pPortNumber, out uint pPortIndex);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809369)]
        int GetNumGuiConnections([In] int SessionHandle, [In] [MarshalAs(UnmanagedType.BStr)] string GuiType);
        
        /// <summary>
        /// Takes only a GUI type and no session handle, so the limit applies across sessions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809370)]
        int GetMaxGuiConnections([In] [MarshalAs(UnmanagedType.BStr)] string GuiType);
        
        /// <summary>
        /// Sets the value that GetMaxGuiConnections reads back for the same GUI type string. As the
        /// last vtable slot, it is the only place where a new member could be added without
        /// shifting existing ones.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809371)]
        void SetMaxGuiConnections([In] [MarshalAs(UnmanagedType.BStr)] string GuiType, [In] int MaxGuiSessions);
    }
}
