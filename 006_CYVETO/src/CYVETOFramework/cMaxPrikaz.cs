/*
 * Holds one record made of a login, two decimal lengths, a command text and a write time, and
 * moves it to and from the data store through the SmallBaseObject helpers. ServerLoad fills the
 * fields from the first row of the loaded dataset. ServerSave copies them into the single row of
 * an empty dataset and saves it. Every public property passes through the base class read or write
 * check, keyed by the column name.
 */
using System;
using System.Data;



namespace CYVETO.CYVETOFramework
{
[Serializable]
public class cMaxPrikaz: SmallBaseObject
    {
        #region Attributes
		private DBString login;
		private DBDecimal delkaTransakce;
		private DBString prikaz;
		private DBDecimal delkaPrikazu;
		private DBDateTime casZapisu;
        #endregion

        #region Constructor

        /// <summary>
        /// No field is assigned here; the fields are filled by ServerLoad or by the property
        /// setters.
        /// </summary>
        public cMaxPrikaz(DBGuid sId): base(sId) {}

        #endregion

        public override String SQLObjectName
        {
          get
          { return "cMaxPrikaz"; }
        }

    
        #region Server functions

        /// <summary>
        /// Only row 0 of table 0 is read, so an empty result makes the row indexer throw. Each
        /// column goes through ToString before the explicit conversion to its DB type, and the
        /// prikaz field is read from column zkracenyP.
        /// </summary>
        public override void ServerLoad(string Guid)
        { 
            System.Data.DataSet dataSet = LoadDataset(Guid);
			ID = dataSet.Tables[0].Rows[0]["id"].ToString();
			login = (DBString)dataSet.Tables[0].Rows[0]["login"].ToString();
			delkaTransakce = (DBDecimal)dataSet.Tables[0].Rows[0]["delkaTransakce"].ToString();
			prikaz = (DBString)dataSet.Tables[0].Rows[0]["zkracenyP"].ToString();
			delkaPrikazu = (DBDecimal)dataSet.Tables[0].Rows[0]["delkaPrikazu"].ToString();
			casZapisu = (DBDateTime)dataSet.Tables[0].Rows[0]["casZapisu"].ToString();
        }

        /// <summary>
        /// The row comes from FillEmpty, so only the columns set below are given values here before
        /// SaveDataSet.
        /// </summary>
        public override void ServerSave()
        {
           CYVETO.Sys.Data.DataSetMain set = FillEmpty();
           System.Data.DataRow row = set.Tables[0].Rows[0];
		   set.Tables[0].Columns["idNull"].ReadOnly=true;
		   row["login"] = login.Value;
		   row["delkaTransakce"] = delkaTransakce.Value;
		   row["zkracenyP"] = prikaz.Value;
		   row["delkaPrikazu"] = delkaPrikazu.Value;
		   row["casZapisu"] = casZapisu.Value;
		    
		   SaveDataSet(set);
        }

        #endregion

        #region Properties

		/// <summary>
		/// A denied read returns the type's AccessDeny value instead of the field. A denied write
		/// is dropped without an error, so the setter gives no sign that the value was refused. The
		/// other properties follow the same pattern.
		/// </summary>
		public DBString Login
		{
			get
            {
                if (IsAccessRead("login")) return login;
                return (DBString)DBString.AccessDeny;
            }
			set 
            { 
                if (IsAccessWrite("login")) login = value; 
            }
		}       
		public DBDecimal DelkaTransakce
		{
			get
            {
                if (IsAccessRead("delkaTransakce")) return delkaTransakce;
                return (DBDecimal)DBDecimal.AccessDeny;
            }
			set 
            { 
                if (IsAccessWrite("delkaTransakce")) delkaTransakce = value; 
            }
		}       
		/// <summary>
		/// Access is checked under the column name zkracenyP, not prikaz, so it matches the column
		/// used by load and save.
		/// </summary>
		public DBString Prikaz
		{
			get
            {
                if (IsAccessRead("zkracenyP")) return prikaz;
                return (DBString)DBString.AccessDeny;
            }
			set 
            { 
                if (IsAccessWrite("zkracenyP")) prikaz = value; 
            }
		}       
		public DBDecimal DelkaPrikazu
		{
			get
            {
                if (IsAccessRead("delkaPrikazu")) return delkaPrikazu;
                return (DBDecimal)DBDecimal.AccessDeny;
            }
			set 
            { 
                if (IsAccessWrite("delkaPrikazu")) delkaPrikazu = value; 
            }
		}       
		public DBDateTime CasZapisu
		{
			get
            {
                if (IsAccessRead("casZapisu")) return casZapisu;
                return (DBDateTime)DBDateTime.AccessDeny;
            }
			set 
            { 
                if (IsAccessWrite("casZapisu")) casZapisu = value; 
            }
		}        
        #endregion
    }
}
