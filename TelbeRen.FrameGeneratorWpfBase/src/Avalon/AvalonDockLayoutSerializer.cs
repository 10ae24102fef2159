/*
 * Two attached ICommand properties tie layout persistence to an element's lifetime. A
 * LoadLayoutCommand runs on the element's Loaded event, with the element as its parameter. A
 * SaveLayoutCommand runs on Unloaded, with the DockingManager's layout serialized to an XML
 * string. Each change callback unhooks its handler and re-hooks it only when the new value is a
 * command, so setting the property again leaves one subscription and clearing it leaves none. The
 * handlers read the property when the event fires, so the command used is the latest one set.
 */
using System.IO;
using System.Windows;
using System.Windows.Input;

using Xceed.Wpf.AvalonDock;
using Xceed.Wpf.AvalonDock.Layout.Serialization;


namespace TelbeRen.FrameGeneratorWpfBase.Avalon
{
    public static class AvalonDockLayoutSerializer
    {
        static readonly DependencyProperty LoadLayoutCommandProperty = DependencyProperty.RegisterAttached(
            "LoadLayoutCommand", typeof(ICommand), typeof(AvalonDockLayoutSerializer), new PropertyMetadata(null, OnLoadLayoutCommandChanged));
        static readonly DependencyProperty SaveLayoutCommandProperty = DependencyProperty.RegisterAttached(
            "SaveLayoutCommand", typeof(ICommand), typeof(AvalonDockLayoutSerializer), new PropertyMetadata(null, OnSaveLayoutCommandChanged));

        public static ICommand GetLoadLayoutCommand(DependencyObject obj)
        {
            return (ICommand)obj.GetValue(LoadLayoutCommandProperty);
        }

        public static void SetLoadLayoutCommand(DependencyObject obj, ICommand value)
        {
            obj.SetValue(LoadLayoutCommandProperty, value);
        }

        /// <summary>
        /// Only FrameworkElements get the hook; on other objects the value is stored but nothing
        /// ever runs.
        /// </summary>
        private static void OnLoadLayoutCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            FrameworkElement? element = d as FrameworkElement;
            if (element != null)
            {
                element.Loaded -= OnFrameworkElement_Loaded;

                if (e.NewValue is ICommand)
                    element.Loaded += OnFrameworkElement_Loaded;
            }
        }

        private static void OnFrameworkElement_Loaded(object sender, RoutedEventArgs e)
        {
            FrameworkElement? element = sender as FrameworkElement;
            if (element != null)
            {
                ICommand? command = GetLoadLayoutCommand(element);
                command?.Execute(element);
            }
        }

        #region Save layout
        public static ICommand GetSaveLayoutCommand(DependencyObject obj)
        {
            return (ICommand)obj.GetValue(SaveLayoutCommandProperty);
        }

        public static void SetSaveLayoutCommand(DependencyObject obj, ICommand value)
        {
            obj.SetValue(SaveLayoutCommandProperty, value);
        }

        private static void OnSaveLayoutCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            FrameworkElement? element = d as FrameworkElement;
            if (element != null)
            {
                element.Unloaded -= OnFrameworkElement_Saved;

                if (e.NewValue is ICommand)
                    element.Unloaded += OnFrameworkElement_Saved;
            }
        }

        /// <summary>
        /// Only a DockingManager is serialized; any other element carrying the property is ignored
        /// on unload.
        /// </summary>
        private static void OnFrameworkElement_Saved(object sender, RoutedEventArgs e)
        {
            DockingManager? manager = sender as DockingManager;
            if (manager != null)
            {
                ICommand? command = GetSaveLayoutCommand(manager);
                if (command == null)
                    return;

                string? xmlLayout = string.Empty;
                using (StringWriter writer = new StringWriter())
                {
                    // XmlLayoutSerializer writes the whole layout tree as XML into the writer,
                    // which is then taken as one string.
                    new XmlLayoutSerializer(manager).Serialize(writer);
                    xmlLayout = writer.ToString();
                }
                // Unlike the load command, this one receives the XML text, not the element.
                command?.Execute(xmlLayout);
            }
        }

        #endregion      
    }
}
