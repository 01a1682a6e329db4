/*
 * Lets code that sees only the IShowReport interface print lists and histories in the Windows
 * Forms client. Arguments arrive as object and are cast to the concrete WinControls types before
 * ShowReport is called.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Prizpusobeni;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.WinControls.Report;

namespace CYVETO.WinControls.Custom.Grids
{
	/// <summary>
	/// Windows Forms implementation of IShowReport that forwards every call to ShowReport.
	/// </summary>
	public class WinReportGrid : IShowReport
	{
		#region IShowReport Members

		public void ReportGrid(object avSeznamSCudly, object agenda, string sReportFileName, bool bGeneralTemplate, bool bZobrazitVsechnySloupce, bool bOrientationPortrail, bool bZobrazitMoznosti, DataSet dataSource, bool bgrid, string ceskyVyraz, string jmenoSestavy, string titulek, string titulekPopis, EventHandler poTisku, string[] summaryFields)
		{
			// Both casts are direct, so a list that is not an ISeznamSCudlySeVsemaVlastnostma or
			// an agenda that is not a PraAgenda throws InvalidCastException here, while null
			// passes through as null.
			ShowReport.ReportGrid((ISeznamSCudlySeVsemaVlastnostma)avSeznamSCudly, (PraAgenda)agenda, sReportFileName, bGeneralTemplate, bZobrazitVsechnySloupce, bOrientationPortrail, bZobrazitMoznosti, dataSource, bgrid, ceskyVyraz, jmenoSestavy, titulek, titulekPopis, poTisku, summaryFields);
		}

		public void TiskHistorie(object Agenda, string ProcName, string historicObjectTable, string popisObjektu, string UID, string nazevObjektu)
		{
			ShowReport.TiskHistorie((PraAgenda)Agenda, ProcName, historicObjectTable, popisObjektu, UID, nazevObjektu);
		}

		#endregion
	}
}
