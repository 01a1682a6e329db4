using System;
using System.Windows.Forms;
using System.ComponentModel;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
    /// Summary description for CiselnikRadkyOBJ.
	/// </summary>
    public class CiselnikRadkyOBJ : AvCiselnik, AvICiselnik, CiselnikRTPravomoc.ICRTRozpisCerpani_id
	{
		#region Private
		private System.ComponentModel.Container components = null;
		private string cObjednavka_id;
		#endregion
		#region DesignerProperty

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string Akce
		{
			get
			{
				return akce;
			}
			set
			{
				akce = value;
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string CObjednavka_id
		{
			get
			{
				return this.cObjednavka_id;
			}
			set
			{
				// A null value removes the parameter, so clearing the order also drops that
				// filter.
				this.cObjednavka_id = value;
				if ( value != null)
				{
					PridejAdditionalParms("cObjednavka_id",value);
				}
				else
				{
					SmazAdditionalParms("cObjednavka_id");
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CYVETO.CYVETOFramework.DBGuid CRTRozpisCerpani_id
		{
			 get
			{
				return base.GetAdditionalParmsValue_DBGuid("cRTRozpisCerpani_id");
			}
			set
			{
				SetAdditionalParmsValue_DBGuid("cRTRozpisCerpani_id",value);
			}
		}
		#endregion

		#region PRIVATE
		/// <summary>
		/// Only the exact value "ADD" changes the row filter; a null value makes RowFilter throw.
		/// </summary>
		private string akce = "VIEW";
		#endregion

		#region CONST

		public CiselnikRadkyOBJ()
		{
			try
			{
				InitializeComponent();

				KeyField = "id";
				DisplayField = "cisloRadku";
				DetailField = "predmet";
				IDProCache = "cObjednavkaRadek";
				

				//sloupce, které se mají zobrazit ve seznamu číselníku
				AddPopupColumn("cisloRadku", "Číslo řádku", 20);
				AddPopupColumn("predmet", "Předmet", 100);
				AddPopupColumn("castka", "Částka", 50);
				AddPopupColumn("sazba", "Sazba DPH", 50);
				AddPopupColumn("castkaCM", "Částka v měně", 50);
				
				//vstupní SQL dotazy
				Init("cCiselnikOBJ");
			}
			catch(Exception ex)
			{
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		#endregion

		#region OVERRIDE
		protected override void AfterLoad(System.Data.DataTable table)
		{
			CurrentDataView.RowFilter = RowFilter();
		}
		#endregion

		#region PUBLIC
		/// <summary>
		/// With Akce "ADD", a non-empty base filter becomes "(base) AND (predkontace_stav = -1 or (castka&lt;&gt;castkaPredkontace))",
		/// while an empty one becomes "predkontace_stav = -1 or (castka&lt;&gt;castkaPredkontace)",
		/// which also keeps rows whose amount differs from castkaPredkontace.
		/// </summary>
		public string RowFilter()
		{
			string filter = base.VratRowFilter();

			if (akce.Equals("ADD"))
			{	
				if (filter != "")
					filter = "(" + filter + ") AND (predkontace_stav = -1 or (castka<>castkaPredkontace))";
				else
					filter = filter + " predkontace_stav = -1 or (castka<>castkaPredkontace)";
			}

			return filter;
		}
		#endregion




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
