/*
 * Writes a single row into InvoicePoreskeKategorije that ties an invoice Id to a tax category,
 * together with the SifraOsnova, BrojOdluke and IzuzeceText values.
 */
using System;
using System.Data.SQLite;
using Brabetia.Data.Contracts;
using Brabetia.Data.Entity;
using Brabetia.Data.SqlLite.Extensions;

// ReSharper disable once CheckNamespace
namespace Brabetia.Data.SqlLite{
    public class PoreskaKategorija : SqlLiteBase, IPoreskaKategorija{
        #region Metode
        /// <summary>
        /// Opens the inherited connection, binds all five values as text and closes the connection
        /// in a finally block even if the insert throws. The statement names no Id column.
        /// </summary>
        public void AddToPoreskaKategorijaTable(InvoicePoreskeKategorija entity){
            DbConnection.Open();
            try
            {
                string sql = "INSERT INTO InvoicePoreskeKategorije (InvoiceId,TaxCategory,SifraOsnova,BrojOdluke, IzuzeceText) ";
                string values = "VALUES (@InvoiceId, @TaxCategory, @SifraOsnova, @BrojOdluke, @IzuzeceText)";
                sql = sql + values;

                using(var command = new SQLiteCommand(sql, DbConnection)){
                    command.Parameters.AddWithValue("@InvoiceId", ToSqlText(entity.InvoiceId));
                    command.Parameters.AddWithValue("@TaxCategory", ToSqlText(entity.TaxCategory));
                    command.Parameters.AddWithValue("@SifraOsnova", ToSqlText(entity.SifraOsnova));
                    command.Parameters.AddWithValue("@BrojOdluke", ToSqlText(entity.BrojOdluke));
                    command.Parameters.AddWithValue("@IzuzeceText", ToSqlText(entity.IzuzeceText));
                    command.ExecuteNonQuery();
                }
            }
            finally
            {
                DbConnection.Close();
            }
        }

        /// <summary>
        /// Null becomes an empty string before binding, so no NULL is written.
        /// </summary>
        private static string ToSqlText(object value){
            return Convert.ToString(value);
        }

        #endregion

    }
}
