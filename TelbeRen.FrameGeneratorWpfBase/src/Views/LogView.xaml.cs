using System.Windows.Controls;

namespace TelbeRen.FrameGeneratorWpfBase.Views
{
    /// <summary>
    /// Log panel showing the entries of LogViewModel, with its show-log-file and clear commands.
    /// </summary>
    public partial class LogView : UserControl
    {
        public LogView()
        {
            InitializeComponent();
        }
    }
}
