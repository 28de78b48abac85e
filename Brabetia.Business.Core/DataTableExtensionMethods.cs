/*
 * Turns a sequence of dynamic rows into a DataTable. Each row must cast to IDictionary<string,
 * object>, and the table's columns are the union of the keys seen so far.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Brabetia.Business.Core
{
    public static class DataTableExtensionMethods
    {
        public static DataTable ToDataTable(this IEnumerable<dynamic> items)
        {
            var data = items.ToArray();
            // An empty sequence returns null rather than an empty table, so callers must check for
            // null.
            if (!data.Any()) return null;

            var dt = new DataTable();
            foreach (var d in data)
            {
                foreach (var key in ((IDictionary<string, object>)d).Keys)
                {
                    if (!dt.Columns.Contains(key))
                        dt.Columns.Add(key);
                }
                // Values are added by position in the dictionary's own key order, not matched to
                // columns by name, so rows line up only when they share the same keys in the same
                // order.
                dt.Rows.Add((((IDictionary<string, object>)d).Values).ToArray());
            }

            return dt;
        }
    }
}
