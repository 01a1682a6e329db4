
namespace CYVETO.EDS.Ciselniky {
	//CiselnikStat
	public class CiselnikStat: ciselnikPredek {
		private System.ComponentModel.Container components = null;
		public CiselnikStat() {
			InitializeComponent();
			this.KeyField = "id";
			this.DisplayField = "kodStatuZkraceny";
			this.DetailField  = "stat";			
			// This cache key has no SQL prefix, unlike the other pickers.
			this.IDProCache   = "cCiselnikStat";
			this.AddPopupColumn("kodStatuZkraceny", "Kód", 50);
			this.AddPopupColumn("stat"		      , "Stat", 150);
			this.Init("cCiselnikStat");
		}

		protected override void Dispose(bool disposing) {
			if( disposing ) {
				if(components != null) {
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
		private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // CiselnikStat
            // 
            this.Name = "CiselnikStat";
            this.Size = new System.Drawing.Size(495, 23);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
