using System.Runtime.InteropServices;

namespace TaldeTec
{
    /// <summary>
    /// The events of IWelleZaManagerEvents as .NET events, handed to the provider named here, which
    /// advises a sink on the connection point of the object it is created on.
    /// </summary>
    [ComEventInterface(typeof(IWelleZaManagerEvents), typeof(IWelleZaManagerEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface IWelleZaManagerEvents_Event
    {
        event IWelleZaManagerEvents_SessionOpenedEventHandler SessionOpened;
        event IWelleZaManagerEvents_SessionClosedEventHandler SessionClosed;
        event IWelleZaManagerEvents_SessionLabelChangedEventHandler SessionLabelChanged;
        event IWelleZaManagerEvents_SessionManagerBeingDestroyedEventHandler SessionManagerBeingDestroyed;
        event IWelleZaManagerEvents_ConnectionEventHandler Connection;
        event IWelleZaManagerEvents_SessionDyingEventHandler SessionDying;
        event IWelleZaManagerEvents_MaxGuiConnectionsChangedEventHandler MaxGuiConnectionsChanged;
    }

    internal sealed partial class IWelleZaManagerEvents_EventProvider
    {
        // An event's own accessors would take the names add_X and remove_X, which the methods of
        // this provider hold, so the interface's events are implemented explicitly and hand on to them.
        event IWelleZaManagerEvents_SessionOpenedEventHandler IWelleZaManagerEvents_Event.SessionOpened
        {
            add { add_SessionOpened(value); }
            remove { remove_SessionOpened(value); }
        }

        event IWelleZaManagerEvents_SessionClosedEventHandler IWelleZaManagerEvents_Event.SessionClosed
        {
            add { add_SessionClosed(value); }
            remove { remove_SessionClosed(value); }
        }

        event IWelleZaManagerEvents_SessionLabelChangedEventHandler IWelleZaManagerEvents_Event.SessionLabelChanged
        {
            add { add_SessionLabelChanged(value); }
            remove { remove_SessionLabelChanged(value); }
        }

        event IWelleZaManagerEvents_SessionManagerBeingDestroyedEventHandler IWelleZaManagerEvents_Event.SessionManagerBeingDestroyed
        {
            add { add_SessionManagerBeingDestroyed(value); }
            remove { remove_SessionManagerBeingDestroyed(value); }
        }

        event IWelleZaManagerEvents_ConnectionEventHandler IWelleZaManagerEvents_Event.Connection
        {
            add { add_Connection(value); }
            remove { remove_Connection(value); }
        }

        event IWelleZaManagerEvents_SessionDyingEventHandler IWelleZaManagerEvents_Event.SessionDying
        {
            add { add_SessionDying(value); }
            remove { remove_SessionDying(value); }
        }

        event IWelleZaManagerEvents_MaxGuiConnectionsChangedEventHandler IWelleZaManagerEvents_Event.MaxGuiConnectionsChanged
        {
            add { add_MaxGuiConnectionsChanged(value); }
            remove { remove_MaxGuiConnectionsChanged(value); }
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
                foreach (IWelleZaManagerEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }
}
