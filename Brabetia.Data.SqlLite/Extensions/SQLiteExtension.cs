/*
 * Turns the current row of an SQLiteDataReader into one entity object, with one method per entity
 * type. Callers advance the reader with Read() and then call the method that matches the query.
 * Each method reads columns by name, so every column it names must be present in the query's
 * result. A NULL column comes back as DBNull, whose ToString() is an empty string. Text properties
 * therefore get "" for NULL, while decimal.Parse, int.Parse, Convert.ToInt32 and DateTime.Parse
 * throw FormatException on it unless the method checks for empty text first. The numeric parsers
 * use the current culture, so stored decimals must use that culture's separator.
 */
using System;
using System.Data.SQLite;
namespace Brabetia.Data.SqlLite.Extensions
{
    using Brabetia.Business.ViewModel;
    using Brabetia.Data.Entity;

    public static class SQLiteExtension
    {
        /// <summary>
        /// ReasonId must hold integer text. An empty or NULL value throws. ActiveFrom and ActiveTo
        /// stay as raw text and are not parsed as dates.
        /// </summary>
        public static PoreskaIzuzeca ToPoreskaIzuzecaEntity(this SQLiteDataReader reader) 
           => new PoreskaIzuzeca()
           {
               ReasonId = Convert.ToInt32(reader["ReasonId"].ToString()),
               Key = reader["Key"].ToString(),
               Law = reader["Law"].ToString(),
               Article = reader["Article"].ToString(),
               Paragraph = reader["Paragraph"].ToString(),
               Point = reader["Point"].ToString(),
               Subpoint = reader["Subpoint"].ToString(),
               Text = reader["Text"].ToString(),
               FreeFormNote = reader["FreeFormNote"].ToString(),
               ActiveFrom = reader["ActiveFrom"].ToString(),
               ActiveTo = reader["ActiveTo"].ToString(),
               Category = reader["Category"].ToString()
           };

        /// <summary>
        /// Every field except the two flags is copied as text, with NULL becoming "".
        /// </summary>
        public static Partner ToPartnerEntity(this SQLiteDataReader reader)
        {
            var partner = new Partner()
            {
                Id = reader["Id"].ToString(),
                Name = reader["Name"].ToString(),
                PIB = reader["PIB"].ToString(),
                SifraPartnera = reader["SifraPartnera"].ToString(),
                MatNumber = reader["MatNumber"].ToString(),
                Address1 = reader["Address1"].ToString(),
                Address2 = reader["Address2"].ToString(),
                Address3 = reader["Address3"].ToString(),
                Zip = reader["Zip"].ToString(),
                Place = reader["Place"].ToString(),
                State = reader["State"].ToString(),
                EMail = reader["EMail"].ToString(),
                Phone = reader["Phone"].ToString(),
                Napomena = reader["Napomena"].ToString(),
                Kupac = reader["Kupac"].ToString(),
                Dobavljac = reader["Dobavljac"].ToString(),
                JBKJS = reader["JBKJS"].ToString(),
                TekuciRacun = reader["TekuciRacun"].ToString()
            };

            // The PosaljiUCRF column feeds the SaljeSeUCRF property. An empty value gives false
            // without parsing. Otherwise Convert.ToBoolean accepts only "True" or "False" in any
            // letter case, so "true" gives true and "1" throws FormatException.
            string saljeSeUCRF = reader["PosaljiUCRF"].ToString();
            partner.SaljeSeUCRF = !string.IsNullOrEmpty(saljeSeUCRF) && Convert.ToBoolean(saljeSeUCRF);
            // Handled like the previous flag, so a NULL BudzetskiKorisnik column gives "" and
            // therefore false.
            var budzetskiKorisnik = reader["BudzetskiKorisnik"]?.ToString();
            partner.BudzetskiKorisnik = !string.IsNullOrEmpty(budzetskiKorisnik) && Convert.ToBoolean(budzetskiKorisnik);
            return partner;
        }

        /// <summary>
        /// All amount columns are required numbers. PoreskaStopa is parsed with int.Parse, so "20"
        /// works but "20.5" or "20.0" throws.
        /// </summary>
        public static Item ToItemEntity(this SQLiteDataReader reader)
           => new Item { Id = reader["Id"].ToString(),
               RedniBroj = reader["RedniBroj"].ToString(),
               SifraArtikla = reader["SifraArtikla"].ToString(),
               Opis = reader["Opis"].ToString(),
               JedinicaMere = reader["JedinicaMere"].ToString(),
               Kolicina = decimal.Parse(reader["Kolicina"].ToString()),
               JedinicnaCena = decimal.Parse(reader["JedinicnaCena"].ToString()),
               BrutoCena = decimal.Parse(reader["BrutoCena"].ToString()),
               RabatProcenat = decimal.Parse(reader["RabatProcenat"].ToString()),
               RabatIznos = decimal.Parse(reader["RabatIznos"].ToString()),
               PoreskaOsnovica = decimal.Parse(reader["PoreskaOsnovica"].ToString()),
               PoreskaStopa = int.Parse(reader["PoreskaStopa"].ToString()),
               IznosPdv = decimal.Parse(reader["IznosPdv"].ToString()),
               Ukupno = decimal.Parse(reader["Ukupno"].ToString()),
               IdInvoice = reader["IdInvoice"].ToString(),
               InternaSifraArtikla = reader["InternaSifraArtikla"].ToString(),
               TaxCategory = reader["TaxCategory"].ToString() };

        /// <summary>
        /// The File column is copied as text, exactly as stored.
        /// </summary>
        public static InvoiceAttachment ToInvoiceAttachmentEntity(this SQLiteDataReader reader)
            => new InvoiceAttachment
            {
                InvoiceId = reader["InvoiceId"].ToString(),
                Id = reader["Id"].ToString(),
                FileName = reader["FileName"].ToString(),
                File = reader["File"].ToString(),
                MimeType = reader["MimeType"].ToString()
            };


        /// <summary>
        /// Every amount and the Datum column are parsed without an empty check, so a NULL in any of
        /// them makes the whole mapping throw.
        /// </summary>
        public static AvansniRacun ToAvansniRacunEntity(this SQLiteDataReader reader)
             => new AvansniRacun
             {
                 InvoiceId = reader["InvoiceId"].ToString(),
                 BrojRacuna = reader["BrojRacuna"].ToString(),
                 S20 = decimal.Parse(reader["S20"].ToString()),
                 PdvS20Iznos = decimal.Parse(reader["Pdv20Iznos"].ToString()),
                 S10 = decimal.Parse(reader["S10"].ToString()),
                 PdvS10Iznos = decimal.Parse(reader["PdvS10Iznos"].ToString()),
                 AEIznos = decimal.Parse(reader["AEIznos"].ToString()),
                 OIznos = decimal.Parse(reader["OIznos"].ToString()),
                 EIznos = decimal.Parse(reader["EIznos"].ToString()),
                 RIznos = decimal.Parse(reader["RIznos"].ToString()),
                 ZIznos = decimal.Parse(reader["ZIznos"].ToString()),
                 SSIznos = decimal.Parse(reader["SSIznos"].ToString()),
                 OEIznos = decimal.Parse(reader["OEIznos"].ToString()),
                 NIznos = decimal.Parse(reader["NIznos"].ToString()),
                 Datum = DateTime.Parse(reader["Datum"].ToString()),
             };
             
        /// <summary>
        /// All five columns are copied as text, with NULL becoming "".
        /// </summary>
        public static InvoicePoreskeKategorija ToInvoicePoreskeKategorijeEntity(this SQLiteDataReader reader)
          => new InvoicePoreskeKategorija
          {
              InvoiceId = reader["InvoiceId"].ToString(),
              TaxCategory = reader["TaxCategory"].ToString(),
              SifraOsnova = reader["SifraOsnova"].ToString(),
              BrojOdluke = reader["BrojOdluke"].ToString(),
              IzuzeceText = reader["IzuzeceText"].ToString()
          };
        /// <summary>
        /// The dates use guarded parsing, while UkupanIznos is parsed unguarded and must hold a
        /// number.
        /// </summary>
        public static Invoice ToInvoiceEntity(this SQLiteDataReader reader)
        {
            var invoice = new Invoice
            {
                Id = reader["Id"].ToString(),
                InvoiceId = reader["InvoiceId"].ToString(),
                SalesInvoiceId = reader["SalesInvoiceId"].ToString(),
                PurchaseInvoiceId = reader["PurchaseInvoiceId"].ToString(),

                BrojRacuna = reader["BrojRacuna"].ToString(),
                UsloviPlacanja = reader["UsloviPlacanja"].ToString(),
                DatumIzdavanja = !string.IsNullOrEmpty(reader["DatumIzdavanja"].ToString()) ? DateTime.Parse(reader["DatumIzdavanja"].ToString()) : new DateTime?(),

                DatumPrometa = !string.IsNullOrEmpty(reader["DatumPrometa"].ToString()) ? DateTime.Parse(reader["DatumPrometa"].ToString()) : new DateTime?(),
                //datum prometa trenutno nije obavezan!!!

                MestoIzdavanja = reader["MestoIzdavanja"].ToString(),
                Valuta = !string.IsNullOrEmpty(reader["Valuta"].ToString()) ? DateTime.Parse(reader["Valuta"].ToString()) : new DateTime?(),
                UkupanIznos = decimal.Parse(reader["UkupanIznos"].ToString()),
                Napomena = reader["Napomena"].ToString(),
                IdPartner = reader["IdPartner"].ToString(),
                Tip = reader["Tip"].ToString(),
                PredracunId = reader["PredracunId"].ToString(),
                DatumObracunaPDV = reader["DatumObracunaPDV"].ToString(),
                InvoiceStatus = reader["InvoiceStatus"]?.ToString(),

                EFakStatus = reader["EFakStatus"]?.ToString(),
                EFakStatusDatum = reader["EFakStatusDatum"]?.ToString(),

                BrPonude = reader["BrPonude"]?.ToString()
            };
            //datum izlaska iz objekta
            if (!string.IsNullOrWhiteSpace(reader["DatumSlanja"].ToString()))
            {
                // This check uses IsNullOrWhiteSpace, so whitespace-only text is skipped here,
                // whereas the other date columns would throw on it. When the check fails,
                // DatumSlanja keeps whatever value Invoice gives it on construction.
                invoice.DatumSlanja = DateTime.Parse(reader["DatumSlanja"].ToString());
            }

            return invoice;
        }
        /// <summary>
        /// CreateDate is required and parsed unguarded. DocumentDate may be empty and then becomes
        /// null. Debt, Demand and Balance must all hold numbers.
        /// </summary>
        public static Card ToCardEntity(this SQLiteDataReader reader)
            => new Card
            {
                Id = reader["Id"].ToString(),
                PartnerId = reader["PartnerId"].ToString(),
                DocumentNumber = reader["DocumentNumber"].ToString(),
                DocumentType = reader["DocumentType"].ToString(),
                CreateDate = DateTime.Parse(reader["CreateDate"].ToString()),
                DocumentDate = !string.IsNullOrEmpty(reader["DocumentDate"].ToString()) ? DateTime.Parse(reader["DocumentDate"].ToString()) : new DateTime?(),
                Debt = decimal.Parse(reader["Debt"].ToString()),
                Demand = decimal.Parse(reader["Demand"].ToString()),
                Balance = decimal.Parse(reader["Balance"].ToString()),
                Reference = reader["Reference"].ToString()
            };

        /// <summary>
        /// Every price, rate and quantity column is parsed unguarded, so a NULL in any of them
        /// throws. The ID and code columns stay as text.
        /// </summary>
        public static Product ToProductEntity(this SQLiteDataReader reader)
           => new Product
           {
               Id = reader["Id"].ToString(),
               Sifra = reader["Sifra"].ToString(),
               BarKod = reader["BarKod"].ToString(),
               Naziv = reader["Naziv"].ToString(),
               OznakaProizvoda = reader["OznakaProizvoda"].ToString(),
               KategorijaID = reader["KategorijaID"].ToString(),
               StandardnaKolicina = decimal.Parse(reader["StandardnaKolicina"].ToString()),
               JedinicaMere = reader["JedinicaMere"].ToString(),
               DobavljacID = reader["DobavljacID"].ToString(),
               VPCDobavljaca = decimal.Parse(reader["VPCDobavljaca"].ToString()),
               RabatPr = decimal.Parse(reader["RabatPr"].ToString()),
               PorezPrDobavljaca = decimal.Parse(reader["PorezPrDobavljaca"].ToString()),
               MPCDobavljaca = decimal.Parse(reader["MPCDobavljaca"].ToString()),
               ZavisniTrosak = decimal.Parse(reader["ZavisniTrosak"].ToString()),
               ZadnjaNabavnaCena = decimal.Parse(reader["ZadnjaNabavnaCena"].ToString()),
               MarzaPr = decimal.Parse(reader["MarzaPr"].ToString()),
               MarzaIznos = decimal.Parse(reader["MarzaIznos"].ToString()),
               VeleprodajnaCena = decimal.Parse(reader["VeleprodajnaCena"].ToString()),
               Porez = decimal.Parse(reader["Porez"].ToString()),
               MaloprodajnaCena = decimal.Parse(reader["MaloprodajnaCena"].ToString()),
               Popust = decimal.Parse(reader["Popust"].ToString()),
               Jemstvo = decimal.Parse(reader["Jemstvo"].ToString()),
           };
        /// <summary>
        /// Only the Id and Value text columns are read.
        /// </summary>
        public static Category ToCategoryEntity(this SQLiteDataReader reader)
            => new Category
            {
                Id = reader["Id"].ToString(),
                Value = reader["Value"].ToString()
            };

        /// <summary>
        /// Has the same shape as the Category mapping, reading only Id and Value as text.
        /// </summary>
        public static DocumentType ToDocumentTypeEntity(this SQLiteDataReader reader)
            => new DocumentType
            {
                Id = reader["Id"].ToString(),
                Value = reader["Value"].ToString()
            };

        /// <summary>
        /// MigrationDate must be parseable date text. ExceptionLog becomes "" when NULL.
        /// </summary>
        public static MigrationHistory ToMigrationHistoryEntity(this SQLiteDataReader reader)
            => new MigrationHistory
            {
                Id = reader["Id"].ToString(),
                Version = reader["Version"].ToString(),
                MigrationDate = DateTime.Parse(reader["MigrationDate"].ToString()),
                ExceptionLog = reader["ExceptionLog"].ToString()
            };
  
    }
}
