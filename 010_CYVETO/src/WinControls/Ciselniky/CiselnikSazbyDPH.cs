namespace CYVETO.WinControls.Ciselniky
{
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// VAT rate picker; display and detail are both the rate, so the label beside it is hidden.
    /// </summary>
    public class CiselnikSazbyDPH : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        /// <summary>
        /// Unlike most pickers here, errors in construction are not caught, so they reach the
        /// creating form.
        /// </summary>
        public CiselnikSazbyDPH()
        {
            InitializeComponent();
            KeyField = "id";
            DisplayField = "sazba";
            DetailField = "sazba";

            PopisekVisible = false;
            IDProCache = "cSazbaDPH";
            AddPopupColumn("sazba", "Procento DPH", 40);
            AddPopupColumn("typSazbyLong", "Sazba DPH", 40);
            AddPopupColumn("poznamka", "Poznámka", 100);
            Init("cCiselnikSazbaDph");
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
