/*
 * Builds a grid combo-box column over a fixed lookup table that pairs DBBool.True with "ano",
 * DBBool.False with "ne" and null with empty text, and names the table's "view" and "data" columns
 * to the base column.
 */
using System.Resources;
using System.Windows.Forms;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Types;

namespace CYVETO.EDS.Base
{
	public class CellEditBool : DataGridComboBoxColumn
	{
		public CellEditBool(DataGrid dataGrid) : base(null,GetBoolTable(),"view","data",dataGrid)
		{}

		private static DataTable GetBoolTable()
		{
		DataTable theTable = new DataTable("boolTable");
		theTable.Columns.Add("data",typeof(DBBool));
		theTable.Columns.Add("view",typeof(string));
		theTable.NewRow();
		theTable.Rows.Add(new object[] {DBBool.True,"ano"});
		theTable.Rows.Add(new object[]{DBBool.False,"ne"});
		theTable.Rows.Add(new object[]{null,""});
		return theTable;
		}
	}
}
