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
                    for (var fieldCount = 0; fieldCount < rd.FieldCount; fieldCount++)
                    {
                        var colName = rd.GetName(fieldCount);
                        var colValue = rd.IsDBNull(fieldCount) ? null : rd.GetValue(fieldCount).ToString();
                        ((IDictionary<string, object>)row).Add(colName, colValue);
                    }
                    rows.Add(row);
                }

                return rows;
            }
            catch (Exception ex)
            {
                Log.LogToFile(ex);
                throw new Exception("Ne mogu da konvertujem SQLiteDataReader");
            }

        }
    }
}
