/*
 * Maps one _kodyParametr record to typed fields. ServerLoad fills every field and ID from the
 * first row of the loaded dataset. ServerSave copies the six data fields into the single row of an
 * empty dataset from FillEmpty and passes it to SaveDataSet. The properties gate each field by the
 * base class's per-column read and write rights.
 */
using System;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Summary description for KodParametr.
	/// </summary>
	[System.Serializable]
	public class cKodParametr : cIsprofinCommunication
	{ 
		#region Declarations

		private DBGuid kodyPg_ID;
		private DBString kod_parametr;
		private DBString popis;
		private DBString plny_popis;
		private DBDateTime platnostOd;
		private DBDateTime platnostDo;

		#endregion Declarations
		
		#region Constructors

		public cKodParametr(DBGuid sId)
			: base(sId)
		{
			
		}

		#endregion Constructors

		#region Overrides

		public override string SQLObjectName 
		{
			get
			{
				return ("_kodyParametr");
			}
		}

		public override void ServerLoad(string Guid)
		{
			System.Data.DataSet ds = LoadDataset(Guid);

			// Reads only row 0 of table 0, so a dataset with no rows makes this throw. ID is set
			// from the id column, which ServerSave does not assign.
			this.kodyPg_ID = ds.Tables[0].Rows[0]["kodyPg_ID"].ToString();
			this.kod_parametr = ds.Tables[0].Rows[0]["kod_parametr"].ToString();
			this.popis = ds.Tables[0].Rows[0]["popis"].ToString();
			this.plny_popis = ds.Tables[0].Rows[0]["plny_popis"].ToString();
			this.ID = ds.Tables[0].Rows[0]["id"].ToString();
			this.platnostOd = ds.Tables[0].Rows[0]["platnostOd"].ToString();
			this.platnostDo = ds.Tables[0].Rows[0]["platnostDo"].ToString();
		}

		public override void ServerSave()
		{
			// FillEmpty supplies the row that receives the values. Any column not assigned below
			// keeps whatever FillEmpty put there.
			DataSetMain ds = FillEmpty();
			System.Data.DataRow row = ds.Tables[0].Rows[0];

			row["kodyPg_ID"] = this.kodyPg_ID.Value;
			row["kod_parametr"] = this.kod_parametr.Value;
			row["popis"] = this.popis.Value;
			row["plny_popis"] = this.plny_popis.Value;
			row["platnostOd"] = this.platnostOd.Value;
			row["platnostDo"] = this.platnostDo.Value;

			SaveDataSet(ds);
		}
		#endregion Overrides

		#region Propersties

		/// <summary>
		/// Without read right on kodyPg_ID, the getter returns DBGuid.AccessDeny. Without write
		/// right, the setter ignores the value, so a denied assignment leaves the old value in
		/// place with no error.
		/// </summary>
		public DBGuid KodyPg_ID
		{
			get
			{
				if(IsAccessRead("kodyPg_ID"))
				{
					return kodyPg_ID;
				}
				else
				{
					return(DBGuid.AccessDeny);
				}
			} 
			set
			{
				if(IsAccessWrite("kodyPg_ID"))
				{
					kodyPg_ID = value;
				}
			} 

		}


		public DBString Kod_parametr
		{
			get
			{
				if(IsAccessRead("kod_parametr"))
				{
					return kod_parametr;
				}
				else
				{
					return(DBString.AccessDeny);
				}
			} 
			set
			{
				if(IsAccessWrite("kod_parametr"))
				{
					kod_parametr = value;
				}
			} 

		}


		public DBString Popis
		{
			get
			{
				if(IsAccessRead("popis"))
				{
					return popis;
				}
				else
				{
					return(DBString.AccessDeny);
				}
			} 
			set
			{
				if(IsAccessWrite("popis"))
				{
					popis = value;
				}
			} 

		}

		public DBString Plny_popis
		{
			get
			{
				if(IsAccessRead("plny_popis"))
				{
					return plny_popis;
				}
				else
				{
					return(DBString.AccessDeny);
				}
			} 
			set
			{
				if(IsAccessWrite("plny_popis"))
				{
					plny_popis = value;
				}
			} 

		}

		/// <summary>
		/// Both validity dates use the same gating and are saved as whatever Value their DBDateTime
		/// holds.
		/// </summary>
		public DBDateTime PlatnostOd
		{
			get
			{
				if(IsAccessRead("platnostOd"))
				{
					return platnostOd;
				}
				else
				{
					return(DBDateTime.AccessDeny);
				}
			} 
			set
			{
				if(IsAccessWrite("platnostOd"))
				{
					platnostOd = value;
				}
			} 

		}

		public DBDateTime PlatnostDo
		{
			get
			{
				if(IsAccessRead("platnostDo"))
				{
					return platnostDo;
				}
				else
				{
					return(DBDateTime.AccessDeny);
				}
			} 
			set
			{
				if(IsAccessWrite("platnostDo"))
				{
					platnostDo = value;
				}
			} 

		}
		#endregion Propersties
	}
}
