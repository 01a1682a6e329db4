/*
 * Maps one _KodyRa record to typed fields. ServerLoad reads the eight data fields and ID from the
 * first row of the loaded dataset. ServerSave writes those eight fields into the row from
 * FillEmpty, saves it, and then calls cIsprofinMain.ZmenVerziCiselniku_Limitky. Properties expose
 * each field through the base class's per-column access checks: they return an AccessDeny value or
 * ignore a write when the right is missing.
 */
using System;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Summary description for KodRaEdit.
	/// </summary>
	[System.Serializable]
	public class cKodRa : cIsprofinCommunication
	{
		#region Declarations

		private DBString kod_ra;
		private DBString popis;
		private DBString plny_popis;
		private DBGuid kodyRpd_ID;
		private DBDateTime platnostOd;
		private DBDateTime platnostDo;
		private DBString sr;
        private DBString charakter;
		#endregion Declarations
		
		#region Constructors

		public cKodRa(DBGuid sId) 
			: base(sId)
		{
			
		}

		#endregion Constructors
		
		#region Overrides

		public override string SQLObjectName
		{
			get
			{
				return ("_KodyRa");
			}
		}

		public override void ServerLoad(string Guid)
		{
			//Nacteni dat ze serveru
			System.Data.DataSet ds = LoadDataset(Guid);
			
			// All values come from row 0 of table 0 and are converted from strings to the field
			// types. An empty result table makes this line throw.
			this.kod_ra = ds.Tables[0].Rows[0]["kod_ra"].ToString();
			this.popis = ds.Tables[0].Rows[0]["popis"].ToString();
			this.plny_popis = ds.Tables[0].Rows[0]["plny_popis"].ToString();
			this.kodyRpd_ID = ds.Tables[0].Rows[0]["kodyRpd_ID"].ToString();
			this.ID = ds.Tables[0].Rows[0]["id"].ToString();
			this.platnostOd = ds.Tables[0].Rows[0]["platnostOd"].ToString();
			this.platnostDo = ds.Tables[0].Rows[0]["platnostDo"].ToString();
            this.charakter = ds.Tables[0].Rows[0]["charakter"].ToString();
            this.sr = ds.Tables[0].Rows[0]["sr"].ToString();
		}

		public override void ServerSave()
		{
			// The dataset from FillEmpty carries the one row that receives the values below. ID is
			// not assigned here.
			DataSetMain ds = FillEmpty();
			
			System.Data.DataRow row = ds.Tables[0].Rows[0];
			row["kod_ra"] = this.kod_ra.Value;
			row["popis"] = this.popis.Value;
			row["plny_popis"] = this.plny_popis.Value;
			row["kodyRpd_ID"] = this.kodyRpd_ID.Value;
			row["platnostOd"] = this.platnostOd.Value;
			row["platnostDo"] = this.platnostDo.Value;
            // Each column is set by name, so the order of these assignments does not matter.
            row["charakter"] = this.charakter.Value;
            row["sr"] = this.sr.Value;

			// SaveDataSet runs first, so the version change on the next line happens only if the
			// save returns without an exception.
			SaveDataSet(ds);

            // Called after every successful save, whether or not any value actually changed.
            cIsprofinMain.ZmenVerziCiselniku_Limitky();
        }
		#endregion Overrides

		#region Propersties
		/// <summary>
		/// Reading without right on kod_ra yields DBString.AccessDeny instead of the value. A write
		/// without right is dropped without notice.
		/// </summary>
		public DBString Kod_ra
		{
			get
			{
				if(IsAccessRead("kod_ra"))
				{
					return kod_ra;
				}
				else
				{
					return(DBString.AccessDeny);
				}
			} 
			set
			{
				if(IsAccessWrite("kod_ra"))
				{
					kod_ra = value;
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
		/// Uses the same read and write gating on the kodyRpd_ID column as the other properties.
		/// </summary>
		public DBGuid KodyRpd_ID
		{
			get
			{
				if(IsAccessRead("kodyRpd_ID"))
				{
					return kodyRpd_ID;
				}
				else
				{
					return(DBString.AccessDeny);
				}
			} 
			set
			{
				if(IsAccessWrite("kodyRpd_ID"))
				{
					kodyRpd_ID = value;
				}
			} 

		}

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
        /// <summary>
        /// sr and charakter follow the same pattern, and both are loaded and saved like the other
        /// columns.
        /// </summary>
        public DBString Sr
        {
            get
            {
                if (IsAccessRead("sr"))
                {
                    return sr;
                }
                else
                {
                    return (DBString.AccessDeny);
                }
            }
            set
            {
                if (IsAccessWrite("sr"))
                {
                    sr = value;
                }
            }

        }
        public DBString Charakter
        {
            get
            {
                if (IsAccessRead("charakter"))
                {
                    return charakter;
                }
                else
                {
                    return (DBString.AccessDeny);
                }
            }
            set
            {
                if (IsAccessWrite("charakter"))
                {
                    charakter = value;
                }
            }

        }
        #endregion Propersties
    }
}
