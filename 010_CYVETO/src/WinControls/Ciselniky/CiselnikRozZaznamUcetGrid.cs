/*
 * Configures a lookup over "cCiselnikRozZaznamUcetGrid" keyed by id, showing cisloUctu with
 * nazevUctu as detail and cached as "cUcet". It uses a fixed control width of 296 and a
 * DisplayWidth of 96. After Init, the editor is switched to masked input. Setup errors are shown
 * in a message box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic;
namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikRozZaznamUcetGrid.
	/// </summary>
	public class CiselnikRozZaznamUcetGrid : CYVETO.WinControls.Custom.AvCiselnik, AvICiselnik
	{
		private System.ComponentModel.Container components = null;

		public CiselnikRozZaznamUcetGrid()
		{
      try
      {
        InitializeComponent();
        this.Width = 296;
        DisplayWidth = 96;

        IDProCache = "cUcet";
        KeyField = "id";
        DisplayField = "cisloUctu";
        DetailField = "nazevUctu";

        AddPopupColumn("cisloUctu", "Číslo účtu", 120);
        AddPopupColumn("nazevUctu", "Název účtu", 150);

        Init("cCiselnikRozZaznamUcetGrid");
        this.UseMaskBox = true;
        this.MaskType = MaskTypes.Regular;
        // The regular-expression mask accepts three digits, a space and fourteen digits, e.g. "123
        // 12345678901234"; underscores mark positions not yet filled.
        this.EditMask = @"\d{3} \d{14}";
        this.Blank = "_";
        this.SaveLiteral = true;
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
