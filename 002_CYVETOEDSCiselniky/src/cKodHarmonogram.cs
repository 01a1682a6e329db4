/*
 * Maps one record of the "_kodyHarmonogram" data object onto typed fields and back. ServerLoad
 * fills the fields from the first row of the dataset that LoadDataset returns for an id.
 * ServerSave copies them into the first row of the dataset from FillEmpty and hands that dataset
 * to the base SaveDataSet. Each public property checks read or write access by the column name its
 * field is stored under, so one string ties together field, column and permission.
 */
using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.Sys.Office;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Base;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// cKodHarmonogram je pro objekt typu _kodyHarmonogram
	/// </summary>
	[Serializable()]
	public class cKodHarmonogram : Base.cIsprofinCommunication
	{
		private DBString kod_harmonogram;
		private DBString popis;
		private DBGuid kodyOrgZarazeni_id;
		/// <summary>
		/// Both flags start as false, so a new record saved without setting them writes false to
		/// these columns.
		/// </summary>
		private DBBool aplikace = DBBool.False;
		private DBBool opakovatelnost = DBBool.False;
		private DBDateTime platnostOd;
		private DBDateTime platnostDo;

		#region konstruktor
		public cKodHarmonogram(DBGuid sId) : base(sId)
		{	}
		#endregion

		#region ServerLoad
		public override void ServerLoad( string Guid)
		{
			// Each column is read as text and converted into the field's type by assignment; if
			// the dataset has no row, Rows[0] throws before any field is assigned.
			DataSet ds = this.LoadDataset( Guid );
			this.kod_harmonogram = ds.Tables[0].Rows[0]["kod_harmonogram"].ToString();
			this.popis = ds.Tables[0].Rows[0]["popis"].ToString();
			this.ID = ds.Tables[0].Rows[0]["id"].ToString();
			this.kodyOrgZarazeni_id = ds.Tables[0].Rows[0]["kodyOrgZarazeni_id"].ToString();
			this.aplikace = ds.Tables[0].Rows[0]["aplikace"].ToString();
			this.opakovatelnost = ds.Tables[0].Rows[0]["opakovatelnost"].ToString();
			this.platnostOd = ds.Tables[0].Rows[0]["platnostOd"].ToString();
			this.platnostDo = ds.Tables[0].Rows[0]["platnostDo"].ToString();
		}
		#endregion

		#region ServerSave()
		public override void ServerSave()
		{
			// Only the columns listed below are written; the rest of the row keeps what FillEmpty
			// put there.
			DataSetMain ds = this.FillEmpty();
			
			DataRow row = ds.Tables[0].Rows[0];
			row["kod_harmonogram"]=kod_harmonogram.Value;
			row["popis"]=popis.Value;
			row["kodyOrgZarazeni_id"]=kodyOrgZarazeni_id.Value;
			row["aplikace"]=aplikace.Value;
			row["opakovatelnost"]=opakovatelnost.Value;
			row["platnostOd"]=platnostOd.Value;
			row["platnostDo"]=platnostDo.Value;
			// The "zpracovatel" column is not set here and is marked read-only just before the
			// dataset goes to SaveDataSet.
			ds.Tables[0].Columns["zpracovatel"].ReadOnly = true;
			
			base.SaveDataSet(ds);
		}
		#endregion

		#region SQLObjectName
		public override string SQLObjectName
		{
			get
			{
				return "_kodyHarmonogram";
			}
		}
		#endregion

		#region Properties
		public DBString Kod_harmonogram
		{
			get
			{
				// A denied read returns the AccessDeny marker instead of the stored value; the
				// other getters follow the same pattern.
				if (this.IsAccessRead("kod_harmonogram"))
					return this.kod_harmonogram;
				else
					return DBString.AccessDeny;
			}
			set
			{
				// A denied write is dropped without an error, so the field keeps its previous
				// value.
				if (this.IsAccessWrite("kod_harmonogram"))
					this.kod_harmonogram = value;
			}

		}
		public DBString Popis
		{
			get
			{
				if (this.IsAccessRead("popis"))
					return this.popis;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if (this.IsAccessWrite("popis"))
					this.popis = value;
			}

		}
		public DBGuid KodyOrgZarazeni_id
		{
			get
			{
				if (this.IsAccessRead("kodyOrgZarazeni_id"))
					return this.kodyOrgZarazeni_id;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if (this.IsAccessWrite("kodyOrgZarazeni_id"))
					this.kodyOrgZarazeni_id = value;
			}

		}
		public DBBool Aplikace
		{
			get
			{
				if (this.IsAccessRead("aplikace"))
					return this.aplikace;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if (this.IsAccessWrite("aplikace"))
					this.aplikace = value;
			}

		}
		public DBBool Opakovatelnost
		{
			get
			{
				if (this.IsAccessRead("opakovatelnost"))
					return this.opakovatelnost;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if (this.IsAccessWrite("opakovatelnost"))
					this.opakovatelnost = value;
			}

		}
		public DBDateTime PlatnostOd
		{
			get
			{
				if (this.IsAccessRead("platnostOd"))
					return this.platnostOd;
				else
					return DBDateTime.AccessDeny;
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
					return DBDateTime.AccessDeny;
			}
			set
			{
				if (this.IsAccessWrite("platnostDo"))
					this.platnostDo = value;
			}
		}
		#endregion
	}
}
