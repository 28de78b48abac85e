/*
 * Brings the database to a ready state at startup. It creates the database, a log directory and
 * each table, then seeds and updates the data.
 */
using Brabetia.Business.Contracts;
using Brabetia.Data.SqlLite;

namespace Brabetia.Business.Repo
{
    public class SetupRepo : GenericRepo, ISetup
    {
        public void AppStart()
        {
            DbManagment manage = new DbManagment();
            manage.CreateDB();
            
            manage.CreateLogDirectory();
            manage.CreateInvoice();
            manage.CreateSettingsTable();
            manage.CreateItemTable();
            manage.CreatePartnerTable();
            manage.CreateCardTable();
            manage.CreateInvoicePreinvoiceTable();
            manage.CreateProductTable();
            manage.CreateCategoryTable();
            manage.CreateInvoiceRequestTable();
            manage.CreatePoreskaIzuzecaTable();
            manage.CreateLog();
            manage.CreateInvoicePoreskeKategorije();
            manage.CreateInvoiceAttachmentTable();
            manage.CreateMigrationHistoryTable();
            manage.CreateDocumentTypeTable();
            // Document types are filled only while the DocumentTypeInit setting is null or empty.
            // This read needs the settings table, which is created earlier in this sequence.
            if (string.IsNullOrEmpty(DataApp.Settings.GetSettingsValue("DocumentTypeInit").SettingsValue))
            {
                manage.FillDocumentTypeTable();
            }
            // Unlike the document type fill, this runs on every start. UpdateDB comes last, after
            // every table has been created.
            manage.PoreskaIzuzecaInsertSql();
            manage.UpdateDB();
        }
    }
}
