/*
 * Acts as the single entry point to the SQLite data layer, exposing one repository object per
 * table through interface-typed properties. Most properties create their repository on first read
 * and return the same instance afterwards, for the lifetime of this DataApp. DataApp itself
 * derives from SqlLiteBase, and its ExecuteSql method uses that inherited connection to run raw
 * SQL text.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using Brabetia.Business.Core;
using Brabetia.Business.Core.Extension;
using Brabetia.Data.Contracts;
using System.Data.SQLite;

namespace Brabetia.Data.SqlLite
{
    public class DataApp : SqlLiteBase, IDataApp
    {
        /// <summary>
        /// Unlike the other properties, this one creates a new InvoiceAttachment on every read and
        /// caches nothing.
        /// </summary>
        public IPrilog Prilog => new InvoiceAttachment();

        private IPoreskaKategorija _poreskaKategorija;

        public IPoreskaKategorija PoreskaKategorija
        {
            // The ?? assignment creates the repository only when the field is still null. Later
            // reads reuse that object.
            get { return _poreskaKategorija ?? (_poreskaKategorija = new PoreskaKategorija()); }
        }

        private IAvansniRacun _avansniRacun;
        public IAvansniRacun AvansniRacun
        {
            get { return _avansniRacun ?? (_avansniRacun = new AvansniRacun()); }
        }

       private IPoreskaIzuzeca _poreskaIzuzeca;
        public IPoreskaIzuzeca PoreskaIzuzeca
        {
            get { return _poreskaIzuzeca ?? (_poreskaIzuzeca = new PoreskaIzuzeca()); }
        }


        private IPartner _iPartner;
        public IPartner Partner
        {
            get { return _iPartner ?? (_iPartner = new Partner()); }
        }

        private IItem _iItem;
        public IItem Item
        {
            get { return _iItem ?? (_iItem = new Item()); }
        }

        private IInvoice _iInvoice;
        public IInvoice Invoice
        {
            get { return _iInvoice ?? (_iInvoice = new Invoice()); }
        }

        private ISettings _iSettings;

        public ISettings Settings
        {
            get { return _iSettings ?? (_iSettings = new Settings()); }
        }

        private ICard _iCard;

        public ICard Card { get { return _iCard ?? (_iCard = new Card()); } }

        private IProduct _iProduct;

        public IProduct Product { get { return _iProduct ?? (_iProduct = new Product()); } }

        private ICategory _iCategory;
        public ICategory Category { get { return _iCategory ?? (_iCategory = new Category()); } }

        private IMigrationHistory _iMigrationHistory;
        public IMigrationHistory MigrationHistory { get { return _iMigrationHistory ?? (_iMigrationHistory = new MigrationHistory()); } }

        private IDocumentType _iDocumentType;
        public IDocumentType DocumentType { get { return _iDocumentType ?? (_iDocumentType = new DocumentType()); } }

        private IInvoiceRequest _iInvoiceRequest;
        public IInvoiceRequest InvoiceRequest { get { return _iInvoiceRequest ?? (_iInvoiceRequest = new InvoiceRequest()); } }

        /// <summary>
        /// Runs the given text as-is, with no parameters, and returns each result row as an
        /// ExpandoObject built by the ConvertToObject extension. Any text that reaches this method
        /// is executed in full.
        /// </summary>
        public List<ExpandoObject> ExecuteSql(string sql)
        {
            try
            {
                DbConnection.Open();

                using (var command = new SQLiteCommand(sql, DbConnection))
                using (var sqLiteDataReader = command.ExecuteReader())
                {
                    var result = sqLiteDataReader.ConvertToObject();
                    // The connection is closed before returning, while the reader is still inside
                    // its using block. The reader and the command are disposed after this point.
                    DbConnection.Close();

                    return result;
                }
            }
            catch (Exception ex)
            {
                // The original exception is logged and then replaced by a new Exception with a
                // fixed message. Callers lose the original type and stack trace, which survive
                // only in the log.
                DbConnection.Close();
                Log.LogToFile(ex);
                throw new Exception("Ne mogu da izvrsim Sql!");
            }
        }
    }
}
