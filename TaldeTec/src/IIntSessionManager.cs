/*
 * Declares an IUnknown-only COM interface imported by its GUID, bound by vtable slot with no
 * DispIds. RegisterSession returns an int, most other methods take an int SessionHandle, and the
 * two licence queries take only a session type string.
 */
namespace TaldeTec {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using WelleZa;

    /// <summary>
    /// Like IIntModuleManager, this is vtable-bound. Keep the member order identical to the COM
    /// interface definition.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation), Guid("29F32DBF-243F-11D3-AD86-0060B0EB18B4")]
    public interface IIntSessionManager {
        /// <summary>
        /// The session object crosses as a COM interface pointer, alongside a BSTR session type and
        /// the process id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int RegisterSession([In, MarshalAs(UnmanagedType.Interface)] ITallalorTestSession pTestSession, [In, MarshalAs(UnmanagedType.BStr)] string SessionType, [In] int ProcessId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SessionInitialized([In] int SessionHandle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeregisterSession([In] int SessionHandle);
        /// <summary>
        /// The label comes back as a BSTR, which the marshaler turns into a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSessionLabel([In] int SessionHandle, [Out, MarshalAs(UnmanagedType.BStr)] out string pSessionLabel);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetSessionLabel([In] int SessionHandle, [In, MarshalAs(UnmanagedType.BStr)] string SessionLabel);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int IsApplicationLicensed([In, MarshalAs(UnmanagedType.BStr)] string SessionType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetNumLicensedPortsLeft([In, MarshalAs(UnmanagedType.BStr)] string SessionType);
        /// <summary>
        /// ConnectGui and DisconnectGui take the same handle and the same BSTR GUI type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ConnectGui([In] int SessionHandle, [In, MarshalAs(UnmanagedType.BStr)] string GuiType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DisconnectGui([In] int SessionHandle, [In, MarshalAs(UnmanagedType.BStr)] string GuiType);
    }
}
