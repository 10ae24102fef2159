using System.IO;
using System.Windows.Controls;
using TelbeRen.FrameGeneratorWpfBase.Avalon.Events;
using TelbeRen.FrameGeneratorWpfBase.Avalon.Interfaces;
using Xceed.Wpf.AvalonDock.Layout.Serialization;

namespace TelbeRen.FrameGeneratorWpfBase.Views
{
    /// <summary>
    /// The debug tool: application and layout commands, the standard's main view region and the
    /// tools docked as documents. Its view model is DebugToolMainViewModel. It answers the layout
    /// view model's save request with the docking manager's layout XML and applies the XML that a
    /// layout load publishes.
    /// </summary>
    public partial class DebugToolMainView : UserControl
    {
        public DebugToolMainView()
        {
            InitializeComponent();

            // Both events hold their subscribers weakly; the view is kept alive by its region.
            SynchronousEvent<SaveLayoutEventArgs>.Instance.Subscribe(OnSaveLayout);
            LoadLayoutEvent.Instance.Subscribe(OnLoadLayout);
        }

        private void OnSaveLayout(SaveLayoutEventArgs args)
        {
            using (StringWriter writer = new StringWriter())
            {
                new XmlLayoutSerializer(dockManager).Serialize(writer);
                args.XmlLayout = writer.ToString();
            }
        }

        private void OnLoadLayout(string xmlLayout)
        {
            ILayoutViewModelParent parent = (ILayoutViewModelParent)DataContext;
            XmlLayoutSerializer serializer = new XmlLayoutSerializer(dockManager);
            serializer.LayoutSerializationCallback += (sender, args) => parent.ReloadContentOnStartUp(args);

            using (StringReader reader = new StringReader(xmlLayout))
            {
                serializer.Deserialize(reader);
            }
        }
    }
}
