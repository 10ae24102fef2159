/*
 * Forwards the restore-starting and restore-done callbacks, each carrying an interface name, to
 * two public delegate fields. When a field is null, its callback does nothing.
 */
using System.Runtime.InteropServices;

namespace WelleZa
{
    /// <summary>
    /// ClassInterfaceType.None means COM gets no generated class interface, so callers reach this
    /// object only through ITallalorSaveRestoreEvents.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class ITallalorSaveRestoreEvents_SinkHelper : ITallalorSaveRestoreEvents
    {
        public ITallalorSaveRestoreEvents_RestoreInterfaceStartingEventHandler m_RestoreInterfaceStartingDelegate;
        public ITallalorSaveRestoreEvents_RestoreInterfaceDoneEventHandler m_RestoreInterfaceDoneDelegate;

        /// <summary>
        /// Zero after construction and otherwise untouched by this class.
        /// </summary>
        public int m_dwCookie;

        public void RestoreInterfaceStarting(string interfaceName)
        {
            if (m_RestoreInterfaceStartingDelegate != null)
            {
                // The name is passed through exactly as received, so a null or empty name reaches
                // the handler unchanged.
                m_RestoreInterfaceStartingDelegate.Invoke(interfaceName);
                return;
            }
        }

        public void RestoreInterfaceDone(string interfaceName)
        {
            if (m_RestoreInterfaceDoneDelegate != null)
            {
                m_RestoreInterfaceDoneDelegate.Invoke(interfaceName);
                return;
            }
        }

        /// <summary>
        /// Only code in this assembly can construct it; both delegates start null, so neither
        /// callback is forwarded until one is assigned.
        /// </summary>
        internal ITallalorSaveRestoreEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_RestoreInterfaceStartingDelegate = null;
            m_RestoreInterfaceDoneDelegate = null;
        }
    }
}
