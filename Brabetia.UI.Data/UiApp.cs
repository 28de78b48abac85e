/*
 * Lazily creates one Interface on first read of the property and returns that instance thereafter.
 */
using Brabetia.UI.Contracts;

namespace Brabetia.UI.Data
{
    public class UiApp : IUi
    {
        /// <summary>
        /// Stays null until first property read.
        /// </summary>
        private IInterface _iInterface;

        public IInterface Interface
        {
            get
            {
                if (_iInterface is null)
                {
                    _iInterface = new Interface();
                }

                return _iInterface;
            }
        }
    }
}
