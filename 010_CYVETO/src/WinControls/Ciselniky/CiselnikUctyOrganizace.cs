/*
 * Lists the accounts of one organisation in a lookup control. The constructor loads
 * cCiselnikUctyOrganizace with cOrganizace_id in AdditionalParms set to a fresh random Guid. The
 * IDOrganizace setter later replaces that parameter with the chosen organisation's id text and
 * calls RefreshDataSet; it does nothing when the id text is unchanged.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using System.ComponentModel;

using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
    public class CiselnikUctyOrganizace : CYVETO.WinControls.Custom.AvCiselnik
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public CiselnikUctyOrganizace()
        {
            try
            {
                InitializeComponent();

                DisplayWidth = 150;

                KeyField = "id";
                DisplayField = "longKodBanky";
                DetailField = "poznamka";

                // AdditionalParms must exist before LoadSeznam, which runs with this random id
                // until IDOrganizace is first set.
                AdditionalParms = new Hashtable();
                AdditionalParms.Add("cOrganizace_id", Guid.NewGuid());

                LoadSeznam("cCiselnikUctyOrganizace");

                AddPopupColumn("longKodBanky", "Kód", 30);
                AddPopupColumn("poznamka", "Poznámka", 150);
            }
            catch (Exception ex)
            {
                CYVETO.WinControls.Basic.AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }

        private DBString idOrganizace;

        [DefaultValue(null)]
        public DBString IDOrganizace
        {
            get
            {
                return idOrganizace;
            }
            set
            {
                // Compares text forms, so assigning an id equal to the current one skips the
                // reload.
                if (idOrganizace.ToString() != value.ToString())
                {
                    idOrganizace = value;

                    // Clear followed by Add keeps exactly one cOrganizace_id entry, because
                    // Hashtable.Add throws on a duplicate key.
                    AdditionalParms.Clear();
                    AdditionalParms.Add("cOrganizace_id", idOrganizace.ToString());

                    // Runs only after the parameter has been replaced, so the new id is in place
                    // before the refresh.
                    RefreshDataSet();
                }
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
