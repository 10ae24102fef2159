/*
 * Outgoing COM event interface of the port selector, plus one .NET delegate per method with the
 * same parameters. It covers system and module state changes, ports added or removed by handle,
 * and a startup message that arrives as a BSTR string.
 */
namespace WelleZa
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// This interface is IUnknown-based, so a source calls these methods on a sink by vtable slot,
    /// and their order must not change.
    /// </summary>
    [ComImport(), TypeLibType(TypeLibTypeFlags.FOleAutomation), Guid("3DEF6EF4-84B2-11D2-9868-0060B087AC63"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITallalorPortSelectorEvents
    {
        void SystemStateChanged([In] ETallalorSystemState SystemState);
        void ModuleStateChanged([In] int ModuleNumber, [In] ETallalorModuleState ModuleState);
        void PortAdded([In] int handle);
        void PortRemoved([In] int handle);
        void ApplicationStartup([In, MarshalAs(UnmanagedType.BStr)] string StartupMessage);
    }

    [ComVisible(false)]
    public delegate void ITallalorPortSelectorEvents_ApplicationStartupEventHandler([In, MarshalAs(UnmanagedType.BStr)] string StartupMessage);

    [ComVisible(false)]
    public delegate void ITallalorPortSelectorEvents_ModuleStateChangedEventHandler([In] int ModuleNumber, [In] ETallalorModuleState ModuleState);

    [ComVisible(false)]
    public delegate void ITallalorPortSelectorEvents_PortAddedEventHandler([In] int handle);

    [ComVisible(false)]
    public delegate void ITallalorPortSelectorEvents_PortRemovedEventHandler([In] int handle);

    [ComVisible(false)]
    public delegate void ITallalorPortSelectorEvents_SystemStateChangedEventHandler([In] ETallalorSystemState SystemState);
}
