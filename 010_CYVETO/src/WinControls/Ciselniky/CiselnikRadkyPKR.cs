/*
 * Provides a lookup of numbered lines with due date, amount and VAT rate, keyed by "id" and
 * restricted by a payment calendar id. That id and cRTRozpisCerpani_id are passed to the query
 * through AdditionalParms. After every load, AfterLoad applies RowFilter to CurrentDataView. When
 * Akce is "ADD", this keeps only rows whose predkontace_stav is -1.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
    /// Summary description for CiselnikRadkyPKR.
	/// </summary>
    public class CiselnikRadkyPKR : AvCiselnik, AvICiselnik, CiselnikRTPravomoc.ICRTRozpisCerpani_id
	{
		private System.ComponentModel.Container components = null;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string CPlatebniKalendar_id
		{
			get
			{
				return cPlatebniKalendar_id;
			}
			set
			{
				// Any non-null value, including an empty string, is added as a parameter. Null
				// removes the entry.
				this.cPlatebniKalendar_id = value;
				if ( value != null)
				{
					PridejAdditionalParms("cPlatebniKalendar_id",value);
				}
				else
				{
					SmazAdditionalParms("cPlatebniKalendar_id");
				}
			}
		}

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
				// Only RowFilter reads this value. Its comparison is case-sensitive, so only
				// exactly "ADD" adds the condition. A change takes effect the next time RowFilter
				// is evaluated, as it is in AfterLoad. The default is "VIEW".
				akce = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CYVETO.CYVETOFramework.DBGuid CRTRozpisCerpani_id
		{
			get
			{
				// There is no backing field: the value lives only in AdditionalParms under
				// "cRTRozpisCerpani_id".
				return base.GetAdditionalParmsValue_DBGuid("cRTRozpisCerpani_id");
			}
			set
			{
				SetAdditionalParmsValue_DBGuid("cRTRozpisCerpani_id",value);
			}
		}
		private string cPlatebniKalendar_id;
		private string akce = "VIEW";
		public CiselnikRadkyPKR()
		{
			try
			{
				InitializeComponent();
				
				KeyField = "id";
				DisplayField = "cisloRadku";
				DetailField = "datumSplatnostiZobr";
				IDProCache = "cUcDoklad";


				//sloupce, které se mají zobrazit ve seznamu číselníku
				AddPopupColumn("cisloRadku", "Číslo řádku", 20);
				AddPopupColumn("datumSplatnostiZobr", "Datum splatnosti", 30);
				AddPopupColumn("castka", "Částka", 50);
				AddPopupColumn("sazba", "Sazba DPH", 50);

				//vstupní SQL dotazy
				Init("cCiselnikPKR");
			}
			catch(Exception ex)
			{
				// After an exception the control still exists, but the settings after the failing
				// step are missing.
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		protected override void AfterLoad(System.Data.DataTable table)
		{
			// Reapplies the filter after each load, so the view always follows the current Akce
			// and the base filter.
			CurrentDataView.RowFilter = RowFilter();
		}

		/// <summary>
		/// With Akce "ADD", a non-empty base filter becomes "(base) AND predkontace_stav = -1",
		/// while an empty one becomes only "predkontace_stav = -1".
		/// </summary>
		public string RowFilter()
		{
			string filter = base.VratRowFilter();

			if (akce.Equals("ADD"))
			{	
					if (filter != "")
					{
							filter = "(" + filter + ") AND predkontace_stav = -1";
					}
					else
					{
							// The empty-filter branch leaves a leading space, giving "
							// predkontace_stav = -1". This is harmless in a RowFilter expression.
							filter = filter + " predkontace_stav = -1";
					}
			}

			return filter;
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
