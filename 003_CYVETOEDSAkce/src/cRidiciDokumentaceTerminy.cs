/*
 * Holds one record of date, text and GUID columns as typed fields and moves it between those
 * fields and a dataset. ServerLoad looks up a dataset by GUID and copies its first row into the
 * fields. Callers then read or change the fields through properties that check access per column.
 * ServerSave copies the fields into the first row of the dataset from FillEmpty and hands it to
 * SaveDataSet, so a load, edit and save round trip keeps every value only while the column names
 * in all three places agree.
 */
using System;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Akce
{
	[Serializable]
	public class cRidiciDokumentaceTerminy : cIsprofinCommunication
	{
                /// <summary>
                /// Four fields are DBDateTime, six are DBString and one is DBGuid. Each takes the
                /// value of the column with the same name, while the id column is kept in the
                /// inherited ID.
                /// </summary>
                private DBDateTime zahajeni;
                private DBDateTime zahajeniSkutecne;
                private DBString zahajeniZavaznost;
                private DBString zahajeniVyhovuje;
                private DBDateTime dokonceni;
                private DBDateTime dokonceniSkutecne;
                private DBString dokonceniZavaznost;
                private DBString dokonceniVyhovuje;
                private DBString kodHarmonogram;
                private DBString popisHarmonogram;
                private DBGuid eRidiciDokumentace_id;

		/// <summary>
		/// The base receives only the identifier. The column fields keep their default values until
		/// ServerLoad or a setter assigns them, and ServerSave reads them as they are.
		/// </summary>
		public cRidiciDokumentaceTerminy(DBGuid sId) : base(sId) { }

		public override string SQLObjectName
		{
			get { return "_eRidiciDokumentaceTerminy"; }
		}

		public override void ServerLoad(string Guid)
		{
            // Every value comes from row 0 of table 0 through ToString, so a missing row throws
            // and a DBNull column arrives as an empty string. The DBDateTime and DBGuid fields
            // rely on their implicit conversions from string to turn that text back into values.
            System.Data.DataSet ds = LoadDataset(Guid);
		
					this.ID = ds.Tables[0].Rows[0]["id"].ToString();
                    this.zahajeni = ds.Tables[0].Rows[0]["zahajeni"].ToString();
                    this.zahajeniSkutecne = ds.Tables[0].Rows[0]["zahajeniSkutecne"].ToString();
                    this.zahajeniZavaznost = ds.Tables[0].Rows[0]["zahajeniZavaznost"].ToString();
                    this.zahajeniVyhovuje = ds.Tables[0].Rows[0]["zahajeniVyhovuje"].ToString();
                    this.dokonceni = ds.Tables[0].Rows[0]["dokonceni"].ToString();
                    this.dokonceniSkutecne = ds.Tables[0].Rows[0]["dokonceniSkutecne"].ToString();
                    this.dokonceniZavaznost = ds.Tables[0].Rows[0]["dokonceniZavaznost"].ToString();
                    this.dokonceniVyhovuje = ds.Tables[0].Rows[0]["dokonceniVyhovuje"].ToString();
                    this.kodHarmonogram = ds.Tables[0].Rows[0]["kodHarmonogram"].ToString();
                    this.popisHarmonogram = ds.Tables[0].Rows[0]["popisHarmonogram"].ToString();
                    this.eRidiciDokumentace_id = ds.Tables[0].Rows[0]["eRidiciDokumentace_id"].ToString();
		}	
		
		public override void ServerSave()
		{
			DataSetMain ds = FillEmpty();
            System.Data.DataRow r = ds.Tables[0].Rows[0];
			
			r["zahajeni"] = this.zahajeni.Value;
			r["zahajeniSkutecne"] = this.zahajeniSkutecne.Value;
			r["zahajeniZavaznost"] = this.zahajeniZavaznost.Value;
			r["zahajeniVyhovuje"] = this.zahajeniVyhovuje.Value;
			r["dokonceni"] = this.dokonceni.Value;
			r["dokonceniSkutecne"] = this.dokonceniSkutecne.Value;
			r["dokonceniZavaznost"] = this.dokonceniZavaznost.Value;
			r["dokonceniVyhovuje"] = this.dokonceniVyhovuje.Value;
			r["kodHarmonogram"] = this.kodHarmonogram.Value;
			r["popisHarmonogram"] = this.popisHarmonogram.Value;
			r["eRidiciDokumentace_id"] = this.eRidiciDokumentace_id.Value;

			// SaveDataSet gets the dataset only after all eleven columns are set, so an exception
			// while copying leaves nothing saved.
			SaveDataSet(ds);
		}

        public DBDateTime Zahajeni{
			// Access is decided on each call by column name. A denied read yields
			// DBDateTime.AccessDeny, and a denied write returns without storing, so the setter
			// does not tell callers whether the value was kept.
			get {if(IsAccessRead("zahajeni")) return zahajeni;return DBDateTime.AccessDeny;}
			set {if(IsAccessWrite("zahajeni")) zahajeni =  value;}
		}

        public DBDateTime ZahajeniSkutecne{
			get {if(IsAccessRead("zahajeniSkutecne")) return zahajeniSkutecne;return DBDateTime.AccessDeny;}
			set {if(IsAccessWrite("zahajeniSkutecne")) zahajeniSkutecne =  value;}
		}

        /// <summary>
        /// String properties return DBString.AccessDeny on a denied read, so in every property the
        /// sentinel's type matches the property's own type.
        /// </summary>
        public DBString ZahajeniZavaznost{
			get {if(IsAccessRead("zahajeniZavaznost")) return zahajeniZavaznost;return DBString.AccessDeny;}
			set {if(IsAccessWrite("zahajeniZavaznost")) zahajeniZavaznost =  value;}
		}

        public DBString ZahajeniVyhovuje{
			get {if(IsAccessRead("zahajeniVyhovuje")) return zahajeniVyhovuje;return DBString.AccessDeny;}
			set {if(IsAccessWrite("zahajeniVyhovuje")) zahajeniVyhovuje =  value;}
		}

        public DBDateTime Dokonceni{
			get {if(IsAccessRead("dokonceni")) return dokonceni;return DBDateTime.AccessDeny;}
			set {if(IsAccessWrite("dokonceni")) dokonceni =  value;}
		}

        public DBDateTime DokonceniSkutecne{
			get {if(IsAccessRead("dokonceniSkutecne")) return dokonceniSkutecne;return DBDateTime.AccessDeny;}
			set {if(IsAccessWrite("dokonceniSkutecne")) dokonceniSkutecne =  value;}
		}

        public DBString DokonceniZavaznost{
			get {if(IsAccessRead("dokonceniZavaznost")) return dokonceniZavaznost;return DBString.AccessDeny;}
			set {if(IsAccessWrite("dokonceniZavaznost")) dokonceniZavaznost =  value;}
		}

        public DBString DokonceniVyhovuje{
			get {if(IsAccessRead("dokonceniVyhovuje")) return dokonceniVyhovuje;return DBString.AccessDeny;}
			set {if(IsAccessWrite("dokonceniVyhovuje")) dokonceniVyhovuje =  value;}
		}

        public DBString KodHarmonogram{
			get {if(IsAccessRead("kodHarmonogram")) return kodHarmonogram;return DBString.AccessDeny;}
			set {if(IsAccessWrite("kodHarmonogram")) kodHarmonogram =  value;}
		}

        public DBString PopisHarmonogram{
			get {if(IsAccessRead("popisHarmonogram")) return popisHarmonogram;return DBString.AccessDeny;}
			set {if(IsAccessWrite("popisHarmonogram")) popisHarmonogram =  value;}
		}
        
        public DBGuid ERidiciDokumentace_id{
			// A denied write leaves the stored GUID unchanged, so ServerSave still writes whatever
			// value was loaded or last allowed.
			get {if(IsAccessRead("eRidiciDokumentace_id")) return eRidiciDokumentace_id;return DBGuid.AccessDeny;}
			set {if(IsAccessWrite("eRidiciDokumentace_id")) eRidiciDokumentace_id =  value;}
		}		
	}
}
