using System.Windows;
using TelbeRen.DormeDor.Base;

namespace TelbeRen.FrameGeneratorWpfBase.Views
{
    /// <summary>
    /// About dialog showing the program name and version; its OK button closes it.
    /// </summary>
    public partial class AboutView : Window
    {
        public AboutView()
        {
            InitializeComponent();
            DataContext = new { ProgramInformation.Name, ProgramInformation.Version };
        }
    }
}
