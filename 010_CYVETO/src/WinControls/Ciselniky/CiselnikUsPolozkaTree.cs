/*
 * Lookup control over the cUsPolozkaTree source that shows nazev with nazevNadraz as detail. It
 * also adds a caption button that opens a browse dialog, so an item can be picked there instead of
 * from the popup list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using System.Windows.Forms;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikUsPolozkaTree : AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
		private System.ComponentModel.Container components = null;

		public CiselnikUsPolozkaTree()
		{
			try
			{
				InitializeComponent();

				// AdditionalParms is created on demand; Hashtable.Add throws if a "tree" key
				// already exists, and the catch below then skips the rest of the setup.
				if(this.AdditionalParms == null)
				{
					this.AdditionalParms = new Hashtable();
				}
				this.AdditionalParms.Add("tree", false);
				this.KeyField = "id";
				this.IDProCache = "cUsPolozka";
				this.DisplayField = "nazev";
				this.DetailField = "nazevNadraz";
				this.DisplayWidth = 250;
				this.AddPopupColumn("nazev", "Položka", 110);
				this.AddPopupColumn("nazevNadraz", "Název nadříz. členění", 110);
				this.AddPopupColumn("kodMJ", "Měrná jednotka", 110);
				this.ButtonCaptionPressed+=new EventHandler(CiselnikUsPolozkaTree_ButtonPressed);
				this.AddButtonCaption(" •");
				Init("cUsPolozkaTree");
			}
			catch(Exception ex)
			{
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message,
					"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Opens frmUsPolozkaBrowse modally and copies its Key into this control only on OK; any
		/// other result leaves the current selection unchanged.
		/// </summary>
		protected void CiselnikUsPolozkaTree_ButtonPressed(object sender, EventArgs e)
		{
			CiselnikyVyber.frmUsPolozkaBrowse form = new CYVETO.WinControls.CiselnikyVyber.frmUsPolozkaBrowse();
			if(form.ShowAsDialog() == DialogResult.OK)
			{
				this.Key = form.Key;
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
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
	}
}
