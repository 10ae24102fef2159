using TelbeRen.FrameGeneratorWpfBase.Avalon.Interfaces;
using TelbeRen.WpfUtilities.Events;
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Base.Interfaces;
using TelbeRen.DormeDor.Base.VFGroupContainer;
using TelbeRen.DormeDor.Base.VFParameter;
using TelbeRen.DormeDor.Logging;
using Prism.Commands;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;

namespace TelbeRen.FrameGeneratorWpfBase.General
{
	/// <summary>
	/// Base for settings tabs; after each connection completes, it drops all rows and rebuilds them
	/// through InitializeGUI.
	/// </summary>
	public abstract class TabDocumentViewModelBase : FrameGeneratorViewModelBase, IVFGroupContainer, IDebugToolViewModel, ILayoutDataContext
	{
		#region Fields
		private bool m_IsEnabled = true;
		private bool m_isVisible = true;
		private bool m_CanApplyLocally;
		private bool m_CanResetLocally;
		private DelegateCommand m_ApplySettingsCommand;
		private DelegateCommand m_ResetSettingsCommand;
		private ObservableCollection<IVFValueElement> m_ValueElements = new ObservableCollection<IVFValueElement>(); // Values of the actual elements.
		private VFAccessRights accessRights = VFAccessRights.Editable;
		private string m_Name;
		private VFObjectList settingsList;
		#endregion

		#region Constructors
		protected TabDocumentViewModelBase(IEventAggregator ea)
		{
			// The subscription passes the instance method, so the event holds this tab as long as
			// the event aggregator's default reference handling keeps it.
			ea.GetEvent<ConnectionCompleteEvent>().Subscribe(InitializeGUI);
		}
		#endregion

		#region Properties
		/// <summary>
		/// Returns or sets if the Tabview is enabled or not
		/// </summary>
		public bool IsEnabled
		{
			get { return m_IsEnabled; }
			set
			{
				SetProperty(ref m_IsEnabled, value, nameof(IsEnabled));
				// Disabling also hides the tab; enabling again tries to show it, which IsVisible
				// now allows.
				IsVisible = m_IsEnabled;
			}
		}
		/// <summary>
		/// Returns or sets if the Tabview is visible or not
		/// </summary>
		public bool IsVisible
		{
			get { return m_isVisible; }
			set
			{
				if (value != m_isVisible)
				{
					// A disabled tab can always be hidden but never shown; trying to show it only
					// logs a warning.
					if (IsEnabled || !value)
					{
						SetProperty(ref m_isVisible, value, nameof(IsVisible));
					}
					else
					{
						VFLogger.Instance.Warning("Tab " + Name + " is disabled.");
					}
				}
			}
		}
		public bool IsStandardTab { get; set; }
		public VFAccessRights AccessRights { get { return accessRights; } }
		/// <summary>
		/// Can Apply be called locally
		/// </summary>
		public bool CanApplyLocally
		{
			get { return m_CanApplyLocally; }
			set { SetProperty(ref m_CanApplyLocally, value, nameof(CanApplyLocally)); }
		}
		/// <summary>
		/// Can Reset be called locally
		/// </summary>
		public bool CanResetLocally
		{
			get { return m_CanResetLocally; }
			set { SetProperty(ref m_CanResetLocally, value, nameof(CanResetLocally)); }
		}
		/// <summary>
		/// Command that executes local Apply
		/// </summary>
		public DelegateCommand LocalApplyCommand
		{
			get
			{
				return m_ApplySettingsCommand ?? (m_ApplySettingsCommand = new DelegateCommand(ApplyProperties));
			}
		}
		/// <summary>
		/// Command that executes local Reset
		/// </summary>
		public DelegateCommand LocalResetCommand
		{
			get
			{
				return m_ResetSettingsCommand ?? (m_ResetSettingsCommand = new DelegateCommand(ResetProperties));
			}
		}
		/// <summary>
		/// Sets every parameter, including nested ones, back to its default, without applying
		/// anything to the device.
		/// </summary>
		public virtual void ResetProperties()
		{
			foreach (IVFValueElement ve in ValueElements)
			{
				VFGroupContainerHelper.SwitchVFValueElement(ve, true, parameter =>
				{
					parameter.SetToDefault();
				});
			}
		}
		public virtual void ApplyProperties()
		{
		}
		/// <summary>
		/// Collection of all values / controls which are available in this property variant
		/// </summary>
		public ObservableCollection<IVFValueElement> ValueElements
		{
			get { return m_ValueElements; }
			set { SetProperty(ref m_ValueElements, value, nameof(ValueElements)); }
		}

		public void HideLocalApply()
		{
			CanApplyLocally = false;
		}

		public string Name
		{
			get { return m_Name; }
			set { SetProperty(ref m_Name, value, nameof(Name)); }
		}

		public IVFGroupContainer Parent { get; set; }

		public bool IsLocalTaskInProgress { get; set; }

		/// <summary>
		/// All controls are put together into this Dictionary (all controls of one row have the same string identifier)
		/// </summary>
		public Dictionary<string, IVFRow> Rows { get; } = new Dictionary<string, IVFRow>();
		/// <summary>
		/// Each get rebuilds the list from the current values, so the setter's value is overwritten
		/// on the next read.
		/// </summary>
		public virtual VFObjectList SettingsList
		{
			get
			{
				settingsList = GetSettings();
				return settingsList;
			}
			set
			{
				settingsList = value;
			}
		}
        #endregion

        #region Methods
        /// <summary>
        /// Clearing first keeps the rebuild from adding a second copy of every row and element.
        /// </summary>
        private void InitializeGUI(ConnectionCompleteEventArgs obj)
		{
			Clear();
			InitializeGUI();
		}

		public abstract void InitializeGUI();

		protected void Clear()
		{
			ValueElements.Clear();
			Rows.Clear();
		}

		/// <summary>
		/// Layout is a list named after the tab, holding the "GUI" list plus an optional extra
		/// list; a null extra list is left out.
		/// </summary>
		private VFObjectList GetSettings()
		{
            VFObjectList settings = new VFObjectList(Name);

            VFObjectList displaySettings = GetDisplaySettingsList();
			settings.Add(displaySettings);

            VFObjectList addSettings = GetAdditionalSettingsToSave();
            if (addSettings is VFObjectList)
            {
				settings.Add(addSettings);
			}

			return settings;
		}

		public virtual void PreLoad()
		{
		}
		/// <summary>
		/// Load fills the parameters of the list built by SettingsList, so values loaded there land
		/// in the live controls.
		/// </summary>
		public virtual void LoadSettings()
		{
			PreLoad();
			VFXml2Serializer.Instance.Load(SettingsList, ProgramInformation.Name + "\\");
			PostLoad();
		}
		public virtual void PostLoad()
		{
		}

		public virtual void PreReset()
		{
		}

		public virtual void Reset()
		{
			PreReset();
			ResetProperties();
			PostReset();
		}
		public virtual void PostReset()
		{
		}

		public virtual void PreApply()
		{
		}

		/// <summary>
		/// The token is not passed on to PreApply, ApplyProperties or PostApply, so cancellation
		/// reaches none of them.
		/// </summary>
		public virtual void Apply(CancellationToken cancelationToken)
		{
			PreApply();
			ApplyProperties();
			PostApply();
		}
		/// <summary>
		/// Records current values as last applied; an override that skips base loses this
		/// bookkeeping.
		/// </summary>
		public virtual void PostApply()
		{
			foreach (IVFValueElement ve in ValueElements)
			{
				VFGroupContainerHelper.SwitchVFValueElement(ve, true, parameter =>
				{
					parameter.UpdateLastAppliedValue();
				});
			}
		}
		/// <summary>
		/// List to save or load the Display settings of this docuemnt
		/// </summary>
		/// <returns> serialized VFObject list. </returns>
		public VFObjectList GetDisplaySettingsList()
		{
			return GetObjectList(this, "GUI");
		}

		/// <summary>
		/// Recursive: a group container becomes a sub-list named after it, and every child of a
		/// selector gets its own sub-list, not only the selected one.
		/// </summary>
		public static VFObjectList GetObjectList(IVFGroupContainer groupContainer, string folderName)
		{
			VFObjectList objectList = new VFObjectList(folderName);
			foreach (IVFValueElement ve in groupContainer.ValueElements)
			{
				VFGroupContainerHelper.SwitchVFValueElement(ve, false
					, parameter =>
				{ // Handle IVFParameter
					objectList.Add(parameter);
				}, gc =>
				{ // Handle IVFGroupContainer
					objectList.Add(GetObjectList(gc, gc.Name));
				}, selector =>
				{ // Handle IVFSelector
					foreach (IVFGroupContainer gc in selector.Children)
					{
						objectList.Add(GetObjectList(gc, gc.Name));
					}
				}
				);
			}
			return objectList;
		}

			/// <summary>
			/// Add an IVFValueElement to the document with a string identifier for itss row group and a double for relative size
			/// To use an IVFValueElement the row group identifier must be the same for every control. Since this pulls them together in one VFRow object.
			/// The relative size is depending on the size of the visual element and refers to relativeSize / sumOfAllInSameRowGroup
			/// </summary>
			/// <param name="visualElement"> Control to be added </param>
			/// <param name="rowGroupIdentifier"> Identifier to which row the control belongs. (one row = many controls ) </param>
			/// <param name="relativeSize"> Size in the row </param>
        public void Add(IVFValueElement visualElement, string rowGroupIdentifier = null, double relativeSize = 100)
        {
            VFGroupContainerHelper.Add(this, visualElement, rowGroupIdentifier, relativeSize);
        }

        public virtual VFObjectList GetAdditionalSettingsToSave()
        {
            return null;
        }

        public void Remove(string rowGroupIdentifier)
		{
			VFGroupContainerHelper.Remove(this, rowGroupIdentifier);
		}
		#endregion
	}
}
