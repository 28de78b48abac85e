/*
 * Sets up a shared test environment. A module initializer copies the program's Brabetia.config
 * with DBLocation pointed at a fresh temporary folder and registers the copy as the app config
 * file. The lazily built App then starts the business layer against that folder. The helpers save
 * customers and invoices through that single App instance and read them back.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using System.Collections.Generic;
using Brabetia.Business.Contracts;
using Brabetia.Business.ViewModel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Brabetia.Tests
{
    /// <summary>
    /// Starts the program's data side as MainWindow does, against a temporary DBLocation.
    /// </summary>
    public static class TestSetup
    {
        /// <summary>
        /// A new GUID in N format (32 hex digits, no hyphens) gives every test run its own empty
        /// database folder, so data from earlier runs never shows up.
        /// </summary>
        public static readonly string DbDir = Path.Combine(Path.GetTempPath(), "brabetia-tests-" + Guid.NewGuid().ToString("N"));
        public const string SefApiKey = "test-api-key";
        private static IApp _app;
        private static Microsoft.AspNetCore.Builder.WebApplication _stubs;

        /// <summary>
        /// Runs when the test assembly loads, before any test touches App, so the config copy is in
        /// place before the business layer first reads its settings.
        /// </summary>
        [ModuleInitializer]
        public static void Init()
        {
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            Directory.CreateDirectory(DbDir);
            var config = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Brabetia.config"));
            // Every add element keyed DBLocation is rewritten, and all other settings are copied
            // unchanged.
            foreach (var add in config.Descendants("add"))
                if ((string)add.Attribute("key") == "DBLocation") add.SetAttributeValue("value", DbDir);
            string file = Path.Combine(DbDir, "test.config");
            config.Save(file);
            // Only the rewritten copy is registered, and the original Brabetia.config in the
            // output folder is left as it was.
            AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", file);
        }

        /// <summary>The stand-in servers of stubs/Brabetia.Stubs, started once at the hosts of the program's App.config.</summary>
        public static Microsoft.AspNetCore.Builder.WebApplication Stubs => _stubs ??= Brabetia.Stubs.Program.Start(SefApiKey);

        public static IApp App
        {
            get
            {
                // Built on first use and reused by every test, so AppStart runs once per process
                // against the temporary DBLocation.
                if (_app == null)
                {
                    _app = new Brabetia.Business.Repo.App();
                    _app.Setup.AppStart();
                }
                return _app;
            }
        }
    
        /// <summary>Saves a new customer and an invoice of the given type with two items, as the invoice screen does, and reads it back.</summary>
        public static InvoiceViewModel SaveInvoice(string tip, string brojRacuna)
        {
            // Random.Next excludes its upper bound, so the PIB is a nine-digit number from
            // 100000000 to 999999998. The same partner serves as both buyer and supplier.
            var kupac = new PartnerViewModel { Id = Guid.NewGuid().ToString(), Name = "Kupac " + brojRacuna, PIB = new Random().Next(100000000, 999999999).ToString(),
                                               MatNumber = "07654321", Address1 = "Glavna 1", Zip = "11000", Place = "Beograd", State = "RS", Kupac = true };
            App.Partner.AddToPartnerTable(kupac);
            var invoice = new InvoiceViewModel { Id = App.Invoice.GenereteID().ToString(), BrojRacuna = brojRacuna, Tip = tip, MestoIzdavanja = "Beograd",
                                                 DatumIzdavanja = DateTime.Today, DatumPrometa = DateTime.Today, Valuta = DateTime.Today.AddDays(15), Kupac = kupac, Dobavljac = kupac };
            invoice.Stavke = new List<ItemViewModel>
            {
                Item("1", "Konsultantske usluge", 1.5m, 1000m, 20, "S"),
                Item("2", "Knjiga", 2m, 500m, 10, "S"),
            };
            App.Invoice.AddToInvoice(invoice);
            // Returns the copy read from storage rather than the object built here, so callers see
            // what the repository stored.
            return App.Invoice.GetInvoiceById(invoice.Id);
        }

        public static ItemViewModel Item(string redniBroj, string opis, decimal kolicina, decimal cena, int stopa, string kategorija)
        {
            // There is no discount, so BrutoCena equals the base. For Item("1", …, 1.5m, 1000m,
            // 20) the base is 1500, the VAT is 1500·20/100 = 300 and Ukupno is 1500·120/100 =
            // 1800. The second item in SaveInvoice gives 1000, 100 and 1100.
            decimal osnovica = kolicina * cena;
            return new ItemViewModel { Id = Guid.NewGuid().ToString(), RedniBroj = redniBroj, SifraArtikla = "A" + redniBroj, Opis = opis, JedinicaMere = "H87",
                                       Kolicina = kolicina, JedinicnaCena = cena, BrutoCena = osnovica, PoreskaOsnovica = osnovica, PoreskaStopa = stopa,
                                       IznosPdv = osnovica * stopa / 100, Ukupno = osnovica * (100 + stopa) / 100, TaxCategory = kategorija };
        }
    }
}
