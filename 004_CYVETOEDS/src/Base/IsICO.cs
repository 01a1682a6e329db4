using System;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.Sys ;
using CYVETO.CYVETOFramework;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// textBoxMask pro IČ delka 8
	/// </summary>
	public class isICO : IsTextBoxMask
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region CTR
		public isICO()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// When focus leaves, the entry is normalised to eight characters.
			this.Leave += new System.EventHandler(this.isICO_Leave);
		}
		#endregion

        #region Vlastnost

        public override bool IsValid()
        {
            // Empty text passes Kontrola but still fails here.
            return Kontrola() && (this.Text.Trim().Length > 0);
        }

        #endregion

        #region Metody

        public bool Kontrola()
		{
			if (this.Text != "")
			{
                // Pads with leading zeros before the check, e.g. "12345" becomes "00012345". This
                // rewrites the Text.
                this.Text = this.Text.PadLeft(8, '0');
				if (UserFunction.KontrolaICO(this.Text))
                {
                    return true;
                }
                else
                {
                    SetErrorMessageToolTipNadVykricnikemProNevyplneny("Chybně zadané IČ.");
                    AvMessageBox.Show("Chybně zadané IČ.");
                    return false;
                }
			}
			// Empty text is accepted without checking.
			return true;
		}

		private void isICO_Leave(object sender, EventArgs e)
		{
			// Trims before padding, e.g. " 123 " becomes "00000123". Padding happens only when a
			// mask is set.
			if (this.Text.Trim() != "" && Mask != "")
				this.Text = this.Text.Trim().PadLeft(8, '0');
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
