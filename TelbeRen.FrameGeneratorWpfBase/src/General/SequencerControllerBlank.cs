/*
 * Placeholder sequencer control whose Restart and Break commands call virtual methods that do
 * nothing here. Each command's CanExecute follows a bool property through ObservesCanExecute, so
 * setting IsSequenceRunning or IsOnLoopStop re-evaluates the matching command.
 */
using Prism.Commands;
using Prism.Mvvm;

namespace TelbeRen.FrameGeneratorWpfBase.General
{
	public class SequencerControllerBlank : BindableBase, ISequencerControl
	{
		#region Fields
		/// <summary>
		/// Both flags start true, so both commands are enabled from construction until a flag is
		/// cleared.
		/// </summary>
		private bool m_IsSequenceRunning = true;
		private bool m_IsOnLoopStop = true;
		private string m_StateText = "temp";
		#endregion

		#region Constructors
		public SequencerControllerBlank()
		{
			RestartCommand = new DelegateCommand(RestartSequence).ObservesCanExecute(() => IsSequenceRunning);
			BreakCommand = new DelegateCommand(TriggerManualBreak).ObservesCanExecute(() => IsOnLoopStop);
		}
		#endregion

		#region Properties
		public bool IsSequenceRunning
		{
			get { return m_IsSequenceRunning; }
			set { SetProperty(ref m_IsSequenceRunning, value, nameof(IsSequenceRunning)); }
		}
		public bool IsOnLoopStop
		{
			get { return m_IsOnLoopStop; }
			set { SetProperty(ref m_IsOnLoopStop, value, nameof(IsOnLoopStop)); }
		}
		public string StateText
		{
			get { return m_StateText; }
			set { SetProperty(ref m_StateText, value, nameof(StateText)); }
		}
		public DelegateCommand RestartCommand { get; }
		public DelegateCommand BreakCommand { get; }
		#endregion

		#region Methods
		public virtual void RestartSequence()
		{
		}

		public virtual void TriggerManualBreak()
		{
		}
		#endregion
	}
}
