/*
 * Maps one _eKodyCinnost record to typed fields and back. ServerLoad fills the fields and ID from
 * the first row of the loaded dataset. ServerSave copies every field except urovenHierarchie into
 * the row from FillEmpty, saves it, and then changes the cache version of two named entries
 * through CiselnikCacheCislaVerzi_Proxy. urovenHierarchie is load-only: SetReadonlyColumns marks
 * its column read-only and its property has no setter. The field vsKodyCinnost_ID is stored in,
 * and access-checked against, the eKodyCinnost_ID column, so the field name and the column name
 * differ.
 */
using System;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Summary description for VsKodyCinnostEdit.
	/// </summary>
	[System.Serializable]
	public class cVsKodyCinnost : cIsprofinCommunication
	{ 
		#region Declarations

		private DBString kod;
		private DBString charakter;
		private DBString popis;
        private DBString cilVlady;
        private DBString zavaznost;
        private DBString prurezovy;
        private DBString profilujici;
        private DBString identifikacniUdaje;
        private DBString bilance;
        private DBString indikatory;
        private DBString parametry;
        private DBString harmonogram;
		private DBGuid gesceKapitola_ID;
		private DBString druh; 
		private DBGuid druh_ID; 
		/// <summary>
		/// Backs the eKodyCinnost_ID column. When renaming, keep the field, the load line, the save
		/// line and the property's access checks on that column name in step.
		/// </summary>
		private DBGuid vsKodyCinnost_ID;
        /// <summary>
        /// Loaded only; ServerSave never writes it.
        /// </summary>
        private DBInt urovenHierarchie;
        private DBDateTime platnostOd;
        private DBDateTime platnostDo;

		#endregion Declarations
		
		#region Constructors
		/// <summary>
		/// Only passes the id to the base constructor. Fields keep their default values until
		/// ServerLoad runs or the setters assign them.
		/// </summary>
		public cVsKodyCinnost(DBGuid sId)
			: base(sId)
		{
			
		}
		#endregion Constructors

		#region Overrides

		/// <summary>
		/// The same string is also passed to ZmenVerzi in ServerSave.
		/// </summary>
		public override string SQLObjectName 
		{
			get
			{
				return ("_eKodyCinnost");
			}
		}

		public override void ServerLoad(string Guid)
		{
            //Nacteni dat ze serveru
            System.Data.DataSet ds = LoadDataset(Guid);
            // Every value is read from row 0 of table 0 and converted from its string form to the
            // field's type. An empty result table makes this first line throw.
            this.kod = ds.Tables[0].Rows[0]["kod"].ToString();
            this.charakter = ds.Tables[0].Rows[0]["charakter"].ToString();
            this.popis = ds.Tables[0].Rows[0]["popis"].ToString();
            this.cilVlady = ds.Tables[0].Rows[0]["cilVlady"].ToString();
            this.zavaznost = ds.Tables[0].Rows[0]["zavaznost"].ToString();
            this.prurezovy = ds.Tables[0].Rows[0]["prurezovy"].ToString();
            this.profilujici = ds.Tables[0].Rows[0]["profilujici"].ToString();
            this.identifikacniUdaje = ds.Tables[0].Rows[0]["identifikacniUdaje"].ToString();
            this.bilance = ds.Tables[0].Rows[0]["bilance"].ToString();
            this.indikatory = ds.Tables[0].Rows[0]["indikatory"].ToString();
            this.parametry = ds.Tables[0].Rows[0]["parametry"].ToString();
            this.harmonogram = ds.Tables[0].Rows[0]["harmonogram"].ToString();
            this.gesceKapitola_ID = ds.Tables[0].Rows[0]["gesceKapitola_ID"].ToString();
            this.druh = ds.Tables[0].Rows[0]["druh"].ToString();
            this.druh_ID = ds.Tables[0].Rows[0]["druh_ID"].ToString();
            // The eKodyCinnost_ID column feeds the field vsKodyCinnost_ID.
            this.vsKodyCinnost_ID = ds.Tables[0].Rows[0]["eKodyCinnost_ID"].ToString();
            // Loaded for display only. ServerSave has no matching row assignment, and the column
            // is read-only when saving.
            this.urovenHierarchie = ds.Tables[0].Rows[0]["urovenHierarchie"].ToString();
            this.platnostOd = ds.Tables[0].Rows[0]["platnostOd"].ToString();
            this.platnostDo = ds.Tables[0].Rows[0]["platnostDo"].ToString();
            // ID is taken last, from the ID column, after all data fields are set.
            this.ID = ds.Tables[0].Rows[0]["ID"].ToString();
        }

		public override void ServerSave()
		{
            // FillEmpty gives the single row that the field values are copied into. ID and
            // urovenHierarchie are not assigned here.
            DataSetMain ds = FillEmpty();
            System.Data.DataRow row = ds.Tables[0].Rows[0];
            row["kod"] = this.kod.Value;
            row["charakter"] = this.charakter.Value;
            row["popis"] = this.popis.Value;
            row["cilVlady"] = this.cilVlady.Value;
            row["zavaznost"] = this.zavaznost.Value;
            row["prurezovy"] = this.prurezovy.Value;
            row["profilujici"] = this.profilujici.Value;
            row["identifikacniUdaje"] = this.identifikacniUdaje.Value;
            row["bilance"] = this.bilance.Value;
            row["indikatory"] = this.indikatory.Value;
            row["parametry"] = this.parametry.Value;
            row["harmonogram"] = this.harmonogram.Value;
            row["gesceKapitola_ID"] = this.gesceKapitola_ID.Value;
            row["druh"] = this.druh.Value;
            row["druh_ID"] = this.druh_ID.Value;
            // The field vsKodyCinnost_ID is written back to the eKodyCinnost_ID column it was
            // loaded from.
            row["eKodyCinnost_ID"] = this.vsKodyCinnost_ID.Value;
            row["platnostOd"] = this.platnostOd.Value;
            row["platnostDo"] = this.platnostDo.Value;
            // Saving comes before the version changes, so a save that throws leaves both cache
            // versions untouched.
            SaveDataSet(ds);
            // Two named entries are changed: eKodyCinnostClasik, and _eKodyCinnost, which matches
            // SQLObjectName. Both calls run on every successful save, even if nothing changed.
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("eKodyCinnostClasik");
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyCinnost");
        }

        /// <summary>
        /// Applies the base rules first, then adds urovenHierarchie as read-only on table 0. This
        /// matches ServerSave never assigning that column.
        /// </summary>
        protected override void SetReadonlyColumns(System.Data.DataSet ObjDataSet)
        {
            base.SetReadonlyColumns(ObjDataSet);
            ObjDataSet.Tables[0].Columns["urovenHierarchie"].ReadOnly = true;
        }
        #endregion Overrides

        #region Propersties
		/// <summary>
		/// Each property returns its type's AccessDeny value when the column's read right is
		/// missing. It ignores assignments without write right, so a denied set leaves the previous
		/// value in place with no error.
		/// </summary>
		public DBString Kod
		{
			get
			{
				if(IsAccessRead("kod"))
				{
					return kod;
				}
				else
				{
					return(DBString.AccessDeny);
				}
			} 
			set
			{
				if(IsAccessWrite("kod"))
				{
					kod = value;
				}
			} 

		}

		
		public DBString Charakter
		{
			get
			{
				if(IsAccessRead("charakter"))
				{
					return charakter;
				}
				else
				{
					return(DBString.AccessDeny);
				}
			} 
			set
			{
				if(IsAccessWrite("charakter"))
				{
					charakter = value;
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
		
		public DBString CilVlady
		{
			get
			{
				if(IsAccessRead("cilVlady"))
				{
					return cilVlady;
				}
				else
				{
					return(DBString.AccessDeny);
				}
			} 
			set
			{
				if(IsAccessWrite("cilVlady"))
				{
					cilVlady = value;
				}
			} 

		}
		
		public DBString Zavaznost
		{
			get
			{
				if(IsAccessRead("zavaznost"))
				{
					return zavaznost;
				}
				else
				{
					return(DBString.AccessDeny);
				}
			} 
			set
			{
				if(IsAccessWrite("zavaznost"))
				{
					zavaznost = value;
				}
			} 

		}
		
		public DBString Prurezovy
		{
			get
			{
				if(IsAccessRead("prurezovy"))
				{
					return prurezovy;
				}
				else
				{
					return(DBString.AccessDeny);
				}
			} 
			set
			{
				if(IsAccessWrite("prurezovy"))
				{
					prurezovy = value;
				}
			} 

		}
		
		public DBString Profilujici
		{
			get
			{
				if(IsAccessRead("profilujici"))
				{
					return profilujici;
				}
				else
				{
					return(DBString.AccessDeny);
				}
			} 
			set
			{
				if(IsAccessWrite("profilujici"))
				{
					profilujici = value;
				}
			} 

		}
		
		public DBString IdentifikacniUdaje
		{
			get
			{
				if(IsAccessRead("identifikacniUdaje"))
				{
					return identifikacniUdaje;
				}
				else
				{
					return(DBString.AccessDeny);
				}
			} 
			set
			{
				if(IsAccessWrite("identifikacniUdaje"))
				{
					identifikacniUdaje = value;
				}
			} 

		}
		
		public DBString Bilance
		{
			get
			{
				if(IsAccessRead("bilance"))
				{
					return bilance;
				}
				else
				{
					return(DBString.AccessDeny);
				}
			} 
			set
			{
				if(IsAccessWrite("bilance"))
				{
					bilance = value;
				}
			} 

		}
		
		public DBString Indikatory
		{
			get
			{
				if(IsAccessRead("indikatory"))
				{
					return indikatory;
				}
				else
				{
					return(DBString.AccessDeny);
				}
			} 
			set
			{
				if(IsAccessWrite("indikatory"))
				{
					indikatory = value;
				}
			} 

		}
		
		public DBString Parametry
		{
			get
			{
				if(IsAccessRead("parametry"))
				{
					return parametry;
				}
				else
				{
					return(DBString.AccessDeny);
				}
			} 
			set
			{
				if(IsAccessWrite("parametry"))
				{
					parametry = value;
				}
			} 

		}
		
		public DBString Harmonogram
		{
			get
			{
				if(IsAccessRead("harmonogram"))
				{
					return harmonogram;
				}
				else
				{
					return(DBString.AccessDeny);
				}
			} 
			set
			{
				if(IsAccessWrite("harmonogram"))
				{
					harmonogram = value;
				}
			} 

		}
		
		/// <summary>
		/// Same gating as the other properties, with DBGuid.AccessDeny as the denied value.
		/// </summary>
		public DBGuid GesceKapitola_ID
		{
			get
			{
				if(IsAccessRead("gesceKapitola_ID"))
				{
					return gesceKapitola_ID;
				}
				else
				{
					return(DBGuid.AccessDeny);
				}
			} 
			set
			{
				if(IsAccessWrite("gesceKapitola_ID"))
				{
					gesceKapitola_ID = value;
				}
			} 
		}
		
		/// <summary>
		/// druh and druh_ID are separate fields, each loaded from and saved to its own column.
		/// </summary>
		public DBString Druh
		{
			get
			{
				if(IsAccessRead("druh"))
				{
					return druh;
				}
				else
				{
					return(DBString.AccessDeny);
				}
			} 
			set
			{
				if(IsAccessWrite("druh"))
				{
					druh = value;
				}
			} 

		}

		public DBGuid Druh_ID
		{
			get
			{
				if(IsAccessRead("druh_ID"))
				{
					return druh_ID;
				}
				else
				{
					return(DBGuid.AccessDeny);
				}
			} 
			set
			{
				if(IsAccessWrite("druh_ID"))
				{
					druh_ID = value;
				}
			} 

		}

		/// <summary>
		/// Access rights are checked under the column name eKodyCinnost_ID, not the field name.
		/// </summary>
		public DBGuid VsKodyCinnost_ID
		{
			get
			{
				if(IsAccessRead("eKodyCinnost_ID"))
				{
					return vsKodyCinnost_ID;
				}
				else
				{
					return(DBGuid.AccessDeny);
				}
			} 
			set
			{
				if(IsAccessWrite("eKodyCinnost_ID"))
				{
					vsKodyCinnost_ID = value;
				}
			} 

		}

        /// <summary>
        /// Getter only: the value is set solely by ServerLoad, and the denied value is
        /// DBInt.AccessDeny.
        /// </summary>
        public DBInt UrovenHierarchie
        {
            get
            {
                if (IsAccessRead("urovenHierarchie"))
                {
                    return urovenHierarchie;
                }
                else
                {
                    return (DBInt.AccessDeny);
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
        #endregion Propersties
	}
}
