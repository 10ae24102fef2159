namespace TaldeTec
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// COM interface bound to an existing type library by this GUID; the GUID must not change, or
    /// the cast from the COM object fails with an invalid-cast error. TypeLibType 4160 is FDual
    /// plus FDispatchable, so it can be called through the vtable or by dispatch ID.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("0EA803ED-3F04-11D3-AD93-0060B0EB18B4")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface IWelleZaManager : ITallalorGetInterfaceByName
    {
        
        /// <summary>
        /// The InternalCall attribute on every member marks it as implemented by the runtime's COM
        /// call stub, not by managed code. Members must stay in declaration order, because each
        /// slot maps to the unmanaged vtable position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [System.Runtime.InteropServices.DispId(1610743808)]
        object GetInterfaceByName([In] [MarshalAs(UnmanagedType.BStr)] string InterfaceName);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743809)]
        void ListInterfaces([In] [Out] ref int Count, [In] [Out] ref System.Array pInterfaceNames);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809344)]
        int OpenSession([In] [MarshalAs(UnmanagedType.BStr)] string SessionType, [In] EWelleZaMode SessionMode);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809345)]
        void CloseSession([In] int SessionHandle);
        
        /// <summary>
        /// A separate slot from CloseSession; the two are distinct calls to the session manager and
        /// must not be swapped in declaration order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809346)]
        void KillSession([In] int SessionHandle);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809347)]
        void ListSessionTypes([In] [Out] ref int Count, [In] [Out] ref System.Array SessionTypes);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809348)]
        void ListOpenSessions([In] [Out] ref int Count, [In] [Out] ref System.Array SessionHandles);
        
        /// <summary>
        /// Same in/out Count and array pattern as ListOpenSessions, narrowed by the session type
        /// string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809349)]
        void ListOpenSessionsByType([In] [MarshalAs(UnmanagedType.BStr)] string SessionType, [In] [Out] ref int Count, [In] [Out] ref System.Array SessionHandles);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(1610809350)]
        string GetSessionType([In] int SessionHandle);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809351)]
        int GetSessionPort([In] int SessionHandle);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809352)]
        EWelleZaContext GetSessionContext([In] int SessionHandle);
        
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
        /// Takes no handle, unlike the other session calls, so it cannot name which session it
        /// refers to.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809357)]
        void PendingSessionClosed();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809358)]
        void FatalSessionError([In] int SessionHandle, [In] [MarshalAs(UnmanagedType.BStr)] string Message);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(1610809359)]
        string GetErrorMessage([In] int ErrorCode);
        
        /// <summary>
        /// Keeps the same signature as GetErrorMessage but sits in a different slot and dispatch
        /// ID. A caller must pick the method by name; the two are not interchangeable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(1610809360)]
        string GetLastErrorMessage([In] int ErrorCode);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809361)]
        void ConnectGui([In] int SessionHandle, [In] [MarshalAs(UnmanagedType.BStr)] string GuiType);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809362)]
        void DisconnectGui([In] int SessionHandle, [In] [MarshalAs(UnmanagedType.BStr)] string GuiType);
        
        /// <summary>
        /// Returns int, not bool, so the caller gets the raw COM value and must compare it itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809363)]
        int IsGuiConnectionAllowed([In] int SessionHandle, [In] [MarshalAs(UnmanagedType.BStr)] string GuiType);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809364)]
        void ListSessionPorts([In] int SessionHandle, [In] [Out] ref int Count, [In] [Out] ref System.Array PortHandles);
        
        /// <summary>
        /// Module and port numbers come back through ref parameters, not a return value. Initialise
        /// both before the call, because ref requires a definitely assigned value going in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809365)]
        void GetSessionPortDetails([In] int SessionHandle, [In] int PortHandle, [In] [Out] ref int pModuleNumber, [In] [Out] ref int pPortNumber);
        
        /// <summary>
        /// Takes module and port numbers, not the port handle that its neighbours take. Get them
        /// from GetSessionPortDetails first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809366)]
        void GetSessionPortType([In] int SessionHandle, [In] int ModuleNumber, [In] int PortNumber, [In] [Out] ref ETallalorPortType pPortType);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809367)]
        void GetSessionPortSubinterfaces([In] int SessionHandle, [In] int PortHandle, [In] [Out] ref int pPortSubinterfaces);
        
        /// <summary>
        /// The only members here that use out with uint: nothing is passed in, and all three values
        /// arrive unsigned. Convert them with care before mixing them with the int handles used
        /// elsewhere.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809368)]
        void GetDPacketAddress([In] int SessionHandle, [In] int PortHandle, out uint pIpAddress, out uint pPortNumber, out uint pPortIndex);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809369)]
        int GetNumGuiConnections([In] int SessionHandle, [In] [MarshalAs(UnmanagedType.BStr)] string GuiType);
        
        /// <summary>
        /// Get and SetMaxGuiConnections are keyed only by GUI type, not by session, so a limit set
        /// here is not tied to one session handle.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809370)]
        int GetMaxGuiConnections([In] [MarshalAs(UnmanagedType.BStr)] string GuiType);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809371)]
        void SetMaxGuiConnections([In] [MarshalAs(UnmanagedType.BStr)] string GuiType, [In] int MaxGuiSessions);
    }
    
    /// <summary>
    /// Outgoing event interface that a sink implements to receive notices from the session manager.
    /// InterfaceType 1 makes it IUnknown-based, so events arrive through vtable calls in
    /// declaration order, not by dispatch ID. TypeLibType 256 marks it as OLE Automation
    /// compatible.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("A7DEF21B-51A1-11D2-8AE2-0060B067A57C")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(256)))]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(1)))]
    public interface IWelleZaManagerEvents
    {
        
        /// <summary>
        /// Method order defines the sink's vtable layout; moving a member would make the sink
        /// receive the wrong event.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SessionOpened(int Handle);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SessionClosed(int Handle);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SessionLabelChanged(int Handle);
        
        /// <summary>
        /// Takes no arguments; it is the only event with no handle.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SessionManagerBeingDestroyed();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Connection(int Handle);
        
        /// <summary>
        /// Carries a handle and a message, unlike the other per-session events, which pass only a
        /// handle.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SessionDying([In] int SessionHandle, [In] [MarshalAs(UnmanagedType.BStr)] string Message);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MaxGuiConnectionsChanged([In] [MarshalAs(UnmanagedType.BStr)] string GuiType, [In] int MaxGuiConnections);
    }
    
    /// <summary>
    /// ComVisible(false) keeps these delegates out of any exported type library. They are
    /// managed-side handler shapes, and each one mirrors one method of the events interface,
    /// parameter for parameter.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IWelleZaManagerEvents_ConnectionEventHandler(int Handle);
    
    /// <summary>
    /// Its parameter attributes repeat those of MaxGuiConnectionsChanged so the signatures line up
    /// exactly.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IWelleZaManagerEvents_MaxGuiConnectionsChangedEventHandler([In] [MarshalAs(UnmanagedType.BStr)] string GuiType, [In] int MaxGuiConnections);
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IWelleZaManagerEvents_SessionClosedEventHandler(int Handle);
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IWelleZaManagerEvents_SessionDyingEventHandler([In] int SessionHandle, [In] [MarshalAs(UnmanagedType.BStr)] string Message);
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IWelleZaManagerEvents_SessionLabelChangedEventHandler(int Handle);
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IWelleZaManagerEvents_SessionManagerBeingDestroyedEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IWelleZaManagerEvents_SessionOpenedEventHandler(int Handle);
    
    /// <summary>
    /// Per-session interface, reached through GetSessionInterface on the manager. It follows the
    /// same dual, dispatchable type-library binding and the same rule of redeclaring the inherited
    /// members first.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("07DACDD2-ABA5-11D5-867C-0010B5484553")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface ITallalorTestSession : ITallalorGetInterfaceByName
    {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [System.Runtime.InteropServices.DispId(1610743808)]
        object GetInterfaceByName([In] [MarshalAs(UnmanagedType.BStr)] string InterfaceName);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743809)]
        void ListInterfaces([In] [Out] ref int Count, [In] [Out] ref System.Array pInterfaceNames);
        
        /// <summary>
        /// Uses the same dispatch ID and slot position as the manager's OpenSession, but lives in
        /// this interface's own vtable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809344)]
        int OpenSession([In] [MarshalAs(UnmanagedType.BStr)] string SessionType, [In] EWelleZaMode SessionMode);
        
        /// <summary>
        /// Takes no handle: it acts on the session this object stands for. The manager's
        /// CloseSession, by contrast, needs a handle.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809345)]
        void CloseSession();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809346)]
        void CloseSessionForce();
        
        /// <summary>
        /// Returns the same kind of handle the manager's per-handle methods take, so this object
        /// can be related back to the manager's lists.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809347)]
        int GetHandle();
        
        /// <summary>
        /// This hides object.GetType. It returns the session type string only when called through
        /// this interface type; on a variable typed as the concrete object, the call resolves to
        /// object.GetType.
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
        
        /// <summary>
        /// Still takes a handle, even though this object already stands for a single session.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(1610809352)]
        string GetSessionLabel([In] int SessionHandle);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(1610809353)]
        string GetErrorMessage([In] int ErrorCode);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(1610809354)]
        string GetLastErrorMessage([In] int ErrorCode);
        
        /// <summary>
        /// The names returned here are the input to SaveInterfaces, ListDependencies and
        /// GetSaveableInterfaceDescription.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809355)]
        void ListSaveableInterfaces([In] [Out] ref int Count, [In] [Out] ref System.Array InterfaceNames);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809356)]
        void ListDependencies([In] [MarshalAs(UnmanagedType.BStr)] string InterfaceName, [In] [Out] ref int Count, [In] [Out] ref System.Array InterfaceNames);
        
        /// <summary>
        /// Sits next to ListDependencies with the same signature. Keep the two distinct: they are
        /// separate slots and separate dispatch IDs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809357)]
        void ListAllDependencies([In] [MarshalAs(UnmanagedType.BStr)] string InterfaceName, [In] [Out] ref int Count, [In] [Out] ref System.Array InterfaceNames);
        
        /// <summary>
        /// The description comes back through a ref BStr. Pass an assigned string in and read the
        /// replaced value after the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809358)]
        void GetSaveableInterfaceDescription([In] [MarshalAs(UnmanagedType.BStr)] string InterfaceName, [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string pDescription);
        
        /// <summary>
        /// Count is passed separately from the array, so the two must agree. InterfaceNames is ref
        /// but input-only, because it carries only the In attribute.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809359)]
        void SaveInterfaces([In] [MarshalAs(UnmanagedType.BStr)] string Filename, [In] int Count, [In] ref System.Array InterfaceNames);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809360)]
        void SaveSession([In] [MarshalAs(UnmanagedType.BStr)] string Filename);
        
        /// <summary>
        /// RestoreSession, RestoreInterfaces and RestoreSessionOnPorts all read a file written by
        /// the save calls. Only the file name connects the two sides.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809361)]
        void RestoreSession([In] [MarshalAs(UnmanagedType.BStr)] string Filename);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809362)]
        void ListSavedInterfaces([In] [MarshalAs(UnmanagedType.BStr)] string Filename, [In] [Out] ref int Count, [In] [Out] ref System.Array InterfaceNames);
        
        /// <summary>
        /// Like SaveInterfaces, it takes an input Count with an input-only ref array; the names
        /// would typically come from ListSavedInterfaces on the same file.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809363)]
        void RestoreInterfaces([In] [MarshalAs(UnmanagedType.BStr)] string Filename, [In] int Count, [In] ref System.Array InterfaceNames);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809364)]
        void ResetSession();
        
        /// <summary>
        /// Input Count and array, as in SaveInterfaces, but with no file.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809365)]
        void ResetInterfaces([In] int Count, [In] ref System.Array InterfaceNames);
        
        /// <summary>
        /// Returns int, not bool, like IsGuiConnectionAllowed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809366)]
        int IsPluginEnabled([In] [MarshalAs(UnmanagedType.BStr)] string PluginType);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809367)]
        int GetNumPorts();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809368)]
        void GetSavedPorts([In] [MarshalAs(UnmanagedType.BStr)] string Filename, [In] [Out] ref int Count, [In] [Out] ref System.Array PortHandles);
        
        /// <summary>
        /// Receives port names, whereas GetSavedPorts returns port handles; take the values from
        /// the matching list call, not from GetSavedPorts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809369)]
        void RestoreSessionOnPorts([In] [MarshalAs(UnmanagedType.BStr)] string Filename, [In] int Count, [In] ref System.Array PortNames);
        
        /// <summary>
        /// ListSavedPorts, ListSavedPortTypes and ListSavedPortComments each return their own
        /// count. Do not assume the three arrays line up unless their counts agree.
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
        /// Looked up by file name and port label, so the label must be one returned by
        /// ListSavedPorts for the same file.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(1610809373)]
        string GetSavedPortType([In] [MarshalAs(UnmanagedType.BStr)] string Filename, [In] [MarshalAs(UnmanagedType.BStr)] string portLabel);
        
        /// <summary>
        /// Returns labels and types in one call, with a separate count for each. Each count must be
        /// checked against its own array.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809374)]
        void PreviewFile([In] [MarshalAs(UnmanagedType.BStr)] string Filename, [In] [Out] ref int pLabelCount, [In] [Out] ref System.Array psaPortLabels, [In] [Out] ref int pTypeCount, [In] [Out] ref System.Array psaPortTypes);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(1610809375)]
        string GetSavedPortComment([In] [MarshalAs(UnmanagedType.BStr)] string Filename, [In] [MarshalAs(UnmanagedType.BStr)] string portLabel);
    }
}
