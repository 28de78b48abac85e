/*
 * Serves as the single entry point to the business repositories: each property hands out one
 * repository through its contract interface, building it with new on first read and returning that
 * same instance on every later read from the same App object. The backing fields start null and
 * are set only inside their getters, so nothing is built until a caller asks for it, and two App
 * instances never share a repository. The repositories defined in this document derive from
 * GenericRepo, so each one also creates its own data-layer object lazily when it first uses
 * DataApp.
 */
using Brabetia.Business.Contracts;

namespace Brabetia.Business.Repo
{
    public class App : IApp
    {
        /// <summary>
        /// Backing fields for the lazy properties below. Each stays null until its property is
        /// first read, then holds the one instance that property returns from then on.
        /// </summary>
        private IPartner _iPartner;
        private ISetup _iSetup;
        private IItem _iItem;
        private IInvoice _iInvoice;
        private ISettings _iSettings;
        private ICard _iCard;
        private IProduct _iProduct;
        private ICategory _iCategory;
        private IMigrationHistory _iMigrationHistory;
        private ILicense _iLicense;
        private IDocumentType _iDocumentType;
        private IExcel _iExcel;
        private IInvoiceRequest _iInvoiceRequest;
        /// <summary>
        /// Holds the value behind PoreskaIzuzeca and follows the same lazy rule as the fields
        /// above.
        /// </summary>
        private IPoreskaIzuzeca _poreskaIzuzeca;
        public IPoreskaIzuzeca PoreskaIzuzeca
        {
            get
            {
                // The null check is the only place this field gets set. The first read builds a
                // PoreskaIzuzecaRepo, and every later read returns that object, so state held in
                // the repository persists for the life of this App.
                if (_poreskaIzuzeca == null)
                    _poreskaIzuzeca = new PoreskaIzuzecaRepo();

                return _poreskaIzuzeca;
            }
        }

        public ISetup Setup
        {
            get
            {
                // On first access a SetupRepo is created, and later calls reuse it. The remaining
                // properties follow this pattern, each with its own field.
                if (_iSetup == null)
                    _iSetup = new SetupRepo();

                return _iSetup;
            }
        }

        public ILicense License
        {
            get
            {
                if (_iLicense == null)
                    _iLicense = new LicenseRepo();

                return _iLicense;
            }
        }
        public IPartner Partner
        {
            get
            {
                if (_iPartner == null)
                    _iPartner = new PartnerRepo();

                return _iPartner;
            }
        }

        public IItem Item
        {
            get
            {
                if (_iItem == null)
                    _iItem = new ItemRepo();

                return _iItem;
            }
        }

        public IInvoice Invoice
        {
            get
            {
                if (_iInvoice == null)
                    _iInvoice = new InvoiceRepo();

                return _iInvoice;
            }
        }

        public ISettings Settings
        {
            get
            {
                if (_iSettings == null)
                    _iSettings = new SettingsRepo();

                return _iSettings;
            }
        }

        public ICard Card
        {
            get
            {
                if (_iCard == null)
                    _iCard = new CardRepo();

                return _iCard;
            }
        }

        public IProduct Product
        {
            get
            {
                if (_iProduct == null)
                    _iProduct = new ProductRepo();

                return _iProduct;
            }
        }

        public ICategory Category
        {
            get
            {
                if (_iCategory == null)
                    _iCategory = new CategoryRepo();

                return _iCategory;
            }
        }


        public IMigrationHistory MigrationHistory
        {
            get
            {
                if (_iMigrationHistory == null)
                    _iMigrationHistory = new MigrationHistoryRepo();

                return _iMigrationHistory;
            }
        }


        public IDocumentType DocumentType
        {
            get
            {
                if (_iDocumentType == null)
                    _iDocumentType = new DocumentTypeRepo();

                return _iDocumentType;
            }
        }

        public IExcel ExcelReporting
        {
            get
            {
                // The property name differs from its interface and field name, but it still
                // creates an ExcelReportingRepo once and caches it in _iExcel.
                if (_iExcel == null)
                    _iExcel = new ExcelReportingRepo();

                return _iExcel;
            }
        }

        public IInvoiceRequest InvoiceRequest
        {
            get
            {
                // The lazy-create-then-cache pattern is the same as for the other properties. A
                // new InvoiceRequestRepo is built only while _iInvoiceRequest is still null.
                if (_iInvoiceRequest==null)
                    _iInvoiceRequest = new InvoiceRequestRepo(); 
                
                return _iInvoiceRequest;
            }
        }


    }
}
