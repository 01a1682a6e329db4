/*
 * Configures a lookup control over the "cEMSortimentAgenda" list. Rows are keyed by id, shown by
 * kod with popis as detail, and cached under "cEMSortiment". All setup happens in the constructor:
 * the key and display fields, the cache id, list initialisation, two popup columns, an always-true
 * filter, and a tree-view button that arranges the rows into a parent/child hierarchy. Any
 * exception during setup is caught and shown in a message box, so the control is still created,
 * possibly only partly configured.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikEMSortiment : CYVETO.WinControls.Custom.AvCiselnik, AvICiselnik
	{
		private System.ComponentModel.Container components = null;

		public CiselnikEMSortiment()
		{
      try
      {
        InitializeComponent();

        KeyField = "id";
        DisplayField = "kod";
        DetailField = "popis";

        IDProCache = "cEMSortiment";
        Init("cEMSortimentAgenda");

        AddPopupColumn("kod", "Kód", 2);
        AddPopupColumn("popis", "Popis", 150);

        WHEre = " 1=1 ";

        AddTreeViewButtonParams parms = new AddTreeViewButtonParams();
        parms.NadpisNadForm = "Sortiment";
        parms.Column_id = "id";
        // Each row points to its parent through cEmSortiment_id, which together with Column_id
        // lets the tree nest rows; Column_text uses kodpopis as the node caption.
        parms.Column_parent_id = "cEmSortiment_id";
        parms.Column_text = "kodpopis";
        parms.Column_imageIndexField = "imgIndex";
        parms.Column_selectedImageIndexField = "imgIndex";
        parms.Pictures = new String[] { @"\Images\evidence_majetku\EM_Sortiment_1_uroven.ico", @"\Images\evidence_majetku\EM_Sortiment_2_uroven.ico", @"\Images\evidence_majetku\EM_Sortiment_3_uroven.ico", @"\Images\evidence_majetku\EM_Sortiment_4_uroven.ico", @"\Images\evidence_majetku\EM_Sortiment_5_uroven.ico" };

        AddTreeViewButton(parms);
      }
      catch (Exception e)
      {
        AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
		}

		#region Component Designer generated code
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

		#endregion

		private void InitializeComponent()
		{
      this.components = new System.ComponentModel.Container();
		}
	}
}
