using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikProgramRO.
	/// </summary>
	public class CiselnikProgramRO : AvCiselnik, AvICiselnik
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private string cBlokOkruh_id;

		/// <summary>
		/// Setting the value puts it into the parameters of the SQL procedure, bumps the cache
		/// version for "cROProgramDD" and reloads the list right away.
		/// </summary>
		public string CBlokOkruh_id
		{
			set {    cBlokOkruh_id = value; 
                System.Collections.Hashtable zmenaWhereDoAdd = new System.Collections.Hashtable();
                // With null the earlier AdditionalParms stay as they were, yet the cache version
                // is still bumped and the data reloaded.
                if (cBlokOkruh_id != null)
                {
                    zmenaWhereDoAdd.Add("cBlokOkruh_id", cBlokOkruh_id);

                    AdditionalParms = zmenaWhereDoAdd; //přiřadí všechny parametry pro sql procedůru
                }
                // The version is bumped before the reload so that NactiRucneData does not serve a
                // list cached for the previous value.
                CYVETO.CYVETOFramework.CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("cROProgramDD");
                NactiRucneData();
			}
		}
		
		public CiselnikProgramRO() : base()
		{
			KeyField = "id";
			DisplayField = "kod";
			DetailField = "nazev";
			AddPopupColumn("kod", "Kód podprogramu", 30);
			AddPopupColumn("nazev", "Název", 80);
			// IDProCache and the Init name are the same here, so the version bumped in
			// CBlokOkruh_id matches this cache key.
			IDProCache = "cROProgramDD";
            this.Init("cROProgramDD");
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
