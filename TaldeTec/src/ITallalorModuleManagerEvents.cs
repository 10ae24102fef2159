namespace TaldeTec {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using WelleZa;

    /// <summary>
    /// The events interface is IUnknown-only and flagged for OLE Automation. It therefore has no
    /// DispIds, and its two methods are matched purely by slot order.
    /// </summary>
    [ComImport()]
    [Guid("994DAC73-48E9-11D2-8ADF-0060B067A57C")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITallalorModuleManagerEvents {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SystemStateChanged([In()] ETallalorSystemState SystemState);

        /// <summary>
        /// The parameter order and BStr marshalling must stay aligned with the delegate below,
        /// which mirrors this signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ModuleStateChanged([In()] [MarshalAs(UnmanagedType.BStr)] string SerialNumber, [In()] ETallalorModuleState ModuleState);
    }

    /// <summary>
    /// ComVisible(false) keeps these handler delegates out of any exported type library. They exist
    /// only for managed subscribers.
    /// </summary>
    [ComVisible(false)]
    public delegate void ITallalorModuleManagerEvents_SystemStateChangedEventHandler([In()] ETallalorSystemState SystemState);

    /// <summary>
    /// The MarshalAs on SerialNumber repeats the event signature so that the delegate and the sink
    /// method agree.
    /// </summary>
    [ComVisible(false)]
    public delegate void ITallalorModuleManagerEvents_ModuleStateChangedEventHandler([In()] [MarshalAs(UnmanagedType.BStr)] string SerialNumber, [In()] ETallalorModuleState ModuleState);
}
