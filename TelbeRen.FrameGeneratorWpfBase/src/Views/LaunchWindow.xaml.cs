using System.Windows;

namespace TelbeRen.FrameGeneratorWpfBase.Views
{
    /// <summary>
    /// The shell: switches the dynamic launch region between the connection view and the debug
    /// tool view, and shows the message strips, the progress bar and the log panel. Its view model
    /// is LaunchWindowViewModel.
    /// </summary>
    public partial class LaunchWindow : Window
    {
        public LaunchWindow()
        {
            InitializeComponent();
        }
    }
}
