/*
 * Host the layout view model relies on: a busy flag, the app-data folder for layout files, and
 * content lookup by ID.
 */
using Xceed.Wpf.AvalonDock.Layout.Serialization;

namespace TelbeRen.FrameGeneratorWpfBase.Avalon.Interfaces
{
    public interface ILayoutViewModelParent
    {
        bool IsBusy { get; set; }
        string DirAppData { get; }      

        void ReloadContentOnStartUp(LayoutSerializationCallbackEventArgs args);
        ILayoutDataContext ContentViewModelFromID(string content_id);
    }
}
