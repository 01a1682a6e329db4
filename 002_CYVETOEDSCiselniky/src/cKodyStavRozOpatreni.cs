/*
 * Wraps one record of "_eKodyStavRozOpatreni". ServerLoad fills the fields from the first row that
 * LoadDataset returns for an id, and ServerSave writes them into the row from FillEmpty and saves
 * it. Each property checks read or write access by column name. After a successful save, the cache
 * version number kept under the same object name is changed.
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
	/// cKodyStavRozOpatreni je vygenerovaný wrapper pro objekt _eKodyStavRozOpatreni
	/// </summary>
	[Serializable]
	public class cKodyStavRozOpatreni : SmallBaseObject
	{
		private DBString kod;
		private DBDateTime platnostOd;
		private DBDateTime platnostDo;
		private DBString nazev;
		private DBString poznamka;
		private DBBool schvaleniKonec;

		public cKodyStavRozOpatreni(DBGuid sId) : base(sId)
		{
		}

		public override string SQLObjectName
		{
			get { return "_eKodyStavRozOpatreni"; }
		}

		public override void ServerLoad( string Guid)
		{
			// If the dataset has no row, Rows[0] throws before any field is assigned; each value
			// is converted from its text form by assignment.
			DataSet ds = this.LoadDataset( Guid );
			this.ID = ds.Tables[0].Rows[0]["id"].ToString();
			this.kod = ds.Tables[0].Rows[0]["kod"].ToString();
			this.nazev = ds.Tables[0].Rows[0]["nazev"].ToString();
			this.platnostOd = ds.Tables[0].Rows[0]["platnostOd"].ToString();
			this.platnostDo = ds.Tables[0].Rows[0]["platnostDo"].ToString();
			this.poznamka = ds.Tables[0].Rows[0]["poznamka"].ToString();
			this.schvaleniKonec = ds.Tables[0].Rows[0]["schvaleniKonec"].ToString();
		}

		public override void ServerSave()
		{
			DataSetMain ds = this.FillEmpty();
			DataRow row = ds.Tables[0].Rows[0];
			// The row is filled straight from the fields, not through the properties, so the
			// access checks do not apply here.
			row["kod"]=kod.Value;
			row["nazev"]=nazev.Value;
			row["platnostOd"]=platnostOd.Value;
			row["platnostDo"]=platnostDo.Value;
			row["poznamka"]=poznamka.Value;
			row["schvaleniKonec"]=schvaleniKonec.Value;
			base.SaveDataSet(ds);
			// The version changes only after SaveDataSet returns, so a failed save leaves it
			// unchanged.
			CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyStavRozOpatreni");
		}

/******** Properties ***********/
		public DBString Kod
		{
			get
			{
				// A denied read returns the AccessDeny marker and a denied write is ignored; every
				// property here follows this pattern.
				if (this.IsAccessRead("kod"))
					return this.kod;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if (this.IsAccessWrite("kod"))
					this.kod = value;
			}
		}
		public DBDateTime PlatnostOd
		{
			get
			{
				if (this.IsAccessRead("platnostOd"))
					return this.platnostOd;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if (this.IsAccessWrite("platnostOd"))
					this.platnostOd = value;
			}
		}
		public DBDateTime PlatnostDo
		{
			get
			{
				if (this.IsAccessRead("platnostDo"))
					return this.platnostDo;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if (this.IsAccessWrite("platnostDo"))
					this.platnostDo = value;
			}
		}
		public DBString Nazev
		{
			get
			{
				if (this.IsAccessRead("nazev"))
					return this.nazev;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if (this.IsAccessWrite("nazev"))
					this.nazev = value;
			}
		}
		public DBString Poznamka
		{
			get
			{
				if (this.IsAccessRead("poznamka"))
					return this.poznamka;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if (this.IsAccessWrite("poznamka"))
					this.poznamka = value;
			}
		}
		public DBBool SchvaleniKonec
		{
			get
			{
				if (this.IsAccessRead("schvaleniKonec"))
					return this.schvaleniKonec;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if (this.IsAccessWrite("schvaleniKonec"))
					this.schvaleniKonec = value;
			}
		}

/********End Properties **********/		

	}
}
