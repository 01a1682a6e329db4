/*
 * Provides a payment lookup keyed by id that shows doklad and partner. Filter properties are
 * stored in fields, and each RefreshDataSet copies them into AdditionalParms before the base
 * refresh runs. The nekdoPriradil flags record whether a setter was ever called, so only filters
 * that were explicitly assigned are sent. cMena_id has no such flag and is sent whenever it is not
 * null.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;

using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikPlatba.
	/// </summary>
	public class CiselnikPlatba : CYVETO.WinControls.Custom.AvCiselnik
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Setters set these flags and nothing resets them. An assigned false therefore still sends
		/// "false".
		/// </summary>
		private bool nekdoPriradilPohledavka = false;
		private bool nekdoPriradilPrirazenePokladne = false;
		private bool nekdoPriradilZpusobPlatby = false;
		private bool nekdoPriradilTypyDokladu = false;
		private bool pohledavka = false;
		private bool prirazenePokladne = false;		
		private string zpusobPlatby = "";
		private string cMena_id = null;
		private string typyPrvotnichDokladu = "";

		public CiselnikPlatba() : base()
		{
			try 
			{
				InitializeComponent();
				KeyField = "id";
				DisplayField = "doklad";
				DetailField = "partner";
				WHEre = " 1=2 ";
				LoadSeznam("cCiselnikPlatba");
				AddPopupColumn("doklad", "Doklad", 30);
				AddPopupColumn("datumSplatnosti", "Datum splatnosti", 150);
				AddPopupColumn("partner", "Partner", 150);
				AddPopupColumn("castka", "Částka", 150);
				AddPopupColumn("variabSymbol", "Variabilní symbol", 150);
				DisplayWidth = 100;
				IDProCache = "cPlatba";
				WHEre = null;
			}
			catch (Exception ex)
			{
				// Errors are shown to the user, and construction still completes.
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: "+ex.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		[DefaultValue(false)]
		public bool Pohledavka 
		{
			get { return pohledavka; }
			set 
			{ 
				nekdoPriradilPohledavka = true;
				pohledavka = value;
			}
		}

		[DefaultValue(false)]
		public bool PrirazenePokladne 
		{
			get { return prirazenePokladne; }
			set 
			{ 
				nekdoPriradilPrirazenePokladne = true;
				prirazenePokladne = value;
			}
		}

		[DefaultValue("")]
		public string ZpusobPlatby 
		{
			get { return zpusobPlatby; }
			set 
			{ 
				nekdoPriradilZpusobPlatby = true;
				zpusobPlatby = value;
			}
		}

		[DefaultValue(null)]
		public string CMena_id 
		{
			get { return cMena_id; }
			set 
			{ 
				cMena_id = value;
			}
		}

		[DefaultValue("")]
		public string TypyPrvotnichDokladu 
		{
			get { return typyPrvotnichDokladu; }
			set 
			{ 
				nekdoPriradilTypyDokladu = true;
				typyPrvotnichDokladu = value;
			}
		}

		/// <summary>
		/// Removes only this control's own keys before adding them again, because Hashtable.Add
		/// throws on a duplicate key. Other entries in AdditionalParms are kept.
		/// </summary>
		private void nastavParametry()
		{
			if (this.AdditionalParms != null) 
			{
				if (AdditionalParms["pohledavka"] != null)
					AdditionalParms.Remove("pohledavka");
				if (AdditionalParms["prirazenePokladne"] != null)
					AdditionalParms.Remove("prirazenePokladne");
				if (AdditionalParms.Contains("zpusobPlatby"))
					AdditionalParms.Remove("zpusobPlatby");
				if (AdditionalParms.Contains("typyPrvotnichDokladu"))
					AdditionalParms.Remove("typyPrvotnichDokladu");
				if (AdditionalParms["cMena_id"] != null)
					AdditionalParms.Remove("cMena_id");
			} 
			else 
			{
				AdditionalParms = new Hashtable();
			}
			if (nekdoPriradilPohledavka)
				AdditionalParms.Add("pohledavka", (pohledavka ? "true" : "false"));
			if (nekdoPriradilPrirazenePokladne)
				AdditionalParms.Add("prirazenePokladne", (prirazenePokladne ? "true" : "false"));
			if (nekdoPriradilZpusobPlatby)
				AdditionalParms.Add("zpusobPlatby", zpusobPlatby);
			if (nekdoPriradilTypyDokladu)
				AdditionalParms.Add("typyPrvotnichDokladu", typyPrvotnichDokladu);
			if (cMena_id != null)
				AdditionalParms.Add("cMena_id", cMena_id);
		}

		public override void RefreshDataSet()
		{
			// The parameters must be in place before the base refresh reads them.
			nastavParametry();
			base.RefreshDataSet();
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
