/*
 * Prepares Crystal Reports documents from a report definition. It loads the .rpt template from one
 * of three places and gets a DataSet, either passed in or fetched from the data store. It then
 * matches and renames the DataSet's tables to the template's tables, checks column presence and
 * types, fills formula fields, and either returns the loaded ReportDocument or exports it to a
 * stream. ReturnReportFromDefiniceSestavy runs these steps in order: LoadReportDefinition,
 * LoadReportData, SetFormulaFields, then conversion. LoadReportDefinition leaves the paper size
 * and filter flag in instance fields read through properties, and LoadReportData keeps the DataSet
 * only for client-side processing.
 */
using System;
using System.Collections;
using System.Data;
using System.Threading;
using System.IO;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CYVETO.CYVETOFramework;
using CYVETO.Prizpusobeni;

namespace CYVETO.Sestavy {
    /// <summary>
    /// CYVETO.Sestavy.cPrepareReportObject
    /// </summary>
    public class cPrepareReportObject {
        /// <summary>
        /// Holds the report's DataSet only when the definition is processed client-side;
        /// LoadReportData sets it to null otherwise.
        /// </summary>
        private DataSet reportDataSource;
        /// <summary>
        /// True when the template has a "filter" or "filter_k" formula field that at least one
        /// visible field object shows; set by LoadReportDefinition.
        /// </summary>
        private bool isFilterOnReport;
        /// <summary>
        /// Bracketed paper label such as "(A4)" written by LoadReportDefinition; the unbracketed
        /// "A4" only survives if no template has been loaded yet.
        /// </summary>
        private string paperSize = "A4";

        public cPrepareReportObject() {
        }

        ~cPrepareReportObject() {
        }

        public object ReturnReportFromDefiniceSestavy(DefiniceSestavy definiceSestavy) {
            // A null data source makes LoadReportData fetch the data from the data store.
            return this.ReturnReportFromDefiniceSestavy(definiceSestavy, null);
        }

        public object ReturnReportFromDefiniceSestavy(DefiniceSestavy definiceSestavy, DataSet dataSource) {
            CYVETO.Sys.AvTrace.WriteToTrace("Begin ReturnReportFromDefiniceSestavy", this, definiceSestavy.SessionId.ToString());
            object returnObject = null;
            // The same document instance is passed by ref through loading, data binding and
            // formula filling, and is either returned or exported at the end.
            ReportDocument reportDefinition = new ReportDocument();

            // Loading is retried while it throws OutOfLicenseException, with a 300 ms pause each
            // time; any other exception is rethrown at once.
            bool pokracujVeSmycce = false;
            int pocetPokusu = 0;
            while (pokracujVeSmycce == false) {
                try {
                    pocetPokusu++;

                    // After 30 license failures (30 pauses, about 9 seconds), the loop stops
                    // without rethrowing and processing continues.
                    if (pocetPokusu > 30) {
                        break;
                    }

                    this.LoadReportDefinition(ref reportDefinition, definiceSestavy);

                    pokracujVeSmycce = true;
                } catch (Exception exv) {
                    if (exv is OutOfLicenseException) {
                        //pockej
                        Thread.Sleep(300);

                    } else {
                        throw;
                    }
                }
            }
            // If data binding or formula filling fails, the document is closed before the
            // exception is passed on, so the loaded template is not left open.
            try {
                this.LoadReportData(ref reportDefinition, definiceSestavy, dataSource);
                this.SetFormulaFields(ref reportDefinition, definiceSestavy);
            } catch {
                if (reportDefinition != null) {
                    reportDefinition.Close();
                }
                throw;
            }
            #region Zkus otevřít "kontingent" pro outlook web reporty ---------------
            // Only server-side processing sends this extra request.
            if (definiceSestavy.SideProcessing.Equals( ReportUtility.SideProcessings.ServerActivated)) {
                try {
                    // Pokud hlášení běží na kteřémkoli modulu Outlook Web nebo Web serveru
                    // požádám CYVETO.Zakladatel.exe o otevření cModul, aby se zvýšil kontingent outlook Web hlášení

                    String condition = "1=2";
                    // The condition "1=2" matches no rows, so only the request itself matters; any
                    // failure is swallowed so the report still gets produced.
                    cBaseDataCommunication.VratDataSetZSQL("cModul", definiceSestavy.SessionId, condition, null);
                } catch {
                }
            }
            #endregion

            CYVETO.Sys.AvTrace.WriteToTrace("Begin PrevodSestavyDoCilovehoFormatu", this, definiceSestavy.SessionId.ToString());

            //pokud není "Server", jsou data přímo v datasetu
            if (definiceSestavy.SideProcessing.Equals( ReportUtility.SideProcessings.ClientActivated) && ReportUtility.IsCrystalReports() && definiceSestavy.ReportFormat.Equals(ReportUtility.ReportFormats.Rpt)) {
                pokracujVeSmycce = false;
                pocetPokusu = 0;
                while (pokracujVeSmycce == false) {
                    try {
                        pocetPokusu++;

                        if (pocetPokusu > 30) {
                            break;
                        }

                        // Ownership of the open document moves to the caller, who receives it as
                        // the return value; clearing the local reference keeps it from being used
                        // further here.
                        returnObject = reportDefinition;
                        reportDefinition = null;

                        pokracujVeSmycce = true;
                    } catch (Exception exv) {
                        if (exv is OutOfLicenseException) {
                            //pockej
                            Thread.Sleep(300);

                        } else {
                            throw exv;
                        }
                    }
                }
            } else {

                // Formats not listed in the switch keep the default-constructed enum value.
                ExportFormatType exportFormat = new ExportFormatType();
                switch (definiceSestavy.ReportFormat) {
                    case ReportUtility.ReportFormats.Rpt:
                        exportFormat = CrystalDecisions.Shared.ExportFormatType.CrystalReport;
                        break;
                    case ReportUtility.ReportFormats.Pdf:
                        exportFormat = CrystalDecisions.Shared.ExportFormatType.PortableDocFormat;
                        break;
                    case ReportUtility.ReportFormats.Doc:
                        exportFormat = CrystalDecisions.Shared.ExportFormatType.RichText;
                        break;
                    case ReportUtility.ReportFormats.Html:
                        exportFormat = CrystalDecisions.Shared.ExportFormatType.HTML40;
                        break;
                }
                //do promenne se da uloit prevedeny output crystalu
                pokracujVeSmycce = false;
                pocetPokusu = 0;
                while (pokracujVeSmycce == false) {
                    try {
                        pocetPokusu++;

                        if (pocetPokusu > 30) {
                            break;
                        }

                        // The export result is a stream, so the document is closed right after a
                        // successful export; on an OutOfLicenseException the export is tried again
                        // on the same open document.
                        returnObject = reportDefinition.ExportToStream(exportFormat);

                        reportDefinition.Close();
                        reportDefinition = null;

                        pokracujVeSmycce = true;
                    } catch (Exception exv) {
                        if (exv is OutOfLicenseException) {
                            //pockej
                            Thread.Sleep(300);

                        } else {
                            throw exv;
                        }
                    }
                }
            }

            CYVETO.Sys.AvTrace.WriteToTrace("End PrevodSestavyDoCilovehoFormatu", this, definiceSestavy.SessionId.ToString());

            CYVETO.Sys.AvTrace.WriteToTrace("End ReturnReportFromDefiniceSestavy", this, definiceSestavy.SessionId.ToString());
            // Returns a ReportDocument, an exported stream, or null if every retry of the final
            // step failed.
            return returnObject;

        }

        /// <summary>
        /// The template location depends on the definition. A user-modified report loads PathRpt as
        /// a full path. Server-side processing loads it from the application directory plus the
        /// template folder. Client-side processing first copies it from the server into the local
        /// TempRPT folder.
        /// </summary>
        public void LoadReportDefinition(ref ReportDocument reportDefinition, DefiniceSestavy definiceSestavy) {

            string generaltemplateDir = "SablonyRPT";

            //pokud je \Sablony\UserDefined\...
            if (definiceSestavy.UserDefined) {
                // User-defined reports use a different template folder in place of "SablonyRPT";
                // this only matters for the server-side and client-side branches.
                generaltemplateDir = Enviroment.AdresarKterySeNemaze;
            }

            String templatePath;
            //Pokud  je upravena, nahraje se ze savedreports
            if (definiceSestavy.UserModified) {
                reportDefinition.Load(definiceSestavy.PathRpt.ToString());
            }
            //Pokud se má hlášení provádět na Serverové straně, nahraje se z adresáře aplikace
            else if (definiceSestavy.SideProcessing.Equals( ReportUtility.SideProcessings.ServerActivated)) {
                //pokud je definovan pouze nazev
                //přečte se adresář z registrů
                reportDefinition.Load(Enviroment.GetAppPath() + @"\" + generaltemplateDir + @"\" + definiceSestavy.PathRpt.ToString());
            } else {
                //Ulozit na lokalni disk
                templatePath = ReportUtility.TransferFileFromServer(generaltemplateDir, Enviroment.GetAppPath() + "\\TempRPT", definiceSestavy.PathRpt.ToString());
                reportDefinition.Load(templatePath);
            }

            #region Zjištyní informaci o nastavení výstup papíru
            // Maps the template's printer paper to a short label: A5, A4, A3 and Letter ("(L)");
            // any other size is reported as "(A4)".
            if (reportDefinition.PrintOptions.PaperSize == CrystalDecisions.Shared.PaperSize.PaperA5) {
                this.paperSize = "(A5)";
            } else if (reportDefinition.PrintOptions.PaperSize == CrystalDecisions.Shared.PaperSize.PaperA4) {
                this.paperSize = "(A4)";
            } else if (reportDefinition.PrintOptions.PaperSize == CrystalDecisions.Shared.PaperSize.PaperA3) {
                this.paperSize = "(A3)";
            } else if (reportDefinition.PrintOptions.PaperSize == CrystalDecisions.Shared.PaperSize.PaperLetter) {
                this.paperSize = "(L)";
            } else {
                this.paperSize = "(A4)";
            }
            #endregion

            #region Zjištění jestli na hlášení existuje formulové pole "filter"
            FormulaFieldDefinitions formulaFieldDefinitions = reportDefinition.DataDefinition.FormulaFields;
            if (formulaFieldDefinitions != null) {

                foreach (FormulaFieldDefinition formulaFieldDefinition in formulaFieldDefinitions) {
                    // Names are lower-cased before comparing, so "Filter" or "FILTER_K" also
                    // count; the first match ends the scan.
                    if (formulaFieldDefinition.Name.ToLower().Equals("filter_k") || formulaFieldDefinition.Name.ToLower().Equals("filter")) {
                        this.isFilterOnReport = true;
                        break;
                    }
                }
            }
            #endregion

            #region Ověřím jeslti je pole filter podmíněno zobrazení
            // jsou dvě možnosti pole filter a filter_k
            bool isUsedFilter = false;
            // Scans field objects whose data source is named exactly "filter" or "filter_k". If
            // ShowFilter is off, each such object that is not yet suppressed gets suppressed. If
            // one found is already suppressed, the scan stops and reports the filter as unused.
            // Example: objects "filter" (visible) then "filter_k" (suppressed) leave isUsedFilter
            // false.
            for (int i = 0; i < reportDefinition.ReportDefinition.ReportObjects.Count; i++) {
                if (reportDefinition.ReportDefinition.ReportObjects[i] is FieldObject) {
                    FieldObject reportObject = reportDefinition.ReportDefinition.ReportObjects[i] as FieldObject;
                    if (reportObject.DataSource.Name == "filter" || reportObject.DataSource.Name == "filter_k") {
                        isUsedFilter = true;
                        //rychly test -> když je where prazdny nemusim dal nic rikat
                        if (reportObject.ObjectFormat.EnableSuppress) {
                            isUsedFilter = false;
                            break;
                        }

                        if (!definiceSestavy.ShowFilter) {
                            reportObject.ObjectFormat.EnableSuppress = true;
                        }
                    }
                }
            }


            // A filter formula that exists but is never shown does not count as a filter on the
            // report.
            if (this.isFilterOnReport && !isUsedFilter) {
                this.isFilterOnReport = false;
            }
            #endregion
        }

        public void LoadReportData(ref ReportDocument reportDefinition, DefiniceSestavy definiceSestavy) {
            this.LoadReportData(ref reportDefinition, definiceSestavy, null);
        }

        /// <summary>
        /// Data comes either from the caller's DataSet or from the data store. It is then renamed
        /// and checked against the template's tables and bound to the document. Throws EmptyReport
        /// when no table has rows and empty reports are not allowed.
        /// </summary>
        public void LoadReportData(ref ReportDocument reportDefinition, DefiniceSestavy definiceSestavy, DataSet dataSource) {
            CYVETO.Sys.AvTrace.WriteToTrace("Begin LoadReportData", this, definiceSestavy.SessionId.ToString());

            DataSet dsReport = null;

            #region Provádí se on Server ----
            // Web and Outlook Web applications add their identifier to the data-load parameters,
            // and only once, so a repeated call with the same definition does not add a duplicate
            // key.
            if (dataSource == null) {
                //vsude tam kde je applicationIdentifier je take na Serveru
                if (CYVETOAplication.Instance.ApplicationIdentifier == CYVETOAplication.ApplicationIdentifierEnum.WebClassic ||
                    CYVETOAplication.Instance.ApplicationIdentifier == CYVETOAplication.ApplicationIdentifierEnum.OutlookWeb) {

                    if (!definiceSestavy.AddpProNacteniDatSestavy.Contains("AppIdentifier")) {
                        definiceSestavy.AddpProNacteniDatSestavy.Add("AppIdentifier", CYVETOAplication.Instance.ApplicationIdentifier.ToString());
                    }
                }
            }
            #endregion

            #region Načtení DataSetu ----

            if (dataSource == null) {
                // Loads by the procedure id IDProc with the definition's where clause, and passes
                // the extra parameters converted from the Hashtable.
                dsReport = CYVETODataCommunication.GetDataSetFromDataStore(definiceSestavy.IDProc.ToString(), definiceSestavy.SessionId, null, definiceSestavy.WhereProNacteniDatSestavy, 
                    CYVETODataCommunication.GetCYVETODataProviderParametersFromHashTable( definiceSestavy.AddpProNacteniDatSestavy));
            } else {
                dsReport = dataSource;
            }
            #endregion

            // Lets the definition react to the loaded DataSet before the tables are renamed.
            DefiniceSestavy.AfterLoadDatasource(definiceSestavy, dsReport);

            #region Ověříme jestli se hlášení provádí na Klientovi
            if (definiceSestavy.SideProcessing.Equals( ReportUtility.SideProcessings.ClientActivated)) {
                reportDataSource = dsReport;
            } else {
                reportDataSource = null;
            }
            #endregion

            #region Na požádání se vypíší XML schémata 
            try {
                // Developers get an .xsd schema named after the template. If C:\ is denied, the
                // schema goes to D:\Temp instead; all other failures are ignored.
                if (CYVETO.Sys.AvTrace.UserType == CYVETO.Sys.AvTrace.UserTypeEnum.Developer) {
                    dsReport.WriteXmlSchema("C:\\" + Path.GetFileNameWithoutExtension(definiceSestavy.PathRpt.ToString()) + ".xsd");
                }
            } catch (UnauthorizedAccessException) {
                try {
                    dsReport.WriteXmlSchema( @"D:\Temp\" + Path.GetFileNameWithoutExtension(definiceSestavy.PathRpt.ToString()) + ".xsd");
                } catch {
                }
            } catch (Exception) {
            }
            

            // Renames DataSet tables to the template's table locations; the later schema dump
            // shows the names after renaming.
            this.renameTableName(ref dsReport, reportDefinition);

            try {
                if (CYVETO.Sys.AvTrace.UserType == CYVETO.Sys.AvTrace.UserTypeEnum.Developer) {
                    dsReport.WriteXmlSchema("C:\\" + Path.GetFileNameWithoutExtension(definiceSestavy.PathRpt.ToString()) + ".xsd");
                }
            } catch (Exception) {
            }
            #endregion

            if (definiceSestavy.GeneralTemplate) {
                // General templates may replace both the DataSet and the definition, which is why
                // they are passed by ref.
                dsReport = ReportUtility.PrepareGeneralReport(dsReport, ref definiceSestavy, ref reportDefinition);
            }

            // True also when the DataSet is null or has no tables.
            bool emptyData = this.emptyData(dsReport);
            if (!definiceSestavy.ShowEmptyReport) {
                if (emptyData) {
                    // The message leaves the report number out when CisloSestavy is null.
                    throw new CYVETO.CYVETOFramework.Exceptions.EmptyReport("Sestava " + (definiceSestavy.CisloSestavy.IsNull ? "" : definiceSestavy.CisloSestavy.ToString()) + " neobsahuje žádná data.");
                }
            }

            #region Kontrola datoveho zdroje vzhledem ke sestave
            // General templates skip the field check, since PrepareGeneralReport has already
            // shaped the data.
            if (!definiceSestavy.GeneralTemplate) {
                this.checkDatabaseField(ref dsReport, reportDefinition, definiceSestavy);
            }
            #endregion

            // A single table is bound directly as a DataTable; otherwise the whole DataSet is
            // bound so each template table finds its table by name.
            if (dsReport.Tables.Count == 1) {
                reportDefinition.SetDataSource(dsReport.Tables[0]);
            } else {
                reportDefinition.SetDataSource(dsReport);
            }

            CYVETO.Sys.AvTrace.WriteToTrace("End LoadReportData", this, definiceSestavy.SessionId.ToString());

        } // LoadReportData



        /// <summary>
        /// Binds a ready DataSet in the same way as the end of LoadReportData, but without the
        /// empty-data check and without fetching data. The caller's DataSet is renamed in place.
        /// </summary>
        public void SetDataToReport(ref ReportDocument reportDefinition, ref DataSet dataSource, DefiniceSestavy definiceSestavy) {
            this.renameTableName(ref dataSource, reportDefinition);

            #region Kontrola datoveho zdroje vzhledem ke sestave
            this.checkDatabaseField(ref dataSource, reportDefinition, definiceSestavy);
            #endregion
            if (dataSource.Tables.Count == 1) {
                reportDefinition.SetDataSource(dataSource.Tables[0]);
            } else {
                reportDefinition.SetDataSource(dataSource);
            }
        }

        /// <summary>
        /// Writes each non-null value of the definition's FormulaFields into the template formula
        /// of the same name; keys with no matching formula are skipped.
        /// </summary>
        public void SetFormulaFields(ref ReportDocument reportDefinition, DefiniceSestavy definiceSestavy) {

            //nastaveni formulapoli do hlaseni
            Hashtable formulaFields = definiceSestavy.FormulaFields;
            if (formulaFields != null) {
                FormulaFieldDefinitions fieldDefinitions = reportDefinition.DataDefinition.FormulaFields;
                if (formulaFields.Count > 0) {
                    IDictionaryEnumerator enumS = formulaFields.GetEnumerator();
                    while (enumS.MoveNext()) {
                        if (this.existFormulaField(ref reportDefinition, enumS.Key.ToString()) && enumS.Value != null) {
                            // fix pode cisla musi byt zde okolo
                            if (enumS.Value.ToString().IndexOf("toNumber") > -1) {
                                fieldDefinitions[enumS.Key.ToString()].Text = this.replaceChars(enumS.Value.ToString());
                            } else {
                                //** CRYSTAL PROBLEM (Max length 65535) - osecu pokud je delsi, zustane tecky
                                string getCorrectLength = enumS.Value.ToString();
                                // Crystal formula text is limited to 65535 characters, so text
                                // longer than 65500 is cut to 65500 and "..." is added. The quote
                                // escaping below can still lengthen it.
                                if (getCorrectLength.Length > 65500) {
                                    getCorrectLength = getCorrectLength.Substring(0, 65500) + "...";
                                }
                                fieldDefinitions[enumS.Key.ToString()].Text = "\"" + this.replaceChars(getCorrectLength) + "\"";
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns text into something a Crystal string literal can hold. CR and LF become spaces,
        /// and each double quote closes the literal, adds chr(34) and reopens it. Example: Say "hi"
        /// becomes Say "+chr(34)+"hi"+chr(34)+", and after quoting it is "Say
        /// "+chr(34)+"hi"+chr(34)+"".
        /// </summary>
        private string replaceChars(string expression) {
            if (expression == null) {
                return "";
            }
            string _expression = null;
            //crystal to umi jenom takto
            _expression = expression.Replace('\r', ' ');
            _expression = _expression.Replace('\n', ' ');
            _expression = _expression.Replace("\"", "\"+chr(34)+\"");
            return _expression;
        }

        private bool existFormulaField(ref ReportDocument reportDefinition, string sFormulaName) {
            FormulaFieldDefinitions fieldDefinitions = reportDefinition.DataDefinition.FormulaFields;
            for (int i = 0; i < fieldDefinitions.Count; i++) {
                if (fieldDefinitions[i].FormulaName.ToUpper() == "{@" + sFormulaName.ToUpper() + "}") {
                    return true;
                }
            }
            return false;
        }



        /// <summary>
        /// For each template table, picks a DataSet table whose columns cover the template's fields
        /// and renames it to the template table's Location. tmpTables records names already claimed
        /// so that one DataSet table is not used for two template tables.
        /// </summary>
        private void renameTableName(ref DataSet dsReport, ReportDocument reportDefinition) {
            Hashtable tmpTables = new Hashtable();

            //pokud z nějakého důvodu nemá sestava ve specifikaci hlášení žádný Crystal report
            if (reportDefinition != null && reportDefinition.Database.Tables.Count > 0) {
                foreach (CrystalDecisions.CrystalReports.Engine.Table tabulkaCR in reportDefinition.Database.Tables) {
                    string tabCAM = tabulkaCR.Location;
                    // A table that already has the right name and fits is kept as it is.
                    if (dsReport.Tables[tabCAM] != null && mohlaByToBytOna(dsReport.Tables[tabCAM], tabulkaCR)) {
                        //pokud je uz prejmenovany
                        tmpTables.Add(tabCAM, tabCAM);
                    } else {
                        // Takes the first table not yet claimed that fits. A single-table DataSet
                        // is taken even without the field check.
                        for (int i = 0; i < dsReport.Tables.Count; i++) {
                            if (tmpTables[dsReport.Tables[i].TableName] == null) {
                                //sestava s jednou tabulkou && Proti neshodam pri stejnejch  nazvech - musim overit
                                if (dsReport.Tables.Count == 1 || this.mohlaByToBytOna(dsReport.Tables[i], tabulkaCR)) {
                                    // Another table already holding the target name is moved aside
                                    // to "Table_n", with n starting at i and counting up to a free
                                    // name. Example: the matching table at index 0 and an
                                    // unfitting table named "Zakaznik"; the latter becomes
                                    // "Table_0" and the former "Zakaznik".
                                    if (dsReport.Tables.Contains(tabCAM)) {
                                        int pomIndex = i;
                                        while (dsReport.Tables.Contains("Table_" + pomIndex.ToString())) {
                                            pomIndex++;
                                        }
                                        dsReport.Tables[tabCAM].TableName = "Table_" + pomIndex.ToString();
                                    }
                                    dsReport.Tables[i].TableName = tabCAM;
                                    tmpTables.Add(tabCAM, tabCAM);
                                    break;
                                }
                            }
                        }//prochazeni dsReport
                    }//not jmenujuSeStejne
                }//tabulkaCR for
            }
        }

        /// <summary>
        /// True when every field the template table defines is a column of the DataTable; extra
        /// columns are allowed, and a template table with no fields always fits.
        /// </summary>
        private bool mohlaByToBytOna(DataTable tabulkaNase, CrystalDecisions.CrystalReports.Engine.Table tabulkaCR) {
            bool sedi = true;
            foreach (CrystalDecisions.CrystalReports.Engine.DatabaseFieldDefinition fCR in tabulkaCR.Fields) {
                if (!tabulkaNase.Columns.Contains(fCR.Name)) {
                    sedi = false;
                    break;
                }
            }
            return sedi;
        }

        /// <summary>
        /// Collects every missing column and every type mismatch across all template tables, then
        /// throws one OnlyInformationException listing both groups. A template table with no
        /// DataSet table of the same name throws at once.
        /// </summary>
        private void checkDatabaseField(ref DataSet dsReport, ReportDocument reportDefinition, DefiniceSestavy definiceSestavy) {
            string locationFieldNotExist = null;
            string locationWrongDataType = null;

            //projdu všechny natažené tabulky
            foreach (CrystalDecisions.CrystalReports.Engine.Table tabulkaCR in reportDefinition.Database.Tables) {
                string dataSource = tabulkaCR.Location;

                if (dsReport.Tables[dataSource] == null) {
                    throw new CYVETO.CYVETOFramework.Exceptions.OnlyInformationException(string.Format("Nepovedlo se najít odpovídající tabulku v datovém zdroji pro sestavu. Tabulka ve zdroji = {0}. To může být způsobeno chybějícím sloupcem v tabulce.", dataSource));
                }
                // projdu si vsechny fields crystalu a porovnam je s datovym zdrojem
                foreach (DatabaseFieldDefinition fieldDefinition in tabulkaCR.Fields) {
                    if (!dsReport.Tables[dataSource].Columns.Contains(fieldDefinition.Name)) {
                        //pole nenalezeno v datovem zdroji
                        if (locationFieldNotExist != null) {
                            locationFieldNotExist += Environment.NewLine;
                        }
                        // Entries look like Table.Field[ValueType], one per line.
                        locationFieldNotExist += fieldDefinition.TableName + "." + fieldDefinition.Name + "[" + fieldDefinition.ValueType.ToString() + "]";

                    } else {
                        #region Check kompatibility datoveho z
                        // Mismatch entries pair both sides, for example
                        // Zakaznik.Cena[NumberField]-123.Cena[System.Int32], where 123 is IDProc.
                        string fullFieldName = fieldDefinition.TableName + "." + fieldDefinition.Name + "[" + fieldDefinition.ValueType.ToString() + "]" + "-" + definiceSestavy.IDProc.ToString() + "." + fieldDefinition.Name + "[" + dsReport.Tables[dataSource].Columns[fieldDefinition.Name].DataType.ToString() + "]";

                        // Accepted column types: Int32sField takes Int32, Int64 or Decimal;
                        // BooleanField takes Boolean, Int32 or Int16; NumberField takes Decimal,
                        // Double or Int64; DateTimeField takes only DateTime. Field types not
                        // listed here are not checked.
                        switch (fieldDefinition.ValueType.ToString()) {
                            case "Int32sField":
                                if (dsReport.Tables[dataSource].Columns[fieldDefinition.Name].DataType.ToString().Equals("System.Int32") || dsReport.Tables[dataSource].Columns[fieldDefinition.Name].DataType.ToString().Equals("System.Int64") || dsReport.Tables[dataSource].Columns[fieldDefinition.Name].DataType.ToString().Equals("System.Decimal")) {
                                } else {
                                    locationWrongDataType += (locationWrongDataType != null ? Environment.NewLine : "") + fullFieldName;
                                }
                                break;
                            case "BooleanField":
                                if (dsReport.Tables[dataSource].Columns[fieldDefinition.Name].DataType.ToString().Equals("System.Boolean") || dsReport.Tables[dataSource].Columns[fieldDefinition.Name].DataType.ToString().Equals("System.Int32") || dsReport.Tables[dataSource].Columns[fieldDefinition.Name].DataType.ToString().Equals("System.Int16")) {
                                } else {
                                    locationWrongDataType += (locationWrongDataType != null ? Environment.NewLine : "") + fullFieldName;
                                }
                                break;
                            case "NumberField":
                                if (dsReport.Tables[dataSource].Columns[fieldDefinition.Name].DataType.ToString().Equals("System.Decimal") || dsReport.Tables[dataSource].Columns[fieldDefinition.Name].DataType.ToString().Equals("System.Double") || dsReport.Tables[dataSource].Columns[fieldDefinition.Name].DataType.ToString().Equals("System.Int64")) {
                                } else {
                                    locationWrongDataType += (locationWrongDataType != null ? Environment.NewLine : "") + fullFieldName;
                                }
                                break;
                            case "DateTimeField":
                                if (dsReport.Tables[dataSource].Columns[fieldDefinition.Name].DataType.ToString().Equals("System.DateTime")) {
                                } else {
                                    locationWrongDataType += (locationWrongDataType != null ? Environment.NewLine : "") + fullFieldName;
                                }
                                break;
                        }
                        #endregion
                    }
                }
            }

            // Missing fields are listed first, then wrong types, with a blank line between the two
            // sections when both are present.
            if (locationFieldNotExist != null || locationWrongDataType != null) {
                string locationsAll = "Sestava " + definiceSestavy.PathRpt.ToString() +
                        " má nekompatibilní datový zdroj : " + Environment.NewLine + Environment.NewLine;
                if (locationFieldNotExist != null) {
                    locationsAll += "Pole nenalezeno v datovém zdroji :" + Environment.NewLine
                        + Environment.NewLine + locationFieldNotExist;
                    if (locationWrongDataType != null) {
                        locationsAll += Environment.NewLine + Environment.NewLine;
                    }
                }
                if (locationWrongDataType != null) {
                    locationsAll += "Nesprávný datový typ :" + Environment.NewLine + Environment.NewLine + locationWrongDataType;
                }

                throw new CYVETO.CYVETOFramework.Exceptions.OnlyInformationException(locationsAll);
            }
        }

        /// <summary>
        /// Returns false as soon as any table has a row; a null DataSet or one whose tables are all
        /// empty counts as empty.
        /// </summary>
        private bool emptyData(DataSet dataSource) {
            bool data = true;
            if (dataSource != null) {
                foreach (DataTable t in dataSource.Tables) {
                    if (t.Rows.Count > 0) {
                        data = false;
                        break;
                    }
                }
            }
            return data;
        }

        #region Properties

        /// <summary>
        /// Filled by LoadReportData for client-side processing only.
        /// </summary>
        public DataSet ReportDataSource {
            get { return reportDataSource; }
            set { reportDataSource = value; }
        }

        /// <summary>
        /// Meaningful only after LoadReportDefinition has run on this instance.
        /// </summary>
        public string PaperSize {
            get { return paperSize; }
            private set { paperSize = value; }
        }

        public bool IsFilterOnReport {
            get { return isFilterOnReport; }
            private set { isFilterOnReport = value; }
        }

        #endregion
    }
}
