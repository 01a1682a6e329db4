using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using CYVETO.WinControls.Ciselniky;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Interfaces;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.Sestavy;

namespace CYVETO.WinControls.Report
{
    /// <summary>
    /// Tovární funkce generátorů sestav.
    /// </summary>
    public class ShowReport
    {
        // pomocná struktura
        static string[] col;

        // pomocná struktura
        static DataRow dr;

        /// <summary>
        /// Statická třída nemůže být instanciovaná.
        /// </summary>
        private ShowReport() { }

        /// <summary>
        /// Generuje položky sestavy.
        /// </summary>
        /// <param name="agenda">O kterou agendu v GUI systému se jedná.</param>
        /// <param name="definiceSestavy">Atributy definující vzhled a funkční vlastnosti sestavy.</param>
        /// <param name="dataSourceTable">Tabulka obsahující položky pro sestavu.</param>
        public static void ReportGrid(PraAgenda agenda, DefiniceSestavy definiceSestavy, System.Data.DataTable dataSourceTable)
        {
            // DataTable.Add throws if the table already belongs to another DataSet, so callers
            // must pass a table that is not in one.
            System.Data.DataSet dataSource = new System.Data.DataSet();
            dataSource.Tables.Add(dataSourceTable);

            ReportGrid(agenda, definiceSestavy, dataSource);
        }

        /// <summary>
        /// Generuje položky sestavy.
        /// </summary>
        /// <param name="agenda">O kterou agendu v GUI systému se jedná.</param>
        /// <param name="definiceSestavy">Atributy definující vzhled a funkční vlastnosti sestavy.</param>
        /// <param name="dataSourceDataset">Dataset obsahující položky pro sestavu.</param>
        public static void ReportGrid(PraAgenda agenda, DefiniceSestavy definiceSestavy, System.Data.DataSet dataSourceDataset)
        {
            ReportGrid(agenda, definiceSestavy, dataSourceDataset, null);
        }

        /// <summary>
        /// Generuje položky sestavy.
        /// </summary>
        /// <param name="agenda">O kterou agendu v GUI systému se jedná.</param>
        /// <param name="definiceSestavy">Atributy definující vzhled a funkční vlastnosti sestavy.</param>
        /// <param name="dataSourceDataset">Dataset obsahující položky pro sestavu.</param>
        /// <param name="predTiskem">Událost probíhající před tiskem sestavy.</param>
        public static void ReportGrid(PraAgenda agenda, DefiniceSestavy definiceSestavy, System.Data.DataSet dataSourceDataset, CancelEventHandler predTiskem)
        {
            try
            {
                // Empty reports are never shown; an empty result raises EmptyReport, which is
                // caught below as an information message.
                definiceSestavy.ShowEmptyReport = false;

                // On the web interface no form is built; the definition and data go to the
                // agenda's web front end instead.
                if (!WinControls.Prizpusobeni.HlavniTrida.Instance.BezimSWebovymRozhranim)
                {
                    frmReports ReportForm = new frmReports(agenda);

                    // PrepareTabsAndForms may replace the definition passed by ref, so the checks
                    // below read the updated one.
                    ReportForm.PrepareTabsAndForms(ref definiceSestavy, dataSourceDataset, null, predTiskem);

                    // With no sort or filter tab there is nothing for the user to choose first, so
                    // the report tab is started at once.
                    if (!definiceSestavy.HaveSort && !definiceSestavy.HaveFilter)
                        ReportForm.AvReportTab_SelectedIndexChanged(null, null);

                    // A form opens only for viewer output; other outputs are assumed to have been
                    // handled in the preparation step.
                    if (definiceSestavy.ReportOutput.Equals(CYVETOFramework.ReportUtility.ReportOutputs.ro_Viewer))
                        ReportForm.ShowAsForm(agenda);
                }
                else //Není-li nejedná-li se o windows 
                    parametryProWebAkci(agenda, definiceSestavy, dataSourceDataset);
            }
            catch (EmptyReport emptyReport)
            {
                // An empty report is told to the user as information, not logged as an error.
                AvMessageBox.Show(emptyReport.Message, "Tisk", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Any other failure is reported through the common user error handler and is not
                // rethrown.
                CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName, agenda);
            }
        }

        /// <summary>
        /// Generuje položky sestavy z dat seznamu s cudly s obecnou šablonou a se všemi možnostmi.
        /// </summary>
        /// <param name="avSeznamSCudly">Seznam s cudly, ze kterého se vytváří sestava.</param>
        /// <param name="agenda">O kterou agendu v GUI systému se jedná.</param>
        /// <param name="sReportFileName">Název souboru se šablonou sestavy.</param>
        public static void ReportGrid(ISeznamSCudlySeVsemaVlastnostma avSeznamSCudly, PraAgenda agenda, string sReportFileName)
        {
            // The table is copied because adding it to a new DataSet would fail if the original
            // still belongs to the list's DataSet.
            ReportGrid(avSeznamSCudly, agenda, sReportFileName, true, false, true, true,
                ((ISeznamProMenu)avSeznamSCudly).GetDataTable().Copy(), true, null, null, null, null);
        }

        /// <summary>
        /// Generuje položky sestavy ze seznamu položek,při stisknutí aktivních prvků obsažených v gridu.
        /// </summary>
        /// <param name="agenda">O kterou agendu v GUI systému se jedná.</param>
        /// <param name="avSeznamSCudly">Seznam s cudly, ze kterého se vytváří sestava.</param>
        /// <param name="sReportFileName">Název souboru se šablonou sestavy.</param>
        /// <param name="bGeneralTemplate">Nastaví použití šablony sestavy.</param>
        /// <param name="bZobrazitVsechnySloupce">Zobrazit všechny sloupce nebo pouze viditelné.</param>
        /// <param name="bOrientationPortrail">Orientovat oblast pro generaci boxů naležato místo zvýšeno.</param>
        /// <param name="bZobrazitMoznosti">zda zobrazit nebo nezoborazit filtři a řazení.</param>
        /// <param name="dt"> Data pro report.</param>
        /// <param name="bgrid">Grid</param>
        /// <param name="ceskyVyraz">Filtr vybraných záznamů</param>
        /// <param name="jmenoSestavy">název/číslo sestavy k tisku</param>
        /// <param name="titulek">Titulek sestavy</param>
        /// <param name="titulekPopis">Podtitulek sestavy</param>
        public static void ReportGrid(ISeznamSCudlySeVsemaVlastnostma avSeznamSCudly,
            PraAgenda agenda, string sReportFileName, bool bGeneralTemplate, bool bZobrazitVsechnySloupce,
            bool bOrientationPortrail, bool bZobrazitMoznosti, System.Data.DataTable dt, bool bgrid,
            string ceskyVyraz, string jmenoSestavy, string titulek, string titulekPopis)
        {
            ReportGrid(avSeznamSCudly, agenda, sReportFileName, bGeneralTemplate, bZobrazitVsechnySloupce,
                bOrientationPortrail, bZobrazitMoznosti, dt, bgrid, ceskyVyraz, jmenoSestavy, titulek, titulekPopis, null);
        }

        /// <summary>
        /// Generuje položky sestavy ze seznamu položek,při stisknutí aktivních prvků obsažených v gridu.
        /// </summary>
        /// <param name="agenda">O kterou agendu v GUI systému se jedná.</param>
        /// <param name="avSeznamSCudly">Seznam s cudly, ze kterého se vytváří sestava.</param>
        /// <param name="sReportFileName">Název souboru se šablonou sestavy.</param>
        /// <param name="bGeneralTemplate">Nastaví použití šablony sestavy.</param>
        /// <param name="bZobrazitVsechnySloupce">Zobrazit všechny sloupce nebo pouze viditelné.</param>
        /// <param name="bOrientationPortrail">Orientovat oblast pro generaci boxů naležato místo zvýšeno.</param>
        /// <param name="bZobrazitMoznosti">zda zobrazit nebo nezoborazit filtři a řazení.</param>
        /// <param name="dt"> Data pro report.</param>
        /// <param name="bgrid">Grid</param>
        /// <param name="ceskyVyraz">Filtr vybraných záznamů</param>
        /// <param name="jmenoSestavy">název/číslo sestavy k tisku</param>
        /// <param name="titulek">Titulek sestavy</param>
        /// <param name="titulekPopis">Podtitulek sestavy</param>
        /// <param name="poTisku">Událost vznikající po tisku na sestavě.</param>
        public static void ReportGrid(ISeznamSCudlySeVsemaVlastnostma avSeznamSCudly,
            PraAgenda agenda, string sReportFileName, bool bGeneralTemplate, bool bZobrazitVsechnySloupce,
            bool bOrientationPortrail, bool bZobrazitMoznosti, System.Data.DataTable dt, bool bgrid,
            string ceskyVyraz, string jmenoSestavy, string titulek, string titulekPopis, EventHandler poTisku)
        {
            ReportGrid(avSeznamSCudly, agenda, sReportFileName, bGeneralTemplate, bZobrazitVsechnySloupce,
                bOrientationPortrail, bZobrazitMoznosti, dt, bgrid, ceskyVyraz, jmenoSestavy, titulek, titulekPopis,
                poTisku, null);
        }

        /// <summary>
        /// GENERUJE POLOŽKY SESTAVY ZE SEZNAMU POLOŽEK,PŘI STISKNUTÍ AKTIVNÍCH PRVKŮ OBSAŽENÝCH V GRIDU.
        /// </summary>
        /// <param name="agenda">O kterou agendu v GUI systému se jedná.</param>
        /// <param name="avSeznamSCudly">Seznam s cudly, ze kterého se vytváří sestava.</param>
        /// <param name="sReportFileName">Název souboru se šablonou sestavy.</param>
        /// <param name="bGeneralTemplate">Nastaví použití šablony sestavy.</param>
        /// <param name="bZobrazitVsechnySloupce">Zobrazit všechny sloupce nebo pouze viditelné.</param>
        /// <param name="bOrientationPortrail">Orientovat oblast pro generaci boxů naležato místo zvýšeno.</param>
        /// <param name="bZobrazitMoznosti">zda zobrazit nebo nezoborazit filtři a řazení.</param>
        /// <param name="dt"> Data pro report.</param>
        /// <param name="bgrid">Grid</param>
        /// <param name="ceskyVyraz">Filtr vybraných záznamů</param>
        /// <param name="jmenoSestavy">Jméno/číslo sestavy k tisku.</param>
        /// <param name="titulek">Titulek sestavy.</param>
        /// <param name="titulekPopis">Podtitulek sestavy</param>
        /// <param name="poTisku">Událost vznikající po tisku na sestavě.</param>
        /// <param name="summaryFields">Souhrnné položky souhrnu sestavy.</param>
        public static void ReportGrid(ISeznamSCudlySeVsemaVlastnostma avSeznamSCudly,
            PraAgenda agenda, string sReportFileName, bool bGeneralTemplate, bool bZobrazitVsechnySloupce,
            bool bOrientationPortrail, bool bZobrazitMoznosti, System.Data.DataTable dt, bool bgrid,
            string ceskyVyraz, string jmenoSestavy, string titulek, string titulekPopis, EventHandler poTisku,
            string[] summaryFields)
        {
            // The table must not already belong to a DataSet, or this Add throws; the short
            // overload above passes a copy for this reason.
            System.Data.DataSet dataSource = new System.Data.DataSet();

            dataSource.Tables.Add(dt);

            ReportGrid(avSeznamSCudly, agenda, sReportFileName, bGeneralTemplate, bZobrazitVsechnySloupce,
                bOrientationPortrail, bZobrazitMoznosti, dataSource, bgrid, ceskyVyraz, jmenoSestavy, titulek,
                titulekPopis, poTisku, summaryFields);
        }

        /// <summary>
        /// Generuje položky sestavy ze seznamu položek,při stisknutí aktivních prvků obsažených v gridu.
        /// </summary>
        /// <param name="agenda">O kterou agendu v GUI systému se jedná.</param>
        /// <param name="avSeznamSCudly">Seznam s cudly, ze kterého se vytváří sestava.</param>
        /// <param name="sReportFileName">Název souboru se šablonou sestavy.</param>
        /// <param name="bGeneralTemplate">Nastaví použití šablony sestavy.</param>
        /// <param name="bZobrazitVsechnySloupce">Zobrazit všechny sloupce nebo pouze viditelné.</param>
        /// <param name="bOrientationPortrail">Orientovat oblast pro generaci boxů naležato místo zvýšeno.</param>
        /// <param name="bZobrazitMoznosti">zda zobrazit nebo nezoborazit filtři a řazení.</param>
        /// <param name="dataSource"> Data pro report.</param>
        /// <param name="bgrid">Grid</param>
        /// <param name="ceskyVyraz">Filtr vybraných záznamů</param>
        /// <param name="jmenoSestavy">název/číslo sestavy k tisku. Input.</param>
        /// <param name="titulek">Titulek sestavy</param>
        /// <param name="titulekPopis">Podtitulek sestavy</param>
        public static void ReportGrid(ISeznamSCudlySeVsemaVlastnostma avSeznamSCudly,
            PraAgenda agenda, string sReportFileName, bool bGeneralTemplate, bool bZobrazitVsechnySloupce,
            bool bOrientationPortrail, bool bZobrazitMoznosti, DataSet dataSource, bool bgrid,
            string ceskyVyraz, string jmenoSestavy, string titulek, string titulekPopis)
        {
            ReportGrid(avSeznamSCudly, agenda, sReportFileName, bGeneralTemplate, bZobrazitVsechnySloupce,
                       bOrientationPortrail, bZobrazitMoznosti, dataSource, bgrid, ceskyVyraz, jmenoSestavy, titulek,
                       titulekPopis, null);
        }

        /// <summary>
        /// Generuje položky sestavy ze seznamu položek,při stisknutí aktivních prvků obsažených v gridu.
        /// </summary>
        /// <param name="agenda">O kterou agendu v GUI systému se jedná.</param>
        /// <param name="avSeznamSCudly">Seznam s cudly, ze kterého se vytváří sestava.</param>
        /// <param name="sReportFileName">Název souboru se šablonou sestavy.</param>
        /// <param name="bGeneralTemplate">Nastaví použití šablony sestavy.</param>
        /// <param name="bZobrazitVsechnySloupce">Zobrazit všechny sloupce nebo pouze viditelné.</param>
        /// <param name="bOrientationPortrail">Orientovat oblast pro generaci boxů naležato místo zvýšeno.</param>
        /// <param name="bZobrazitMoznosti">zda zobrazit nebo nezoborazit filtři a řazení.</param>
        /// <param name="dataSource"> Data pro report.</param>
        /// <param name="bgrid">Grid</param>
        /// <param name="ceskyVyraz">Filtr vybraných záznamů</param>
        /// <param name="jmenoSestavy">název/číslo sestavy k tisku. Input.</param>
        /// <param name="titulek">Titulek sestavy</param>
        /// <param name="titulekPopis">Podtitulek sestavy</param>
        /// <param name="poTisku">Událost vznikající po tisku na sestavě.</param>
        public static void ReportGrid(ISeznamSCudlySeVsemaVlastnostma avSeznamSCudly,
            PraAgenda agenda, string sReportFileName, bool bGeneralTemplate, bool bZobrazitVsechnySloupce,
            bool bOrientationPortrail, bool bZobrazitMoznosti, DataSet dataSource,
            bool bgrid, string ceskyVyraz, string jmenoSestavy, string titulek, string titulekPopis,
            EventHandler poTisku)
        {
            ReportGrid(avSeznamSCudly, agenda, sReportFileName, bGeneralTemplate, bZobrazitVsechnySloupce, bOrientationPortrail,
                bZobrazitMoznosti, dataSource, bgrid, ceskyVyraz, jmenoSestavy, titulek, titulekPopis, poTisku, null);
        }

        /// <summary>
        /// Generuje položky sestavy ze seznamu položek,při stisknutí aktivních prvků obsažených v gridu.
        /// </summary>
        /// <param name="agenda">O kterou agendu v GUI systému se jedná.</param>
        /// <param name="avSeznamSCudly">Seznam s cudly, ze kterého se vytváří sestava.</param>
        /// <param name="sReportFileName">Název souboru se šablonou sestavy.</param>
        /// <param name="bGeneralTemplate">Nastaví použití šablony sestavy.</param>
        /// <param name="bZobrazitVsechnySloupce">Zobrazit všechny sloupce nebo pouze viditelné.</param>
        /// <param name="bOrientationPortrail">Orientovat oblast pro generaci boxů naležato místo zvýšeno.</param>
        /// <param name="bZobrazitMoznosti">zda zobrazit nebo nezoborazit filtři a řazení.</param>
        /// <param name="dataSource"> Data pro report.</param>
        /// <param name="bgrid">Grid</param>
        /// <param name="ceskyVyraz">Filtr vybraných záznamů</param>
        /// <param name="jmenoSestavy">název/číslo sestavy k tisku. Input.</param>
        /// <param name="titulek">Titulek sestavy</param>
        /// <param name="titulekPopis">Podtitulek sestavy</param>
        /// <param name="poTisku">Událost vznikající po tisku na sestavě.</param>
        /// <param name="summaryFields">Souhrnné položky souhrnu sestavy.</param>
        public static void ReportGrid(ISeznamSCudlySeVsemaVlastnostma avSeznamSCudly,
            PraAgenda agenda, string sReportFileName, bool bGeneralTemplate, bool bZobrazitVsechnySloupce,
            bool bOrientationPortrail, bool bZobrazitMoznosti, DataSet dataSource,
            bool bgrid, string ceskyVyraz, string jmenoSestavy, string titulek, string titulekPopis,
            EventHandler poTisku, string[] summaryFields)
        {
            try
            {
                Hashtable FormulaFields = new Hashtable();
                DefiniceSestavy definSest = new DefiniceSestavy(Session.Current.ID, Session.Current.CUzivatel_id, Environment.MachineName);

                definSest.GeneralTemplate = bGeneralTemplate;
                definSest.PathRpt = sReportFileName;
                if (!bOrientationPortrail) definSest.ReportPaperOrientation = CYVETOFramework.ReportUtility.ReportPaperOrientations.ReportPaperOrientations_Landscape;
                definSest.ObecnaSestava = false;
                definSest.CisloSestavy = jmenoSestavy;

                // A blank or whitespace-only filter text is treated as no filter, so the formula
                // always has a value.
                if ((ceskyVyraz != null) && ceskyVyraz.Trim().Length > 0)
                {
                    Utility.AddFormulaField(ref FormulaFields, "filter_k", "Filtr sestavy: " + ceskyVyraz.Trim());
                }
                else  Utility.AddFormulaField(ref FormulaFields, "filter_k", "Filtr sestavy: žádný");

                //přebírání formuly
                if (avSeznamSCudly != null && avSeznamSCudly.PolozkyProGridReport != null)
                {
                    // Row 0 of PolozkyProGridReport holds the formula names and row 1 their
                    // values; the number of columns gives the number of formulas.
                    for (int i = 0; i < avSeznamSCudly.PolozkyProGridReport.GetLength(1); i++)
                    {
                        Utility.AddFormulaField(ref FormulaFields, avSeznamSCudly.PolozkyProGridReport[0, i].ToString(),
                            avSeznamSCudly.PolozkyProGridReport[1, i].ToString());
                    }
                }
                    
                    definSest.FormulaFields = FormulaFields;
                    definSest.Titulek = titulek;

                // The agenda label is used only when no title was given; an empty string still
                // counts as a given title.
                if (titulek == null && agenda != null) definSest.Titulek = agenda.Label;
                definSest.TitulekPopis = titulekPopis;

                definSest.HaveFilter = false;
                definSest.HaveSort = false;
                definSest.HaveReport = true;
                // Filter and sort tabs are turned off, so after preparation the report tab is
                // always started straight away on Windows.
                definSest.ShowEmptyReport = false;
                if (bgrid)
                {

                    // GeneralReport is read, changed and written back in line 748; if it is a
                    // struct, changes made without that write would be lost.
                    GeneralReport generalReport = definSest.GeneralReport;

                    if (avSeznamSCudly != null)
                    {
						generalReport.GridDataSetting = avSeznamSCudly.GetGridColumns();
						generalReport.GridDataFilter = avSeznamSCudly.GetFilter();
						generalReport.GridDataSort = avSeznamSCudly.GetSort();
						generalReport.AgendaDataFilter = avSeznamSCudly.SqlPanelText;

                        // Explicitly given summary fields take priority over those from the list.
                        if (summaryFields == null) summaryFields = avSeznamSCudly.GetSummaryItem();

                        generalReport.SummaryFields = summaryFields;
                    }

                    // This setting applies even without a list, so a report with no grid source
                    // still respects it.
                    generalReport.GridShowAllColumns = bZobrazitVsechnySloupce;
                    definSest.GeneralReport = generalReport;
                }

                if (!WinControls.Prizpusobeni.HlavniTrida.Instance.BezimSWebovymRozhranim)
                {
                    frmReports ReportForm = new frmReports(agenda);

                    ReportForm.PrepareTabsAndForms(ref definSest, dataSource, poTisku);

                   if (!definSest.HaveSort && !definSest.HaveFilter)
                        ReportForm.AvReportTab_SelectedIndexChanged(null, null);

                    if (definSest.ReportOutput.Equals(CYVETOFramework.ReportUtility.ReportOutputs.ro_Viewer))
                        ReportForm.ShowAsForm(agenda);
                }
                else //Není-li nejedná-li se o windows
                    parametryProWebAkci(agenda, definSest, dataSource);
            }
            catch (EmptyReport emptyReport)
            {
                AvMessageBox.Show(emptyReport.Message, "Tisk", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName, agenda);
            }
        }

        /// <summary>
        /// Tiskne kompletní přehled změn nad objektem zadaným jménem tabulky a ID záznamu.
        /// </summary>
        /// <param name="Agenda">O kterou agendu v GUI systému se jedná.</param>
        /// <param name="ProcName">Jméno získávací procedury.</param>
        /// <param name="UID">Unikátní identifikační číslo.</param>
        public static void TiskHistorie(PraAgenda Agenda, string ProcName, string UID)
        {
            TiskHistorie(Agenda, ProcName, null, null, UID);
        }

        #region TiskHistorie

        /// <summary>
        /// Tiskne přehled změn nad zadaným polem objektu.
        /// </summary>
        /// <param name="Agenda">O kterou agendu v GUI systému se jedná.</param>
        /// <param name="ProcName">Jméno získávací procedury.</param>
        /// <param name="historicObjectTable">Název historické tabulky</param>
        /// <param name="popisObjektu">Tabulka položek objektu</param>
        /// <param name="UID">Unikátní identifikační číslo.</param>
        public static void TiskHistorie(PraAgenda Agenda, string ProcName, string historicObjectTable, string popisObjektu, string UID)
        {
            AvSeznamSCudly avSeznamSCudly = new AvSeznamSCudly();
            Hashtable ht = new Hashtable();
            // Without a history table name the procedure gets an empty parameter table and returns
            // the full change overview.
            if (historicObjectTable != null)
            {
                ht.Add("object", historicObjectTable);
                ht.Add("popisek", popisObjektu);
				ht.Add("tisk", 1);
            }

            // The UID is passed as the record key along with the procedure name; the where
            // argument stays null here.
            System.Data.DataTable dt = cBaseDataCommunication.VratTabulkuZSQL(UID, ProcName, Session.Current.ID, null, ht);

            // Prints in portrait through the fixed history template, with all columns, no options
            // and no grid settings.
            ReportGrid(avSeznamSCudly, Agenda, "GeneralHist.rpt", false, true,
				true, false, dt, false, null, null, null, null);

            // The list only serves as the report source and is disposed once the report call
            // returns.
            avSeznamSCudly.Dispose();
            avSeznamSCudly = null;
        }


        /// <summary>
        /// Přehled změn nad vybraným polem.
        /// </summary>
        /// <param name="Agenda">O kterou agendu v GUI systému se jedná.</param>
        /// <param name="ProcName">Jméno získávací procedury.</param>
        /// <param name="historicObjectTable">Název historické tabulky</param>
        /// <param name="popisObjektu">Tabulka položek objektu</param>
        /// <param name="UID">Unikátní identifikační číslo.</param>
        /// <param name="nazevObjektu"></param>
        public static void TiskHistorie(PraAgenda Agenda, string ProcName, string historicObjectTable, string popisObjektu, string UID, string nazevObjektu)
        {
            TiskHistorie(Agenda, ProcName, historicObjectTable, popisObjektu, UID, nazevObjektu, null);
        }

        /// <summary>
        /// Přehled změn nad vybraným polem.
        /// </summary>
        /// <param name="Agenda">O kterou agendu v GUI systému se jedná.</param>
        /// <param name="ProcName">Jméno získávací procedury.</param>
        /// <param name="historicObjectTable">Název historické tabulky</param>
        /// <param name="popisObjektu">Tabulka položek objektu</param>
        /// <param name="UID">Unikátní identifikační číslo.</param>
        /// <param name="nazevObjektu"></param>
        /// <param name="where"></param>
        public static void TiskHistorie(PraAgenda Agenda, string ProcName, string historicObjectTable, string popisObjektu, string UID, string nazevObjektu, string where)
        {
            AvSeznamSCudly avSeznamSCudly = new AvSeznamSCudly();
            Hashtable ht = new Hashtable();
            if (historicObjectTable != null)
            {
                ht.Add("object", historicObjectTable);
                ht.Add("popisek", popisObjektu);
                ht.Add("nazev", nazevObjektu);
                // tisk is 1 without a where condition and 2 with one, so the procedure can tell
                // the two modes apart.
                ht.Add("tisk", string.IsNullOrEmpty(where) ? 1 : 2);
            }

            DataTable dt = cBaseDataCommunication.VratTabulkuZSQL(UID, ProcName, Session.Current.ID, where, ht);

            ReportGrid(avSeznamSCudly, Agenda, "GeneralHist.rpt", false, true,
                true, false, dt, false, null, null, null, null);

            avSeznamSCudly.Dispose();
            avSeznamSCudly = null;
        }
        #endregion

        /// <summary>
        /// Walks the tree depth-first and adds one row per node, so each parent comes right before
        /// its children.
        /// </summary>
        private static void PrepareDataTree(System.Windows.Forms.TreeNodeCollection nodes, System.Data.DataTable dataTableTree)
        {
            foreach (System.Windows.Forms.TreeNode node in nodes)
            {
                // FullPath uses the TreeView path separator; splitting on a backslash assumes the
                // default separator and node texts with no backslash in them.
                col = node.FullPath.Split('\\');
                dr = dataTableTree.NewRow();
                for (int i = 0; i < col.Length; i++)
                {
                    // Column i holds the node text at depth i; for example, a node with path
                    // Root\A\B fills Node0 to Node2 and leaves the rest null.
                    dr[i] = col[i];
                }
                dataTableTree.Rows.Add(dr);
                if (node.Nodes.Count > 0)
                {
                    // Recursion uses the shared static col and dr fields, which are written again
                    // before each use, so no value carries over between calls.
                    PrepareDataTree(node.Nodes, dataTableTree);
                }
            }
        }

        /// <summary>
        /// Tiskne TreeView.
        /// </summary>
        /// <param name="tree">Tree view</param>
        /// <param name="agenda">O kterou agendu v GUI systému se jedná.</param>
        public static void TiskTree(TreeView tree, PraAgenda agenda)
        {
          TiskTree(tree, agenda, null);
        }

        /// <summary>
        /// Tiskne TreeView.
        /// </summary>
        /// <param name="tree">Tree view</param>
        /// <param name="agenda">O kterou agendu v GUI systému se jedná.</param>
        /// <param name="jmenoSestavy">Název sestavy pro ident. v logu</param>
        public static void TiskTree(TreeView tree, PraAgenda agenda, string jmenoSestavy)
        {
            DataSet ds = new DataSet();
            DataTable dt = new DataTable("Tree");
            // Ten columns limit the depth to ten levels; a deeper node makes dr[i] throw for a
            // missing column.
            for (int i = 0; i < 10; i++)
            {
                dt.Columns.Add("Node" + i.ToString(), typeof(string));
            }

            PrepareDataTree(tree.Nodes, dt);
            ds.Tables.Add(dt);

            DefiniceSestavy ds2 = new DefiniceSestavy(Session.Current.ID, Session.Current.CUzivatel_id, Environment.MachineName);

            ds2.PathRpt = "Tree.rpt";

            ds2.CisloSestavy = jmenoSestavy;
            ds2.GeneralTemplate = false;
            if (agenda != null && agenda.NadpisNadAgendou != null) ds2.Titulek = agenda.NadpisNadAgendou;

            GeneralReport generalReport = ds2.GeneralReport;
            // Frames and grid lines are turned off, and the structure is read back after the
            // change so it can be written back in line 922.
            generalReport.ShowReportFrames = false;
            generalReport.ShowReportGrid = false;

            ds2.GeneralReport = generalReport;

            ds2.HaveFilter = false;
            ds2.HaveSort = false;
            ds2.HaveReport = true;
            // Tree printing always uses portrait, whatever the definition had before.
            ds2.ReportPaperOrientation = CYVETOFramework.ReportUtility.ReportPaperOrientations.ReportPaperOrientations_Portrait;

            ReportGrid(agenda, ds2, ds);
        }

        /// <summary>
        /// Postará se o vložení datasetu do webové nadstavby
        /// </summary>
        /// <param name="agenda">Agenda, do jejíchž parametrů se hrnou informace</param>
        /// <param name="definiceSestavy">DS, se kterým se parametricky něco udělá</param>
        /// <param name="dsSource">Zdrojový dataset pro tvorbu sestavy</param>
        private static void parametryProWebAkci(PraAgenda agenda, DefiniceSestavy definiceSestavy, DataSet dsSource)
        {
            // The web control expects the definition first and the dataset second in this array.
            object[] pro = new object[] {definiceSestavy, dsSource};
            // Assumes the agenda is not null, since the web path reads its front end directly.
            agenda.WebovaNadstavba.ParametryProAkci = pro;
            agenda.WebovaNadstavba.WusrControlProAkci = "Sestavy/wusrObecnaSestava.ascx";
        }
    } // class
} // namespace
