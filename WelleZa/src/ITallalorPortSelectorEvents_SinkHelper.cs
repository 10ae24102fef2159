/*
 * Receives the five port-selector callbacks through ITallalorPortSelectorEvents and forwards each
 * one to the matching public delegate field. A callback whose delegate is null is dropped without
 * error, so setting one field to null silences that event while the others keep running.
 */
using System.Runtime.InteropServices;

namespace WelleZa
{
    /// <summary>
    /// FHidden marks the type as hidden in the type library, and ClassInterfaceType.None exposes it
    /// only through the events interface it implements.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class ITallalorPortSelectorEvents_SinkHelper : ITallalorPortSelectorEvents
    {
        public ITallalorPortSelectorEvents_SystemStateChangedEventHandler m_SystemStateChangedDelegate;
        public ITallalorPortSelectorEvents_ModuleStateChangedEventHandler m_ModuleStateChangedDelegate;
        public ITallalorPortSelectorEvents_PortAddedEventHandler m_PortAddedDelegate;
        public ITallalorPortSelectorEvents_PortRemovedEventHandler m_PortRemovedDelegate;
        public ITallalorPortSelectorEvents_ApplicationStartupEventHandler m_ApplicationStartupDelegate;

        /// <summary>
        /// Set to zero by the constructor; nothing in this class reads or changes it afterward.
        /// </summary>
        public int m_dwCookie;

        public void SystemStateChanged(ETallalorSystemState state)
        {
            if (m_SystemStateChangedDelegate != null)
            {
                // If several handlers are combined in the delegate, Invoke calls each in order,
                // and an exception from any of them passes back to whoever called this method.
                m_SystemStateChangedDelegate.Invoke(state);
                return;
            }
        }

        public void ModuleStateChanged(int moduleId, ETallalorModuleState state)
        {
            if (m_ModuleStateChangedDelegate != null)
            {
                m_ModuleStateChangedDelegate.Invoke(moduleId, state);
                return;
            }
        }

        public void PortAdded(int portId)
        {
            if (m_PortAddedDelegate != null)
            {
                m_PortAddedDelegate.Invoke(portId);
                return;
            }
        }

        public void PortRemoved(int portId)
        {
            if (m_PortRemovedDelegate != null)
            {
                m_PortRemovedDelegate.Invoke(portId);
                return;
            }
        }

        public void ApplicationStartup(string startupMessage)
        {
            if (m_ApplicationStartupDelegate != null)
            {
                m_ApplicationStartupDelegate.Invoke(startupMessage);
                return;
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can create the helper; every field starts at
        /// zero or null, so no event is forwarded until a delegate is assigned.
        /// </summary>
        internal ITallalorPortSelectorEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_SystemStateChangedDelegate = null;
            m_ModuleStateChangedDelegate = null;
            m_PortAddedDelegate = null;
            m_PortRemovedDelegate = null;
            m_ApplicationStartupDelegate = null;
        }
    }
}
