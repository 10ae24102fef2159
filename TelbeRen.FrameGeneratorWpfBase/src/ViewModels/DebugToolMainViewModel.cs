/*
 * Runs Apply, Reset, Load and Save over a list of debug-tool property groups on a background task,
 * and keeps each group in a visible or hidden list according to its IsEnabled flag. Each operation
 * publishes a Start application event, resets progress and stores its task in m_Task; while that
 * task runs, CanExecuteTask disables every command. Once the awaited task ends, OnTaskFinished
 * restores the shared command states and a Stop event is published. Only Apply creates a
 * cancellation source, and Abort is enabled only while m_CanAbort is set, so an abort can only
 * cancel a running Apply. The private commands are wired into the shared composite commands only
 * while this view is the navigation target.
 */
using TelbeRen.FrameGeneratorWpfBase.Avalon;
using TelbeRen.FrameGeneratorWpfBase.Avalon.Interfaces;
using TelbeRen.FrameGeneratorWpfBase.Events.ApplicationEvents;
using static TelbeRen.FrameGeneratorWpfBase.Events.ApplicationEvents.AppEvent;
using static TelbeRen.FrameGeneratorWpfBase.Events.ApplicationEvents.AppState;
using TelbeRen.FrameGeneratorWpfBase.General;
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Base.Services;
using TelbeRen.DormeDor.Logging;
using TelbeRen.WpfUtilities.Events;
using TelbeRen.WpfUtilities.Services;
using Microsoft.Win32;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Xceed.Wpf.AvalonDock.Layout.Serialization;

namespace TelbeRen.FrameGeneratorWpfBase.ViewModels
{
    public class DebugToolMainViewModel : FrameGeneratorViewModelBase, IConfirmNavigationRequest, IRegionMemberLifetime, IApplicationControl, ILayoutViewModelParent
    {
        #region Private Fields

        private readonly SaveFileDialog SaveFileDialog;
        private readonly OpenFileDialog OpenFileDialog;
        /// <summary>
        /// Holds one entry per group's SettingsList. The constructor fills it, and Save clears and
        /// rebuilds it before writing the file.
        /// </summary>
        private readonly VFObjectList SettingsList = new VFObjectList(ProgramInformation.Name);
        private readonly ILoggerProgressBar Logger;
        /// <summary>
        /// Share of a 100-point progress scale per group: with 4 groups each step is 25.
        /// </summary>
        private double ProgressStep => 100d / _propertiesList.Count;

        /// <summary>
        /// Set only by OnApplyTaskStarting and cleared by OnTaskFinished; it is the sole CanExecute
        /// condition of AbortCommand.
        /// </summary>
        private bool m_CanAbort = false;
        private int m_MaximumStringLength = 20;
        private bool m_AreMenuItemsEnabled = true;

        /// <summary>
        /// Backing list for PropertySectionList and the list that every operation iterates, in
        /// order.
        /// </summary>
        private ObservableCollection<IDebugToolViewModel> _propertiesList;

        private readonly DelegateCommand ApplyCommand;
        private readonly DelegateCommand AbortCommand;
        private readonly DelegateCommand ResetCommand;
        private readonly DelegateCommand LoadCommand;
        private readonly DelegateCommand SaveCommand;
        /// <summary>
        /// The layout commands are exposed for direct binding rather than registered with composite
        /// commands, but they still wait on CanExecuteTask.
        /// </summary>
        public DelegateCommand ResetLayoutCommand { get; }
        public DelegateCommand LoadLayoutCommand { get; }
        public DelegateCommand SaveLayoutCommand { get; }

        /// <summary>
        /// The most recently started background operation, or null before any has run. Its status
        /// drives CanExecuteTask.
        /// </summary>
        private Task m_Task;

        /// <summary>
        /// Created fresh for each Apply. OnTaskFinished sets it to null once a cancellation has
        /// been reported, so it may be null outside an Apply.
        /// </summary>
        private CancellationTokenSource m_CancellationTokenSource;

        private readonly IRegionManager RegionManager;
        private readonly IEventAggregator EventAggregator;

        private IApplicationCommands m_ApplicationCommands;
        public IApplicationCommands ApplicationCommands
        {
            get { return m_ApplicationCommands; }
            set { SetProperty(ref m_ApplicationCommands, value); }
        }

        /// <summary>
        /// Keeps this instance in the region after navigating away, so group state and command
        /// wiring survive a return.
        /// </summary>
        public bool KeepAlive => true;

        /// <summary>
        /// Navigation away is refused while a background operation is still running.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback(CanExecuteTask());
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Each arrival also navigates the inner region to the standard main view.
            RegionManager.RequestNavigate("StandardMainViewRegion", "StandardMainView");

            // Registering with the shared composite commands lets global
            // Apply/Abort/Reset/Load/Save triggers reach this view. OnNavigatedFrom unregisters
            // them so the commands stay inactive while another view is shown.
            m_ApplicationCommands.ApplyCompositeCommand.RegisterCommand(ApplyCommand);
            m_ApplicationCommands.AbortCompositeCommand.RegisterCommand(AbortCommand);
            m_ApplicationCommands.ResetCompositeCommand.RegisterCommand(ResetCommand);
            m_ApplicationCommands.LoadCompositeCommand.RegisterCommand(LoadCommand);
            m_ApplicationCommands.SaveCompositeCommand.RegisterCommand(SaveCommand);
        }

        /// <summary>
        /// Always reuses this instance instead of creating a new one per navigation request.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            m_ApplicationCommands.ApplyCompositeCommand.UnregisterCommand(ApplyCommand);
            m_ApplicationCommands.AbortCompositeCommand.UnregisterCommand(AbortCommand);
            m_ApplicationCommands.ResetCompositeCommand.UnregisterCommand(ResetCommand);
            m_ApplicationCommands.LoadCompositeCommand.UnregisterCommand(LoadCommand);
            m_ApplicationCommands.SaveCompositeCommand.UnregisterCommand(SaveCommand);
        }

        public AvalonDockLayoutViewModel ADLayout { get; }


        private bool m_IsBusy;
        public bool IsBusy
        {
            get
            {
                return m_IsBusy;
            }
            set
            {
                // Acts only on a real change. It forces WPF to requery command states and queues
                // the cursor change on the UI dispatcher at Background priority.
                if (m_IsBusy != value)
                {
                    SetProperty(ref m_IsBusy, value);
                    CommandManager.InvalidateRequerySuggested();
                    Application.Current.Dispatcher.BeginInvoke(SetActionMouseWait(value), System.Windows.Threading.DispatcherPriority.Background);
                }
            }
        }

        private Visibility m_DockVisibility;
        public Visibility DockVisibility
        {
            get { return m_DockVisibility; }
            set { SetProperty(ref m_DockVisibility, value); }
        }

        /// <summary>
        /// Captures value in a closure: true sets the wait cursor, and false assigns null, which
        /// removes the override.
        /// </summary>
        private static Action SetActionMouseWait(bool value)
        {
            return new Action(() => { Mouse.OverrideCursor = (value == true) ? Cursors.Wait : (null); });
        }

        public string DirAppData => SupportDirectories.Settings;

        #endregion
        #region Public Methods

        /// <summary>
        /// Called while a saved dock layout is deserialized. Content whose title is empty or
        /// whitespace is not restored; all other content passes unchanged.
        /// </summary>
        public void ReloadContentOnStartUp(LayoutSerializationCallbackEventArgs args)
        {
            if (string.IsNullOrWhiteSpace(args.Model.Title))
            {
                args.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Maps a serialized content id to the first group whose Name matches, or returns null if
        /// none does.
        /// </summary>
        public ILayoutDataContext ContentViewModelFromID(string content_id)
        {
            return PropertySectionList.FirstOrDefault(x => x.Name == content_id);
        }

        #endregion Public Methods

        #region Public Properties
        public DelegateCommand<IDebugToolViewModel> NavigatePropertiesCommand { get; set; }
        public ObservableCollection<IDebugToolViewModel> PropertySectionList
        {
            get { return _propertiesList; }
            set { SetProperty(ref _propertiesList, value); }
        }

        /// <summary>
        /// Visible and Hidden together partition PropertySectionList by IsEnabled, and
        /// Prop_PropertyChanged keeps them in step.
        /// </summary>
        public ObservableCollection<IDebugToolViewModel> VisiblePropertiesList { get; private set; }
        public ObservableCollection<IDebugToolViewModel> HiddenPropertiesList { get; set; }


        private IDebugToolViewModel _selectedProperty;
        public IDebugToolViewModel SelectedProperty { get { return _selectedProperty; } set { SetProperty(ref _selectedProperty, value); } }

        public int MaximumStringLength { get { return m_MaximumStringLength; } set { SetProperty(ref m_MaximumStringLength, value); } }

        public bool AreMenuItemsEnabled { get { return m_AreMenuItemsEnabled; } set { SetProperty(ref m_AreMenuItemsEnabled, value); } }

        private ISequencerControl m_SequencerControl;
        public ISequencerControl SequencerControl { get { return m_SequencerControl; } set { SetProperty(ref m_SequencerControl, value); } }

        private IDutInteraction m_DutInteraction;
        public IDutInteraction DutInteraction { get { return m_DutInteraction; } set { SetProperty(ref m_DutInteraction, value); } }
        #endregion Public Properties

        #region .ctor

        /// <summary>
        /// Order matters here. ADLayout must exist before the layout commands bind its methods, and
        /// InitProperties must fill _propertiesList before BuildSettingsList reads it. Both dialogs
        /// share one filter built from the program label and the debug-tool file extension.
        /// </summary>
        public DebugToolMainViewModel(IRegionManager regionManager, IApplicationCommands ac, IEventAggregator ea, List<IDebugToolViewModel> propertiesList, ILoggerProgressBar logger, ISequencerControl sequencerControl = null, IDutInteraction dutInteraction = null)
        {
            ADLayout = new AvalonDockLayoutViewModel(this);

            RegionManager = regionManager;
            EventAggregator = ea;
            m_ApplicationCommands = ac;

            Logger = logger;

            SequencerControl = sequencerControl;

            InitProperties(propertiesList);

            ApplyCommand = new DelegateCommand(Apply, CanExecuteTask);
            ResetCommand = new DelegateCommand(Reset, CanExecuteTask);
            LoadCommand = new DelegateCommand(Load, CanExecuteTask);
            SaveCommand = new DelegateCommand(Save, CanExecuteTask);
            AbortCommand = new DelegateCommand(Abort, CanAbortTask);

            SaveLayoutCommand = new DelegateCommand(ADLayout.SaveLayout, CanExecuteTask);
            LoadLayoutCommand = new DelegateCommand(ADLayout.LoadLayout, CanExecuteTask);
            ResetLayoutCommand = new DelegateCommand(ADLayout.ResetLayout, CanExecuteTask);

            var filter = $"{ProgramInformation.StandardLabelShort} Debug Tool Settings|*{ApplicationBase.Current.DebugToolExtension}";
            OpenFileDialog = new OpenFileDialog()
            {
                Filter = filter
            };

            SaveFileDialog = new SaveFileDialog()
            {
                Filter = filter
            };

            BuildSettingsList(false);

            DutInteraction = dutInteraction;
        }

        /// <summary>
        /// Subscribes to every group before the lists are built, so later IsEnabled changes move
        /// groups between the visible and hidden lists.
        /// </summary>
        private void InitProperties(List<IDebugToolViewModel> propertiesList)
        {
            foreach (var prop in propertiesList)
            {
                prop.PropertyChanged += Prop_PropertyChanged;
            }

            PropertySectionList = new ObservableCollection<IDebugToolViewModel>(propertiesList);
            // Starts with enabled groups visible and disabled groups hidden.
            VisiblePropertiesList = new ObservableCollection<IDebugToolViewModel>(propertiesList.Where(x => x.IsEnabled));
            HiddenPropertiesList = new ObservableCollection<IDebugToolViewModel>(propertiesList.Where(x => !x.IsEnabled));
        }

        /// <summary>
        /// Only IsEnabled changes from IDebugToolViewModel senders are handled. The Contains checks
        /// make a repeated notification with the same value a no-op, so a group is never listed
        /// twice. A group that turns disabled is appended to the end of HiddenPropertiesList.
        /// </summary>
        private void Prop_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var newProp = sender as IDebugToolViewModel;

            if (newProp != null)
            {
                if (e.PropertyName == nameof(IDebugToolViewModel.IsEnabled))
                {
                    if (newProp.IsEnabled == true && !VisiblePropertiesList.Contains(newProp))
                    {
                        HiddenPropertiesList.Remove(newProp);
                        VisiblePropertiesList.Add(newProp);
                    }
                    else if (newProp.IsEnabled == false && !HiddenPropertiesList.Contains(newProp))
                    {
                        VisiblePropertiesList.Remove(newProp);
                        HiddenPropertiesList.Add(newProp);
                    }
                }
            }
        }
        #endregion .ctor

        #region Public Events

        /// <summary>
        /// Runs on the UI thread, and the continuation after await resumes there too, so
        /// OnTaskFinished and the Stop event run on the UI thread.
        /// </summary>
        public async void Apply()
        {
            PublishApplicationEvent<ApplyEvent, Start>();

            OnApplyTaskStarting();

            m_Task = Task.Factory.StartNew(() =>
            {
                try
                {
                    // Groups are read-only while applying; the finally block makes them editable
                    // again whether the loop completes, is cancelled or fails.
                    SetAccessRightsForAllTabs(VFAccessRights.ReadOnly);

                    foreach (var item in _propertiesList)
                    {
                        Logger.Progress($"Applying {item.Name}", 1, item.Name);
                        item.Apply(m_CancellationTokenSource.Token);
                        // Checked after each group, so a cancel stops before the next group even
                        // if a group's Apply ignores the token.
                        m_CancellationTokenSource.Token.ThrowIfCancellationRequested();
                    }
                }
                catch (OperationCanceledException)
                {
                    // Both catches swallow the exception inside the task, so m_Task ends
                    // RanToCompletion and the await below never throws.
                    Log.Warning("Apply task was aborted!");
                }
                catch (Exception ex)
                {
                    Log.Critical("Cannot apply with current configuration.", ex);
                }
                finally
                {
                    SetAccessRightsForAllTabs(VFAccessRights.Editable);
                }
            });
            // OnApplyTaskStarting raised CanExecuteChanged while m_Task still held the previous,
            // finished task. Raising it again now disables the commands for the new task.
            RaiseCanExecuteChanged();

            await m_Task;

            OnTaskFinished();
            PublishApplicationEvent<ApplyEvent, Stop>();
        }

        /// <summary>
        /// Sets the same rights on every group's AccessRights.
        /// </summary>
        private void SetAccessRightsForAllTabs(VFAccessRights accessRights)
        {
            foreach (var item in _propertiesList)
            {
                item.AccessRights.SetValues(accessRights);
            }
        }

        /// <summary>
        /// There is no cancellation here. An exception from one group ends the loop, so later
        /// groups are not reset, and the error is only logged.
        /// </summary>
        public async void Reset()
        {
            PublishApplicationEvent<ResetEvent, Start>();
            OnTaskStarting();

            m_ApplicationCommands.ResetCommandState = CommandStateE.Running;

            m_Task = Task.Factory.StartNew(() =>
            {
                try
                {
                    foreach (var item in _propertiesList)
                    {
                        Logger.Progress($"Resetting {item.Name}", 1, item.Name);
                        item.Reset();
                    }
                }
                catch (Exception ex)
                {
                    Log.Critical("Cannot reset the settings.", ex);
                }
            });
            RaiseCanExecuteChanged();

            await m_Task;

            OnTaskFinished();
            PublishApplicationEvent<ResetEvent, Stop>();
        }

        public async void Load()
        {
            PublishApplicationEvent<LoadEvent, Start>();
            OnTaskStarting();

            m_ApplicationCommands.LoadCommandState = CommandStateE.Running;

            // The dialog runs on the UI thread before any task starts. If the user cancels, m_Task
            // keeps the previous task, and states are still restored and Stop published.
            if (OpenFileDialog.ShowDialog() == true)
            {
                m_Task = Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // The settings file is loaded before any group's LoadSettings is called.
                        VFXml2Serializer.Instance.LoadSettingsFile(OpenFileDialog.FileName);

                        foreach (var item in _propertiesList)
                        {
                            Logger.Progress($"Loading {item.Name}", 1, item.Name);
                            item.LoadSettings();
                        }
                        Log.Progress($"Settings file: {OpenFileDialog.SafeFileName} loaded successfully");
                    }
                    catch (Exception ex)
                    {
                        Log.Critical($"Could not load settings file: {OpenFileDialog.SafeFileName}", ex);
                    }
                });
                RaiseCanExecuteChanged();

                await m_Task;
            }

            OnTaskFinished();
            PublishApplicationEvent<LoadEvent, Stop>();
        }

        public async void Save()
        {
            PublishApplicationEvent<SaveEvent, Start>();
            OnTaskStarting();

            m_ApplicationCommands.SaveCommandState = CommandStateE.Running;

            if (SaveFileDialog.ShowDialog() == true)
            {
                m_Task = Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // Clearing first keeps one entry per group; without it, each save would
                        // append the groups again.
                        SettingsList.Clear();
                        BuildSettingsList(true);

                        Logger.Progress($"Saving file", ProgressStep);
                        VFXml2Serializer.Instance.SaveStandaloneFile((VFObject)SettingsList, SaveFileDialog.FileName);
                        Logger.Progress($"Settings file: {SaveFileDialog.SafeFileName} saved successfully", ProgressStep);
                    }
                    catch (Exception ex)
                    {
                        Log.Critical($"Could not save settings file: {SaveFileDialog.SafeFileName}", ex);
                    }
                });
                RaiseCanExecuteChanged();

                await m_Task;
            }

            OnTaskFinished();
            PublishApplicationEvent<SaveEvent, Stop>();
        }

        /// <summary>
        /// Cancels the Apply token first, then lets other subscribers react through
        /// AbortRequestedEvent. The source is non-null here because the command is enabled only
        /// after OnApplyTaskStarting has created it.
        /// </summary>
        private void Abort()
        {
            PublishApplicationEvent<AbortEvent, Start>();

            m_ApplicationCommands.AbortCommandState = CommandStateE.Running;

            m_CancellationTokenSource.Cancel();

            // Any exception from abort subscribers is logged and not rethrown, so the Stop event
            // below is still published.
            try
            {
                EventAggregator.GetEvent<AbortRequestedEvent>().Publish();
            }
            catch (Exception ex)
            {
                Log.Critical("Abort request failed.", ex);
            }

            PublishApplicationEvent<AbortEvent, Stop>();
        }
        #endregion Public Events

        #region Private Events

        /// <summary>
        /// The two type arguments select the event, for example &lt;ApplyEvent, Start&gt; publishes
        /// ApplicationEvent&lt;ApplyEvent, Start&gt;.
        /// </summary>
        private void PublishApplicationEvent<T1, T2>() where T1 : IApplicationEvent where T2 : IApplicationState
        {
            EventAggregator.GetEvent<ApplicationEvent<T1, T2>>().Publish();
        }

        /// <summary>
        /// A fresh source for each Apply means an earlier cancellation cannot cancel this run.
        /// Abort becomes Ready only for this operation.
        /// </summary>
        private void OnApplyTaskStarting()
        {
            m_CanAbort = true;
            m_CancellationTokenSource = new CancellationTokenSource();

            OnTaskStarting();
            m_ApplicationCommands.ApplyCommandState = CommandStateE.Running;
            m_ApplicationCommands.AbortCommandState = CommandStateE.Ready;
        }

        /// <summary>
        /// Resets progress to the group count and refreshes command states before the new task is
        /// stored.
        /// </summary>
        private void OnTaskStarting()
        {
            Logger.ResetProgress(_propertiesList.Count);
            RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Returns every operation to Ready and Abort to NotReady, whichever operation finished.
        /// </summary>
        private void OnTaskFinished()
        {
            m_CanAbort = false;

            m_ApplicationCommands.ApplyCommandState = CommandStateE.Ready;
            m_ApplicationCommands.LoadCommandState = CommandStateE.Ready;
            m_ApplicationCommands.SaveCommandState = CommandStateE.Ready;
            m_ApplicationCommands.ResetCommandState = CommandStateE.Ready;
            m_ApplicationCommands.AbortCommandState = CommandStateE.NotReady;

            RaiseCanExecuteChanged();

            // Uses null-conditional because Reset, Load or Save may finish before any Apply has
            // created a cancellation source; a cancelled source is dropped once reported, so a
            // later task does not report an earlier aborted apply.
            if (m_CancellationTokenSource?.IsCancellationRequested == true)
            {
                Logger.Warning("Aborted by user!");
                m_CancellationTokenSource = null;
            }

            // Progress is completed after any abort warning is logged.
            Logger.CompleteProgress();
        }

        /// <summary>
        /// Prism DelegateCommand does not requery by itself, so all eight commands are refreshed
        /// together whenever m_Task or m_CanAbort changes.
        /// </summary>
        private void RaiseCanExecuteChanged()
        {
            LoadCommand.RaiseCanExecuteChanged();
            ResetCommand.RaiseCanExecuteChanged();
            ApplyCommand.RaiseCanExecuteChanged();
            SaveCommand.RaiseCanExecuteChanged();
            AbortCommand.RaiseCanExecuteChanged();
            SaveLayoutCommand.RaiseCanExecuteChanged();
            LoadLayoutCommand.RaiseCanExecuteChanged();
            ResetLayoutCommand.RaiseCanExecuteChanged();
        }
        #endregion Private Events

        #region Private Methods

        /// <summary>
        /// True with no task yet, or when the last one is RanToCompletion, Canceled or Faulted. Any
        /// other status, such as WaitingToRun or Running, blocks every gated command.
        /// </summary>
        private bool CanExecuteTask()
        {
            return m_Task == null || m_Task?.Status == TaskStatus.RanToCompletion || m_Task?.Status == TaskStatus.Canceled || m_Task?.Status == TaskStatus.Faulted;
        }

        private bool CanAbortTask()
        {
            return m_CanAbort;
        }

        /// <summary>
        /// Appends each group's SettingsList in list order without clearing, so the caller must
        /// clear first. With reportsProgress, it reports one step per group plus one for the
        /// standard-specific settings.
        /// </summary>
        private void BuildSettingsList(bool reportsProgress)
        {
            foreach (var prop in _propertiesList)
            {
                if (reportsProgress)
                {
                    Logger.Progress($"Saving {prop.Name}", ProgressStep);
                }

                SettingsList.Add(prop.SettingsList);
            }

            if (reportsProgress)
            {
                Logger.Progress($"{ProgramInformation.Standard} specific settings", ProgressStep);
            }
        }
        #endregion Private Methods
    }
}
