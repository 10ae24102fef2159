using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WelleZa
{
    /// <summary>
    /// The events of ITallalorTestSessionEvents as .NET events. Adding a handler on
    /// TallalorTestSessionClass makes the runtime create the provider named here on the COM object;
    /// the provider advises a sink on the object's connection point.
    /// </summary>
    [ComEventInterface(typeof(ITallalorTestSessionEvents), typeof(ITallalorTestSessionEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface ITallalorTestSessionEvents_Event
    {
        event ITallalorTestSessionEvents_SessionClosedEventHandler SessionClosed;
    }

    public partial class TallalorTestSessionClass
    {
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event ITallalorTestSessionEvents_SessionClosedEventHandler SessionClosed;
    }

    internal sealed partial class ITallalorTestSessionEvents_EventProvider
    {
        // An event's own accessors would take the names add_X and remove_X, which the methods of
        // this provider hold, so the interface's events are implemented explicitly and hand on to them.
        event ITallalorTestSessionEvents_SessionClosedEventHandler ITallalorTestSessionEvents_Event.SessionClosed
        {
            add { add_SessionClosed(value); }
            remove { remove_SessionClosed(value); }
        }

        /// <summary>
        /// Dispose's cleanup: unadvises every sink still advised and releases the connection point.
        /// </summary>
        private void Cleanup()
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    return;
                foreach (ITallalorTestSessionEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }
}
