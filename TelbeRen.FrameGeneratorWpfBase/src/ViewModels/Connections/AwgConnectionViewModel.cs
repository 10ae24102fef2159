using TelbeRen.FrameGeneratorWpfBase.General;
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Instruments;
using TelbeRen.WpfUtilities.Events;
using TelbeRen.WpfUtilities.Services;
using TelbeRen.WpfUtilities.Toolkit;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using System;
using System.IO;
using System.Windows.Media.Imaging;
using TelbeRen.DormeDor.Logging;
using TelbeRen.DormeDor.Base.Parameters;

namespace TelbeRen.FrameGeneratorWpfBase.ViewModels.Connections
{
	/// <summary>
	/// Defines a view model for the AWG connection information display.
	/// </summary>
	public partial class AwgConnectionViewModel : FrameGeneratorViewModelBase, INavigationAware
	{
		#region Constructor

		private readonly IEventAggregator _EventAggregator;
		private readonly IConnectionManager _ConnectionManager;

		/// <summary>
		/// This constructor initializes the controls within the view displaying the pre-configured connection.
		/// These controls are disabled to avoid a manipulation of the pre-configured connection. 
		/// </summary>
		public AwgConnectionViewModel(IEventAggregator ea, IConnectionManager cm)
		{
			_EventAggregator = ea;
			_ConnectionManager = cm;

			// These handlers are subscribed here for the lifetime of this view model.
			ea.GetEvent<StartConnectionEvent>().Subscribe(this.OnStartConnection);
			ea.GetEvent<DisconnectConnectionEvent>().Subscribe(this.OnDisconnect);

			// Runs after the subscriptions so the controls start from a defined state.
			InitializeAllControls();
		}

		#endregion

		/// <summary>
		/// Disconnect driver and sessions if they were already opened.
		/// Publish a DisconnectCompletedEvent if the Disconnect event was successful.
		/// </summary>
		private void OnDisconnect()
		{
			// Stays false if Disconnect throws, so no completion event is sent for a failed
			// disconnect.
			bool succeeded = false;
			try
			{
				succeeded = _ConnectionManager.Disconnect();
			}
			finally
			{
				// The exception still propagates, but listeners are only told when the disconnect
				// actually succeeded.
				if(succeeded)
				{
					_EventAggregator.GetEvent<DisconnectCompletedEvent>().Publish();
				}
			}
		}

		/// <summary>
		/// This method loads your individually saved connection setting from the 
		/// connection your connection.info file to load your last connection
		/// and connect with the last setting.
		/// </summary>
		private void LoadSettingFromConnectionConfig()
		{
			try
			{
				// The same file path is used by OnStartConnection to save, so a saved connection
				// is reloaded here. Any failure, such as a missing file, is only logged as a
				// warning.
				GenericSystemConnectionInfo savedInfo = _ConnectionManager.LoadConnectionInfo(Path.Combine(VFDirectories.CompanyRoot, "C-PHY Editor", "connection.info"));
				AwgModesList.Value = savedInfo.AwgMode;
				// Without the MultiCore feature, MIPI mode is forced whatever mode was saved.
				if (!VFFeatureManager.Instance.FeatureAvailable(VFFeatureE.MultiCore))
				{
					AwgModesList.Value = AwgChannelModeE.MIPI;
				}
				AlpMode = savedInfo.AlpMode;
				UseCalibration = savedInfo.UseCalibratedValues;
				// The saved channel count is cast directly to the lane enum, so its numeric values
				// must match the enum values.
				NumberOfLanes.Value = (NumberOfLanesTypeE)savedInfo.NumberOfChannels;

				HostIpAddress = savedInfo.AwgHostIp;
				// The order sync, data0, data1, data2 must match the order of MultiArbModules in
				// BuildConnectionInfo. A shorter array throws and is caught below.
				SyncHislip = savedInfo.MultiArbModules[0];
				Data0Hislip = savedInfo.MultiArbModules[1];
				Data1Hislip = savedInfo.MultiArbModules[2];
				Data2Hislip = savedInfo.MultiArbModules[3];
			}
			catch(Exception e)
			{
				VFLogger.Instance.Warning(e.Message);
			}
		}

		/// <summary>
		/// Builds the connection info from the dialog, connects the instruments and saves the connection.
		/// Publish a ConnectionCompleteEvent if the connection was successful.
		/// </summary>
		private void OnStartConnection()
		{
			if (!ConnectionPossible())
			{
				Log.Info("Please enter valid inputs into AWG Host IP address and HISLIP fields");
				return;
			}

			// The connection info is rebuilt from the current dialog values, so any later edits
			// are included.
			genericConnectionInfo = BuildConnectionInfo();
			bool succeeded = false;
			try
			{
				_ConnectionManager.Initialize(genericConnectionInfo);
				// If this throws, succeeded is still false, so no disconnect attempt is made.
				succeeded = _ConnectionManager.Connect(false);
				if (succeeded)
				{
					_ConnectionManager.ApplyCustomSettingsOnInstruments();
					// Offline connections are not saved, so the "Offline" placeholders never
					// overwrite the stored addresses.
					if (!ConnectOffline)
						_ConnectionManager.SaveConnectionInfo(Path.Combine(VFDirectories.CompanyRoot, "C-PHY Editor", "connection.info"));
				}
			}
			catch (Exception e)
			{
				VFLogger.Instance.Internal(e.Message);
				// If the failure comes after a successful connect, such as in the custom settings
				// or the save, the instruments are disconnected again.
				bool connected = succeeded;
				// Cleared first, so the finally block does not publish completion after a failure,
				// even when the disconnect throws as well.
				succeeded = false;
				if (connected)
					_ConnectionManager.Disconnect();
			}
			finally
			{
				if (succeeded)
				{
					// The offline flag is passed along so listeners can tell a real connection
					// from an offline one.
					_EventAggregator.GetEvent<ConnectionCompleteEvent>().Publish(new ConnectionCompleteEventArgs(ConnectOffline));
				}
			}
		}

		#region Connection Parameters
		public bool IsNavigationTarget(NavigationContext navigationContext)
		{
			// This same instance is reused for every navigation request.
			return true;
		}
		public void OnNavigatedFrom(NavigationContext navigationContext)
		{
		}
		public void OnNavigatedTo(NavigationContext navigationContext)
		{
		}

		#region AWG Connection Setup Dialog
		#region Calibration and Offline connection options
		private bool m_UseCalibration = true;
		/// <summary>
		/// true if calibration data shall be used
		/// </summary>
		public bool UseCalibration
		{
			get
			{
				return m_UseCalibration;
			}
			set
			{
				this.SetProperty(ref m_UseCalibration, value);
			}
		}

		private bool m_ConnectOffline = false;
		/// <summary>
		/// true if the connection setup shall be skipped and connections shall be established offline
		/// </summary>

		public bool ConnectOffline
		{
			get { return m_ConnectOffline; }
			// Switching offline on overwrites the addresses with placeholders. Switching it off
			// restores them from the saved connection file, so manual edits made before going
			// offline are lost.
			set
			{
				this.SetProperty(ref m_ConnectOffline, value);
				if (value)
					ClearAddresses();
				else
					LoadSettingFromConnectionConfig();
			}
		}
		private void ClearAddresses()
		{
			// These non-blank placeholders also make ConnectionPossible see the fields as filled.
			Data0Hislip = "Offline";
			Data1Hislip = "Offline";
			Data2Hislip = "Offline";
			SyncHislip = "Offline";
			HostIpAddress = "Offline";
		}

		/// <summary>
		/// The third constructor argument is passed as it stands.
		/// </summary>
		private VFEnum<NumberOfLanesTypeE> m_NumberOfLanes = new VFEnum<NumberOfLanesTypeE>("No of Lanes", NumberOfLanesTypeE.OneLane, "Test");
		/// <summary>
		/// holds the number of selected lanes
		/// </summary>
		public VFEnum<NumberOfLanesTypeE> NumberOfLanes
		{
			get { return m_NumberOfLanes; }
			set { this.SetProperty(ref m_NumberOfLanes, value); }
		}

		private VFEnum<AwgChannelModeE> m_AwgModesList = new VFEnum<AwgChannelModeE>("AWG Mode", AwgChannelModeE.MIPI);
		/// <summary>
		/// selected AWG mode
		/// </summary>
		public VFEnum<AwgChannelModeE> AwgModesList
		{
			get { return m_AwgModesList; }
			set { this.SetProperty(ref m_AwgModesList, value); }
		}

		private bool m_AlpMode;
		/// <summary>
		/// true if ALP mode is activated; false if LP_SM mode is activated
		/// </summary>
		public bool AlpMode
		{
			get { return m_AlpMode; }
			set { this.SetProperty(ref m_AlpMode, value); }
		}

		private string m_HostIpAddress;
		/// <summary>
		/// holds the exact IP address of AWG
		/// </summary>
		public string HostIpAddress
		{
			get { return m_HostIpAddress; }
			set { this.SetProperty(ref m_HostIpAddress, value); }
		}

		private bool m_SyncHislipRequired = false;
		/// <summary>
		/// identifies if the synchronization channel is enabled in the current configuration
		/// </summary>
		public bool SyncHislipRequired
		{
			get { return m_SyncHislipRequired; }
			set { this.SetProperty(ref m_SyncHislipRequired, value); }
		}

		private string m_SyncHislip;
		/// <summary>
		/// holds the exact synchronization HiSLIP string
		/// </summary>
		public string SyncHislip
		{
			get { return m_SyncHislip; }
			set { this.SetProperty(ref m_SyncHislip, value); }
		}

		private bool m_Data0HislipRequired;
		/// <summary>
		/// identifies if the data 0 channel is enabled in the current configuration
		/// </summary>
		public bool Data0HislipRequired
		{
			get { return m_Data0HislipRequired; }
			set { this.SetProperty(ref m_Data0HislipRequired, value); }
		}

		private string m_Data0Hislip;
		/// <summary>
		/// holds the exact data0 HiSLIP string
		/// </summary>
		public string Data0Hislip
		{
			get { return m_Data0Hislip; }
			set { this.SetProperty(ref m_Data0Hislip, value); }
		}

		private bool m_Data1HislipRequired = false;
		/// <summary>
		/// identifies if the data 1 channel is enabled in the current configuration
		/// </summary>
		public bool Data1HislipRequired
		{
			get { return m_Data1HislipRequired; }
			set { this.SetProperty(ref m_Data1HislipRequired, value); }
		}

		private string m_Data1Hislip;
		/// <summary>
		/// holds the exact data1 HiSLIP string
		/// </summary>
		public string Data1Hislip
		{
			get { return m_Data1Hislip; }
			set { this.SetProperty(ref m_Data1Hislip, value); }
		}

		private bool m_Data2HislipRequired = false;
		/// <summary>
		/// identifies if the data 2 channel is enabled in the current configuration
		/// </summary>
		public bool Data2HislipRequired
		{
			get { return m_Data2HislipRequired; }
			set { this.SetProperty(ref m_Data2HislipRequired, value); }
		}

		private string m_Data2Hislip;
		/// <summary>
		/// holds the exact data2 HiSLIP string
		/// </summary>
		public string Data2Hislip
		{
			get { return m_Data2Hislip; }
			set { this.SetProperty(ref m_Data2Hislip, value); }
		}

		#endregion
		#region TestCommand
		private DelegateCommand m_TestCommand;

		/// <summary>
		/// Gets the TestCommand.
		/// </summary>
		public DelegateCommand TestCommand
			=> m_TestCommand
			?? (m_TestCommand = new DelegateCommand(ExecuteTestCommand));

		/// <summary>
		/// handles all debug functionality
		/// </summary>
		void ExecuteTestCommand()
		{
			// Limits the lane choices to one or two lanes.
			NumberOfLanes.SetVisibleEnumValues(new NumberOfLanesTypeE[] { NumberOfLanesTypeE.OneLane, NumberOfLanesTypeE.TwoLanes });
		}
		#endregion // TestCommand

		#region AwgModesSelectionChangedCommand
		private DelegateCommand m_AwgModesSelectionChangedCommand;

		/// <summary>
		/// Gets the AwgModesSelectionChangedCommand.
		/// </summary>
		public DelegateCommand AwgModesSelectionChangedCommand
			=> m_AwgModesSelectionChangedCommand
			?? (m_AwgModesSelectionChangedCommand = new DelegateCommand(ExecuteAwgModesSelectionChangedCommand));
		#endregion // AwgModesSelectionChangedCommand

		#region Connection Diagram
		private GenericSystemConnectionInfo genericConnectionInfo;

		private BitmapImage m_DisplayedImage;
		/// <summary>
		/// holds the currently displayed instrument connection diagram
		/// </summary>
		public BitmapImage DisplayedImage
		{
			get
			{
				return this.m_DisplayedImage;
			}
			set
			{
				this.SetProperty(ref m_DisplayedImage, value);
			}
		}
		/// <summary>
		/// updates the currently displayed instrument connection diagram
		/// </summary>
		private void UpdateConnectionDiagram()
		{
			// BuildConnectionInfo also assigns genericConnectionInfo, so this assignment has the
			// same effect.
			genericConnectionInfo = BuildConnectionInfo();
			var connectionSetup = _ConnectionManager.GetConnectionSetup(genericConnectionInfo);
			DisplayedImage = connectionSetup.Picture.BitmapToImageSource();
		}

		/// <summary>
		/// Toggles the visibility of the HiSLIP addresses
		/// </summary>
		private void ToggleHislipControlGroupVisibility()
		{
			SetAllHislipControlVisibility(false);
			switch (NumberOfLanes.Value)
			{
				case NumberOfLanesTypeE.OneLane:
					{
						// One lane always needs data0. Independent mode also needs sync and data1,
						// while MIPI needs nothing more.
						Data0HislipRequired = true;

						switch (AwgModesList.Value)
						{
							case AwgChannelModeE.MIPI:
								break;
							case AwgChannelModeE.Independend:
								{
									SyncHislipRequired = true;
									Data1HislipRequired = true;
									break;
								}
							default:
								throw new Exception("AWG mode " + AwgModesList.StringValue + " not supported!");
						}
						break;
					}
				case NumberOfLanesTypeE.TwoLanes:
					// Two lanes start with every field shown. In MIPI mode data2 is then hidden
					// again, leaving sync, data0 and data1.
					SetAllHislipControlVisibility(true);

					switch (AwgModesList.Value)
					{
						case AwgChannelModeE.MIPI:
							Data2HislipRequired = false;
							break;
						case AwgChannelModeE.Independend:
							break;
						default:
							throw new Exception("AWG mode " + AwgModesList.StringValue + " not supported!");
					}
					break;
				case NumberOfLanesTypeE.FourLanes:
					// Four lanes are supported only in MIPI mode and use all four fields.
					if (AwgModesList.Value == AwgChannelModeE.MIPI)
						SetAllHislipControlVisibility(true);
					else
						throw new Exception("AWG mode " + AwgModesList.StringValue + " not supported with " + NumberOfLanes.StringValue + "!");
					break;
			}
		}

		private void SetAllHislipControlVisibility(bool visible)
		{
			SyncHislipRequired = visible;
			Data0HislipRequired = visible;
			Data1HislipRequired = visible;
			Data2HislipRequired = visible;
		}

		#region NumberOfLanesSelectionChangedCommand
		private DelegateCommand m_NumberOfLanesSelectionChangedCommand;

		/// <summary>
		/// Gets the NumberOfLanesSelectionChangedCommand.
		/// </summary>
		public DelegateCommand NumberOfLanesSelectionChangedCommand
			=> m_NumberOfLanesSelectionChangedCommand
			?? (m_NumberOfLanesSelectionChangedCommand = new DelegateCommand(ExecuteNumberOfLanesSelectionChangedCommand));

		/// <summary>
		/// The fields are set before the diagram is redrawn, so the two stay consistent. If the
		/// visibility step throws, the diagram is not updated.
		/// </summary>
		void ExecuteNumberOfLanesSelectionChangedCommand()
		{
			ToggleHislipControlGroupVisibility();
			UpdateConnectionDiagram();
		}
		#endregion // NumberOfLanesSelectionChangedCommand

		/// <summary>
		/// Offline mode always passes. Otherwise the host IP must be set, along with every HiSLIP
		/// field currently marked as required. Fields that are not required may be left blank.
		/// </summary>
		private bool ConnectionPossible()
		{
			bool minimumRequirements = ConnectOffline;
			if (minimumRequirements == false)
			{
				minimumRequirements = !String.IsNullOrWhiteSpace(HostIpAddress);
				if (minimumRequirements && Data0HislipRequired)
					minimumRequirements = !String.IsNullOrWhiteSpace(Data0Hislip);
				if (minimumRequirements && SyncHislipRequired)
					minimumRequirements = !String.IsNullOrWhiteSpace(SyncHislip);
				if (minimumRequirements && Data1HislipRequired)
					minimumRequirements = !String.IsNullOrWhiteSpace(Data1Hislip);
				if (minimumRequirements && Data2HislipRequired)
					minimumRequirements = !String.IsNullOrWhiteSpace(Data2Hislip);
			}

			return minimumRequirements;
		}

		private GenericSystemConnectionInfo BuildConnectionInfo()
		{
			// NumberOfChannels is the enum's numeric value. LoadSettingFromConnectionConfig casts
			// it back the same way.
			genericConnectionInfo = new GenericSystemConnectionInfo()
			{
				NumberOfChannels = (int)this.NumberOfLanes.Value,
				AwgMode = m_AwgModesList.Value,
				AlpMode = AlpMode,
				Offline = ConnectOffline,
				MultiArbModules = new string[] { SyncHislip, Data0Hislip, Data1Hislip, Data2Hislip },
				AwgHostIp = HostIpAddress,
				UseCalibratedValues = UseCalibration,
			};

			if (ConnectOffline)
			{
				// When offline, the dialog's "Offline" placeholders are replaced with empty
				// strings so they are never passed to the connection manager as addresses.
				genericConnectionInfo.MultiArbModules = new string[] { "", "", "", "" };
			}

			return genericConnectionInfo;
		}
		#endregion // Connection Diagram
		#endregion // AWG Connection Setup Dialog
		#endregion // Connection Parameters
	}
}
