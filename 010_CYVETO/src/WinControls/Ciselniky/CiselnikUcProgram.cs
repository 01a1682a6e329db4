using System.ComponentModel;
using System.Windows.Forms;

using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Custom;

using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikUcProgram.
	/// </summary>
	public class CiselnikUcProgram : AvCiselnik
	{
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Must be called before the control has data: the constructor only adds the column, and
		/// the key and display fields are set here.
		/// </summary>
		public void NactiData()
		{
			KeyField ="id";
			DisplayField = "program";
			LoadSeznam("cUcProgram");
		}

		/// <summary>
		/// Constructs without querying; nothing loads until NactiData.
		/// </summary>
		public CiselnikUcProgram()
		{
			InitializeComponent();
			AddPopupColumn("program", "Program", 80);
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
		protected override void Dispose(bool disposing)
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
	}
}
