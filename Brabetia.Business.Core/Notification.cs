/*
 * Shows short toast messages at the top right of the WPF application's main window, gated by the
 * appSetting "ShowInfo". The notifier is built when the first message is shown, not in the
 * constructor, so an Application with a main window must exist by then.
 */
using ToastNotifications;
using ToastNotifications.Lifetime;
using ToastNotifications.Messages;
using ToastNotifications.Position;
using System;
using System.Configuration;
using System.Windows;
using ToastNotifications.Core;

namespace Brabetia.Business.Core
{
    public class Notification
    {
        public Notification()
        {

        }
        private bool DoShowInfo
        {
            get
            {
                // Read on every call. A missing key gives false through Convert.ToBoolean, while a
                // non-boolean value throws FormatException.
                return Convert.ToBoolean(ConfigurationManager.AppSettings["ShowInfo"]);
            }
        }

        private Notifier _notifier;
        private Notifier Notifier
        {
            get
            {
                if(_notifier == null)
                {
                    _notifier = new Notifier(cfg =>
                    {
                        cfg.PositionProvider = new WindowPositionProvider(
                            parentWindow: Application.Current.MainWindow,
                            corner: Corner.TopRight,
                            offsetX: 10,
                            offsetY: 50);

                        // Each toast disappears after two seconds, and at most five are shown at
                        // once.
                        cfg.LifetimeSupervisor = new TimeAndCountBasedLifetimeSupervisor(
                            notificationLifetime: TimeSpan.FromSeconds(2), 
                            maximumNotificationCount: MaximumNotificationCount.FromCount(5));

                        // Messages are shown through the application dispatcher.
                        cfg.Dispatcher = Application.Current.Dispatcher;
                    });
                }
                return _notifier;
            }
        }
        public void ShowInformation(string message)
        {
            if (DoShowInfo)
            {
                Notifier.ShowInformation(message);
            }
        }
    }
}
