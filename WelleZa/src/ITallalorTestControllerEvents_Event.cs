using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WelleZa
{
    /// <summary>
    /// The events of ITallalorTestControllerEvents as .NET events. Adding a handler on
    /// TallalorTestControllerClass makes the runtime create the provider named here on the COM object;
    /// the provider advises a sink on the object's connection point.
    /// </summary>
    [ComEventInterface(typeof(ITallalorTestControllerEvents), typeof(ITallalorTestControllerEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface ITallalorTestControllerEvents_Event
    {
        event ITallalorTestControllerEvents_TestStateChangedEventHandler TestStateChanged;
        event ITallalorTestControllerEvents_TestParametersChangedEventHandler TestParametersChanged;
        event ITallalorTestControllerEvents_TestIntervalChangedEventHandler TestIntervalChanged;
    }

    public partial class TallalorTestControllerClass
    {
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event ITallalorTestControllerEvents_TestStateChangedEventHandler TestStateChanged;

        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event ITallalorTestControllerEvents_TestParametersChangedEventHandler TestParametersChanged;

        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event ITallalorTestControllerEvents_TestIntervalChangedEventHandler TestIntervalChanged;
    }

    internal sealed partial class ITallalorTestControllerEvents_EventProvider
    {
        // An event's own accessors would take the names add_X and remove_X, which the methods of
        // this provider hold, so the interface's events are implemented explicitly and hand on to them.
        event ITallalorTestControllerEvents_TestStateChangedEventHandler ITallalorTestControllerEvents_Event.TestStateChanged
        {
            add { add_TestStateChanged(value); }
            remove { remove_TestStateChanged(value); }
        }

        event ITallalorTestControllerEvents_TestParametersChangedEventHandler ITallalorTestControllerEvents_Event.TestParametersChanged
        {
            add { add_TestParametersChanged(value); }
            remove { remove_TestParametersChanged(value); }
        }

        event ITallalorTestControllerEvents_TestIntervalChangedEventHandler ITallalorTestControllerEvents_Event.TestIntervalChanged
        {
            add { add_TestIntervalChanged(value); }
            remove { remove_TestIntervalChanged(value); }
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
                foreach (ITallalorTestControllerEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }
}
