using Prism.Commands;
using System.ComponentModel;

namespace TelbeRen.FrameGeneratorWpfBase
{
    /// <summary>
    /// Bindable sequencer state; property change notification lets a view follow StateText.
    /// </summary>
    public interface ISequencerControl : INotifyPropertyChanged
    {
        /// <summary>
        /// Text to describe the overall state of the sequencer including subordinate sequencers.
        /// </summary>
        string StateText { get; set; }

        /// <summary>
        /// Restarts execution.
        /// </summary>
        DelegateCommand RestartCommand { get; }

        /// <summary>
        /// Break execution at next breakpoint.
        /// </summary>
        DelegateCommand BreakCommand { get; }
    }
}
