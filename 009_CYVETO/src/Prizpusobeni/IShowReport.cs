/*
 * Report contract: ReportGrid takes a DataSet with layout flags and titles, and TiskHistorie takes
 * a procedure name, a history table and an object UID.
 */
using System;
using System.Data;

namespace CYVETO.Prizpusobeni
{
	/// <summary>
	/// Summary description for IShowReport.
	/// </summary>
	public interface IShowReport
	{
        /// <summary>
        /// Most options are positional bools, so callers must keep the argument order exact.
        /// </summary>
        void ReportGrid(
            object avSeznamSCudly, 
            object agenda, 
            string sReportFileName, 
            bool bGeneralTemplate , 
            bool bZobrazitVsechnySloupce , 
            bool bOrientationPortrail , 
            bool bZobrazitMoznosti , 
            DataSet dataSource , 
            bool bgrid , 
            string ceskyVyraz , 
            string jmenoSestavy , 
            string titulek , 
            string titulekPopis, 
            EventHandler poTisku,
            string[] summaryFields);

		void TiskHistorie(
			object Agenda, 
			string ProcName , 
			string historicObjectTable , 
			string popisObjektu , 
			string UID ,
			string nazevObjektu);
	}
}
