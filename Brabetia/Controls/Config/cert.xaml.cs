/*
 * Lists the current user's personal X.509 certificates in a grid and stores the serial number of
 * the chosen one under the "DefaultCert" setting. OnLoaded resolves the blade, builds the toolbar,
 * reads any existing setting and fills the grid. The Save button and a double-click on a row run
 * the same sequence: require a selection, add or update the setting, show a notification and close
 * the blade.
 */
using Brabetia.Business.ViewModel;
using Brabetia.UI.Core;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Input;
using ToastNotifications.Messages;

namespace Brabetia.Controls.Config
{
    /// <summary>
    /// Interaction logic for Cert.xaml
    /// </summary>
    public partial class Cert : BaseUserControl
    {
        /// <summary>
        /// Resolved in InitBlade; ToolbarSetup adds its button here and a successful save removes
        /// this blade as a pinned window.
        /// </summary>
        private Blade _currentBlade;
        /// <summary>
        /// Set from the "DefaultCert" setting at load; only whether it is null matters, choosing
        /// between adding the setting and updating it.
        /// </summary>
        private string _currentCertSerial;

        public Cert()
        {
            InitializeComponent();
        }

        private void InitBlade()
        {
            // Must run before ToolbarSetup, which adds to this blade's ToolbarCommands.
            _currentBlade = CurrentBlade(BladeEnums.SettingsName.Cert.ToString());
            this.ToolbarSetup();
        }

        /// <summary>
        /// True only when a grid row is selected.
        /// </summary>
        private bool Check()
        {
            bool isOk = true;

            if (dgCert.SelectedValue == null)
                isOk = false;

            return isOk;
        }

        private void ToolbarSetup()
        {
            var btnSave = new ToolbarButton { Name = "Save", Title = "Sačuvaj", Icon = ResourcesUI.SaveIcon };
            btnSave.Click += this.OnSaveButtonClick;
            _currentBlade.ToolbarCommands.Add(btnSave);

            // Runs after the Save button is added, so that button is part of the created set.
            ToolbarCommands.CreateButtons(_currentBlade.Id);
        }

        private void OnSaveButtonClick(object sender, RoutedEventArgs e)
        {
            ToolbarCommands.StartSpin();

            CertViewModel viewModel = new CertViewModel();
            // A null selection casts to null without error; viewModel is only read inside the
            // Check branch.
            viewModel = (CertViewModel)dgCert.SelectedValue;

            if (Check())
            {
                // Null means no "DefaultCert" setting existed when the control loaded, so the key
                // is created; otherwise the stored value is replaced.
                if (_currentCertSerial == null)
                {
                    _app.Settings.AddToSettings("DefaultCert", viewModel.SerialNumber);

                    notifier.ShowSuccess("Uspešno ste sačuvali izmene!");
                }
                else
                {
                    _app.Settings.UpdateSettingsValue("DefaultCert", viewModel.SerialNumber);

                    notifier.ShowSuccess("Uspešno ste sačuvali izmene!");
                }

                ToolbarCommands.StopSpin();

                // Only a successful save closes the blade; with no selection it stays open.
                _manager.RemovePinnedWindow(_currentBlade);
            }
            else
            {
                notifier.ShowWarning("Morate izabrati jedan od sertifikata!");
                // The spinner is stopped on both branches so it never keeps running after a
                // warning.
                ToolbarCommands.StopSpin();
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            InitBlade();
            var defaultCert = _app.Settings.GetSettingValue("DefaultCert");

            if (defaultCert != null)
            {
                _currentCertSerial = defaultCert;
            }

            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            // Opens only a store that already exists rather than creating one.
            store.Open(OpenFlags.OpenExistingOnly);

            // Each certificate becomes one row holding its issuer and subject distinguished names,
            // serial number and NotAfter expiry as ValidTo.
            List<CertViewModel> certList = store.Certificates.OfType<X509Certificate2>().ToList().Select(a => new CertViewModel()
            {
                IssuerName = a.IssuerName.Name,
                SerialNumber = a.SerialNumber,
                SubjectName = a.SubjectName.Name,
                ValidTo = a.NotAfter

            }).ToList();

            dgCert.ItemsSource = certList;
        }

        /// <summary>
        /// Same steps as OnSaveButtonClick, so double-clicking a row saves it as the default
        /// without using the toolbar.
        /// </summary>
        private void dgCert_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ToolbarCommands.StartSpin();

            CertViewModel viewModel = new CertViewModel();
            viewModel = (CertViewModel)dgCert.SelectedValue;

            if (Check())
            {
                if (_currentCertSerial == null)
                {
                    _app.Settings.AddToSettings("DefaultCert", viewModel.SerialNumber);

                    notifier.ShowSuccess("Uspešno ste sačuvali izmene!");
                }
                else
                {
                    _app.Settings.UpdateSettingsValue("DefaultCert", viewModel.SerialNumber);

                    notifier.ShowSuccess("Uspešno ste sačuvali izmene!");
                }

                ToolbarCommands.StopSpin();

                _manager.RemovePinnedWindow(_currentBlade);
            }
            else
            {
                notifier.ShowWarning("Morate izabrati jedan od sertifikata!");
                ToolbarCommands.StopSpin();
            }
        }
    }
}
