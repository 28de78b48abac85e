/*
 * Checks what starting the app leaves in the SQLite database and in two basic services. The first
 * test lists tables from sqlite_master and checks the seeded settings, document types and PDV
 * exemption reasons. The second saves a partner and reads it back by PIB. The licence test writes
 * a fresh self-signed certificate to the file the licence check reads. It then offers a licence
 * with no signature and one signed by a different key; both must give null. The certificate file
 * is deleted afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using Brabetia.Business.ViewModel;
using Xunit;

namespace Brabetia.Tests
{
    public class StartTests
    {
        [Fact]
        public void AppStartCreatesTablesAndSeedsData()
        {
            var app = TestSetup.App;
            // Each row is read as a dictionary keyed by column name.
            var tables = app.ExcelReporting.ExecuteSql("SELECT name FROM sqlite_master WHERE type='table'")
                .Select(row => (string)((IDictionary<string, object>)row)["name"]).ToList();
            foreach (var table in new[] { "InvoiceRequest", "InvoiceAttachment", "Settings", "Partners", "PoreskaIzuzeca", "InvoicePoreskeKategorije",
                                          "Log", "Invoice", "InvoicePreinvoice", "Item", "Product", "Category", "DocumentType", "Card", "MigrationHistory" })
                Assert.Contains(table, tables);
            // The setting marks that document types were seeded.
            Assert.Equal("true", app.Settings.GetSettingValue("DocumentTypeInit"));
            // The seeded document counter setting reads "3".
            Assert.Equal("3", app.Settings.GetPodesavanjaDokumenataDetails().Brojac);
            // No PIB is seeded for the firm, so it stays null until entered.
            Assert.Null(app.Settings.GetFirmDetails().PIB); // firm.xaml.cs offers "Pronađi"
            // Exactly four document types are seeded.
            Assert.Equal(4, app.DocumentType.GetAll().Count);
            Assert.Contains(app.DocumentType.GetAll(), d => d.Value == "Primljeni avans");
            var izuzeca = app.PoreskaIzuzeca.GetList();
            Assert.NotEmpty(izuzeca);
            // Every reason fetched for category E belongs to E.
            Assert.All(app.PoreskaIzuzeca.GetListByCategoryId("E"), i => Assert.Equal("E", i.Category));
        }

        [Fact]
        public void PartnerIsSavedAndFoundByPib()
        {
            var app = TestSetup.App;
            var partner = new PartnerViewModel { Id = Guid.NewGuid().ToString(), Name = "Kupac d.o.o.", PIB = "100200300", SifraPartnera = "P-1", Kupac = true };
            app.Partner.AddToPartnerTable(partner);
            Assert.True(app.Partner.CheckPibExist("100200300"));
            var read = app.Partner.GetPartnerByPib("100200300");
            Assert.Equal("Kupac d.o.o.", read.Name);
            Assert.True(read.Kupac);
            // Only the buyer flag was set, so the supplier flag reads false.
            Assert.False(read.Dobavljac);
        }

        [Fact]
        public void LicenceNotSignedByTheCertificateIsRefused()
        {
            var app = TestSetup.App;
            string cerFile = Path.Combine(AppContext.BaseDirectory, Brabetia.Business.Core.Resources.CertFile);
            // This value is checked before the certificate file is written and must give null.
            Assert.Null(app.License.GenerateBrabetiaLicense("PEJyYWJldGlhTGljZW5zZUNvZGUvPg=="));
            using var certKey = RSA.Create(2048);
            using var otherKey = RSA.Create(2048);
            // A self-signed certificate valid from yesterday to tomorrow. Only its public part is
            // exported, and its key never signs the licence.
            var cert = new CertificateRequest("CN=Brabetia", certKey, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1)
                .CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1));
            // Creates the folder of the certificate path in case it is missing.
            Directory.CreateDirectory(Path.GetDirectoryName(cerFile));
            File.WriteAllBytes(cerFile, cert.Export(X509ContentType.Cert));
            try
            {
                var doc = new XmlDocument();
                doc.LoadXml("<BrabetiaLicenseCode><UId>A</UId><CreateDate>2030-01-01T00:00:00</CreateDate><ExpireDate>2040-01-01T00:00:00</ExpireDate><PartnerPib>1</PartnerPib></BrabetiaLicenseCode>");
                string unsigned = Convert.ToBase64String(Encoding.UTF8.GetBytes(doc.OuterXml));
                // The licence XML with no signature at all is refused.
                Assert.Null(app.License.GenerateBrabetiaLicense(unsigned));
                // An enveloped XML-DSig over the whole document (empty reference URI) signed with
                // otherKey. That key does not match the certificate, so the licence must still be
                // null.
                var signed = new SignedXml(doc) { SigningKey = otherKey };
                var reference = new Reference("");
                reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
                signed.AddReference(reference);
                signed.ComputeSignature();
                doc.DocumentElement.AppendChild(doc.ImportNode(signed.GetXml(), true));
                Assert.Null(app.License.GenerateBrabetiaLicense(Convert.ToBase64String(Encoding.UTF8.GetBytes(doc.OuterXml))));
            }
            finally
            {
                // Runs even if an assertion fails, so later tests do not find this certificate.
                File.Delete(cerFile);
            }
        }
    }
}
