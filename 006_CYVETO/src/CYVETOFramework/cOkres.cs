/*
 * Holds a record made of a name, a validity range (platnostOd, platnostDo), a reference GUID, a
 * deleted flag and a code, and moves it to and from the data store through SmallBaseObject.
 * ServerLoad reads the first row returned for a GUID and converts each column from its string
 * form. ServerSave writes the fields into the row of an empty dataset from FillEmpty and saves it.
 * Every property asks the base class for read or write permission on its own column before it
 * touches the field.
 */
using System;
using System.Data;



namespace CYVETO.CYVETOFramework
{
[Serializable]
public class cOkres: SmallBaseObject
    {
        #region Attributes
		private DBString nazev;
		private DBDateTime platnostOd;
		private DBDateTime platnostDo;
		private DBGuid idKraj;
		private DBBool deleted;
		private DBString kod;
        #endregion

        #region Constructor

        public cOkres(DBGuid sId): base(sId) {}

        #endregion

        public override String SQLObjectName
        {
          get
          { return "cOkres"; }
        }

    
        #region Server functions

        /// <summary>
        /// Only row 0 is read, so a missing record throws from the row indexer instead of leaving
        /// the fields at their defaults. Each value passes through ToString first, so a database
        /// null reaches the DB type conversion as an empty string.
        /// </summary>
        public override void ServerLoad(string Guid)
        { 
            System.Data.DataSet dataSet = LoadDataset(Guid);
			ID = dataSet.Tables[0].Rows[0]["id"].ToString();
			nazev = (DBString)dataSet.Tables[0].Rows[0]["nazev"].ToString();
			platnostOd = (DBDateTime)dataSet.Tables[0].Rows[0]["platnostOd"].ToString();
			platnostDo = (DBDateTime)dataSet.Tables[0].Rows[0]["platnostDo"].ToString();
			idKraj = (DBGuid)dataSet.Tables[0].Rows[0]["idKraj"].ToString();
			deleted = (DBBool)dataSet.Tables[0].Rows[0]["deleted"].ToString();
			kod = (DBString)dataSet.Tables[0].Rows[0]["kod"].ToString();
        }

        /// <summary>
        /// Writes each field's Value into the single row of the FillEmpty dataset. The field names
        /// match the column names one for one, idKraj included.
        /// </summary>
        public override void ServerSave()
        {
           CYVETO.Sys.Data.DataSetMain set = FillEmpty(); 
           System.Data.DataRow row = set.Tables[0].Rows[0];
		   row["nazev"] = nazev.Value;
		   row["platnostOd"] = platnostOd.Value;
		   row["platnostDo"] = platnostDo.Value;
		   row["idKraj"] = idKraj.Value;
		   row["deleted"] = deleted.Value;
		   row["kod"] = kod.Value;
		    
		   SaveDataSet(set);
        }

        #endregion

        #region Properties

		/// <summary>
		/// A read without permission returns the AccessDeny value, and a write without permission
		/// is ignored without an error. Every property below follows this same pattern.
		/// </summary>
		public DBString Nazev
		{
			get
            {
                if (IsAccessRead("nazev")) return nazev;
                return (DBString)DBString.AccessDeny;
            }
			set 
            { 
                if (IsAccessWrite("nazev")) nazev = value; 
            }
		}       
		public DBDateTime PlatnostOd
		{
			get
            {
                if (IsAccessRead("platnostOd")) return platnostOd;
                return (DBDateTime)DBDateTime.AccessDeny;
            }
			set 
            { 
                if (IsAccessWrite("platnostOd")) platnostOd = value; 
            }
		}       
		public DBDateTime PlatnostDo
		{
			get
            {
                if (IsAccessRead("platnostDo")) return platnostDo;
                return (DBDateTime)DBDateTime.AccessDeny;
            }
			set 
            { 
                if (IsAccessWrite("platnostDo")) platnostDo = value; 
            }
		}       
		public DBGuid IdKraj
		{
			get
            {
                if (IsAccessRead("idKraj")) return idKraj;
                return (DBGuid)DBGuid.AccessDeny;
            }
			set 
            { 
                if (IsAccessWrite("idKraj")) idKraj = value; 
            }
		}       
		/// <summary>
		/// Deleted is stored and checked like any other column, and nothing in this class filters
		/// records on it.
		/// </summary>
		public DBBool Deleted
		{
			get
            {
                if (IsAccessRead("deleted")) return deleted;
                return (DBBool)DBBool.AccessDeny;
            }
			set 
            { 
                if (IsAccessWrite("deleted")) deleted = value; 
            }
		}       
		public DBString Kod
		{
			get
            {
                if (IsAccessRead("kod")) return kod;
                return (DBString)DBString.AccessDeny;
            }
			set 
            { 
                if (IsAccessWrite("kod")) kod = value; 
            }
		}        
        #endregion
    }
}
