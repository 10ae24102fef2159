/*
 * Lets a Prism region target an AvalonDock LayoutDocumentPane: views added to or removed from the
 * region are added to or removed from the pane's children. Every item is cast to LayoutDocument in
 * the loops, so views must be that type. Other collection actions, such as Reset or Replace,
 * change nothing in the pane.
 */
using Prism.Regions;
using System.Collections.Specialized;
using Xceed.Wpf.AvalonDock.Layout;

namespace TelbeRen.FrameGeneratorWpfBase.Avalon.RegionAdapters
{
    public class LayoutDocumentPaneRegionAdapter : RegionAdapterBase<LayoutDocumentPane>
    {

        public LayoutDocumentPaneRegionAdapter(IRegionBehaviorFactory regionBehaviorFactory)
            : base(regionBehaviorFactory)
        {
        }

        protected override void Adapt(IRegion region, LayoutDocumentPane regionTarget)
        {
            region.Views.CollectionChanged += (s, e) =>
            {
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        foreach (LayoutDocument item in e.NewItems)
                        {
                            regionTarget.Children.Add(item);
                        }
                        break;
                    case NotifyCollectionChangedAction.Remove:
                        foreach (LayoutDocument item in e.OldItems)
                        {
                            regionTarget.Children.Remove(item);
                        }
                        break;
                }
            };
        }

        /// <summary>
        /// A plain Region lets any number of views be active at once.
        /// </summary>
        protected override IRegion CreateRegion()
        {
            return new Region();
        }
    }
}
