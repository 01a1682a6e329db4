/*
 * Configures a lookup over "cCiselnikPUVazba" keyed by operace_id, showing operation code and
 * name, cached as "cPU3Vazba". The two boolean properties, Vse and KurzovyRozdil, copy each new
 * value into the base control's additional parameters under a matching key, in addition to keeping
 * it locally. The parameterless constructor delegates with aktual set to false.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikOperaceVazba.
	/// </summary>
	public class CiselnikOperaceVazba : CYVETO.WinControls.Custom.AvCiselnik, AvICiselnik
	{
    private System.ComponentModel.Container components = null;
    private bool vse;
		private bool kurzovyRozdil;


    /// <summary>
    /// The setters store the value and also pass it to the additional parameters.
    /// </summary>
    public bool Vse
    {
      get
      {
        return this.vse;
      }
      set
      {
        this.vse = value;
        this.PridejAdditionalParms("vse", value);
      }
    }

		/// <summary>
		/// Same pattern as Vse: the value is kept in the field and registered as the
		/// "kurzovyRozdil" additional parameter; the getter only reads the field.
		/// </summary>
		public bool KurzovyRozdil
		{
			get
			{
				return this.kurzovyRozdil;
			}
			set
			{
				this.kurzovyRozdil = value;
				this.PridejAdditionalParms("kurzovyRozdil", value);
			}
		}

		public CiselnikOperaceVazba():this(false)
		{
		}

    public CiselnikOperaceVazba(bool aktual)
    {
			try
			{
				InitializeComponent();

				KeyField = "operace_id";
				DisplayField = "kodOperace";
				DetailField = "nazevOperace";
        IDProCache = "cPU3Vazba";
        // Aktual is assigned before Init, so Init runs with the flag already in place.
        Aktual = aktual;

				AddPopupColumn("kodOperace", "Kód operace", 30);
				AddPopupColumn("nazevOperace", "Název operace", 80);
				Init("cCiselnikPUVazba");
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
