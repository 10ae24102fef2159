/*
 * Joins .NET event handlers to the COM object's connection point. The first add runs Init, which
 * asks the container given to the constructor for the connection point. Each add then advises a
 * fresh sink helper that holds the handler and keeps the helper with its cookie. A remove
 * unadvises the first sink whose handler equals the one given; when that sink was the last, it
 * also releases the connection point and drops the list, so the next add runs Init again. Dispose
 * unadvises whatever is left, and all of these lock on the provider.
 */
namespace WelleZa
{
    // Summary:
    //     Provides access to a connection point object that can send events of an interface
    //     type from a connectable Component Object Model (COM) object.
    internal sealed partial class ITallalorTestSessionEvents_EventProvider : ITallalorTestSessionEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Set once by the constructor and used only by Init, which can run again after every full
        /// removal.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        //
        // Summary:
        //     Initializes the current System.Runtime.InteropServices.ComTypes.IConnectionPoint
        //     instance.
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            System.Guid tempGuid = new System.Guid(new byte[] { 
            0xC0, 0x2D, 0xF3, 0x29, 0x3F, 0x24, 0xD3, 0x11, 0xAD, 0x86, 0x00, 0x60, 0xB0, 0xEB, 0x18, 0xB4 });
            // If this throws, m_ConnectionPoint and the list stay null, so the next add tries Init
            // again.
            m_ConnectionPointContainer.FindConnectionPoint(ref tempGuid, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        public void add_SessionClosed(WelleZa.ITallalorTestSessionEvents_SessionClosedEventHandler value)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    this.Init();
                WelleZa.ITallalorTestSessionEvents_SinkHelper sinkHelper = new WelleZa.ITallalorTestSessionEvents_SinkHelper();
                int cookie = 0;
                // Advise comes before the list entry, so a sink refused here is never recorded and
                // never unadvised later.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_SessionClosedDelegate = value;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        public void remove_SessionClosed(WelleZa.ITallalorTestSessionEvents_SessionClosedEventHandler value)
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
                        WelleZa.ITallalorTestSessionEvents_SinkHelper sinkHelper = (WelleZa.ITallalorTestSessionEvents_SinkHelper)m_aEventSinkHelpers[index];
                        // Delegate equality compares target and method, so a handler added twice
                        // has two sinks and each remove takes off one; a null handler matches
                        // nothing.
                        if (null != sinkHelper.m_SessionClosedDelegate && sinkHelper.m_SessionClosedDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // count was read before RemoveAt, so 1 here means the list is now
                            // empty.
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
        public ITallalorTestSessionEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }
        public void Dispose()
        {
            // Unadvises every sink still advised and releases the connection point.
            Cleanup();
            System.GC.SuppressFinalize(this);
        }
    }
}
