/*
 * Configures a lookup over "cCiselnikUcObdobi" keyed by id and displaying obdobi. A number,
 * JakaObdobi, is forwarded to the base class as the additional parameter "jakaObdobi". Every
 * constructor ends in the private init, using 3 unless the int constructor receives another value.
 * Reading DataProCiselnik first calls NactiRucneData and sets FillText before returning the base
 * data.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikUcObdobi : CYVETO.WinControls.Custom.AvCiselnik, AvICiselnik
	{
    private System.ComponentModel.Container components = null;
    private int jakaObdobi = 0;

    /// <summary>
    /// Setting the property updates the field and registers the value through
    /// PridejAdditionalParms; the constructor path writes the field and the Hashtable directly
    /// instead.
    /// </summary>
    public int JakaObdobi
    {
      get { return jakaObdobi; }
      set 
      {
        jakaObdobi = value;
        PridejAdditionalParms("jakaObdobi", value);
      }
    }

		public CiselnikUcObdobi(string _povoleneOperatory, string _prednastavitOperator, string _hodnotaKPredvyplneni)
      : base(_povoleneOperatory, _prednastavitOperator, _hodnotaKPredvyplneni)
    {
      // The operator-based constructor always starts with 3, the same value the parameterless
      // constructor passes on.
      int pom = 3;
      init(pom);
    }//CiselnikUcObdobi

    public CiselnikUcObdobi()
      : this(3)
    {
    }

    public CiselnikUcObdobi(int jakaObdobi)
    {
      init(jakaObdobi);
    }//CiselnikUcObdobi

    #region inicializace
    private void init(int jakaObdobi)
    {
      try
      {

        InitializeComponent();

        DisplayWidth = 40;

        // AdditionalParms may still be null here, so a Hashtable is created on demand; an existing
        // "jakaObdobi" entry is removed first because Hashtable.Add throws on a duplicate key.
        if (AdditionalParms == null)
        {
          AdditionalParms = new Hashtable();
        }//if
        if (AdditionalParms.ContainsKey("jakaObdobi"))
        {
          AdditionalParms.Remove("jakaObdobi");
        }//if
        AdditionalParms.Add("jakaObdobi", jakaObdobi);
        this.jakaObdobi = jakaObdobi;

        IDProCache = "cUcObdobi";

        KeyField = "id";
        DisplayField = "obdobi";
        DetailField = null;

        AddPopupColumn("obdobi", "Období", 30);
        Sort = false;
        PopisekVisible = false;

        Init("cCiselnikUcObdobi");
      }
      catch (Exception e)
      {
        AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }//init
    #endregion inicializace

    public override DataView DataProCiselnik
    {
      get
      {
        // This call runs on every read of the property, so each consumer that fetches the data
        // triggers it.
        NactiRucneData();
        FillText = true;
        return base.DataProCiselnik;
      }//get
    }//DataProCiselnik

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
