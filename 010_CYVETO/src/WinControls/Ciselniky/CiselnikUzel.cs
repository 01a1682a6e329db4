/*
 * Lookup control over node rows showing number, code and name. The parameterless constructor
 * chains to the bool one with false. That constructor calls Init on cCiselnikUzel and then sets
 * Aktual from its argument. ChangePRocedure lets callers run Init again with another source name.
 * Setup errors are caught and shown in a message box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
    public class CiselnikUzel : CYVETO.WinControls.Custom.AvCiselnik, AvICiselnik
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Chains with false, so a control created without arguments, as by the designer, gets
        /// Aktual false.
        /// </summary>
        public CiselnikUzel() : this(false)
		{
		}

        public CiselnikUzel(bool aktual)
        {
            try
            {
                InitializeComponent();

                KeyField = "id";
                DisplayField = "cisUzlu";
                DetailField = "nazevUzlu";
                IDProCache = "cUzel";


                Init("cCiselnikUzel");

                // Aktual is assigned after Init, so the value passed in is applied to the control
                // after Init has run.
                Aktual = aktual;

                AddPopupColumn("cisUzlu", "Číslo", 30);
                AddPopupColumn("kodUzlu", "Kód", 30);
                AddPopupColumn("nazevUzlu", "Název", 80);
            }
            catch (Exception ex)
            {
                CYVETO.WinControls.Basic.AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Only re-runs Init with the given name; the field names and popup columns set in the
        /// constructor are not reassigned here.
        /// </summary>
        public void ChangePRocedure(string sqlObjectName)
        {
            this.Init(sqlObjectName);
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
    }
}
