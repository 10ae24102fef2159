/*
 * Backs the launch window. Once loaded, it shows the connection view in DynamicLaunchRegion. When
 * a ConnectionCompleteEvent arrives, it records the connection state and switches to the debug
 * tool view. Both view switches go through property setters that do nothing while an apply, load,
 * abort or save command is running. Disconnect events only clear the connection flags and log;
 * they do not navigate. The About, Loaded and log collapse commands are created on first read and
 * then reused.
 */
using System;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using System.Windows;
using TelbeRen.FrameGeneratorWpfBase.General;
using TelbeRen.FrameGeneratorWpfBase.Views;
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Logging;
using TelbeRen.WpfUtilities.Constants;
using TelbeRen.WpfUtilities.Events;
using TelbeRen.WpfUtilities.Services;

namespace TelbeRen.FrameGeneratorWpfBase.ViewModels
{
    public class LaunchWindowViewModel : FrameGeneratorViewModelBase
    {
        #region Fields

        private bool m_isConnectionComplete;
        private bool m_IsConnectionOffline;
        private readonly IRegionManager _regionManager;
        private readonly IEventAggregator _eventAggregator;
        private string m_ApplicationTitle;
        private bool m_IsConnectionView;
        private bool m_IsDebugToolView;
        private DelegateCommand m_AboutCommand;
        private readonly IApplicationCommands _applicationCommands;
        private DelegateCommand m_LoadedCommand;
        private DelegateCommand<bool?> m_CollapseExpandLogCommand;

        #endregion Fields

        #region Ctor

        /// <summary>
        /// Leaves the injected services unset; the other constructor chains to this one before
        /// filling them.
        /// </summary>
        public LaunchWindowViewModel()
        {
        }

        public LaunchWindowViewModel(IRegionManager rm, IEventAggregator ea,
            IApplicationCommands applicationCommands, IProgressBar progressBar) : this()
        {
            _regionManager = rm;
            ApplicationTitle = ProgramInformation.Name;
            _eventAggregator = ea;
            // These subscriptions pass no thread option, so Prism runs the handlers on the thread
            // that publishes the event.
            _eventAggregator.GetEvent<ConnectionCompleteEvent>().Subscribe(OnConnectionSetupComplete);
            _eventAggregator.GetEvent<DisconnectCompletedEvent>().Subscribe(OnDisconnect);
            _applicationCommands = applicationCommands;
            ProgressBar = progressBar;
            // Starts as offline until a connection completes and reports its own offline flag.
            IsConnectionOffline = true;
        }


        #endregion Ctor

        #region Properties

        /// <summary>
        /// Text for the connection button, exposed through IsConnected; nothing in this class
        /// changes it from the initial CONNECT.
        /// </summary>
        private string m_ConnectionButtonContent = "CONNECT";

        public string ApplicationTitle
        {
            get => m_ApplicationTitle;
            set => SetProperty(ref m_ApplicationTitle, value);
        }
        
        public string IsConnected
        {
            get => m_ConnectionButtonContent;
            set => SetProperty(ref m_ConnectionButtonContent, value);
        }

        public bool IsConnectionComplete
        {
            get => m_isConnectionComplete;
            set => SetProperty(ref m_isConnectionComplete, value);
        }

        public bool IsConnectionOffline
        {
            get => m_IsConnectionOffline;
            set => SetProperty(ref m_IsConnectionOffline, value);
        }

        /// <summary>
        /// Setting true navigates to ConnectionMainView and hides the bottom bar; setting false
        /// only stores the value. While CanNavigate is false, the assignment is dropped and the
        /// getter keeps the old value.
        /// </summary>
        public bool IsConnectionView
        {
            get => m_IsConnectionView;
            set
            {
                if (CanNavigate())
                {
                    SetProperty(ref m_IsConnectionView, value);
                    if (value)
                    {
                        _regionManager.RequestNavigate("DynamicLaunchRegion", "ConnectionMainView");
                        BottomBarVisible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Guarded by the same check as IsConnectionView, but it navigates to the debug tool view
        /// and shows the bottom bar.
        /// </summary>
        public bool IsDebugToolView
        {
            get => m_IsDebugToolView;
            set
            {
                if (CanNavigate())
                {
                    SetProperty(ref m_IsDebugToolView, value);
                    if (value)
                    {
                        _regionManager.RequestNavigate("DynamicLaunchRegion", Constants.DebugToolMainView);
                        BottomBarVisible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Each command is built on its first read and cached in its field, so later reads return
        /// the same instance.
        /// </summary>
        public DelegateCommand AboutCommand =>
            m_AboutCommand ?? (m_AboutCommand = new DelegateCommand(ShowAboutDialog));

        public DelegateCommand<bool?> CollapseExpandLogCommand => m_CollapseExpandLogCommand ??
            (m_CollapseExpandLogCommand = new DelegateCommand<bool?>(CollapseExpandLog));

        /// <summary>
        /// Progress bar shown by the Launch Window
        /// </summary>
        public IProgressBar ProgressBar { get; }

        public DelegateCommand LoadedCommand =>
            m_LoadedCommand ?? (m_LoadedCommand = new DelegateCommand(ExecuteLoadedCommand));

        private bool logViewVisibility = true;

        public bool LogViewVisibility
        {
            get => logViewVisibility;
            set => SetProperty(ref logViewVisibility, value);
        }

        private bool bottomBarVisible;

        public bool BottomBarVisible
        {
            get => bottomBarVisible;
            set => SetProperty(ref bottomBarVisible, value);
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Only true expands the log; false and null both collapse it.
        /// </summary>
        private void CollapseExpandLog(bool? obj)
        {
            LogViewVisibility = obj == true;
        }

        /// <summary>
        /// Runs when the window's Loaded command fires and opens the connection view as the first
        /// screen.
        /// </summary>
        private void ExecuteLoadedCommand()
        {
            IsConnectionView = true;
        }

        /// <summary>
        /// The connection flags are updated first, and then IsDebugToolView switches views. If a
        /// command is running at that moment, the switch is skipped and the window stays on its
        /// current view.
        /// </summary>
        private void OnConnectionSetupComplete(ConnectionCompleteEventArgs args)
        {
            IsConnectionComplete = true;
            IsConnectionOffline = args.ConnectedOffline;
            Log.Info("Connection to instruments successful!");
            IsDebugToolView = true;
        }

        /// <summary>
        /// Clears both flags and logs; the current view is left in place.
        /// </summary>
        private void OnDisconnect()
        {
            IsConnectionComplete = false;
            IsConnectionOffline = false;
            Log.Info("Disconnection from instruments successful!");
        }

        /// <summary>
        /// True only when none of the apply, load, abort and save command states is Running.
        /// </summary>
        private bool CanNavigate()
        {
            return _applicationCommands.ApplyCommandState != CommandStateE.Running &&
                   _applicationCommands.LoadCommandState != CommandStateE.Running &&
                   _applicationCommands.AbortCommandState != CommandStateE.Running &&
                   _applicationCommands.SaveCommandState != CommandStateE.Running &&
                   _applicationCommands.LoadCommandState != CommandStateE.Running;
        }

        /// <summary>
        /// Opens a modal About window owned by the main window; the call blocks until the window is
        /// closed.
        /// </summary>
        private void ShowAboutDialog()
        {
            new AboutView {Owner = Application.Current.MainWindow}.ShowDialog();
        }
        #endregion Methods
    }
}
