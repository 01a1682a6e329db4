using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Interfaces;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
    // Summary description for CiselnikVsSklad.

    public class CiselnikVsSklad : CYVETO.WinControls.Custom.AvCiselnik, AvICiselnik
    {

        // Required designer variable.

        private Container components = null;


        /// <summary>
        /// Tato varianta konstruktoru nemá být nikdy použita!
        /// </summary>
        public CiselnikVsSklad()
            : this("null", "null", "null")
        {

        }

        /// <summary>
        /// Tato varianta konstruktoru nemá být nikdy použita!
        /// </summary>
        /// <param name="_povoleneOperatory"></param>
        /// <param name="_prednastavitOperator"></param>
        /// <param name="_hodnotaKPredvyplnen"></param>
        public CiselnikVsSklad(string _povoleneOperatory, string _prednastavitOperator, string _hodnotaKPredvyplnen)
            : base(_povoleneOperatory, _prednastavitOperator, _hodnotaKPredvyplnen)
        {
            try
            {
                InitializeComponent();

                // In filters this lookup yields the ID, not the displayed code.
                CoMamVracetDoFiltru = CoMamVracetDoFiltruEnum.ID;

                IDProCache = "cVsSkladAgenda";
                KeyField = "id";
                DisplayField = "kod";
                DetailField = "nazev";

                AddPopupColumn("kod", "Kód skladu", 50);
                AddPopupColumn("nazev", "Název skladu", 150);

                Init("cVsSkladAgenda");
                // Aktual is forced to true after Init.
                Aktual = true;
            }
            catch (Exception ex)
            {
                CYVETO.WinControls.Basic.AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Hook called with false on every read of DataProCiselnik; it does nothing here.
        /// </summary>
        protected virtual void nastavSiPrihlSklad(bool prihlasit)
        {

        }

        /// <summary>
        /// Every read overwrites WHEre, reloads data from the source and calls the hook, so each
        /// access queries again. Any WHEre set elsewhere is lost.
        /// </summary>
        public override DataView DataProCiselnik
        {
            get
            {
                // Keeps rows for which dbo.fnc_ValidOdDo returns 1 for platnostOd, platnostDo and
                // the current server time.
                WHEre = "dbo.fnc_ValidOdDo(HL.platnostOd, HL.platnostDo, getDate()) = 1";
                NactiRucneData();
                nastavSiPrihlSklad(false);
                return base.DataProCiselnik;
            }
        }

        // Clean up any resources being used.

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
