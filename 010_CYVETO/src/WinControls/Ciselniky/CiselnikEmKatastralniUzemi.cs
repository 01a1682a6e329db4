/*
 * Configures an AvCiselnik lookup keyed on id that shows kod, with nazev as detail and in a
 * two-column popup, loaded from the "cEmKatastralniUzemi" source, which is also its IDProCache
 * value. It starts with the always-true filter " 1=1 ". Setting IdOkres later swaps that for a
 * filter on cOkres_id, clears the selection and reloads. Constructor errors are shown in a message
 * box instead of being thrown.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikEmKatastralniUzemi : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.Container components;
        private string idOkres = "";

		public CiselnikEmKatastralniUzemi()
		{
			try
			{
				InitializeComponent();
				this.KeyField = "id";
				this.DisplayField = "kod";
				this.DetailField = "nazev";
                IDProCache = "cEmKatastralniUzemi";

				Init("cEmKatastralniUzemi");

				this.AddPopupColumn("kod", "Kód", 2);
				this.AddPopupColumn("nazev", "Název", 150);

			    this.WHEre = " 1=1 ";
			}
			catch (Exception exc)
			{
				CYVETO.WinControls.Basic.AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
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

        [DefaultValue("")]
        public string IdOkres
        {
            get
            {
                return idOkres;
            }

            set
            {
                // Assigning the value already held does nothing, so no reload happens.
                if (value != idOkres)
                {
                    idOkres = value;
                    Key = "";
                    if (String.IsNullOrEmpty(idOkres))
                    {
                        // A null or empty id gives a condition no row meets, so the list is empty,
                        // not unfiltered.
                        this.Where = " 1 = 2 ";
                    }
                    else
                    {
                        // Apostrophes are doubled, so "O'K" gives " cOkres_id = 'O''K' ".
                        this.Where = " cOkres_id = '" + idOkres.Replace("'", "''") + "' ";
                    }
                    this.RefreshDataSet();
                }
            }
        }
	}
}
