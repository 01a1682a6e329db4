/*
 * Declares what a report filter form exposes: selection criteria, procedure parameters and layout
 * values such as the title, orientation and signatures. It also saves and restores filter values,
 * writing them out as a string and reading them back from a DataTable.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using CYVETO.Sestavy;

namespace CYVETO.WinControls.Prizpusobeni
{
	/// <summary>
	/// Formular s filtrem pro sestavu: z nej frmReports bere podminky, parametry procedury a vzhled sestavy.
	/// </summary>
	public interface IfrmReportsSeVsemaVlastnostma
	{
		#region Vlastnosti
		Hashtable AdditionalParms { get; set; }
		/// <summary>
		/// These are delegate-typed properties, not events, so assigning one replaces any handler
		/// set earlier instead of adding to it.
		/// </summary>
		EventHandler AfterPrint { get; set; }
		CancelEventHandler BeforePrint { get; set; }
		DataTable DataSourceProSestavu { get; set; }
		string FiltrKriteriaCzech { get; set; }
		Hashtable FormulaFields { get; set; }
		string JmenoRPTFajlu { get; set; }
		string JmenoSestavy { get; set; }
		CYVETO.CYVETOFramework.ReportUtility.ReportPaperOrientations PaperOrientation { get; set; }
		string[,] Polozky { get; set; }
		string ProceduraSestavy { get; set; }
		string Schvalil { get; set; }
		string Sestavil { get; set; }
		bool ShowItemCount { get; set; }
		bool SporivejTisk { get; set; }
		string Titulek { get; set; }
		string Vypracoval { get; set; }
		string Where { get; set; }
		#endregion

		#region Metody
		/// <summary>
		/// Both validation methods return bool, letting the caller stop before the filter values
		/// are used.
		/// </summary>
		bool CheckControl();
		bool CriteriaValidated();
		void GetSavedFilterValues(DataTable ulozeneHodnoty);
		void NactiSeZDefiniceSestavy(DefiniceSestavy definiceSestavy);
		void SaveFilter();
		void SetProcedureParams();
		/// <summary>
		/// Returns the filter values as a string, while GetSavedFilterValues reads them back from a
		/// DataTable.
		/// </summary>
		string SetSaveFilterValues();
		#endregion
	}
}
