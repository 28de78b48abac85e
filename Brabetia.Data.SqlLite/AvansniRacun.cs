/*
 * Writes one row into the InvoicePreinvoice table from a view-model AvansniRacun on each call. It
 * opens the DbConnection inherited from SqlLiteBase, builds a parameterized INSERT, binds every
 * field, executes it and closes the connection. On any failure it logs the exception, closes the
 * connection and rethrows to the caller.
 */
using System;
using System.Globalization;
using System.Text;
using Brabetia.Business.Core;
using Brabetia.Business.ViewModel;
using Brabetia.Data.Contracts;
using Brabetia.Data.SqlLite.Extensions;


using System.Data.SQLite;

namespace Brabetia.Data.SqlLite
{
    public class AvansniRacun : SqlLiteBase, IAvansniRacun
    {
        /// <summary>
        /// The caller must pass a non-null entity. The connection must be closed on entry, because
        /// Open is called here and Close is called on both paths.
        /// </summary>
        public void AddToInvoicePreinvoiceTable(Business.ViewModel.AvansniRacun entity)
        {
            try
            {
                DbConnection.Open();

                var sql = new StringBuilder();
                sql.Append("INSERT INTO InvoicePreinvoice (InvoiceId,BrojRacuna,S20,Pdv20Iznos,S10,PdvS10Iznos,AEIznos,OIznos,EIznos,RIznos,ZIznos,SSIznos,OEIznos,NIznos,Datum) ");
                sql.Append("VALUES (@InvoiceId, @BrojRacuna, @S20, @Pdv20Iznos, @S10, @PdvS10Iznos, @AEIznos, @OIznos, @EIznos, @RIznos, @ZIznos, @SSIznos, @OEIznos, @NIznos, @Datum)");
                using (var command = new SQLiteCommand(sql.ToString(), DbConnection))
                {
                    // String interpolation turns a null InvoiceId or BrojRacuna into an empty
                    // string rather than a database NULL.
                    command.Parameters.AddWithValue("@InvoiceId", $"{entity.InvoiceId}");
                    command.Parameters.AddWithValue("@BrojRacuna", $"{entity.BrojRacuna}");
                    // Each amount is formatted with the en-US culture so that the decimal
                    // separator is always a point. For example, 1234.5 is stored as "1234.5" even
                    // on a machine whose culture would write "1234,5".
                    command.Parameters.AddWithValue("@S20", entity.S20.ToString(CultureInfo.CreateSpecificCulture("en-US")));
                    // The Pdv20Iznos column is filled from the entity's PdvS20Iznos property.
                    command.Parameters.AddWithValue("@Pdv20Iznos", entity.PdvS20Iznos.ToString(CultureInfo.CreateSpecificCulture("en-US")));
                    command.Parameters.AddWithValue("@S10", entity.S10.ToString(CultureInfo.CreateSpecificCulture("en-US")));
                    command.Parameters.AddWithValue("@PdvS10Iznos", entity.PdvS10Iznos.ToString(CultureInfo.CreateSpecificCulture("en-US")));
                    command.Parameters.AddWithValue("@AEIznos", entity.AEIznos.ToString(CultureInfo.CreateSpecificCulture("en-US")));
                    command.Parameters.AddWithValue("@OIznos", entity.OIznos.ToString(CultureInfo.CreateSpecificCulture("en-US")));
                    command.Parameters.AddWithValue("@EIznos", entity.EIznos.ToString(CultureInfo.CreateSpecificCulture("en-US")));
                    command.Parameters.AddWithValue("@RIznos", entity.RIznos.ToString(CultureInfo.CreateSpecificCulture("en-US")));
                    command.Parameters.AddWithValue("@ZIznos", entity.ZIznos.ToString(CultureInfo.CreateSpecificCulture("en-US")));
                    command.Parameters.AddWithValue("@SSIznos", entity.SSIznos.ToString(CultureInfo.CreateSpecificCulture("en-US")));
                    command.Parameters.AddWithValue("@OEIznos", entity.OEIznos.ToString(CultureInfo.CreateSpecificCulture("en-US")));
                    command.Parameters.AddWithValue("@NIznos", entity.NIznos.ToString(CultureInfo.CreateSpecificCulture("en-US")));
                    // The date is stored as text in the form produced by the ToUniversalDateTime
                    // extension.
                    command.Parameters.AddWithValue("@Datum", $"{entity.Datum.ToUniversalDateTime()}");
                    command.ExecuteNonQuery();
                }

                DbConnection.Close();
            }
            catch (Exception ex)
            {
                Log.LogToFile(ex);
                DbConnection.Close();
                // A bare throw rethrows the same exception with its original stack trace, after it
                // has been logged.
                throw;
            }
        }
    }
}
