/*
 * License is the licence screen. It shows this machine's UID and a promo code box, and it uses the
 * licence details from _app.License as the view model, so their string properties become bound
 * fields. Its toolbar has Request and Validate in place of Save. Request sends the UID, promo code
 * and firm details to the licence server. Validate checks the bound licence code with the server;
 * if the code is accepted and a local licence can be built from it, the code is stored in the
 * licence file and in settings. Both actions show the toolbar spinner while they await and report
 * the outcome as a toast.
 */
using Brabetia.Business.Core;
using Brabetia.Business.License;
using Brabetia.Business.ViewModel;
using Brabetia.UI.Core;
using System;
using System.Configuration;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using ToastNotifications.Messages;

namespace Brabetia.Controls.Config
{
    /// <summary>
    /// Licenca: UID racunara, zahtev za licencu i provera licence preko LicenseManager-a (hostovi iz App.config)
    /// </summary>
    public class License : SettingsScreen
    {
        /// <summary>
        /// The UID is computed once per screen instance and reused for display, request and
        /// validation.
        /// </summary>
        readonly string _uid = LicenseHandler.GenerateUID(null);
        TextBox _txtPromoCode;
        /// <summary>
        /// The connection values are read from App.config appSettings when the screen is
        /// constructed; a missing key leaves that property null.
        /// </summary>
        ILicenseManager _licenseManager = new LicenseManager
        {
            IdentityHost = ConfigurationManager.AppSettings["IdentityHost"],
            ApiHost = ConfigurationManager.AppSettings["ApiHost"],
            ClientId = ConfigurationManager.AppSettings["LicenseClientId"],
            ClientSecret = ConfigurationManager.AppSettings["LicenseClientSecret"],
            Scopes = ConfigurationManager.AppSettings["LicenseScopes"]
        };

        public License() : base(BladeEnums.SettingsName.License)
        {
        }

        protected override object LoadViewModel() => _app.License.GetLicenceDetails();

        protected override void LoadFields()
        {
            AddField("UID računara", _uid).IsReadOnly = true;
            _txtPromoCode = AddField("Promo kod", null);
        }

        /// <summary>
        /// This replaces the base setup entirely, so this screen has no Save button and its bound
        /// fields are never saved by the default Save.
        /// </summary>
        protected override void ToolbarSetup()
        {
            AddToolbarButton("Request", "Zatraži licencu", ResourcesUI.SendIcon, OnRequestButtonClick);
            AddToolbarButton("Validate", "Proveri licencu", ResourcesUI.Key, OnValidateButtonClick);
        }

        private async void OnRequestButtonClick(object sender, RoutedEventArgs e)
        {
            ToolbarCommands.StartSpin();
            try
            {
                var result = await _licenseManager.LicenseRequest(_uid, _txtPromoCode.Text, _app.Settings.GetFirmDetails());
                // Success is decided only by a status field equal to the string "200". Any other
                // reply gives a warning, showing the server's Description when one is present.
                if (result["status"]?.ToString() == "200")
                {
                    notifier.ShowSuccess("Zahtev za licencu je poslat!");
                }
                else
                {
                    notifier.ShowWarning(result["Description"]?.ToString() ?? "Zahtev za licencu nije prihvaćen!");
                }
            }
            catch (Exception ex)
            {
                notifier.ShowError(ex.GetBaseException().Message);
            }
            // The catch handles every exception, so both the success and the failure paths reach
            // StopSpin.
            ToolbarCommands.StopSpin();
        }

        private async void OnValidateButtonClick(object sender, RoutedEventArgs e)
        {
            // The code is read from the bound view model before the await, so it reflects any edit
            // the user made in its field. The cast needs LoadViewModel to have returned a
            // LicenceViewModel.
            string licenseCode = ((LicenceViewModel)_viewModel).LicenseCode;
            ToolbarCommands.StartSpin();
            try
            {
                var result = await _licenseManager.LicenseValidate(_uid, licenseCode, _app.Settings.GetFirmDetails().PIB);
                // All three conditions must hold: the reply is non-empty, it has no Description
                // (the text the warning below shows), and a licence can be generated locally from
                // the code. Because of short-circuiting, that local generation runs only when the
                // first two pass.
                if (result.HasValues && result["Description"] == null && _app.License.GenerateBrabetiaLicense(licenseCode) != null)
                {
                    // The file is written before the setting. If the setting update throws, the
                    // file has already changed and the error toast is shown.
                    File.WriteAllText(Business.Core.Resources.LicenseFile, licenseCode);
                    _app.Settings.UpdateSettingsValue("LicenseCode", licenseCode);
                    notifier.ShowSuccess("Licenca je potvrđena!");
                }
                else
                {
                    notifier.ShowWarning(result["Description"]?.ToString() ?? "Licenca nije potvrđena!");
                }
            }
            catch (Exception ex)
            {
                notifier.ShowError(ex.GetBaseException().Message);
            }
            ToolbarCommands.StopSpin();
        }
    }
}
