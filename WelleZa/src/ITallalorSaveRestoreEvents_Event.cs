using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WelleZa
{
    /// <summary>
    /// The events of ITallalorSaveRestoreEvents as .NET events. Adding a handler on
    /// TallalorTestSessionClass makes the runtime create the provider named here on the COM object;
    /// the provider advises a sink on the object's connection point.
    /// </summary>
    [ComEventInterface(typeof(ITallalorSaveRestoreEvents), typeof(ITallalorSaveRestoreEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface ITallalorSaveRestoreEvents_Event
    {
        event ITallalorSaveRestoreEvents_RestoreInterfaceStartingEventHandler RestoreInterfaceStarting;
        event ITallalorSaveRestoreEvents_RestoreInterfaceDoneEventHandler RestoreInterfaceDone;
    }

    public partial class TallalorTestSessionClass
    {
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event ITallalorSaveRestoreEvents_RestoreInterfaceStartingEventHandler RestoreInterfaceStarting;

        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event ITallalorSaveRestoreEvents_RestoreInterfaceDoneEventHandler RestoreInterfaceDone;
    }

    internal sealed partial class ITallalorSaveRestoreEvents_EventProvider
    {
        // An event's own accessors would take the names add_X and remove_X, which the methods of
        // this provider hold, so the interface's events are implemented explicitly and hand on to them.
        event ITallalorSaveRestoreEvents_RestoreInterfaceStartingEventHandler ITallalorSaveRestoreEvents_Event.RestoreInterfaceStarting
        {
            add { add_RestoreInterfaceStarting(value); }
            remove { remove_RestoreInterfaceStarting(value); }
        }

        event ITallalorSaveRestoreEvents_RestoreInterfaceDoneEventHandler ITallalorSaveRestoreEvents_Event.RestoreInterfaceDone
        {
            add { add_RestoreInterfaceDone(value); }
            remove { remove_RestoreInterfaceDone(value); }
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
                foreach (ITallalorSaveRestoreEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }
}
