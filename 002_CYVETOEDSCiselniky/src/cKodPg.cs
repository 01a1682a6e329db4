/*
 * Maps one row of the _KodyPg object onto typed fields and back: ServerLoad fills the fields and
 * ID from the first loaded row, the properties gate each read and write through per-column access
 * checks, and ServerSave copies the fields into the row from FillEmpty and hands it to
 * SaveDataSet. A value set through a property reaches storage only if ServerSave runs afterwards.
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
	public class cKodPg : cIsprofinCommunication
	{
		#region "Variables"
		/// <summary>
		/// Each field is named like its column and is keyed by that same name in ServerLoad,
		/// ServerSave and the access checks, so a rename must change all of them together.
		/// </summary>
		private DBGuid kodyKa_ID;
		private DBString kod_pg;
		private DBString popis;
		private DBString plny_popis;
		private DBDateTime platnostOd;
		private DBDateTime platnostDo;
		#endregion
		
		#region "Constructors"
		public cKodPg(DBGuid sId)
			: base(sId)
		{ }
        #endregion

        #region "Properties"
        public override string SQLObjectName
        {
            get
            {
                return "_KodyPg";
            }
        }

        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            // Every cell goes through ToString before the cast, so a DBNull cell reaches the DB
            // type as an empty string; an empty result set makes Rows[0] throw
            // IndexOutOfRangeException before any field is assigned.
            kodyKa_ID = (DBGuid)ds.Tables[0].Rows[0]["kodyKa_ID"].ToString();
            kod_pg = (DBString)ds.Tables[0].Rows[0]["kod_pg"].ToString();
            popis = (DBString)ds.Tables[0].Rows[0]["popis"].ToString();
            plny_popis = (DBString)ds.Tables[0].Rows[0]["plny_popis"].ToString();
            ID = ds.Tables[0].Rows[0]["id"].ToString();
            platnostOd = (DBDateTime)ds.Tables[0].Rows[0]["platnostOd"].ToString();
            platnostDo = (DBDateTime)ds.Tables[0].Rows[0]["platnostDo"].ToString();
        }

        public override void ServerSave()
        {
            DataSetMain ds = FillEmpty();
            DataRow dr = ds.Tables[0].Rows[0];
            // Each column takes the field's current Value, so the row reflects the last load or
            // the last permitted set.
            dr["kodyKa_ID"] = kodyKa_ID.Value;
            dr["kod_pg"] = kod_pg.Value;
            dr["popis"] = popis.Value;
            dr["plny_popis"] = plny_popis.Value;
            dr["platnostOd"] = platnostOd.Value;
            dr["platnostDo"] = platnostDo.Value;
            // With an empty ID the id column is left as FillEmpty produced it; otherwise the
            // loaded or assigned ID is copied in.
            if (!String.IsNullOrEmpty(ID))
            {
                dr["id"] = ID;
            }
            SaveDataSet(ds);
        }

        public DBGuid KodyKa_ID
		{
			get
			{
				// A denied read returns the AccessDeny sentinel instead of throwing, so callers
				// get that value in place of the stored one.
				if (IsAccessRead("kodyKa_ID"))
					return this.kodyKa_ID;
				else
                    return DBString.AccessDeny;
			}
			set
			{
				// A denied write is ignored without any signal, leaving the old value to be saved.
				if (IsAccessWrite("kodyKa_ID"))
					this.kodyKa_ID = value;
            }
		}
		
		public DBString Kod_pg
		{
			get
			{
				if (IsAccessRead("kod_pg"))
					return this.kod_pg;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("kod_pg"))
					this.kod_pg = value;
            }
		}
		
		public DBString Popis
		{
			get
			{
				if (IsAccessRead("popis"))
					return this.popis;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("popis"))
					this.popis = value;
            }
		}
		
		public DBString Plny_popis
		{
			get
			{
				if (IsAccessRead("plny_popis"))
					return this.plny_popis;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("plny_popis"))
					this.plny_popis = value;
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
