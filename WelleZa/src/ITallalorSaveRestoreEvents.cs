/*
 * Declares the IUnknown-based callback interface through which the COM object reports the start
 * and end of each interface restore, naming the interface as a BStr. It also declares one delegate
 * per callback with the same parameter, which the .NET event wrapper uses as its handler types.
 */
namespace WelleZa
{
    using System.Runtime.InteropServices;

    [ComImport(), Guid("592B2EF1-CC96-11D4-99E2-0010B556E535"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITallalorSaveRestoreEvents
    {
        void RestoreInterfaceStarting([In, MarshalAs(UnmanagedType.BStr)] string InterfaceName);
        void RestoreInterfaceDone([In, MarshalAs(UnmanagedType.BStr)] string InterfaceName);
    }

    [ComVisible(false)]
    public delegate void ITallalorSaveRestoreEvents_RestoreInterfaceDoneEventHandler([In, MarshalAs(UnmanagedType.BStr)] string InterfaceName);

    [ComVisible(false)]
    public delegate void ITallalorSaveRestoreEvents_RestoreInterfaceStartingEventHandler([In, MarshalAs(UnmanagedType.BStr)] string InterfaceName);
}
