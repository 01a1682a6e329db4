/*
 * Lookup controls over code lists, built on ciselnikPredek and CiselnikStredisko. CiselnikKodyKa
 * sets the key, display and detail columns and the cache id, then calls Init.
 * CiselnikKodyKaUzivatel adds the session user's id as an extra parameter, and
 * CiselnikKodyKaDefault also preselects the first kodyka_id found for that user.
 * ciselnikStrediskoEDS adds a tree picker and, when running without a database, fills itself from
 * the cache or from a single placeholder row.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using System.ComponentModel;

using CYVETO.CYVETOFramework;
using CYVETO.Prizpusobeni;
using CYVETO.Sys;
using CYVETO.WinControls;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Prizpusobeni;

namespace CYVETO.EDS.Ciselniky
{
    [CYVETO.Sys.XamlPrizpusobeni.MDANameAttribute("EDSBase:CiselnikKodyKapitoly")]
    public class CiselnikKodyKa : ciselnikPredek
	{
       	private System.ComponentModel.Container components ;

        private DBGuid cUzivatel_id;
        [Browsable(false), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public DBGuid CUzivatel_id { set {
            if( !cUzivatel_id.IsNull )
                SmazAdditionalParms("cUzivatel_id");
            cUzivatel_id = value;
            PridejAdditionalParms("cUzivatel_id",value.ToString()); } 
            get {return cUzivatel_id;}}
                 

		public CiselnikKodyKa()
        {
            init();
        }  
        
        public CiselnikKodyKa(String _povoleneOperatory, String _prednastavitOperator, String _hodnotaKPredvyplneni) : base(_povoleneOperatory, _prednastavitOperator, _hodnotaKPredvyplneni) 
        {
            init();
        }

        /// <summary>
        /// IDProCache must be set before Init, which receives it joined with is_SQLPostfix.
        /// </summary>
        private void init()
        {
            InitializeComponent();
            KeyField="id";
            DisplayField="kod_ka";
            DetailField="popis";
            IDProCache = is_SQLSpPrefix + "eKodyKa";
            
            AddPopupColumn("kod_ka", "Kód" , 40);
            AddPopupColumn("popis", "Popis", 300);
            Init( IDProCache	+ is_SQLPostfix );
        }
  
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// DisplayWidth is set twice and the second value wins: (0|4|8|16|32) = 60.
		/// </summary>
		private void InitializeComponent()
		{
            base.DisplayWidth = (((0 | 1) | 2) | 64);
            base.DisplayWidth = ((((0 | 4) | 8) | 16) | 32);
            this.Name = "CiselnikKodyKa";
		}
	}

    /// <summary>
    /// DataView je ufiltrovan dle prav uzivatele
    /// </summary>
    [CYVETO.Sys.XamlPrizpusobeni.MDANameAttribute("EDSBase:CiselnikKodyKaUzivatel")]
    public class CiselnikKodyKaUzivatel : CiselnikKodyKa
    {
        public CiselnikKodyKaUzivatel()
            : base()
        {
            // Added after the base constructor has run, using the session user's id at
            // construction time.
            PridejAdditionalParms("cUzivatel_id", (CYVETOFramework.Session.Current.CUzivatel_id).ToString());
        }

        public CiselnikKodyKaUzivatel(String _povoleneOperatory, String _prednastavitOperator, String _hodnotaKPredvyplneni)
            : base(_povoleneOperatory, _prednastavitOperator, _hodnotaKPredvyplneni)
        {
            PridejAdditionalParms("cUzivatel_id", (CYVETOFramework.Session.Current.CUzivatel_id).ToString());
        }
    }

    /// <summary>
    /// Nastavi default hodnotu kapitoly uzivatele
    /// </summary>
    public class CiselnikKodyKaDefault : CiselnikKodyKaUzivatel
    {
        public CiselnikKodyKaDefault()
            : base()
        {
            nastavKapitoluUzivatele();
        }
        public CiselnikKodyKaDefault(String _povoleneOperatory, String _prednastavitOperator, String _hodnotaKPredvyplneni)
            : base(_povoleneOperatory, _prednastavitOperator, _hodnotaKPredvyplneni)
        {
            nastavKapitoluUzivatele();
        }


        private void nastavKapitoluUzivatele()
        {
            // An explicit prefill value wins; the user's default is looked up only when none was
            // given.
            if(string.IsNullOrEmpty(hodnotaKPredvyplneni))
            {
                // The filter text embeds the user id in quotes, giving " cUzivatel_id = '<id>' ".
                DataTable dtKapitolyUzivatel = CYVETODataCommunication.GetDataTableFromDataStore("isp_kapitolyUzivatel", CYVETOFramework.Session.Current.ID, null
                    , String.Format(" cUzivatel_id = '{0}' ", CYVETOFramework.Session.Current.CUzivatel_id), null);
                // When several rows match, the first row returned is used; when none match, Key
                // stays unchanged.
                if (dtKapitolyUzivatel != null && dtKapitolyUzivatel.Rows.Count > 0)
                {
                    base.Key = dtKapitolyUzivatel.Rows[0]["kodyka_id"].ToString();
                }
            }

        }
    }

	/// <summary>
    /// visi tady proto, ze pokud naklikam NE platny pak se natahne z DST
    /// </summary>
	public class ciselnikStrediskoEDS:WinControls.Ciselniky.CiselnikStredisko{
        private System.ComponentModel.Container components;

        public ciselnikStrediskoEDS():base()
        {            
            PridejAdditionalParms("ciselnik", 98);
            Modul = CYVETO.Prizpusobeni.CYVETOAplication.Instance.ApplicationIdentifier.ToString();
            Aktual = true;
            // The tree button builds its hierarchy from KeyField and the cStredisko_ID parent
            // column and labels nodes from proStrom. It takes each row's icon index and
            // selectability from ikona and vybratelny, and it applies the row filter.
            AvCiselnik.AddTreeViewButtonParams parms = new AvCiselnik.AddTreeViewButtonParams();
            parms.Column_id = KeyField;
            parms.Column_parent_id = "cStredisko_ID";
            parms.UseRowFilter = true;
            parms.Column_text = "proStrom";
            parms.Pictures = new String[] { @"\EDSImages\EDS_Kolecko.ico" };
            parms.Column_imageIndexField = "ikona";
            parms.Column_isSelectAllowed = "vybratelny";
            parms.Width = 600;
            AddTreeViewButton(parms);
        }

            /// <summary>
            /// Write-only; every set passes the value on as an additional parameter.
            /// </summary>
            public String cStredisko_ID
        {
            set
            {
                PridejAdditionalParms("cStredisko_ID", value);
            }
        }

        public override void ReadData(DataTable source)
        {
            // In design mode no data is read at all.
            if (SharedFramework.NotDesignMode)
            {
                if (CYVETO.Sys.AvTrace.BezimBezDatabaze)
                {
                    nactiDataZeSouboru();
                } else
                {
                    //normalni postup
                    base.ReadData(source);

                }
            }
        }

        private void nactiDataZeSouboru()
        {
            // A cached table is reused; otherwise a one-row placeholder table is built and stored
            // with SetCacheNew, so later calls reuse the same row and Guid.
            DataTable dt = GetCacheNew();
            DataTable dtNew;
            if (dt == null)
            {
                dtNew = new DataTable(IDProCache);
                dtNew.Columns.Add(KeyField);
                dtNew.Columns.Add(DisplayField);
                dtNew.Columns.Add(DetailField);
                dtNew.Columns.Add("platnost");

                DataRow drNew = dtNew.NewRow();
                drNew[KeyField] = Guid.NewGuid();
                drNew[DisplayField] = "0000";
                drNew[DetailField] = "Nelze načíst data číselníku";
                // The placeholder is marked platnost P and shown as code 0000 with a message that
                // the data could not be loaded.
                drNew["platnost"] = "P";
                dtNew.Rows.Add(drNew);

                SetCacheNew(dtNew);

            }
            else
            {
                dtNew = dt; 

            }

            LoadSeznam(new DataView(dtNew));
            if (CurrentDataView != null)
            {
                // The filter from VratRowFilter is applied after loading, and only when a view
                // exists.
                CurrentDataView.RowFilter = VratRowFilter();
            }
        }


	}


}
