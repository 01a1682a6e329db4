/*
 * Holds one attachment record tied to a header (its id, the attachment name and its original
 * name), loads it from and saves it to the server object named cHlPriloha, and guards every
 * property read and write with per-field access checks.
 */
using System;
using CYVETO.CYVETOFramework;

namespace CYVETO.CYVETOFramework
{
	[Serializable()]
	public class cHlPriloha : SmallBaseObject
	{
		private DBGuid cHlUradovaHL_id;
		private DBString puvodniNazevPrilohy;
		private DBString nazevPrilohy;


		///<summary>Konstruktor</summary>
		public cHlPriloha(DBGuid sId) : base(sId)
		{
		}

		/// <summary>Jméno serverového objektu</summary>
		public override String SQLObjectName
		{
			get
			{
				return "cHlPriloha";
			}
		}

		/// <summary>
		/// Nacita objekt ze serveru
		/// </summary>
		public override void ServerLoad(string Guid)
		{
			// Reads the first row of the first table; if the loaded table has no rows, Rows[0]
			// throws IndexOutOfRangeException. Fields are set directly, bypassing the access
			// checks in the properties.
			System.Data.DataSet ds = LoadDataset(Guid);
			ID = ds.Tables[0].Rows[0]["id"].ToString();

			cHlUradovaHL_id = (DBGuid)ds.Tables[0].Rows[0]["cHlUradovaHL_id"].ToString();
		    nazevPrilohy = (DBString)ds.Tables[0].Rows[0]["nazevPrilohy"].ToString();
		    puvodniNazevPrilohy = (DBString)ds.Tables[0].Rows[0]["puvodniNazevPrilohy"].ToString();
		}

		public override void ServerSave()
		{
			CYVETO.Sys.Data.DataSetMain ds = FillEmpty();
			System.Data.DataRow dr = ds.Tables[0].Rows[0];

 			// The column is marked read-only, when present, so the row cannot be changed in that
 			// column before SaveDataSet.
 			if (ds.Tables[0].Columns.Contains("cUzel_id_Zadani"))
 				ds.Tables[0].Columns["cUzel_id_Zadani"].ReadOnly = true;
			dr["cHlUradovaHL_id"] = cHlUradovaHL_id.Value;
		    dr["nazevPrilohy"] = nazevPrilohy.Value;
		    dr["puvodniNazevPrilohy"] = puvodniNazevPrilohy.Value;

 			base.SaveDataSet(ds);
		}



		///<summary></summary>
		public DBGuid CHlUradovaHL_id
		{
			get
			{
				// Without read access the getter returns the AccessDeny value instead of the
				// field, and without write access the setter drops the new value without any
				// error; the other properties follow the same rule.
				if (IsAccessRead("cHlUradovaHL_id")) return cHlUradovaHL_id;
				return DBGuid.AccessDeny;
			}

			set
			{
				if (IsAccessWrite("cHlUradovaHL_id"))	cHlUradovaHL_id = value;
			}

		}
        ///<summary></summary>
        public DBString PuvodniNazevPrilohy
        {
            get
            {
                if (IsAccessRead("puvodniNazevPrilohy")) return puvodniNazevPrilohy;
                return DBString.AccessDeny;
            }

            set
            {
                if (IsAccessWrite("puvodniNazevPrilohy")) puvodniNazevPrilohy = value;
            }

        }
		///<summary></summary>
		public DBString NazevPrilohy
		{
			get
			{
				if (IsAccessRead("nazevPrilohy")) return nazevPrilohy;
				return DBString.AccessDeny;
			}

		    set
		    {
                if (IsAccessWrite("nazevPrilohy")) nazevPrilohy = value;
		    }
        }
    }
}
