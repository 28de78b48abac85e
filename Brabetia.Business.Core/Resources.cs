/*
 * Central list of file locations. Paths starting with "Resources/" are relative, so they resolve
 * against the process's current directory. Per-user data lives under UserDir, which the appSetting
 * "DBLocation" overrides when it is not blank.
 */
using System;
using System.Configuration;
using System.IO;

namespace Brabetia.Business.Core
{
    public static class Resources
    {
        public static string ParamsJson
        {
            get
            {
                return "Resources/params.json";
            }
        }

        public static string JediniceMereJson
        {
            get
            {
                return "Resources/jedinicemere.json";
            }
        }

        public static string PoreskaIzuzecaJson
        {
            get
            {
                return "Resources/PoreskaIzuzeca.json";
            }
        }

        public static string Settings
        {
            get
            {
                return "Resources/settings.json";
            }
        }

        public static string UpdateDbFile
        {
            get
            {
                return "Resources/UpdateDB.json";
            }
        }

        /// <summary>
        /// Always under the user profile's Fakturion folder, whatever DBLocation holds.
        /// </summary>
        public static string LicenseFile
        {
            get
            {
                var controlPath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                controlPath = Path.Combine(controlPath, "Fakturion", "license.lic");
                return controlPath;

            }
        }
        public static string CertFile
        {
            get
            {
                return "Resources/brabetia.cer";
            }
        }


        /// <summary>
        /// The .sqlite file sits directly in UserDir, the same folder under which Log.cs creates
        /// its "log" folder.
        /// </summary>
        public static string DBFile
        {
            get
            {
                return Path.Combine(UserDir, "Brabetia.sqlite");
            }
        }
        public static string UserDir
        {
            get
            {
                var dbLocation = ConfigurationManager.AppSettings["DBLocation"];
                if(!string.IsNullOrWhiteSpace(dbLocation))
                {
                    return dbLocation;
                }
                // Without DBLocation this is the same Fakturion folder that LicenseFile uses.
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Fakturion");

            }
        }
        public static string LogoFile
        {
            get
            {
                // Built under a Brabetia folder in the profile, not under UserDir, so DBLocation
                // has no effect here.
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Brabetia/Logo.png");
            }
        }

        public static string LogoMiniFile
        {
            get
            {
                return "/Resources/Logo/logoMini.png";
            }
        }
        public static string BootstrapCSS
        {
            get
            {
                return "Resources/css/bootstrap.css";
            }
        }

        /// <summary>
        /// Log.cs writes under UserDir instead of here. The temp path is used only when GetPathRoot
        /// returns null.
        /// </summary>
        public static string LogDir
        {
            get
            {
                // root direktorijum C: ili bilo koji da jeste
                var pathRoot = Path.GetPathRoot(Environment.SystemDirectory) ?? Path.GetTempPath();
                var logDirName = "brabetia-log";
                return Path.Combine(pathRoot, logDirName);
            }
        }
        /// <summary>
        /// Builds a path in ScreenFolder, for example "x" gives "Resources/Sabloni/x.css".
        /// </summary>
        public static string GetSablonCSS(string cssName)
        {
            return "Resources/Sabloni" + "/" + cssName + ".css";
        }
        public static string GetXSLFile(string xslName)
        {
            // A null or empty name returns null instead of a path, so callers must handle null.
            if (string.IsNullOrEmpty(xslName))
            {
                return null;
            }
            return "Resources/Sabloni" + "/" + xslName + ".xsl";
        }

        public static string ScreenFolder
        {
            get
            {
                return "Resources/Sabloni";
            }
        }
        public static string PDFFile
        {
            get
            {
                // With DBLocation set, the suffix is appended as text and adds a Brabetia
                // subfolder that DBFile does not use, for example "D:\data" gives
                // "D:\data/Brabetia/Brabetia.pdf".
                var dbLocation = ConfigurationManager.AppSettings["DBLocation"];

                if (!string.IsNullOrWhiteSpace(dbLocation))
                {
                    dbLocation += @"/Brabetia/Brabetia.pdf";
                    return dbLocation;
                }
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile),"Brabetia/Brabetia.pdf");
            }
        }
    }
}
