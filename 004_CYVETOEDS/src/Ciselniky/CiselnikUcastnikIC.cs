using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.WinControls;
using CYVETO.WinControls.Prizpusobeni;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikUcastnikIC.
	/// </summary>
	public class CiselnikUcastnikIC : ciselnikPredek
	{
		private Container components = null;

		public CiselnikUcastnikIC() : base()
		{
			init();
		}

		/// <summary>
		/// Allowed operators, preset operator and prefill value pass to the base before the fields
		/// are configured.
		/// </summary>
		public CiselnikUcastnikIC(string _povoleneOperatory, string _prednastavitOperator, string _hodnotaKPredvyplneni) : base(_povoleneOperatory, _prednastavitOperator, _hodnotaKPredvyplneni)
		{
			init();
		}

		private void init()
		{
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            this.KeyField = "id";
            // The picker shows the IČ and uses the participant name as the detail text.
            this.DisplayField = "IC";
            this.DetailField = "ucastnik";
            this.IDProCache = is_SQLSpPrefix + "eProjektUcastnik";

            // natazeni sloupcu pro popUp
            this.AddPopupColumn("IC", "IČ", 100);
            this.AddPopupColumn("obchodniJmeno", "Účastník", 200);

            this.DisplayWidth = this.Width;

            // Unlike CiselnikUcastnik, the cache ID is used here without is_SQLPostfix.
            Init(IDProCache);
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
