using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WelleZa
{
    /// <summary>
    /// The events of ITallalorPortSelectorEvents as .NET events. Adding a handler on
    /// TallalorPortSelectorClass makes the runtime create the provider named here on the COM object;
    /// the provider advises a sink on the object's connection point.
    /// </summary>
    [ComEventInterface(typeof(ITallalorPortSelectorEvents), typeof(ITallalorPortSelectorEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface ITallalorPortSelectorEvents_Event
    {
        event ITallalorPortSelectorEvents_SystemStateChangedEventHandler SystemStateChanged;
        event ITallalorPortSelectorEvents_ModuleStateChangedEventHandler ModuleStateChanged;
        event ITallalorPortSelectorEvents_PortAddedEventHandler PortAdded;
        event ITallalorPortSelectorEvents_PortRemovedEventHandler PortRemoved;
        event ITallalorPortSelectorEvents_ApplicationStartupEventHandler ApplicationStartup;
    }

    public partial class TallalorPortSelectorClass
    {
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event ITallalorPortSelectorEvents_SystemStateChangedEventHandler SystemStateChanged;

        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event ITallalorPortSelectorEvents_ModuleStateChangedEventHandler ModuleStateChanged;

        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event ITallalorPortSelectorEvents_PortAddedEventHandler PortAdded;

        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event ITallalorPortSelectorEvents_PortRemovedEventHandler PortRemoved;

        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event ITallalorPortSelectorEvents_ApplicationStartupEventHandler ApplicationStartup;
    }

    internal sealed partial class ITallalorPortSelectorEvents_EventProvider
    {
        // An event's own accessors would take the names add_X and remove_X, which the methods of
        // this provider hold, so the interface's events are implemented explicitly and hand on to them.
        event ITallalorPortSelectorEvents_SystemStateChangedEventHandler ITallalorPortSelectorEvents_Event.SystemStateChanged
        {
            add { add_SystemStateChanged(value); }
            remove { remove_SystemStateChanged(value); }
        }

        event ITallalorPortSelectorEvents_ModuleStateChangedEventHandler ITallalorPortSelectorEvents_Event.ModuleStateChanged
        {
            add { add_ModuleStateChanged(value); }
            remove { remove_ModuleStateChanged(value); }
        }

        event ITallalorPortSelectorEvents_PortAddedEventHandler ITallalorPortSelectorEvents_Event.PortAdded
        {
            add { add_PortAdded(value); }
            remove { remove_PortAdded(value); }
        }

        event ITallalorPortSelectorEvents_PortRemovedEventHandler ITallalorPortSelectorEvents_Event.PortRemoved
        {
            add { add_PortRemoved(value); }
            remove { remove_PortRemoved(value); }
        }

        event ITallalorPortSelectorEvents_ApplicationStartupEventHandler ITallalorPortSelectorEvents_Event.ApplicationStartup
        {
            add { add_ApplicationStartup(value); }
            remove { remove_ApplicationStartup(value); }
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
                foreach (ITallalorPortSelectorEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }
}
