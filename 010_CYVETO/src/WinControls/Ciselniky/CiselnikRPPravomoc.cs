using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Custom;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Ciselniky
{
    /// <summary>
    /// Popis souhrnu pro CiselnikRPPravomoc
    /// </summary>
    public class CiselnikRPPravomoc : AvCiselnik, AvICiselnik
    {
        /// <summary>
        /// Vyžadována proměnná konstruktoru návrháře.
        /// </summary>
        private System.ComponentModel.Container components = null;       

        /// <summary>
        /// Klíč vybraného střediska. 
        /// Pokud je uživatel NotNull a Key je null, tak dojde k načtení nejvhodnějšího záznamu RP pravomocí.
        /// </summary>
        private DBGuid cStredisko_id;

        /// <summary>
        /// Klíč vybraného účtu.
        /// Pokud je uživatel NotNull a Key je null, tak dojde k načtení nejvhodnějšího záznamu RP pravomocí.
        /// </summary>
        private DBGuid cUcet_id;

        /// <summary>
        /// Klíč vybrané RP pravomoci (pokud ciselnik pracuje v rezimu jako rady)
        /// </summary>
        private DBGuid cRPPravomoc_id;

        /// <summary>
        /// Klíč vybrané účetní operace (pokud ciselnik pracuje v rezimu jako filter)
        /// </summary>
        private DBGuid cUcOperace_id;

        /// <summary>
        /// Default constructor
        /// </summary>
        public CiselnikRPPravomoc()
        {
            // The popup is keyed by the "id" column; the visible text is the account number and
            // the detail is the account name.
            KeyField = "id";
            DisplayField = "cisloUctu";
            DetailField = "nazevUctu";

            AddPopupColumn("cisloUctu", "Číslo účtu", 80);
            AddPopupColumn("stredisko_kod", "Středisko", 80);
            AddPopupColumn("zdroj_kod", "Zdroj", 50);
            AddPopupColumn("uroven", "Úroveň", 80);
            
            IDProCache = "cRPPravomoc";
            // IDProCache is set before Init so the initialisation already uses this cache
            // identifier.
            Init("cRPCiselnikPravomoc");

            // The dynamic dimension columns are only added at run time, so the designer shows just
            // the four fixed popup columns.
            if (NotDesignMode)
            {
                CiselnikRPDimenze.PridejPopupColumnsDynDimenzi(this);
            }
        }

        /// <summary>
        /// Nastaveni toho, jestli se ma ciselnik data sam znovu nacitat ze db, kdyz se zmeni cstredisko_id, cucet_id nebo cno
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool PrenacitatZSQLPriZmeneUctuNeboStrediska
        {
            // The property is the inverse of ThreadingRead: reloading from SQL on a change means
            // the data is not read on a background thread.
            get { return !ThreadingRead; }
            set { ThreadingRead = !value; }
        }


        /// <summary>
        /// nastavi klic
        /// </summary>
        /// <param name="key"></param>
        public void SetKey(string key)
        {
            // Reloading only happens when it is enabled and the key is non-empty; an empty key is
            // just assigned below without a query.
            if (PrenacitatZSQLPriZmeneUctuNeboStrediska && !string.IsNullOrEmpty(key))
            {
                // The key must be in Guid format, otherwise new Guid throws before Key is changed.
                Guid keyToSet = new Guid(key);
                Guid actualKey=Guid.Empty; if (!string.IsNullOrEmpty(Key)) actualKey = new Guid(Key);

                // Comparing as Guids makes the check ignore letter case and formatting, so the
                // same key in another form does not trigger a reload.
                if (keyToSet != actualKey)
                {
                    // Loading by a specific key replaces the account and cost-centre parameters,
                    // so both are cleared before the key parameter is added.
                    SmazAdditionalParms("cUcet_id");
                    SmazAdditionalParms("cStredisko_id");
                    PridejAdditionalParms("cRPPravomoc_key_id", key);
                    NactiRucneData();
                }
                
            }
            // Key is assigned in every case, after any reload, so the new data already contains
            // the row for this key.
            Key = key;
        }

        /// <summary>
        /// nastavi klic uctu a strediska
        /// </summary>
        /// <param name="cUcet_id"></param>
        /// <param name="cStredisko_id"></param>
        public void SetCUcet_idCStredisko_id(string cUcet_id, string cStredisko_id)
        {
            if (PrenacitatZSQLPriZmeneUctuNeboStrediska)
            {
                // An empty or null argument counts as Guid.Empty, so clearing a value that is
                // already null causes no reload.
                Guid cUcet_id_toSet = Guid.Empty;
                if (!string.IsNullOrEmpty(cUcet_id)) cUcet_id_toSet = new Guid(cUcet_id);

                Guid cStredisko_id_toSet = Guid.Empty;
                if (!string.IsNullOrEmpty(cStredisko_id)) cStredisko_id_toSet = new Guid(cStredisko_id);

                Guid actualCUcet_id = Guid.Empty;
                if (!this.cUcet_id.IsNull)
                    actualCUcet_id = this.cUcet_id.ToGuid();

                Guid actualCStredisko_id = Guid.Empty;
                if (!this.cStredisko_id.IsNull)
                    actualCStredisko_id = this.cStredisko_id.ToGuid();

                // A change to either the account or the cost centre reloads the data; if both
                // match the stored values, no query is sent.
                if (cUcet_id_toSet != actualCUcet_id || cStredisko_id_toSet != actualCStredisko_id)
                {
                    // Account and cost-centre mode excludes the key parameter set by SetKey, so it
                    // is removed first.
                    SmazAdditionalParms("cRPPravomoc_key_id");
                    if (string.IsNullOrEmpty(cUcet_id)) SmazAdditionalParms("cUcet_id");
                    else PridejAdditionalParms("cUcet_id", cUcet_id);
                    if (string.IsNullOrEmpty(cStredisko_id)) SmazAdditionalParms("cStredisko_id");
                    else PridejAdditionalParms("cStredisko_id", cStredisko_id);
                    NactiRucneData();
                }
            }
            
            // The properties are set after the reload, so their setters apply the row filter to
            // the newly loaded view.
            CUcet_id = cUcet_id;
            CStredisko_id = cStredisko_id;
        }

        /// <summary>
        /// Klíč vybraného střediska. 
        /// Pokud je uživatel NotNull a Key je null, tak dojde k načtení nejvhodnějšího záznamu RP pravomocí.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DBGuid CStredisko_id
        {
            get { return cStredisko_id; }
            set
            {
                cStredisko_id = value;
                // The filter is applied only once a data view exists; before that the value is
                // just stored.
                if (CurrentDataView != null)
                {
                    CurrentDataView.RowFilter = VratRowFilter();
                }
            }
        }
        /// <summary>
        /// Klíč vybraného účtu.
        /// Pokud je uživatel NotNull a Key je null, tak dojde k načtení nejvhodnějšího záznamu RP pravomocí.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DBGuid CUcet_id
        {
            get { return cUcet_id; }
            set
            {
                cUcet_id = value;
                if (CurrentDataView != null)
                {
                    CurrentDataView.RowFilter = VratRowFilter();
                }
            }
        }

        /// <summary>
        /// Klíč vybrané RP pravomoci (pokud ciselnik pracuje v rezimu jako rady)
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DBGuid CRPPravomoc_id
        {
            get { return cRPPravomoc_id; }            
        }

        /// <summary>
        /// Klíč vybrané účetní operace (pokud ciselnik pracuje v rezimu jako filter)
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DBGuid CUcOperace_id
        {
            get { return cUcOperace_id; }
        }

        /// <summary>
        /// Nastaví operaci.
        /// </summary>
        /// <param name="cUcOperace_id">Klíč účetní operace.</param>
        /// <param name="cRPPravomoc_id">Klíč RP pravomoci.</param>
        /// <param name="nastrelit">False - v sandbox modu nenastfelí, true - v sandbox modu nastřelí správné nastavení (sazbový/pracovní).</param>
        public void NastavOperaci(DBGuid cUcOperace_id, DBGuid cRPPravomoc_id, bool nastrelit)
        {
            // Both keys are stored first because VratRowFilter and the priority selection read the
            // fields, not the parameters.
            this.cUcOperace_id = cUcOperace_id;
            this.cRPPravomoc_id = cRPPravomoc_id;

            if (this.cUcOperace_id.IsNull) SmazAdditionalParms("cUcOperace_id");
            else PridejAdditionalParms("cUcOperace_id", cUcOperace_id.ToString());

            if (this.cRPPravomoc_id.IsNull) SmazAdditionalParms("cRPPravomoc_id");
            else PridejAdditionalParms("cRPPravomoc_id", cRPPravomoc_id.ToString());

            // The data is reloaded with the new parameters before filtering; the view is used
            // without a null check, so it must exist after the reload.
            NactiRucneData();
            CurrentDataView.RowFilter = VratRowFilter();

            // A priority record is chosen only when an operation is set and the caller asks for
            // it.
            if (!this.cUcOperace_id.IsNull && nastrelit)//v sandboxu nastřelit prioritu 
            {
                VyberPrioritniZaznam();
                // With no priority match, the loop keeps assigning Key, so the last matching row
                // wins, not the first.
                if (Key == null)
                    if (CurrentDataView.Table != null)
                        //rady      
                        if (CurrentDataView.Table.Rows.Count > 0)
                            //neexistuje priorita - vyberu odpovidajici zaznam
                            foreach (DataRow dr in CurrentDataView.Table.Rows)
                                if (cStredisko_id.IsNull || dr["cStredisko_id"].ToString().ToLower() == cStredisko_id)
                                    if (cUcet_id.IsNull || dr["cUcet_id"].ToString().ToLower() == cUcet_id)
                                        Key = dr["id"].ToString();
            }
        }

        /// <summary>
        /// posklada rowfilter - musi skladat jinak, protoze se musi najit uz pri requeru
        /// </summary>
        /// <returns>string s definicí rowfilteru</returns>
        public override string VratRowFilter()
        {
            // The base filter is extended with and-clauses; an empty base becomes "1=1" so the
            // and-clauses still have something to join to. Example: "1=1 and cUcet_id='…'".
            string retValue=base.VratRowFilter();
            if(string.IsNullOrEmpty(retValue))retValue=" 1=1 ";
            // A null or DBNull cost centre adds no clause, so every cost centre passes the filter.
            if (cStredisko_id != null && !cStredisko_id.IsNull)
                retValue += " and cStredisko_id='" + CStredisko_id.ToString() + "' ";
            if (cUcet_id != null && !cUcet_id.IsNull)
                retValue += " and cUcet_id='" + CUcet_id.ToString() + "' ";
            
            
           
            return retValue;
        }

        /// <summary>
        /// najde v datatable, ktera je zdrojem dat pro tento ciselnik zaznam s vlastnosti priorita - prirazena kex aktualnimu stredisku a cislu uctu
        /// </summary>
        public void VyberPrioritniZaznam()
        {
            // Without a data view or table, nothing happens and Key stays unchanged.
            DataTable dt=null;
            if(CurrentDataView!=null)dt=CurrentDataView.Table;
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // The first row with priorita "1" that matches the set cost centre and account
                    // wins; an unset key matches any row.
                    if (dr["priorita"].ToString() == "1"
                        && (cStredisko_id.IsNull || ( dr["cStredisko_id"].ToString().ToLower() == cStredisko_id))
                        && (cUcet_id.IsNull || dr["cUcet_id"].ToString().ToLower() == cUcet_id)
                        )
                    {
                        Key = dr["id"].ToString();
                        break;
                    }
                }
            }
        }

        #region Kod vygenerovany Component Designerem
        /// <summary>
        /// Uvolněte všechny používané prostředky.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Metoda vyžadovaná pro podporu Návrháře - neupravovat 
        /// obsah této metody v editoru kódu.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // CiselnikRPPravomoc
            // 
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        #endregion

    }
}
