/*
 * Supplies the splash screen text. The constructor fills the product labels and version from
 * ProgramInformation, and two aggregator events can then replace the status message and the title.
 */
using Prism.Events;

using TelbeRen.FrameGeneratorWpfBase.General;
using TelbeRen.DormeDor.Base;
using TelbeRen.WpfUtilities.Events;

namespace TelbeRen.FrameGeneratorWpfBase.ViewModels
{
    public class SplashViewModel : FrameGeneratorViewModelBase
    {
        #region Fields

        private string m_SplashMessage;
        private string m_Title;
        private string m_MainTitle;
        private string m_ProductPartnerLabel;
        private string m_Version;

        #endregion Fields

        #region Properties

        public string SplashMessage
        {
            get => m_SplashMessage;
            set => SetProperty(ref m_SplashMessage, value);
        }

        public string Title
        {
            get => m_Title;
            set => SetProperty(ref m_Title, value);
        }

        public string MainTitle
        {
            get => m_MainTitle;
            set => SetProperty(ref m_MainTitle, value);
        }

        public string ProductPartnerLabel
        {
            get => m_ProductPartnerLabel;
            set => SetProperty(ref m_ProductPartnerLabel, value);
        }

        public string Version
        {
            get => m_Version;
            set => SetProperty(ref m_Version, value);
        }
        #endregion Properties

        #region Ctor

        public SplashViewModel(IEventAggregator ea)
        {
            // No thread option is given, so the handlers run on the publishing thread; they only
            // assign the bound properties.
            ea.GetEvent<UpdateSplashMessageEvent>().Subscribe(UpdateSplashMessage);
            ea.GetEvent<UpdateSplashTitle>().Subscribe(UpdateTitle);
            SplashMessage = "Initializing Frame Generator";
            // Missing partner labels and long standard labels fall back to empty strings.
            // MainTitle and Version have no fallback, so a null value just leaves the interpolated
            // part empty.
            ProductPartnerLabel = ProgramInformation.PartnerProgramLabel ?? "";
            MainTitle = $" {ProgramInformation.ProgramLabel} Software Platform";
            Version = $"Version {ProgramInformation.Version}";
            Title = ProgramInformation.StandardLabelLong ?? "";
        }

        #endregion Ctor

        #region Methods
        private void UpdateTitle(string title)
        {
            Title = title;
        }

        private void UpdateSplashMessage(string message)
        {
            SplashMessage = message;
        }

        #endregion Methods
    }
}
