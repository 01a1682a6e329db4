/*
 * A lookup control over the "cUTDokladRadekCiselnik" source that lists document lines by line
 * number, note and amount. Its filter properties are not kept in fields; they are read and written
 * as AdditionalParms entries keyed cRTRozpisCerpani_id, cUTDoklad_id and pouzeSRozpoctovymiUcty,
 * so whatever consumes those parameters sees them. The constructor turns the budget-accounts-only
 * flag on by default.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Ciselniky
{
    public class CiselnikUTDokladRadek : AvCiselnik, AvICiselnik, CiselnikRTPravomoc.ICRTRozpisCerpani_id
    {
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Satisfies the CiselnikRTPravomoc interface by storing the value in AdditionalParms
        /// through the base class's DBGuid helpers.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CYVETOFramework.DBGuid CRTRozpisCerpani_id
        {
            get
            {
                return this.GetAdditionalParmsValue_DBGuid("cRTRozpisCerpani_id");
            }
            set
            {
                this.SetAdditionalParmsValue_DBGuid("cRTRozpisCerpani_id", value);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CYVETOFramework.DBGuid CUTDoklad_id
        {
            get
            {
                return this.GetAdditionalParmsValue_DBGuid("cUTDoklad_id");
            }
            set
            {
                this.SetAdditionalParmsValue_DBGuid("cUTDoklad_id", value);
            }

        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool PouzeSRozpoctovymiUcty
        {
            // Returns false when AdditionalParms is null or has no pouzeSRozpoctovymiUcty entry; a
            // stored entry must be a bool or the cast throws.
            get
            {
                return AdditionalParms != null && AdditionalParms.ContainsKey("pouzeSRozpoctovymiUcty") && (bool)AdditionalParms["pouzeSRozpoctovymiUcty"];
            }
            set
            {
                this.PridejAdditionalParms("pouzeSRozpoctovymiUcty", value);
            }
        }



        public CiselnikUTDokladRadek()
        {
            try
            {
                InitializeComponent();

                KeyField = "id";
                DisplayField = "cisloRadku";
                DetailField = "poznamka";
                IDProCache = "cUTDokladRadek";
                AddPopupColumn("cisloRadku", "Číslo řádku", 20);
                AddPopupColumn("poznamka", "Poznámka", 100);
                AddPopupColumn("castka", "Částka", 50);
                Init("cUTDokladRadekCiselnik");
                // The flag is set after Init, so a new control has it true until a caller clears
                // it. Any exception in this block is shown in a message box and not rethrown.
                this.PouzeSRozpoctovymiUcty = true;
            }
            catch (System.Exception ex)
            {
                CYVETO.WinControls.Basic.AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// Clean up any resources being used.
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

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
