/*
 * Sets up an AvCiselnik keyed by id that shows kodUtvaru with uplnyNazevUtvaru as detail and is
 * cached under cUtvar. Both constructors run the private Init, which sets fields and popup columns
 * and then calls the base Init with cCiselnikUtvar. Modul adds or removes a modul load parameter.
 * CiselnikUtvarMulti reuses all of this and only overrides Multiselect and UseTempTable to return
 * true.
 */
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Ciselniky;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CYVETO.WinControls.Ciselniky
{
    public class CiselnikUtvar : AvCiselnik, Interfaces.AvICiselnik
    {
        private System.ComponentModel.Container components = null;
        private string modul;
        public string Modul
        {
            get
            {
                return modul;
            }
            set
            {
                modul = value;
                // A null value removes the modul key instead of storing null; any other string,
                // empty included, is added.
                if (value == null)
                {
                    SmazAdditionalParms("modul");
                }
                else
                {
                    PridejAdditionalParms("modul", value);
                }
            }
        }

        public CiselnikUtvar()
        {
            Init();
        }

        public CiselnikUtvar(string _povoleneOperatory, string _prednastavitOperator, string _hodnotaKPredvyplneni)
            : base(_povoleneOperatory, _prednastavitOperator, _hodnotaKPredvyplneni)
        {
            Init();
        }

        /// <summary>
        /// This Init takes no arguments, so it is a separate overload from the base Init(string),
        /// which it calls last, once the fields and columns are set.
        /// </summary>
        private void Init()
        {
            try
            {
                InitializeComponent();
                KeyField = "id";
                DisplayField = "kodUtvaru";
                DetailField = "uplnyNazevUtvaru";
                IDProCache = "cUtvar";
                AddPopupColumn("kodUtvaru", "Kód", 30);
                AddPopupColumn("uplnyNazevUtvaru", "Název", 80);
                Init("cCiselnikUtvar");
            }
            catch (Exception ex)
            {
                // Errors are shown and swallowed, so an error here does not stop construction, but
                // the control may be left partly configured.
                AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }  // konec metody Init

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
        } // konec metody Dispose

        #region Component Designer generated code
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        } // konec metody InitializeComponent
        #endregion
        
    } // konec tridy CiselnikUtvar

    public class CiselnikUtvarMulti : CiselnikUtvar
    {
        public CiselnikUtvarMulti() : base()
        {
        }

        /// <summary>
        /// Both getters here always return true, whatever the base class would report.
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
    } // konec tridy CiselnikUtvarMulti
} // konec namespacu Ciselniky
