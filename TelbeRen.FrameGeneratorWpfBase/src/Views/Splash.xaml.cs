using System.Windows;

namespace TelbeRen.FrameGeneratorWpfBase.Views
{
    /// <summary>
    /// Splash screen showing the texts of SplashViewModel while the application starts.
    /// </summary>
    public partial class Splash : Window
    {
        public Splash()
        {
            InitializeComponent();
        }
    }
}
