/*
 * Connects .NET handlers to COM events: each added handler gets its own sink helper advised on one
 * connection point, which is found lazily through the container given to the constructor. Init
 * creates the helper list and the connection point together, and both are dropped together when
 * the last helper is removed or on Dispose. Add, remove and Cleanup all run under lock(this).
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace TaldeTec
{

	[StructLayout(LayoutKind.Sequential)]
	internal sealed partial class ITallalorModuleManagerEvents_EventProvider: ITallalorModuleManagerEvents_Event, IDisposable
	{

		/// <summary>
		/// Set once by the constructor; the cast throws if the object passed is not a connection
		/// point container.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// One sink helper per added handler, each holding its cookie and delegate; created and
		/// cleared together with m_ConnectionPoint.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;
		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			// FindConnectionPoint takes the IID of the outgoing interface, built here from its
			// sixteen bytes.
			Guid iid = new Guid(new byte[16]{115, 172, 77, 153, 233, 72, 210, 17, 138, 223, 0, 96, 176, 103, 165, 124});
			m_ConnectionPointContainer.FindConnectionPoint(ref  iid, out connectionPoint);
			m_ConnectionPoint = connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}
		public void add_SystemStateChanged(ITallalorModuleManagerEvents_SystemStateChangedEventHandler value)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ITallalorModuleManagerEvents_SinkHelper sinkHelper = new ITallalorModuleManagerEvents_SinkHelper();
				int cookie = 0;
				// Every add advises a new sink and keeps its cookie, so adding one delegate twice
				// advises two sinks, and Unadvise later needs the matching cookie.
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_SystemStateChangedDelegate = value;
                m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		public void remove_SystemStateChanged(ITallalorModuleManagerEvents_SystemStateChangedEventHandler value)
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
							ITallalorModuleManagerEvents_SinkHelper sinkHelper = (ITallalorModuleManagerEvents_SinkHelper)m_aEventSinkHelpers[index];
							// Only the first helper whose delegate equals value is removed, so a
							// delegate added twice needs two removes, and a null value matches
							// nothing.
							if (sinkHelper.m_SystemStateChangedDelegate != null && sinkHelper.m_SystemStateChangedDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// count is the size before RemoveAt, so count > 1 means other
								// helpers remain; at count 1 the removed helper was the last, and
								// the point is released and both fields cleared so the next add
								// runs Init. With two helpers, the first remove leaves one and the
								// second releases.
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
		public void add_ModuleStateChanged(ITallalorModuleManagerEvents_ModuleStateChangedEventHandler value)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ITallalorModuleManagerEvents_SinkHelper sinkHelper = new ITallalorModuleManagerEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ModuleStateChangedDelegate = value;
                m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		public void remove_ModuleStateChanged(ITallalorModuleManagerEvents_ModuleStateChangedEventHandler value)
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
							ITallalorModuleManagerEvents_SinkHelper sinkHelper = (ITallalorModuleManagerEvents_SinkHelper)m_aEventSinkHelpers[index];
							if (sinkHelper.m_ModuleStateChangedDelegate != null && sinkHelper.m_ModuleStateChangedDelegate.Equals(value))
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
		
		public ITallalorModuleManagerEvents_EventProvider(object container)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)container;
		}
		/// <summary>
		/// Unadvises every sink still advised and releases the connection point.
		/// </summary>
		public void Dispose()
		{
			// Cleanup returns at once when nothing is advised, so a second Dispose, or one after
			// the last handler was removed, does no more.
			Cleanup();
			GC.SuppressFinalize(this);
		}
	}

}
