/*
 * Static helpers that look up a report by the module code followed by the report code, load its
 * definition and show it in the report viewer, or warn when there is nothing to print.
 * ZobrazObecnouSestavu fetches the data itself through the definition's stored procedure, using a
 * where clause and extra parameters. ZobrazObecnouSestavuDataSet takes a DataSet that is already
 * filled and marks the number and title as a preview. Both pass the current session id to every
 * server call.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Windows.Forms;

using CYVETO.Prizpusobeni;
using CYVETO.Sestavy;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.Sys;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.EDS.Base;
using CYVETO.WinControls.Report;


namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Summary description for cTisk.
	/// </summary>
	public static class cTisk
	{
		/// <summary>
		/// Convenience overload that always shows the warning when no data is found.
		/// </summary>
		static public void ZobrazObecnouSestavu(string kodModul, string kodSestava, string where , Hashtable addp)
		{
			ZobrazObecnouSestavu(kodModul, kodSestava, where , addp, true);
		}
		static public void ZobrazObecnouSestavu(string kodModul, string kodSestava, string where , Hashtable addp, bool zobrazitZeNejsouData)
		{
			CYVETO.CYVETOFramework.DBGuid currentUser = CYVETO.CYVETOFramework.Session.Current.ID;
			// Report list source; ZobrazObecnouSestavuDataSet reads cSestavySeznam instead.
			DataTable tb = cBaseDataCommunication.VratTabulkuZSQL("cSestavySeznamAgenda", currentUser);
			string guid = null;
			// The key is the two codes joined together: codes "AB" and "12" give the filter
			// kod='AB12'.
			DataRow[] dr = (tb.Select("kod='" + kodModul + kodSestava + "'"));
			// A single hit is taken directly. With several hits, the first row whose kod equals
			// the key exactly is used. With no hits, guid stays null and is still passed to the
			// definition lookup.
			if (dr.Length == 1)
				guid = dr[0]["id"].ToString();
			else
			{
				// Select follows the table's CaseSensitive setting, which is false by default, so
				// this loop picks the row that matches exactly with ordinal comparison.
				foreach (DataRow d in dr)
				{
					if (d["kod"].ToString() == (kodModul + kodSestava))
					{
						guid = d["id"].ToString();
						break;
					}
				}
			}

			CYVETO.Sestavy.DefiniceSestavy ds;
			// The definition supplies the procedure id, the report file path, the orientation, the
			// number and the title used below.
			ds = CYVETO.CYVETOFramework.cDefiniceSestavySingl_Proxy.VratDefiniciSestavyZID(guid, currentUser);
			DataSet datap;
			// where and addp are passed to the server call unchanged.
			datap = CYVETO.CYVETOFramework.cBaseDataCommunication.VratDataSetZSQL(ds.IDProc.ToString(), currentUser, where, addp);
			// Any table with at least one row counts as data; a null DataSet, or one whose tables
			// are all empty, counts as no data.
			Boolean MameData = false;
			if (datap != null)
			{
				foreach (DataTable currenttable in datap.Tables)
				{
					if (currenttable.Rows.Count > 0)
					{
						MameData = true;
						break;
					}
				}
			}
			// With no data, the warning appears only when zobrazitZeNejsouData is true; otherwise
			// the method returns without showing anything.
			if (MameData)
				CYVETO.WinControls.Report.ShowReport.ReportGrid(null, null, ds.PathRpt.ToString(), false, true, ds.Portrait.ToBoolean(), false, datap, false, null, ds.CisloSestavy.ToString(), ds.Text.ToString(), null);
			else
				if (zobrazitZeNejsouData)
				AvMessageBox.Show("Nebyla nalezena žádná data pro tisk sestavy.", "Varování", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	
		#region nepoužíváme - pouze na zkoušení a někdy se může hodit - napíše uživatelský kod pro vytvoření definice datové tabulky zadané i v parametru
		/// <summary>
		/// Builds C# source that recreates the table's name and its columns by type name, for
		/// example table.Columns.Add("x", typeof(Int32)); the text stays in a local variable.
		/// </summary>
		static void VytvoritKodDefiniceTabulky(DataTable table)
		{
			StringBuilder strb = new StringBuilder("DataTable table = new DataTable(\"");
			strb.Append(table.TableName).Append("\");");
			strb.AppendLine();
			foreach (DataColumn column in table.Columns)
			{
				strb.Append("table.Columns.Add(\"").Append(column.ColumnName).Append("\", typeof(").Append(column.DataType.Name).Append("));");
				strb.AppendLine();
			}
			string vytvor = strb.ToString();
		}

		#endregion

		/// <summary>
		/// Same lookup and check as ZobrazObecnouSestavu, but the caller supplies the data and no
		/// procedure is run.
		/// </summary>
		static public void ZobrazObecnouSestavuDataSet(string kodModul, string kodSestava, System.Data.DataSet dataProSestavu, bool zobrazitZeNejsouData)
		{
			CYVETO.CYVETOFramework.DBGuid currentUser = CYVETO.CYVETOFramework.Session.Current.ID;
			DataTable tb = cBaseDataCommunication.VratTabulkuZSQL("cSestavySeznam", currentUser);
			
			string guid = null;
			DataRow[] dr = (tb.Select("kod='" + kodModul + kodSestava + "'"));
			if (dr.Length == 1)
				guid = dr[0]["id"].ToString();
			else
			{
				foreach (DataRow d in dr)
				{
					if (d["kod"].ToString() == (kodModul + kodSestava))
					{
						guid = d["id"].ToString();
						break;
					}
				}
			}

			CYVETO.Sestavy.DefiniceSestavy ds;
			ds = CYVETO.CYVETOFramework.cDefiniceSestavySingl_Proxy.VratDefiniciSestavyZID(guid, currentUser);
			
			bool MameData = false;
			if (dataProSestavu != null)
			{
				foreach (DataTable currenttable in dataProSestavu.Tables)
				{
					if (currenttable.Rows.Count > 0)
					{
						MameData = true;
						break;
					}
				}
			}
			// The number and title get a " - NÁHLED" suffix so the output is marked as a preview.
			if (MameData)
				ShowReport.ReportGrid(null, null, ds.PathRpt.ToString(), false, true, ds.Portrait.ToBoolean(), false, dataProSestavu, false, null, ds.CisloSestavy.ToString() + " - NÁHLED", ds.Text.ToString() + " - NÁHLED", null);
			else
				if (zobrazitZeNejsouData)
				AvMessageBox.Show("Nebyla nalezena žádná data pro tisk sestavy.", "Varování", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
