/*
 * Configures a lookup of document types keyed by "typDokladu_id", cached under "cPU3Vazba" and
 * loaded through Init("cCiselnikPUVazba"). Vse and KurzovyRozdil each keep a local copy and also
 * push the same value into AdditionalParms, so their getters return the last value set here.
 */
using System;
using System.Windows.Forms;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Basic;
using System.ComponentModel;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Číselník v tabulce cCiselnikPUVazba
	/// </summary>
	public class CiselnikTypDokladuVazba : AvCiselnik, AvICiselnik
    {
        #region Designer

        private System.ComponentModel.Container components = null;
        #endregion

        private bool vse = false;
        private bool kurzovyRozdil = false;

        /// <summary>
        /// Pokud je parametr nastaven na true, jsou vráceny i vazby, které nejsou u VyberMaska zaškrtnuté "!d.stornoFW and !d.vlozenoBezDokladu"
        /// </summary>
        public bool Vse
        {
            get { return this.vse; }
            set { this.vse = value; PridejAdditionalParms("vse", value); }
        }

        /// <summary>
        /// Defaults to false. The kurzovyRozdil parameter exists only once the setter has been
        /// called, so before that AdditionalParms has no such entry.
        /// </summary>
        public bool KurzovyRozdil
        {
            get { return this.kurzovyRozdil; }
            set { this.kurzovyRozdil = value; PridejAdditionalParms("kurzovyRozdil", value); }
        }

        /// <summary>
        /// The parameterless constructor loads with Aktual set to false.
        /// </summary>
        public CiselnikTypDokladuVazba(): this(false) {}

	
		public CiselnikTypDokladuVazba(bool aktual)
		{
			try
			{
				// The trace entry is written before any setup and is tagged with the current
				// session ID.
				CYVETO.Sys.AvTrace.WriteToTrace("Begin CiselnikTypDokladuVazba", this, CYVETOFramework.Session.Current.ID.ToString());
				
				InitializeComponent();
				
				KeyField = "typDokladu_id";
				DisplayField = "typDokladu";
				DetailField = "popis";
				IDProCache = "cPU3Vazba";

				// Set before the columns are added and before Init. Any exception in this block
				// ends up only in the message box below.
				Aktual = aktual;

				//sloupce, které se mají zobrazit ve seznamu číselníku
				AddPopupColumn("typDokladu", "Typ dokladu", 30);
				AddPopupColumn("popis", "Popis", 80);

				//vstupní SQL dotazy
				Init("cCiselnikPUVazba");
			}
			catch(Exception e)
			{
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: "+e.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}



		 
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
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
