/*
 * Carries one _kodyZamereni row as four typed fields plus ID: ServerLoad fills them from the first
 * row LoadDataset returns, the properties guard access per column name, and ServerSave writes them
 * into FillEmpty's row and calls SaveDataSet.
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
	public class cKodZamereniAkce : cIsprofinCommunication
	{
		#region "Variables"
		private DBString kod_zamereni;
		private DBString popis;
		private DBDateTime platnostOd;
		private DBDateTime platnostDo;
		#endregion
		
		#region "Constructors"
		public cKodZamereniAkce(DBGuid sId)
			: base(sId)
		{ }
        #endregion

        #region "Properties"
        public override string SQLObjectName
        {
            get
            {
                return "_kodyZamereni";
            }
        }

        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            // Reading Rows[0] with no rows present throws before any field is set; DBNull cells
            // become empty strings through ToString before the cast.
            kod_zamereni = (DBString)ds.Tables[0].Rows[0]["kod_zamereni"].ToString();
            popis = (DBString)ds.Tables[0].Rows[0]["popis"].ToString();
            ID = ds.Tables[0].Rows[0]["id"].ToString();
            platnostOd = (DBDateTime)ds.Tables[0].Rows[0]["platnostOd"].ToString();
            platnostDo = (DBDateTime)ds.Tables[0].Rows[0]["platnostDo"].ToString();
        }

        public override void ServerSave()
        {
            // Fields go out as they are; a set refused by IsAccessWrite never reached them, so the
            // saved row keeps the earlier value.
            DataSetMain ds = FillEmpty();
            DataRow dr = ds.Tables[0].Rows[0];
            dr["kod_zamereni"] = kod_zamereni.Value;
            dr["popis"] = popis.Value;
            dr["platnostOd"] = platnostOd.Value;
            dr["platnostDo"] = platnostDo.Value;
            SaveDataSet(ds);
        }

        public DBString Kod_zamereni
		{
			get
			{
				// The string passed to IsAccessRead and IsAccessWrite is the column name, matching
				// the key used in ServerLoad and ServerSave.
				if (IsAccessRead("kod_zamereni"))
					return this.kod_zamereni;
				else
					return DBString.AccessDeny;
			}
			set
			{
				// A refused write is not reported; the caller's value is discarded.
				if (IsAccessWrite("kod_zamereni"))
					this.kod_zamereni = value;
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
		
		/// <summary>
		/// No ordering between PlatnostOd and PlatnostDo is enforced when either is set.
		/// </summary>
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
