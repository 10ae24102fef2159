namespace TelbeRen.FrameGeneratorWpfBase.ViewModels.Connections
{
    using TelbeRen.DormeDor.Logging;

    using Prism.Mvvm;

    /// <summary>
    /// This is the viewmodel of the InstrumentView.
    /// It holds the view model of the instrument connection setup that is shown in its ContentControl.
    /// </summary>
    public class InstrumentConnectionViewModel : BindableBase
    {
        #region Constructor
        /// <summary>
        /// This is the shell of an InstrumentWindow.
        /// This window contains all other Windows of the different instrument connection setups.
        /// </summary>
        public InstrumentConnectionViewModel(IConnectionViewModel connectionViewModel)
        {
            ConnectionViewModel = connectionViewModel;
        }
        #endregion Constructor

        public IConnectionViewModel ConnectionViewModel
        {
            get => connectionViewModel;
            set => SetProperty(ref connectionViewModel, value);
        }
        private IConnectionViewModel connectionViewModel;
    }
}
