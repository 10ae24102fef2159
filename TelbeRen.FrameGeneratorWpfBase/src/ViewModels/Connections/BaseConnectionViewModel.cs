/*
 * Abstract base view model for connection setup screens. The constructor lays out a group expander
 * and a diagram panel side by side, then runs subclass hooks to build controls, set access rights
 * and fill them from the saved config, and creates two background workers. A StartConnectionEvent
 * validates the inputs and starts both workers: one initializes and connects through the
 * connection manager, and the other advances a progress bar across the manager's timeout. On
 * success the completion handler saves the config unless offline and publishes
 * ConnectionCompleteEvent; on failure it logs the message. m_GenericConnectionInfo and
 * m_ConnectionStatus carry state between the UI thread and the connection worker.
 */
namespace TelbeRen.FrameGeneratorWpfBase.ViewModels.Connections
{
    using TelbeRen.FrameGeneratorWpfBase.General;
    using TelbeRen.WpfUtilities.Events;
    using TelbeRen.WpfUtilities.Services;
    using TelbeRen.DormeDor.Base;
    using TelbeRen.DormeDor.Logging;
    using TelbeRen.DormeDor.Base.Interfaces;
    using TelbeRen.DormeDor.Base.VFGroupContainer;
    using TelbeRen.DormeDor.Instruments;
    using TelbeRen.WpfUtilities.Toolkit;

    using Prism.Events;
    using Prism.Mvvm;
    using Prism.Regions;

    using System.Collections.ObjectModel;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System;
    using System.Windows.Media.Imaging;
    using System.Windows.Input;
    using System.Threading;


    /// <summary>
    /// Base class for the ViewModels of all connection setups; contains basic functionality
    /// </summary>
    public abstract class BaseConnectionViewModel : FrameGeneratorViewModelBase, INavigationAware, IVFGroupContainer, IVFValueElement, IVFPermissions, IConnectionViewModel
    {
        #region Constructor
        /// <summary>
        /// Constructor of the base class of all connection setups (not to be used directly).
        /// </summary>
        protected BaseConnectionViewModel(IEventAggregator ea, IConnectionManager cm, ILoggerProgressBar loggerProgress)
        {
            Name = "Connection Setup";
            m_ConnectionManager = cm;
            m_EventAggregator = ea;
            // Both handlers are virtual, so subclasses that override them receive these events in
            // place of the base behaviour.
            m_EventAggregator.GetEvent<StartConnectionEvent>().Subscribe(OnStartConnection);
            m_EventAggregator.GetEvent<DisconnectConnectionEvent>().Subscribe(OnDisconnect);
            // ConnectionName and the abstract hooks called below run before the derived
            // constructor body, so overrides can rely only on derived field initializers, not on
            // derived constructor work.
            BaseGroupContainer = new VFGroupExpander() { Name = ConnectionName };
            ImagePath = new VFImagePath("Connection diagram", "", "Connection diagram");

            // Both elements take 50 percent of the same row group "row0", so the expander and the
            // diagram share that row equally.
            VFGroupContainerHelper.Add(this, BaseGroupContainer, "row0", 50.0);
            VFGroupContainerHelper.Add(this, ImagePath, "row0", 50.0);
            // The order matters: controls must exist before access rights are set and before the
            // config fills them, and UpdateConnectionDiagram reads those filled values back
            // through UI2ConnectionInfo.
            InitializeAllControls();
            SetDefaultAccessRights();
            m_ConnectionManager.CheckLicense();
            LoadSettingFromConnectionConfig();
            UpdateConnectionDiagram();
            InitConnectionProcess(loggerProgress);
        }
        #endregion Constructor

        /// <summary>
        /// Runs last in the constructor, so neither worker exists while the earlier setup calls
        /// run. The progress worker needs cancellation support because DoConnectionCompleted calls
        /// CancelAsync on it.
        /// </summary>
        private void InitConnectionProcess(ILoggerProgressBar loggerProgress)
        {
            BackgroundConnectionWorker = new BackgroundWorker()
            {
                WorkerSupportsCancellation = true
            };
            BackgroundConnectionWorker.DoWork += DoConnection;
            BackgroundConnectionWorker.RunWorkerCompleted += DoConnectionCompleted;

            // Only DoTimeoutProgress uses this, and it runs on the progress worker's thread.
            m_LoggerProgress = loggerProgress;
            BackgroundProgressBarWorker = new BackgroundWorker()
            {
                WorkerSupportsCancellation = true
            };
            BackgroundProgressBarWorker.DoWork += DoTimeoutProgress;
        }

        /// <summary>
        /// Elements added through this public method go into the expander, not into this view
        /// model's own rows beside the diagram.
        /// </summary>
        public void Add(IVFValueElement visualElement, string rowGroupIdentifier = null, double relativeSize = 100.0)
        {
            VFGroupContainerHelper.Add(BaseGroupContainer, visualElement, rowGroupIdentifier, relativeSize);
        }

        public BackgroundWorker BackgroundConnectionWorker { get; private set; }
        public BackgroundWorker BackgroundProgressBarWorker { get; private set; }

        protected IEventAggregator m_EventAggregator;
        protected IConnectionManager m_ConnectionManager;
        private string m_Name = "";

        public string Name
        {
            get => m_Name;
            set => SetProperty(ref m_Name, value);
        }

        public VFBoolean InitOnConnect { get; protected set; } = new VFBoolean("", false);

        public VFAccessRights AccessRights { get; } = VFAccessRights.Editable;

        public ObservableCollection<IVFValueElement> ValueElements { get; } = new ObservableCollection<IVFValueElement>();

        public Dictionary<string, IVFRow> Rows { get; } = new Dictionary<string, IVFRow>();

        private IVFGroupContainer BaseGroupContainer { get; }
        protected abstract void InitializeAllControls();
        public abstract string ConnectionName { get; }

        /// <summary>
        /// The default path is connection.info under the settings directory. Loading and saving
        /// both use it, and subclasses may replace it.
        /// </summary>
        protected string ConfigFileName { get; set; } = Path.Combine(SupportDirectories.Settings, "connection.info");

        protected abstract void SetDefaultAccessRights();

        /// <summary>
        /// Runs on the connection worker thread. Because || short-circuits, Connect is skipped when
        /// offline and the status counts as successful, but custom settings are still applied. If
        /// ApplyCustomSettingsOnInstruments throws after a successful connect, the catch
        /// disconnects and marks the attempt failed. Exceptions from Initialize or Connect leave
        /// the flag false, so no disconnect is attempted.
        /// </summary>
        private void DoConnection(object sender, DoWorkEventArgs e)
        {
            m_ConnectionStatus = (false, "");
            try
            {
                m_ConnectionManager.Initialize(m_GenericConnectionInfo);
                m_ConnectionStatus.connectionSuccessful = m_ConnectOffline || m_ConnectionManager.Connect(InitOnConnect.Value);
                if (m_ConnectionStatus.connectionSuccessful)
                {
                    m_ConnectionManager.ApplyCustomSettingsOnInstruments();
                }
            }
            catch (Exception ex)
            {
                m_ConnectionStatus.message = ex.Message;
                if (m_ConnectionStatus.connectionSuccessful)
                {
                    m_ConnectionManager.Disconnect();
                    m_ConnectionStatus.connectionSuccessful = false;
                }
            }
        }

        /// <summary>
        /// Raised after DoConnection finishes and reads the status tuple DoConnection wrote. A
        /// plain false from Connect leaves the message empty, so nothing is logged. The cursor
        /// reset undoes the wait cursor from OnStartConnection, and the cancel lets the progress
        /// worker finish quickly.
        /// </summary>
        private void DoConnectionCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (m_ConnectionStatus.connectionSuccessful)
            {
                ConnectionInfo2Config();
                m_EventAggregator.GetEvent<ConnectionCompleteEvent>().Publish(new ConnectionCompleteEventArgs(m_ConnectOffline));
            }
            else
            {
                if (!string.IsNullOrEmpty(m_ConnectionStatus.message))
                {
                    VFLogger.Instance.Internal(m_ConnectionStatus.message);
                }
            }
            Mouse.OverrideCursor = null;
            BackgroundProgressBarWorker.CancelAsync();
        }

        /// <summary>
        /// Splits the manager's timeout into 100 equal sleeps; for example, a 10 s timeout gives
        /// 100 ms per step. Once cancellation is requested the loop still reports every remaining
        /// step but stops sleeping, so the bar fills at once and is then completed and reset.
        /// </summary>
        private void DoTimeoutProgress(object sender, DoWorkEventArgs e)
        {
            int steps = 100;
            m_LoggerProgress.ResetProgress(steps, 0);
            TimeSpan t = new TimeSpan(m_ConnectionManager.GetTimeout().Ticks / steps);
            for (int i = 0; i < steps; i++)
            {
                m_LoggerProgress.Progress(1, "Connecting...", false);
                if (!BackgroundProgressBarWorker.CancellationPending)
                {
                    Thread.Sleep(t);
                }
            }
            m_LoggerProgress.CompleteProgress();
            m_LoggerProgress.ResetProgress(null, 0);
        }

        /// <summary>
        /// The address check comes before the license check, and either failure only logs a warning
        /// and returns without starting the workers. RunWorkerAsync throws if a worker is still
        /// busy from an earlier start.
        /// </summary>
        protected virtual void OnStartConnection()
        {
            ConnectionPossible(out bool addressOk, out bool licenseOk);
            if (!addressOk)
            {
                Log.Warning("Please enter valid inputs into IP address and HISLIP fields!");
                return;
            }
            if (!licenseOk)
            {
                Log.Warning("Please install the valid Licenses!");
                return;
            }
            UI2ConnectionInfo();
            Mouse.OverrideCursor = Cursors.Wait;
            BackgroundConnectionWorker.RunWorkerAsync();
            BackgroundProgressBarWorker.RunWorkerAsync();
        }

        /// <summary>
        /// The manager's boolean result decides whether DisconnectCompletedEvent is published. An
        /// exception is logged as a warning and publishes nothing.
        /// </summary>
        protected virtual void OnDisconnect()
        {
            try
            {
                if (m_ConnectionManager.Disconnect())
                {
                    m_EventAggregator.GetEvent<DisconnectCompletedEvent>().Publish();
                }
            }
            catch (Exception ex)
            {
                VFLogger.Instance.Warning(ex.Message);
            }
        }

        /// <summary>
        /// Offline sessions are not saved, so the config keeps the settings of the last successful
        /// online connection.
        /// </summary>
        protected virtual void ConnectionInfo2Config()
        {
            if (!m_ConnectOffline)
            {
                m_ConnectionManager.SaveConnectionInfo(ConfigFileName);
            }
        }

        /// <summary>
        /// Stores the loaded info in the shared field, which DoConnection passes to Initialize
        /// unless it is replaced first.
        /// </summary>
        protected virtual GenericSystemConnectionInfo Config2ConnectionInfo()
        {
            return m_GenericConnectionInfo = m_ConnectionManager.LoadConnectionInfo(ConfigFileName);
        }

        /// <summary>
        /// Any exception from loading or applying the config is only logged as a warning, so
        /// construction continues with the controls' default values.
        /// </summary>
        protected virtual void LoadSettingFromConnectionConfig()
        {
            try
            {
                Config2ConnectionInfo();
                ConnectionInfo2UI();
            }
            catch (Exception ex)
            {
                VFLogger.Instance.Warning(ex.Message);
            }
        }

        /// <summary>
        /// An event-handler-shaped overload so subclasses can subscribe diagram refreshes to
        /// control change events.
        /// </summary>
        protected void UpdateConnectionDiagram(object sender, EventArgs eventArgs)
        {
            UpdateConnectionDiagram();
        }

        /// <summary>
        /// Overwrites m_GenericConnectionInfo with the current UI values. When the manager returns
        /// no setup, the image path and picture become null and the description falls back to
        /// "Connection diagram".
        /// </summary>
        protected virtual void UpdateConnectionDiagram()
        {
            m_GenericConnectionInfo = UI2ConnectionInfo();
            var instrumentSetup = m_ConnectionManager.GetConnectionSetup(m_GenericConnectionInfo);

            ImagePath.Value = instrumentSetup?.ImageName;
            ImageDescription = instrumentSetup?.Description ?? "Connection diagram";
            DisplayedImage = HelperToolkit.BitmapToImageSource(instrumentSetup?.Picture);
        }

        protected abstract void ConnectionPossible(out bool addressOk, out bool licenseOk);
        protected abstract void ConnectionInfo2UI();
        protected abstract GenericSystemConnectionInfo UI2ConnectionInfo();

        #region Image Path
        public IVFGroupContainer Parent { get; set; }
        private VFImagePath ImagePath { get; }

        /// <summary>
        /// Delegates to the image panel's description, and this class raises no change notification
        /// of its own for it.
        /// </summary>
        public string ImageDescription
        {
            get => ImagePath.Description;
            set => ImagePath.Description = value;
        }

        private BitmapImage m_DisplayedImage;
        /// <summary>
        /// The setter first pushes the image into the image panel so the diagram element shows it,
        /// then stores it and raises change notification.
        /// </summary>
        public BitmapImage DisplayedImage
        {
            get => m_DisplayedImage;
            set
            {
                ImagePath.BitmapImage = value;
                SetProperty(ref m_DisplayedImage, value);
            }
        }

        /// <summary>
        /// The connection worker thread reads this in DoConnection, and the completion handler
        /// reads it to decide on saving and to build the completion event.
        /// </summary>
        private bool m_ConnectOffline = false;

        public bool ConnectOffline
        {
            get => m_ConnectOffline;
            set => SetProperty(ref m_ConnectOffline, value);
        }
        #endregion Image Path

        #region Region Stuff
        /// <summary>
        /// Returning true lets Prism reuse this existing instance whenever navigation targets its
        /// view.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }
        #endregion Region Stuff

        /// <summary>
        /// Removes the row group from the expander, mirroring Add.
        /// </summary>
        public void Remove(string rowGroupIdentifier)
        {
            VFGroupContainerHelper.Remove(BaseGroupContainer, rowGroupIdentifier);
        }

        protected GenericSystemConnectionInfo m_GenericConnectionInfo;
        private ILoggerProgressBar m_LoggerProgress;

        /// <summary>
        /// DoConnection writes this on the worker thread and resets it on each attempt, and
        /// DoConnectionCompleted reads it afterwards.
        /// </summary>
        private (bool connectionSuccessful, string message) m_ConnectionStatus;
    }
}
