/*
 * Declares an empty public class that has no members.
 */
namespace Brabetia.Data.SqlLite {
    public class SalesChangesResponse {
    }
}
