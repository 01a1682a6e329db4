using System;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Prizpusobeni;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Summary description for IsRodneCislo.
	/// </summary>
	public class isRodneCislo : IsTextBoxMask
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region CTR
		public isRodneCislo()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		#endregion

        public override bool IsValid()
        {
            // Kontrola runs first, so the check and any error message happen even for empty text.
            // Empty text is then rejected.
            return Kontrola() && (this.Text.Trim().Length > 0);
        }

        #region Metody
        /// <summary>
        /// On failure, sets the error tooltip and shows a message box. The result is returned
        /// either way.
        /// </summary>
        public bool Kontrola()
		{
			bool vysledek = ISPuserFunction.KontrolaRodneCislo(this.Text);
			if (!vysledek)
			{
                SetErrorMessageToolTipNadVykricnikemProNevyplneny("Nevyhovující rodné číslo.");
				AvMessageBox.Show("Nevyhovující rodné číslo.");
			}
			return vysledek;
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
