/*
 * Holds one parameter value assigned to an object (for example a date on an order): the parameter
 * id, the object's id and name, and the value as a string. It loads and saves through the server
 * object named cParametryObject, derives from SmallHistoricObject, and every property goes through
 * per-field read and write access checks.
 */
using System;
using CYVETO.CYVETOFramework;
using System.Data;


namespace CYVETO.CYVETOFramework
{
	/// <summary>
    /// Parametry v objektu (napr. datum v objednavce).
	/// </summary>
	[Serializable()]
	public class cParametryObject : SmallHistoricObject
	{
		private DBGuid cParametry_id;
		private DBGuid cObject_id;
	    private DBString cObject_name;
		private DBString hodnota;


		///<summary>Konstruktor</summary>
		public cParametryObject(DBGuid sId) : base(sId)
		{
		}

		/// <summary>Jméno serverového objektu</summary>
		public override String SQLObjectName
		{
			get
			{
				return "cParametryObject";
			}
		}

		public override void ServerLoad(string Guid)
		{
			// Takes the first row of the first table and writes the fields directly, skipping the
			// access checks; a missing row makes Rows[0] throw IndexOutOfRangeException.
			System.Data.DataSet ds = LoadDataset(Guid);
			ID = ds.Tables[0].Rows[0]["id"].ToString();

			cParametry_id = (DBGuid)ds.Tables[0].Rows[0]["cParametry_id"].ToString();
			cObject_id = (DBGuid)ds.Tables[0].Rows[0]["cObject_id"].ToString();
		    cObject_name = (DBString)ds.Tables[0].Rows[0]["cObject_name"].ToString();
			hodnota = (DBString)ds.Tables[0].Rows[0]["hodnota"].ToString();

		}

		public override void ServerSave()
		{
			// ServerSave writes the raw fields, not the guarded properties, so what is saved does
			// not depend on read rights.
			CYVETO.Sys.Data.DataSetMain ds = FillEmpty();
			System.Data.DataRow dr = ds.Tables[0].Rows[0];

			dr["cParametry_id"] = cParametry_id.Value;
			dr["cObject_id"] = cObject_id.Value;
		    dr["cObject_name"] = cObject_name.Value;
			dr["hodnota"] = hodnota.Value;

 			SaveDataSet(ds);
		}


		///<summary></summary>
		public DBGuid CParametry_id
		{
			get
			{
				// Denied reads return AccessDeny and denied writes are silently ignored; the other
				// properties follow the same rule.
				if (IsAccessRead("cParametry_id")) return cParametry_id;
				return DBGuid.AccessDeny;
			}

			set
			{
				if (IsAccessWrite("cParametry_id"))	cParametry_id = value;
			}

		}
		///<summary></summary>
		public DBGuid CObject_id
		{
			get
			{
				if (IsAccessRead("cObject_id")) return cObject_id;
				return DBGuid.AccessDeny;
			}

			set
			{
				if (IsAccessWrite("cObject_id"))	cObject_id = value;
			}
		}

		///<summary></summary>
        public DBString CObject_name
        {
            get
            {
                if (IsAccessRead("cObject_name")) return cObject_name;
                return DBString.AccessDeny;
            }

		    set
		    {
                if (IsAccessWrite("cObject_name")) cObject_name = value;
		    }
		}
	    ///<summary></summary>
		public DBString Hodnota
		{
			get
			{
				if (IsAccessRead("hodnota")) return hodnota;
				return DBString.AccessDeny;
			}

			set
			{
				if (IsAccessWrite("hodnota"))	hodnota = value;
			}

		}
    }
}
