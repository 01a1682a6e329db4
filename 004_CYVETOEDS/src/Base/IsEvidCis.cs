using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.Sys;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Prizpusobeni;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// textBoxMask pro ÚPZ 
	/// </summary>
	public class isEvidCis : IsTextBoxMask
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region CTR
		public isEvidCis()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();		
			// Mask and MaskBit must align character by character, both 14 long. The space in
			// MaskBit sits at the position of the dash.
			this.Mask = "$$$$$$$$$-$$$$";
			this.MaskBit = "111111111 1111";

		}
		#endregion

		
		#region Vnitřní kód generovaný návrhářem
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
