/*
 * Holds one record as typed fields and moves it between those fields and a dataset. ServerLoad
 * fetches a dataset by GUID and copies the first row of its first table into the fields.
 * ServerSave takes an empty dataset from FillEmpty, writes the fields into its first row and
 * passes it to SaveDataSet. The public properties guard the fields with per-column read and write
 * checks, keyed by the same names the load and save code uses, so renaming a column means changing
 * all three places.
 */
using System;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Akce
{
	[Serializable]
	public class cRidiciDokumentaceSouhlasMF : cIsprofinCommunication
	{
                /// <summary>
                /// Each field mirrors the column of the same name. The id column goes to the
                /// inherited ID on load instead, and ServerSave never writes it.
                /// </summary>
                private DBString cisloMF;
                private DBString pozadavek;
                private DBDateTime datumSchvaleni;
                private DBString poskytovatel;
                private DBString schvalil;
                private DBString schvalilFunkce;
                private DBString vypracoval;
                private DBString vypracovalTelefon;
                private DBString vypracovalUtvar;
                private DBString vypracovalEmail;
                private DBGuid eRidiciDokumentace_id;

		public cRidiciDokumentaceSouhlasMF(DBGuid sId) : base(sId) { }

		public override string SQLObjectName
		{
			get { return "_eRidiciDokumentaceSouhlasMF"; }
		}

		public override void ServerLoad(string Guid)
		{
            // Tables[0].Rows[0] is read without a check, so a dataset with no table or no row
            // throws. A DBNull column turns into an empty string through ToString before the
            // implicit conversion to the field type.
            System.Data.DataSet ds = LoadDataset(Guid);
		
					this.ID = ds.Tables[0].Rows[0]["id"].ToString();
                    this.cisloMF = ds.Tables[0].Rows[0]["cisloMF"].ToString();
                    this.pozadavek = ds.Tables[0].Rows[0]["pozadavek"].ToString();
                    // If this column holds a DateTime, ToString formats it in the current culture,
                    // and DBDateTime's conversion from string has to parse that text back.
                    this.datumSchvaleni = ds.Tables[0].Rows[0]["datumSchvaleni"].ToString();
                    this.poskytovatel = ds.Tables[0].Rows[0]["poskytovatel"].ToString();
                    this.schvalil = ds.Tables[0].Rows[0]["schvalil"].ToString();
                    this.schvalilFunkce = ds.Tables[0].Rows[0]["schvalilFunkce"].ToString();
                    this.vypracoval = ds.Tables[0].Rows[0]["vypracoval"].ToString();
                    this.vypracovalTelefon = ds.Tables[0].Rows[0]["vypracovalTelefon"].ToString();
                    this.vypracovalUtvar = ds.Tables[0].Rows[0]["vypracovalUtvar"].ToString();
                    this.vypracovalEmail = ds.Tables[0].Rows[0]["vypracovalEmail"].ToString();
                    this.eRidiciDokumentace_id = ds.Tables[0].Rows[0]["eRidiciDokumentace_id"].ToString();
		}	
		
		public override void ServerSave()
		{
			// FillEmpty must return a dataset whose first table already holds a row, or Rows[0]
			// throws. The fields are read directly here, so the properties' access checks do not
			// apply.
			DataSetMain ds = FillEmpty();
            System.Data.DataRow r = ds.Tables[0].Rows[0];
			
			r["cisloMF"] = this.cisloMF.Value;
			r["pozadavek"] = this.pozadavek.Value;
			r["datumSchvaleni"] = this.datumSchvaleni.Value;
			r["poskytovatel"] = this.poskytovatel.Value;
			r["schvalil"] = this.schvalil.Value;
			r["schvalilFunkce"] = this.schvalilFunkce.Value;
			r["vypracoval"] = this.vypracoval.Value;
			r["vypracovalTelefon"] = this.vypracovalTelefon.Value;
			r["vypracovalUtvar"] = this.vypracovalUtvar.Value;
			r["vypracovalEmail"] = this.vypracovalEmail.Value;
			r["eRidiciDokumentace_id"] = this.eRidiciDokumentace_id.Value;

			// SaveDataSet runs only after every column is copied, so a throw on any earlier line
			// saves nothing.
			SaveDataSet(ds);
		}

        public DBString CisloMF{
			// A denied read returns the AccessDeny sentinel instead of throwing. A denied write
			// silently drops the value, so a set can appear to succeed without changing the field.
			// Every property below follows this pattern with its own column name.
			get {if(IsAccessRead("cisloMF")) return cisloMF;return DBString.AccessDeny;}
			set {if(IsAccessWrite("cisloMF")) cisloMF =  value;}
		}

        public DBString Pozadavek{
			get {if(IsAccessRead("pozadavek")) return pozadavek;return DBString.AccessDeny;}
			set {if(IsAccessWrite("pozadavek")) pozadavek =  value;}
		}

        public DBDateTime DatumSchvaleni{
			get {if(IsAccessRead("datumSchvaleni")) return datumSchvaleni;return DBDateTime.AccessDeny;}
			set {if(IsAccessWrite("datumSchvaleni")) datumSchvaleni =  value;}
		}

        public DBString Poskytovatel{
			get {if(IsAccessRead("poskytovatel")) return poskytovatel;return DBString.AccessDeny;}
			set {if(IsAccessWrite("poskytovatel")) poskytovatel =  value;}
		}

        public DBString Schvalil{
			get {if(IsAccessRead("schvalil")) return schvalil;return DBString.AccessDeny;}
			set {if(IsAccessWrite("schvalil")) schvalil =  value;}
		}

        public DBString SchvalilFunkce{
			get {if(IsAccessRead("schvalilFunkce")) return schvalilFunkce;return DBString.AccessDeny;}
			set {if(IsAccessWrite("schvalilFunkce")) schvalilFunkce =  value;}
		}

        public DBString Vypracoval{
			get {if(IsAccessRead("vypracoval")) return vypracoval;return DBString.AccessDeny;}
			set {if(IsAccessWrite("vypracoval")) vypracoval =  value;}
		}

        public DBString VypracovalTelefon{
			get {if(IsAccessRead("vypracovalTelefon")) return vypracovalTelefon;return DBString.AccessDeny;}
			set {if(IsAccessWrite("vypracovalTelefon")) vypracovalTelefon =  value;}
		}

        public DBString VypracovalUtvar{
			get {if(IsAccessRead("vypracovalUtvar")) return vypracovalUtvar;return DBString.AccessDeny;}
			set {if(IsAccessWrite("vypracovalUtvar")) vypracovalUtvar =  value;}
		}

        public DBString VypracovalEmail{
			get {if(IsAccessRead("vypracovalEmail")) return vypracovalEmail;return DBString.AccessDeny;}
			set {if(IsAccessWrite("vypracovalEmail")) vypracovalEmail =  value;}
		}
        
        public DBGuid ERidiciDokumentace_id{
			get {if(IsAccessRead("eRidiciDokumentace_id")) return eRidiciDokumentace_id;return DBGuid.AccessDeny;}
			set {if(IsAccessWrite("eRidiciDokumentace_id")) eRidiciDokumentace_id =  value;}
		}		
	}
}
