/*
 * Maps one cZpravaInfoUzivatel record to a user id, a message id and a read time held in DB-typed
 * fields. ServerLoad fills the fields from the first row of a loaded dataset, and ServerSave
 * copies them into an empty row and saves it. The public properties expose each field only when
 * the base class grants read or write access for that field name.
 */
using System;
using CYVETO.CYVETOFramework;

namespace CYVETO.Servis
{
    /// <summary>
    /// Třída, která představuje zprávu, která je určena určitému uživateli.
    /// </summary>
	[Serializable]
	public class cZpravaInfoUzivatel : SmallBaseObject
	{
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="sId">ID zprávy</param>
        public cZpravaInfoUzivatel(DBGuid sId) : base (sId)
        {

		}
		
		/// <summary>
		/// Fixed object name handed to the base class for this record type.
		/// </summary>
		public override string SQLObjectName
		{
			get {	return "cZpravaInfoUzivatel";}
		}
		
		/// <summary>
		/// Only the first row of the first table is read, so an empty result makes Rows[0] throw
		/// IndexOutOfRangeException. Each column string is stored through the field type's
		/// conversion from string.
		/// </summary>
		public override void ServerLoad(string Guid)
		{
			System.Data.DataSet sSilnyDataSet = this.LoadDataset(Guid);
            this.ID = sSilnyDataSet.Tables[0].Rows[0]["id"].ToString();
            this.cUzivatel_id = sSilnyDataSet.Tables[0].Rows[0]["cUzivatel_id"].ToString();
            this.cZpravaInfo_id = sSilnyDataSet.Tables[0].Rows[0]["cZpravaInfo_id"].ToString();
            this.precteno = sSilnyDataSet.Tables[0].Rows[0]["precteno"].ToString();
		}
		
		/// <summary>
		/// ID is not copied here; only the three data columns are written into the row that
		/// FillEmpty provides.
		/// </summary>
		public override void ServerSave()
		{
			CYVETO.Sys.Data.DataSetMain sDataSetMain = this.FillEmpty();
			System.Data.DataRow sRadek = sDataSetMain.Tables[0].Rows[0];
			sRadek["cUzivatel_id"] = this.cUzivatel_id.Value;
			sRadek["cZpravaInfo_id"] = this.cZpravaInfo_id.Value;
			sRadek["precteno"] = this.precteno.Value;
			this.SaveDataSet(sDataSetMain);
		}
		
		private DBGuid cUzivatel_id;
		private DBGuid cZpravaInfo_id;
		private DBDateTime precteno;

        // properties
        //-----------

		public DBGuid CUzivatel_id
		{
			get 
			{
				// A denied read returns the AccessDeny value instead of throwing, and a denied
				// write is dropped without notice.
				if (this.IsAccessRead("cUzivatel_id"))
					return cUzivatel_id;
				else
					return (DBGuid)(DBGuid.AccessDeny);
			}
			set 
			{
				if (this.IsAccessWrite("cUzivatel_id"))
					cUzivatel_id = value;
			}
		}
				
		public DBGuid CZpravaInfo_id
		{
			get 
			{
				if (this.IsAccessRead("cZpravaInfo_id"))
					return cZpravaInfo_id;
				else
					return (DBGuid)(DBGuid.AccessDeny);
			}
			set 
			{
				if (this.IsAccessWrite("cZpravaInfo_id"))
					cZpravaInfo_id = value;
			}
		}
				
		public DBDateTime Precteno
		{
			get 
			{
				if (this.IsAccessRead("precteno"))
					return precteno;
				else
					return (DBDateTime)(DBDateTime.AccessDeny);
			}
			set 
			{
				if (this.IsAccessWrite("precteno"))
					precteno = value;
			}
		}
	}
}
