/*
 * Exposes a COM server's port-selection API to .NET as a dual interface: callers list and describe
 * modules and their ports, add or remove ports and groups through integer handles, and query locks
 * and session type. Members with a module or port number take those numbers, and the
 * handle-returning calls such as AddPort, AddGroup and FindPortHandle give back ints that
 * RemovePort, RemoveGroup, GetPortDetails and similar calls take in. Listing calls pass a count
 * and an array by reference so the server can fill both.
 */
namespace WelleZa
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid must match the server's interface ID or the cast to this interface fails. FDual
    /// means the server can be called both through the vtable and through IDispatch. So member
    /// order here must follow the server's vtable, and each DispId must match the server's dispatch
    /// IDs.
    /// </summary>
    [ComImport(), Guid("EE58B3CA-57DE-11D2-8AE3-0060B067A57C"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ITallalorPortSelector
    {
        /// <summary>
        /// The DispIds go up by one per member in declaration order. Inserting or moving a member
        /// means renumbering to match the server, not just editing this file.
        /// </summary>
        [DispId(1610743808)]
        void ListModules([In, Out] ref int Count, [In, Out] ref System.Array ModuleNumbers);
        [DispId(1610743809)]
        int GetLastModule();
        [DispId(1610743810)]
        void GetModuleDescription([In] int ModuleNumber, [In, Out] ref ETallalorModuleType pModuleType, out int pPortsInModule);
        [DispId(1610743811)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetModuleName([In] int ModuleNumber);
        [DispId(1610743812)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHwLicenseInfo([In] int ModuleNumber);
        /// <summary>
        /// Several queries, such as this one, return int rather than bool. The interface does not
        /// say which values mean what.
        /// </summary>
        [DispId(1610743813)]
        int IsModuleSynchronized([In] int ModuleNumber);
        [DispId(1610743814)]
        int IsChassisBlade([In] int ModuleNumber);
        [DispId(1610743815)]
        int GetChassisNumber([In] int ModuleNumber);
        [DispId(1610743816)]
        int GetChassisSlotNumber([In] int ModuleNumber);
        [DispId(1610743817)]
        ETallalorPortType GetPortType([In] int ModuleNumber, [In] int PortNumber);
        [DispId(1610743818)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPortLabel([In] int ModuleNumber, [In] int PortNumber);
        [DispId(1610743819)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPortName([In] int ModuleNumber, [In] int PortNumber);
        [DispId(1610743820)]
        void ListModuleTypes([In] int ModuleNumber, [In, Out] ref int Count, [In, Out] ref System.Array ModuleTypes);
        [DispId(1610743821)]
        void SetModuleType([In] int ModuleNumber, [In] ETallalorModuleType ModuleType);
        [DispId(1610743822)]
        int GetModuleLimit();
        [DispId(1610743823)]
        int IsModuleSupported([In] int ModuleNumber);
        [DispId(1610743824)]
        void ListSessionModuleTypes([In] int ModuleNumber, [In, Out] ref int Count, [In, Out] ref System.Array ModuleTypes);
        [DispId(1610743825)]
        ETallalorModuleState GetModuleState([In] int ModuleNumber);
        [DispId(1610743826)]
        int GetModuleLock([In] int ModuleNumber);
        [DispId(1610743827)]
        int GetChassisUpstreamLock([In] int ChassisNumber);
        [DispId(1610743828)]
        int GetChassisDownstreamLock([In] int ChassisNumber);
        [DispId(1610743829)]
        void GetLockedModuleList([In, Out] ref int Count, [In, Out] ref System.Array ModuleNumbers);
        [DispId(1610743830)]
        void GetLockedModules([In, Out] ref int pFirstModule, [In, Out] ref int pLastModule);
        [DispId(1610743831)]
        void ListRequiredModules([In] int SelectedCount, [In] ref System.Array SelectedModules, [In, Out] ref int RequiredCount, [In, Out] ref System.Array RequiredModules);
        [DispId(1610743832)]
        void ListUnavailableModules([In] int SelectedCount, [In] ref System.Array SelectedModules, [In, Out] ref int UnavailableCount, [In, Out] ref System.Array UnavailableModules);
        [DispId(1610743833)]
        int AddPort([In] int ModuleNumber, [In] int PortNumber);
        [DispId(1610743834)]
        void AddPorts([In] int LabelCount, [In] ref System.Array PortLabels, [In, Out] ref int pHandleCount, [In, Out] ref System.Array PortHandles);
        [DispId(1610743835)]
        int AddNamedPort([In, MarshalAs(UnmanagedType.BStr)] string ModuleName, [In, MarshalAs(UnmanagedType.BStr)] string PortName);
        [DispId(1610743836)]
        void AddPortsWithLock([In] int LabelCount, [In] ref System.Array PortLabels, [In] int ModuleCount, [In] ref System.Array ModuleNumbers, [In, Out] ref int pHandleCount, [In, Out] ref System.Array PortHandles);
        [DispId(1610743837)]
        void RemovePort([In] int PortHandle);
        [DispId(1610743838)]
        void RemovePorts([In] int PortCount, [In] ref System.Array PortHandles);
        [DispId(1610743839)]
        void ListPorts([In, Out] ref int Count, [In, Out] ref System.Array PortHandles);
        [DispId(1610743840)]
        int FindPortHandle([In] int ModuleNumber, [In] int PortNumber);
        [DispId(1610743841)]
        int FindPortHandleFromLabel([In, MarshalAs(UnmanagedType.BStr)] string portLabel);
        [DispId(1610743842)]
        void GetPortDetails([In] int PortHandle, out int pModuleNumber, out int pPortNumber);
        [DispId(1610743843)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPortLabelFromHandle([In] int PortHandle);
        [DispId(1610743844)]
        int IsDummyPort([In] int PortHandle);
        [DispId(1610743845)]
        int GetTcpPort([In] int PortHandle);
        [DispId(1610743846)]
        void GetDPacketServerAddress([In] int PortHandle, out uint pIpAddress, out uint pPortNumber, out uint pPortIndex);
        [DispId(1610743847)]
        void SetPortComment([In] int PortHandle, [In, MarshalAs(UnmanagedType.BStr)] string portComment);
        [DispId(1610743848)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPortComment([In] int PortHandle);
        [DispId(1610743849)]
        int AddGroup([In] int Count, [In] ref System.Array PortHandles);
        [DispId(1610743850)]
        void RemoveGroup([In] int GroupHandle);
        [DispId(1610743851)]
        void ListGroups([In, Out] ref int Count, [In, Out] ref System.Array GroupHandles);
        [DispId(1610743852)]
        void ListPortsInGroup([In] int GroupHandle, [In, Out] ref int Count, [In, Out] ref System.Array PortHandles);
        [DispId(1610743853)]
        void AddModule([In] ETallalorModuleType ModuleType);
        [DispId(1610743854)]
        void RemoveModule([In] int ModuleNumber);
        [DispId(1610743855)]
        void ListPortsInModule([In] int ModuleNumber, [In, Out] ref int Count, [In, Out] ref System.Array PortHandles);
        [DispId(1610743856)]
        ETallalorTypeOfSession GetSessionType();
        [DispId(1610743857)]
        int IsLoadTester();
    }
}
