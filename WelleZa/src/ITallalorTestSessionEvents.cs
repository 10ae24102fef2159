using System.Runtime.InteropServices;

namespace WelleZa
{
    /// <summary>
    /// Outgoing event interface of the test session. The Guid is the one its event provider looks up
    /// on the session's connection point container.
    /// </summary>
    [ComImport, Guid("29F32DC0-243F-11D3-AD86-0060B0EB18B4"), TypeLibType(TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITallalorTestSessionEvents
    {
        void SessionClosed([In] int SessionId, [In] EWelleZaCloseReason Reason);
    }

    [ComVisible(false)]
    public delegate void ITallalorTestSessionEvents_SessionClosedEventHandler([In] int SessionId, [In] EWelleZaCloseReason Reason);
}
