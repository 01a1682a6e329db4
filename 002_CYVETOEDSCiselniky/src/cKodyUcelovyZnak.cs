/*
 * Maps one _eKodyUcelovyZnak row onto six typed fields plus ID: ServerLoad reads them from the
 * first row LoadDataset returns, ServerSave writes them into the row FillEmpty provides and passes
 * it to SaveDataSet, and the properties check IsAccessRead or IsAccessWrite against each column's
 * name. SetReadonlyColumns additionally locks the kod_ka and kod columns of a dataset, neither of
 * which this class loads or saves.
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
	public class cKodyUcelovyZnak : cIsprofinCommunication
	{
		#region "Variables"
		private DBString kodUcelovyZnak;
		private DBString popisUcelovehoZnaku;
		/// <summary>
		/// kodyka_ID and eKodyFunkceStatu_ID come in as column text cast to DBGuid, so an empty
		/// cell reaches DBGuid as an empty string.
		/// </summary>
		private DBGuid kodyka_ID;
		private DBGuid eKodyFunkceStatu_ID;
		private DBDateTime platnostOd;
		private DBDateTime platnostDo;
		#endregion
		
		#region "Constructors"
		public cKodyUcelovyZnak(DBGuid sId)
			: base(sId)
		{ }
        #endregion

        #region "Properties"
        public override string SQLObjectName
        {
            get
            {
                return "_eKodyUcelovyZnak";
            }
        }

        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            // ID is assigned first, but an empty result makes this first Rows[0] throw before
            // anything changes; every later cell goes through ToString, turning DBNull into an
            // empty string.
            ID = ds.Tables[0].Rows[0]["id"].ToString();
            kodUcelovyZnak = (DBString)ds.Tables[0].Rows[0]["kodUcelovyZnak"].ToString();
            popisUcelovehoZnaku = (DBString)ds.Tables[0].Rows[0]["popisUcelovehoZnaku"].ToString();
            kodyka_ID = (DBGuid)ds.Tables[0].Rows[0]["kodyka_ID"].ToString();
            eKodyFunkceStatu_ID = (DBGuid)ds.Tables[0].Rows[0]["eKodyFunkceStatu_ID"].ToString();
            platnostOd = (DBDateTime)ds.Tables[0].Rows[0]["platnostOd"].ToString();
            platnostDo = (DBDateTime)ds.Tables[0].Rows[0]["platnostDo"].ToString();
        }

        public override void ServerSave()
        {
            DataSetMain ds = FillEmpty();
            DataRow dr = ds.Tables[0].Rows[0];
            // Values are taken from the fields as they stand, so writes refused by the property
            // setters leave the previous values in the saved row.
            dr["kodUcelovyZnak"] = kodUcelovyZnak.Value;
            dr["popisUcelovehoZnaku"] = popisUcelovehoZnaku.Value;
            dr["kodyka_ID"] = kodyka_ID.Value;
            dr["eKodyFunkceStatu_ID"] = eKodyFunkceStatu_ID.Value;
            dr["platnostOd"] = platnostOd.Value;
            dr["platnostDo"] = platnostDo.Value;
            SaveDataSet(ds);
        }

        protected override void SetReadonlyColumns(DataSet ObjDataSet)
        {
            // Base read-only settings run first; kod_ka and kod are then locked too. If either
            // column is absent, Columns returns null and setting ReadOnly throws
            // NullReferenceException.
            base.SetReadonlyColumns(ObjDataSet);
            ObjDataSet.Tables[0].Columns["kod_ka"].ReadOnly = true;
            ObjDataSet.Tables[0].Columns["kod"].ReadOnly = true;
        }

        public DBString KodUcelovyZnak
		{
			get
			{
				if (IsAccessRead("kodUcelovyZnak"))
					return this.kodUcelovyZnak;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("kodUcelovyZnak"))
					this.kodUcelovyZnak = value;
            }
		}
		
		public DBString PopisUcelovehoZnaku
		{
			get
			{
				if (IsAccessRead("popisUcelovehoZnaku"))
					return this.popisUcelovehoZnaku;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("popisUcelovehoZnaku"))
					this.popisUcelovehoZnaku = value;
            }
		}
		
		public DBGuid Kodyka_ID
		{
			get
			{
				// A refused read hands back DBGuid.AccessDeny in place of the stored guid, without
				// an exception.
				if (IsAccessRead("kodyka_ID"))
					return this.kodyka_ID;
				else
					return DBGuid.AccessDeny;
			}
			set
			{
				// A refused write is dropped without notice.
				if (IsAccessWrite("kodyka_ID"))
					this.kodyka_ID = value;
            }
		}
		
		public DBGuid EKodyFunkceStatu_ID
		{
			get
			{
				if (IsAccessRead("eKodyFunkceStatu_ID"))
					return this.eKodyFunkceStatu_ID;
				else
					return DBGuid.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("eKodyFunkceStatu_ID"))
					this.eKodyFunkceStatu_ID = value;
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
