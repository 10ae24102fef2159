/*
 * Bridges .NET handlers to COM callbacks for the restore events. The first add_ call looks up the
 * connection point through the container given to the constructor. Each add_ call then advises a
 * new sink helper that holds the handler and the returned cookie, and keeps that helper in a list.
 * Each remove_ call finds the first helper whose delegate for that event equals the handler and
 * unadvises it by cookie. When that was the only helper, it releases the connection point, so a
 * later add starts over from Init. Every list and connection-point change happens under
 * lock(this).
 */
namespace WelleZa
{
    // Summary:
    //     Provides access to a connection point object that can send events of an interface
    //     type from a connectable Component Object Model (COM) object.
    internal sealed partial class ITallalorSaveRestoreEvents_EventProvider : ITallalorSaveRestoreEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Set once by the constructor and kept, so Init can look the connection point up again
        /// after it has been released.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one entry per successful add of either event. It is null whenever
        /// m_ConnectionPoint has been released, which the remove methods test before touching the
        /// list.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means no sink is advised, and the add methods call Init when they find it null.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        //
        // Summary:
        //     Initializes the current System.Runtime.InteropServices.ComTypes.IConnectionPoint
        //     instance.
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // The connection point is requested by this GUID, built from its 16 bytes.
            System.Guid tempGuid = new System.Guid(new byte[] { 
            0xF1, 0x2E, 0x2B, 0x59, 0x96, 0xCC, 0xD4, 0x11, 0x99, 0xE2, 0x00, 0x10, 0xB5, 0x56, 0xE5, 0x35 });
            // The out value becomes the connection point shared by every add and remove until it
            // is released.
            m_ConnectionPointContainer.FindConnectionPoint(ref tempGuid, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            // A fresh list each time, so no helper from before a release is carried over.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        public void add_RestoreInterfaceStarting(WelleZa.ITallalorSaveRestoreEvents_RestoreInterfaceStartingEventHandler value)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    this.Init();
                WelleZa.ITallalorSaveRestoreEvents_SinkHelper sinkHelper = new WelleZa.ITallalorSaveRestoreEvents_SinkHelper();
                int cookie = 0;
                // Advise runs before the helper enters the list, so if it throws, nothing is
                // recorded. The cookie it returns is what Unadvise later needs.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only this event's delegate field is set, so each helper carries one handler for
                // one event.
                sinkHelper.m_RestoreInterfaceStartingDelegate = value;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        public void remove_RestoreInterfaceStarting(WelleZa.ITallalorSaveRestoreEvents_RestoreInterfaceStartingEventHandler value)
        {
            lock (this)
            {
                // Null when nothing has been added yet or the last helper was removed, so removing
                // an unknown handler does nothing.
                if (null == m_aEventSinkHelpers)
                    return;
                int index = 0;
                // count is read before any removal, and the loop breaks right after RemoveAt, so
                // the old bound is never used for another lookup.
                int count = m_aEventSinkHelpers.Count;
                if (0 < count)
                {
                    do
                    {
                        WelleZa.ITallalorSaveRestoreEvents_SinkHelper sinkHelper = (WelleZa.ITallalorSaveRestoreEvents_SinkHelper)m_aEventSinkHelpers[index];
                        // Matching uses delegate equality and stops at the first hit, so a handler
                        // added twice has two helpers and needs two removes. The null check skips
                        // helpers whose field for this event is unset, such as those added for
                        // RestoreInterfaceDone.
                        if (null != sinkHelper.m_RestoreInterfaceStartingDelegate && sinkHelper.m_RestoreInterfaceStartingDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // True only when the list held a single helper, now removed. Example:
                            // with count 3 and a match at index 1, RemoveAt(1) and Unadvise run,
                            // but the connection point stays for the other two.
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
        /// Same steps as add_RestoreInterfaceStarting, with the handler stored in the Done field
        /// instead.
        /// </summary>
        public void add_RestoreInterfaceDone(WelleZa.ITallalorSaveRestoreEvents_RestoreInterfaceDoneEventHandler value)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    this.Init();
                WelleZa.ITallalorSaveRestoreEvents_SinkHelper sinkHelper = new WelleZa.ITallalorSaveRestoreEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_RestoreInterfaceDoneDelegate = value;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        /// <summary>
        /// Mirrors remove_RestoreInterfaceStarting, matching on the Done field.
        /// </summary>
        public void remove_RestoreInterfaceDone(WelleZa.ITallalorSaveRestoreEvents_RestoreInterfaceDoneEventHandler value)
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
                        WelleZa.ITallalorSaveRestoreEvents_SinkHelper sinkHelper = (WelleZa.ITallalorSaveRestoreEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if (null != sinkHelper.m_RestoreInterfaceDoneDelegate && sinkHelper.m_RestoreInterfaceDoneDelegate.Equals(value))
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
        /// Only stores the container; no connection point is looked up until the first handler is
        /// added.
        /// </summary>
        public ITallalorSaveRestoreEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }
        public void Dispose()
        {
            // Unadvises every sink still advised and releases the connection point.
            Cleanup();
            // Called after Cleanup, so the runtime does not keep this object queued for
            // finalization.
            System.GC.SuppressFinalize(this);
        }
    }
}
