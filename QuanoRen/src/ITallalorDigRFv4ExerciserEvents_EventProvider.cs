/*
 * Connects the events of a COM object to .NET delegates through a connection point. The first
 * subscription to any of the five events looks up the connection point once, and each subscription
 * then advises its own sink helper holding just that delegate and stores the helper with its
 * cookie. Removal finds a matching helper, unadvises it, and when it was the last helper, releases
 * the connection point and drops the list, so the next add runs Init again. Every add and remove
 * locks on the provider instance, and Init must run before any Advise.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace QuanoRen {

	internal sealed partial class ITallalorDigRFv4ExerciserEvents_EventProvider : ITallalorDigRFv4ExerciserEvents_Event, IDisposable {
		/// <summary>
		/// Each call advises a separate helper, so adding the same delegate twice gives two sinks
		/// and two callbacks per event.
		/// </summary>
		public void add_LinkPropertyChanged(ITallalorDigRFv4ExerciserEvents_LinkPropertyChangedEventHandler Delegate)
		{
			lock(this) 
			{
				// A null connection point means nothing is advised yet, either because this is the
				// first add or because the last remove released it.
				if (m_ConnectionPoint == null)
					Init();

				ITallalorDigRFv4ExerciserEvents_SinkHelper Helper = new ITallalorDigRFv4ExerciserEvents_SinkHelper();

				int cookie = 0;
				// The returned cookie is the only handle remove has for unadvising this exact
				// sink; if Advise throws, the helper is never added to the list.
				m_ConnectionPoint.Advise(Helper, out cookie);
				Helper.m_dwCookie = cookie;
				Helper.m_LinkPropertyChangedDelegate = Delegate;
				m_aEventSinkHelpers.Add(Helper);

			}
		}

		/// <summary>
		/// Only the first helper whose LinkPropertyChanged delegate equals the argument is removed,
		/// so a delegate added twice needs two removes; an unknown or null delegate changes
		/// nothing.
		/// </summary>
		public void remove_LinkPropertyChanged(ITallalorDigRFv4ExerciserEvents_LinkPropertyChangedEventHandler Delegate)
		{
			lock(this) 
			{
				// A null list means no sink is advised, so there is nothing to remove.
				if (m_aEventSinkHelpers == null)
					return;

				// count is taken before RemoveAt, and the loop breaks right after a removal, so
				// the shrinking list is never indexed past its end.
				int count = m_aEventSinkHelpers.Count;

				for (int i = 0 ;  i < count ;  i++ ) 
				{
					ITallalorDigRFv4ExerciserEvents_SinkHelper s = (ITallalorDigRFv4ExerciserEvents_SinkHelper)m_aEventSinkHelpers[i];
					if ( (s.m_LinkPropertyChangedDelegate != null) && (s.m_LinkPropertyChangedDelegate.Equals(Delegate)) )
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(s.m_dwCookie);
						// count == 1 means the removed helper was the only one of any event; with
						// a StatusChanged and a PropertyChanged helper, removing one sees count 2
						// and keeps the connection.
						if (count == 1) 
						{
							// Clearing both fields returns the provider to its state before Init,
							// which the null checks in add and remove rely on.
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}

			}
		}

		/// <summary>
		/// Same steps as add_LinkPropertyChanged, but the helper carries only the PropertyChanged
		/// delegate.
		/// </summary>
		public void add_PropertyChanged(ITallalorDigRFv4ExerciserEvents_PropertyChangedEventHandler Delegate)
		{
			lock(this) 
			{
				if (m_ConnectionPoint == null)
					Init();

				ITallalorDigRFv4ExerciserEvents_SinkHelper Helper = new ITallalorDigRFv4ExerciserEvents_SinkHelper();

				int cookie = 0;
				m_ConnectionPoint.Advise(Helper, out cookie);
				Helper.m_dwCookie = cookie;
				Helper.m_PropertyChangedDelegate = Delegate;
				m_aEventSinkHelpers.Add(Helper);

			}
		}

		/// <summary>
		/// Matches only helpers whose PropertyChanged delegate is set, so helpers added for other
		/// events are skipped.
		/// </summary>
		public void remove_PropertyChanged(ITallalorDigRFv4ExerciserEvents_PropertyChangedEventHandler Delegate)
		{
			lock(this) 
			{
				if (m_aEventSinkHelpers == null)
					return;

				int count = m_aEventSinkHelpers.Count;

				for (int i = 0 ;  i < count ;  i++ ) 
				{
					ITallalorDigRFv4ExerciserEvents_SinkHelper s = (ITallalorDigRFv4ExerciserEvents_SinkHelper)m_aEventSinkHelpers[i];
					if ( (s.m_PropertyChangedDelegate != null) && (s.m_PropertyChangedDelegate.Equals(Delegate)) )
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(s.m_dwCookie);
						if (count == 1) 
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}

			}
		}

		/// <summary>
		/// Sink helper for StatusChanged, added with its own cookie.
		/// </summary>
		public void add_StatusChanged(ITallalorDigRFv4ExerciserEvents_StatusChangedEventHandler Delegate)
		{
			lock(this) 
			{
				if (m_ConnectionPoint == null)
					Init();

				ITallalorDigRFv4ExerciserEvents_SinkHelper Helper = new ITallalorDigRFv4ExerciserEvents_SinkHelper();

				int cookie = 0;
				m_ConnectionPoint.Advise(Helper, out cookie);
				Helper.m_dwCookie = cookie;
				Helper.m_StatusChangedDelegate = Delegate;
				m_aEventSinkHelpers.Add(Helper);

			}
		}

		/// <summary>
		/// Removal rules are the same as for the other events, and the connection is released only
		/// when no helper of any event remains.
		/// </summary>
		public void remove_StatusChanged(ITallalorDigRFv4ExerciserEvents_StatusChangedEventHandler Delegate)
		{
			lock(this) 
			{
				if (m_aEventSinkHelpers == null)
					return;

				int count = m_aEventSinkHelpers.Count;

				for (int i = 0 ;  i < count ;  i++ ) 
				{
					ITallalorDigRFv4ExerciserEvents_SinkHelper s = (ITallalorDigRFv4ExerciserEvents_SinkHelper)m_aEventSinkHelpers[i];
					if ( (s.m_StatusChangedDelegate != null) && (s.m_StatusChangedDelegate.Equals(Delegate)) )
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(s.m_dwCookie);
						if (count == 1) 
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}

			}
		}

		/// <summary>
		/// Sink helper for TriggerPatternChanged, added with its own cookie.
		/// </summary>
		public void add_TriggerPatternChanged(ITallalorDigRFv4ExerciserEvents_TriggerPatternChangedEventHandler Delegate)
		{
			lock(this) 
			{
				if (m_ConnectionPoint == null)
					Init();

				ITallalorDigRFv4ExerciserEvents_SinkHelper Helper = new ITallalorDigRFv4ExerciserEvents_SinkHelper();

				int cookie = 0;
				m_ConnectionPoint.Advise(Helper, out cookie);
				Helper.m_dwCookie = cookie;
				Helper.m_TriggerPatternChangedDelegate = Delegate;
				m_aEventSinkHelpers.Add(Helper);

			}
		}

		/// <summary>
		/// Removes the first matching TriggerPatternChanged helper, and releases the connection if
		/// it was the last helper.
		/// </summary>
		public void remove_TriggerPatternChanged(ITallalorDigRFv4ExerciserEvents_TriggerPatternChangedEventHandler Delegate)
		{
			lock(this) 
			{
				if (m_aEventSinkHelpers == null)
					return;

				int count = m_aEventSinkHelpers.Count;

				for (int i = 0 ;  i < count ;  i++ ) 
				{
					ITallalorDigRFv4ExerciserEvents_SinkHelper s = (ITallalorDigRFv4ExerciserEvents_SinkHelper)m_aEventSinkHelpers[i];
					if ( (s.m_TriggerPatternChangedDelegate != null) && (s.m_TriggerPatternChangedDelegate.Equals(Delegate)) )
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(s.m_dwCookie);
						if (count == 1) 
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}

			}
		}

		/// <summary>
		/// Sink helper for TriggerActionChanged, added with its own cookie.
		/// </summary>
		public void add_TriggerActionChanged(ITallalorDigRFv4ExerciserEvents_TriggerActionChangedEventHandler Delegate)
		{
			lock(this) 
			{
				if (m_ConnectionPoint == null)
					Init();

				ITallalorDigRFv4ExerciserEvents_SinkHelper Helper = new ITallalorDigRFv4ExerciserEvents_SinkHelper();

				int cookie = 0;
				m_ConnectionPoint.Advise(Helper, out cookie);
				Helper.m_dwCookie = cookie;
				Helper.m_TriggerActionChangedDelegate = Delegate;
				m_aEventSinkHelpers.Add(Helper);

			}
		}

		/// <summary>
		/// Removes the first matching TriggerActionChanged helper, and releases the connection if
		/// it was the last helper.
		/// </summary>
		public void remove_TriggerActionChanged(ITallalorDigRFv4ExerciserEvents_TriggerActionChangedEventHandler Delegate)
		{
			lock(this) 
			{
				if (m_aEventSinkHelpers == null)
					return;

				int count = m_aEventSinkHelpers.Count;

				for (int i = 0 ;  i < count ;  i++ ) 
				{
					ITallalorDigRFv4ExerciserEvents_SinkHelper s = (ITallalorDigRFv4ExerciserEvents_SinkHelper)m_aEventSinkHelpers[i];
					if ( (s.m_TriggerActionChangedDelegate != null) && (s.m_TriggerActionChangedDelegate.Equals(Delegate)) )
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(s.m_dwCookie);
						if (count == 1) 
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}

			}
		}

		/// <summary>
		/// Finds the connection point for the event interface identified by iid and starts an empty
		/// helper list. The last removal clears both together.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;

			Guid iid = new Guid(new byte[] {0x51,0x86,0x8D,0xE2,0xE7,0x00,0x3C,0x4E,0x8A,0xF3,0xCD,0x39,0x38,0xCF,0x2D,0x10});
			m_ConnectionPointContainer.FindConnectionPoint(ref iid, out connectionPoint);
			m_ConnectionPoint = connectionPoint;

			// The list is created only after the lookup, so if the lookup throws, both fields stay
			// null and the next add tries again.
			m_aEventSinkHelpers = new ArrayList();

		}
			

		public ITallalorDigRFv4ExerciserEvents_EventProvider(Object RCW)
		{
			// The cast queries the COM object for IConnectionPointContainer and throws if it does
			// not expose it; nothing is advised until the first add.
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)RCW;
		}
	
		/// <summary>
		/// Unadvises every sink still advised and releases the connection point.
		/// </summary>
		public void Dispose()
		{
			Cleanup();
			// Cleanup has already run, so the runtime is told not to run any finalizer for this
			// instance.
			GC.SuppressFinalize(this);
		}
	
		/// <summary>
		/// Set once in the constructor and used only by Init to find the connection point.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Holds sink helpers in add order; it is null exactly when m_ConnectionPoint is null.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

	}
}
