/*
 * Turns .NET handler subscriptions into COM connection-point advises for the port selector's
 * events. The connection point is looked up on the container only when a handler is added and none
 * is held. Each added handler gets its own sink helper, which is advised separately and kept with
 * its cookie in one list shared by all five events. Removing the last helper of any event releases
 * the point, so a later add looks it up again. Every add, remove and Cleanup runs under a lock on
 * the provider itself.
 */
namespace WelleZa
{
    // Summary:
    //     Provides access to a connection point object that can send events of an interface
    //     type from a connectable Component Object Model (COM) object.
    internal sealed partial class ITallalorPortSelectorEvents_EventProvider : ITallalorPortSelectorEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Holds the object passed to the constructor for the provider's whole life, since each new
        /// lookup of the connection point goes through it.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds the sink helpers of all five events in the order they were added; it is null
        /// before the first add and again after the last removal or Cleanup.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Set by Init and cleared together with the list, so the add methods test this field while
        /// the remove methods test the list.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        //
        // Summary:
        //     Initializes the current System.Runtime.InteropServices.ComTypes.IConnectionPoint
        //     instance.
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // The identifier handed to FindConnectionPoint chooses which of the container's
            // connection points is returned.
            System.Guid tempGuid = new System.Guid(new byte[] { 
            0xF4, 0x6E, 0xEF, 0x3D, 0xB2, 0x84, 0xD2, 0x11, 0x98, 0x68, 0x00, 0x60, 0xB0, 0x87, 0xAC, 0x63 });
            // If the lookup fails with an error HRESULT, the call throws and neither field is set,
            // so the next add tries again.
            m_ConnectionPointContainer.FindConnectionPoint(ref tempGuid, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            // Init only runs while no connection point is held, when the list is null as well, so
            // starting a new list loses no helpers.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        /// <summary>
        /// Each add advises a new sink, so adding the same handler twice gives two advised sinks,
        /// each with its own cookie.
        /// </summary>
        public void add_SystemStateChanged(WelleZa.ITallalorPortSelectorEvents_SystemStateChangedEventHandler value)
        {
            lock (this)
            {
                // The first add after construction, or after the last removal, finds the
                // connection point again.
                if (null == m_ConnectionPoint)
                    this.Init();
                WelleZa.ITallalorPortSelectorEvents_SinkHelper sinkHelper = new WelleZa.ITallalorPortSelectorEvents_SinkHelper();
                int cookie = 0;
                // Advise runs before the helper is stored, so if it throws, nothing is added to
                // the list; the cookie is what Unadvise later needs.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only this event's delegate field is set, so the other events' remove methods
                // skip this helper on their null test.
                sinkHelper.m_SystemStateChangedDelegate = value;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        /// <summary>
        /// For example, adding handlers A then B gives the list [A, B] with count 2. Removing B
        /// skips A at index 0, matches at index 1, then removes and unadvises it; count was 2, so
        /// the point stays. Removing A then reads count 1, and it releases the point and nulls both
        /// fields.
        /// </summary>
        public void remove_SystemStateChanged(WelleZa.ITallalorPortSelectorEvents_SystemStateChangedEventHandler value)
        {
            lock (this)
            {
                // The list is null when nothing is subscribed to any event, so a remove then does
                // nothing.
                if (null == m_aEventSinkHelpers)
                    return;
                int index = 0;
                // The count is read before removal; the loop breaks right after RemoveAt, so the
                // stale count never indexes past the end.
                int count = m_aEventSinkHelpers.Count;
                if (0 < count)
                {
                    do
                    {
                        WelleZa.ITallalorPortSelectorEvents_SinkHelper sinkHelper = (WelleZa.ITallalorPortSelectorEvents_SinkHelper)m_aEventSinkHelpers[index];
                        // A value that matches no helper leaves the list and the connection point
                        // as they were.
                        if (null != sinkHelper.m_SystemStateChangedDelegate && sinkHelper.m_SystemStateChangedDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // The count covers helpers of all events, so the point is released
                            // only when this helper was the last one of any event.
                            if (1 >= count)
                            {
                                // Drops the runtime wrapper's reference to the connection point
                                // before both fields are cleared.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Only the first match is removed, so a handler added twice needs two
                            // removes.
                            break;
                        }
                        index++;
                    } while (index < count);
                }
            }
        }
        /// <summary>
        /// Follows the same steps as add_SystemStateChanged, but stores the delegate in the
        /// module-state field of its own helper.
        /// </summary>
        public void add_ModuleStateChanged(WelleZa.ITallalorPortSelectorEvents_ModuleStateChangedEventHandler value)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    this.Init();
                WelleZa.ITallalorPortSelectorEvents_SinkHelper sinkHelper = new WelleZa.ITallalorPortSelectorEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ModuleStateChangedDelegate = value;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        /// <summary>
        /// Works like remove_SystemStateChanged but matches on the module-state delegate; helpers
        /// of other events still count toward the release test.
        /// </summary>
        public void remove_ModuleStateChanged(WelleZa.ITallalorPortSelectorEvents_ModuleStateChangedEventHandler value)
        {
            lock (this)
            {
                if (null == m_aEventSinkHelpers)
                    return;
                int index = 0;
                int count = m_aEventSinkHelpers.Count;
                if (0 < count)
                {
                    do
                    {
                        WelleZa.ITallalorPortSelectorEvents_SinkHelper sinkHelper = (WelleZa.ITallalorPortSelectorEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if (null != sinkHelper.m_ModuleStateChangedDelegate && sinkHelper.m_ModuleStateChangedDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (1 >= count)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        index++;
                    } while (index < count);
                }
            }
        }
        /// <summary>
        /// Follows the same steps as the other add methods, filling only the port-added field.
        /// </summary>
        public void add_PortAdded(WelleZa.ITallalorPortSelectorEvents_PortAddedEventHandler value)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    this.Init();
                WelleZa.ITallalorPortSelectorEvents_SinkHelper sinkHelper = new WelleZa.ITallalorPortSelectorEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_PortAddedDelegate = value;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        /// <summary>
        /// Matches on the port-added delegate; the release rule is the same as in the other remove
        /// methods.
        /// </summary>
        public void remove_PortAdded(WelleZa.ITallalorPortSelectorEvents_PortAddedEventHandler value)
        {
            lock (this)
            {
                if (null == m_aEventSinkHelpers)
                    return;
                int index = 0;
                int count = m_aEventSinkHelpers.Count;
                if (0 < count)
                {
                    do
                    {
                        WelleZa.ITallalorPortSelectorEvents_SinkHelper sinkHelper = (WelleZa.ITallalorPortSelectorEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if (null != sinkHelper.m_PortAddedDelegate && sinkHelper.m_PortAddedDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (1 >= count)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        index++;
                    } while (index < count);
                }
            }
        }
        /// <summary>
        /// Follows the same steps as the other add methods, filling only the port-removed field.
        /// </summary>
        public void add_PortRemoved(WelleZa.ITallalorPortSelectorEvents_PortRemovedEventHandler value)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    this.Init();
                WelleZa.ITallalorPortSelectorEvents_SinkHelper sinkHelper = new WelleZa.ITallalorPortSelectorEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_PortRemovedDelegate = value;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        /// <summary>
        /// Matches on the port-removed delegate and releases the point only when no helper of any
        /// event remains.
        /// </summary>
        public void remove_PortRemoved(WelleZa.ITallalorPortSelectorEvents_PortRemovedEventHandler value)
        {
            lock (this)
            {
                if (null == m_aEventSinkHelpers)
                    return;
                int index = 0;
                int count = m_aEventSinkHelpers.Count;
                if (0 < count)
                {
                    do
                    {
                        WelleZa.ITallalorPortSelectorEvents_SinkHelper sinkHelper = (WelleZa.ITallalorPortSelectorEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if (null != sinkHelper.m_PortRemovedDelegate && sinkHelper.m_PortRemovedDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (1 >= count)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        index++;
                    } while (index < count);
                }
            }
        }
        /// <summary>
        /// Follows the same steps as the other add methods, filling only the startup-message field.
        /// </summary>
        public void add_ApplicationStartup(WelleZa.ITallalorPortSelectorEvents_ApplicationStartupEventHandler value)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    this.Init();
                WelleZa.ITallalorPortSelectorEvents_SinkHelper sinkHelper = new WelleZa.ITallalorPortSelectorEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ApplicationStartupDelegate = value;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        /// <summary>
        /// Matches on the startup-message delegate; the first match is removed, then the loop
        /// stops.
        /// </summary>
        public void remove_ApplicationStartup(WelleZa.ITallalorPortSelectorEvents_ApplicationStartupEventHandler value)
        {
            lock (this)
            {
                if (null == m_aEventSinkHelpers)
                    return;
                int index = 0;
                int count = m_aEventSinkHelpers.Count;
                if (0 < count)
                {
                    do
                    {
                        WelleZa.ITallalorPortSelectorEvents_SinkHelper sinkHelper = (WelleZa.ITallalorPortSelectorEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if (null != sinkHelper.m_ApplicationStartupDelegate && sinkHelper.m_ApplicationStartupDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (1 >= count)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        index++;
                    } while (index < count);
                }
            }
        }
        /// <summary>
        /// Only the container is stored here; no COM call is made until the first handler is added.
        /// </summary>
        public ITallalorPortSelectorEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }
        public void Dispose()
        {
            // Cleanup unadvises every helper still listed and releases the point; it returns at
            // once when nothing is held, so a second Dispose does nothing more.
            Cleanup();
            System.GC.SuppressFinalize(this);
        }
    }
}
