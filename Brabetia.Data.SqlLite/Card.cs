/*
 * Reads and writes rows of the Card table, which holds per-partner document entries with debt,
 * demand and balance amounts. Each method opens the inherited DbConnection, runs one parameterized
 * command and closes the connection again. Close runs in a finally block, or in the catch block of
 * the insert. Null string fields are stored as empty strings, amounts are formatted with the en-US
 * culture and dates go through the ToShortUniversalDateTime extension. Read rows are mapped by the
 * ToCardEntity reader extension, so the column layout must match what it expects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using Brabetia.Business.Core;
using Brabetia.Data.Contracts;
using Brabetia.Data.SqlLite.Extensions;

using Entity = Brabetia.Data.Entity;


using System.Data.SQLite;
namespace Brabetia.Data.SqlLite
{
    public class Card : SqlLiteBase, ICard
    {
        /// <summary>
        /// Inserts a new card row. The caller supplies the Id, so a duplicate Id either fails or
        /// creates a second row, depending on the table's constraints.
        /// </summary>
        public void AddToCardTable(Entity.Card card)
        {
            try
            {
                DbConnection.Open();

                var sql = new StringBuilder();
                sql.Append("INSERT INTO Card (Id,PartnerId,DocumentNumber,DocumentType,CreateDate,DocumentDate,Debt,Demand,Balance,Reference) ");
                sql.Append("VALUES (@Id, @PartnerId, @DocumentNumber, @DocumentType, @CreateDate, @DocumentDate, @Debt, @Demand, @Balance, @Reference)");
                using (var command = new SQLiteCommand(sql.ToString(), DbConnection))
                {
                    // A null string is replaced with an empty string, because a null value passed
                    // to AddWithValue would not bind as text.
                    command.Parameters.AddWithValue("@Id", card.Id ?? string.Empty);
                    command.Parameters.AddWithValue("@PartnerId", card.PartnerId ?? string.Empty);
                    command.Parameters.AddWithValue("@DocumentNumber", card.DocumentNumber ?? string.Empty);
                    command.Parameters.AddWithValue("@DocumentType", card.DocumentType ?? string.Empty);
                    // CreateDate is not nullable here. The fallback only applies if the extension
                    // itself returns null.
                    command.Parameters.AddWithValue("@CreateDate", card.CreateDate.ToShortUniversalDateTime() ?? string.Empty);
                    // A missing DocumentDate is stored as an empty string, not as NULL. Readers
                    // must treat an empty string as "no date".
                    command.Parameters.AddWithValue("@DocumentDate", card.DocumentDate?.ToShortUniversalDateTime() ?? string.Empty);
                    command.Parameters.AddWithValue("@Debt", card.Debt.ToString(CultureInfo.CreateSpecificCulture("en-US")));
                    command.Parameters.AddWithValue("@Demand", card.Demand.ToString(CultureInfo.CreateSpecificCulture("en-US")));
                    command.Parameters.AddWithValue("@Balance", card.Balance.ToString(CultureInfo.CreateSpecificCulture("en-US")));
                    command.Parameters.AddWithValue("@Reference", card.Reference ?? string.Empty);
                    command.ExecuteNonQuery();
                }

                DbConnection.Close();
            }
            catch (Exception ex)
            {
                Log.LogToFile(ex);
                // Close is only called if the connection is open, because Open itself may be the
                // call that threw.
                if (DbConnection.State == ConnectionState.Open)
                    DbConnection.Close();
                throw;
            }
        }

        /// <summary>
        /// Returns a default, empty Card when no row has the given Id. If several rows match, each
        /// one overwrites the last, so the final row read wins.
        /// </summary>
        public Entity.Card GetCardById(string cardId)
        {
            Entity.Card card = new Entity.Card();

            // Open sits outside the try block, so a failed Open propagates without reaching the
            // finally Close.
            DbConnection.Open();
            try
            {
                using (var command = new SQLiteCommand(
                        "SELECT * FROM Card WHERE Id = @Id;", DbConnection))
                {
                    command.Parameters.AddWithValue("@Id", cardId ?? string.Empty);
                    using (var sqLiteDataReader = command.ExecuteReader())
                    {
                        while (sqLiteDataReader.Read())
                        {
                            card = sqLiteDataReader.ToCardEntity();
                        }
                    }
                }
            }
            finally
            {
                DbConnection.Close();
            }

            return card;
        }

        /// <summary>
        /// Returns an empty list when the partner has no cards. A null partnerId searches for an
        /// empty PartnerId.
        /// </summary>
        public List<Entity.Card> GetCardsByPartnerId(string partnerId)
        {
            List<Entity.Card> listOfCards = new List<Entity.Card>();

            DbConnection.Open();
            try
            {
                using (var command = new SQLiteCommand(
                        "SELECT * FROM Card WHERE PartnerId = @PartnerId;", DbConnection))
                {
                    command.Parameters.AddWithValue("@PartnerId", partnerId ?? string.Empty);
                    using (var sqLiteDataReader = command.ExecuteReader())
                    {
                        while (sqLiteDataReader.Read())
                        {
                            listOfCards.Add(sqLiteDataReader.ToCardEntity());
                        }
                    }
                }
            }
            finally
            {
                DbConnection.Close();
            }

            return listOfCards;
        }

        /// <summary>
        /// Rewrites every column of the row whose Id equals _card.Id. The Id is also assigned to
        /// itself, so this method cannot change a card's Id. If no row matches, nothing is updated
        /// and no error is raised.
        /// </summary>
        public void UpdateCard(Entity.Card _card)
        {
            DbConnection.Open();
            try
            {
                var updateCardSql = new StringBuilder();

                updateCardSql.Append("UPDATE Card SET Id = @Id,PartnerId = @PartnerId,DocumentNumber = @DocumentNumber,DocumentType = @DocumentType" +
                                   ",CreateDate = @CreateDate,DocumentDate = @DocumentDate,Debt = @Debt" +
                                   ",Demand = @Demand" +
                                   ",Balance = @Balance,Reference = @Reference WHERE Id = @Id");


                using (var command = new SQLiteCommand(updateCardSql.ToString(), DbConnection))
                {
                    command.Parameters.AddWithValue("@Id", _card.Id ?? string.Empty);
                    command.Parameters.AddWithValue("@PartnerId", _card.PartnerId ?? string.Empty);
                    command.Parameters.AddWithValue("@DocumentNumber", _card.DocumentNumber ?? string.Empty);
                    command.Parameters.AddWithValue("@DocumentType", _card.DocumentType ?? string.Empty);
                    command.Parameters.AddWithValue("@CreateDate", _card.CreateDate.ToShortUniversalDateTime() ?? string.Empty);
                    command.Parameters.AddWithValue("@DocumentDate", _card.DocumentDate?.ToShortUniversalDateTime() ?? string.Empty);
                    command.Parameters.AddWithValue("@Debt", _card.Debt.ToString(CultureInfo.CreateSpecificCulture("en-US")));
                    command.Parameters.AddWithValue("@Demand", _card.Demand.ToString(CultureInfo.CreateSpecificCulture("en-US")));
                    command.Parameters.AddWithValue("@Balance", _card.Balance.ToString(CultureInfo.CreateSpecificCulture("en-US")));
                    command.Parameters.AddWithValue("@Reference", _card.Reference ?? string.Empty);
                    command.ExecuteNonQuery();
                }
            }
            finally
            {
                // Unlike AddToCardTable, this method does not log failures; exceptions reach the
                // caller after the connection is closed.
                DbConnection.Close();
            }
        }
    }
}
