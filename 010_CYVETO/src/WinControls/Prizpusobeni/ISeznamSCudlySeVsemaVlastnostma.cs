/*
 * Declares the full member set of a grid-style list that agendas and forms can program against
 * without knowing the concrete control, and the Windows Forms variant extends it. Members fall
 * into a few groups: loading and reloading data (SetDataTable, Requery, RefreshDataset),
 * describing columns (mapping, filter, SQL, aggregate and sort setup), selecting rows, and saving
 * or restoring options through the XML methods. Many methods come in overload pairs where the
 * shorter form omits a flag, a limit or an extra parallel array.
 */
using System;
using System.Data;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Agendy;

namespace CYVETO.WinControls.Prizpusobeni
{
	/// <summary>
	/// Seznam s cudly (grid agendy) se vsemi vlastnostmi, jak je pouzivaji agendy a formulare.
	/// </summary>
	public interface ISeznamSCudlySeVsemaVlastnostma
	{
		#region Vlastnosti
		string[] CheckBoxColumns { get; set; }
		ZaltevexGridStyle[] ColorStyles { get; set; }
		/// <summary>
		/// Getter only: callers read the current row but cannot set it through this contract,
		/// unlike CurrentRowNumber, which has a setter.
		/// </summary>
		DataRow CurrentDataRow { get; }
		int CurrentRowNumber { get; set; }
		bool FilterEnabled { get; set; }
		bool FilterTabPageVisible { get; set; }
		bool GroupPanelShow { get; set; }
		bool GroupingEnabled { get; set; }
		string GuidForXML { get; set; }
		string GuidProText { get; set; }
		string IDIdentifier { get; set; }
		string IdParentSQLColumnName { get; set; }
		string IdSqlColumnMaping { get; set; }
		string[] InvisibleColumns { get; set; }
		bool IsMultiSelect { get; set; }
		CYVETO.CYVETOFramework.AvSeznamMenu.Item ItemForDoubleClick { get; set; }
		string[] LongDateTimeColumns { get; set; }
		/// <summary>
		/// Read-only, like ProbihaNacitaniDat below, so implementers supply the value themselves.
		/// </summary>
		string NazevNadrizAgendy { get; }
		CYVETO.CYVETOFramework.IDataSource ObjektProLoad { get; set; }
		CYVETO.WinControls.Interfaces.AvISynchronize ObjektProSynchronizaci { get; set; }
		/// <summary>
		/// Two-dimensional string array, the same shape that GetColumnMapping and GetGridColumns
		/// return.
		/// </summary>
		string[,] PolozkyProGridReport { get; set; }
		string PrefixForGuidForXML { get; set; }
		bool ProbihaNacitaniDat { get; }
		string SqlPanelText { get; set; }
		#endregion
		#region Udalosti
		event ProbihaNacitaniDatDelegate ProbihaNacitaniDatEvent;
		event CYVETO.WinControls.Interfaces.SynchronizeDelegate SynchronizeEvent;
		#endregion
		#region Metody
		void BeginUpdate();
		void BeginUpdate(bool odeberZdroj);
		/// <summary>
		/// The second overload takes a third array, guidsProPravo, alongside the two name arrays.
		/// </summary>
		void ColumnMapping(string[] dataSetNames, string[] publicNames);
		void ColumnMapping(string[] dataSetNames, string[] publicNames, string[] guidsProPravo);
		void DruhyRefreshKvuliSumamPodruhe();
		void EndUpdate();
		void FilterData();
		/// <summary>
		/// The overload with vzdyBezVlakna takes an explicit flag, and RefreshDataset follows the
		/// same pattern.
		/// </summary>
		void FilterData(bool vzdyBezVlakna);
		void FiltrujSe(string filter);
		string[,] GetColumnMapping();
		DataTable GetDataTable();
		string GetFilter();
		string[,] GetGridColumns();
		DataRow[] GetSelectedRowsSpojeneSGridem();
		string GetSort();
		string[] GetSummaryItem();
		void ReadOptionFromXML();
		void ReadOptionFromXML(string uid);
		void RefreshDataset();
		void RefreshDataset(bool vzdyBezVlakna);
		void RefreshRow(string uid);
		void Requery();
		/// <summary>
		/// Requery and RequeryVeVlakne each have a form that takes an int maxCount, and
		/// RequeryVeVlakneBezCount is a separate variant with no count.
		/// </summary>
		void Requery(int maxCount);
		void RequeryVeVlakne();
		void RequeryVeVlakne(int maxCount);
		void RequeryVeVlakneBezCount();
		void SaveOptionToXML();
		void SaveOptionToXML(string uid);
		/// <summary>
		/// Only the single-column, single-value form returns an int; the overloads taking row
		/// indexes or several values return nothing.
		/// </summary>
		int SelectRows(string sColumn, string sValue);
		void SelectRows(int[] radky);
		void SelectRows(string sColumn, string[] sValues);
		void SetAggregateColumns(string[] names, SummaryType[] functions);
		void SetAggregateColumns(string[] names, SummaryType[] functions, string[] inColumns, string[] texts);
		void SetColumnNumericFormat(string nazevSloupce, int pocetDesetin);
		/// <summary>
		/// Accepts either a DataTable or a DataView, with createColumns as a flag; the one-argument
		/// overload leaves the flag to the implementer.
		/// </summary>
		void SetDataTable(DataTable sourceTable, bool createColumns);
		void SetDataTable(DataView sourceView, bool createColumns);
		void SetDataTable(DataTable sourceTable);
		void SetEnableOnMenuItem(string UID, bool enable);
		void SetFilterColumnMapping(string nazevSloupecku, string nazevProFilter);
		void SetFilterColumnMapping(string[] nazevSloupecku, string[] nazevProFilter);
		/// <summary>
		/// The type for a column can be given as a Type, as an object, or as arrays of type names,
		/// optionally paired with a Type[] of real types.
		/// </summary>
		void SetFilterTypeMapping(string _nazevSloupecku, Type _typ);
		void SetFilterTypeMapping(string _nazevSloupecku, object _object);
		void SetFilterTypeMapping(string[] nazevSloupecku, string[] typ);
		void SetFilterTypeMapping(string[] nazevSloupecku, string[] typ, Type[] realTypy);
		void SetSQLColumnMapping(string nazevSloupecku, string nazevProSQL);
		void SetSQLColumnMapping(string[] nazevSloupecku, string[] nazevProSQL);
		void SetSortOrder(string[] columns, ColumnSortOrder[] order);
		void ShowSelectedRow();
		void SmazNastaveniZXml();
		void StopniTimerOdeberEvent();
		void UpravSloupce();
		void ZrusZebru();
		#endregion
	}
}
