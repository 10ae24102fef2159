/*
 * Chooses where AvalonDock puts a new document, while anchorables keep the default placement
 * because their hooks return false. A document whose target is not inside a floating window goes
 * into a LayoutDocumentPane picked here, and true tells AvalonDock it is placed. Otherwise, false
 * leaves placement to AvalonDock.
 */
using System.Linq;

using Xceed.Wpf.AvalonDock.Layout;

namespace TelbeRen.FrameGeneratorWpfBase.Avalon.UpdateStrategies
{
    public class LayoutUpdater : ILayoutUpdateStrategy
    {
        public bool BeforeInsertAnchorable(LayoutRoot layout, LayoutAnchorable anchorableToShow, ILayoutContainer destinationContainer)
        {

            return false;
        }

        public void AfterInsertAnchorable(LayoutRoot layout, LayoutAnchorable anchorableShown)
        {
        }

        public bool BeforeInsertDocument(LayoutRoot layout, LayoutDocument anchorableToShow, ILayoutContainer destinationContainer)
        {
            var floatingWindow = destinationContainer?.FindParent<LayoutFloatingWindow>();

            if (floatingWindow == null)
            {
                var panes = layout.Descendents().OfType<LayoutDocumentPane>();
                var firstPane = panes.FirstOrDefault();
                var lastPane = panes.LastOrDefault();

                // With no document pane at all, false hands the insert back to AvalonDock.
                if (firstPane != null)
                {
                    LayoutDocumentPane dockingPane = firstPane;
                    var docViewModel = anchorableToShow.Content as TelbeRen.FrameGeneratorWpfBase.General.TabDocumentViewModelBase;
                    if (docViewModel!=null)
                    {
                        // Non-standard tabs go to the last pane and standard tabs to the first;
                        // with one pane, both are the same pane.
                        if (!docViewModel.IsStandardTab)
                        {
                            if (lastPane != null)
                                dockingPane = lastPane;
                        }
                    }
                    else
                    {
                        // Other content fills the first pane only while it is empty. For example,
                        // with pane A holding two documents and pane B after it, the new document
                        // goes to B.
                        if(dockingPane.ChildrenCount > 0)
                            dockingPane = lastPane;
                    }
                    dockingPane.Children.Add(anchorableToShow);
                    return true;
                }
            }

            return false;
        }

        public void AfterInsertDocument(LayoutRoot layout, LayoutDocument anchorableShown)
        {
        }
    }
}
