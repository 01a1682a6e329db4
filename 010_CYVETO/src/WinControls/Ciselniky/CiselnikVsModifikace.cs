/*
 * Configures a lookup of modifications keyed by "id", shown by "kod" with "nazev" as detail and
 * loaded from "cVsModifikace". NactiData is the reload path. It reads VytahnoutExtraSlevy and
 * SkladPrihlasenehoUzivatele, adjusts the sleva column and the sKartou, jenSlevove and cVsSklad_id
 * parameters, then calls Init and NactiRucneData, resets Key and sets Aktual. Both properties must
 * therefore be set before NactiData is called.
 */
using System.Windows.Forms;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Custom;
using System;
using System.ComponentModel;
using CYVETO.WinControls.Basic;
using CYVETO.CYVETOFramework;
namespace CYVETO.WinControls.Ciselniky
{
    /// <summary>
    /// Summary description for CiselnikVsModifikace.
    /// </summary>
    public class CiselnikVsModifikace : AvCiselnik, AvICiselnik
		{
			private System.ComponentModel.Container components = null;

			private DBGuid skladPrihlasenehoUzivatele;
			private bool vytahnoutExtraSlevy;
			private string cVsPolozka_id;
			private string sqlObjectName = "cVsModifikace";
			#region Properties

			public string CVsPolozka_id
			{
				get
				{
					return cVsPolozka_id;
				}
				set
				{
					cVsPolozka_id = value;

					// Setting null only clears the field. A cVsPolozka_id entry added earlier
					// stays in AdditionalParms.
					if (cVsPolozka_id != null)
					{
						PridejAdditionalParms("cVsPolozka_id",cVsPolozka_id);
					}
				}
			}
			public DBGuid SkladPrihlasenehoUzivatele
			{
				get
				{
					return skladPrihlasenehoUzivatele;
				}
				set
				{
					skladPrihlasenehoUzivatele = value;
				}
			}
			public bool VytahnoutExtraSlevy
			{
				get
				{
					return vytahnoutExtraSlevy;
				}
				set
				{
					vytahnoutExtraSlevy = value;
				}
			}
#endregion
			public CiselnikVsModifikace()
			{
				try
				{
					InitializeComponent();
					IDProCache = "cVsModifikace";
					KeyField = "id";
					DisplayField = "kod";
					DetailField = "nazev";
					AddPopupColumn("kod", "Kód modifikace", 50);
					AddPopupColumn("nazev", "Název nazev", 150);

					//vstupní SQL dotazy
					Init("cVsModifikace");

					// načítat platné
					Aktual = true;
				}
				catch (Exception ex)
				{
					AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

			public void NactiData()
			{
				if(VytahnoutExtraSlevy)
				{
					AddPopupColumn("sleva", "Sleva", 50);
					PridejAdditionalParms("sKartou","1");
					PridejAdditionalParms("jenSlevove","1");
					// When no warehouse is set, cVsSklad_id is neither added nor removed, so a
					// value left from an earlier call remains.
					if (SkladPrihlasenehoUzivatele != null)
					{
						PridejAdditionalParms("cVsSklad_id",SkladPrihlasenehoUzivatele);
					}
				}
				else
				{
					SmazAdditionalParms("sKartou");
					SmazAdditionalParms("jenSlevove");
					SmazAdditionalParms("cVsSklad_id");
					RemovePopupColumn("sleva");
				}
				// The parameters are settled before Init and NactiRucneData run, so both calls see
				// the current set.
				IDProCache = sqlObjectName;
				Init(sqlObjectName);
				NactiRucneData();
				// Key is reset after the reload, so a previous key value does not carry over to
				// the new data.
				Key = null;
				Aktual = true;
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
		#endregion
	}
}
