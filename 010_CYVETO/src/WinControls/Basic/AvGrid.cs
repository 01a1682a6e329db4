using System;
using System.Collections;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Grid seznamů (AvROGrid). Zarovnání textů, čísel a datumů je společné pro všechny gridy aplikace;
	/// číselné sloupce s jiným počtem desetinných míst se pamatují v SeznamJinychNumericFormat.
	/// </summary>
	public class AvGrid : GridControl
	{
		#region Zarovnani

		private static HorizontalAlignment zarovnaniTextu = HorizontalAlignment.Left;
		private static HorizontalAlignment zarovnaniCisel = HorizontalAlignment.Right;
		private static HorizontalAlignment zarovnaniDatumu = HorizontalAlignment.Right;

		public static HorizontalAlignment ZarovnaniTextu
		{
			get { return zarovnaniTextu; }
			set { zarovnaniTextu = value; }
		}

		public static HorizontalAlignment ZarovnaniCisel
		{
			get { return zarovnaniCisel; }
			set { zarovnaniCisel = value; }
		}

		public static HorizontalAlignment ZarovnaniDatumu
		{
			get { return zarovnaniDatumu; }
			set { zarovnaniDatumu = value; }
		}

		#endregion

		private readonly string guid = Guid.NewGuid().ToString();
		private Hashtable seznamJinychNumericFormat;

		public AvGrid(GridView view)
		{
			CYVETO.CYVETOFramework.KontrolaPameti.ZapisObjektDoTabulky(guid, "AvGrid");
			MainView = view;
		}

		/// <summary>
		/// Doplní popis gridu v seznamu objektů v paměti.
		/// </summary>
		public void NastavNazevProKontroluPameti(string uid)
		{
			CYVETO.CYVETOFramework.KontrolaPameti.ObnovPopisVTabulce(guid, "AvGrid | " + uid);
		}

		#region Formaty

		/// <summary>
		/// Sloupce s jiným počtem desetinných míst: název sloupce -> počet desetin.
		/// </summary>
		public Hashtable SeznamJinychNumericFormat
		{
			get { return seznamJinychNumericFormat; }
		}

		/// <summary>
		/// Nastaví číselný formát sloupce s daným počtem desetinných míst a zapamatuje si ho.
		/// </summary>
		public void SetColumnNumericFormat(string nazevSloupce, int pocetDesetin, GridView view)
		{
			if (seznamJinychNumericFormat == null)
			{
				seznamJinychNumericFormat = new Hashtable();
			}
			seznamJinychNumericFormat[nazevSloupce] = pocetDesetin;
			GridColumn column = view.Columns[nazevSloupce];
			if (column != null)
			{
				column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				column.DisplayFormat.FormatString = "# ### ### ### ### ##0" + (pocetDesetin > 0 ? "." + new string('0', pocetDesetin) : "");
			}
		}

		/// <summary>
		/// Složený formát ({0:...}) hodnot sloupce.
		/// </summary>
		public static string GetColumnFormatString(GridColumn column)
		{
			if (column == null || string.IsNullOrEmpty(column.DisplayFormat.FormatString))
			{
				return "{0}";
			}
			return "{0:" + column.DisplayFormat.FormatString + "}";
		}

		/// <summary>
		/// Formát souhrnu sloupce; počet se zobrazuje bez formátu sloupce.
		/// </summary>
		public static string GetColumnFormatString(GridColumn column, SummaryItemType summaryType)
		{
			if (summaryType == SummaryItemType.Count)
			{
				return "{0}";
			}
			return GetColumnFormatString(column);
		}

		public static string GetColumnFormatString(GridColumn column, CYVETO.WinControls.Custom.SummaryType summaryType)
		{
			return GetColumnFormatString(column, (SummaryItemType)summaryType);
		}

		#endregion
	}
}
