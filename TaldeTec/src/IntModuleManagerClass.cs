/*
 * Declares the COM module manager class. Each extern method is forwarded to the COM object created
 * from its Guid, and the class also exposes the ITallalorModuleManagerEvents notices as .NET
 * events. ComSourceInterfaces names that source interface, and the doubled null ends the list.
 * Modules are addressed by an int module number, which GetModuleNumber and GetNamedModule obtain
 * from a serial number or a name. The other methods take that number to read descriptions, ports,
 * registry and lock values, or to lock, unlock and reboot modules.
 */
namespace TaldeTec {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using WelleZa;

    [Guid("994DAC77-48E9-11D2-8ADF-0060B067A57C")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    [ComSourceInterfaces("TaldeTec.ITallalorModuleManagerEvents\0\0")]
    public partial class IntModuleManagerClass : IIntModuleManager, IntModuleManager, ITallalorModuleManagerEvents_Event {
        
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ListModules([In, Out] ref int pCount, [In, Out] ref System.Array ppModuleNumbers);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetModuleNumber([In, MarshalAs(UnmanagedType.BStr)] string SerialNumber);
        /// <summary>
        /// Both outputs are ref, so callers must initialise them before the call and then read the
        /// values written back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetModuleDescription([In] int ModuleNumber, [In, Out] ref ETallalorModuleType pModuleType, [In, Out] ref int pPortsInModule);
        /// <summary>
        /// pModuleName is In/Out. The string passed in is sent as a BSTR too and is replaced by the
        /// returned one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetModuleName([In] int ModuleNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string pModuleName);
        /// <summary>
        /// Count and ModuleTypes go both ways: they are passed in, then replaced with what the COM
        /// object writes back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ListModuleTypes([In] int ModuleNumber, [In, Out] ref int Count, [In, Out] ref System.Array ModuleTypes);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetModuleType([In] int ModuleNumber, [In] ETallalorModuleType ModuleType);
        /// <summary>
        /// Unlike GetModuleNumber, this hands its result back through an out parameter rather than
        /// as the return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetNamedModule([In, MarshalAs(UnmanagedType.BStr)] string ModuleName, out int pModuleNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPortType([In] int ModuleNumber, [In] int PortNumber, [In, Out] ref ETallalorPortType pPortType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPortName([In] int ModuleNumber, [In] int PortNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string pPortName);
        /// <summary>
        /// Also takes the module number, so a port name is looked up within one module.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetNamedPort([In] int ModuleNumber, [In, MarshalAs(UnmanagedType.BStr)] string PortName, out int pPortNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetNcpCount([In] int ModuleNumber);
        /// <summary>
        /// Both registry getters take a module number and a string key. This one returns an int;
        /// GetRegistryString returns a BSTR string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetRegistryNumber([In] int ModuleNumber, [In, MarshalAs(UnmanagedType.BStr)] string Key);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetRegistryString([In] int ModuleNumber, [In, MarshalAs(UnmanagedType.BStr)] string Key);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetIplValue([In] int ModuleNumber, [In, MarshalAs(UnmanagedType.BStr)] string Key);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int IsDummyModule([In] int ModuleNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ETallalorModuleState GetModuleState([In] int ModuleNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetModuleLock([In] int ModuleNumber);
        /// <summary>
        /// Chassis locks are addressed by chassis number, not module number, in both directions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetChassisUpstreamLock([In] int ChassisNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetChassisDownstreamLock([In] int ChassisNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RebootModule([In] int ModuleNumber);
        /// <summary>
        /// NcpIndex picks one address, and GetNcpCount returns an int for the same module. Both
        /// results come back as ints through out parameters, the IP address included.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetNcpAddress([In] int ModuleNumber, [In] int NcpIndex, out int pIpAddress, out int pPortNumber);
        /// <summary>
        /// Takes three count-and-array pairs: one for modules and one for each lock direction. Each
        /// count is sent separately from its SAFEARRAY, followed by a session handle.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LockModules([In] int Count, [In] ref System.Array ModuleNumbers, [In] int UpstreamLockCount, [In] ref System.Array UpstreamLocks, [In] int DownstreamLockCount, [In] ref System.Array DownstreamLocks, [In] int SessionHandle);
        /// <summary>
        /// Has the same parameters as LockModules.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnlockModules([In] int Count, [In] ref System.Array ModuleNumbers, [In] int UpstreamLockCount, [In] ref System.Array UpstreamLocks, [In] int DownstreamLockCount, [In] ref System.Array DownstreamLocks, [In] int SessionHandle);
        /// <summary>
        /// Takes only a session handle, with no module list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnlockAllModules([In] int SessionHandle);
    }
}
