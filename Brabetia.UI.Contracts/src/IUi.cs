/*
 * IUi exposes an IInterface whose sole member, Setup, takes and returns nothing.
 */
namespace Brabetia.UI.Contracts
{
    public interface IInterface
    {
        void Setup();
    }

    public interface IUi
    {
        IInterface Interface { get; }
    }
}
