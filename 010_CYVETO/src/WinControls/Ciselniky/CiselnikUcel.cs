/*
 * A lookup control over the "cCiselnikUcel" source that lists purposes by code and name, keyed by
 * id. PreNactiData reloads that list filtered by a single named parameter.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Custom;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
    public class CiselnikUcel : AvCiselnik, AvICiselnik
    {
        private System.ComponentModel.Container components = null;

        public CiselnikUcel()
        {
            // Construction errors appear in a message box and are swallowed, leaving the control
            // only partly configured.
            try
            {
                InitializeComponent();

                this.Width = 296;
                DisplayWidth = 96;

                KeyField = "id";
                DisplayField = "kodUcelu";
                DetailField = "nazevUcelu";
                IDProCache = "cUcel";
                AddPopupColumn("kodUcelu", "Číslo účelu", 40);
                AddPopupColumn("nazevUcelu", "Název účelu", 180);
                Init("cCiselnikUcel");
            }
            catch (System.Exception ex)
            {
                CYVETO.WinControls.Basic.AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Replaces AdditionalParms with a new table holding only polozka mapped to Idecko,
        /// discarding earlier parameters, then reloads through LoadSeznam. A null polozka makes
        /// Hashtable.Add throw ArgumentNullException.
        /// </summary>
        public void PreNactiData(string polozka, string Idecko)
        {
            AdditionalParms = new Hashtable();
            AdditionalParms.Add(polozka, Idecko);

            LoadSeznam("cCiselnikUcel");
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
