/*
 * A UserControl base that hands its subclasses the shared application object, window manager and
 * blade list, all read from the WPF application properties, plus a toast notifier and a
 * notification object. The blade list and notification are fetched or built on first access and
 * cached in fields. CurrentBlade searches that same cached list.
 */
using Brabetia.Business.Contracts;
using MixModes.Synergy.VisualFramework.Windows;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ToastNotifications;
using ToastNotifications.Lifetime;
using ToastNotifications.Position;

namespace Brabetia.UI.Core
{
    public class BaseUserControl : UserControl
    {
        Blades _blades;
        protected IApp _app;
        protected WindowsManager _manager;
        public Notifier notifier;
        Business.Core.Notification _notification;

        public BaseUserControl()
        {
            _app = Application.Current.Properties["App"] as IApp;
            _manager = Application.Current.Properties["WindowsManager"] as WindowsManager;
            // notifier has no initializer, so each new control builds its own notifier here.
            if (notifier == null)
            {
                CreateNotification();
            }
        }

        /// <summary>
        /// Vraca listu svih blejdova u aplikaciji
        /// </summary>
        public Blades Blades
        {
            get
            {
                // A null lookup result is not cached, so the next read tries the lookup again.
                if (_blades == null)
                {
                    _blades = Application.Current.Properties[@"Blades"] as Blades;
                }
                return _blades;
            }
        }

        /// <summary>
        /// Vrsi se provera dali je trazeni blejd naezen u listi blejdova
        /// </summary>
        /// <param name="bladeName"></param>
        /// <returns>Vraca nademen blade, u suportnom vraca null</returns>
        public Blade CurrentBlade(string bladeName)
        {
            // The Id comparison is ordinal and case-sensitive, e.g. "partnerlist" does not match
            // "PartnerList".
            return Blades.FirstOrDefault(a => a.Id == bladeName);
        }

        public void CreateNotification()
        {
            notifier = new Notifier(cfg =>
            {
                // Toasts anchor to the main window's top-right corner, offset 10 horizontally and
                // 50 vertically.
                cfg.PositionProvider = new WindowPositionProvider(
                    parentWindow: Application.Current.MainWindow,
                    corner: ToastNotifications.Position.Corner.TopRight,
                    offsetX: 10,
                    offsetY: 50);

                // Each toast lives 4 seconds, and at most 8 are shown at once.
                cfg.LifetimeSupervisor = new TimeAndCountBasedLifetimeSupervisor(
                    notificationLifetime: TimeSpan.FromSeconds(4),
                    maximumNotificationCount: MaximumNotificationCount.FromCount(8));

                cfg.Dispatcher = Application.Current.Dispatcher;
            });
        }

        public Business.Core.Notification Notification
        {
            get
            {
                if (_notification == null)
                {
                    _notification = new Business.Core.Notification();
                }
                return _notification;
            }
        }
    }
}
