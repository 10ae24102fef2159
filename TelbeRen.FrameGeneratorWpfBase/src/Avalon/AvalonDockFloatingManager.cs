/*
 * Makes a DockingManager's floating windows stand on their own. While attached, every
 * LayoutChanged or LayoutUpdated event clears the Owner of each floating window and shows it in
 * the taskbar. Every IsEnabledChanged copies the manager's IsEnabled onto those windows.
 * AddDeattachingProperty hooks the handlers and RemoveDeattachingProperty unhooks them. The static
 * dictionary keeps the one lambda hooked per manager, so exactly that delegate can be removed
 * later.
 */
using TelbeRen.FrameGeneratorWpfBase.Avalon.Interfaces;
using TelbeRen.FrameGeneratorWpfBase.General;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Xceed.Wpf.AvalonDock;
using Xceed.Wpf.AvalonDock.Controls;
using Xceed.Wpf.AvalonDock.Layout;
using Xceed.Wpf.AvalonDock.Layout.Serialization;

#nullable enable


namespace TelbeRen.FrameGeneratorWpfBase.Avalon
{
    public static class AvalonDockFloatingManager
    {

        /// <summary>
        /// Maps each attached manager to the exact delegate it was given; a manager stays
        /// referenced here until RemoveDeattachingProperty runs for it.
        /// </summary>
        static readonly Dictionary<DockingManager, EventHandler> StoredDM = new Dictionary<DockingManager, EventHandler>();
         
        public static void RemoveDeattachingProperty(this DockingManager dockingManager)
        {

            if (StoredDM.ContainsKey(dockingManager))
            {
                EventHandler eventHandler = StoredDM[dockingManager];
                dockingManager.LayoutChanged -= eventHandler;
                dockingManager.LayoutUpdated -= eventHandler;
                dockingManager.IsEnabledChanged -= DockingManager_IsEnabledChanged;
                StoredDM.Remove(dockingManager);
            }
        }

        public static void AddDeattachingProperty(this DockingManager dockingManager)
        {

            // Removing first keeps a second call from stacking a second set of handlers, and from
            // making the dictionary Add throw on a duplicate key.
            dockingManager.RemoveDeattachingProperty();

            dockingManager.IsEnabledChanged += DockingManager_IsEnabledChanged;

            EventHandler eventHandler = (obj, ev) => { FloatIndependently(dockingManager); };
            dockingManager.LayoutChanged += eventHandler;
            dockingManager.LayoutUpdated += eventHandler;

            StoredDM.Add(dockingManager, eventHandler);

        }

        #region private method

        private static void DockingManager_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            DockingManager? manager = sender as DockingManager;
            if (manager != null)
                manager.FloatingWindows.ToList().ForEach(floatingWindow => floatingWindow.IsEnabled = manager.IsEnabled);
        }

        static private void FloatIndependently(object sender)
        {
            DockingManager? manager = sender as DockingManager;
            if (manager != null)
                manager.FloatingWindows.ToList().ForEach(floatingWindow =>
                {
                    // Without an owner, WPF no longer minimizes the window together with the main
                    // window or keeps it displayed above it.
                    floatingWindow.Owner = null;
                    floatingWindow.ShowInTaskbar = true;
                });
        }
        #endregion
    }
}
