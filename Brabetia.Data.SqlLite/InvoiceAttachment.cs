/*
 * Adds and lists file attachments for invoices in a SQLite table, using the DbConnection inherited
 * from SqlLiteBase. Each method opens the connection, runs one command and closes it. On failure,
 * each method logs the exception, closes the connection and rethrows.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using Brabetia.Business.Core;
using Brabetia.Data.Contracts;
using Brabetia.Data.Entity;
using Brabetia.Data.SqlLite.Extensions;

namespace Brabetia.Data.SqlLite
{
    public class InvoiceAttachment : SqlLiteBase, IPrilog
	{
	    /// <summary>
	    /// Unlike the Invoice writers, values are bound exactly as given, with no null-to-empty
	    /// replacement. A null property is passed straight to the parameter.
	    /// </summary>
	    public void AddToInvoiceAttachmentTable(Entity.InvoiceAttachment attachment)
	    {
            try
            {
                DbConnection.Open();
                string sql = "INSERT INTO InvoiceAttachment (Id,InvoiceId,FileName,File,MimeType) ";
                string values = "VALUES (@Id, @InvoiceId, @FileName, @File, @MimeType)";
                sql = sql + values;
                using (var dbCmd = new SQLiteCommand(sql, DbConnection))
                {
                    dbCmd.Parameters.AddWithValue("@Id", attachment.Id);
                    dbCmd.Parameters.AddWithValue("@InvoiceId", attachment.InvoiceId);
                    dbCmd.Parameters.AddWithValue("@FileName", attachment.FileName);
                    dbCmd.Parameters.AddWithValue("@File", attachment.File);
                    dbCmd.Parameters.AddWithValue("@MimeType", attachment.MimeType);
                    dbCmd.ExecuteNonQuery();
                }
                DbConnection.Close();
            }
            catch (Exception ex)
            {
                Log.LogToFile(ex);
                DbConnection.Close();
                throw;
            }

        }


        /// <summary>
        /// Returns every attachment row for the invoice, mapped with ToInvoiceAttachmentEntity, or
        /// an empty list when none exist. A null id is searched as the empty string.
        /// </summary>
        public List<Entity.InvoiceAttachment> GetPriloziByInvoiceId(string invoiceId)
        {
            var prilozi = new List<Entity.InvoiceAttachment>();
            try
            {

                DbConnection.Open();

                using (var dbCmd = new SQLiteCommand("SELECT * FROM InvoiceAttachment WHERE InvoiceId = @InvoiceId", DbConnection))
                {
                    dbCmd.Parameters.AddWithValue("@InvoiceId", invoiceId ?? string.Empty);
                    using (var reader = dbCmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            prilozi.Add(reader.ToInvoiceAttachmentEntity());

                        }
                    }
                }
                DbConnection.Close();
            }
            catch (Exception ex)
            {
                Log.LogToFile(ex);
                DbConnection.Close();
                throw;
            }
            return prilozi;
        }
    }
}
