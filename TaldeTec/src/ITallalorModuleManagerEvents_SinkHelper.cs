/*
 * Receives module manager callbacks and passes them on. When a COM caller invokes
 * SystemStateChanged or ModuleStateChanged, the method forwards its arguments to the matching
 * public delegate field if that field is set.
 */
using System.Runtime.InteropServices;
using WelleZa;

namespace TaldeTec {
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class ITallalorModuleManagerEvents_SinkHelper : ITallalorModuleManagerEvents {
        public ITallalorModuleManagerEvents_SystemStateChangedEventHandler m_SystemStateChangedDelegate;
        public ITallalorModuleManagerEvents_ModuleStateChangedEventHandler m_ModuleStateChangedDelegate;
        public int m_dwCookie;
        /// <summary>
        /// If the delegate is null, the notice is dropped without error. A delegate holding several
        /// handlers calls each of them in order.
        /// </summary>
        public void SystemStateChanged( ETallalorSystemState state) {
            if (m_SystemStateChangedDelegate != null) {
                m_SystemStateChangedDelegate(state);
                return;
            }
        }
        public void ModuleStateChanged( string serialNumber,  ETallalorModuleState state) {
            if (m_ModuleStateChangedDelegate != null) {
                m_ModuleStateChangedDelegate(serialNumber, state);
                return;
            }
        }
        /// <summary>
        /// Internal, so only code in this assembly can create a helper. The cookie starts at 0 and
        /// both delegates start empty.
        /// </summary>
        internal ITallalorModuleManagerEvents_SinkHelper() {
            m_dwCookie = 0;
            m_SystemStateChangedDelegate = null;
            m_ModuleStateChangedDelegate = null;
        }
    }
}
