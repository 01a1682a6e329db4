using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using CYVETO.WinControls;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.Prizpusobeni;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikKodyTypyProjektuVazba
	/// </summary>
	public class CiselnikKodyTypyProjektuVazba : ciselnikPredek
	{
		private Container components = null;

        public CiselnikKodyTypyProjektuVazba()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            this.KeyField = "id";
            this.DisplayField = "kodTypProjektu";
            this.DetailField = "popis";
            this.IDProCache = is_SQLSpPrefix + "eKodyTypuProjektuVazba";

            // natazeni sloupcu pro popUp
            this.AddPopupColumn("kodTypProjektu", "Kód", 80);
            this.AddPopupColumn("popis", "Popis", 500);

            Init(IDProCache + is_SQLPostfix);
		}


        /// <summary>
        /// Each read restricts the rows to project types whose typ equals the first character of
        /// the application identifier.
        /// </summary>
        public override void ReadData(DataTable source)
        {
            // Any apostrophe is doubled so it cannot end the SQL literal early.
            this.WHEre = " T.typ = '" + CYVETOAplication.Instance.ApplicationIdentifier.ToString().Substring(0, 1).Replace("'", "''") + "' ";

            // WHEre must be set before the base read, which applies it.
            base.ReadData(source);
        }


        #region Component Designer generated code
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

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.DisplayWidth = 119;
            this.Name = "CiselnikKodyStavAkce";
            this.Size = new System.Drawing.Size(416, 26);
        }
        #endregion
    }
}
