/*
 * Builds and maintains the local SQLite database: it creates the folders and the database file,
 * issues CREATE TABLE IF NOT EXISTS for each table, seeds Settings and PoreskaIzuzeca from JSON
 * resources when they hold no rows, and adds columns listed in a JSON migration file. Most table
 * methods open the shared DbConnection, run their SQL inside a try, log any exception and close
 * the connection after the try, so SQL errors never reach the caller. Seed data is turned into one
 * multi-statement SQL string, with single quotes doubled, and run as a single command.
 * FillDocumentTypeTable writes into both DocumentType and Settings, so both tables must exist
 * first. UpdateDB reads MigrationHistory before doing anything, so that table must already exist;
 * a version recorded there is not applied again.
 */
using Brabetia.Business.Core;
using Brabetia.Data.Entity;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using DocumentTypes = Brabetia.Business.Core.Enums.DocumentType;

namespace Brabetia.Data.SqlLite
{
    /// <summary>
    /// All methods share the one DbConnection object, which SQLiteConnection refuses to open while
    /// it is already open. Calls must therefore not overlap, and helpers that open the connection
    /// themselves must run while it is closed.
    /// </summary>
    public class DbManagment : SqlLiteBase
    {
        /// <summary>
        /// Works only on the file system, with no connection involved. A missing folder means the
        /// file is missing too, so both are created. With the folder present, the file is created
        /// only if absent. Errors are logged and not rethrown.
        /// </summary>
        public void CreateDB()
        {
            try
            {
                if (!Directory.Exists(userLocation))
                {
                    Directory.CreateDirectory(userLocation);
                    // SQLiteConnection.CreateFile writes a new empty database file and replaces
                    // any file already at that path, which is why both branches run only when no
                    // file can be there.
                    SQLiteConnection.CreateFile(dbLocation);
                }
                else if (!File.Exists(dbLocation))
                {
                    SQLiteConnection.CreateFile(dbLocation);
                }
            }
            catch (Exception ex)
            {
                Log.LogToFile(ex);
            }
        }
        /// <summary>
        /// Does not touch the database, so it can run before CreateDB, for example to have the log
        /// folder ready first.
        /// </summary>
        public void CreateLogDirectory()
        {

            if (!Directory.Exists(logLocation))
            {
                Directory.CreateDirectory(logLocation);
            }
        }
        /// <summary>
        /// Two NOT NULL text columns and no key or unique constraint, so the same InvoiceId and
        /// RequestId pair can be stored more than once.
        /// </summary>
        public void CreateInvoiceRequestTable()
        {
            // Open sits outside the try, so a failure to open reaches the caller. Errors from the
            // SQL itself are caught and logged, and the Close after the try still runs.
            DbConnection.Open();

            try
            {

                // IF NOT EXISTS makes the call safe to repeat. On an existing table it does
                // nothing, and it never adds columns to one, so columns for databases that already
                // exist must come through UpdateDB.
                string queryString = "CREATE TABLE IF NOT EXISTS InvoiceRequest ( " +
                                    "InvoiceId\tNVARCHAR(50) NOT NULL,  " +
                                    "RequestId\tNVARCHAR(50) NOT NULL  " +
                                    ")";
                using (var command = new SQLiteCommand(queryString, DbConnection))
                {
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                Log.LogToFile(ex);
            }

            DbConnection.Close();
        }

        /// <summary>
        /// The attachment body goes into the TEXT column File. InvoiceId, FileName and File are NOT
        /// NULL, while MimeType may be left null.
        /// </summary>
        public void CreateInvoiceAttachmentTable()
        {
            DbConnection.Open();

            try
            {

                string queryString = "CREATE TABLE IF NOT EXISTS InvoiceAttachment ( " +
                                    "InvoiceId nvarchar(50) NOT NULL,  " +
                                    "FileName  nvarchar(100) NOT NULL,  " +
                                    "MimeType\tnvarchar(50),  " +
                                    "File  TEXT NOT NULL );";
                using (var command = new SQLiteCommand(queryString, DbConnection))
                {
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                Log.LogToFile(ex);
            }

            DbConnection.Close();
        }

        /// <summary>
        /// Creates Settings and, only when it has no rows, fills it from the JSON at
        /// Resources.Settings. SQLite does not enforce the declared VARCHAR(10) length, so longer
        /// SettingsValue text is still stored in full.
        /// </summary>
        public void CreateSettingsTable()
        {
            DbConnection.Open();

            try
            {
                #region &Create Settings Table&

                string queryString = "CREATE TABLE IF NOT EXISTS Settings ( " +
                                    "ConfigCollectionId NVARCHAR(50), " +
                                    "SettingsKey NVARCHAR(50), " +
                                    "SettingsGroup NVARCHAR(50), " +
                                    "SettingsValue VARCHAR(10), " +
                                    "SettingsDescription NVARCHAR(100))";

                using (var command = new SQLiteCommand(queryString, DbConnection))
                {
                    command.ExecuteNonQuery();
                }

                // Checked on every call, so running the method again never adds a second copy of
                // the seed. A table holding even one row, from any source, is not seeded.
                if (IsEmpty("Settings"))
                {
                    #region  &Fill Settings Table with data&

                    // The string holds one INSERT per JSON item, each on its own line.
                    // SQLiteCommand executes every statement in the text, so two items give two
                    // inserts in one ExecuteNonQuery.
                    string insertSql = SettingsInsertSql();

                    using (var command = new SQLiteCommand(insertSql, DbConnection))
                    {
                        command.ExecuteNonQuery();

                    }


                    #endregion

                }

                #endregion
            }
            catch (Exception ex)
            {
                Log.LogToFile(ex);
            }

            DbConnection.Close();
        }
        /// <summary>
        /// Every column is text, including the one-character fields SefRegistrovan and
        /// BudzetskiKorisnik, so their values are stored and compared as strings. Id has no key
        /// constraint.
        /// </summary>
        public void CreatePartnerTable()
        {
            DbConnection.Open();

            try
            {

                string queryString = "CREATE TABLE IF NOT EXISTS Partners " +
                                     "(Id  NVARCHAR(50)," +
                                     "Name NVARCHAR(300)," +
                                     "PIB NVARCHAR(50)," +
                                     "SifraPartnera NVARCHAR(50)," +
                                     "MatNumber NVARCHAR(50)," +
                                     "Address1 NVARCHAR(50)," +
                                     "Address2 NVARCHAR(50)," +
                                     "Address3 NVARCHAR(50)," +
                                     "Zip NVARCHAR(50)," +
                                     "Place NVARCHAR(50)," +
                                     "State NVARCHAR(50)," +
                                     "EMail NVARCHAR(50)," +
                                     "Phone NVARCHAR(50)," +
                                     "Kupac NVARCHAR(50)," +
                                     "SefRegistrovan NVARCHAR(1)," +
                                     "Dobavljac NVARCHAR(50)," +
                                     "JBKJS NVARCHAR(10)," +
                                     "BudzetskiKorisnik NVARCHAR(1)," +
                                     "TekuciRacun NVARCHAR(35)," +
                                     "Napomena NVARCHAR(100))";
                using (var command = new SQLiteCommand(queryString, DbConnection))
                {
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                Log.LogToFile(ex);
            }

            DbConnection.Close();
        }

        /// <summary>
        /// Same create-then-seed steps as CreateSettingsTable, with data from
        /// PoreskaIzuzecaInsertSql. ReasonId is INTEGER while the seed SQL quotes every value;
        /// SQLite's integer affinity turns a quoted '7' into the integer 7.
        /// </summary>
        public void CreatePoreskaIzuzecaTable()
        {

            DbConnection.Open();

            try
            {
                #region &Create PoreskaIzuzeca Table&

                string queryString = "CREATE TABLE IF NOT EXISTS PoreskaIzuzeca " +
                                    "(ReasonId  INTEGER, " +
                                    "Key   NVARCHAR(20), " +
                                    "Law   NVARCHAR(100), " +
                                    "Article   NVARCHAR(4), " +
                                    "Paragraph NVARCHAR(4), " +
                                    "Point NVARCHAR(4), " +
                                    "Subpoint  NVARCHAR(4), " +
                                    "Text  NVARCHAR(1000), " +
                                    "FreeFormNote  NVARCHAR(1000), " +
                                    "ActiveFrom     NVARCHAR(50), " +
                                    "ActiveTo  NVARCHAR(50), " +
                                    "Category  NVARCHAR(3) " +
                                    ") ";

                using (var command = new SQLiteCommand(queryString, DbConnection))
                {
                    command.ExecuteNonQuery();
                }

                if (IsEmpty("PoreskaIzuzeca"))
                {
                    #region  &Fill PoreskaIzuzeca Table with data&

                    string insertSql = PoreskaIzuzecaInsertSql();

                    using (var command = new SQLiteCommand(insertSql, DbConnection))
                    {
                        command.ExecuteNonQuery();
                    }


                    #endregion

                }

                #endregion
            }
            catch (Exception ex)
            {
                Log.LogToFile(ex);
            }

            DbConnection.Close();
        }
        /// <summary>
        /// Rows point at an invoice only through the InvoiceId value; no foreign key is declared.
        /// Several rows may share one InvoiceId.
        /// </summary>
        public void CreateInvoicePoreskeKategorije()
        {
            DbConnection.Open();

            try
            {

                string queryString = "CREATE TABLE IF NOT EXISTS InvoicePoreskeKategorije(" +
                                    "InvoiceId NVARCHAR(50)," +
                                    "TaxCategory NVARCHAR (2)," +
                                    "SifraOsnova NVARCHAR (30)," +
                                    "IzuzeceText NVARCHAR (2000)," +
                                    "BrojOdluke NVARCHAR (30))";
                using (var command = new SQLiteCommand(queryString, DbConnection))
                {
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                Log.LogToFile(ex);
            }

            DbConnection.Close();
        }
        /// <summary>
        /// The timestamp is kept in the NVARCHAR column DateTime, so any ordering on it follows
        /// string comparison of whatever format the writer used.
        /// </summary>
        public void CreateLog()
        {
            DbConnection.Open();

            try
            {

                string queryString = "CREATE TABLE IF NOT EXISTS Log " +
                                     "(Id NVARCHAR (50)," +
                                     "DateTime NVARCHAR (50)," +
                                     "Area NVARCHAR (50)," +
                                     "Log NVARCHAR (4000)," +
                                     "Vrednost NVARCHAR (4000))";
                using (var command = new SQLiteCommand(queryString, DbConnection))
                {
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                Log.LogToFile(ex);
            }
            DbConnection.Close();
        }
        /// <summary>
        /// Unlike the other table methods, a failure here goes to EventLogger as an Error entry
        /// with the full exception text, not to Log.LogToFile.
        /// </summary>
        public void CreateInvoice()
        {
            DbConnection.Open();

            try
            {

                // The date columns are TEXT and the amount is DECIMAL(10,2), which SQLite stores
                // with NUMERIC affinity without enforcing precision. A value such as 12.345 is
                // kept as given.
                string queryString = "CREATE TABLE IF NOT EXISTS Invoice " +
                                     "(Id  NVARCHAR(50)," +
                                     "BrojRacuna NVARCHAR(50)," +
                                     "MestoIzdavanja NVARCHAR(50)," +
                                     "UsloviPlacanja NVARCHAR(50)," +
                                     "Valuta NVARCHAR(50)," +
                                     "DatumIzdavanja TEXT," +
                                     "DatumPrometa TEXT," +
                                     "DatumSlanja TEXT," +
                                     "Tip NVARCHAR(50)," +
                                     "UkupanIznos DECIMAL(10,2)," +
                                     "Napomena NVARCHAR(100)," +
                                     "PredracunId NVARCHAR(50)," +
                                     "InvoiceId NVARCHAR (50)," +
                                     "SalesInvoiceId NVARCHAR (50)," +
                                     "PurchaseInvoiceId NVARCHAR (50)," +
                                     "InvoiceStatus NVARCHAR (1500)," +
                                     "DatumObracunaPDV NVARCHAR (3)," +
                                     "EFakStatus NVARCHAR (20)," +
                                     "EFakStatusDatum TEXT," +
                                     "BrPonude nvarchar(50), " +
                                     "IdPartner NVARCHAR(50))";

                using (var command = new SQLiteCommand(queryString, DbConnection))
                {
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ex.ToString(), EventLogEntryType.Error);
            }
            DbConnection.Close();
        }
        /// <summary>
        /// Apart from InvoiceId and BrojRacuna, which are NOT NULL, every amount column is
        /// nullable, so an absent category is NULL rather than 0.
        /// </summary>
        public void CreateInvoicePreinvoiceTable()
        {
            DbConnection.Open();

            try
            {

                string queryString = "CREATE TABLE IF NOT EXISTS InvoicePreinvoice " +
                                        "( InvoiceId nvarchar(50) NOT NULL, " +
                                        "BrojRacuna  nvarchar(50) NOT NULL, " +
                                        "S20   decimal(10, 2), " +
                                        "Pdv20Iznos    decimal(10, 2), " +
                                        "S10   decimal(10, 2), " +
                                        "PdvS10Iznos   decimal(10, 2), " +
                                        "AEIznos   decimal(10, 2), " +
                                        "OIznos    decimal(10, 2), " +
                                        "EIznos    decimal(10, 2), " +
                                        "RIznos    decimal(10, 2), " +
                                        "ZIznos    decimal(10, 2), " +
                                        "SSIznos   decimal(10, 2), " +
                                        "OEIznos   decimal(10, 2), " +
                                        "NIznos    decimal(10, 2), " +
                                        "Datum\tTEXT) ";

                using (var command = new SQLiteCommand(queryString, DbConnection))
                {
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                Log.LogToFile(ex);
            }
            DbConnection.Close();
        }

        public void CreateItemTable()
        {
            DbConnection.Open();

            try
            {

                // IdInvoice ties each item to an invoice only by value. PoreskaStopa is declared
                // INT while every other amount is DECIMAL.
                string queryString = "CREATE TABLE IF NOT EXISTS Item " +
                                     "(Id  NVARCHAR(50)," +
                                     "RedniBroj NVARCHAR(50)," +
                                     "SifraArtikla NVARCHAR(100)," +
                                     "Opis NVARCHAR(100)," +
                                     "JedinicaMere NVARCHAR(50)," +
                                     "Kolicina DECIMAL(10,2)," +
                                     "JedinicnaCena DECIMAL(10,2)," +
                                     "BrutoCena DECIMAL(10,2)," +
                                     "RabatProcenat DECIMAL(10,2)," +
                                     "RabatIznos DECIMAL(10,2)," +
                                     "PoreskaOsnovica DECIMAL(10,2)," +
                                     "PoreskaStopa INT," +
                                     "IznosPdv DECIMAL(10,2)," +
                                     "Ukupno DECIMAL(10,2)," +
                                     "IdInvoice NVARCHAR(50)," +
                                     "TaxCategory NVARCHAR(2),"+
                                     "InternaSifraArtikla NVARCHAR(50))"; 
                                     
                using (var command = new SQLiteCommand(queryString, DbConnection))
                {
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                Log.LogToFile(ex);
            }
            DbConnection.Close();
        }

        public void CreateProductTable()
        {
            DbConnection.Open();

            try
            {

                // No column is declared unique, so nothing at the database level stops two
                // products from sharing Sifra or BarKod.
                string queryString = "CREATE TABLE IF NOT EXISTS Product " +
                                     "(Id  NVARCHAR(50)," +
                                     "Sifra NVARCHAR(100)," +
                                     "BarKod NVARCHAR(100)," +
                                     "Naziv NVARCHAR(50)," +
                                     "OznakaProizvoda NVARCHAR(50)," +
                                     "KategorijaID NVARCHAR(50)," +
                                     "StandardnaKolicina DECIMAL(10,2)," +
                                     "JedinicaMere NVARCHAR(50)," +
                                     "DobavljacID NVARCHAR(50)," +
                                     "VPCDobavljaca DECIMAL(10,2)," +
                                     "RabatPr DECIMAL(10,2)," +
                                     "PorezPrDobavljaca DECIMAL(10,2)," +
                                     "MPCDobavljaca DECIMAL(10,2)," +
                                     "ZavisniTrosak DECIMAL(10,2)," +
                                     "ZadnjaNabavnaCena DECIMAL(10,2)," +
                                     "MarzaPr DECIMAL(10,2)," +
                                     "MarzaIznos DECIMAL(10,2)," +
                                     "VeleprodajnaCena DECIMAL(10,2)," +
                                     "Porez DECIMAL(10,2)," +
                                     "MaloprodajnaCena DECIMAL(10,2)," +
                                     "Jemstvo DECIMAL(10,2)," +
                                     "Popust DECIMAL(10,2))";
                using (var command = new SQLiteCommand(queryString, DbConnection))
                {
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                Log.LogToFile(ex);
            }
            DbConnection.Close();
        }

        public void CreateCategoryTable()
        {
            DbConnection.Open();

            try
            {

                // A plain Id and Value lookup table, created empty; nothing in this class seeds
                // it.
                string queryString = "CREATE TABLE IF NOT EXISTS Category " +
                                     "( Id NVARCHAR(50), " +
                                     "Value NVARCHAR(50))";
                using (var command = new SQLiteCommand(queryString, DbConnection))
                {
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                Log.LogToFile(ex);
            }

            DbConnection.Close();
        }

        public void CreateDocumentTypeTable()
        {
            DbConnection.Open();

            try
            {

                // Same shape as Category. FillDocumentTypeTable and the DocumentType class read
                // and write it.
                string queryString = "CREATE TABLE IF NOT EXISTS DocumentType " +
                                     "( Id NVARCHAR(50), Value NVARCHAR(50))";
                using (var command = new SQLiteCommand(queryString, DbConnection))
                {
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                Log.LogToFile(ex);
            }

            DbConnection.Close();
        }

        /// <summary>
        /// Adds the four DocumentTypes members, then writes a Settings row with SettingsKey
        /// DocumentTypeInit and SettingsValue true. No existing rows are checked here, so each call
        /// inserts the four rows again.
        /// </summary>
        public void FillDocumentTypeTable()
        {
            DbConnection.Open();

            try
            {
                var queryString = "INSERT INTO DocumentType (Id,Value) ";
                // Interpolating an enum value yields its member name. Id therefore holds text such
                // as ZAHTEV_ZA_UPLATU, and Value holds what EnumHelper.GetDescription returns for
                // that member.
                var queryStringValues = $"VALUES ('{DocumentTypes.ZAHTEV_ZA_UPLATU}', '{EnumHelper.GetDescription(DocumentTypes.ZAHTEV_ZA_UPLATU)}'),"
                                + $"('{DocumentTypes.PRIMLJENI_AVANS}', '{EnumHelper.GetDescription(DocumentTypes.PRIMLJENI_AVANS)}'),"
                                + $"('{DocumentTypes.DATA_U_OBE_VALUTE}', '{EnumHelper.GetDescription(DocumentTypes.DATA_U_OBE_VALUTE)}'),"
                                + $"('{DocumentTypes.INTERNI_PRENOS}', '{EnumHelper.GetDescription(DocumentTypes.INTERNI_PRENOS)}')";

                // The four tuples form one multi-row VALUES clause, so all four rows are inserted
                // by a single statement.
                queryString += queryStringValues;

                using (var command = new SQLiteCommand(queryString, DbConnection))
                {
                    command.ExecuteNonQuery();
                }

                // This runs as a separate command with no transaction. If it fails, the
                // DocumentType rows above stay in place and the error is only logged. The other
                // Settings columns of this row stay NULL.
                var createQueryString = "INSERT INTO Settings (SettingsKey,SettingsValue) " +
                                        "VALUES ('DocumentTypeInit','true')";
                using (var command = new SQLiteCommand(createQueryString, DbConnection))
                {
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                Log.LogToFile(ex);
            }
            DbConnection.Close();
        }

        public void CreateCardTable()
        {
            DbConnection.Open();

            try
            {

                string queryString = "CREATE TABLE IF NOT EXISTS Card " +
                                     "(Id  NVARCHAR(50)," +
                                     "PartnerId NVARCHAR(100)," +
                                     "DocumentNumber NVARCHAR(100)," +
                                     "DocumentType NVARCHAR(50)," +
                                     "CreateDate TEXT," +
                                     "Debt DECIMAL(10,2)," +
                                     "Demand DECIMAL(10,2)," +
                                     "Balance DECIMAL(10,2)," +
                                     "Reference NVARCHAR(100), " +
                                     "DocumentDate\tTEXT)";
                using (var command = new SQLiteCommand(queryString, DbConnection))
                {
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                Log.LogToFile(ex);
            }
            DbConnection.Close();
        }

        public void CreateMigrationHistoryTable()
        {
            DbConnection.Open();

            try
            {

                string queryString = "CREATE TABLE IF NOT EXISTS MigrationHistory " +
                                     "(Id  NVARCHAR(50)," +
                                     "Version NVARCHAR(50)," +
                                     "MigrationDate NVARCHAR(50)," +
                                     "ExceptionLog NVARCHAR(100))";
                using (var command = new SQLiteCommand(queryString, DbConnection))
                {
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                Log.LogToFile(ex);
            }
            DbConnection.Close();
        }

        /// <summary>
        /// Reads the JSON file at Resources.PoreskaIzuzecaJson and emits one INSERT per object in
        /// its Izuzeca array. Nothing is executed here; CreatePoreskaIzuzecaTable runs the result.
        /// </summary>
        public string PoreskaIzuzecaInsertSql()
        {
            string text = File.ReadAllText(Resources.PoreskaIzuzecaJson);
            JObject json = JObject.Parse(text);
            var verzija = json["Verzija"].ToString();
            // If Izuzeca is missing, items is null and the foreach throws. Each element must be a
            // JSON object or the cast below throws.
            JToken items = json["Izuzeca"];

            var query = new StringBuilder();

            foreach (JToken item in items)
            {
                JObject job = (JObject)item;

                // Every value, ReasonId included, is quoted after Escape. A missing property gives
                // a null token, Escape returns null and interpolation renders it as nothing, so
                // the column gets '' rather than NULL. A Law value It's is written as 'It''s'.
                query.AppendLine("INSERT INTO PoreskaIzuzeca(ReasonId,Key,Law,Article,Paragraph,Point,Subpoint,Text,FreeFormNote,ActiveFrom,ActiveTo,Category) " +
                            $"VALUES ('{Escape(job["ReasonId"])}','{Escape(job["Key"])}','{Escape(job["Law"])}','{Escape(job["Article"])}','{Escape(job["Paragraph"])}','{Escape(job["Point"])}','{Escape(job["Subpoint"])}'" +
                            $",'{Escape(job["Text"])}','{Escape(job["FreeFormNote"])}','{Escape(job["ActiveFrom"])}','{Escape(job["ActiveTo"])}','{Escape(job["Category"])}');");
            }

            return query.ToString();
        }
        /// <summary>
        /// Same approach over the Settings array, taking Key and Val from each object. Only
        /// SettingsKey and SettingsValue are filled, so ConfigCollectionId, SettingsGroup and
        /// SettingsDescription stay NULL.
        /// </summary>
        public string SettingsInsertSql()
        {
            string text = File.ReadAllText(Resources.Settings);
            JToken items = JObject.Parse(text)["Settings"];

            var query = new StringBuilder();

            foreach (JToken item in items)
            {
                JObject job = (JObject)item;

                query.AppendLine("INSERT INTO Settings(SettingsKey,SettingsValue) " +
                            $"VALUES ('{Escape(job["Key"])}', '{Escape(job["Val"])}');");
            }

            return query.ToString();
        }

        // CREATE TABLE IF NOT EXISTS vraća 0 i kada tabela postoji: seme se upisuje samo u praznu tabelu
        private bool IsEmpty(string table)
        {
            // The table name is interpolated because SQL parameters cannot stand for identifiers;
            // both callers here pass literal names. The method uses the connection its caller
            // already opened. COUNT(*) comes back as a long, which Convert.ToInt32 narrows.
            using (var command = new SQLiteCommand($"SELECT COUNT(*) FROM {table}", DbConnection))
                return Convert.ToInt32(command.ExecuteScalar()) == 0;
        }

        /// <summary>
        /// Doubles each single quote, which is how SQL writes a quote inside a quoted literal: It's
        /// becomes It''s. A null token yields null because the ?. short-circuits the whole chain.
        /// </summary>
        private static string Escape(JToken token)
        {
            return token?.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Applies the column additions listed in the JSON at Resources.UpdateDbFile, at most once
        /// per Verzija value. For each entry in Tabele it lists the table's current columns, then
        /// runs the Komanda of every Update item whose Kolona is not among them. A MigrationHistory
        /// row is written only after all of them succeed.
        /// </summary>
        public void UpdateDB()
        {
            string text = File.ReadAllText(Resources.UpdateDbFile);
            JObject json = JObject.Parse(text);

            Entity.MigrationHistory migration = new Entity.MigrationHistory();

            FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            string version = string.Format("{0}.{1}.{2}", versionInfo.FileMajorPart, versionInfo.FileMinorPart, versionInfo.FileBuildPart);

            var verzija = json["Verzija"].ToString();

            // CheckMigrationExist opens and closes the connection itself, so it has to run here,
            // while the connection is still closed, before the Open below.
            if (CheckMigrationExist(verzija) == false)
            {
                //Update DB
                #region Update DB

                DbConnection.Open();

                try
                {
                    JToken tabele = json["Tabele"];

                    foreach (JToken tabela in tabele)
                    {
                        JObject job = (JObject)tabela;

                        string sql = $"PRAGMA table_info({job["Naziv"]});";

                        using (SQLiteCommand cmd = new SQLiteCommand(sql, DbConnection))
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            int nameIndex = reader.GetOrdinal("name");
                            List<string> columnNames = Read(reader, nameIndex);

                            JToken columnUpdates = job["Update"];
                            foreach (JToken param in columnUpdates)
                            {
                                JObject columnUpdate = (JObject)param;

                                // The match is ordinal and case-sensitive, so Kolona must be
                                // spelled with the same case as in the table. Because existing
                                // columns are skipped, a run that failed partway can be repeated
                                // without re-adding columns.
                                bool columnExists = columnNames.Exists(x => x == columnUpdate["Kolona"].ToString());

                                if (columnExists == false)
                                {
                                    // Komanda is executed exactly as written in the JSON, so it
                                    // must be complete SQL, such as an ALTER TABLE that adds the
                                    // column named in Kolona.
                                    using (var command = new SQLiteCommand(columnUpdate["Komanda"].ToString(), DbConnection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                            }

                        }
                    }

                    // Upis Migracija
                    migration.Id = Guid.NewGuid().ToString();
                    // Reached only when every command succeeded, since any exception jumps to the
                    // catch. A failed version is therefore tried again on the next call.
                    migration.Version = verzija;
                    migration.MigrationDate = DateTime.Now;
                    // Called while the connection is still open, as AddToMigrationHistoryTable
                    // requires.
                    AddToMigrationHistoryTable(migration);

                }
                catch (Exception ex)
                {
                    Log.LogToFile(ex);
                }
                finally
                {
                    DbConnection.Close();
                }

                #endregion
            }

            DbConnection.Close();

        }

        /// <summary>
        /// Advances the reader to its end, collecting the string at nameIndex from every row. With
        /// no rows it returns an empty list.
        /// </summary>
        private List<string> Read(SQLiteDataReader reader, int nameIndex)
        {
            var entities = new List<string>();

            while (reader.Read())
            {
                entities.Add(reader.GetString(nameIndex));
            }

            return entities;
        }

        /// <summary>
        /// Returns true when a MigrationHistory row has exactly this Version. A null version is
        /// searched as the empty string. Presence is judged by the read value being non-empty, so
        /// an empty or null version is always reported as absent. A missing MigrationHistory table
        /// makes the query throw, and nothing here catches it.
        /// </summary>
        private bool CheckMigrationExist(string version)
        {


            var result = "";

            DbConnection.Open();

            using (SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM MigrationHistory WHERE Version = @version;", DbConnection))
            {
                cmd.Parameters.AddWithValue("@version", version ?? string.Empty);

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Every matching row carries the same Version, so overwriting on each row
                        // leaves that value once at least one row exists.
                        result = reader["Version"].ToString();
                    }
                }
            }

            DbConnection.Close();

            if (result == "")
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Expects DbConnection to be open already and neither opens nor closes it. Errors are
        /// logged here and not rethrown, so the catch in UpdateDB never sees a failed history
        /// insert.
        /// </summary>
        private void AddToMigrationHistoryTable(Entity.MigrationHistory migration)
        {

            try
            {

                var queryString = "INSERT INTO MigrationHistory (Id,Version,MigrationDate,ExceptionLog) ";
                var queryStringValues = "VALUES (@id, @version, @migrationDate, @exceptionLog)";

                queryString += queryStringValues;

                using (var command = new SQLiteCommand(queryString, DbConnection))
                {
                    command.Parameters.AddWithValue("@id", migration.Id ?? string.Empty);
                    command.Parameters.AddWithValue("@version", migration.Version ?? string.Empty);
                    // The date is formatted by interpolation, using the current culture's default
                    // DateTime pattern, so the stored text depends on the machine's culture
                    // settings.
                    command.Parameters.AddWithValue("@migrationDate", $"{migration.MigrationDate}");
                    command.Parameters.AddWithValue("@exceptionLog", migration.ExceptionLog ?? string.Empty);
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                Log.LogToFile(ex);
            }
        }


    }
}
