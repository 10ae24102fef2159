/*
 * Declares the COM session manager class, whose extern methods are forwarded to the COM object
 * named by its Guid. RegisterSession returns an int. All other methods except the two license
 * queries take an int SessionHandle.
 */
namespace TaldeTec {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using WelleZa;

    /// <summary>
    /// Unlike the module manager class, it names no source interface, so it offers no .NET events
    /// of its own.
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
        /// <summary>
        /// The label comes back through an out BSTR, while SetSessionLabel sends one in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSessionLabel([In] int SessionHandle, [Out, MarshalAs(UnmanagedType.BStr)] out string pSessionLabel);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetSessionLabel([In] int SessionHandle, [In, MarshalAs(UnmanagedType.BStr)] string SessionLabel);
        /// <summary>
        /// Both license queries are keyed by a session type string, not by a handle.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int IsApplicationLicensed([In, MarshalAs(UnmanagedType.BStr)] string SessionType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetNumLicensedPortsLeft([In, MarshalAs(UnmanagedType.BStr)] string SessionType);
        /// <summary>
        /// GuiType is a BSTR. Connect and disconnect take the same pair of arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConnectGui([In] int SessionHandle, [In, MarshalAs(UnmanagedType.BStr)] string GuiType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DisconnectGui([In] int SessionHandle, [In, MarshalAs(UnmanagedType.BStr)] string GuiType);
    }
}
