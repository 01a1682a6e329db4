/*
 * Storage location lookup scoped to one store. The store id travels as a query parameter alongside
 * a fixed strom=false flag. A caption button opens a browse dialog, and the location chosen there
 * becomes the key.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.CiselnikyVyber;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikUsUmisteni.
	/// </summary>
	public class CiselnikUsUmisteni : AvCiselnik, AvICiselnik
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Starts as a freshly generated GUID string, which the constructor writes into the
		/// parameters until a real store id is assigned.
		/// </summary>
		private string cUsSklad_id = Guid.NewGuid().ToString();

		public string CUsSklad_id
		{
			get{return cUsSklad_id;}
			set{cUsSklad_id = value;
				if (AdditionalParms == null)
                {
                    AdditionalParms = new Hashtable();
                }
				// Clearing drops every other additional parameter, so anything added before
				// CUsSklad_id is set is lost; a null or empty id leaves only strom=false.
				AdditionalParms.Clear();
				if (cUsSklad_id != null && cUsSklad_id != "")
				{
					AdditionalParms.Add("cUsSklad_id", cUsSklad_id);
				}
                AdditionalParms.Add("strom", false);
			}
		}

		public CiselnikUsUmisteni() : base()
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
			
                // Passing the field through the setter builds the initial parameter set before
                // Init runs.
                CUsSklad_id = cUsSklad_id;

				KeyField = "id";
				IDProCache = "cUsUmisteni";
				DisplayField = "nazev";
				DetailField = "sklad";
					
				AddPopupColumn("nazev", "Název umístění", 110);
				AddPopupColumn("nazevNadraz", "Název nadříz. umístění", 110);
				AddPopupColumn("sklad", "Sklad", 110);

				ButtonCaptionPressed += new EventHandler(CiselnikUsUmisteni_ButtonCaptionPressed);
				AddButtonCaption(" •");

				Init("cUsCiselnikUmisteni");
			}
			catch(Exception Ex)
			{
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + Ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Opens the browse dialog for the current store; only an OK result changes Key, and
		/// cancelling keeps the previous selection.
		/// </summary>
		private void CiselnikUsUmisteni_ButtonCaptionPressed(object sender, EventArgs e)
		{
			frmUsUmisteniBrowse dialog = new frmUsUmisteniBrowse(cUsSklad_id);

			if (dialog.ShowAsDialog() == DialogResult.OK)
			{
				this.Key = dialog.CUsUmisteni_id;
			}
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
