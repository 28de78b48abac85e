/*
 * Builds the main window as the composition root: it creates the business app, the blade container
 * and the UI app, and publishes each in Application.Current.Properties so other controls can fetch
 * them by key. It then titles the window from the firm details, opens the menu blade once loaded,
 * and copies the database file to a configured backup folder when the window closes.
 */
using Brabetia.Business.Contracts;
using Brabetia.Business.Core;
using Brabetia.Business.Core.ViewModel;
using Brabetia.Business.Repo;
using Brabetia.Controls.Racun;
using Brabetia.UI.Core;
using Brabetia.UI.Data;
using Brabetia.UI.Contracts;
using MixModes.Synergy.VisualFramework.Windows;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using static Brabetia.Business.Core.Resources;
using System;
using System.IO;
using Brabetia.Business.License;
using Newtonsoft.Json.Linq;
using Brabetia.Controls.Help;
using Brabetia.Data.SqlLite;
using Brabetia.Data.Entity;

namespace Brabetia
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : CustomWindow
    {
        IApp _app;
        UI.Core.Blades blades;

        public MainWindow()
        {
            InitializeComponent();
        
            // Properties.Add throws if a key is already present, so these shared objects can be
            // registered only once per process.
            IApp app = new Business.Repo.App();
            Application.Current.Properties.Add("App", app);
            app.Setup.AppStart();

            Application.Current.Properties.Add("WindowsManager", WindowsManager);
          
            blades = new UI.Core.Blades();
            Application.Current.Properties.Add("Blades", blades);
            IUi ui = new UiApp();
            Application.Current.Properties.Add("UiApp", ui);
            ui.Interface.Setup();

            Closing += OnMainWindowClose;
            _app = Application.Current.Properties["App"] as IApp;

            FirmViewModel firmDet = _app.Settings.GetFirmDetails(); 
            string assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            string windowTitle = firmDet.Name + " - Brabetia v" + assemblyVersion;
            this.Title = windowTitle;

        }
    
        private void InitBlade()
        {
            var blade = new Blade();
            // The Id must be the Bottom name because MyMenu looks up its own host blade by that
            // name on load and opens every other blade from it.
            blade.Id = BladeEnums.BladeNames.Bottom.ToString();
            blade.MinWidth = 90;
            blade.Header = "Meni";
            MyMenu menu = new MyMenu();
            blade.Content = menu;
            blades.ShowBlade(blade);

        }


        private void OnLoaded(object sender, RoutedEventArgs e)
        {
         
            InitBlade();

           
       
        }

        private void WindowsManager_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Keeps the scroll viewer at its right edge after every resize.
            scrollBar.ScrollToRightEnd();
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
        }

        private void OnMainWindowClose(object sender, CancelEventArgs e)
        {
            string bPath = _app.Settings.GetSettingValue("BackUpDbLoc");
            string dbPath = DBFile;
            // A blank setting skips the backup; otherwise a missing folder is created first, and
            // the copy always overwrites, so each close replaces the previous backup of the same
            // fixed name.
            if (!string.IsNullOrWhiteSpace(bPath))
            {
                if (Directory.Exists(bPath))
                {
                    string path = bPath + "/BrabetiaBekap.sqlite";
                    File.Copy(dbPath, path, true);
                }
                else
                {
                    Directory.CreateDirectory(bPath);
                    string path = bPath + "/BrabetiaBekap.sqlite";
                    File.Copy(dbPath, path, true);
                }
            }
        }



    }
}
