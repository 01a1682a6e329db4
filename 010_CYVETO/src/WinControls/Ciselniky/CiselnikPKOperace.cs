/*
 * Configures an AvCiselnik lookup keyed on id that shows kodOperace with nazevOperace as detail,
 * loaded from "cPKOperaceCiselnik" but cached under "cPKOperacePKDokladDruh". The two NactiData
 * overloads narrow the rows and reload: one through the WHEre condition, the other through named
 * parameters in AdditionalParms. Constructor errors are shown in a message box instead of being
 * thrown.
 */
namespace CYVETO.WinControls.Ciselniky
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using CYVETO.CYVETOFramework;
    using CYVETO.WinControls.Custom;
    using CYVETO.WinControls.Basic;
    using CYVETO.WinControls.Interfaces;

    public class CiselnikPKOperace : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
    {
        private System.ComponentModel.Container components;

        /// <summary>
        /// metoda provede základní nastavení zobrazeneých položek podle typu operace
        /// </summary>
        /// <param name="typOperace">Typ operace do číselníků předávaný v formátu B;PV;VP;D; V; Other</param>
        public void NactiData(string typOperace)
        {
            // The value sits between doubled quotes and each apostrophe becomes four, so "PV"
            // yields " typPKOperace=''PV'' ". A null type leaves the quotes empty, giving "
            // typPKOperace='''' ".
            WHEre = " typPKOperace=''" + (typOperace == null ? null : typOperace.Replace("'", "''''")) + "'' ";
            RefreshDataSet();
        }

        public void NactiData(string typOperace, string druhDokladu_id, string typUzlu)
        {
            // A fresh table is made on each call, so parameters from an earlier call do not carry
            // over. druh_id is added only when given, while typOperace and typUzlu are added even
            // when null. WHEre is left as it was.
            AdditionalParms = new System.Collections.Hashtable();
            if (druhDokladu_id != null)
            {
                AdditionalParms.Add("druh_id", druhDokladu_id);
            }
            AdditionalParms.Add("typOperace", typOperace);
            AdditionalParms.Add("typUzlu", typUzlu);
            RefreshDataSet();
        }

        public CiselnikPKOperace()
        {
            try
            {
                InitializeComponent();

                IDProCache = "cPKOperacePKDokladDruh";

                this.KeyField = "id";
                this.DisplayField = "kodOperace";
                this.DetailField = "nazevOperace";


                this.AddPopupColumn("kodOperace", "Kód operace", 30);
                this.AddPopupColumn("nazevOperace", "Název operace", 150);
                 
                this.DisplayWidth = 100;
                Init("cPKOperaceCiselnik");
            }
            catch (Exception exc)
            {
                AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + exc.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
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
