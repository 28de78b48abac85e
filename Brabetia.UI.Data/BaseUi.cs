/*
 * Declares an empty base class, with no members, that Interface derives from.
 */
using Brabetia.UI;

namespace Brabetia.UI.Data
{
    public class BaseUi
    {
    }
}
