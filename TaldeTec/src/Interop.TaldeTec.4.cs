namespace TaldeTec {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using WelleZa;
    
    
    /// <summary>
    /// The class GUID is the CLSID the runtime activates when this class is constructed. It must
    /// match the registered COM class, or activation fails.
    /// </summary>
    [Guid("994DAC78-48E9-11D2-8ADF-0060B067A57C")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class IntDummyModuleListClass : IIntDummyModuleList, IntDummyModuleList {
        
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60010000)]
        public virtual extern void AddDummy([In] ETallalorModuleType ModuleType, [Out, MarshalAs(UnmanagedType.BStr)] out string pSerialNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60010001)]
        public virtual extern void RemoveDummy([In, MarshalAs(UnmanagedType.BStr)] string SerialNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60010002)]
        public virtual extern void SetNextChassisSlot([In] int ChassisNumber, [In] int SlotNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60010003)]
        public virtual extern void SetQarobotInterfaces([In] int Count, [In] ref System.Array InterfaceTypes);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60010004)]
        public virtual extern void AddModule([In] ETallalorModuleType ModuleType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60010005)]
        public virtual extern void RemoveModule([In] int ModuleNumber);
    }
    
    /// <summary>
    /// This is the CLSID of the module manager COM class. It differs from the dummy list's CLSID
    /// only in one digit, so check both when editing.
    /// </summary>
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
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetModuleDescription([In] int ModuleNumber, [In, Out] ref ETallalorModuleType pModuleType, [In, Out] ref int pPortsInModule);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetModuleName([In] int ModuleNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string pModuleName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ListModuleTypes([In] int ModuleNumber, [In, Out] ref int Count, [In, Out] ref System.Array ModuleTypes);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetModuleType([In] int ModuleNumber, [In] ETallalorModuleType ModuleType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetNamedModule([In, MarshalAs(UnmanagedType.BStr)] string ModuleName, out int pModuleNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPortType([In] int ModuleNumber, [In] int PortNumber, [In, Out] ref ETallalorPortType pPortType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPortName([In] int ModuleNumber, [In] int PortNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string pPortName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetNamedPort([In] int ModuleNumber, [In, MarshalAs(UnmanagedType.BStr)] string PortName, out int pPortNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetNcpCount([In] int ModuleNumber);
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
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetChassisUpstreamLock([In] int ChassisNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetChassisDownstreamLock([In] int ChassisNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RebootModule([In] int ModuleNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetNcpAddress([In] int ModuleNumber, [In] int NcpIndex, out int pIpAddress, out int pPortNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LockModules([In] int Count, [In] ref System.Array ModuleNumbers, [In] int UpstreamLockCount, [In] ref System.Array UpstreamLocks, [In] int DownstreamLockCount, [In] ref System.Array DownstreamLocks, [In] int SessionHandle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnlockModules([In] int Count, [In] ref System.Array ModuleNumbers, [In] int UpstreamLockCount, [In] ref System.Array UpstreamLocks, [In] int DownstreamLockCount, [In] ref System.Array DownstreamLocks, [In] int SessionHandle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnlockAllModules([In] int SessionHandle);
    }
    
    /// <summary>
    /// This is the CLSID of the session manager COM class.
    /// </summary>
    [Guid("00BB01E4-4CDC-11D2-8AE2-0060B067A57C")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class IntSessionManagerClass : IIntSessionManager, IntSessionManager {
        
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int RegisterSession([In, MarshalAs(UnmanagedType.Interface)] ITallalorTestSession pTestSession, [In, MarshalAs(UnmanagedType.BStr)] string SessionType, [In] int ProcessId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SessionInitialized([In] int SessionHandle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeregisterSession([In] int SessionHandle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSessionLabel([In] int SessionHandle, [Out, MarshalAs(UnmanagedType.BStr)] out string pSessionLabel);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetSessionLabel([In] int SessionHandle, [In, MarshalAs(UnmanagedType.BStr)] string SessionLabel);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int IsApplicationLicensed([In, MarshalAs(UnmanagedType.BStr)] string SessionType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetNumLicensedPortsLeft([In, MarshalAs(UnmanagedType.BStr)] string SessionType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConnectGui([In] int SessionHandle, [In, MarshalAs(UnmanagedType.BStr)] string GuiType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DisconnectGui([In] int SessionHandle, [In, MarshalAs(UnmanagedType.BStr)] string GuiType);
    }

    /// <summary>
    /// This is the dual dispatch interface for the dummy module list. The DispIds here and on the
    /// class must stay identical.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType((short)0x1040), Guid("994DAC74-48E9-11D2-8ADF-0060B067A57C")]
    public interface IIntDummyModuleList {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60010000)]
        void AddDummy([In] ETallalorModuleType ModuleType, [Out, MarshalAs(UnmanagedType.BStr)] out string pSerialNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60010001)]
        void RemoveDummy([In, MarshalAs(UnmanagedType.BStr)] string SerialNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60010002)]
        void SetNextChassisSlot([In] int ChassisNumber, [In] int SlotNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60010003)]
        void SetQarobotInterfaces([In] int Count, [In] ref System.Array InterfaceTypes);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60010004)]
        void AddModule([In] ETallalorModuleType ModuleType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60010005)]
        void RemoveModule([In] int ModuleNumber);
    }

    /// <summary>
    /// This is an IUnknown-only interface, so calls bind by vtable slot. Method declaration order
    /// must match the COM interface exactly; reordering, inserting or removing a member shifts
    /// every later slot and calls the wrong native method.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(0x100), Guid("994DAC71-48E9-11D2-8ADF-0060B067A57C")]
    public interface IIntModuleManager {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ListModules([In, Out] ref int pCount, [In, Out] ref System.Array ppModuleNumbers);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetModuleNumber([In, MarshalAs(UnmanagedType.BStr)] string SerialNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetModuleDescription([In] int ModuleNumber, [In, Out] ref ETallalorModuleType pModuleType, [In, Out] ref int pPortsInModule);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetModuleName([In] int ModuleNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string pModuleName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ListModuleTypes([In] int ModuleNumber, [In, Out] ref int Count, [In, Out] ref System.Array ModuleTypes);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetModuleType([In] int ModuleNumber, [In] ETallalorModuleType ModuleType);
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
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetNcpAddress([In] int ModuleNumber, [In] int NcpIndex, out int pIpAddress, out int pPortNumber);
        /// <summary>
        /// The lock arrays are SAFEARRAYs, and each array's count is the argument just before it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LockModules([In] int Count, [In] ref System.Array ModuleNumbers, [In] int UpstreamLockCount, [In] ref System.Array UpstreamLocks, [In] int DownstreamLockCount, [In] ref System.Array DownstreamLocks, [In] int SessionHandle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnlockModules([In] int Count, [In] ref System.Array ModuleNumbers, [In] int UpstreamLockCount, [In] ref System.Array UpstreamLocks, [In] int DownstreamLockCount, [In] ref System.Array DownstreamLocks, [In] int SessionHandle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnlockAllModules([In] int SessionHandle);
    }

    /// <summary>
    /// This is also vtable-bound. Keep the member order identical to the COM interface definition.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(0x100), Guid("29F32DBF-243F-11D3-AD86-0060B0EB18B4")]
    public interface IIntSessionManager {
        /// <summary>
        /// The test session object is passed as a COM interface pointer, not by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int RegisterSession([In, MarshalAs(UnmanagedType.Interface)] ITallalorTestSession pTestSession, [In, MarshalAs(UnmanagedType.BStr)] string SessionType, [In] int ProcessId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SessionInitialized([In] int SessionHandle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeregisterSession([In] int SessionHandle);
        /// <summary>
        /// The label is allocated by the COM side and returned as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSessionLabel([In] int SessionHandle, [Out, MarshalAs(UnmanagedType.BStr)] out string pSessionLabel);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetSessionLabel([In] int SessionHandle, [In, MarshalAs(UnmanagedType.BStr)] string SessionLabel);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int IsApplicationLicensed([In, MarshalAs(UnmanagedType.BStr)] string SessionType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetNumLicensedPortsLeft([In, MarshalAs(UnmanagedType.BStr)] string SessionType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ConnectGui([In] int SessionHandle, [In, MarshalAs(UnmanagedType.BStr)] string GuiType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DisconnectGui([In] int SessionHandle, [In, MarshalAs(UnmanagedType.BStr)] string GuiType);
    }
}
