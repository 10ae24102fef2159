/*
 * Wraps a COM class for managed code. Every method here is a `virtual extern` InternalCall with no
 * managed body, so the runtime's COM interop layer forwards each call to the object created from
 * this class GUID, which `new` can instantiate because of `FCanCreate`. The signatures form a
 * workflow: callers enumerate modules, query each module's chassis, lock and type state by module
 * number, and turn module/port pairs or label strings into integer port handles. Those handles
 * then feed the detail, comment, removal and group calls. Lists travel as a separate count plus a
 * by-ref `System.Array`, and events arrive through the `ITallalorPortSelectorEvents` source
 * interface named in the double-null-terminated list.
 */
namespace WelleZa {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("EE58B3CB-57DE-11D2-8AE3-0060B067A57C")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("WelleZa.ITallalorPortSelectorEvents\0\0")]
    public partial class TallalorPortSelectorClass : ITallalorPortSelector, TallalorPortSelector, ITallalorPortSelectorEvents_Event {
        
        /// <summary>
        /// `Count` and `ModuleNumbers` are both in/out by ref, so whatever the COM object writes
        /// back replaces the caller's values. The array comes back untyped, so elements are read
        /// with `GetValue` or a cast, and the signature carries the count separately from the
        /// array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743808)]
        public virtual extern void ListModules([In()] [Out()] ref int Count, [In()] [Out()] ref Array ModuleNumbers);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743809)]
        public virtual extern int GetLastModule();
        
        /// <summary>
        /// `pModuleType` is in/out by ref but `pPortsInModule` is out only. The caller must
        /// initialise the module type before calling, but need not initialise the port count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743810)]
        public virtual extern void GetModuleDescription([In()] int ModuleNumber, [In()] [Out()] ref ETallalorModuleType pModuleType, out int pPortsInModule);
        
        /// <summary>
        /// The BSTR result is copied into a managed string by the marshaler, which frees the native
        /// BSTR. The caller holds only the managed copy and has nothing to release.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743811)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetModuleName([In()] int ModuleNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743812)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetHwLicenseInfo([In()] int ModuleNumber);
        
        /// <summary>
        /// Like every other `Is*` query in this class, this returns a raw int rather than a bool,
        /// so turning it into a flag is left to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743813)]
        public virtual extern int IsModuleSynchronized([In()] int ModuleNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743814)]
        public virtual extern int IsChassisBlade([In()] int ModuleNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743815)]
        public virtual extern int GetChassisNumber([In()] int ModuleNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743816)]
        public virtual extern int GetChassisSlotNumber([In()] int ModuleNumber);
        
        /// <summary>
        /// An enum return is marshaled as its underlying integer. A value that no
        /// `ETallalorPortType` member names still arrives as an enum value, without any check.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743817)]
        public virtual extern ETallalorPortType GetPortType([In()] int ModuleNumber, [In()] int PortNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743818)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetPortLabel([In()] int ModuleNumber, [In()] int PortNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743819)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetPortName([In()] int ModuleNumber, [In()] int PortNumber);
        
        /// <summary>
        /// This has the same in/out count-plus-array shape as `ListModules`, but it is scoped to
        /// one module number given as a plain input.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743820)]
        public virtual extern void ListModuleTypes([In()] int ModuleNumber, [In()] [Out()] ref int Count, [In()] [Out()] ref Array ModuleTypes);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743821)]
        public virtual extern void SetModuleType([In()] int ModuleNumber, [In()] ETallalorModuleType ModuleType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743822)]
        public virtual extern int GetModuleLimit();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743823)]
        public virtual extern int IsModuleSupported([In()] int ModuleNumber);
        
        /// <summary>
        /// This has the same shape as `ListModuleTypes`, so callers can read both lists with the
        /// same code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743824)]
        public virtual extern void ListSessionModuleTypes([In()] int ModuleNumber, [In()] [Out()] ref int Count, [In()] [Out()] ref Array ModuleTypes);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743825)]
        public virtual extern ETallalorModuleState GetModuleState([In()] int ModuleNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743826)]
        public virtual extern int GetModuleLock([In()] int ModuleNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743827)]
        public virtual extern int GetChassisUpstreamLock([In()] int ChassisNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743828)]
        public virtual extern int GetChassisDownstreamLock([In()] int ChassisNumber);
        
        /// <summary>
        /// Returns the locked modules as a counted list. `GetLockedModules` below reports only a
        /// first and a last module number through two in/out ints.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743829)]
        public virtual extern void GetLockedModuleList([In()] [Out()] ref int Count, [In()] [Out()] ref Array ModuleNumbers);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743830)]
        public virtual extern void GetLockedModules([In()] [Out()] ref int pFirstModule, [In()] [Out()] ref int pLastModule);
        
        /// <summary>
        /// `SelectedModules` is marked In only, unlike `RequiredModules`. The selection is pure
        /// input, and only `RequiredCount` and `RequiredModules` are set up to carry results back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743831)]
        public virtual extern void ListRequiredModules([In()] int SelectedCount, [In()] ref Array SelectedModules, [In()] [Out()] ref int RequiredCount, [In()] [Out()] ref Array RequiredModules);
        
        /// <summary>
        /// This mirrors `ListRequiredModules`: the selection goes in, and a separate count and
        /// array come back for the unavailable modules.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743832)]
        public virtual extern void ListUnavailableModules([In()] int SelectedCount, [In()] ref Array SelectedModules, [In()] [Out()] ref int UnavailableCount, [In()] [Out()] ref Array UnavailableModules);
        
        /// <summary>
        /// Returns the port handle as a plain int. That same int is what `RemovePort`,
        /// `GetPortDetails`, `SetPortComment` and the group calls take as `PortHandle`.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743833)]
        public virtual extern int AddPort([In()] int ModuleNumber, [In()] int PortNumber);
        
        /// <summary>
        /// `LabelCount` and `PortLabels` are input only, while `pHandleCount` and `PortHandles` are
        /// in/out. A caller compares the returned handle count with `LabelCount` to see how many
        /// ports were added.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743834)]
        public virtual extern void AddPorts([In()] int LabelCount, [In()] ref Array PortLabels, [In()] [Out()] ref int pHandleCount, [In()] [Out()] ref Array PortHandles);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743835)]
        public virtual extern int AddNamedPort([In()] [MarshalAs(UnmanagedType.BStr)] string ModuleName, [In()] [MarshalAs(UnmanagedType.BStr)] string PortName);
        
        /// <summary>
        /// This extends `AddPorts` with an In-only module count and array placed between the labels
        /// and the returned handles. The argument order must match this declaration exactly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743836)]
        public virtual extern void AddPortsWithLock([In()] int LabelCount, [In()] ref Array PortLabels, [In()] int ModuleCount, [In()] ref Array ModuleNumbers, [In()] [Out()] ref int pHandleCount, [In()] [Out()] ref Array PortHandles);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743837)]
        public virtual extern void RemovePort([In()] int PortHandle);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743838)]
        public virtual extern void RemovePorts([In()] int PortCount, [In()] ref Array PortHandles);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743839)]
        public virtual extern void ListPorts([In()] [Out()] ref int Count, [In()] [Out()] ref Array PortHandles);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743840)]
        public virtual extern int FindPortHandle([In()] int ModuleNumber, [In()] int PortNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743841)]
        public virtual extern int FindPortHandleFromLabel([In()] [MarshalAs(UnmanagedType.BStr)] string portLabel);
        
        /// <summary>
        /// This is the reverse of `FindPortHandle`. It takes a handle and fills the module and port
        /// numbers through out parameters, so the caller need not initialise them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743842)]
        public virtual extern void GetPortDetails([In()] int PortHandle, out int pModuleNumber, out int pPortNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743843)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetPortLabelFromHandle([In()] int PortHandle);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743844)]
        public virtual extern int IsDummyPort([In()] int PortHandle);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743845)]
        public virtual extern int GetTcpPort([In()] int PortHandle);
        
        /// <summary>
        /// All three results are out uints. The address comes back as one 32-bit value, and this
        /// declaration fixes no byte order for it, so check the order before building an
        /// `IPAddress` from it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743846)]
        public virtual extern void GetDPacketServerAddress([In()] int PortHandle, out uint pIpAddress, out uint pPortNumber, out uint pPortIndex);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743847)]
        public virtual extern void SetPortComment([In()] int PortHandle, [In()] [MarshalAs(UnmanagedType.BStr)] string portComment);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743848)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetPortComment([In()] int PortHandle);
        
        /// <summary>
        /// Takes a count and an array of port handles and returns an int group handle. That group
        /// handle is the kind of value `RemoveGroup` and `ListPortsInGroup` accept.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743849)]
        public virtual extern int AddGroup([In()] int Count, [In()] ref Array PortHandles);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743850)]
        public virtual extern void RemoveGroup([In()] int GroupHandle);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743851)]
        public virtual extern void ListGroups([In()] [Out()] ref int Count, [In()] [Out()] ref Array GroupHandles);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743852)]
        public virtual extern void ListPortsInGroup([In()] int GroupHandle, [In()] [Out()] ref int Count, [In()] [Out()] ref Array PortHandles);
        
        /// <summary>
        /// Returns void, so this call itself gives back no module number for the module just added.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743853)]
        public virtual extern void AddModule([In()] ETallalorModuleType ModuleType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743854)]
        public virtual extern void RemoveModule([In()] int ModuleNumber);
        
        /// <summary>
        /// Unlike `ListModuleTypes`, this fills the array with port handles, so its elements can go
        /// straight to the handle-based calls above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743855)]
        public virtual extern void ListPortsInModule([In()] int ModuleNumber, [In()] [Out()] ref int Count, [In()] [Out()] ref Array PortHandles);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743856)]
        public virtual extern ETallalorTypeOfSession GetSessionType();
        
        /// <summary>
        /// DispIds rise by one per member in declaration order, ending here. Late-bound IDispatch
        /// callers resolve members by these ids, so reordering or renumbering them would send calls
        /// to the wrong method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743857)]
        public virtual extern int IsLoadTester();
    }
}
