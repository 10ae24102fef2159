/*
 * Routes .NET event subscriptions for three test-controller events through one COM connection
 * point on the wrapped object. The constructor keeps only the connection point container, and the
 * first add call runs Init to look up the connection point and create the sink list. Each add
 * advises a new sink helper that carries one delegate and its cookie; each remove finds that
 * helper, unadvises it and, if it was the only helper left, releases the connection point and
 * clears both fields so a later add starts over. Every add and remove holds a monitor lock on the
 * instance while it reads or changes this shared state.
 */
namespace WelleZa
{
    internal sealed partial class ITallalorTestControllerEvents_EventProvider : ITallalorTestControllerEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Set only by the constructor; Init needs it to find the connection point.
        /// </summary>
        System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds every advised helper for all three events together, not one list per event; null
        /// until the first add and again after the last helper is removed.
        /// </summary>
        System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null before the first add and after the last remove, and the add methods use that to
        /// decide when to run Init.
        /// </summary>
        System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Must run inside the caller's lock, and only while m_ConnectionPoint is null, because it
        /// replaces both the connection point and the helper list.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // The interface id of the event interface is built from a fixed 16-byte table.
            System.Guid guid = new System.Guid(
                new byte[] { 0x2a, 0x94, 0xe5, 0x91, 0xbe, 0x63, 0xd2, 0x11,
                    0x80, 0x31, 0x00, 0x60, 0xb0, 0x67, 0x16, 0x6f } );

            // A failing lookup is raised as an exception inside the caller's lock, and the
            // caller's finally block still releases that lock.
            m_ConnectionPointContainer.FindConnectionPoint(ref guid, out pCP);
            m_ConnectionPoint = pCP;

            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public void add_TestStateChanged(ITallalorTestControllerEvents_TestStateChangedEventHandler TestStateChangedDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // Runs on the first subscription and again on the first one after a full release.
                if (m_ConnectionPoint == null) Init();

                // Each subscription gets its own sink, so one connection point can carry several
                // advised sinks at once.
                ITallalorTestControllerEvents_SinkHelper helper = new ITallalorTestControllerEvents_SinkHelper();
                int cookie = 0;
                // If Advise throws, the helper never reaches the list, so no helper is stored
                // without a valid cookie.
                m_ConnectionPoint.Advise(helper, out cookie);
                // Remove needs this cookie to unadvise the matching sink.
                helper.m_dwCookie = cookie;
                helper.m_TestStateChangedDelegate = TestStateChangedDelegate;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void remove_TestStateChanged(ITallalorTestControllerEvents_TestStateChangedEventHandler TestStateChangedDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // A null list means nothing is advised, so the removal does nothing.
                if (m_aEventSinkHelpers != null)
                {
                    // Size is read before RemoveAt and counts helpers for all three events.
                    int size = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < size; i++)
                    {
                        ITallalorTestControllerEvents_SinkHelper helper = (ITallalorTestControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Only this event's delegate field is compared, because helpers made for
                        // the other events leave it null. Delegate equality matches on target and
                        // method, so a handler added twice needs two removes.
                        if (helper.m_TestStateChangedDelegate != null && helper.m_TestStateChangedDelegate.Equals(TestStateChangedDelegate))
                        {
                            // The loop breaks at once after RemoveAt, so the shifted indexes are
                            // never read.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            // With size 3 the list keeps two helpers and the connection point
                            // stays open; with size 1 the list is now empty and everything is
                            // released.
                            if (size == 1)
                            {
                                // Release the event interface cached connection point.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);

                                // Release the COM event interface cached connection point.
                                m_ConnectionPoint = null;
                                // Clearing the list too keeps later removes as no-ops until an add
                                // runs Init again.
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void add_TestParametersChanged(ITallalorTestControllerEvents_TestParametersChangedEventHandler TestParametersChangedDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null) Init();

                // Same flow as add_TestStateChanged, but the helper stores only the
                // parameters-changed delegate.
                ITallalorTestControllerEvents_SinkHelper helper = new ITallalorTestControllerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_TestParametersChangedDelegate = TestParametersChangedDelegate;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void remove_TestParametersChanged(ITallalorTestControllerEvents_TestParametersChangedEventHandler TestParametersChangedDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int size = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < size; i++)
                    {
                        ITallalorTestControllerEvents_SinkHelper helper = (ITallalorTestControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Matches only helpers created by add_TestParametersChanged, because the
                        // others leave this field null.
                        if (helper.m_TestParametersChangedDelegate != null && helper.m_TestParametersChangedDelegate.Equals(TestParametersChangedDelegate))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            if (size == 1)
                            {
                                // Release the event interface cached connection point.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);

                                // Release the COM event interface cached connection point.
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void add_TestIntervalChanged(ITallalorTestControllerEvents_TestIntervalChangedEventHandler TestIntervalChangedDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null) Init();

                // Same flow as the other add methods, storing only the interval-changed delegate.
                ITallalorTestControllerEvents_SinkHelper helper = new ITallalorTestControllerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_TestIntervalChangedDelegate = TestIntervalChangedDelegate;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void remove_TestIntervalChanged(ITallalorTestControllerEvents_TestIntervalChangedEventHandler TestIntervalChangedDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int size = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < size; i++)
                    {
                        ITallalorTestControllerEvents_SinkHelper helper = (ITallalorTestControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Removes only the first matching helper, as the other remove methods do.
                        if (helper.m_TestIntervalChangedDelegate != null && helper.m_TestIntervalChangedDelegate.Equals(TestIntervalChangedDelegate))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            if (size == 1)
                            {
                                // Release the event interface cached connection point.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);

                                // Release the COM event interface cached connection point.
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// No COM call is made here; the cast throws InvalidCastException if the object does not
        /// implement the container interface.
        /// </summary>
        public ITallalorTestControllerEvents_EventProvider(object RCWObject)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)RCWObject;
        }

        public void Dispose()
        {
            // Unadvises every sink still advised and releases the connection point.
            Cleanup();
            // Cleanup has already done the teardown work, so the finalizer is skipped.
            System.GC.SuppressFinalize(this);
        }
    }
}
