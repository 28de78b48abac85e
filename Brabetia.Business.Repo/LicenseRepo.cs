/*
 * Loads the program license: LicenseHandler parses the license text into a BrabetiaLicenseCode and
 * checks it with the certificate file, and license details are read back from settings.
 */
using System;
using Brabetia.Business.Contracts;
using Brabetia.Business.License;
using Brabetia.Business.Core;
using Brabetia.Business.ViewModel;
using System.Reflection;
using System.IO;

namespace Brabetia.Business.Repo
{
    public class LicenseRepo : GenericRepo, ILicense
    {
        public BrabetiaLicenseCode GenerateBrabetiaLicense()
        {
            // This read is outside the try block, so a missing license file throws to the caller
            // instead of returning null.
            string license = System.IO.File.ReadAllText(Core.Resources.LicenseFile);
            return GenerateBrabetiaLicense(license);
        }

        /// <summary>
        /// Any exception, such as an unreadable certificate, is logged and returned as null.
        /// </summary>
        public BrabetiaLicenseCode GenerateBrabetiaLicense(string licence)
        {
            try
            {
                var _certificate = new System.Security.Cryptography.X509Certificates.X509Certificate2(Core.Resources.CertFile);
                var error = "";
                return LicenseHandler.ParseLicenseFromBASE64String(typeof(BrabetiaLicenseCode), licence, _certificate, out error) as BrabetiaLicenseCode;
            }
            catch (Exception e)
            {
                Log.LogToFile(e);
                return null;
            }
        }

        public LicenceViewModel GetLicenceDetails()
        {
            LicenceViewModel licence = new LicenceViewModel();

            // Fills each public property from the setting with the same name. SetValue passes a
            // string, so every property must accept a string.
            foreach (PropertyInfo prop in licence.GetType().GetProperties())
            {
                prop.SetValue(licence, DataApp.Settings.GetSettingsValue(prop.Name).SettingsValue);
            }
            return licence;
        }
    }
}
