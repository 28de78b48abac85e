/*
 * Concrete IInterface implementation over BaseUi whose Setup does nothing when called.
 */
using Brabetia.UI.Contracts;



namespace Brabetia.UI.Data
{
    public class Interface : BaseUi, IInterface
    {
        public void Setup()
        {
        }
    }
}
