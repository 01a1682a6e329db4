/*
 * Wraps one record of "_eKodyTypRozOpatreniUzivatel" that links two ids. Loading reads them from
 * the first row of the dataset for an id, saving writes them into the row from FillEmpty, and the
 * properties check access by column name.
 */
using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.Sys.Office;
using CYVETO.Sys.Exceptions;
using CYVETO.CYVETOFramework;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// cKodyTypRozOpatreniUzivatel je vygenerovaný wrapper pro objekt _eKodyTypRozOpatreniUzivatel
	/// </summary>
	[Serializable]
	public class cKodyTypRozOpatreniUzivatel : SmallBaseObject
	{
		private DBGuid cRTRozpoctoveOpatreniTyp_id;
		private DBGuid cUzivatel_id;

		public cKodyTypRozOpatreniUzivatel(DBGuid sId) : base(sId)
		{
		}

		public override string SQLObjectName
		{
			get { return "_eKodyTypRozOpatreniUzivatel"; }
		}

		public override void ServerLoad( string Guid)
		{
			DataSet ds = this.LoadDataset( Guid );
			this.ID = ds.Tables[0].Rows[0]["id"].ToString();
			this.cRTRozpoctoveOpatreniTyp_id = ds.Tables[0].Rows[0]["cRTRozpoctoveOpatreniTyp_id"].ToString();
			this.cUzivatel_id = ds.Tables[0].Rows[0]["cUzivatel_id"].ToString();
		}

		public override void ServerSave()
		{
			DataSetMain ds = this.FillEmpty();
			DataRow row = ds.Tables[0].Rows[0];
			row["cRTRozpoctoveOpatreniTyp_id"]=cRTRozpoctoveOpatreniTyp_id.Value;
			row["cUzivatel_id"]=cUzivatel_id.Value;
			base.SaveDataSet(ds);
			// The version changed is the one kept under "_eTypRozpoctovehoOpatreni", not under
			// this object's own name, and it changes only after the save returns.
			CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eTypRozpoctovehoOpatreni");
		}

/******** Properties ***********/
		public DBGuid CRTRozpoctoveOpatreniTyp_id
		{
			get
			{
				// A denied read returns DBGuid.AccessDeny; a denied write leaves the id unchanged
				// without an error.
				if (this.IsAccessRead("cRTRozpoctoveOpatreniTyp_id"))
					return this.cRTRozpoctoveOpatreniTyp_id;
				else
					return DBGuid.AccessDeny;
			}
			set
			{
				if (this.IsAccessWrite("cRTRozpoctoveOpatreniTyp_id"))
					this.cRTRozpoctoveOpatreniTyp_id = value;
			}
		}
		public DBGuid CUzivatel_id
		{
			get
			{
				if (this.IsAccessRead("cUzivatel_id"))
					return this.cUzivatel_id;
				else
					return DBGuid.AccessDeny;
			}
			set
			{
				if (this.IsAccessWrite("cUzivatel_id"))
					this.cUzivatel_id = value;
			}
		}

/********End Properties **********/		

	}
}
