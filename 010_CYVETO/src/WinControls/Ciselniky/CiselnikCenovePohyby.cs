using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikCenovePohyby.
	/// </summary>
	public class CiselnikCenovePohyby : AvCiselnik, AvICiselnik
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// This is the only constructor here with no try/catch, so errors during setup reach the
		/// caller. No IDProCache is set.
		/// </summary>
		public CiselnikCenovePohyby()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			KeyField = "id";
			DisplayField = "cisloPohybu";
			DetailField = "popis";

			AddPopupColumn("cisloPohybu", "Kód", 30);
			AddPopupColumn("popis", "Popis", 150);

			Init("cCenovePohyby");
		}

		private bool proInvesticni = false;
		public bool ProInvesticni
		{
			get{return proInvesticni;}
			set
			{
				proInvesticni = value;
				// The flag is applied only once data has been loaded; AfterLoad applies it later
				// otherwise.
				if (this.CurrentDataView != null)
				{
					this.CurrentDataView.RowFilter = VratRowFilter();
					this.RefreshDataSet();
				}
			}
		}

        
        private bool proPrislusenstvi = false;
        /// <summary>
        /// Tato promenna je true pokud se jedna o ciselnik cenovych pohybu na prislusenstvi (filtruji se cenove pohyby)
        /// </summary>
        public bool ProPrislusenstvi
        {
            get { return proPrislusenstvi; }
            set
            {
                proPrislusenstvi = value;
                if (this.CurrentDataView != null)
                {
                    this.CurrentDataView.RowFilter = VratRowFilter();
                    this.RefreshDataSet();
                }
            }
        }



		protected override void AfterLoad(DataTable table)
		{
			CurrentDataView.RowFilter = VratRowFilter();
		}

		/// <summary>
		/// Movement 11 is always hidden and 38 is hidden unless the list is for investments.
		/// Accessories also hide 12, 39 and 38. The filter is also set on CurrentDataView directly,
		/// so this throws when no data is loaded.
		/// </summary>
		public override string VratRowFilter()
		{
			string rowFilter = " cisloPohybu <> '11' ";
			if (this.ProInvesticni == false) 
			{
				rowFilter += " and cisloPohybu <> '38' ";
			}

            if (this.ProPrislusenstvi == true)
            {
                rowFilter += " and cisloPohybu <> '12'  and cisloPohybu <> '39'  and cisloPohybu <> '38' ";
            }

			this.CurrentDataView.RowFilter = rowFilter;
			return rowFilter;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.components = new System.ComponentModel.Container();
		}
		#endregion // Component Designer generated code
	}
}
