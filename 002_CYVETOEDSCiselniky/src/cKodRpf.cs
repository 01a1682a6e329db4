/*
 * Holds one _KodyRpf row as five typed fields plus ID, loaded by ServerLoad from the first row
 * LoadDataset returns and written back by ServerSave into the row FillEmpty creates. Between those
 * calls the properties are the only public route to the fields, and each one consults IsAccessRead
 * or IsAccessWrite with the column's name.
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
	public class cKodRpf : cIsprofinCommunication
	{
		#region "Variables"
		private DBString kod_rpf;
		private DBString popis;
		private DBString plny_popis;
		private DBDateTime platnostOd;
		private DBDateTime platnostDo;
		#endregion
		
		#region "Constructors"
		public cKodRpf(DBGuid sId)
			: base(sId)
		{ }
        #endregion

        #region "Properties"
        public override string SQLObjectName
        {
            get
            {
                return "_KodyRpf";
            }
        }

        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            // ToString turns a DBNull cell into an empty string before the cast; with no rows at
            // all, Rows[0] throws and nothing is assigned.
            kod_rpf = (DBString)ds.Tables[0].Rows[0]["kod_rpf"].ToString();
            popis = (DBString)ds.Tables[0].Rows[0]["popis"].ToString();
            plny_popis = (DBString)ds.Tables[0].Rows[0]["plny_popis"].ToString();
            ID = ds.Tables[0].Rows[0]["id"].ToString();
            platnostOd = (DBDateTime)ds.Tables[0].Rows[0]["platnostOd"].ToString();
            platnostDo = (DBDateTime)ds.Tables[0].Rows[0]["platnostDo"].ToString();
        }

        public override void ServerSave()
        {
            // Values are copied from the fields as they stand, so edits refused by IsAccessWrite
            // are absent from the saved row.
            DataSetMain ds = FillEmpty();
            DataRow dr = ds.Tables[0].Rows[0];
            dr["kod_rpf"] = kod_rpf.Value;
            dr["popis"] = popis.Value;
            dr["plny_popis"] = plny_popis.Value;
            dr["platnostOd"] = platnostOd.Value;
            dr["platnostDo"] = platnostDo.Value;
            SaveDataSet(ds);
        }

        public DBString Kod_rpf
		{
			get
			{
				// Callers cannot tell a refused read from a stored value except by comparing the
				// result against the AccessDeny sentinel.
				if (IsAccessRead("kod_rpf"))
					return this.kod_rpf;
				else
					return DBString.AccessDeny;
			}
			set
			{
				// A refused write leaves the field unchanged with no exception, so ServerSave
				// still writes the previous value.
				if (IsAccessWrite("kod_rpf"))
					this.kod_rpf = value;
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
		
		/// <summary>
		/// The dates are stored as given; no ordering between PlatnostOd and PlatnostDo is enforced
		/// here.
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
