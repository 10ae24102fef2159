/*
 * Receives the session manager's event calls and forwards each one to a .NET delegate. Each method
 * passes its arguments to the delegate field of the same event and does nothing if that field is
 * null. The event provider keeps a list of these helpers. On cleanup it passes each helper's
 * m_dwCookie to the connection point's Unadvise.
 */
using System.Runtime.InteropServices;

namespace TaldeTec {
    /// <summary>
    /// FHidden keeps the class out of type library browsing. With no class interface, COM reaches
    /// it only through IWelleZaManagerEvents.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IWelleZaManagerEvents_SinkHelper : IWelleZaManagerEvents {
        /// <summary>
        /// Public so the provider can combine handlers into a field and remove them again. A field
        /// holding several handlers calls all of them, in order, for each event.
        /// </summary>
        public IWelleZaManagerEvents_SessionOpenedEventHandler m_SessionOpenedDelegate;
        public IWelleZaManagerEvents_SessionClosedEventHandler m_SessionClosedDelegate;
        public IWelleZaManagerEvents_SessionLabelChangedEventHandler m_SessionLabelChangedDelegate;
        public IWelleZaManagerEvents_SessionManagerBeingDestroyedEventHandler m_SessionManagerBeingDestroyedDelegate;
        public IWelleZaManagerEvents_ConnectionEventHandler m_ConnectionDelegate;
        public IWelleZaManagerEvents_SessionDyingEventHandler m_SessionDyingDelegate;
        public IWelleZaManagerEvents_MaxGuiConnectionsChangedEventHandler m_MaxGuiConnectionsChangedDelegate;
        /// <summary>
        /// Cleanup passes this value to the connection point's Unadvise to detach this helper.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// The parameter names differ from the interface's Handle. This does no harm, because COM
        /// binds by vtable position.
        /// </summary>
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
        public void Connection( int handle) {
            if (m_ConnectionDelegate != null) {
                m_ConnectionDelegate(handle);
                return;
            }
        }
        public void SessionDying( int sessionId,  string reason) {
            if (m_SessionDyingDelegate != null) {
                m_SessionDyingDelegate(sessionId, reason);
                return;
            }
        }
        public void MaxGuiConnectionsChanged( string guiType,  int maxConnections) {
            if (m_MaxGuiConnectionsChangedDelegate != null) {
                m_MaxGuiConnectionsChangedDelegate(guiType, maxConnections);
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
}
