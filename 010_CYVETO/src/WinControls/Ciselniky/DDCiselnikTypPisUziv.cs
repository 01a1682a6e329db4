using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;


namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Drop-down picker of document types, keyed by "id" and showing the user name column
	/// "uzivNazev".
	/// </summary>
	public class DDCiselnikTypPisUziv : AvCiselnik, AvICiselnik
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DDCiselnikTypPisUziv()
		{
			InitializeComponent();
            KeyField = "id";
            DisplayField = "uzivNazev";
            DetailField = "uzivNazev";
            AddPopupColumn("uzivNazev", "Uživ", 40);
            PopisekVisible = false;
            
            // The cache ID "cTypyPisemnosti" differs from the name given to Init. Keys, columns
            // and the cache ID are all set before Init is called.
            this.IDProCache = "cTypyPisemnosti";
            Init("cTypyPisemnostiUzivNazev");
		}

		/// <summary> 
		/// Clean up any resources being used.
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
	}
}
