/*
 * Configures a lookup keyed by id, displaying kod with popis as detail and cached as
 * "cSmluvniTypy". Its source list name can be changed through SeznamName. The constructor stores
 * the default name before calling Init with it; assigning SeznamName later stores the new name and
 * calls Init again with it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikSmluvniTypy.
	/// </summary>
	public class CiselnikSmluvniTypy : CYVETO.WinControls.Custom.AvCiselnik, AvICiselnik
	{
    private System.ComponentModel.Container components = null;
    private string seznamName;

    /// <summary>
    /// The attribute matches the constructor's initial value, so the designer treats
    /// "cSmluvniTypyCis" as the default and does not serialize it.
    /// </summary>
    [DefaultValue("cSmluvniTypyCis")]
    public string SeznamName
    {
      get
      {
        return seznamName;
      }//get
      set
      {
        seznamName = value;
        Init(seznamName);
      }//set
    }//SeznamName

		public CiselnikSmluvniTypy()
		{
      try
      {
        seznamName = "cSmluvniTypyCis";
        InitializeComponent();

        KeyField = "id";
        DisplayField = "kod";
        DetailField = "popis";
        IDProCache = "cSmluvniTypy";

        Init(seznamName);

        AddPopupColumn("kod", "Kód", 30);
        AddPopupColumn("popis", "Název", 180);

        PopisekVisible = true;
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
