using System.Windows.Controls;

namespace TelbeRen.FrameGeneratorWpfBase.Views
{
    /// <summary>
    /// Message strips of MessageBoxesViewModel (the IMessageStripAggregator singleton): each
    /// strip's text and its commands as buttons, shown while a strip blocks an action.
    /// </summary>
    public partial class MessageBoxesView : UserControl
    {
        public MessageBoxesView()
        {
            InitializeComponent();
        }
    }
}
