/*
 * Configures a lookup over "cCiselnikSestavySeznamSoucty" keyed by id and displaying text, with
 * one popup column and the cache id "CiselnikSestavySeznamSoucty". Both constructors share the
 * private Init(); the three-argument one first hands the allowed operators, preset operator and
 * prefill value to the base constructor. Setup errors are reported in a message box instead of
 * being thrown.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikSestavySeznamSoucty : CYVETO.WinControls.Custom.AvCiselnik, AvICiselnik
	{
		private System.ComponentModel.Container components = null;

		public CiselnikSestavySeznamSoucty()
		{
      Init();
		}

    public CiselnikSestavySeznamSoucty(string _povoleneOperatory, string _prednastavitOperator, string _hodnotaKPredvyplneni)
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
				DisplayField = "text";
        // The string argument selects the base class's Init overload, not this parameterless
        // helper; the cache id is assigned only after it.
        Init("cCiselnikSestavySeznamSoucty");
        AddPopupColumn("text", "Název sestavy", 100);
        IDProCache = "CiselnikSestavySeznamSoucty";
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
