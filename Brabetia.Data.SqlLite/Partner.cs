/*
 * Stores, updates and looks up business partners in the SQLite Partners table, using the
 * DbConnection inherited from SqlLiteBase. Each method opens the connection, runs one command and
 * then closes it. Lookups go by PIB, by SifraPartnera or by Id. Result rows become entities
 * through the ToPartnerEntity reader extension, and written values are bound as text through
 * ToSqlText.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using Brabetia.Data.Entity;
using Brabetia.Data.Contracts;
using Brabetia.Data.SqlLite.Extensions;

// ReSharper disable once CheckNamespace
namespace Brabetia.Data.SqlLite{
    /// <summary>
    /// Public implementation of IPartner. Entity.Partner is written qualified because a bare
    /// Partner here means this class.
    /// </summary>
    public class Partner : SqlLiteBase, IPartner {
        #region metode
        /// <summary>
        /// Returns true when a partner with this PIB exists, judged by whether the PIB text of the
        /// last matching row is non-empty. A null or empty pib therefore always gives false, even
        /// if partners with an empty PIB are stored.
        /// </summary>
        public bool CheckPibExist(string pib){
            DbConnection.Open();
            string postojiBrojEntiteta = "";
            using(var command = new SQLiteCommand("SELECT * FROM Partners WHERE PIB = @PIB;", DbConnection)){
                command.Parameters.AddWithValue("@PIB", pib ?? "");
                using(SQLiteDataReader reader = command.ExecuteReader()){
                    while(reader.Read()){
                        postojiBrojEntiteta = reader["PIB"].ToString();
                    }
                }
            }
            DbConnection.Close();
            // postojiBrojEntiteta still holds its initial empty string when the reader returned no
            // rows.
            if(postojiBrojEntiteta == ""){
                return false;
            }

            return true;

        }

        /// <summary>
        /// Inserts a partner with all twenty columns, taking the Id from the caller. No uniqueness
        /// check on PIB or SifraPartnera is made here; CheckPibExist and CheckPartnerNumberExist
        /// are the separate checks for that.
        /// </summary>
        public void AddToPartnerTable(Entity.Partner _partner){
            DbConnection.Open();

            string sql = "INSERT INTO Partners (Id,Name,PIB,SifraPartnera,MatNumber,JBKJS,Address1,Address2,Address3,Zip,Place,State,EMail,Phone,Kupac,Dobavljac,TekuciRacun,BudzetskiKorisnik,PosaljiUCRF,Napomena) ";
            string values = "VALUES (@Id, @Name, @PIB, @SifraPartnera, @MatNumber, @JBKJS, @Address1, @Address2, @Address3, @Zip, @Place, @State, @EMail, @Phone, @Kupac, @Dobavljac, @TekuciRacun, @BudzetskiKorisnik, @PosaljiUCRF, @Napomena)";
            sql = sql + values;

            using(var command = new SQLiteCommand(sql, DbConnection)){
                command.Parameters.AddWithValue("@Id", ToSqlText(_partner.Id));
                command.Parameters.AddWithValue("@Name", ToSqlText(_partner.Name));
                command.Parameters.AddWithValue("@PIB", ToSqlText(_partner.PIB));
                command.Parameters.AddWithValue("@SifraPartnera", ToSqlText(_partner.SifraPartnera));
                command.Parameters.AddWithValue("@MatNumber", ToSqlText(_partner.MatNumber));
                command.Parameters.AddWithValue("@JBKJS", ToSqlText(_partner.JBKJS));
                command.Parameters.AddWithValue("@Address1", ToSqlText(_partner.Address1));
                command.Parameters.AddWithValue("@Address2", ToSqlText(_partner.Address2));
                command.Parameters.AddWithValue("@Address3", ToSqlText(_partner.Address3));
                command.Parameters.AddWithValue("@Zip", ToSqlText(_partner.Zip));
                command.Parameters.AddWithValue("@Place", ToSqlText(_partner.Place));
                command.Parameters.AddWithValue("@State", ToSqlText(_partner.State));
                command.Parameters.AddWithValue("@EMail", ToSqlText(_partner.EMail));
                command.Parameters.AddWithValue("@Phone", ToSqlText(_partner.Phone));
                // Kupac and Dobavljac are stored as whatever text Convert.ToString produces for
                // the property values. GetSuppliers later matches the text '1' in Dobavljac.
                command.Parameters.AddWithValue("@Kupac", ToSqlText(_partner.Kupac));
                command.Parameters.AddWithValue("@Dobavljac", ToSqlText(_partner.Dobavljac));
                command.Parameters.AddWithValue("@TekuciRacun", ToSqlText(_partner.TekuciRacun));
                command.Parameters.AddWithValue("@BudzetskiKorisnik", ToSqlText(_partner.BudzetskiKorisnik));
                // The PosaljiUCRF column is filled from the entity property SaljeSeUCRF; the
                // column name and the property name differ.
                command.Parameters.AddWithValue("@PosaljiUCRF", ToSqlText(_partner.SaljeSeUCRF));
                command.Parameters.AddWithValue("@Napomena", ToSqlText(_partner.Napomena));
                command.ExecuteNonQuery();
            }
            DbConnection.Close();
        }

        /// <summary>
        /// Rewrites every column except Id in the row whose Id equals _partner.Id, and PIB is
        /// included, so a partner's PIB can change through this call. No matching row means no
        /// change and no error.
        /// </summary>
        public void UpdatePartner(Entity.Partner _partner){
            DbConnection.Open();

            var sql = "UPDATE Partners SET Name = @Name,Address1 = @Address1,Address2 = @Address2,";
            sql += "Address3 = @Address3,Zip = @Zip,Place = @Place,State = @State,";
            sql += "EMail = @EMail,Phone = @Phone,Napomena = @Napomena,Kupac = @Kupac,";
            sql += "Dobavljac = @Dobavljac,SifraPartnera = @SifraPartnera,JBKJS= @JBKJS,";
            sql += "PosaljiUCRF= @PosaljiUCRF,";
            sql += "PIB= @PIB,";
            sql += "BudzetskiKorisnik= @BudzetskiKorisnik,";
            sql += "TekuciRacun= @TekuciRacun,";
            sql += "MatNumber = @MatNumber ";
            sql += "WHERE Id = @Id";

            using(var command = new SQLiteCommand(sql, DbConnection)){
                command.Parameters.AddWithValue("@Name", ToSqlText(_partner.Name));
                command.Parameters.AddWithValue("@Address1", ToSqlText(_partner.Address1));
                command.Parameters.AddWithValue("@Address2", ToSqlText(_partner.Address2));
                command.Parameters.AddWithValue("@Address3", ToSqlText(_partner.Address3));
                command.Parameters.AddWithValue("@Zip", ToSqlText(_partner.Zip));
                command.Parameters.AddWithValue("@Place", ToSqlText(_partner.Place));
                command.Parameters.AddWithValue("@State", ToSqlText(_partner.State));
                command.Parameters.AddWithValue("@EMail", ToSqlText(_partner.EMail));
                command.Parameters.AddWithValue("@Phone", ToSqlText(_partner.Phone));
                command.Parameters.AddWithValue("@Napomena", ToSqlText(_partner.Napomena));
                command.Parameters.AddWithValue("@Kupac", ToSqlText(_partner.Kupac));
                command.Parameters.AddWithValue("@Dobavljac", ToSqlText(_partner.Dobavljac));
                command.Parameters.AddWithValue("@SifraPartnera", ToSqlText(_partner.SifraPartnera));
                command.Parameters.AddWithValue("@JBKJS", ToSqlText(_partner.JBKJS));
                command.Parameters.AddWithValue("@PosaljiUCRF", ToSqlText(_partner.SaljeSeUCRF));
                command.Parameters.AddWithValue("@PIB", ToSqlText(_partner.PIB));
                command.Parameters.AddWithValue("@BudzetskiKorisnik", ToSqlText(_partner.BudzetskiKorisnik));
                command.Parameters.AddWithValue("@TekuciRacun", ToSqlText(_partner.TekuciRacun));
                command.Parameters.AddWithValue("@MatNumber", ToSqlText(_partner.MatNumber));
                command.Parameters.AddWithValue("@Id", ToSqlText(_partner.Id));
                command.ExecuteNonQuery();
            }
            DbConnection.Close();
        }

        /// <summary>
        /// Explicit implementation of IPartner.GetPartnerList, so it can be called only through an
        /// IPartner reference. It returns every partner row, or an empty list when the table is
        /// empty.
        /// </summary>
        List<Entity.Partner> IPartner.GetPartnerList(){
            List<Entity.Partner> partnerList = new List<Entity.Partner>();
            DbConnection.Open();
            using(var command = new SQLiteCommand("SELECT * FROM Partners;", DbConnection)){
                using(SQLiteDataReader reader = command.ExecuteReader()){
                    while(reader.Read()){
                        partnerList.Add(reader.ToPartnerEntity());
                    }
                }
            }


            DbConnection.Close();
            return partnerList;
        }

        /// <summary>
        /// Returns the last partner read with this PIB. When nothing matches, it returns a new
        /// empty entity, never null.
        /// </summary>
        public Entity.Partner GetPartnerByPib(string pib){
            DbConnection.Open();
            Entity.Partner partner = new Entity.Partner();
            using(var command = new SQLiteCommand("SELECT * FROM Partners WHERE PIB = @PIB;", DbConnection)){
                command.Parameters.AddWithValue("@PIB", pib ?? "");
                using(SQLiteDataReader reader = command.ExecuteReader()){
                    while(reader.Read()){
                        partner = reader.ToPartnerEntity();
                    }
                }
            }

            DbConnection.Close();
            return partner;
        }

        /// <summary>
        /// Same as GetPartnerByPib but keyed on Id. A null id is sent as an empty string.
        /// </summary>
        public Entity.Partner GetPartnerById(string id){
            DbConnection.Open();
            Entity.Partner partner = new Entity.Partner();
            using(var command = new SQLiteCommand("SELECT * FROM Partners WHERE Id = @Id;", DbConnection)){
                command.Parameters.AddWithValue("@Id", id ?? "");
                using(SQLiteDataReader reader = command.ExecuteReader()){
                    while(reader.Read()){
                        partner = reader.ToPartnerEntity();
                    }
                }
            }
            DbConnection.Close();
            return partner;
        }

        /// <summary>
        /// Works like CheckPibExist on the SifraPartnera column. It is true only if a matching row
        /// has non-empty SifraPartnera text, so a null or empty number always gives false.
        /// </summary>
        public bool CheckPartnerNumberExist(string number){

            DbConnection.Open();
            var postojiBrojEntiteta = "";
            using(var command = new SQLiteCommand("SELECT * FROM Partners WHERE SifraPartnera = @SifraPartnera;", DbConnection)){
                command.Parameters.AddWithValue("@SifraPartnera", number ?? "");
                using(SQLiteDataReader reader = command.ExecuteReader()){
                    while(reader.Read()){
                        postojiBrojEntiteta = reader["SifraPartnera"].ToString();
                    }
                }
            }
            DbConnection.Close();
            if(postojiBrojEntiteta == ""){
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the partners whose Dobavljac column equals the text '1'. The filter is a literal
        /// in the SQL, so no parameter is bound.
        /// </summary>
        public List<Entity.Partner> GetSuppliers(){
            List<Entity.Partner> partnerList = new List<Entity.Partner>();
            DbConnection.Open();
            using(var command = new SQLiteCommand("SELECT * FROM Partners WHERE Dobavljac = '1'", DbConnection)){
                using(SQLiteDataReader reader = command.ExecuteReader()){
                    while(reader.Read()){
                        partnerList.Add(reader.ToPartnerEntity());
                    }
                }
            }

            DbConnection.Close();
            return partnerList;
        }

        /// <summary>
        /// Null becomes an empty string, so a partner with unset fields is stored with empty text
        /// rather than NULL.
        /// </summary>
        private static string ToSqlText(object value){
            return Convert.ToString(value);
        }

        #endregion
    }
}
