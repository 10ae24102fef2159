/*
 * Declares the COM class for a list of dummy modules. Creating it with new starts the COM object
 * named by its Guid. Every method is an extern call forwarded to that object, and each has its own
 * dispatch ID for late-bound callers.
 */
namespace TaldeTec {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using WelleZa;
    
    
    /// <summary>
    /// ClassInterface None means no class interface is generated, so callers go through
    /// IIntDummyModuleList or IntDummyModuleList.
    /// </summary>
    [Guid("994DAC78-48E9-11D2-8ADF-0060B067A57C")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class IntDummyModuleListClass : IIntDummyModuleList, IntDummyModuleList {
        
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60010000)]
        public virtual extern void AddDummy([In] ETallalorModuleType ModuleType, [Out, MarshalAs(UnmanagedType.BStr)] out string pSerialNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60010001)]
        public virtual extern void RemoveDummy([In, MarshalAs(UnmanagedType.BStr)] string SerialNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60010002)]
        public virtual extern void SetNextChassisSlot([In] int ChassisNumber, [In] int SlotNumber);
        /// <summary>
        /// Count travels separately from the array. InterfaceTypes is passed by reference and
        /// marshaled as a SAFEARRAY.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60010003)]
        public virtual extern void SetQarobotInterfaces([In] int Count, [In] ref System.Array InterfaceTypes);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60010004)]
        public virtual extern void AddModule([In] ETallalorModuleType ModuleType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60010005)]
        public virtual extern void RemoveModule([In] int ModuleNumber);
    }
}
