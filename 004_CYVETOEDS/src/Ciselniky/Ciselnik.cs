/*
 * Two lookup controls built on ciselnikPredek. CiselnikProjekt is keyed by id, shows cisloEDS with
 * nazev as the detail, and has two popup columns. CiselnikKodyPoskytovatel shows the poskytovatel
 * column. Each one sets its fields and popup columns first and then calls Init with a name built
 * from IDProCache.
 */
using CYVETO.WinControls.CiselnikyWhere;
using CYVETO.EDS.Ciselniky;
using CYVETO.CYVETOFramework;
using WinControls;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikProjekt.
	/// </summary>
	public class CiselnikProjekt : ciselnikPredek
	{
		private System.ComponentModel.Container components = null;

		public CiselnikProjekt( )
			: base()
		{
			init( );
		}

		public CiselnikProjekt(string _povoleneOperatory, string _prednastavitOperator, string _hodnotaKPredvyplneni) : base(_povoleneOperatory, _prednastavitOperator, _hodnotaKPredvyplneni)
		{
			init( );

		}


		/// <summary>
		/// Both constructors share this so each overload configures the same fields. Init receives
		/// IDProCache with is_SQLPostfix appended, whereas CiselnikKodyPoskytovatel passes
		/// IDProCache alone.
		/// </summary>
		private void init()
		{
			InitializeComponent();
			this.KeyField = "id";
			this.DisplayField = "cisloEDS";
			this.DetailField = "nazev";
			this.IDProCache = is_SQLSpPrefix + "eProjekt";
			this.AddPopupColumn("cisloEDS", "Číslo EDS", 40);
			this.AddPopupColumn("nazev", "Popis", 300);
			Init(this.IDProCache + is_SQLPostfix);
			
		}



		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// DisplayWidth is assigned twice, so 60 is the value that remains.
		/// </summary>
		private void InitializeComponent()
		{
			this.DisplayWidth = 67;
			this.DisplayWidth = 60;
			this.Name = "CiselnikKodyKa";
		}
		#endregion
	}


}

namespace CYVETO.EDS.Ciselniky
{
	public class CiselnikKodyPoskytovatel : ciselnikPredek
	{
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Unlike CiselnikProjekt, this class has only the parameterless constructor and sets no
		/// DetailField.
		/// </summary>
		public CiselnikKodyPoskytovatel( )
			: base()
		{
			InitializeComponent();
			this.KeyField = "id";
			this.DisplayField = "poskytovatel";
			this.IDProCache = is_SQLSpPrefix + "eKodyPoskytovatel";
			this.AddPopupColumn("poskytovatel","Poskytovatel",256);
			Init(this.IDProCache);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}

}
