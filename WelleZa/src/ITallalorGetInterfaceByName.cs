/*
 * Declares a COM interface through which a caller fetches another interface of the same object by
 * a string name, or lists the names on offer. ComImport and the GUID make the runtime forward each
 * call to the COM object that implements it, so no managed code runs.
 */
namespace WelleZa
{
    /// <summary>
    /// With no InterfaceType attribute the runtime treats this as a dual interface and calls its
    /// members through the vtable in declaration order.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("5D5A90F5-D75D-11D2-AD57-0060B0EB18B4")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface ITallalorGetInterfaceByName
    {
        /// <summary>
        /// The DispIds match the first two members of TallalorTestSessionClass, which exposes the
        /// same lookup methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object GetInterfaceByName([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string InterfaceName);

        /// <summary>
        /// Count and pInterfaceNames are both in/out: pass a variable for each by ref and read the
        /// count and the SAFEARRAY of names from them after the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        void ListInterfaces([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.OutAttribute()] ref int Count, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.OutAttribute()] ref System.Array pInterfaceNames);
    }
}
