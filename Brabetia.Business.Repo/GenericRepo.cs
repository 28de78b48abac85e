/*
 * Base class that gives each derived repository its own data-layer object, created on the first
 * read of DataApp and reused afterward.
 */
using Brabetia.Data.Contracts;
using Brabetia.Data.SqlLite;

namespace Brabetia.Business.Repo
{
    public class GenericRepo
    {
        /// <summary>
        /// Null until DataApp is first read, and never shared between repository instances.
        /// </summary>
        private IDataApp _iDataApp;
        public IDataApp DataApp
        {
            get
            {
                if (_iDataApp == null)
                    _iDataApp = new DataApp();

                return _iDataApp;
            }
        }
    }
}
