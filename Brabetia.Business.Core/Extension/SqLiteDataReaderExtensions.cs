/*
 * Reads every remaining row of an open SQLite reader into a list of dynamic objects, one per row,
 * with one member per column holding the value as text. The reader ends up at its end and is not
 * closed or disposed here.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Dynamic;

namespace Brabetia.Business.Core.Extension
{
    public static class SqLiteDataReaderExtensions
    {
        public static List<ExpandoObject> ConvertToObject(this SQLiteDataReader rd)
        {
            try
            {
                var rows = new List<ExpandoObject>();

                while (rd.Read())
                {
                    var row = new ExpandoObject();
                    // Add on the dictionary view throws when two columns share a name, and that
                    // failure lands in the catch below.
                    for (var i = 0; i < rd.FieldCount; i++)
                    {
                        var colName = rd.GetName(i);
                        // DBNull becomes null and every other value is stored as its ToString
                        // text, so the original types are lost; a 42 becomes "42".
                        var colValue = rd.IsDBNull(i) ? null : rd.GetValue(i).ToString();
                        ((IDictionary<string, object>)row).Add(colName, colValue);
                    }
                    rows.Add(row);
                }

                return rows;
            }
            catch (Exception ex)
            {
                Log.LogToFile(ex);
                // Any failure is logged and replaced by a generic exception with no inner
                // exception, so the original type and stack survive only in the log.
                throw new Exception("Ne mogu da konvertujem SQLiteDataReader");
            }

        }
    }
}
