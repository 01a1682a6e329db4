/*
 * Configures a lookup over "cCiselnikSouborBanka" keyed by id, showing jmeno with datum as detail
 * and cached as "cSouborBanka". Both constructors run the private Init(); the three-argument one
 * first passes the operator and prefill settings to the base. Setup errors are caught and shown in
 * a message box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic;
namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikSouborBanka.
	/// </summary>
	public class CiselnikSouborBanka : CYVETO.WinControls.Custom.AvCiselnik, AvICiselnik
	{
		private System.ComponentModel.Container components = null;


		public CiselnikSouborBanka()
		{
      Init();
		}

    public CiselnikSouborBanka(string _povoleneOperatory, string _prednastavitOperator, string _hodnotaKPredvyplneni)
      : base(_povoleneOperatory, _prednastavitOperator, _hodnotaKPredvyplneni)
    {
      Init();
    }

    private void Init()
    {
      try
		  {

			  InitializeComponent();

			  KeyField = "id";
			  DisplayField = "jmeno";
			  DetailField = "datum";

			  Init("cCiselnikSouborBanka");
			  AddPopupColumn("jmeno", "Jméno", 100);
			  AddPopupColumn("datum", "Datum", 80);
			  IDProCache = "cSouborBanka";
        // Sorting by datum descending puts the most recent entries at the top of the list.
        SortStr = "datum DESC" ;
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
