/*
 * Declares a dual COM interface imported by its GUID: the runtime forwards each call to the COM
 * object through the vtable, in the order declared here, or through IDispatch with the DispIds,
 * and turns a failing HRESULT into an exception.
 */
namespace TaldeTec {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using WelleZa;

    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), Guid("994DAC74-48E9-11D2-8ADF-0060B067A57C")]
    public interface IIntDummyModuleList {
        /// <summary>
        /// The serial number comes back as a BSTR, which the marshaler turns into a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60010000)]
        void AddDummy([In] ETallalorModuleType ModuleType, [Out, MarshalAs(UnmanagedType.BStr)] out string pSerialNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60010001)]
        void RemoveDummy([In, MarshalAs(UnmanagedType.BStr)] string SerialNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60010002)]
        void SetNextChassisSlot([In] int ChassisNumber, [In] int SlotNumber);
        /// <summary>
        /// The count goes as its own argument beside the array, which crosses by reference as a
        /// SAFEARRAY.
        /// </summary>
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
}
