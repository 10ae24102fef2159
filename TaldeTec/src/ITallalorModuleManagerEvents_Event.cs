using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TaldeTec
{
    /// <summary>
    /// The events of ITallalorModuleManagerEvents as .NET events. Adding a handler on
    /// IntModuleManagerClass makes the runtime create the provider named here on the COM object; the
    /// provider advises a sink on the object's connection point.
    /// </summary>
    [ComEventInterface(typeof(ITallalorModuleManagerEvents), typeof(ITallalorModuleManagerEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface ITallalorModuleManagerEvents_Event
    {
        event ITallalorModuleManagerEvents_SystemStateChangedEventHandler SystemStateChanged;
        event ITallalorModuleManagerEvents_ModuleStateChangedEventHandler ModuleStateChanged;
    }

    public partial class IntModuleManagerClass
    {
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event ITallalorModuleManagerEvents_SystemStateChangedEventHandler SystemStateChanged;

        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event ITallalorModuleManagerEvents_ModuleStateChangedEventHandler ModuleStateChanged;
    }

    internal sealed partial class ITallalorModuleManagerEvents_EventProvider
    {
        // An event's own accessors would take the names add_X and remove_X, which the methods of
        // this provider hold, so the interface's events are implemented explicitly and hand on to them.
        event ITallalorModuleManagerEvents_SystemStateChangedEventHandler ITallalorModuleManagerEvents_Event.SystemStateChanged
        {
            add { add_SystemStateChanged(value); }
            remove { remove_SystemStateChanged(value); }
        }

        event ITallalorModuleManagerEvents_ModuleStateChangedEventHandler ITallalorModuleManagerEvents_Event.ModuleStateChanged
        {
            add { add_ModuleStateChanged(value); }
            remove { remove_ModuleStateChanged(value); }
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
                foreach (ITallalorModuleManagerEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }
}
