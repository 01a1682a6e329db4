/*
 * Maps one _eKodyHarmonogram row onto eight typed fields plus ID, loading them from the first row
 * LoadDataset returns and writing them into FillEmpty's row for SaveDataSet, with each property
 * gated by per-column access checks. Beyond plain load and save, it refuses hard deletion of rows
 * whose systemovy column is true, looking the row up again by guid before delegating to the base
 * delete, and marks the kod_orgZarazeni column read-only in any dataset passed through
 * SetReadonlyColumns.
 */
using System;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Base;
using System.Security.Principal;
using System.Data;
using CYVETO.Sys.Settings;
using CYVETO.Sys.Exceptions;
using CYVETO.Sys.Data;
using CYVETO.Sys.Security;

namespace CYVETO.EDS.Ciselniky
{
	[Serializable()]
	public class cKodyHarmonogram : cIsprofinCommunication
	{
		#region "Variables"
		private DBString kodRadku;
		private DBString popisRadku;
		private DBString typ;
		/// <summary>
		/// systemovy is loaded and saved like the other fields, but ServerHardDelete reads the
		/// stored column afresh rather than this field.
		/// </summary>
		private DBBool systemovy;
		private DBBool opakovatelny;
		private DBGuid eKodyOrgZarazeni_ID;
		private DBDateTime platnostOd;
		private DBDateTime platnostDo;
		#endregion
		
		#region "Constructors"
		public cKodyHarmonogram(DBGuid sId)
			: base(sId)
		{ }
        #endregion

        #region "Properties"
        public override string SQLObjectName
        {
            get
            {
                return "_eKodyHarmonogram";
            }
        }

        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            // Only the first row of the first table is used; an empty result makes Rows[0] throw,
            // and DBNull cells become empty strings before each cast.
            ID = ds.Tables[0].Rows[0]["id"].ToString();
            kodRadku = (DBString)ds.Tables[0].Rows[0]["kodRadku"].ToString();
            popisRadku = (DBString)ds.Tables[0].Rows[0]["popisRadku"].ToString();
            typ = (DBString)ds.Tables[0].Rows[0]["typ"].ToString();
            systemovy = (DBBool)ds.Tables[0].Rows[0]["systemovy"].ToString();
            opakovatelny = (DBBool)ds.Tables[0].Rows[0]["opakovatelny"].ToString();
            eKodyOrgZarazeni_ID = (DBGuid)ds.Tables[0].Rows[0]["eKodyOrgZarazeni_ID"].ToString();
            platnostOd = (DBDateTime)ds.Tables[0].Rows[0]["platnostOd"].ToString();
            platnostDo = (DBDateTime)ds.Tables[0].Rows[0]["platnostDo"].ToString();
        }

        public override void ServerSave()
        {
            // Every field's current Value is written into FillEmpty's row, so a refused set leaves
            // the earlier value in place.
            DataSetMain ds = FillEmpty();
            DataRow dr = ds.Tables[0].Rows[0];
            dr["kodRadku"] = kodRadku.Value;
            dr["popisRadku"] = popisRadku.Value;
            dr["typ"] = typ.Value;
            dr["systemovy"] = systemovy.Value;
            dr["opakovatelny"] = opakovatelny.Value;
            dr["eKodyOrgZarazeni_ID"] = eKodyOrgZarazeni_ID.Value;
            dr["platnostOd"] = platnostOd.Value;
            dr["platnostDo"] = platnostDo.Value;
            SaveDataSet(ds);
        }

        public override void ServerHardDelete(string guid)
        {
            // The row is fetched straight from storage with the session id, so the check sees what
            // is saved, not unsaved changes in this object.
            DataTable dt = cBaseDataCommunication.VratTabulkuZSQL(guid, SQLObjectName, SessionId);
            // The match is on the cell's text: a bool true prints as "True" and blocks the delete;
            // false, DBNull (an empty string) or no row at all fall through to
            // base.ServerHardDelete.
            if (dt.Rows.Count > 0 && dt.Rows[0]["systemovy"].ToString() == bool.TrueString)
                throw new Exception("Systémový řádek nelze smazat.");
            base.ServerHardDelete(guid);
        }

        protected override void SetReadonlyColumns(DataSet ObjDataSet)
        {
            // Base columns are set first, then kod_orgZarazeni is added; Columns returns null for
            // an absent name, so a dataset without that column makes the next line throw
            // NullReferenceException.
            base.SetReadonlyColumns(ObjDataSet);
            ObjDataSet.Tables[0].Columns["kod_orgZarazeni"].ReadOnly = true;
        }

        public DBString KodRadku
		{
			get
			{
				if (IsAccessRead("kodRadku"))
					return this.kodRadku;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("kodRadku"))
					this.kodRadku = value;
            }
		}
		
		public DBString PopisRadku
		{
			get
			{
				if (IsAccessRead("popisRadku"))
					return this.popisRadku;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("popisRadku"))
					this.popisRadku = value;
            }
		}
		
		public DBString Typ
		{
			get
			{
				if (IsAccessRead("typ"))
					return this.typ;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("typ"))
					this.typ = value;
            }
		}
		
		public DBBool Systemovy
		{
			get
			{
				if (IsAccessRead("systemovy"))
					return this.systemovy;
				else
					return DBBool.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("systemovy"))
					this.systemovy = value;
            }
		}
		
		public DBBool Opakovatelny
		{
			get
			{
				if (IsAccessRead("opakovatelny"))
					return this.opakovatelny;
				else
					return DBBool.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("opakovatelny"))
					this.opakovatelny = value;
            }
		}
		
		public DBGuid EKodyOrgZarazeni_ID
		{
			get
			{
				if (IsAccessRead("eKodyOrgZarazeni_ID"))
					return this.eKodyOrgZarazeni_ID;
				else
					return DBGuid.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("eKodyOrgZarazeni_ID"))
					this.eKodyOrgZarazeni_ID = value;
            }
		}
		
		public DBDateTime PlatnostOd
		{
			get
			{
				if (IsAccessRead("platnostOd"))
					return this.platnostOd;
				else
					return DBDateTime.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("platnostOd"))
					this.platnostOd = value;
            }
		}
		
		public DBDateTime PlatnostDo
		{
			get
			{
				if (IsAccessRead("platnostDo"))
					return this.platnostDo;
				else
					return DBDateTime.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("platnostDo"))
					this.platnostDo = value;
            }
		}

 		#endregion
	}
}
