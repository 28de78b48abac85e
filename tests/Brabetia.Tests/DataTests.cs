/*
 * Runs xUnit checks against the application object that TestSetup.App gives: each test writes
 * through its data objects (partners, invoices, settings, cards, products and more), reads the
 * rows back and asserts on them. The database persists between calls, so most rows get new Guid
 * ids, and a test picks out its own rows by id, PIB or document number. ExcelReporting.ExecuteSql
 * is used for raw SQL: it prepares rows, counts migrations and installs triggers that make writes
 * fail. The two tests that change the current culture or the number prefix put them back at their
 * end.
 */
using System;
using System.Globalization;
using System.Linq;
using Brabetia.Business.Core;
using Brabetia.Business.Repo.Extensions;
using Brabetia.Business.ViewModel;
using Xunit;

namespace Brabetia.Tests
{
    public class DataTests
    {
        /// <summary>
        /// Every public property of PartnerViewModel is set and then compared by reflection after
        /// the read, so any property lost between save and read makes this fail. The update is read
        /// back by PIB, a second lookup path, and must carry both a changed flag and a changed
        /// name.
        /// </summary>
        [Fact]
        public void PartnerWithEveryFieldIsSavedReadAndUpdated()
        {
            var app = TestSetup.App;
            var partner = new PartnerViewModel
            {
                Id = Guid.NewGuid().ToString(), Name = "Dobavljač a.d.", PIB = "109876543", SifraPartnera = "P-9", MatNumber = "20000001",
                Address1 = "Ulica 1", Address2 = "Sprat 2", Address3 = "Stan 3", Zip = "21000", Place = "Novi Sad", State = "RS", EMail = "d@example.rs",
                Phone = "021123", Napomena = "napomena", Kupac = false, Dobavljac = true, BudzetskiKorisnik = true, SaljeSeUCRF = true,
                JBKJS = "12345", TekuciRacun = "160-1-11"
            };
            app.Partner.AddToPartnerTable(partner);
            var read = app.Partner.GetPartnerById(partner.Id);
            foreach (var property in typeof(PartnerViewModel).GetProperties())
                Assert.Equal(property.GetValue(partner), property.GetValue(read));
            // Dobavljac is true, so the partner must be among the suppliers.
            Assert.Contains(app.Partner.GetSuppliers(), s => s.Id == partner.Id);

            read.SaljeSeUCRF = false;
            read.Name = "Dobavljač 2 a.d.";
            app.Partner.UpdatePartner(read);
            var updated = app.Partner.GetPartnerByPib("109876543");
            Assert.False(updated.SaljeSeUCRF);
            Assert.Equal("Dobavljač 2 a.d.", updated.Name);
        }

        /// <summary>
        /// Writes an invoice with no items but with a tax exemption, a file attachment, two
        /// advance-invoice attachments and no due date, then reads it back whole. It then checks
        /// that an updated advance invoice keeps its partner and survives a round trip through UBL
        /// XML.
        /// </summary>
        [Fact]
        public void InvoiceIsReadBackWholeUnderSerbianCultureAndKeepsItsPartner()
        {
            var app = TestSetup.App;
            var culture = CultureInfo.CurrentCulture;
            // sr-Latn-RS writes decimals with a comma, so the 1.5 quantities checked below fail if
            // any step formats or parses numbers with the current culture; the finally block
            // restores the culture for other tests.
            CultureInfo.CurrentCulture = new CultureInfo("sr-Latn-RS");
            try
            {
                var avans = TestSetup.SaveInvoice("AvansniRacun", "AV-1");
                // Added after the advance invoice was saved, so it lives only on this object and
                // on the attachments made from it below.
                avans.Stavke.Add(TestSetup.Item("3", "Još usluga", 1m, 200m, 20, "S"));
                var invoice = TestSetup.SaveInvoice("Racun", "R-1");
                invoice.Stavke.Clear();
                // A new id keeps the invoice written by AddToInvoice apart from the one
                // SaveInvoice stored under the old id.
                invoice.Id = app.Invoice.GenereteID().ToString();
                // The same advance invoice is attached twice; the read-back count of 2 shows that
                // duplicates are kept.
                invoice.AvansniRacun.Add(avans.ToAvansniRacunuAttacment());
                invoice.AvansniRacun.Add(avans.ToAvansniRacunuAttacment());
                invoice.PoreskeKategorije.Add(new InvoicePoreskeKategorijeViewModel { InvoiceId = invoice.Id, TaxCategory = "E", SifraOsnova = "PDV-RS-25-2-13", IzuzeceText = "Obrazovne usluge" });
                invoice.Prilozi.Add(new PrilogViewModel { Id = Guid.NewGuid().ToString(), FileName = "ugovor.pdf", File = "JVBERi0=", MimeType = "application/pdf" });
                // A null due date must come back as null, not as a default date.
                invoice.Valuta = null;
                app.Invoice.AddToInvoice(invoice);

                var read = app.Invoice.GetInvoiceById(invoice.Id);
                Assert.Null(read.Valuta);
                Assert.Empty(read.Stavke);
                Assert.Equal("E", read.PoreskeKategorije.Single().TaxCategory);
                Assert.Equal("ugovor.pdf", read.Prilozi.Single().FileName);
                Assert.Equal(2, read.AvansniRacun.Count);
                Assert.Equal(1700m, read.AvansniRacun[0].S20);
                // 340 is 20% of the 1700 base at the 20% rate.
                Assert.Equal(340m, read.AvansniRacun[0].PdvS20Iznos);
                Assert.Equal(1000m, read.AvansniRacun[0].S10);

                var loaded = app.Invoice.GetInvoiceById(avans.Id);
                Assert.Equal(1.5m, loaded.Stavke.Single(s => s.RedniBroj == "1").Kolicina);
                // The partner saved as the advance invoice's Kupac is read back as its Dobavljac
                // too; after UpdateInvoice it must still be the Kupac.
                Assert.Equal(avans.Kupac.Id, loaded.Dobavljac.Id);
                loaded.Napomena = "izmenjeno";
                app.Invoice.UpdateInvoice(loaded);
                Assert.Equal(avans.Kupac.Id, app.Invoice.GetInvoiceById(avans.Id).Kupac.Id);

                // Converting to UBL and back must keep the 1.5 quantity, which under this culture
                // shows that the XML path does not format numbers with the current culture.
                var xml = app.Invoice.ConvertInvoiceObjectToXML(app.Invoice.ToTransportRacun(loaded, app.Settings.GetFirmDetails(), loaded.Kupac));
                Assert.Equal(1.5m, app.Invoice.XmlToInvoiceViewModel(xml).Stavke.Single(s => s.Opis == "Konsultantske usluge").Kolicina);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        /// <summary>
        /// A second AppStart must keep a stored setting, must not add tax exemptions whose Key
        /// already exists and must leave exactly one row in MigrationHistory.
        /// </summary>
        [Fact]
        public void SettingSurvivesSecondStart()
        {
            var app = TestSetup.App;
            app.Settings.UpdateSettingsValue("PrefiksBroja", "F-");
            app.Setup.AppStart();
            Assert.Equal("F-", app.Settings.GetSettingValue("PrefiksBroja"));
            Assert.Equal(app.PoreskaIzuzeca.GetList().Count, app.PoreskaIzuzeca.GetList().Select(i => i.Key).Distinct().Count());
            Assert.Single(app.ExcelReporting.ExecuteSql("SELECT * FROM MigrationHistory"));
            // Puts the setting back to empty, since the database outlives this test.
            app.Settings.UpdateSettingsValue("PrefiksBroja", "");
        }

        /// <summary>
        /// Both cards share one PartnerId, so the update must pick its row by card id. The second
        /// card keeps its debt, and its DocumentDate stays null because it was never set.
        /// </summary>
        [Fact]
        public void CardUpdateChangesOnlyThatCard()
        {
            var app = TestSetup.App;
            string partnerId = Guid.NewGuid().ToString();
            var first = new CardViewModel { Id = app.Card.GenerateCardId().ToString(), PartnerId = partnerId, DocumentNumber = "1", Debt = 100, CreateDate = DateTime.Today };
            var second = new CardViewModel { Id = app.Card.GenerateCardId().ToString(), PartnerId = partnerId, DocumentNumber = "2", Debt = 200, CreateDate = DateTime.Today };
            app.Card.AddToCardTable(first);
            app.Card.AddToCardTable(second);
            first.Debt = 150;
            app.Card.UpdateCard(first);
            var cards = app.Card.GetCardsByPartnerId(partnerId);
            Assert.Equal(150, cards.Single(c => c.Id == first.Id).Debt);
            Assert.Equal(200, cards.Single(c => c.Id == second.Id).Debt);
            Assert.Null(cards.Single(c => c.Id == second.Id).DocumentDate);
        }

        /// <summary>
        /// A counter stored under last year restarts for the current year: stored number 7 from
        /// year - 1 gives 001 now, and saving moves it to 002. The two settings use different JSON
        /// shapes (date with a string number, against year with a numeric number) and different
        /// formats: 001-Y against PRY/001 for year Y.
        /// </summary>
        [Fact]
        public void YearlyInvoiceNumberGoesOnAfterNewYear()
        {
            var app = TestSetup.App;
            int year = DateTime.Now.Year;
            app.Settings.AddToSettings("TestJsonYear", "{\"date\":" + (year - 1) + ",\"number\":\"7\"}");
            Assert.Equal("001-" + year, app.Settings.GetNumberJsonYear("TestJsonYear"));
            app.Settings.SaveNumberJsonYear("TestJsonYear");
            Assert.Equal("002-" + year, app.Settings.GetNumberJsonYear("TestJsonYear"));

            // Removes any PreInvoiceJson row already in the table, so the row added next is the
            // only one for that key.
            app.ExcelReporting.ExecuteSql("DELETE FROM Settings WHERE SettingsKey = 'PreInvoiceJson'");
            app.Settings.AddToSettings("PreInvoiceJson", "{\"year\":" + (year - 1) + ",\"number\":7}");
            Assert.Equal("PR" + year + "/001", app.Settings.GetPreInvoiceNumberJson());
            app.Settings.SavePreInvoiceNumberJson();
            Assert.Equal("PR" + year + "/002", app.Settings.GetPreInvoiceNumberJson());
        }

        /// <summary>
        /// A draft invoice is deleted with its items and its number. Once InvoiceId is set and
        /// saved by UpdateInvoiceStatus, DeleteInvoice returns false and leaves the invoice and
        /// both of its items in place.
        /// </summary>
        [Fact]
        public void OnlyAnUnsentInvoiceIsDeleted()
        {
            var app = TestSetup.App;
            var draft = TestSetup.SaveInvoice("Racun", "DEL-1");
            Assert.True(app.Invoice.DeleteInvoice(draft));
            Assert.Empty(app.Item.GetItemByInvoiceId(draft.Id));
            Assert.False(app.Invoice.CheckInvoiceNumberExist("DEL-1", "Racun"));

            var sent = TestSetup.SaveInvoice("Racun", "DEL-2");
            sent.InvoiceId = "77";
            app.Invoice.UpdateInvoiceStatus(sent);
            Assert.False(app.Invoice.DeleteInvoice(sent));
            Assert.Equal(2, app.Invoice.GetInvoiceById(sent.Id).Stavke.Count);
        }

        [Fact]
        public void FailedWriteIsReportedAndTheNextCallStillWorks()
        {
            var app = TestSetup.App;
            // the write fails as on a locked database or a violated constraint; the same data object must then work again
            void FailsOnce(string trigger, Action write, Action next)
            {
                // RAISE(ABORT) in a SQLite trigger makes the matching statement fail with the
                // given message, imitating a locked database without holding a lock.
                app.ExcelReporting.ExecuteSql($"CREATE TRIGGER test_fail {trigger} BEGIN SELECT RAISE(ABORT, 'database is locked'); END");
                // The trigger is dropped in finally even when the assertion fails; a trigger left
                // named test_fail would make the next CREATE TRIGGER fail and would keep breaking
                // writes to that table.
                try { Assert.ThrowsAny<Exception>(write); }
                finally { app.ExcelReporting.ExecuteSql("DROP TRIGGER test_fail"); }
                // Runs after the trigger is gone, with the same data object, and must not throw;
                // this catches a failed call that leaves the object unusable.
                next();
            }
            var product = new ProductViewModel { Id = Guid.NewGuid().ToString(), Naziv = "Kabl" };
            FailsOnce("BEFORE INSERT ON Product", () => app.Product.AddToProductTable(product), () => app.Product.AddToProductTable(product));
            FailsOnce("BEFORE UPDATE ON Product", () => app.Product.UpdateProduct(product), () => app.Product.UpdateProduct(product));
            var category = new CategoryViewModel { Id = Guid.NewGuid().ToString(), Value = "Kablovi" };
            FailsOnce("BEFORE INSERT ON Category", () => app.Category.AddToCategoryTable(category), () => app.Category.AddToCategoryTable(category));
            var card = new CardViewModel { Id = app.Card.GenerateCardId().ToString(), PartnerId = Guid.NewGuid().ToString(), Debt = 10, CreateDate = DateTime.Today };
            FailsOnce("BEFORE INSERT ON Card", () => app.Card.AddToCardTable(card), () => app.Card.AddToCardTable(card));
            FailsOnce("BEFORE UPDATE ON Card", () => app.Card.UpdateCard(card), () => app.Card.UpdateCard(card));
            var item = TestSetup.Item("1", "Kabl", 1m, 100m, 20, "S");
            FailsOnce("BEFORE INSERT ON Item", () => app.Item.AddToItemTable(item), () => app.Item.AddToItemTable(item));
            FailsOnce("BEFORE UPDATE ON Item", () => app.Item.UpdateItem(item), () => app.Item.UpdateItem(item));
            string requestFor = Guid.NewGuid().ToString();
            FailsOnce("BEFORE INSERT ON InvoiceRequest", () => app.InvoiceRequest.CreateRequestId(requestFor), () => app.InvoiceRequest.CreateRequestId(requestFor));
            var migration = new MigrationHistoryViewModel { Id = Guid.NewGuid().ToString(), Version = "0.0.1", MigrationDate = DateTime.Now };
            // The follow-up here is a read, CheckMigrationExist, not a second insert.
            FailsOnce("BEFORE INSERT ON MigrationHistory", () => app.MigrationHistory.AddToMigrationHistoryTable(migration), () => app.MigrationHistory.CheckMigrationExist("0.0.1"));

            var invoice = TestSetup.SaveInvoice("Racun", "ERR-1");
            FailsOnce("BEFORE UPDATE ON Invoice", () => app.Invoice.UpdateInvoice(invoice), () => app.Invoice.UpdateInvoice(invoice));
            FailsOnce("BEFORE UPDATE ON Invoice", () => app.Invoice.UpdateInvoiceStatus(invoice), () => app.Invoice.UpdateInvoiceStatus(invoice));
            // Each of these two blocks gives the invoice exactly one row of the kind whose insert
            // is made to fail: a tax category here, an advance invoice in the next block.
            invoice.Stavke.Clear();
            invoice.PoreskeKategorije.Add(new InvoicePoreskeKategorijeViewModel { InvoiceId = invoice.Id, TaxCategory = "E", SifraOsnova = "PDV-RS-25-2-13" });
            FailsOnce("BEFORE INSERT ON InvoicePoreskeKategorije", () => app.Invoice.AddToInvoice(invoice), () => app.Invoice.AddToInvoice(invoice));
            invoice.PoreskeKategorije.Clear();
            invoice.AvansniRacun.Add(new AvansniRacun { BrojRacuna = "AV-9", Datum = DateTime.Today, S20 = 100 });
            FailsOnce("BEFORE INSERT ON InvoicePreinvoice", () => app.Invoice.AddToInvoice(invoice), () => app.Invoice.AddToInvoice(invoice));
        }

        /// <summary>
        /// Words are joined with no spaces. The currency word follows the number: dinara after 11
        /// and after round thousands or millions, dinar after 21. A fraction of 0.5 is added as " i
        /// 50 para", and 2000400 joins dvamiliona, četiristo and dinara.
        /// </summary>
        [Theory]
        [InlineData(11, "jedanaestdinara")]
        [InlineData(111, "stojedanaestdinara")]
        [InlineData(112000, "stodvanaesthiljadadinara")]
        [InlineData(1000000, "jedanmiliondinara")]
        [InlineData(2000400, "dvamilionačetiristodinara")]
        [InlineData(21.5, "dvadesetjedandinar i 50 para")]
        public void AmountInWords(decimal amount, string words)
        {
            Assert.Equal(words, NumberToString.NumberToWord(amount));
        }
    }
}
