/*
 * Declares the session manager's outgoing event interface and one delegate type per event. Each
 * delegate matches its event's parameters, so a sink can forward a COM call straight to .NET
 * handlers. The delegates are hidden from COM because only managed code uses them.
 */
namespace TaldeTec
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Outgoing event interface that a sink implements to receive notices from the session manager.
    /// It is IUnknown-based, so events arrive through vtable calls in declaration order, not by
    /// dispatch ID, and it is marked as OLE Automation compatible.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("A7DEF21B-51A1-11D2-8AE2-0060B067A57C")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWelleZaManagerEvents
    {
        
        /// <summary>
        /// InternalCall marks each member as supplied by the runtime's COM interop rather than by a
        /// managed body. Handle arrives as a plain 32-bit int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SessionOpened(int Handle);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SessionClosed(int Handle);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SessionLabelChanged(int Handle);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SessionManagerBeingDestroyed();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Connection(int Handle);
        
        /// <summary>
        /// Both parameters are In only. Message comes as a BSTR, which the interop marshaler turns
        /// into a managed string for the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SessionDying([In] int SessionHandle, [In] [MarshalAs(UnmanagedType.BStr)] string Message);
        
        /// <summary>
        /// GuiType is a BSTR and MaxGuiConnections a plain int. This is the last vtable slot, and
        /// inserting a member before it would shift the slot the caller uses.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MaxGuiConnectionsChanged([In] [MarshalAs(UnmanagedType.BStr)] string GuiType, [In] int MaxGuiConnections);
    }
    
    /// <summary>
    /// Takes the same int as the Connection event, so a sink can pass it on unchanged.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IWelleZaManagerEvents_ConnectionEventHandler(int Handle);
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IWelleZaManagerEvents_MaxGuiConnectionsChangedEventHandler([In] [MarshalAs(UnmanagedType.BStr)] string GuiType, [In] int MaxGuiConnections);
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IWelleZaManagerEvents_SessionClosedEventHandler(int Handle);
    
    /// <summary>
    /// Keeps the event's In and BStr attributes, so its signature matches SessionDying exactly.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IWelleZaManagerEvents_SessionDyingEventHandler([In] int SessionHandle, [In] [MarshalAs(UnmanagedType.BStr)] string Message);
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IWelleZaManagerEvents_SessionLabelChangedEventHandler(int Handle);
    
    /// <summary>
    /// Has no parameters, matching SessionManagerBeingDestroyed.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IWelleZaManagerEvents_SessionManagerBeingDestroyedEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IWelleZaManagerEvents_SessionOpenedEventHandler(int Handle);
}
