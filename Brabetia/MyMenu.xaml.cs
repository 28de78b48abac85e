/*
 * Provides the side menu hosted in the bottom blade: each button builds a new blade with an Id,
 * header, minimum width and a fresh content control, and opens it from the menu's own blade. The
 * four invoice buttons reuse the InvoiceList Id and content type and differ only in the invoice
 * type set on Entity and HelpEntity. On load the menu finds its host blade and calls
 * RefreshButtons, which enables or disables the feature buttons from CheckLicense. That check
 * validates either a license file or a thirty-day trial whose start time is kept in the current
 * user's registry.
 */
using Brabetia.Business.License;
using Brabetia.Controls.Config;
using Brabetia.Controls.Partner;
using Brabetia.Controls.Product;
using Brabetia.Controls.Racun;
using Brabetia.Controls.Help;
using Brabetia.UI.Core;
using Brabetia.UI.Data;
using Brabetia.Business.Core;
using Brabetia.Business.Core.Enums;
using Brabetia.UI.Contracts;
using Microsoft.Win32;
using System;
using System.Configuration;
using System.IO;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using ToastNotifications.Messages;
using static Brabetia.Business.Core.Resources;
using static Brabetia.UI.Core.BladeEnums;

namespace Brabetia
{
    public partial class MyMenu : BaseUserControl
    {
        IUi UiApp;
        MainWindow _mainWindow;

        /// <summary>
        /// Set in OnLoaded; every button handler passes it to ShowBlade as the blade the new one
        /// opens from, so the handlers rely on the load having run first.
        /// </summary>
        Blade _currentBlade;
        public MyMenu()
        {
            InitializeComponent();
            _mainWindow = Application.Current.Properties["MainWindow"] as MainWindow;
            UiApp = Application.Current.Properties["UiApp"] as IUi;

        }
        /// <summary>
        /// Passed to LicenseHandler.GenerateUID in CheckLicense, so the machine UID it yields
        /// depends on this value.
        /// </summary>
        public string AppName { get; set; }
        
        private void btnPartners_Click(object sender, RoutedEventArgs e)
        {
            var blade = new Blade();
            blade.Id = BladeNames.PartnerList.ToString();
            blade.Header = "Partneri";
            blade.MinWidth = 535;
            PartnerList partnerLists = new PartnerList();
            blade.Content = partnerLists;
            Blades.ShowBlade(blade, _currentBlade, true);
        }

        /// <summary>
        /// Input, output, pre-invoice and advance invoice buttons all reuse the same Id and
        /// InvoiceList content; the Entity and HelpEntity values are what differ between them.
        /// </summary>
        private void btnInvoiceInput_Click(object sender, RoutedEventArgs e)
        {
            var blade = new Blade();
            blade.Id = InvoiceName.InvoiceList.ToString();
            blade.Header = "Ulazni računi";
            blade.MinWidth = 500;
            blade.Entity = InvoiceType_F.UlazniRacun;
            blade.HelpEntity = InvoiceType_F.UlazniRacun.ToString();

            InvoiceList invoiceList = new InvoiceList();
            blade.Content = invoiceList;
            Blades.ShowBlade(blade, _currentBlade, true);
        }

        private void btnInvoiceOutput_Click(object sender, RoutedEventArgs e)
        {
            var blade = new Blade();
            blade.Id = InvoiceName.InvoiceList.ToString();
            blade.Header = "Izlazni računi";
            blade.MinWidth = 500;
            blade.Entity = InvoiceType_F.Racun;
            blade.HelpEntity = InvoiceType_F.Racun.ToString(); 

            InvoiceList invoiceList = new InvoiceList();
            blade.Content = invoiceList;
            Blades.ShowBlade(blade, _currentBlade, true);
        }

        private void btnSettings_Click(object sender, RoutedEventArgs e)
        {
            var blade = new Blade();
            blade.Id = SettingsName.SettingsList.ToString();
            blade.Header = "Podešavanja";
            blade.MinWidth = 90;
            Settings setting = new Settings();
            blade.Content = setting;
            Blades.ShowBlade(blade, _currentBlade, true);

        }

        private void btnProizvodi_Click(object sender, RoutedEventArgs e)
        {
            var blade = new Blade();
            blade.Id = ProductName.ProductList.ToString();
            blade.Header = "Artikli";
            blade.MinWidth = 530;
            ProductList productList = new ProductList();
            blade.Content = productList;
            Blades.ShowBlade(blade, _currentBlade, true);

        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The ZipButtonEnable app setting must be present and read as true or false in any
            // letter case; a missing key or any other text throws here, before the host blade is
            // found and the buttons are refreshed.
            if (bool.Parse(ConfigurationManager.AppSettings["ZipButtonEnable"].ToString()))
            {
                btnZip.Visibility = Visibility.Visible;
            }
            else
            {
                btnZip.Visibility = Visibility.Collapsed;
            }
            // Finds the blade with the Bottom Id that MainWindow opened for this menu.
            _currentBlade = CurrentBlade(BladeNames.Bottom.ToString());
            RefreshButtons();
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {

            var blade = new Blade();
            blade.Id = HelpName.HelpList.ToString();
            blade.Header = "Pomoć";
            blade.MinWidth = 80;
            Help help = new Help();
            blade.Content = help;
            Blades.ShowBlade(blade, _currentBlade, true);
        }

        private void btnZip_Click(object sender, RoutedEventArgs e)
        {
            var blade = new Blade();
            blade.Id = InvoiceName.ZipInvoiceList.ToString();
            blade.Header = "Preuzeti računi";
            blade.MinWidth = 580;
            ZipInvoice zip = new ZipInvoice();
            blade.Content = zip;
            Blades.ShowBlade(blade, _currentBlade, true);
        }

        private void btnPreInvoice_OnClick(object sender, RoutedEventArgs e)
        {
            var blade = new Blade();
            blade.Id = InvoiceName.InvoiceList.ToString();
            blade.Header = "Predračuni";
            blade.MinWidth = 500;
            blade.Entity = InvoiceType_F.Preracun;
            blade.HelpEntity = InvoiceType_F.Preracun.ToString();

            InvoiceList invoiceList = new InvoiceList();
            blade.Content = invoiceList;
            Blades.ShowBlade(blade, _currentBlade, true);

        }

        private void btnSef_Click(object sender, RoutedEventArgs e)
        {
            var blade = new Blade();
            blade.Id = InvoiceName.PreuzeteFakture.ToString();
            blade.Header = "Preuzimanje faktura";
            blade.MinWidth = 740;
            // Shares the input-invoice help key but sets no Entity, unlike the invoice list
            // buttons.
            blade.HelpEntity = InvoiceType_F.UlazniRacun.ToString();

            ApiInvoiceList apiInvoiceList = new ApiInvoiceList();
            blade.Content = apiInvoiceList;
            Blades.ShowBlade(blade, _currentBlade, true);
        }

        private void btnAvansniRacuni_Click(object sender, RoutedEventArgs e)
        {
            var blade = new Blade();
            blade.Id = InvoiceName.InvoiceList.ToString();
            blade.Header = "Avasni računi";
            blade.MinWidth = 500;
            blade.Entity = InvoiceType_F.AvansniRacun;
            blade.HelpEntity = InvoiceType_F.AvansniRacun.ToString();

            InvoiceList invoiceList = new InvoiceList();
            blade.Content = invoiceList;
            Blades.ShowBlade(blade, _currentBlade, true);
        }

        private void btnZip_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {

        }

        /// <summary>
        /// Toggles only the seven feature buttons as one group; Settings, Help and the ZIP button
        /// are left as they are, so configuration and help stay reachable without a license. Each
        /// call reruns CheckLicense and may show its warning again or, on a first trial run, write
        /// the trial start.
        /// </summary>
        public void RefreshButtons()
        {
            if (CheckLicense() == false)
            {
                btnInvoiceInput.IsEnabled = false;
                btnInvoiceOutput.IsEnabled = false;
                btnPartners.IsEnabled = false;
                btnProizvodi.IsEnabled = false;
                btnPreInvoice.IsEnabled = false;
                btnSef.IsEnabled = false;
                btnAvansniRacuni.IsEnabled = false;
            }
            else
            {
                btnInvoiceInput.IsEnabled = true;
                btnInvoiceOutput.IsEnabled = true;
                btnPartners.IsEnabled = true;
                btnProizvodi.IsEnabled = true;
                btnPreInvoice.IsEnabled = true;
                btnSef.IsEnabled = true;
                btnAvansniRacuni.IsEnabled = true;
            }
        }
  

        /// <summary>
        /// Returns whether the feature buttons may be used. With a license file present the license
        /// object is checked; without one the trial path runs, which starts the trial on the first
        /// call and afterwards checks the stored start time.
        /// </summary>
        private bool CheckLicense()
        {
            
            bool ret = false;
            if (File.Exists(LicenseFile))
            {
                BrabetiaLicenseCode lic = _app.License.GenerateBrabetiaLicense();
                // A null license yields false without any warning.
                if (lic != null)
                {
                   
                    string machineUID = LicenseHandler.GenerateUID(AppName);
                    // Licenses created on or after this fixed cutoff must also match the active
                    // firm's PIB; older ones are checked only for expiry and machine UID.
                    if(lic.CreateDate >= new DateTime(2022,7,5))
                    {
                        var firmdet = _app.Settings.GetFirmDetails();
                        // An expired license and a UID that differs from this machine's show the
                        // same expiry warning.
                        if (lic.ExpireDate > DateTime.Now && lic.UId == machineUID)
                        {
                            if(firmdet.PIB == lic.PartnerPib)
                            {
                                return true;
                            }
                            else
                            {
                                notifier.ShowWarning("Koristite licencu za firmu sa PIB-om " + lic.PartnerPib + " a aktivna firma u Brabetiau je sa PIB-om " + firmdet.PIB);
                                return false;
                            }                          
                        }
                        else
                        {
                            notifier.ShowWarning("Licenca je istekla.");
                            return false;
                        }
                    }
                    else
                    {
                        if (lic.ExpireDate > DateTime.Now && lic.UId == machineUID)
                        {
                            return true;
                        }
                        else
                        {
                            notifier.ShowWarning("Licenca je istekla.");
                            return false;
                        }
                    }  
                }
                else
                    return false;
            }
            else
            {
                // The Screen setting marks that a trial has been started; while it is empty the
                // current time becomes the trial start.
                string regString = _app.Settings.GetSettingValue("Screen");
                if (string.IsNullOrEmpty(regString))
                {
                    DateTime timenow = DateTime.Now;

                    // The start is stored as DateTime ticks in decimal text together with a hashed
                    // copy, so the later read can compare the two before using the time.
                    string days = timenow.Ticks.ToString();
                    string hdays = days.GetHashedTime();
                    using (RegistryKey hkey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Brabetia"))
                    {
                        hkey.SetValue("Screen", days);
                        hkey.SetValue("ScreenH", hdays);
                        hkey.Close();
                    }

                    // Written after the registry values, so later calls take the else branch and
                    // read the start time back.
                    _app.Settings.AddToSettings("Screen", "True");
                    notifier.ShowWarning("Trial verzija ističe za 30 dana.");
                    ret = true;
                }
                else
                {
                    string retString = string.Empty;
                    string hashString = string.Empty;
                    // OpenSubKey returns null when the key is absent, which leaves both strings
                    // empty.
                    using (RegistryKey hkey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Brabetia"))
                    {
                        if (hkey != null)
                        {

                            retString = hkey.GetValue("Screen").ToString();
                            hashString = hkey.GetValue("ScreenH").ToString();
                            hkey.Close();
                        }
                    }
                    // The stored ticks are used only when their hash equals the stored hash;
                    // otherwise the method falls through to return false with no warning.
                    if (retString.GetHashedTime() == hashString)
                    {
                        // The trial start is written only in the first-run branch, so elapsed time
                        // is always counted from that first call.
                        DateTime lastDate = new DateTime(long.Parse(retString));
                        var timenowString = DateTime.Now;
                        var timespan = timenowString - lastDate;
                        // Expiry needs more than 30 days: exactly 30 days elapsed is not greater,
                        // so it still returns true with the generic trial warning.
                        if (timespan > TimeSpan.FromDays(30))
                        {
                            notifier.ShowWarning("Trial verzija je istekla.");
                            return false;
                        }
                        else
                        {
                            // Days is the whole number of elapsed days, e.g. 23 days and 20 hours
                            // gives 23 and shows the seven-day warning; days without a case, such
                            // as 5, show the generic trial message.
                            switch (timespan.Days)
                            {
                                case 0:
                                    notifier.ShowWarning("Trial verzija ističe za 30 dana.");
                                    break;
                                case 16:
                                    notifier.ShowWarning("Trial verzija ističe za 14 dana.");
                                    break;
                                case 23:
                                    notifier.ShowWarning("Trial verzija ističe za 7 dana.");
                                    break;
                                case 27:
                                    notifier.ShowWarning("Trial verzija ističe za 3 dana.");
                                    break;
                                case 29:
                                    notifier.ShowWarning("Trial verzija ističe za 24 sata.");
                                    break;
                                default:
                                    notifier.ShowWarning("Trial verzija.");
                                    break;
                            }
                            return true;
                        }

                    }
                    // Reached only when the hash check fails.
                    ret = false;

                }
            }
            return ret;
        }



    }
}
