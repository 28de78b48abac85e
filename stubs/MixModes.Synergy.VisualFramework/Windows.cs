// Stand-in for MixModes.Synergy.VisualFramework (not served here): the window, the blade host and the blade pane Brabetia calls.
// Their look (DockPane template with its close button) is in the program's App.xaml.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MixModes.Synergy.VisualFramework.Windows
{
    public class CustomWindow : Window
    {
    }

    public class DockPane : HeaderedContentControl
    {
        public static readonly RoutedEvent CloseEvent = EventManager.RegisterRoutedEvent("Close", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DockPane));
        public static readonly RoutedCommand CloseCommand = new RoutedCommand("Close", typeof(DockPane));

        public DockPane()
        {
            SetResourceReference(StyleProperty, typeof(DockPane));
            CommandBindings.Add(new CommandBinding(CloseCommand, (sender, e) => RaiseEvent(new RoutedEventArgs(CloseEvent, this))));
        }

        public event RoutedEventHandler Close
        {
            add { AddHandler(CloseEvent, value); }
            remove { RemoveHandler(CloseEvent, value); }
        }
    }

    /// <summary>Lays the pinned panes side by side in the order they are added; a closed pane is taken out.</summary>
    public class WindowsManager : DockPanel
    {
        public WindowsManager()
        {
            LastChildFill = false;
            AddHandler(DockPane.CloseEvent, new RoutedEventHandler((sender, e) => RemovePinnedWindow((DockPane)e.OriginalSource)));
        }

        public void AddPinnedWindow(DockPane pane, Dock dock)
        {
            SetDock(pane, dock);
            Children.Add(pane);
        }

        public void RemovePinnedWindow(DockPane pane)
        {
            Children.Remove(pane);
        }

        public void RemovePinnedWindow(List<DockPane> panes)
        {
            panes.ForEach(RemovePinnedWindow);
        }
    }
}
