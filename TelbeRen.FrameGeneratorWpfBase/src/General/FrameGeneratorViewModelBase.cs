using TelbeRen.DormeDor.Logging;
using Prism;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using System;

namespace TelbeRen.FrameGeneratorWpfBase.General
{
	/// <summary>
	/// Base view model giving the shared logger and Prism IActiveAware support.
	/// </summary>
	public class FrameGeneratorViewModelBase : BindableBase, IActiveAware
	{
		#region Fields
		private bool m_isActive;
		#endregion

		#region Properties
		/// <summary>
		/// Property to return the logger instance
		/// </summary>
		public VFLogger Log { get { return VFLogger.Instance; } }
		#endregion

		#region Events
		/// <summary>
		/// Event that is fired when the active state of this ViewModel is set
		/// </summary>
		public event EventHandler IsActiveChanged;
		#endregion

		#region Properties
		/// <summary>
		/// Property to return if this ViewModel is active
		/// </summary>
		public bool IsActive
		{
			get { return m_isActive; }
			set
			{
				SetProperty(ref m_isActive, value, nameof(IsActive));
				// Raised on every set, even when the value is unchanged and SetProperty raises no
				// PropertyChanged.
				IsActiveChanged?.Invoke(this, new EventArgs());
			}
		}
		#endregion
	}
}
