using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WelleZa;

namespace TaldeTec {
    /// <summary>
    /// Hidden from type-library browsing. With no class interface, COM sees this object only
    /// through the event interface, which the event source calls back on.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class ITallalorModuleManagerEvents_SinkHelper : ITallalorModuleManagerEvents {
        public ITallalorModuleManagerEvents_SystemStateChangedEventHandler m_SystemStateChangedDelegate;
        public ITallalorModuleManagerEvents_ModuleStateChangedEventHandler m_ModuleStateChangedDelegate;
        /// <summary>
        /// Starts at zero and is never changed by this class. Whoever connects the sink has to
        /// store a value here.
        /// </summary>
        public int m_dwCookie;
        public void SystemStateChanged( ETallalorSystemState state) {
            // An unset delegate means the event is dropped without error. Invoking a null delegate
            // would throw, and an exception leaving a COM callback reaches the caller as a failure
            // HRESULT.
            if (m_SystemStateChangedDelegate != null) {
                m_SystemStateChangedDelegate(state);
                return;
            }
        }
        public void ModuleStateChanged( string moduleName,  ETallalorModuleState state) {
            if (m_ModuleStateChangedDelegate != null) {
                m_ModuleStateChangedDelegate(moduleName, state);
                return;
            }
        }
        /// <summary>
        /// Internal, so only this assembly can create sinks. All handlers start unset.
        /// </summary>
        internal ITallalorModuleManagerEvents_SinkHelper() {
            m_dwCookie = 0;
            m_SystemStateChangedDelegate = null;
            m_ModuleStateChangedDelegate = null;
        }
    }
    /// <summary>
    /// Same forwarding rule as the module sink: each callback reaches its delegate only when one is
    /// assigned.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IWelleZaManagerEvents_SinkHelper : IWelleZaManagerEvents {
        public IWelleZaManagerEvents_SessionOpenedEventHandler m_SessionOpenedDelegate;
        public IWelleZaManagerEvents_SessionClosedEventHandler m_SessionClosedDelegate;
        public IWelleZaManagerEvents_SessionLabelChangedEventHandler m_SessionLabelChangedDelegate;
        public IWelleZaManagerEvents_SessionManagerBeingDestroyedEventHandler m_SessionManagerBeingDestroyedDelegate;
        public IWelleZaManagerEvents_ConnectionEventHandler m_ConnectionDelegate;
        public IWelleZaManagerEvents_SessionDyingEventHandler m_SessionDyingDelegate;
        public IWelleZaManagerEvents_MaxGuiConnectionsChangedEventHandler m_MaxGuiConnectionsChangedDelegate;
        public int m_dwCookie;
        public void SessionOpened( int sessionId) {
            if (m_SessionOpenedDelegate != null) {
                m_SessionOpenedDelegate(sessionId);
                return;
            }
        }
        public void SessionClosed( int sessionId) {
            if (m_SessionClosedDelegate != null) {
                m_SessionClosedDelegate(sessionId);
                return;
            }
        }
        public void SessionLabelChanged( int sessionId) {
            if (m_SessionLabelChangedDelegate != null) {
                m_SessionLabelChangedDelegate(sessionId);
                return;
            }
        }
        public void SessionManagerBeingDestroyed() {
            if (m_SessionManagerBeingDestroyedDelegate != null) {
                m_SessionManagerBeingDestroyedDelegate();
                return;
            }
        }
        public void Connection( int value) {
            if (m_ConnectionDelegate != null) {
                m_ConnectionDelegate(value);
                return;
            }
        }
        public void SessionDying( int sessionId,  string reason) {
            if (m_SessionDyingDelegate != null) {
                m_SessionDyingDelegate(sessionId, reason);
                return;
            }
        }
        public void MaxGuiConnectionsChanged( string name,  int maxConnections) {
            if (m_MaxGuiConnectionsChangedDelegate != null) {
                m_MaxGuiConnectionsChangedDelegate(name, maxConnections);
                return;
            }
        }
        internal IWelleZaManagerEvents_SinkHelper() {
            m_dwCookie = 0;
            m_SessionOpenedDelegate = null;
            m_SessionClosedDelegate = null;
            m_SessionLabelChangedDelegate = null;
            m_SessionManagerBeingDestroyedDelegate = null;
            m_ConnectionDelegate = null;
            m_SessionDyingDelegate = null;
            m_MaxGuiConnectionsChangedDelegate = null;
        }
    }
    /// <summary>
    /// ComImport with this Guid means constructing the class creates the registered COM object, not
    /// a managed one. The extern members are supplied by the runtime and forwarded through the COM
    /// interface.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("7C74909F-E3E5-11D3-8E75-0060B0FC8312")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class TallalorHostManagerClass : ITallalorHostManager, TallalorHostManager {
        /// <summary>
        /// DispIds identify members to late-bound callers, so changing one breaks calls by ID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020000)]
        public virtual extern void GetHostInfo([MarshalAs(UnmanagedType.BStr), Out] out string HostName, [MarshalAs(UnmanagedType.BStr), Out] out string HostId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020001)]
        public virtual extern void GetVersion([MarshalAs(UnmanagedType.BStr), Out] out string pVersion);
        /// <summary>
        /// Count and the array are both in and out. The callee may replace both, so read them back
        /// after the call. The array crosses as a SAFEARRAY.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020002)]
        public virtual extern void GetListOfDirectories([In, MarshalAs(UnmanagedType.BStr)] string Path, [In, MarshalAs(UnmanagedType.BStr)] string Pattern, [In, Out] ref int Count, [In, Out] ref Array Directories);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020003)]
        public virtual extern void GetListOfFiles([In, MarshalAs(UnmanagedType.BStr)] string Path, [In, MarshalAs(UnmanagedType.BStr)] string Pattern, [In, Out] ref int Count, [In, Out] ref Array Files);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020004)]
        public virtual extern void GetRootDirectory([MarshalAs(UnmanagedType.BStr), Out] out string Path);
    }
}
