/*
 * Creates, reads and replaces the request id linked to an invoice in the InvoiceRequest table.
 * Each method opens the shared DbConnection and closes it in a finally block, so exceptions reach
 * the caller.
 */
using System;
using System.Data.SQLite;
using Brabetia.Data.Contracts;
using Brabetia.Data.Entity;

namespace Brabetia.Data.SqlLite
{
    class InvoiceRequest : SqlLiteBase,IInvoiceRequest
    {
        /// <summary>
        /// Inserts a row with a new 32-digit hexadecimal GUID and returns the id read back by
        /// GetRequestIdForInvoice. If the invoice already had rows, that read returns whichever row
        /// comes last, not necessarily the one just inserted.
        /// </summary>
        public string CreateRequestId(string invoiceId)
        {
            DbConnection.Open();
            try
            {
                using (var dbCmd = new SQLiteCommand("INSERT INTO InvoiceRequest (InvoiceId, RequestId) VALUES (@InvoiceId, @RequestId)", DbConnection))
                {
                    dbCmd.Parameters.AddWithValue("@InvoiceId", invoiceId ?? string.Empty);
                    dbCmd.Parameters.AddWithValue("@RequestId", Guid.NewGuid().ToString("N"));
                    dbCmd.ExecuteNonQuery();
                }
            }
            finally
            {
                DbConnection.Close();
            }
            // Runs after the finally block has closed the connection, because
            // GetRequestIdForInvoice opens it again itself.
            return GetRequestIdForInvoice(invoiceId);
        }

        /// <summary>
        /// Returns the RequestId of the last row read, or an empty string when the invoice has
        /// none.
        /// </summary>
        public string GetRequestIdForInvoice(string invoiceId)
        {
            var sql = "SELECT * FROM InvoiceRequest WHERE InvoiceId=@InvoiceId";
            var reqId = string.Empty;
            DbConnection.Open();
            try
            {
                using (var dbCmd = new SQLiteCommand(sql, DbConnection))
                {
                    dbCmd.Parameters.AddWithValue("@InvoiceId", invoiceId ?? string.Empty);
                    using (var reader = dbCmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            reqId = reader["RequestId"].ToString();
                        }
                    }
                }
            }
            finally
            {
                DbConnection.Close();
            }
            return reqId;
        }

        /// <summary>
        /// Replaces the RequestId on every row for the invoice. The new id is returned even when no
        /// row matched, because the affected-row count is not checked.
        /// </summary>
        public string UpdateRequestId(string invoiceId)
        {
            var requestId = Guid.NewGuid().ToString("N");
            var sql = "update InvoiceRequest set RequestId=@RequestId where InvoiceId=@InvoiceId";
            DbConnection.Open();
            try
            {
                using (var dbCmd = new SQLiteCommand(sql, DbConnection))
                {
                    dbCmd.Parameters.AddWithValue("@RequestId", requestId);
                    dbCmd.Parameters.AddWithValue("@InvoiceId", invoiceId ?? string.Empty);
                    dbCmd.ExecuteNonQuery();
                }
            }
            finally
            {
                DbConnection.Close();
            }
            return requestId;
        }
    }
}
