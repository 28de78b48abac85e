/*
 * Reads and writes key/value application settings through the data layer, and builds document
 * numbers from counters kept as small JSON objects under settings keys. Each counter has a Get
 * method that formats the next number without storing anything, and a Save method that advances
 * the stored counter. Callers therefore read the number, use it, then save, and the stored value
 * is the number to hand out next. Depending on the pair, a counter restarts each day, each year or
 * never. The remaining methods fill view models by reflection, one setting per property name, and
 * fetch a certificate from the current user's store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brabetia.Business.Contracts;
using Brabetia.Business.Core;
using Brabetia.Business.Core.Enums;
using Brabetia.Business.Core.ViewModel;
using Brabetia.Business.ViewModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Configuration;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using Brabetia.Data.Entity;

namespace Brabetia.Business.Repo
{
    public class SettingsRepo : GenericRepo, ISettings
    {
        /// <summary>
        /// Searches the current user's personal store by serial number. Because validOnly is false,
        /// expired or untrusted certificates are also matched, and the method returns null when
        /// none match. OpenExistingOnly makes the call throw if the store does not exist.
        /// </summary>
        public X509Certificate2 GetCertificate(string serialNumber)
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.OpenExistingOnly);
            return store.Certificates.Find(X509FindType.FindBySerialNumber, serialNumber, false).OfType<X509Certificate2>().FirstOrDefault();
        }

        public string GetSettingValue(string key)
        {
            try
            {

                // Any exception from the lookup is logged and turned into a null result.
                return DataApp.Settings.GetSettingsValue(key).SettingsValue;
            }
            catch (Exception ex)
            {
                Log.LogToFile(ex);
                return null;
            }
        }

        public void UpdateSettingsValue(string key, string value)
        {
            try
            {

                DataApp.Settings.UpdateSettingsValue(key, value);
            }
            catch (Exception ex)
            {
                // Unlike GetSettingValue, the error is logged and then rethrown, so the caller
                // still sees the failure.
                Log.LogToFile(ex);
                throw;
            }
        }

        public void AddToSettings(string key, string value)
        {
            DataApp.Settings.AddToSettingsValue(key, value);
        }

        /// <summary>
        /// Reads the plain counter stored as {"number": n} under settingsKey, and with no stored
        /// value the first number is 1. Unlike GetSettingValue, no error is caught here.
        /// </summary>
        public int GetSettingsNumber(string settingsKey)
        {
            var json = DataApp.Settings.GetSettingsValue(settingsKey).SettingsValue;
            if (json != null)
            {
                JObject result = new JObject();
                result = JObject.Parse(json);
                var number = Convert.ToInt32(result["number"].ToString());
                return number;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// Advances the plain counter, so a stored 5 becomes 6 and is written back as a string.
        /// With nothing stored, it creates {"number": 2}, since GetSettingsNumber has just handed
        /// out 1. Convert.ToInt32 on ToString reads the number whether it is stored as a string or
        /// an integer.
        /// </summary>
        public void SaveSettingsNumber(string settingsKey)
        {
            var json = DataApp.Settings.GetSettingsValue(settingsKey).SettingsValue;

            int number = 0;

            if (json != null)
            {
                JObject result = new JObject();
                result = JObject.Parse(json);
                number = Convert.ToInt32(result["number"].ToString());
                number++;
                result["number"] = number.ToString();
                var jSettingsValue = JsonConvert.SerializeObject(result);
                DataApp.Settings.UpdateSettingsValue(settingsKey, jSettingsValue);
            }
            else
            {
                number = 2;

                JObject jSettings = new JObject();

                jSettings.Add("number", number);
                var jSettingsValue = JsonConvert.SerializeObject(jSettings);
                DataApp.Settings.AddToSettingsValue(settingsKey, jSettingsValue);
            }
        }
        
        /// <summary>
        /// Builds a daily number as today's ddMMyyyy, a dash, and the counter padded to two digits:
        /// counter 7 gives the suffix -07, while 123 stays -123. A stored date other than today, or
        /// no stored value, restarts the counter at 1, and nothing is written.
        /// </summary>
        public string GetNumberJson(string settingsKey)
        {
            var json = DataApp.Settings.GetSettingsValue(settingsKey).SettingsValue;

            int number = 0;

            string dateToday="";

            if (json != null)
            {
                JObject result = new JObject();
                result = JObject.Parse(json);
                
                var date = DateTime.Parse(result["date"].ToString());
                number = Convert.ToInt32(result["number"].ToString());
               
                // Exact equality works because SaveNumberJson stores DateTime.Now.Date, which is a
                // midnight value.
                if (date == DateTime.Now.Date)
                {
                    dateToday = DateTime.Now.Day.ToString("D2")+DateTime.Now.Month.ToString("D2") + DateTime.Now.Year.ToString();
                }
                else
                {
                    dateToday = DateTime.Now.Day.ToString("D2") + DateTime.Now.Month.ToString("D2") + DateTime.Now.Year.ToString();
                    number = 1;
                }

                return dateToday + "-" + number.ToString("D2");
            }
            else
            {

                dateToday = DateTime.Now.Day.ToString("D2") + DateTime.Now.Month.ToString("D2") + DateTime.Now.Year.ToString();
                number = 1;

                return dateToday + "-" + number.ToString("D2");
            }
        }

        /// <summary>
        /// Advances the daily counter after GetNumberJson. On the same day it increments the
        /// counter, on a new day it stores 2 with today's date, and with no stored value it creates
        /// the object with the date and number 2.
        /// </summary>
        public void SaveNumberJson(string settingsKey)
        {
            var json = DataApp.Settings.GetSettingsValue(settingsKey).SettingsValue;

            int number = 0;

            if (json != null)
            {
                JObject result = new JObject();
                result = JObject.Parse(json);

                var date = DateTime.Parse(result["date"].ToString());
                number = Convert.ToInt32(result["number"].ToString());

                if (date == DateTime.Now.Date)
                {                 
                    number++;
                    result["date"] = DateTime.Now.Date;
                    result["number"] = number.ToString();
                    var jSettingsValue = JsonConvert.SerializeObject(result);
                    DataApp.Settings.UpdateSettingsValue(settingsKey, jSettingsValue);
                }
                else
                {                    
                    number =2;
                    result["date"] = DateTime.Now.Date;
                    result["number"] = number.ToString();
                    var jSettingsValue = JsonConvert.SerializeObject(result);
                    DataApp.Settings.UpdateSettingsValue(settingsKey, jSettingsValue);
                }
            }
            else
            {
                number = 2;

                JObject jSettings = new JObject();

                jSettings.Add("date", DateTime.Now.Date);
                jSettings.Add("number", number);
                var jSettingsValue = JsonConvert.SerializeObject(jSettings);

                DataApp.Settings.AddToSettingsValue(settingsKey, jSettingsValue);
            }
        }

        /// <summary>
        /// Uses the default document type, so the prefix comes from the document settings.
        /// </summary>
        public string GetNumberJsonYear(string settingsKey)
        {
            return GetNumberJsonYear(settingsKey, Core.Enums.InvoiceType_F.Racun);
        }

        /// <summary>
        /// Builds a yearly number as prefix, counter, suffix, a dash and the year. The counter is
        /// first formatted with two digits, then left-padded with zeros to the width in the Brojac
        /// setting: with Brojac 5, counter 7 gives 00007, while Brojac 1 still gives 07. The prefix
        /// comes from the PrefiksBroja setting, except for AvansniRacun, which reads
        /// PrefiksBrojacaAvansniRacun from the app config. A non-numeric Brojac makes int.Parse
        /// throw.
        /// </summary>
        public string GetNumberJsonYear(string settingsKey, Core.Enums.InvoiceType_F tipDok)
        {
            var json = DataApp.Settings.GetSettingsValue(settingsKey).SettingsValue;
            
            var podesavanjaDokumenta = new PodesavanjaDokumentaViewModel();
            podesavanjaDokumenta = GetPodesavanjaDokumenataDetails();

            int number = 0;

            string yearToday="";

            var prefiks = "";
            switch (tipDok)
            {
                default:
                    prefiks = podesavanjaDokumenta.PrefiksBroja;
                    break;
                case InvoiceType_F.AvansniRacun:
                    prefiks = ConfigurationManager.AppSettings["PrefiksBrojacaAvansniRacun"];
                    break;

            }

            if (json != null)
            {
                JObject result = new JObject();
                result = JObject.Parse(json);
               
                // Here the date key holds a year number, not a full date as in the daily counter.
                var date = int.Parse(result["date"].ToString());
                number = Convert.ToInt32(result["number"].ToString());
                
                if (date == DateTime.Now.Year)
                {
                    yearToday = DateTime.Now.Year.ToString();
                }
                else
                {                    
                    yearToday = DateTime.Now.Year.ToString();
                    number = 1;
                }

                return prefiks + number.ToString("D2").PadLeft(int.Parse(podesavanjaDokumenta.Brojac), '0') + podesavanjaDokumenta.SufiksBroja + "-" + yearToday;
            }
            else
            {

                yearToday = DateTime.Now.Year.ToString();
                number = 1;              

                return prefiks + number.ToString("D2").PadLeft(int.Parse(podesavanjaDokumenta.Brojac), '0') + podesavanjaDokumenta.SufiksBroja + "-" + yearToday;
            }
        }

        /// <summary>
        /// Advances the yearly counter. The same year increments it, a different year stores 2 with
        /// the current year, and no stored value creates the object with the year and number 2.
        /// </summary>
        public void SaveNumberJsonYear(string settingsKey)
        {
            var json = DataApp.Settings.GetSettingsValue(settingsKey).SettingsValue;

            int number = 0;

            if (json != null)
            {
                JObject result = new JObject();
                result = JObject.Parse(json);

                var date = int.Parse(result["date"].ToString());
                number = Convert.ToInt32(result["number"].ToString());

                if (date == DateTime.Now.Year)
                {                  
                    number++;
                    result["date"] = DateTime.Now.Year;
                    result["number"] = number.ToString();
                    var jSettingsValue = JsonConvert.SerializeObject(result);
                    DataApp.Settings.UpdateSettingsValue(settingsKey, jSettingsValue);
                }
                else
                {                   
                    number = 2;
                    result["date"] = DateTime.Now.Year;
                    result["number"] = number.ToString();
                    var jSettingsValue = JsonConvert.SerializeObject(result);
                    DataApp.Settings.UpdateSettingsValue(settingsKey, jSettingsValue);
                }
            }
            else
            {
                number = 2;

                JObject jSettings = new JObject();

                jSettings.Add("date", DateTime.Now.Year);
                jSettings.Add("number", number);
                var jSettingsValue = JsonConvert.SerializeObject(jSettings);

                DataApp.Settings.AddToSettingsValue(settingsKey, jSettingsValue);
            }
        }

        /// <summary>
        /// Builds a pre-invoice number as PR, the year, a slash, and the counter padded to three
        /// digits, so counter 4 gives PR followed by the year and /004. A stored year other than
        /// the current one restarts the count at 1. The counter lives under the fixed key
        /// PreInvoiceJson and uses a year key rather than a date key.
        /// </summary>
        public string GetPreInvoiceNumberJson()
        {
            var json = DataApp.Settings.GetSettingsValue("PreInvoiceJson").SettingsValue;

            int number = 0;
            int year = 0;

            if (json != null)
            {
                JObject result = new JObject();
                result = JObject.Parse(json);

                year = int.Parse(result["year"].ToString());
                number = int.Parse(result["number"].ToString());
                if (year != DateTime.Now.Year)
                {
                    year = DateTime.Now.Year;
                    number = 1;
                }

                
                return string.Format( "PR{0}/{1}", year, number.ToString("D3"));
            }
            else
            {
                number = 1;              
                year = DateTime.Now.Year;

                return string.Format("PR{0}/{1}", year, number.ToString("D3"));
            }
        }

        public void SavePreInvoiceNumberJson()
        {
            var json = DataApp.Settings.GetSettingsValue("PreInvoiceJson").SettingsValue;

            int number = 0;
            int year = 0;

            if (json != null)
            {
                JObject result = new JObject();
                result = JObject.Parse(json);
                                
                year = DateTime.Now.Year;
                number = int.Parse(result["number"].ToString());
                // The same year increments the stored number, and any other year stores 2, which
                // follows the 1 that GetPreInvoiceNumberJson returned. Unlike the other counters,
                // the number is written back as an integer.
                number = int.Parse(result["year"].ToString()) == year ? number + 1 : 2;

                result["number"] = number;
                result["year"] = year;

                var jSettingsValue = JsonConvert.SerializeObject(result);

                DataApp.Settings.UpdateSettingsValue("PreInvoiceJson", jSettingsValue);
            }
            else
            {
                number = 2;
                year = DateTime.Now.Year;

                JObject jSettings = new JObject();

                jSettings.Add("year", year);
                jSettings.Add("number", number);
                var jSettingsValue = JsonConvert.SerializeObject(jSettings);

                DataApp.Settings.AddToSettingsValue("PreInvoiceJson", jSettingsValue);
            }
        }

        /// <summary>
        /// Fills each public property of FirmViewModel from the setting whose key equals the
        /// property name. SetValue with a string fails for any property that is not string-typed,
        /// and a newly added property is read from a key of the same name.
        /// </summary>
        public FirmViewModel GetFirmDetails()
        {
            FirmViewModel intent = new FirmViewModel();

            foreach (PropertyInfo item in intent.GetType().GetProperties())
            {

                SettingsViewModel _settings = new SettingsViewModel();
                item.SetValue(intent, DataApp.Settings.GetSettingsValue(item.Name).SettingsValue);
            }

            return intent;
        }

        /// <summary>
        /// The TekRacun entry is always in the list, even when empty. TekRacun_1 to TekRacun_3 are
        /// added in order only when they hold a non-empty value, so the list has one to four
        /// entries.
        /// </summary>
        public List<Settings> GetAllTekuciRacuni()
        {
            List<Settings> listaTekRacuna = new List<Settings>();

            Settings tekRacun = DataApp.Settings.GetSettingsValue("TekRacun");
            listaTekRacuna.Add(tekRacun);

            Settings tekRacun1 = DataApp.Settings.GetSettingsValue("TekRacun_1");
            if (!string.IsNullOrEmpty(tekRacun1.SettingsValue))
            {
                listaTekRacuna.Add(tekRacun1);
            }

            Settings tekRacun2 = DataApp.Settings.GetSettingsValue("TekRacun_2");
            if (!string.IsNullOrEmpty(tekRacun2.SettingsValue))
            {
                listaTekRacuna.Add(tekRacun2);
            }

            Settings tekRacun3 = DataApp.Settings.GetSettingsValue("TekRacun_3");
            if (!string.IsNullOrEmpty(tekRacun3.SettingsValue))
            {
                listaTekRacuna.Add(tekRacun3);
            }

            return listaTekRacuna;
        }

        /// <summary>
        /// Uses the same reflection fill as GetFirmDetails, with one settings lookup per property.
        /// GetNumberJsonYear relies on it for PrefiksBroja, SufiksBroja and Brojac.
        /// </summary>
        public PodesavanjaDokumentaViewModel GetPodesavanjaDokumenataDetails()
        {
            PodesavanjaDokumentaViewModel intent = new PodesavanjaDokumentaViewModel();

            foreach (PropertyInfo item in intent.GetType().GetProperties())
            {

                SettingsViewModel _settings = new SettingsViewModel();
                _settings.SettingsKey = item.Name;
                item.SetValue(intent, DataApp.Settings.GetSettingsValue(item.Name).SettingsValue);
            }

            return intent;
        }

        /// <summary>
        /// Uses the same per-property fill as GetFirmDetails, applied to ApiViewModel.
        /// </summary>
        public ApiViewModel GetApiDetails()
        {
            ApiViewModel intent = new ApiViewModel();

            foreach (PropertyInfo item in intent.GetType().GetProperties())
            {

                SettingsViewModel _settings = new SettingsViewModel();
                _settings.SettingsKey = item.Name;
                item.SetValue(intent, DataApp.Settings.GetSettingsValue(item.Name).SettingsValue);
            }

            return intent;
        }

        /// <summary>
        /// Uses the same per-property fill, applied to ApiReceiverViewModel.
        /// </summary>
        public ApiReceiverViewModel GetApiReceiverDetails()
        {
            ApiReceiverViewModel intent = new ApiReceiverViewModel();

            foreach (PropertyInfo item in intent.GetType().GetProperties())
            {

                SettingsViewModel _settings = new SettingsViewModel();
                _settings.SettingsKey = item.Name;
                item.SetValue(intent, DataApp.Settings.GetSettingsValue(item.Name).SettingsValue);
            }

            return intent;
        }
    }
}
