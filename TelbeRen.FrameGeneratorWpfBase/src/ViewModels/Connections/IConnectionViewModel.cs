namespace TelbeRen.FrameGeneratorWpfBase.ViewModels.Connections
{
    /// <summary>
    /// Marker of a connection setup view model, the one an InstrumentConnectionViewModel shows.
    /// </summary>
    public interface IConnectionViewModel
    {
    }
}
