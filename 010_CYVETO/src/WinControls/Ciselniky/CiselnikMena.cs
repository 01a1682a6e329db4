using System.ComponentModel;

using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Custom;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikMena.
	/// </summary>
	public class CiselnikMena : AvCiselnik, AvICiselnik 
	{

		private System.ComponentModel.Container components = null;

		public CiselnikMena() : this(false)
		{}

		/// <summary>
		/// Always loads all rows: aktual is fixed to false here.
		/// </summary>
		public CiselnikMena(string _povoleneOperatory, string _prednastavitOperator, string _hodnotaKPredvyplneni):base(_povoleneOperatory, _prednastavitOperator, _hodnotaKPredvyplneni)
		{
			Init(false);
		}


		public CiselnikMena(bool aktual)
		{
			Init(aktual);
		}


		/// <summary>
		/// Aktual is set after Init, so Init runs before the filter for valid rows is chosen.
		/// </summary>
		private void Init(bool aktual)
		{
			InitializeComponent();
			KeyField = "id";
			DisplayField = "kod";
			DetailField = "popis";
			PopisekVisible = false;

			//vstupní SQL dotazy
			Init("cCiselnikMena");

			// načítat platné
			Aktual = aktual;

			// sloupce, které se mají zobrazit v seznamu číselníku
			AddPopupColumn("kod", "Kód", 30);
			AddPopupColumn("popis", "Popis", 80);
		}

		/// <summary>
		/// Only changes the query; columns, key and Aktual stay as set by Init(bool).
		/// </summary>
		public void NastavSqlObjectName(string sqlObjectName)
		{
			Init(sqlObjectName);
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
