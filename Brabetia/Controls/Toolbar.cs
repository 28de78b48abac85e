/*
 * Toolbar is a toolbar panel: an indeterminate progress bar docked right, hidden until StartSpin,
 * and a row of buttons. CreateButtons fills that row from the ToolbarCommands of the blade with
 * the given id, found in the Blades object kept in the application properties.
 */
using Brabetia.UI.Core;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Brabetia.Controls
{
    /// <summary>
    /// Traka sa dugmadima (ToolbarCommands) blejda i indikatorom rada
    /// </summary>
    public class Toolbar : DockPanel
    {
        public StackPanel tbBtnGrid = new StackPanel { Orientation = Orientation.Horizontal };
        readonly ProgressBar _spin = new ProgressBar { IsIndeterminate = true, Width = 60, Height = 6, Margin = new Thickness(5), Visibility = Visibility.Collapsed };

        public Toolbar()
        {
            SetDock(_spin, Dock.Right);
            Children.Add(_spin);
            Children.Add(tbBtnGrid);
        }

        public void CreateButtons(string bladeId)
        {
            var blade = (Application.Current.Properties["Blades"] as Blades).FirstOrDefault(a => a.Id == bladeId);
            // The row is cleared first, so repeated calls replace the buttons instead of
            // appending.
            tbBtnGrid.Children.Clear();
            foreach (var button in blade.ToolbarCommands)
            {
                button.Margin = new Thickness(2);
                // Each button's content is rebuilt as a 20-pixel icon beside its title, using the
                // Icon and Title set by whoever added it to the blade.
                button.Content = new StackPanel { Orientation = Orientation.Horizontal, Children = { new Image { Source = button.Icon, Height = 20 }, new TextBlock { Text = button.Title, Margin = new Thickness(4, 0, 2, 0), VerticalAlignment = VerticalAlignment.Center } } };
                tbBtnGrid.Children.Add(button);
            }
        }

        public void StartSpin()
        {
            _spin.Visibility = Visibility.Visible;
        }

        public void StopSpin()
        {
            _spin.Visibility = Visibility.Collapsed;
        }
    }
}
