/*
 * Configures a lookup over "cZpusobZarazeni" keyed by id, showing cisloPohybu with popis as
 * detail. It always excludes rows whose cisloPohybu is 22. Setup exceptions are swallowed without
 * any message.
 */
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikZpusobZarazeni : CYVETO.WinControls.Custom.AvCiselnik, AvICiselnik
	{
    private System.ComponentModel.Container components = null;

		public CiselnikZpusobZarazeni()
		{
      try
      {
        InitializeComponent();

        KeyField = "id";
        DisplayField = "cisloPohybu";
        DetailField = "popis";
       
        AddPopupColumn("cisloPohybu", "Kód", 30);
		    AddPopupColumn("popis", "Popis", 150);
        Init("cZpusobZarazeni");
      }
      catch { }
    }

    public override string VratRowFilter()
    {
      string rowFilter = base.VratRowFilter();
      // The base filter is joined with " and " only when it has content; a null or empty base
      // leaves just " cisloPohybu <> 22 ".
      if (rowFilter != null && rowFilter.Length > 0)
        rowFilter += " and ";
      rowFilter += " cisloPohybu <> 22 ";
      return rowFilter;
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
