/*
 * Saves and loads the docking layout for a parent that supplies the app-data folder and a shared
 * IsBusy flag. Saving publishes a SaveLayoutEventArgs on the synchronous event so subscribers fill
 * in the XML, keeps it in current_layout and writes it to a file. Loading reads a file on a
 * background task and publishes its text through LoadLayoutEvent on the UI dispatcher, where
 * subscribers apply it. Files live at DirAppData/<name>.LayoutConfig, with Current for the
 * automatic copy and Default as the fallback. LoadLayoutCommand takes a DockingManager and
 * SaveLayoutCommand an XML string, matching what the attached commands in
 * AvalonDockLayoutSerializer pass.
 */
using TelbeRen.FrameGeneratorWpfBase.Avalon.Events;
using TelbeRen.FrameGeneratorWpfBase.Avalon.Interfaces;
using Prism.Commands;
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Xceed.Wpf.AvalonDock;


namespace TelbeRen.FrameGeneratorWpfBase.Avalon
{
    public class AvalonDockLayoutViewModel
    {

        /// <summary>
        /// The parent must be set, since every file path and the IsBusy flag used below come from
        /// it.
        /// </summary>
        public AvalonDockLayoutViewModel(ILayoutViewModelParent parent) : this()
        {
            mParent = parent;
        }

        protected AvalonDockLayoutViewModel()
        {
            current_layout = null;
        }

        #region file menu actions

        /// <summary>
        /// The save event is published first so current_layout holds the layout at this moment; if
        /// no subscriber fills it, nothing is written. With the extension constant, the filter
        /// reads Layout Files (*.LayoutConfig)|*.LayoutConfig plus an all-files entry.
        /// </summary>
        public void SaveLayout()
        {
            using (System.Windows.Forms.SaveFileDialog dialog = new() { Filter = "Layout Files (*." + LayoutConfigExtension + ")|*." + LayoutConfigExtension + "|All Files (*.*)|*.*" })
            {
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    this.SaveWorkspaceLayout_Executed();
                    this.SaveDockingManagerLayout(current_layout, dialog.FileName);
                }
            }
        }

        public void LoadLayout()
        {
            using (System.Windows.Forms.OpenFileDialog dialog = new() { Filter = "Layout Files (*." + LayoutConfigExtension + ")|*." + LayoutConfigExtension + "|All Files (*.*)|*.*" })
            {
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Load(dialog.FileName);
                }
            }
        }

        /// <summary>
        /// Looks for DirAppData/Default.LayoutConfig; if it is missing, the layout is left as it is
        /// and IsBusy is not touched.
        /// </summary>
        public void ResetLayout()
        {
            string dirpath_defaultFile = (Path.Combine(mParent.DirAppData, LayoutDefaultFileName) + '.' + LayoutConfigExtension);
            if (File.Exists(dirpath_defaultFile))
                Load(dirpath_defaultFile);
        }

        #endregion

        #region commands
        public ICommand SaveWorkspaceLayoutToStringCommand
        {
            get
            {
                if (mSaveWorkspaceLayoutToStringCommand == null)
                {
                    mSaveWorkspaceLayoutToStringCommand = new DelegateCommand(SaveWorkspaceLayout_Executed,
                        () => !mParent.IsBusy);

                    // The getter builds the command once. The RequerySuggested hook re-raises
                    // CanExecuteChanged so the IsBusy check is re-evaluated whenever WPF requeries
                    // commands.
                    CommandManager.RequerySuggested += (s, e) => mSaveWorkspaceLayoutToStringCommand.RaiseCanExecuteChanged();
                }

                return mSaveWorkspaceLayoutToStringCommand;
            }
        }

        public ICommand LoadWorkspaceLayoutFromStringCommand
        {
            get
            {
                if (mLoadWorkspaceLayoutFromStringCommand == null)
                {
                    // Besides not being busy, this needs a layout already held in memory from an
                    // earlier save.
                    mLoadWorkspaceLayoutFromStringCommand = new DelegateCommand(LoadWorkspaceLayout_Executed,
                        () => !mParent.IsBusy && !String.IsNullOrEmpty(current_layout));

                    CommandManager.RequerySuggested += (s, e) => mLoadWorkspaceLayoutFromStringCommand.RaiseCanExecuteChanged();
                }

                return mLoadWorkspaceLayoutFromStringCommand;
            }
        }

        /// <summary>
        /// The DockingManager argument is not used; the layout comes from Current, or from Default
        /// when Current is missing.
        /// </summary>
        public DelegateCommand<DockingManager> LoadLayoutCommand
        {
            get
            {
                if (mLoadLayoutCommand == null)
                {
                    mLoadLayoutCommand = new DelegateCommand<DockingManager>((DockingManager dockingManager) =>
                    {
                        // Load only starts the file read, so the finally block can run while the
                        // read is still going on; PublishTaskResults clears IsBusy again when the
                        // read ends. Any exception raised while starting is swallowed here.
                        try
                        {
                            this.LoadDockingManagerLayout();
                        }
                        catch
                        {
                        }
                        finally
                        {

                            mParent.IsBusy = false;
                            AlreadyLoaded = true;
                        }
                    });
                }

                return mLoadLayoutCommand;
            }
        }

        public DelegateCommand<string> SaveLayoutCommand
        {
            get
            {
                if (mSaveLayoutCommand == null)
                {
                    mSaveLayoutCommand = new DelegateCommand<string>((string xmlLayout) =>
                    {
                      
                        // Receives the XML from the Unloaded handler and writes it to
                        // DirAppData/Current.LayoutConfig; an empty string writes nothing.
                        this.SaveDockingManagerLayout(xmlLayout);
                    }
                    );

                }
                return mSaveLayoutCommand;
            }

        }

        #endregion

        #region functionality


        /// <summary>
        /// Turns true once the load command has run, whether or not a file existed or the load
        /// worked.
        /// </summary>
        public bool AlreadyLoaded { get; private set; } = false;

        #region save layout

        /// <summary>
        /// SynchronousEvent runs every subscriber on this thread before Publish returns, so
        /// args.XmlLayout is already filled when read here; it stays null if no subscriber sets it.
        /// </summary>
        private void SaveWorkspaceLayout_Executed()
        {
            SaveLayoutEventArgs args = new SaveLayoutEventArgs();
            SynchronousEvent<SaveLayoutEventArgs>.Instance.Publish(args);
            current_layout = args.XmlLayout;
        }

        #endregion

        #region load layout

        /// <summary>
        /// Re-applies the layout kept by the last save; before any save it does nothing.
        /// </summary>
        private void LoadWorkspaceLayout_Executed()
        {
            if (!string.IsNullOrEmpty(current_layout))
                LoadLayoutEvent.Instance.Publish(current_layout);
        }

        /// <summary>
        /// Current.LayoutConfig wins; without it ResetLayout tries Default, and with neither,
        /// nothing is loaded.
        /// </summary>
        private void LoadDockingManagerLayout()
        {
            try
            {
                string layoutFileName = (Path.Combine(mParent.DirAppData, LayoutCurrentFileName) + '.' + LayoutConfigExtension);
                if (File.Exists(layoutFileName))
                {
                    Load(layoutFileName);
                }
                else
                {
                    ResetLayout();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void Load(string layoutFileName)
        {
            // IsBusy is raised before the check and lowered on the early return, so a missing file
            // leaves it false.
            mParent.IsBusy = true;
            if (!File.Exists(layoutFileName))
            {
                mParent.IsBusy = false;
                return;
            }

            // The read runs on a thread-pool task, and ContinueWith runs PublishTaskResults
            // whether the read succeeded or threw.
            Task.Factory.StartNew(stateObj => ReadXML(layoutFileName), null)
                .ContinueWith(ant => PublishTaskResults(ant));
        }

        /// <summary>
        /// Returns the whole file as one string; any read error propagates out and faults the task.
        /// </summary>
        private static string ReadXML(string layoutFileName)
        {

            string xmlLayout = string.Empty;
            try
            {
                using (StreamReader reader = new StreamReader(layoutFileName))
                {
                    xmlLayout = reader.ReadToEnd();
                }

            }
            catch (OperationCanceledException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return xmlLayout;
        }

        private void PublishTaskResults(Task<string> ant)
        {
            try
            {
                // The result is read here, so a failed read reaches the catch below; the publish is
                // marshalled to the UI thread, where subscribers can touch WPF objects.
                string xmlLayout = ant.Result;
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    LoadLayoutEvent.Instance.Publish(xmlLayout);
                }));
            }
            catch (AggregateException ex)
            {
                // A failed read surfaces as an AggregateException from ant.Result; it is wrapped
                // and rethrown, which faults the continuation task.
                throw new Exception("One or more errors have occured during load layout processing.", ex);
            }
            finally
            {
                // IsBusy drops on the worker thread, possibly before the dispatched publish has
                // run.
                mParent.IsBusy = false;
            }

        }

        #endregion

        #region save docking manager layout
        private void SaveDockingManagerLayout(string xmlLayout)
        {
            string xmlfilename = (Path.Combine(mParent.DirAppData, LayoutCurrentFileName) + '.' + LayoutConfigExtension);
            this.SaveDockingManagerLayout(xmlLayout, xmlfilename);
        }

        /// <summary>
        /// Both the text and the path must be non-empty; an existing file is overwritten.
        /// </summary>
        private void SaveDockingManagerLayout(string xmlLayout, string fileName)
        {
            if (!String.IsNullOrEmpty(xmlLayout) && !String.IsNullOrEmpty(fileName))
                File.WriteAllText(fileName, xmlLayout);
        }

        #endregion
        #endregion

        public const string LayoutCurrentFileName = "Current";
        public const string LayoutDefaultFileName = "Default";
        public const string LayoutConfigExtension = "LayoutConfig";

        DelegateCommand? mLoadWorkspaceLayoutFromStringCommand;
        DelegateCommand? mSaveWorkspaceLayoutToStringCommand;

        DelegateCommand<DockingManager>? mLoadLayoutCommand;
        DelegateCommand<string>? mSaveLayoutCommand;

        /// <summary>
        /// Last layout gathered by a save; null until the first one.
        /// </summary>
        string? current_layout;

        private readonly ILayoutViewModelParent mParent;
    }
}
