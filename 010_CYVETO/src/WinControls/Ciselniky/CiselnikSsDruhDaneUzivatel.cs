namespace CYVETO.WinControls.Ciselniky
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// číselník do dokladů u sociálního pojištění pro výběr Druhu daně
    /// </summary>
	public class CiselnikSsDruhDaneUzivatel : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        /// <summary>
        /// Tax type picker limited to types assigned to the user.
        /// </summary>
        public CiselnikSsDruhDaneUzivatel()
		{
			try
			{
                InitializeComponent();
                Width = 296;
				DisplayWidth = 96;
                KeyField = "id";
                DisplayField = "kod";
                DetailField = "nazev";

                IDProCache = "cSsDruhDaneUzivatel";

                Init("cCiselnikDruhDaneUzivatel");

                AddPopupColumn("kod", "Kód", 30);
                AddPopupColumn("nazev", "Název", 30);
                
                // Starts with an always-false condition, so nothing is offered until the caller
                // sets its own condition.
                WHEre = " 1=2 ";

                base.Aktual = true;
			}
			catch (Exception exc)
			{
				CYVETO.WinControls.Basic.AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

        /// <summary>
        /// Appends the assigned-to-user rule to every row filter, with "and" only when the base
        /// returned a filter.
        /// </summary>
        public override string VratRowFilter()
        {
            System.Text.StringBuilder stb = new System.Text.StringBuilder();
            stb.Append(base.VratRowFilter());
            if (!string.IsNullOrEmpty(stb.ToString()))
            {
                stb.Append(" and ");
            }
            stb.Append(" prirazenoUzivateli = 1 ");

            return stb.ToString();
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
