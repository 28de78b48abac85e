/*
 * Stores and reads invoice rows in a SQLite database through the DbConnection inherited from
 * SqlLiteBase, and maps result rows to Entity.Invoice and related entities with reader extension
 * methods. Every method opens that shared connection, runs one command or script, and closes it
 * again on its normal path. Because of this, calls must not overlap, and a method that needs a
 * prior lookup runs it before opening the connection itself. Most writes turn null strings and
 * dates into empty strings, so stored rows use empty text, not NULL, for missing values. Error
 * handling varies by method: some rethrow, one replaces the exception, and others log and return a
 * neutral result.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using Brabetia.Business.Core;
using Brabetia.Business.ViewModel;
using Brabetia.Data.Contracts;
using Brabetia.Data.Entity;
using Brabetia.Data.SqlLite.Extensions;

namespace Brabetia.Data.SqlLite
{
	class Invoice : SqlLiteBase, IInvoice
	{
        /// <summary>
        /// Inserts the invoice row and a matching InvoiceRequest row with a new request id, so a
        /// later GetRequestIdForInvoice call finds an id for this invoice without calling
        /// CreateRequestId. The caller must supply Id, because both rows are keyed by it.
        /// </summary>
        public void AddToInvoiceTable(Entity.Invoice _invoice)
        {
            DbConnection.Open();
            try
            {
                string sql = "INSERT INTO Invoice (Id,BrojRacuna,MestoIzdavanja,UsloviPlacanja,Valuta,DatumIzdavanja, DatumPrometa,DatumSlanja,Tip,UkupanIznos,Napomena,IdPartner,PredracunId,DatumObracunaPDV,InvoiceId,SalesInvoiceId,PurchaseInvoiceId,BrPonude)";
                sql = sql + "VALUES (@Id, @BrojRacuna, @MestoIzdavanja, @UsloviPlacanja, @Valuta, @DatumIzdavanja, @DatumPrometa, @DatumSlanja, @Tip, @UkupanIznos, @Napomena, @IdPartner, @PredracunId, @DatumObracunaPDV, @InvoiceId, @SalesInvoiceId, @PurchaseInvoiceId, @BrPonude) ";

                using (var dbCmd = new SQLiteCommand(sql,DbConnection))
                {
                    // Commit is only reached after both inserts succeed. If either insert throws,
                    // control leaves the block uncommitted and the transaction is disposed without
                    // being committed.
                    using (var transaction = DbConnection.BeginTransaction())
                    {
                        dbCmd.CommandText = sql;
                        dbCmd.Parameters.AddWithValue("@Id", _invoice.Id ?? string.Empty);
                        dbCmd.Parameters.AddWithValue("@BrojRacuna", _invoice.BrojRacuna ?? string.Empty);
                        dbCmd.Parameters.AddWithValue("@MestoIzdavanja", _invoice.MestoIzdavanja ?? string.Empty);
                        dbCmd.Parameters.AddWithValue("@UsloviPlacanja", _invoice.UsloviPlacanja ?? string.Empty);
                        // Null dates become empty strings. Otherwise the ToUniversalDateTime
                        // extension produces the stored text, and search and ordering compare that
                        // text.
                        dbCmd.Parameters.AddWithValue("@Valuta", _invoice.Valuta?.ToUniversalDateTime() ?? string.Empty);
                        dbCmd.Parameters.AddWithValue("@DatumIzdavanja", _invoice.DatumIzdavanja?.ToUniversalDateTime() ?? string.Empty);
                        dbCmd.Parameters.AddWithValue("@DatumPrometa", _invoice.DatumPrometa?.ToUniversalDateTime() ?? string.Empty);
                        dbCmd.Parameters.AddWithValue("@DatumSlanja", _invoice.DatumSlanja?.ToUniversalDateTime() ?? string.Empty);
                        dbCmd.Parameters.AddWithValue("@Tip", _invoice.Tip ?? string.Empty);
                        // The amount is formatted with en-US, so the text does not depend on the
                        // machine's regional settings. For a decimal value of 1234.5 it is stored
                        // as "1234.5", with a period rather than a comma.
                        dbCmd.Parameters.AddWithValue("@UkupanIznos", _invoice.UkupanIznos.ToString(CultureInfo.CreateSpecificCulture("en-US")));
                        dbCmd.Parameters.AddWithValue("@Napomena", _invoice.Napomena ?? string.Empty);
                        dbCmd.Parameters.AddWithValue("@IdPartner", _invoice.IdPartner ?? string.Empty);
                        dbCmd.Parameters.AddWithValue("@PredracunId", _invoice.PredracunId ?? string.Empty);
                        dbCmd.Parameters.AddWithValue("@DatumObracunaPDV", _invoice.DatumObracunaPDV ?? string.Empty);
                        dbCmd.Parameters.AddWithValue("@InvoiceId", _invoice.InvoiceId ?? string.Empty);
                        dbCmd.Parameters.AddWithValue("@SalesInvoiceId", _invoice.SalesInvoiceId ?? string.Empty);
                        dbCmd.Parameters.AddWithValue("@PurchaseInvoiceId", _invoice.PurchaseInvoiceId ?? string.Empty);
                        dbCmd.Parameters.AddWithValue("@BrPonude", _invoice.BrPonude ?? string.Empty);
                        dbCmd.ExecuteNonQuery();
                        // The same command object is reused for the second insert. Clearing it
                        // stops the first statement's values, including the earlier "@InvoiceId",
                        // from staying bound alongside the new ones.
                        dbCmd.Parameters.Clear();
                        dbCmd.CommandText = "INSERT INTO InvoiceRequest (InvoiceId, RequestId) VALUES (@InvoiceId, @RequestId)";
                        dbCmd.Parameters.AddWithValue("@InvoiceId", _invoice.Id ?? string.Empty);
                        // "N" formats the GUID as 32 hexadecimal digits with no hyphens or braces.
                        dbCmd.Parameters.AddWithValue("@RequestId", Guid.NewGuid().ToString("N"));
                        dbCmd.ExecuteNonQuery();

                        transaction.Commit();
                    }                        
                }
            }
            catch (Exception ex)
            {
                DbConnection.Close();
                Log.LogToFile(ex);
                // The caller receives only this fixed message. The original exception is written
                // to the log file and is not attached as InnerException.
                throw new Exception("Čuvanje fakture nije uspelo!");
            }
            DbConnection.Close();
        }

	    /// <summary>
	    /// Returns one entity per InvoicePreinvoice row linked to the invoice, or an empty list
	    /// when none match. A null id is searched as the empty string.
	    /// </summary>
	    public List<Business.ViewModel.AvansniRacun> GetAvansniRacunByInvoiceId(string invoiceId)
	    {
	        List<Business.ViewModel.AvansniRacun> avansniRacunList = new List<Business.ViewModel.AvansniRacun>();
            DbConnection.Open();
	        using (var dbCmd = new SQLiteCommand("SELECT * FROM InvoicePreinvoice WHERE InvoiceId = @InvoiceId", DbConnection))
	        {
	            dbCmd.Parameters.AddWithValue("@InvoiceId", invoiceId ?? string.Empty);
	            using (var reader = dbCmd.ExecuteReader())
	            {
	                while (reader.Read())
	                {
                        avansniRacunList.Add(reader.ToAvansniRacunEntity());
	                }
	            }
	        }
	        DbConnection.Close();
	        return avansniRacunList;
	    }

        /// <summary>
        /// Works like GetAvansniRacunByInvoiceId, but reads InvoicePoreskeKategorije rows through
        /// ToInvoicePoreskeKategorijeEntity.
        /// </summary>
        public List<InvoicePoreskeKategorija> GetPoreskeKategorijeByInvoiceId(string invoiceId)
        {
            List<InvoicePoreskeKategorija> lista = new List<InvoicePoreskeKategorija>();
            DbConnection.Open();
            using (var dbCmd = new SQLiteCommand("SELECT * FROM InvoicePoreskeKategorije WHERE InvoiceId = @InvoiceId", DbConnection))
            {
                dbCmd.Parameters.AddWithValue("@InvoiceId", invoiceId ?? string.Empty);
                using (var reader = dbCmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        lista.Add(reader.ToInvoicePoreskeKategorijeEntity());
                    }
                }
            }
            DbConnection.Close();
            return lista;
        }

     

        /// <summary>
        /// Never returns null. When no row matches, the freshly constructed Invoice is returned, so
        /// callers must inspect its fields to tell "not found" from a real row.
        /// </summary>
        public Entity.Invoice GetInvoiceById(string invoiceID)
        {
            var invoice = new Entity.Invoice();

            DbConnection.Open();

            using (var dbCmd = new SQLiteCommand("SELECT * FROM Invoice WHERE Id = @Id;", DbConnection))
            {
                dbCmd.Parameters.AddWithValue("@Id", invoiceID ?? string.Empty);
                using (var reader = dbCmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // If several rows matched, each one overwrites the previous, and the last
                        // row read is the one returned.
                        invoice = reader.ToInvoiceEntity();

                    }
                }
            }
            DbConnection.Close();
            return invoice;
        }

        /// <summary>
        /// Same lookup pattern as GetInvoiceById, keyed by SalesInvoiceId. UpdateSaleInvoiceStatus
        /// relies on it to read the current status before writing.
        /// </summary>
        public Entity.Invoice GetInvoiceBySalesInvoiceId(string salesInvoiceID)
        {
            var invoice = new Entity.Invoice();

            DbConnection.Open();

            using (var dbCmd = new SQLiteCommand("SELECT * FROM Invoice WHERE SalesInvoiceId = @SalesInvoiceId;", DbConnection))
            {
                dbCmd.Parameters.AddWithValue("@SalesInvoiceId", salesInvoiceID ?? string.Empty);
                using (var reader = dbCmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        invoice = reader.ToInvoiceEntity();

                    }
                }
            }
            DbConnection.Close();
            return invoice;
        }

        /// <summary>
        /// Same lookup pattern, keyed by PurchaseInvoiceId. UpdatePurchaseInvoiceStatus uses it for
        /// its change check.
        /// </summary>
        public Entity.Invoice GetInvoiceByPurchaseInvoiceId(string purchaseInvoiceID)
        {
            var invoice = new Entity.Invoice();

            DbConnection.Open();

            using (var dbCmd = new SQLiteCommand("SELECT * FROM Invoice WHERE PurchaseInvoiceId = @PurchaseInvoiceId;", DbConnection))
            {
                dbCmd.Parameters.AddWithValue("@PurchaseInvoiceId", purchaseInvoiceID ?? string.Empty);
                using (var reader = dbCmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        invoice = reader.ToInvoiceEntity();

                    }
                }
            }
            DbConnection.Close();
            return invoice;
        }

        /// <summary>
        /// Returns invoices of one type issued strictly between two dates, newest first. Any
        /// failure is logged and turned into an empty list, so an error looks the same as "no
        /// matches".
        /// </summary>
        public List<Entity.Invoice> GetInvoiceBySearch(InvoiceSearchViewModel searchvm)
        {
            var list = new List<Entity.Invoice>();
            DbConnection.Open();
            try
            {
                // Both date bounds are exclusive, so a row whose DatumIzdavanja equals DatumOd or
                // DatumDo exactly is left out. The comparison is between stored values, so the
                // bounds must be in the same form as the stored dates.
                using (var dbCmd = new SQLiteCommand("SELECT * FROM Invoice WHERE tip=@Tip and DatumIzdavanja > @DatumOd and DatumIzdavanja < @DatumDo and IdPartner like @PartnerId order by datumizdavanja desc ", DbConnection))
                {
                    dbCmd.Parameters.AddWithValue("@Tip", searchvm.InvoiceType);
                    dbCmd.Parameters.AddWithValue("@DatumOd", searchvm.DatumIzdavanjaOd);
                    dbCmd.Parameters.AddWithValue("@DatumDo", searchvm.DatumIzdavanjaDo);
                    // Matched with LIKE, not =. A value such as "%" matches every partner, and a
                    // null here is not replaced with an empty string as the other queries do.
                    dbCmd.Parameters.AddWithValue("@PartnerId", searchvm.PartnerId);
                    using (var reader = dbCmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            list.Add(reader.ToInvoiceEntity());
                        }
                    }
                }
                DbConnection.Close();
                return list;
            }
            catch (Exception ex)
            {
                DbConnection.Close();
                Log.LogToFile(ex);
                return new List<Entity.Invoice>();
            }            
        }

        /// <summary>
        /// Deletes an invoice and its item rows in one SQL script. It returns true only when the
        /// reported affected-row count is at least one, and false on any error, which is logged.
        /// </summary>
        public bool DeleteInvoice(Entity.Invoice invoice)
        {
            try
            {
                // The invoice row is deleted only while its InvoiceId column is empty text. Items
                // are then deleted only if no invoice row with that Id remains. For example, an
                // invoice whose InvoiceId is set keeps both its row and its items, and the method
                // returns false.
                string strCmdText = @"BEGIN TRANSACTION;" + Environment.NewLine +
                                    "delete from invoice where id = @Id and InvoiceId = '';" + Environment.NewLine +
                                    "delete from item where IdInvoice = @Id and not exists (select 1 from invoice where id = @Id);" + Environment.NewLine +
                                    "COMMIT;";
                DbConnection.Open();
                int numOfRowsAffected;
                using (var dbCmd = new SQLiteCommand(strCmdText, DbConnection))
                {
                      dbCmd.Parameters.AddWithValue("@Id", invoice.Id ?? string.Empty);
                      numOfRowsAffected = dbCmd.ExecuteNonQuery();
                }
                DbConnection.Close();
                return numOfRowsAffected >= 1;
            }
            catch (Exception ex)
            {
                DbConnection.Close();
                Log.LogToFile(ex);
                return false;
            }
        }

        /// <summary>
        /// Exact match on IdPartner, unlike the LIKE pattern in GetInvoiceBySearch. The result is
        /// an empty list when the partner has no invoices.
        /// </summary>
        public List<Entity.Invoice> GetInvoiceByPartnerId(string partnerID)
        {
            var list = new List<Entity.Invoice>();

            DbConnection.Open();

            using (var dbCmd = new SQLiteCommand("SELECT * FROM Invoice WHERE IdPartner = @IdPartner;", DbConnection))
            {
                dbCmd.Parameters.AddWithValue("@IdPartner", partnerID ?? string.Empty);
                using (var reader = dbCmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        list.Add(reader.ToInvoiceEntity());

                    }
                }
            }
            DbConnection.Close();
            return list;
        }


        /// <summary>
        /// Reports whether a row with this number and type exists, by checking whether any
        /// BrojRacuna value was read. An empty number therefore always yields false: null becomes
        /// "", any matching row also holds "", and broj stays "".
        /// </summary>
        public bool CheckInvoiceNumberExist(string invoiceNumber, string invoiceType)
        {
            var broj = "";
            DbConnection.Open();

            using (var dbCmd = new SQLiteCommand("SELECT * FROM Invoice WHERE BrojRacuna = @BrojRacuna AND Tip = @Tip;", DbConnection))
            {
                dbCmd.Parameters.AddWithValue("@BrojRacuna", invoiceNumber ?? string.Empty);
                dbCmd.Parameters.AddWithValue("@Tip", invoiceType ?? string.Empty);
                using (var reader = dbCmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        broj = reader["BrojRacuna"].ToString();
                    }
                }
            }
            DbConnection.Close();
            if (broj == "")
            {
                return false;
            }
            return true;
        }

        public List<Entity.Invoice> GetInvoiceList()
        {
            var list = new List<Entity.Invoice>();

            DbConnection.Open();

            using (var dbCmd = new SQLiteCommand("SELECT * FROM Invoice;", DbConnection))
            {
                using (var reader = dbCmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        list.Add(reader.ToInvoiceEntity());

                    }
                }
            }
            DbConnection.Close();
            return list;
        }

        /// <summary>
        /// Updates the sales invoice's e-invoice status, its status date and the overall
        /// InvoiceStatus. Errors are logged and not rethrown, so the caller cannot tell whether the
        /// write happened.
        /// </summary>
        public void UpdateSaleInvoiceStatus(string salesinvoiceId, string noviStatus, string statusDateTim, string ceoStatus)
        {
            try
            {
                // The lookup opens and closes the shared connection itself, so it has to finish
                // before this method opens the connection. If no row matches, the comparison below
                // runs against an empty Invoice.
                var salesInvoice = GetInvoiceBySalesInvoiceId(salesinvoiceId);
                // When the stored status already equals noviStatus, nothing is written, so
                // EFakStatusDatum keeps the date of the earlier change.
                if (salesInvoice.EFakStatus != noviStatus)
                {
                    DbConnection.Open();

                    // Every row carrying this SalesInvoiceId is updated, not just the one the
                    // lookup returned.
                    using (var dbCmd = new SQLiteCommand(
                        "UPDATE Invoice SET EFakStatus = @EFakStatus, EFakStatusDatum = @EFakStatusDatum,  InvoiceStatus = @InvoiceStatus where SalesInvoiceId = @SalesInvoiceId", DbConnection))
                    {
                        dbCmd.Parameters.AddWithValue("@EFakStatus", noviStatus ?? string.Empty);
                        dbCmd.Parameters.AddWithValue("@EFakStatusDatum", statusDateTim ?? string.Empty);
                        dbCmd.Parameters.AddWithValue("@InvoiceStatus", ceoStatus ?? string.Empty);
                        dbCmd.Parameters.AddWithValue("@SalesInvoiceId", salesinvoiceId ?? string.Empty);
                        dbCmd.ExecuteNonQuery();
                    }

                    DbConnection.Close();
                }
            }
            catch (Exception ex)
            {
                Log.LogToFile(ex);
                if (DbConnection.State == System.Data.ConnectionState.Open)
                {
                    DbConnection.Close();
                }
            }
        }

        /// <summary>
        /// Same flow as UpdateSaleInvoiceStatus, keyed by PurchaseInvoiceId. InvoiceStatus is not
        /// changed, only the e-invoice status and its date.
        /// </summary>
        public void UpdatePurchaseInvoiceStatus(string purchaseInvoiceId, string noviStatus, string statusDateTim)
        {
            try
            {
                var purchaseInvoice = GetInvoiceByPurchaseInvoiceId(purchaseInvoiceId);
                if (purchaseInvoice.EFakStatus != noviStatus)
                {
                    DbConnection.Open();

                    using (var dbCmd = new SQLiteCommand(
                     "UPDATE Invoice SET EFakStatus = @EFakStatus, EFakStatusDatum = @EFakStatusDatum where PurchaseInvoiceId = @PurchaseInvoiceId", DbConnection))
                    {
                        dbCmd.Parameters.AddWithValue("@EFakStatus", noviStatus ?? string.Empty);
                        dbCmd.Parameters.AddWithValue("@EFakStatusDatum", statusDateTim ?? string.Empty);
                        dbCmd.Parameters.AddWithValue("@PurchaseInvoiceId", purchaseInvoiceId ?? string.Empty);
                        dbCmd.ExecuteNonQuery();
                    }

                    DbConnection.Close();
                }
            }
            catch (Exception ex)
            {
                Log.LogToFile(ex);
                if (DbConnection.State == System.Data.ConnectionState.Open)
                {
                    DbConnection.Close();
                }
            }
        }

        /// <summary>
        /// Writes only the sending date, status fields and the three external id columns of the row
        /// with this Id, leaving amounts, dates and partner untouched.
        /// </summary>
        public void UpdateInvoiceStatus(Entity.Invoice _invoice)
        {
            try
            {
                DbConnection.Open();

                using (var dbCmd = new SQLiteCommand(

                    "UPDATE Invoice SET DatumSlanja = @DatumSlanja,InvoiceStatus = @InvoiceStatus" +
                    ",EFakStatus = @EFakStatus,EFakStatusDatum = @EFakStatusDatum,InvoiceId= @InvoiceId,SalesInvoiceId= @SalesInvoiceId" +
                    ",PurchaseInvoiceId= @PurchaseInvoiceId WHERE Id = @Id", DbConnection))
                {
                    dbCmd.Parameters.AddWithValue("@DatumSlanja", _invoice.DatumSlanja?.ToUniversalDateTime() ?? string.Empty);
                    dbCmd.Parameters.AddWithValue("@InvoiceStatus", _invoice.InvoiceStatus ?? string.Empty);
                    dbCmd.Parameters.AddWithValue("@EFakStatus", _invoice.EFakStatus ?? string.Empty);
                    dbCmd.Parameters.AddWithValue("@EFakStatusDatum", _invoice.EFakStatusDatum ?? string.Empty);
                    dbCmd.Parameters.AddWithValue("@InvoiceId", _invoice.InvoiceId ?? string.Empty);
                    dbCmd.Parameters.AddWithValue("@SalesInvoiceId", _invoice.SalesInvoiceId ?? string.Empty);
                    dbCmd.Parameters.AddWithValue("@PurchaseInvoiceId", _invoice.PurchaseInvoiceId ?? string.Empty);
                    dbCmd.Parameters.AddWithValue("@Id", _invoice.Id ?? string.Empty);
                    dbCmd.ExecuteNonQuery();
                }
                DbConnection.Close();
            }
            catch (Exception ex)
            {
                Log.LogToFile(ex);
                if (DbConnection.State == System.Data.ConnectionState.Open)
                {
                    DbConnection.Close();
                }
                // Unlike the two status updaters above, failures propagate to the caller after
                // logging and closing the connection.
                throw;
            }
        }

        /// <summary>
        /// Rewrites the editable columns of the row with this Id. EFakStatus, EFakStatusDatum and
        /// BrPonude are not in the statement, so they keep their stored values. Errors are logged
        /// and rethrown.
        /// </summary>
        public void UpdateInvoice(Entity.Invoice _invoice)
        {
            try
            {
                DbConnection.Open();
                string azuriranje =
                    "UPDATE Invoice SET BrojRacuna = @BrojRacuna," +
                    "UsloviPlacanja = @UsloviPlacanja," +
                    "DatumIzdavanja = @DatumIzdavanja," +
                    "DatumPrometa = @DatumPrometa," +
                    "DatumSlanja = @DatumSlanja," +
                    "Tip = @Tip," +
                    "MestoIzdavanja = @MestoIzdavanja," +
                    "Valuta = @Valuta," +
                    "UkupanIznos = @UkupanIznos,Napomena = @Napomena," +
                    "PredracunId = @PredracunId," +
                    "InvoiceStatus = @InvoiceStatus,IdPartner = @IdPartner,InvoiceId= @InvoiceId,SalesInvoiceId= @SalesInvoiceId" +
                    ",PurchaseInvoiceId= @PurchaseInvoiceId,DatumObracunaPDV= @DatumObracunaPDV" +
                    " WHERE Id = @Id";
                using (var dbCmd = new SQLiteCommand(
                     azuriranje, DbConnection))
                {
                    dbCmd.Parameters.AddWithValue("@BrojRacuna", _invoice.BrojRacuna ?? string.Empty);
                    dbCmd.Parameters.AddWithValue("@UsloviPlacanja", _invoice.UsloviPlacanja ?? string.Empty);
                    dbCmd.Parameters.AddWithValue("@DatumIzdavanja", _invoice.DatumIzdavanja?.ToUniversalDateTime() ?? string.Empty);
                    dbCmd.Parameters.AddWithValue("@DatumPrometa", _invoice.DatumPrometa?.ToUniversalDateTime() ?? string.Empty);
                    dbCmd.Parameters.AddWithValue("@DatumSlanja", _invoice.DatumSlanja?.ToUniversalDateTime() ?? string.Empty);
                    dbCmd.Parameters.AddWithValue("@Tip", _invoice.Tip ?? string.Empty);
                    dbCmd.Parameters.AddWithValue("@MestoIzdavanja", _invoice.MestoIzdavanja ?? string.Empty);
                    dbCmd.Parameters.AddWithValue("@Valuta", _invoice.Valuta?.ToUniversalDateTime() ?? string.Empty);
                    dbCmd.Parameters.AddWithValue("@UkupanIznos", _invoice.UkupanIznos.ToString(CultureInfo.CreateSpecificCulture("en-US")));
                    dbCmd.Parameters.AddWithValue("@Napomena", _invoice.Napomena ?? string.Empty);
                    dbCmd.Parameters.AddWithValue("@PredracunId", _invoice.PredracunId ?? string.Empty);
                    dbCmd.Parameters.AddWithValue("@InvoiceStatus", _invoice.InvoiceStatus ?? string.Empty);
                    dbCmd.Parameters.AddWithValue("@IdPartner", _invoice.IdPartner ?? string.Empty);
                    dbCmd.Parameters.AddWithValue("@InvoiceId", _invoice.InvoiceId ?? string.Empty);
                    dbCmd.Parameters.AddWithValue("@SalesInvoiceId", _invoice.SalesInvoiceId ?? string.Empty);
                    dbCmd.Parameters.AddWithValue("@PurchaseInvoiceId", _invoice.PurchaseInvoiceId ?? string.Empty);
                    dbCmd.Parameters.AddWithValue("@DatumObracunaPDV", _invoice.DatumObracunaPDV ?? string.Empty);
                    dbCmd.Parameters.AddWithValue("@Id", _invoice.Id ?? string.Empty);
                    dbCmd.ExecuteNonQuery();
                }
                DbConnection.Close();
            }
            catch (Exception ex)
            {
                Log.LogToFile(ex);
                if (DbConnection.State == System.Data.ConnectionState.Open)
                {
                    DbConnection.Close();
                }
                throw;
            }
        }


        /// <summary>
        /// Compares eId against the BrojRacuna column and returns true when a row is found.
        /// </summary>
        public bool CheckInvoiceEIdExist(string eId)
        {
            try
            {
                var broj = "";
                DbConnection.Open();

                using (var dbCmd = new SQLiteCommand("SELECT BrojRacuna FROM Invoice WHERE BrojRacuna = @BrojRacuna;", DbConnection))
                {
                    dbCmd.Parameters.AddWithValue("@BrojRacuna", eId ?? string.Empty);
                    using (var reader = dbCmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            broj = reader["BrojRacuna"].ToString();
                        }
                    }
                }
                DbConnection.Close();
                if (broj == "")
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.LogToFile(ex);
                if (DbConnection.State == System.Data.ConnectionState.Open)
                {
                    DbConnection.Close();
                }
                // An error is reported as true, the same answer as a match, rather than false.
                return true;
            }
        }
        /// <summary>
        /// Sets the issue date of the invoice with this Id to the current time. It returns true
        /// when at least one row changed, and false when no row matched or an error was logged.
        /// </summary>
        public bool UpdateDatumIzdavanja(string id)
        {
            var rowEffected = -1;
            try
            {
                DbConnection.Open();

                using (var dbCmd = new SQLiteCommand("UPDATE Invoice SET DatumIzdavanja = @DatumIzdavanja WHERE Id = @Id", DbConnection))
                {
                    // The local time from DateTime.Now goes through the same ToUniversalDateTime
                    // conversion that the insert and update methods use for dates.
                    dbCmd.Parameters.AddWithValue("@DatumIzdavanja", DateTime.Now.ToUniversalDateTime());
                    dbCmd.Parameters.AddWithValue("@Id", id ?? string.Empty);
                    rowEffected = dbCmd.ExecuteNonQuery();
                }
                DbConnection.Close();
                return rowEffected > 0;
            }
            catch (Exception ex)
            {
                Log.LogToFile(ex);
                if (DbConnection.State == System.Data.ConnectionState.Open)
                {
                    DbConnection.Close();
                }
                return false;
            }

        }
    }
}
