using System.ComponentModel;
using System.Windows.Forms;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Popis pro ciselnikInterniSKPcmd.
	/// </summary>
    public class CiselnikInterniSKPcmd : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
		/// <summary>
		/// Vyžadována proměnná návrháře.
		/// </summary>
		private System.ComponentModel.Container components;
		
		/// <summary>
		/// Konstruktor tridy.
		/// </summary>
		public CiselnikInterniSKPcmd()
		{
			// Any construction error is swallowed without a message, leaving the picker unset.
			try
			{
				// Tato volání jsou vyžadovány Návrhářem.
				InitializeComponent();

				this.KeyField = "id";
                this.DisplayField = "kod";
                this.DetailField = "text";
				
                this.AddPopupColumn("kod", "Kód", 50);
                // The popup shows uzivatelskyText while the detail field is text, so the list and
                // the shown detail can differ.
                this.AddPopupColumn("uzivatelskyText", "Popis", 150);
			
				Init("cInterniSKPcmd");
			}
			catch { }
		}

		/// <summary>
		/// Uvolnit všechny používané zdroje.
		/// </summary>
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

		#region Kód generovaný Návrhářem komponent
		/// <summary>
		/// Metoda vyžadovaná pro podporu návrháře - neupravujte
		/// obsah této metody pomocí editoru kódu.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// ciselnikInterniSKPcmd
			// 
            this.Name = "CiselnikInterniSKPcmd";
			this.Size = new System.Drawing.Size(279, 23);

		}
		#endregion
	}
}
