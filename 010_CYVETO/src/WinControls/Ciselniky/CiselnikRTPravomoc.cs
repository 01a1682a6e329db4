/*
 * Builds a lookup of breakdown items with centre and amount columns, plus one code column and one
 * name column for each dimension returned by the "cRTDimenzeAgenda" query. Outside design mode the
 * constructor fetches that dimension list, adds the columns, calls Init("cRTPravomocCiselnik") and
 * then assigns the filter defaults. In design mode only the eight fixed columns are defined. The
 * filter properties keep their values in AdditionalParms, except BezPredbeznyZustatek, which lives
 * in its own field. OdeberPravomoc drops one loaded row by id.
 */
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikRTPravomoc.
	/// </summary>
    public class CiselnikRTPravomoc : AvCiselnik, AvICiselnik
	{
		private System.ComponentModel.Container components = null;
		private bool bezPredbeznyZustatek;

		public CiselnikRTPravomoc()
		{
			//Přidáme definici viditelných sloupečků
			KeyField = "id";
			DisplayField = "kodRozpadu";
			DetailField = "nazev";
			AddPopupColumn("kodRozpadu", "Kód rozpadu", 30);
			AddPopupColumn("nazev", "Název", 30);
			AddPopupColumn("stredisko_cislo", "Středisko č.", 100);
			AddPopupColumn("stredisko_nazev", "Středisko název.", 100);
			AddPopupColumn("disponibilniRozpocet", "Disponibilní rozp.", 30);
			AddPopupColumn("castkaCerpana", "Č. čerpaná", 30);
			AddPopupColumn("castkaSchvalena", "Č. schválená", 30);
			AddPopupColumn("predbeznyZustatek", "Před. zůstatek", 30);

			//Založíme sloupečky s kódy a názvy dimenzí
            if (NotDesignMode)
            {
                // The query's only extra parameter is pouzePouzite = true. It is passed together
                // with the current session ID.
                Hashtable p = new Hashtable();
                p.Add("pouzePouzite", true);

                System.Data.DataTable dim = CYVETOFramework.cBaseDataCommunication.VratTabulkuZSQL("cRTDimenzeAgenda", CYVETOFramework.Session.Current.ID, null, p);

                // Each dimension row adds two columns named after its Ciselnik value. For example,
                // Ciselnik "7" with abbreviation "Zak" yields "kod_7" captioned "Zak - kód" and
                // "nazev_7" captioned "Zak - název". All of these columns are added before Init
                // runs.
                foreach (System.Data.DataRow dr in dim.Rows)
                {
                    AddPopupColumn("kod_" + dr["Ciselnik"].ToString(), dr["ciselnikNazevZkratka"].ToString() + " - kód", 30);
                    AddPopupColumn("nazev_" + dr["Ciselnik"].ToString(), dr["ciselnikNazevZkratka"].ToString() + " - název", 30);
                }

                //Dáme do kešíku a stáhleme data
                IDProCache = "cRTPravomoc";


                Init("cRTPravomocCiselnik");

                //Nastavíme výchozí parametry pro číselník
                CUcetniRok_id = CYVETOFramework.Session.Current.CUcetniRok_id;
                CRTRozpad_id = null;
                CStredisko_id = null;
                CBankovniUcet_id_vDimenzi = null;
                VcetneVazanychProstredku = false;
                PouzeSchvalene = true;
            }
        }

		#region Volby filtru (nemusí se nastavovat
		#region CUcetniRok_id
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CYVETO.CYVETOFramework.DBGuid CUcetniRok_id 
		{
			get
			{
				return base.GetAdditionalParmsValue_DBGuid("cUcetniRok_id");
			}
			set
			{
				SetAdditionalParmsValue_DBGuid("cUcetniRok_id", value);
			}
		}
		#endregion
		#region CRTRozpad_id
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CYVETO.CYVETOFramework.DBGuid CRTRozpad_id 
		{
			get
			{
				return base.GetAdditionalParmsValue_DBGuid("cRTRozpad_id");
			}
			set
			{
				SetAdditionalParmsValue_DBGuid("cRTRozpad_id", value);
			}
		}
		#endregion
        #region CStredisko_id
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CYVETO.CYVETOFramework.DBGuid CStredisko_id 
		{
			get
			{
				return base.GetAdditionalParmsValue_DBGuid("cStredisko_id");
			}
			set
			{
				SetAdditionalParmsValue_DBGuid("cStredisko_id", value);
			}
		}
		#endregion
        #region CBankovniUcet_id_vDimenzi
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CYVETO.CYVETOFramework.DBGuid CBankovniUcet_id_vDimenzi 
		{
			get
			{
				return base.GetAdditionalParmsValue_DBGuid("cBankovniUcet_id_vDimenzi");
			}
			set
			{
				SetAdditionalParmsValue_DBGuid("cBankovniUcet_id_vDimenzi", value);
			}
		}
		#endregion
        #region VcetneVazanychProstredku
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool VcetneVazanychProstredku 
		{
			get
			{
				// Returns false when AdditionalParms is null or has no such key. A stored value is
				// cast straight to bool, which works as long as only this setter writes the entry.
				return AdditionalParms != null && AdditionalParms.ContainsKey("vcetneVazanychProstredku") && (bool)AdditionalParms["vcetneVazanychProstredku"];
			}
			set
			{
				PridejAdditionalParms("vcetneVazanychProstredku", value);
			}
		}
		#endregion
        #region PouzeSchvalene
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool PouzeSchvalene
        {
			get
			{
				// Uses the same rule as VcetneVazanychProstredku: a missing dictionary or a
				// missing key reads as false.
				return AdditionalParms != null && AdditionalParms.ContainsKey("pouzeSchvalene") && (bool)AdditionalParms["pouzeSchvalene"];
			}
			set
			{
				PridejAdditionalParms("pouzeSchvalene", value);
			}
		}
		#endregion
        #region BezPredbeznyZustatek
        /// <summary>
        /// Unlike the other filter properties, this one is serialized by the designer and is not
        /// passed through AdditionalParms. It only affects the popup columns.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(false)]
		public bool BezPredbeznyZustatek 
		{
			get
			{
				return this.bezPredbeznyZustatek;
			}
			// Setting true removes the "predbeznyZustatek" column; setting it back
			// to false does not add the column again.
			set
			{
				this.bezPredbeznyZustatek = value;
				if (value)
					RemovePopupColumn("predbeznyZustatek");
			}
		}
		#endregion
		#endregion




		public void OdeberPravomoc(string cRPPravomoc_id)
		{
			// Compares the row's id as text with the given string, so the caller must pass the id
			// in the same text form. If nothing matches, no row is removed.
			foreach (System.Data.DataRow dataRow in this.Data.Rows)
			{
				if (dataRow["id"].ToString() == cRPPravomoc_id)
				{
					this.Data.Rows.Remove(dataRow);
					// The loop must stop right after Remove, because continuing a foreach over
					// Rows after the collection has changed would throw.
					break;
				}                                        
			}
		}



		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Definice interface
        /// <summary>
        /// Exposes the cRTRozpisCerpani_id filter. CiselnikRadkyOBJ and CiselnikRadkyPKR implement
        /// it by storing the value in their AdditionalParms.
        /// </summary>
        public interface ICRTRozpisCerpani_id
        {
            CYVETO.CYVETOFramework.DBGuid CRTRozpisCerpani_id { get; set; }
        }
        #endregion
    }
}
