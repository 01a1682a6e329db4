/*
 * Binds a single _KodySkp row to five typed fields and ID. ServerLoad reads them from the first
 * row of LoadDataset's first table, the properties expose them behind read and write checks named
 * after each column, and ServerSave writes them into the row FillEmpty provides before SaveDataSet
 * stores it; the fields carry the state between these steps.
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
	public class cKodSkp : cIsprofinCommunication
	{
		#region "Variables"
		private DBString kod_skp;
		private DBString popis;
		private DBString plny_popis;
		private DBDateTime platnostOd;
		private DBDateTime platnostDo;
		#endregion
		
		#region "Constructors"
		public cKodSkp(DBGuid sId)
			: base(sId)
		{ }
        #endregion

        #region "Properties"
        public override string SQLObjectName
        {
            get
            {
                return "_KodySkp";
            }
        }

        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            // Each cell is stringified first, so a DBNull cell becomes an empty string before
            // conversion; an empty result makes Rows[0] throw before any assignment.
            kod_skp = (DBString)ds.Tables[0].Rows[0]["kod_skp"].ToString();
            popis = (DBString)ds.Tables[0].Rows[0]["popis"].ToString();
            plny_popis = (DBString)ds.Tables[0].Rows[0]["plny_popis"].ToString();
            ID = ds.Tables[0].Rows[0]["id"].ToString();
            platnostOd = (DBDateTime)ds.Tables[0].Rows[0]["platnostOd"].ToString();
            platnostDo = (DBDateTime)ds.Tables[0].Rows[0]["platnostDo"].ToString();
        }

        public override void ServerSave()
        {
            // The row comes from FillEmpty, and each column receives the current field Value,
            // including fields never changed since loading.
            DataSetMain ds = FillEmpty();
            DataRow dr = ds.Tables[0].Rows[0];
            dr["kod_skp"] = kod_skp.Value;
            dr["popis"] = popis.Value;
            dr["plny_popis"] = plny_popis.Value;
            dr["platnostOd"] = platnostOd.Value;
            dr["platnostDo"] = platnostDo.Value;
            SaveDataSet(ds);
        }

        public DBString Kod_skp
		{
			get
			{
				// On a denied read the sentinel DBString.AccessDeny replaces the stored value, so
				// the stored value is not exposed through this property.
				if (IsAccessRead("kod_skp"))
					return this.kod_skp;
				else
					return DBString.AccessDeny;
			}
			set
			{
				// On a denied write the assignment is skipped silently and the prior value remains
				// for the next ServerSave.
				if (IsAccessWrite("kod_skp"))
					this.kod_skp = value;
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
