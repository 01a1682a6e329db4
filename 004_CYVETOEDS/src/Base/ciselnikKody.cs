/*
 * A lookup control whose parameterless constructor marks it Aktual and turns AutoWidth off; its
 * protected static prefix and postfix are there for subclasses that build names.
 */
using CYVETO.CYVETOFramework;
using System.Windows.Forms;
using CYVETO.WinControls.CiselnikyWhere;
using CYVETO.WinControls.Report;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.EDS.Base
{
	public class ciselnikKody : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
		protected static string is_SQLSpPrefix = "_";
		protected static string is_SQLPostfix = "DD";

		System.ComponentModel.Container components = null;

		public ciselnikKody()
		{
			InitializeComponent();
			this.Aktual = true;
			this.AutoWidth = false;
		}
		/// <summary>
		/// This overload skips InitializeComponent and the Aktual and AutoWidth settings, and
		/// passes only the operator arguments to the base.
		/// </summary>
		public ciselnikKody(string _povoleneOperatory, string _prednastavitOperator, string _hodnotaKPredvyplneni) : base(_povoleneOperatory, _prednastavitOperator, _hodnotaKPredvyplneni)
		{
		}

		public new string IDProCache
		{
			get
			{
				return base.IDProCache;
			}
			set
			{
				base.IDProCache = value;
			}
		}

		#region Component Designer generated code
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Text = "ciselnikKody";
		}

		#endregion
	}
}
