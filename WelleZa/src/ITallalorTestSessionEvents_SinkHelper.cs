/*
 * Forwards a session-closed callback, with the session id and close reason, to a single public
 * delegate field, and drops it when that field is null.
 */
using System.Runtime.InteropServices;

namespace WelleZa
{
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class ITallalorTestSessionEvents_SinkHelper : ITallalorTestSessionEvents
    {
        public ITallalorTestSessionEvents_SessionClosedEventHandler m_SessionClosedDelegate;

        public int m_dwCookie;

        public void SessionClosed(int sessionId, EWelleZaCloseReason reason)
        {
            if (m_SessionClosedDelegate != null)
            {
                m_SessionClosedDelegate.Invoke(sessionId, reason);
                return;
            }
        }

        internal ITallalorTestSessionEvents_SinkHelper()
        {
            m_dwCookie = 0;
            // The delegate starts null, so closures are ignored until a handler is assigned.
            m_SessionClosedDelegate = null;
        }
    }
}
