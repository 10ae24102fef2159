/*
 * Bridges .NET event subscriptions to a COM connection point. Each add_ method looks up the
 * connection point on first use through the container given to the constructor, advises one new
 * sink helper for the handler and records it. Each remove_ method finds the first sink holding an
 * equal handler, unadvises it by its cookie and drops it from the list. All seven event pairs
 * share one connection point and one sink list, and every add and remove locks on the instance to
 * keep them consistent. When the last sink is removed, the connection point is released and both
 * fields are nulled, so the next add runs Init again.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace TaldeTec
{
	[StructLayout(LayoutKind.Sequential)]
	internal sealed partial class IWelleZaManagerEvents_EventProvider: IWelleZaManagerEvents_Event, IDisposable
	{

		/// <summary>
		/// Set once by the constructor; Init queries it for the connection point every time the
		/// sink list has to be rebuilt.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// Sinks currently advised, in subscription order; null before the first add and again
		/// after the last sink is removed.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Null until the first add and after the last remove; the add_ methods test it to decide
		/// whether Init must run.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;
		/// <summary>
		/// Replaces any previous sink list with an empty one, so it is only called while
		/// m_ConnectionPoint is null and no sinks are advised.
		/// </summary>
		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			// These sixteen bytes form the interface ID handed to FindConnectionPoint, which
			// selects the connection point by it.
			Guid iid = new Guid(new byte[16]{27, 242, 222, 167, 161, 81, 210, 17, 138, 226, 0, 96, 176, 103, 165, 124});
			m_ConnectionPointContainer.FindConnectionPoint(ref  iid, out connectionPoint);
			m_ConnectionPoint = connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}
		/// <summary>
		/// Each call advises a separate sink, so every handler gets its own COM subscription and
		/// cookie rather than sharing one.
		/// </summary>
		public void add_SessionOpened(IWelleZaManagerEvents_SessionOpenedEventHandler value)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IWelleZaManagerEvents_SinkHelper sinkHelper = new IWelleZaManagerEvents_SinkHelper();
				int cookie = 0;
				// Advise hands the sink to the COM source and returns a cookie; it is kept on the
				// sink because Unadvise needs that same cookie later.
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_SessionOpenedDelegate = value;
                // Adding the same handler twice creates two sinks, so it takes two removes to
                // detach it fully.
                m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		/// <summary>
		/// A null list means nothing is advised and the call does nothing; a null handler, or one
		/// that matches no sink, also leaves everything unchanged.
		/// </summary>
		public void remove_SessionOpened(IWelleZaManagerEvents_SessionOpenedEventHandler value)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					// count is read once before the loop; that stays correct because the loop
					// breaks right after its only RemoveAt.
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						do
						{
							IWelleZaManagerEvents_SinkHelper sinkHelper = (IWelleZaManagerEvents_SinkHelper)m_aEventSinkHelpers[index];
							// Only sinks whose SessionOpened slot is set are compared, so sinks
							// created for other events are skipped although they share the list.
							if (sinkHelper.m_SessionOpenedDelegate != null && sinkHelper.m_SessionOpenedDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// count is the size before removal: with count 3, two sinks remain
								// and the connection point is kept; with count 1, the list is now
								// empty.
								if (count > 1)
								{
									break;
                                }
								else
								{
									// Releasing and nulling here is what makes the next add call
									// Init, which builds a fresh list and looks the connection
									// point up again.
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
									break;
								}
							}
							index++;
						} while (index < count);
					}
				}
			}
		}
		/// <summary>
		/// Same pattern as add_SessionOpened; the only delegate this method sets on the new sink is
		/// the SessionClosed one.
		/// </summary>
		public void add_SessionClosed(IWelleZaManagerEvents_SessionClosedEventHandler value)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IWelleZaManagerEvents_SinkHelper sinkHelper = new IWelleZaManagerEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_SessionClosedDelegate = value;
                m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		public void remove_SessionClosed(IWelleZaManagerEvents_SessionClosedEventHandler value)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						do
						{
							IWelleZaManagerEvents_SinkHelper sinkHelper = (IWelleZaManagerEvents_SinkHelper)m_aEventSinkHelpers[index];
							// Skips sinks whose SessionClosed slot is unset, so a handler added
							// for another event is never matched here.
							if (sinkHelper.m_SessionClosedDelegate != null && sinkHelper.m_SessionClosedDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (count > 1)
								{
									break;
                                }
								else
								{
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
									break;
								}
							}
							index++;
						} while (index < count);
					}
				}
			}
		}
		/// <summary>
		/// Same pattern as add_SessionOpened, storing the handler in the sink's SessionLabelChanged
		/// slot.
		/// </summary>
		public void add_SessionLabelChanged(IWelleZaManagerEvents_SessionLabelChangedEventHandler value)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IWelleZaManagerEvents_SinkHelper sinkHelper = new IWelleZaManagerEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_SessionLabelChangedDelegate = value;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		/// <summary>
		/// Removes at most one sink per call, the first in subscription order whose
		/// SessionLabelChanged handler equals the argument.
		/// </summary>
		public void remove_SessionLabelChanged(IWelleZaManagerEvents_SessionLabelChangedEventHandler value)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						do
						{
							IWelleZaManagerEvents_SinkHelper sinkHelper = (IWelleZaManagerEvents_SinkHelper)m_aEventSinkHelpers[index];
							if (sinkHelper.m_SessionLabelChangedDelegate != null && sinkHelper.m_SessionLabelChangedDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (count > 1)
								{
									break;
                                }
								else
								{
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
									break;
								}
							}
							index++;
						} while (index < count);
					}
				}
			}
		}
		/// <summary>
		/// Same pattern as add_SessionOpened, storing the handler in the sink's
		/// SessionManagerBeingDestroyed slot.
		/// </summary>
		public void add_SessionManagerBeingDestroyed(IWelleZaManagerEvents_SessionManagerBeingDestroyedEventHandler value)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IWelleZaManagerEvents_SinkHelper sinkHelper = new IWelleZaManagerEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_SessionManagerBeingDestroyedDelegate = value;
                m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		/// <summary>
		/// Removing the last sink of any event, not only this one, releases the shared connection
		/// point.
		/// </summary>
		public void remove_SessionManagerBeingDestroyed(IWelleZaManagerEvents_SessionManagerBeingDestroyedEventHandler value)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						do
						{
							IWelleZaManagerEvents_SinkHelper sinkHelper = (IWelleZaManagerEvents_SinkHelper)m_aEventSinkHelpers[index];
							if (sinkHelper.m_SessionManagerBeingDestroyedDelegate != null && sinkHelper.m_SessionManagerBeingDestroyedDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (count > 1)
								{
									break;
                                }
								else
								{
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
									break;
								}
							}
							index++;
						} while (index < count);
					}
				}
			}
		}
		/// <summary>
		/// Same pattern as add_SessionOpened, storing the handler in the sink's Connection slot.
		/// </summary>
		public void add_Connection(IWelleZaManagerEvents_ConnectionEventHandler value)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IWelleZaManagerEvents_SinkHelper sinkHelper = new IWelleZaManagerEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ConnectionDelegate = value;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		/// <summary>
		/// Matching uses Equals, so an equal delegate instance detaches the handler even if it is
		/// not the very object that was added.
		/// </summary>
		public void remove_Connection(IWelleZaManagerEvents_ConnectionEventHandler value)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						do
						{
							IWelleZaManagerEvents_SinkHelper sinkHelper = (IWelleZaManagerEvents_SinkHelper)m_aEventSinkHelpers[index];
							if (sinkHelper.m_ConnectionDelegate != null && sinkHelper.m_ConnectionDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (count > 1)
								{
									break;
                                }
								else
								{
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
									break;
								}
							}
							index++;
						} while (index < count);
					}
				}
			}
		}
		/// <summary>
		/// Same pattern as add_SessionOpened, storing the handler in the sink's SessionDying slot.
		/// </summary>
		public void add_SessionDying(IWelleZaManagerEvents_SessionDyingEventHandler value)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IWelleZaManagerEvents_SinkHelper sinkHelper = new IWelleZaManagerEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_SessionDyingDelegate = value;
                m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		/// <summary>
		/// Same search and release logic as remove_SessionOpened, keyed on the SessionDying slot.
		/// </summary>
		public void remove_SessionDying(IWelleZaManagerEvents_SessionDyingEventHandler value)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						do
						{
							IWelleZaManagerEvents_SinkHelper sinkHelper = (IWelleZaManagerEvents_SinkHelper)m_aEventSinkHelpers[index];
							if (sinkHelper.m_SessionDyingDelegate != null && sinkHelper.m_SessionDyingDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (count > 1)
								{
									break;
                                }
								else
								{
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
									break;
								}
							}
							index++;
						} while (index < count);
					}
				}
			}
		}
		/// <summary>
		/// Same pattern as add_SessionOpened, storing the handler in the sink's
		/// MaxGuiConnectionsChanged slot.
		/// </summary>
		public void add_MaxGuiConnectionsChanged(IWelleZaManagerEvents_MaxGuiConnectionsChangedEventHandler value)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IWelleZaManagerEvents_SinkHelper sinkHelper = new IWelleZaManagerEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_MaxGuiConnectionsChangedDelegate = value;
                m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		/// <summary>
		/// Same search and release logic as remove_SessionOpened, keyed on the
		/// MaxGuiConnectionsChanged slot.
		/// </summary>
		public void remove_MaxGuiConnectionsChanged(IWelleZaManagerEvents_MaxGuiConnectionsChangedEventHandler value)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						do
						{
							IWelleZaManagerEvents_SinkHelper sinkHelper = (IWelleZaManagerEvents_SinkHelper)m_aEventSinkHelpers[index];
							if (sinkHelper.m_MaxGuiConnectionsChangedDelegate != null && sinkHelper.m_MaxGuiConnectionsChangedDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (count > 1)
								{
									break;
                                }
								else
								{
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
									break;
								}
							}
							index++;
						} while (index < count);
					}
				}
			}
		}
		
		/// <summary>
		/// The cast throws if the object does not implement IConnectionPointContainer; no
		/// connection point is looked up until the first add.
		/// </summary>
		public IWelleZaManagerEvents_EventProvider(object container)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)container;
		}
		/// <summary>
		/// Unadvises every sink still advised and releases the connection point.
		/// </summary>
		public void Dispose()
		{
			Cleanup();
			// Tells the runtime not to finalize this instance, since Cleanup has already run.
			GC.SuppressFinalize(this);
		}
	}
}
