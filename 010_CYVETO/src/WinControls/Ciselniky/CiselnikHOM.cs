/*
 * Lookup control over cHOMAgenda whose rows are narrowed to a single idStredisko through an
 * overridden VratRowFilter. ReadData resets idStredisko to Guid.Empty's text. If that marker is
 * still present when Load fires, the handler swaps in a fresh random Guid through the IDStredisko
 * setter, which clears Key, re-enables the control unless SemReadOnly is set, and reapplies the
 * filter. ZpracujZmenuPriZadani looks up the entered s.cislo value and, when exactly one
 * cStredisko row matches, switches IDStredisko to that row. CiselnikHOMMulti is the same control
 * reporting Multiselect and UseTempTable as true.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
    public class CiselnikHOM : CYVETO.WinControls.Custom.AvCiselnik, AvICiselnik
    {
        private System.ComponentModel.Container components = null;

        public CiselnikHOM()
        {
            try
            {
                InitializeComponent();

                KeyField = "id";
                DisplayField = "hom";
                DetailField = "H$nazev";

                AddPopupColumn("hom", "Kód", 30);
                AddPopupColumn("H$nazev", "Popis", 150);

                Init("cHOMAgenda");

                // The Load handler is attached last inside the try, so it is not wired when any
                // earlier step throws.
                Load += new EventHandler(CiselnikHOM_Load);
            }
            catch (Exception ex)
            {
                AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        public override string GetIdProAgenduNaCudliku()
        {
            return "EM_CISELNIK_HOM";
        }

        /// <summary>
        /// When true, the IDStredisko setter leaves Enabled as it is instead of forcing it to true.
        /// </summary>
        private bool semReadOnly;
        public bool SemReadOnly
        {
            get { return semReadOnly; }
            set { semReadOnly = value; }
        }

        /// <summary>
        /// Assigns the field directly, bypassing the setter, so Key and the row filter are not
        /// touched here. The Load handler recognises this Guid.Empty text as its marker.
        /// </summary>
        public override void ReadData()
        {
            base.ReadData();

            idStredisko = Guid.Empty.ToString();
        }

        /// <summary>
        /// Starts as an empty string, not null, so VratRowFilter adds its stredisko clause from the
        /// start.
        /// </summary>
        private string idStredisko = "";

        [System.ComponentModel.DefaultValue("")]
        public string IDStredisko
        {
            get
            {
                return idStredisko;
            }
            set
            {
                // Assigning the current value does nothing, so Key is not cleared needlessly.
                // Setting null still clears Key but leaves Enabled and the row filter as they
                // were.
                if (value != idStredisko)
                {
                    idStredisko = value;
                    Key = "";
                    if (idStredisko != null)
                    {
                        if (!semReadOnly) Enabled = true;
                        if (CurrentDataView != null)
                            CurrentDataView.RowFilter = VratRowFilter();
                    }
                }
            }
        }

        /// <summary>
        /// Joins the stredisko condition to the base filter with and when the base is non-empty.
        /// Example: base platnost='P' and IDStredisko abc give platnost='P' and  idStredisko='abc'
        /// ; with an empty base only the condition remains.
        /// </summary>
        public override string VratRowFilter()
        {
            string result = base.VratRowFilter();

            if (idStredisko != null)
            {
                if (result != null && result.Length > 0) result += " and ";
                result += " idStredisko='" + IDStredisko.ToString() + "' ";
            }
            return result;
        }

        /// <summary> 
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        /// <summary>
        /// Zvyraznit is read before the setter call and written back after, so the value it had
        /// before the swap is the one that remains.
        /// </summary>
        private void CiselnikHOM_Load(object sender, EventArgs e)
        {
            if (idStredisko == Guid.Empty.ToString())
            {
                bool z = Zvyraznit;
                IDStredisko = Guid.NewGuid().ToString();
                Zvyraznit = z;
            }
        }

        /// <summary>
        /// Remembers the last number looked up, so the same entry does not query the database again
        /// on each change.
        /// </summary>
        private string posledniHledaneStredisko;

        /// <summary>
        /// Takes the s.cislo entry from ObjektVyplneneHodnoty and rewrites s.cislo to cislo inside
        /// its text to form a clause. Only texts longer than nine characters that differ from the
        /// last lookup are sent to cBaseDataCommunication for cStredisko. Exactly one returned row
        /// switches IDStredisko; zero or several leave it unchanged. Either way the text is
        /// remembered, so it is not retried.
        /// </summary>
        public override void ZpracujZmenuPriZadani()
        {
            VyplneneHodnoty vh = ObjektVyplneneHodnoty;

            string klicStr = "s.cislo";
            if (vh[klicStr] != null)
            {
                string cisteCislo = vh[klicStr].ToString().Replace(klicStr, "cislo").Trim();

                // nema cenu hledat pokud jsou zadane nejak styl "01 0101"
                if (cisteCislo.Length > 9)
                {
                    if (posledniHledaneStredisko != cisteCislo)
                    {
                        string klauzule = string.Format(" {0} ", cisteCislo);

                        DataTable dtStr = cBaseDataCommunication.VratTabulkuZSQL("cStredisko", Session.Current.ID, klauzule);

                        if (dtStr.Rows.Count == 1)
                        {
                            IDStredisko = dtStr.Rows[0]["id"].ToString();
                        }

                        posledniHledaneStredisko = cisteCislo;
                    }
                }
            }
        }
        
    }

/// <summary>
/// Inherits all filtering and lookup behaviour from CiselnikHOM and only overrides two flags to
/// return true.
/// </summary>
public class CiselnikHOMMulti : CiselnikHOM
{

    public CiselnikHOMMulti()
    {
        
    }
    /// <summary>
    /// Multiselect!!
    /// </summary>
    public override bool Multiselect
    {
        get
        {
            return true;
        }
    }

    public override bool UseTempTable
    {
        get
        {
            return true;
        }
    }

}
}
