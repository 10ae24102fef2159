using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace QuanoRen
{
    /// <summary>
    /// The events of ITallalorDigRFv4ExerciserEvents as .NET events. Adding a handler on
    /// TallalorDigRFv4ExerciserClass makes the runtime create the provider named here on the COM
    /// object; the provider advises a sink on the object's connection point.
    /// </summary>
    [ComEventInterface(typeof(ITallalorDigRFv4ExerciserEvents), typeof(ITallalorDigRFv4ExerciserEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface ITallalorDigRFv4ExerciserEvents_Event
    {
        event ITallalorDigRFv4ExerciserEvents_LinkPropertyChangedEventHandler LinkPropertyChanged;
        event ITallalorDigRFv4ExerciserEvents_PropertyChangedEventHandler PropertyChanged;
        event ITallalorDigRFv4ExerciserEvents_StatusChangedEventHandler StatusChanged;
        event ITallalorDigRFv4ExerciserEvents_TriggerPatternChangedEventHandler TriggerPatternChanged;
        event ITallalorDigRFv4ExerciserEvents_TriggerActionChangedEventHandler TriggerActionChanged;
    }

    public partial class TallalorDigRFv4ExerciserClass
    {
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event ITallalorDigRFv4ExerciserEvents_LinkPropertyChangedEventHandler LinkPropertyChanged;

        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event ITallalorDigRFv4ExerciserEvents_PropertyChangedEventHandler PropertyChanged;

        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event ITallalorDigRFv4ExerciserEvents_StatusChangedEventHandler StatusChanged;

        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event ITallalorDigRFv4ExerciserEvents_TriggerPatternChangedEventHandler TriggerPatternChanged;

        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event ITallalorDigRFv4ExerciserEvents_TriggerActionChangedEventHandler TriggerActionChanged;
    }

    internal sealed partial class ITallalorDigRFv4ExerciserEvents_EventProvider
    {
        // An event's own accessors would take the names add_X and remove_X, which the methods of
        // this provider hold, so the interface's events are implemented explicitly and hand on to them.
        event ITallalorDigRFv4ExerciserEvents_LinkPropertyChangedEventHandler ITallalorDigRFv4ExerciserEvents_Event.LinkPropertyChanged
        {
            add { add_LinkPropertyChanged(value); }
            remove { remove_LinkPropertyChanged(value); }
        }

        event ITallalorDigRFv4ExerciserEvents_PropertyChangedEventHandler ITallalorDigRFv4ExerciserEvents_Event.PropertyChanged
        {
            add { add_PropertyChanged(value); }
            remove { remove_PropertyChanged(value); }
        }

        event ITallalorDigRFv4ExerciserEvents_StatusChangedEventHandler ITallalorDigRFv4ExerciserEvents_Event.StatusChanged
        {
            add { add_StatusChanged(value); }
            remove { remove_StatusChanged(value); }
        }

        event ITallalorDigRFv4ExerciserEvents_TriggerPatternChangedEventHandler ITallalorDigRFv4ExerciserEvents_Event.TriggerPatternChanged
        {
            add { add_TriggerPatternChanged(value); }
            remove { remove_TriggerPatternChanged(value); }
        }

        event ITallalorDigRFv4ExerciserEvents_TriggerActionChangedEventHandler ITallalorDigRFv4ExerciserEvents_Event.TriggerActionChanged
        {
            add { add_TriggerActionChanged(value); }
            remove { remove_TriggerActionChanged(value); }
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
                foreach (ITallalorDigRFv4ExerciserEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }
}
