/*
 * Participant lookup showing name, address and identifier columns. Outside design mode, it passes
 * the current session's user id to the data source as the additional parameter cUzivatel_id before
 * Init loads.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.WinControls;
using CYVETO.WinControls.Prizpusobeni;


namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikUcastnik.
	/// </summary>
	public class CiselnikUcastnik : ciselnikPredek
	{
		private Container components = null;

        private CYVETO.CYVETOFramework.DBGuid cUzivatel_id;

		public CiselnikUcastnik()
		{
			init();
        }

        private void init()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            this.KeyField = "id";
            this.DisplayField = "ucastnik";
            // No detail column is set.
            this.DetailField = "";
            this.IDProCache = is_SQLSpPrefix + "eProjektUcastnik";

            // natazeni sloupcu pro popUp
            this.AddPopupColumn("ucastnik", "Účastník", 200);
            this.AddPopupColumn("AdresaCela", "Adresa", 200);
            this.AddPopupColumn("idodico", "IČ,DIČ,...", 200);

            // Copies the width left by InitializeComponent (71) to DisplayWidth.
            this.DisplayWidth = this.Width;
            // Set before Init, so the first load already carries the user parameter.
            if (CYVETO.Sys.SharedFramework.NotDesignMode)
                this.CUzivatel_id = CYVETO.CYVETOFramework.Session.Current.CUzivatel_id;

            Init(IDProCache + is_SQLPostfix);
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CYVETO.CYVETOFramework.DBGuid CUzivatel_id
        {
            get { return this.cUzivatel_id; }
            // Removes the previous parameter only when the old value is non-null, then adds the
            // new value as a string.
            set
            {
                if (!this.cUzivatel_id.IsNull)
                    this.SmazAdditionalParms("cUzivatel_id");
                this.cUzivatel_id = value;
                this.PridejAdditionalParms("cUzivatel_id", value.ToString());
            }
        }

        /// <summary>
        /// Agenda id used by the lookup's button.
        /// </summary>
        public override string GetIdProAgenduNaCudliku()
        {
            return "EDS_UCASTNIK";
        }


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// CiselnikUcastnik
			// 
			this.SuspendLayout();
			this.Name = "CiselnikUcastnik";
			this.Size = new System.Drawing.Size(71, 21);
			this.ResumeLayout(false);

		}
		#endregion

    }
}
