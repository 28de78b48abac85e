// Stand-in for ToastNotifications (not served here): a notifier that shows each message in a small window at the
// top right corner of its parent window for the configured time, with no more than the configured count at once.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using ToastNotifications.Core;

namespace ToastNotifications
{
    public class Notifier
    {
        readonly NotifierConfiguration _configuration = new NotifierConfiguration();
        readonly List<Window> _shown = new List<Window>();

        public Notifier(Action<NotifierConfiguration> configureAction)
        {
            configureAction(_configuration);
        }

        /// <summary>
        /// Takes plain text and a background colour in this stub, while the library's Notify takes
        /// a function that creates the notification; the Show extensions below give each kind one
        /// fixed colour.
        /// </summary>
        public void Notify(string message, Color background)
        {
            _configuration.Dispatcher.Invoke(() =>
            {
                var lifetime = _configuration.LifetimeSupervisor;
                if (_shown.Count >= lifetime.MaximumNotificationCount.Count) _shown[0].Close();
                var toast = new Window
                {
                    WindowStyle = WindowStyle.None, ResizeMode = ResizeMode.NoResize, ShowInTaskbar = false, ShowActivated = false, Topmost = true,
                    SizeToContent = SizeToContent.WidthAndHeight, Background = new SolidColorBrush(background),
                    Content = new TextBlock { Text = message, Foreground = Brushes.White, Margin = new Thickness(12), MaxWidth = 320, TextWrapping = TextWrapping.Wrap }
                };
                toast.Closed += (sender, e) => _shown.Remove(toast);
                _shown.Add(toast);
                toast.Show();
                _configuration.PositionProvider.Place(toast, _shown.Count - 1);
                new DispatcherTimer(lifetime.NotificationLifetime, DispatcherPriority.Normal, (sender, e) => { ((DispatcherTimer)sender).Stop(); toast.Close(); }, _configuration.Dispatcher);
            });
        }
    }
}

namespace ToastNotifications.Core
{
    public class NotifierConfiguration
    {
        public Position.WindowPositionProvider PositionProvider { get; set; }
        public Lifetime.TimeAndCountBasedLifetimeSupervisor LifetimeSupervisor { get; set; }
        public Dispatcher Dispatcher { get; set; }
    }
}

namespace ToastNotifications.Position
{
    public enum Corner { TopRight }

    public class WindowPositionProvider
    {
        readonly Window _parentWindow;
        readonly double _offsetX, _offsetY;

        /// <summary>
        /// The corner argument is ignored in this stub, and Place always stacks toasts at the top
        /// right, while the library's provider places them by the corner it is given.
        /// </summary>
        public WindowPositionProvider(Window parentWindow, Corner corner, double offsetX, double offsetY)
        {
            _parentWindow = parentWindow;
            _offsetX = offsetX;
            _offsetY = offsetY;
        }

        public void Place(Window toast, int index)
        {
            toast.Left = _parentWindow.Left + _parentWindow.ActualWidth - toast.ActualWidth - _offsetX;
            toast.Top = _parentWindow.Top + _offsetY + index * (toast.ActualHeight + 4);
        }
    }
}

namespace ToastNotifications.Lifetime
{
    public class MaximumNotificationCount
    {
        public int Count { get; private set; }

        public static MaximumNotificationCount FromCount(int count) => new MaximumNotificationCount { Count = count };
    }

    public class TimeAndCountBasedLifetimeSupervisor
    {
        public TimeAndCountBasedLifetimeSupervisor(TimeSpan notificationLifetime, MaximumNotificationCount maximumNotificationCount)
        {
            NotificationLifetime = notificationLifetime;
            MaximumNotificationCount = maximumNotificationCount;
        }

        public TimeSpan NotificationLifetime { get; }
        public MaximumNotificationCount MaximumNotificationCount { get; }
    }
}

namespace ToastNotifications.Messages
{
    public static class NotifierExtensions
    {
        public static void ShowInformation(this Notifier notifier, string message) => notifier.Notify(message, Colors.SteelBlue);
        public static void ShowSuccess(this Notifier notifier, string message) => notifier.Notify(message, Colors.SeaGreen);
        public static void ShowWarning(this Notifier notifier, string message) => notifier.Notify(message, Colors.DarkOrange);
        public static void ShowError(this Notifier notifier, string message) => notifier.Notify(message, Colors.Firebrick);
    }
}
