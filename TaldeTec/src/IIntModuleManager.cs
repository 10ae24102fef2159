/*
 * Declares an IUnknown-only COM interface imported by its GUID, so it has no DispIds and each call
 * is bound purely by vtable slot; adding, removing or reordering a member shifts every slot after
 * it. Modules are named by int numbers, and several methods take a serial number, name or key
 * string and return an int or a string. A failing HRESULT reaches the caller as an exception.
 */
namespace TaldeTec {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using WelleZa;

    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation), Guid("994DAC71-48E9-11D2-8ADF-0060B067A57C")]
    public interface IIntModuleManager {
        /// <summary>
        /// Both arguments are in/out: the caller's count and array go to the COM object, and what
        /// it writes back replaces them, so the array variable may refer to a new SAFEARRAY
        /// afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ListModules([In, Out] ref int pCount, [In, Out] ref System.Array ppModuleNumbers);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetModuleNumber([In, MarshalAs(UnmanagedType.BStr)] string SerialNumber);
        /// <summary>
        /// Type and port count come back through ref parameters, so the caller must pass assigned
        /// variables, whose values are also sent in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetModuleDescription([In] int ModuleNumber, [In, Out] ref ETallalorModuleType pModuleType, [In, Out] ref int pPortsInModule);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetModuleName([In] int ModuleNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string pModuleName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ListModuleTypes([In] int ModuleNumber, [In, Out] ref int Count, [In, Out] ref System.Array ModuleTypes);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetModuleType([In] int ModuleNumber, [In] ETallalorModuleType ModuleType);
        /// <summary>
        /// Unlike GetModuleNumber, which returns its int, this hands the module number back through
        /// an out parameter, so nothing is sent in for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetNamedModule([In, MarshalAs(UnmanagedType.BStr)] string ModuleName, out int pModuleNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPortType([In] int ModuleNumber, [In] int PortNumber, [In, Out] ref ETallalorPortType pPortType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPortName([In] int ModuleNumber, [In] int PortNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string pPortName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetNamedPort([In] int ModuleNumber, [In, MarshalAs(UnmanagedType.BStr)] string PortName, out int pPortNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetNcpCount([In] int ModuleNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetRegistryNumber([In] int ModuleNumber, [In, MarshalAs(UnmanagedType.BStr)] string Key);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRegistryString([In] int ModuleNumber, [In, MarshalAs(UnmanagedType.BStr)] string Key);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIplValue([In] int ModuleNumber, [In, MarshalAs(UnmanagedType.BStr)] string Key);
        /// <summary>
        /// The answer comes back as an int; nothing here converts it to a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int IsDummyModule([In] int ModuleNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        ETallalorModuleState GetModuleState([In] int ModuleNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetModuleLock([In] int ModuleNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetChassisUpstreamLock([In] int ChassisNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetChassisDownstreamLock([In] int ChassisNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RebootModule([In] int ModuleNumber);
        /// <summary>
        /// The address and the port number both return as ints through out parameters; no string
        /// form is given.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetNcpAddress([In] int ModuleNumber, [In] int NcpIndex, out int pIpAddress, out int pPortNumber);
        /// <summary>
        /// Each of the three arrays follows its own count, and the session handle comes last;
        /// UnlockModules takes the same arguments in the same order, and UnlockAllModules only the
        /// handle.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LockModules([In] int Count, [In] ref System.Array ModuleNumbers, [In] int UpstreamLockCount, [In] ref System.Array UpstreamLocks, [In] int DownstreamLockCount, [In] ref System.Array DownstreamLocks, [In] int SessionHandle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnlockModules([In] int Count, [In] ref System.Array ModuleNumbers, [In] int UpstreamLockCount, [In] ref System.Array UpstreamLocks, [In] int DownstreamLockCount, [In] ref System.Array DownstreamLocks, [In] int SessionHandle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnlockAllModules([In] int SessionHandle);
    }
}
