/*
 * Mirrors new entries from the shared logger into an observable list, adding each one through the
 * synchronization context captured at construction and selecting the newest entry. Commands open
 * the log file or clear only the displayed entries.
 */
using TelbeRen.DormeDor.Base.Services;
using TelbeRen.DormeDor.Logging;
using Prism.Commands;
using Prism.Mvvm;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;

namespace TelbeRen.FrameGeneratorWpfBase.ViewModels
{
    public class LogViewModel : BindableBase
    {
        #region Fields

        private readonly ILoggerProgressBar _logger;

        private ObservableCollection<VFLogEntry> m_DisplayedLogs;
        /// <summary>
        /// Captured in the constructor, so the view model must be built on the UI thread; otherwise
        /// Current may be null and every Send call fails.
        /// </summary>
        private SynchronizationContext uiContext;

        #endregion Fields

        #region Properties
        public ObservableCollection<VFLogEntry> DisplayedLogs
        {
            get { return m_DisplayedLogs; }
            set { SetProperty(ref m_DisplayedLogs, value); }
        }

        private VFLogEntry m_SelectedLog;
        public VFLogEntry SelectedLog
        {
            get { return m_SelectedLog; }
            set { SetProperty(ref m_SelectedLog, value); }
        }
        #endregion Properties

        #region .ctor
        public LogViewModel(ILoggerProgressBar logger)
        {
            _logger = logger;
            DisplayedLogs = new ObservableCollection<VFLogEntry>();
            uiContext = SynchronizationContext.Current;
            VFLogger.Instance.NewLogEntryInsert += Logger_NewLogEntryInsert;
        }
        #endregion .ctor

        #region Events

        /// <summary>
        /// Send blocks the logging thread until the entry is added on the UI context. SelectedLog
        /// is then set from the logging thread.
        /// </summary>
        private void Logger_NewLogEntryInsert(object sender, VFLogEntryEventArgs e)
        {
            uiContext.Send(x => DisplayedLogs.Add(e.LogEntry), null);
            SelectedLog = e.LogEntry;
        }

        #endregion Events

        #region Commands

        private DelegateCommand m_ShowLogFileCommand;
        /// <summary>
        /// Show the log file
        /// </summary>
        public DelegateCommand ShowLogFileCommand
        {
            get
            {
                // Created on first access and then reused.
                return m_ShowLogFileCommand ?? (m_ShowLogFileCommand = new DelegateCommand(ExecuteShowLogFileCommand));
            }
        }

        private void ExecuteShowLogFileCommand()
        {
            try
            {
                VFLogger.Instance.ShowLog();
            }
            catch (Exception exp)
            {
                // A failure to open the log is logged as critical and also shown to the user.
                VFLogger.Instance.Critical(exp);
                UserInteraction.ShowMessage(exp.Message, "Log file Open Error");
            }
        }

        private DelegateCommand m_ClearLogCommand;
        /// <summary>
        /// Clear the displayed log entries
        /// </summary>
        public DelegateCommand ClearLogCommand
        {
            get
            {
                return m_ClearLogCommand ?? (m_ClearLogCommand = new DelegateCommand(ExecuteClearLogCommand));
            }
        }

        private void ExecuteClearLogCommand()
        {
            // Clears only the displayed collection; the logger's own entries and the log file are
            // untouched.
            uiContext.Send(x => DisplayedLogs.Clear(), null);
        }

        #endregion Commands
    }
}
