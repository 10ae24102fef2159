/*
 * Declares a managed view of a native COM module-manager object so .NET code can call it through
 * the runtime's COM interop. Every member is an InternalCall stub with no managed body: the
 * runtime routes each call to the native vtable, converts strings to and from BSTR, and turns
 * failing HRESULTs into exceptions. Most members pick a module by a SerialNumber string. The
 * list-style members hand back a count and an array through in/out parameters. The interface
 * itself holds no state and enforces no call order.
 */
namespace TaldeTec {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using WelleZa;

    /// <summary>
    /// Members of a ComImport interface bind to vtable slots in declaration order, so adding,
    /// removing or reordering methods here makes calls reach the wrong native entry. The interface
    /// is dual and dispatchable, so the same order must also match the DispIds.
    /// </summary>
    [ComImport()]
    [Guid("994DAC72-48E9-11D2-8ADF-0060B067A57C")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ITallalorModuleManager {
        /// <summary>
        /// With no InterfaceType attribute, a ComImport interface is treated as dual, so
        /// GetSystemState follows the seven IUnknown and IDispatch slots and sits at vtable slot 7.
        /// DispId 1610743808 is 0x60020000 in hex, and each following member's DispId is one
        /// higher, up to 1610743853 on the last member.
        /// </summary>
        [DispId(1610743808)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        ETallalorSystemState GetSystemState();

        /// <summary>
        /// PreserveSig is not set, so callers never see the native HRESULT. A failure surfaces as
        /// an exception thrown from this call, which is the only failure signal any of the void
        /// members give.
        /// </summary>
        [DispId(1610743809)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RebootAllModules();

        [DispId(1610743810)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UpdateModules();

        [DispId(1610743811)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveDeadModules();

        [DispId(1610743812)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DisableAutoUpdate();

        [DispId(1610743813)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EnableAutoUpdate();

        /// <summary>
        /// The result is a raw int rather than a bool, so no boolean marshaling is applied and
        /// callers must test the value themselves. The same holds for every other Is... member that
        /// returns int.
        /// </summary>
        [DispId(1610743814)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int IsAutoUpdateEnabled();

        /// <summary>
        /// A null string is passed as a null BSTR. The [In] BSTR built for the call is released by
        /// the marshaler afterwards, so native code cannot rely on it outliving the call.
        /// </summary>
        [DispId(1610743815)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UseSingleModule([In()] [MarshalAs(UnmanagedType.BStr)] string SerialNumber);

        /// <summary>
        /// Count and ModuleNumbers are both passed by reference in and out, so the native side may
        /// replace the array object and rewrite Count; read both after the call rather than
        /// trusting what was passed in. ListAllModules, ListModuleTypes, GetSavedModuleList,
        /// ListNewModules and ListMissingModules use the same shape.
        /// </summary>
        [DispId(1610743816)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ListModules([In()] [Out()] ref int Count, [In()] [Out()] ref System.Array ModuleNumbers);

        [DispId(1610743817)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ListAllModules([In()] [Out()] ref int Count, [In()] [Out()] ref System.Array SerialNumbers);

        /// <summary>
        /// The returned BSTR is converted to a managed string and freed by the marshaler, so the
        /// caller holds nothing native afterwards; a null BSTR comes back as null.
        /// </summary>
        [DispId(1610743818)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSerialNumber([In()] int ModuleNumber);

        /// <summary>
        /// Takes the string key and returns an int, the reverse shape of GetSerialNumber, which
        /// takes an int and returns a string.
        /// </summary>
        [DispId(1610743819)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetModuleNumber([In()] [MarshalAs(UnmanagedType.BStr)] string SerialNumber);

        [DispId(1610743820)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ListModuleTypes([In()] [MarshalAs(UnmanagedType.BStr)] string SerialNumber, [In()] [Out()] ref int Count, [In()] [Out()] ref System.Array ModuleTypes);

        [DispId(1610743821)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        ETallalorModuleType GetModuleType([In()] [MarshalAs(UnmanagedType.BStr)] string SerialNumber);

        /// <summary>
        /// The enum is passed by value as its underlying integer, so a value outside its declared
        /// members reaches native code unchanged; the marshaler does no range check.
        /// </summary>
        [DispId(1610743822)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetModuleType([In()] [MarshalAs(UnmanagedType.BStr)] string SerialNumber, [In()] ETallalorModuleType ModuleType);

        [DispId(1610743823)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetModuleName([In()] [MarshalAs(UnmanagedType.BStr)] string SerialNumber);

        [DispId(1610743824)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetNamedModule([In()] [MarshalAs(UnmanagedType.BStr)] string ModuleName);

        [DispId(1610743825)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SaveModuleList();

        [DispId(1610743826)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetSavedModuleList([In()] [Out()] ref int Count, [In()] [Out()] ref System.Array SerialNumbers);

        [DispId(1610743827)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ListNewModules([In()] [Out()] ref int Count, [In()] [Out()] ref System.Array SerialNumbers);

        [DispId(1610743828)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ListMissingModules([In()] [Out()] ref int Count, [In()] [Out()] ref System.Array SerialNumbers);

        /// <summary>
        /// Unlike GetModuleType, this member returns its two results through in/out refs rather
        /// than a return value. C# requires both arguments to be definitely assigned before the
        /// call because they are ref, not out.
        /// </summary>
        [DispId(1610743829)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetModuleDescription([In()] [MarshalAs(UnmanagedType.BStr)] string SerialNumber, [In()] [Out()] ref ETallalorModuleType pModuleType, [In()] [Out()] ref int pPortsInModule);

        [DispId(1610743830)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        ETallalorPortType GetPortType([In()] [MarshalAs(UnmanagedType.BStr)] string SerialNumber, [In()] int PortNumber);

        [DispId(1610743831)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPortName([In()] [MarshalAs(UnmanagedType.BStr)] string SerialNumber, [In()] int PortNumber);

        /// <summary>
        /// Maps a port name back to an int port number within one module, the reverse of
        /// GetPortName, which maps a module and port number to a name.
        /// </summary>
        [DispId(1610743832)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetNamedPort([In()] [MarshalAs(UnmanagedType.BStr)] string SerialNumber, [In()] [MarshalAs(UnmanagedType.BStr)] string PortName);

        [DispId(1610743833)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetNcpCount([In()] [MarshalAs(UnmanagedType.BStr)] string SerialNumber);

        [DispId(1610743834)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int IsModuleSynchronized([In()] [MarshalAs(UnmanagedType.BStr)] string SerialNumber);

        [DispId(1610743835)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int IsChassisBlade([In()] [MarshalAs(UnmanagedType.BStr)] string SerialNumber);

        [DispId(1610743836)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetChassisNumber([In()] [MarshalAs(UnmanagedType.BStr)] string SerialNumber);

        [DispId(1610743837)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetChassisSlotNumber([In()] [MarshalAs(UnmanagedType.BStr)] string SerialNumber);

        [DispId(1610743838)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetModuleAnnotation([In()] [MarshalAs(UnmanagedType.BStr)] string SerialNumber, [In()] [MarshalAs(UnmanagedType.BStr)] string ModuleAnnotation);

        [DispId(1610743839)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetModuleAnnotation([In()] [MarshalAs(UnmanagedType.BStr)] string SerialNumber);

        [DispId(1610743840)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int IsModuleClockMaster([In()] [MarshalAs(UnmanagedType.BStr)] string SerialNumber);

        [DispId(1610743841)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int IsDummyModule([In()] [MarshalAs(UnmanagedType.BStr)] string SerialNumber);

        [DispId(1610743842)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIpAddress([In()] [MarshalAs(UnmanagedType.BStr)] string SerialNumber, [In()] int NcpIndex);

        [DispId(1610743843)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPrimaryIpAddress([In()] [MarshalAs(UnmanagedType.BStr)] string SerialNumber);

        [DispId(1610743844)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHostIpAddress();

        [DispId(1610743845)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        ETallalorModuleState GetModuleState([In()] [MarshalAs(UnmanagedType.BStr)] string SerialNumber);

        [DispId(1610743846)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetModuleLock([In()] [MarshalAs(UnmanagedType.BStr)] string SerialNumber);

        [DispId(1610743847)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UnlockModule([In()] [MarshalAs(UnmanagedType.BStr)] string SerialNumber);

        [DispId(1610743848)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RebootModule([In()] [MarshalAs(UnmanagedType.BStr)] string SerialNumber);

        /// <summary>
        /// Unlike the other Is... members, this one returns void and hands its flag back through a
        /// plain out parameter. The value is therefore marshaled only from native to managed and
        /// need not be set before the call.
        /// </summary>
        [DispId(1610743849)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void IsShutdownRequired([In()] [MarshalAs(UnmanagedType.BStr)] string SerialNumber, out int pShutdownRequired);

        [DispId(1610743850)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ShutdownModule([In()] [MarshalAs(UnmanagedType.BStr)] string SerialNumber);

        [DispId(1610743851)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void FlashModuleLEDs([In()] [MarshalAs(UnmanagedType.BStr)] string SerialNumber);

        [DispId(1610743852)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ShowIpAddresses();

        /// <summary>
        /// As the forty-sixth member it occupies vtable slot 52 (slot 7 plus 45) and carries DispId
        /// 1610743853 (1610743808 plus 45).
        /// </summary>
        [DispId(1610743853)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetNumberingErrorMessage();
    }
}
