/*
 * A lookup control over payment states, keyed by "id", showing "kod" with "popis" as detail and no
 * description label. Both constructors run the private Init(bool), the parameterless one with
 * false. It sets the fields, loads "cPlatbaStav", sets Aktual and adds the popup columns.
 */
using System.ComponentModel;
using System.Windows.Forms;

using CYVETO.WinControls;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikPlatbaStav : AvCiselnik, AvICiselnik
	{
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// konstruktor
        /// </summary>		
        public CiselnikPlatbaStav() : this(false) { }

        /// <summary>
        /// konstruktor
        /// </summary>		
        public CiselnikPlatbaStav(bool aktual) { Init(aktual); }
              
		/// <summary>
		/// Aktual is assigned only after the base Init has loaded the data source.
		/// </summary>
		private void Init(bool aktual)
		{
			InitializeComponent();

			this.KeyField = "id";
			this.DisplayField = "kod";
			this.DetailField = "popis";
			this.PopisekVisible = false;
            this.Init("cPlatbaStav");
            Aktual = aktual;
			this.AddPopupColumn("kod", "Kód", 30);
			this.AddPopupColumn("popis", "Popis", 80);
		}

        /// <summary>
        /// Aktualizace zdroje dat ciselniku
        /// </summary>
        public void NactiData() {
			// Reruns the whole setup with false, so Aktual is reset to false whatever was passed
			// to the constructor.
			this.Init(false);
		}

        /// <summary>
        /// Nastavení jména databázového objektu
        /// </summary>
        /// <param name="sqlObjectName"></param>
        public void NastavSqlObjectName(string sqlObjectName) {
			// Calls the base Init(string), which replaces only the data source name, not the other
			// settings.
			this.Init(sqlObjectName);
		}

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
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
