/*
 * Loads a filter definition into this filter dialog and writes the user's choice back into it.
 * First it picks which tab to build and show: the simple tab, the all-items tab, or the
 * saved-criteria tab. Then it shows the form modally. On OK it stores the new expression, logic
 * operator and name in the definition. The two VylovFilter overloads share the form state
 * predanaDefinice, filterDB, showDialog and seznamKriterii. The implicit variants clear showDialog
 * so the same path builds the controls without opening the dialog. rozeberVyraz splits the stored
 * expression into single conditions and hands each one to the where-controls on the chosen tab.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.Sys;
using CYVETO.TypeConvertors;
using CYVETO.WebServices;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.CiselnikyWhere;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Filter;
using CYVETO.WinControls.Interfaces;
using eP_Solution.WinControls.KomExtender;

namespace CYVETO.WinControls.Filter
{
    public partial class frmFilterProGrid : frmUlozAPridej
    {
        // seznamKriterii is declared in frmFilterProGrid.cs.

        #region public

        public bool VylovFilter(ref cDefiniceFiltru definice, string guidProFrmWorking)
        {
            // Becomes true only when the dialog closes with OK. Every other path, including the
            // early implicit return and an aborted thread, returns false.
            bool vratitJenToCoJsemVybral = false;
            try
            {
                // A non-null GUID marks that a working window is involved. The same GUID is passed
                // to CekaciOkno.ShodOkno just before the dialog opens.
                nahoditWorkingOkno = (guidProFrmWorking != null);
                predanaDefinice = definice;

                //Default.PocetZobrazenychZaznamuFiltr muze byt na hodnote = 0, bylo to nastaveno do vyrazu zpatky
                int ulozenyLimit = FilterSluzby.FormMaxRecordCount();
                // The per-form record limit is derived from the definition's UID together with the
                // globally stored limit.
                thisFormMaxRecordCount = FilterSluzby.ThisFormMaxRecordCount(definice.UID, ulozenyLimit);

                // filterDB is set from the incoming expression here and again just before
                // sestavVyraz. That way sestavVyraz starts from definice.Vyraz whatever the
                // tab-building steps in between do.
                filterDB = definice.Vyraz;
                if (definice.Nazev != null)
                    this.txtNazev.Text = definice.Nazev.Trim();

                // These layout counters are reset so that sestavFilter places the where-controls
                // from the top-left again.
                maxHeightForWControl = 0;
                maxLeftForWControl = 0;

                // In server mode the criteria tab stays and seznamKriterii is loaded for this UID.
                // In local mode saving is disabled and the criteria tab is removed entirely.
                if (definice.ReadFromSQLServer)
                {
                    NadpisNadForm = "Výběrové podmínky - výběr ze serveru";
                    this.tpgSimple.Text += "výběr";
                    seznamKriterii = new cSeznamKriterii(definice.UID);
                    this.gridProperties();
                }
                else
                {
                    NadpisNadForm = "Výběrové podmínky - filtr";
                    this.tpgSimple.Text += "filtr";
                    ItemUlozEnabled = false;
                    ItemUlozEnabled = false;
                    this.tabFilter.TabPages.Remove(tpgKriteria);
                }

                // This is the list of columns that can appear on the simple tab. Whether it is
                // empty decides the starting tab below.
                ArrayList conAlsPom0 = vratSimple(null, true);

                //byte kde := 0 > tpgSimple; 1 > tpgDetail; 2 > tpgKriteria 
                byte kde = 1;

                // kde defaults to 1, the detail tab. It becomes 0 when simple columns exist, and
                // then 2 when server mode has saved criteria. For example, server mode with 3
                // saved criteria gives kde 2, and no tab is built here. For a sublist filter kde
                // stays 1.
                if (filterProPodSeznam == false)
                {
                    if (conAlsPom0.Count > 0)
                        kde = 0;//tpgSimple
                    if (definice.ReadFromSQLServer && (seznamKriterii.Nazvy.Count > 0))
                        kde = 2;
                }

                if (kde == 0)
                {
                    this.sestavFilter("tpgSimple", conAlsPom0, "tpgSimple");
                    // If sestavFilter put no controls on the simple tab, the code falls back to
                    // building the detail tab.
                    if (tpgSimple.Controls.Count == 0)
                        kde = 1;
                }
                if (kde == 1)
                    this.sestavFilter("tpgDetail", conAlsPom0, "tpgDetail");

                if (definice.ReadFromSQLServer)
                {
                    // When the grid has saved criteria, the name box is locked and the criteria
                    // tab opens first. Otherwise the simple tab opens if it has controls, and the
                    // detail tab if not.
                    naplnGrid();
                    if (grid.GetDataTable().Rows.Count > 0)
                    {
                        txtNazev.Enabled = false;
                        if (filterProPodSeznam == false)
                            tabFilter.SelectedTab = tpgKriteria;
                    }
                    else
                    {
                        if (filterProPodSeznam == false)
                        {
                            if (tpgSimple.Controls.Count > 0)
                                tabFilter.SelectedTab = tpgSimple;
                            else
                                tabFilter.SelectedTab = tpgDetail;
                        }
                    }
                }
                else
                {
                    if (filterProPodSeznam == false)
                    {
                        // Parsing the stored expression also rebuilds the tab it parses into. The
                        // simple tab is selected only if the expression fits it and the tab
                        // actually holds controls.
                        if (rozeberVyraz(null, null, false) == "tpgSimple" && tpgSimple.Controls.Count > 0)
                        {
                            tabFilter.SelectedTab = tpgSimple;
                        }
                        else
                        {
                            tabFilter.SelectedTab = tpgDetail;
                        }
                    }
                }

                // The implicit variants stop here. Controls are built and the expression is
                // parsed, but no dialog is shown.
                if (!showDialog)
                    return false;

                if (filterProPodSeznam)
                {
                    // Removing a tab can change the TabControl's selected index. provadejSelIxCh
                    // is off only for the duration of the removal.
                    provadejSelIxCh = false;
                    tabFilter.TabPages.Remove(tpgKriteria);
                    provadejSelIxCh = true;
                    txtNazev.Enabled = false;
                    NadpisNadForm = definice.Nazev;
                    // Passing true makes rozeberVyraz also read sublist names from the current
                    // grid row. If that row has left its table, the method returns null, and the
                    // detail tab is selected.
                    if (rozeberVyraz(null, null, true) == "tpgSimple" && tpgSimple.Controls.Count > 0)
                    {
                        tabFilter.SelectedTab = tpgSimple;
                    }
                    else
                    {
                        tabFilter.SelectedTab = tpgDetail;
                    }
                }

                readOptionFromXMLGrid();

                filterDB = definice.Vyraz;
                this.sestavVyraz();
                this.btnUloz.RefreshMenu();
                AvTrace.WriteToTrace("Begin filter.ShowAsDialog()", this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());

                this.TopMost = true;

                // Callers hooked to fa are notified with this form just before it is shown.
                if (fa != null)
                    fa(this, new EventArgs());

                NastavWorkingNadpisOkna(null);

                CYVETO.WinControls.Custom.CekaciOkno.ShodOkno(guidProFrmWorking);

                // The time the dialog stays open is stored in Client.Agendy.DobaZobrazeniFiltru on
                // both the OK and the cancel path.
                DateTime dobaStartuFiltru = System.DateTime.Now;

                if (ShowAsDialog() == DialogResult.OK)
                {
                    Client.Agendy.DobaZobrazeniFiltru = System.DateTime.Now - dobaStartuFiltru;

                    AvTrace.WriteToTrace("End filter.ShowAsDialog(), DialogResult = OK", this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
                    // In server mode the final expression comes from vratSqlWhereSimplDetailHist.
                    // In local mode filterDB is used, and a non-empty filterDB gets its dates
                    // converted to grid syntax against ColumnNames and Types.
                    textChanged(null, null);
                    if (definice.ReadFromSQLServer)
                    {
                        definice.Vyraz = vratSqlWhereSimplDetailHist();
                        FilterExpression = definice.Vyraz;
                    }
                    else
                    {
                        definice.Vyraz = filterDB;
                        FilterExpression = filterDB;
                        if (filterDB != null && filterDB.Length > 0)
                        {
                            definice.Vyraz = CYVETO.WinControls.Filter.FilterSluzby.ConvertToDateTimeGridSyntax(definice.Vyraz, definice.ColumnNames, definice.Types);
                        }
                    }

                    // This maps display column names to filter column names, the reverse of the
                    // mapping in rozeberVyraz. For example, with ColumnNames[0]="Datum" and
                    // FilterColumnNames[0]="t.Datum", "Datum > x" becomes "t.Datum > x".
                    // ColumnNames must be at least as long as FilterColumnNames, and a null entry
                    // is skipped.
                    if (definice.FilterColumnNames != null && definice.Vyraz != null && definice.Vyraz.Length > 0)
                    {
                        for (int i = 0; i < definice.FilterColumnNames.Length; i++)
                        {
                            if (definice.FilterColumnNames[i] != null)
                            {
                                definice.Vyraz = definice.Vyraz.Replace(definice.ColumnNames[i] + " ", definice.FilterColumnNames[i] + " ");
                            }
                        }
                    }

                    definice.LogicOperator = this.getLogicOperator();
                    definice.Nazev = this.txtNazev.Text.Trim();
                    // An empty or whitespace-only name is saved as "Filtr".
                    if (string.IsNullOrEmpty(definice.Nazev))
                        definice.Nazev = "Filtr";
                    vratitJenToCoJsemVybral = true;
                }
                else
                {
                    Client.Agendy.DobaZobrazeniFiltru = System.DateTime.Now - dobaStartuFiltru;
                    AvTrace.WriteToTrace("End filter.ShowAsDialog(), DialogResult != OK", this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
                }

                // The form options are written under the definition's UID whether or not the user
                // confirmed.
                saveToXML(definice.UID);
            }
            catch (System.Threading.ThreadAbortException)
            {
                // A thread abort is cancelled with ResetAbort, and the method returns the current
                // result. Any other exception propagates unchanged.
                Sys.SharedFramework.ResetAbort();
            }
            catch (Exception) { throw; }

            return vratitJenToCoJsemVybral;
        }

        /// <summary>
        /// This overload always runs in server mode. It enables saving, loads the criteria grid up
        /// front and never calls rozeberVyraz. definice.Nazev must be non-null here, because it is
        /// trimmed without a check. Unlike the other overload, an empty name is not replaced with
        /// "Filtr".
        /// </summary>
        public bool VylovFilter(cDefiniceFiltru definice, bool noCount)
        {
            bool vratitJenToCoJsemVybral = false;
            try
            {
                this.NoCount = noCount;
                predanaDefinice = definice;
                PredanaDefinice.ReadFromSQLServer = true;

                filterDB = definice.Vyraz;
                this.txtNazev.Text = definice.Nazev.Trim();

                maxHeightForWControl = 0;
                maxLeftForWControl = 0;
                ItemUlozEnabled = true;
                this.btnUloz.RefreshMenu();

                NadpisNadForm = "Výběrové podmínky - výběr ze serveru";
                this.tpgSimple.Text += "výběr";
                seznamKriterii = new cSeznamKriterii(definice.UID);
                this.gridProperties();
                naplnGrid();

                int i;
                ArrayList conAlsPom0 = vratSimple(null, true);

                //byte kde := 0 > tpgSimple; 1 > tpgDetail; 2 > tpgKriteria 
                byte kde = 1;

                if (kde == 0)
                {
                    this.sestavFilter("tpgSimple", conAlsPom0, "tpgSimple");
                    if (tpgSimple.Controls.Count == 0)
                        kde = 1;
                }

                if (kde == 1)
                {
                    // kde is 1 on reaching this point. For UID "cRoRozpadNG" the simple tab is
                    // built instead of the detail tab.
                    if (definice.UID  == "cRoRozpadNG")
                        this.sestavFilter("tpgSimple", conAlsPom0, "tpgSimple");
                    else
                        this.sestavFilter("tpgDetail", conAlsPom0, "tpgDetail");
                }
                if (!showDialog)
                    return false;

                readOptionFromXMLGrid();

                filterDB = definice.Vyraz;
                this.sestavVyraz();
                this.btnUloz.RefreshMenu();
                AvTrace.WriteToTrace("Begin filter.ShowAsDialog()", this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());

                this.TopMost = true;

                if (fa != null)
                    fa(this, new EventArgs());

                NastavWorkingNadpisOkna(null);

                // When the simple tab is empty, the detail tab is selected and its change handler
                // is called directly.
                if (tpgSimple.Controls.Count == 0)
                {
                    tabFilter.SelectedTab = tpgDetail;
                    tabFilter_SelectedIndexChanged(null, null);
                }

                DateTime dobaStartuFiltru = System.DateTime.Now;

                // After OK the expression, the column-name mapping, the logic operator and the
                // name are written back exactly as in the other overload.
                if (ShowAsDialog() == DialogResult.OK)
                {
                    Client.Agendy.DobaZobrazeniFiltru = System.DateTime.Now - dobaStartuFiltru;

                    AvTrace.WriteToTrace("End filter.ShowAsDialog(), DialogResult = OK", this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
                    textChanged(null, null);
                    if (definice.ReadFromSQLServer)
                    {
                        definice.Vyraz = vratSqlWhereSimplDetailHist();
                        FilterExpression = definice.Vyraz;
                    }
                    else
                    {
                        definice.Vyraz = filterDB;
                        FilterExpression = filterDB;
                        if (filterDB != null && filterDB.Length > 0)
                        {
                            definice.Vyraz = CYVETO.WinControls.Filter.FilterSluzby.ConvertToDateTimeGridSyntax(definice.Vyraz, definice.ColumnNames, definice.Types);
                        }
                    }

                    if (definice.FilterColumnNames != null && definice.Vyraz != null && definice.Vyraz.Length > 0)
                    {
                        for (i = 0; i < definice.FilterColumnNames.Length; i++)
                        {
                            if (definice.FilterColumnNames[i] != null)
                            {
                                definice.Vyraz = definice.Vyraz.Replace(definice.ColumnNames[i] + " ", definice.FilterColumnNames[i] + " ");
                            }
                        }
                    }

                    definice.LogicOperator = this.getLogicOperator();
                    definice.Nazev = this.txtNazev.Text.Trim();

                    vratitJenToCoJsemVybral = true;
                }
                else
                {
                    Client.Agendy.DobaZobrazeniFiltru = System.DateTime.Now - dobaStartuFiltru;
                    AvTrace.WriteToTrace("End filter.ShowAsDialog(), DialogResult != OK", this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
                }

                // Options are saved under the UID on both OK and cancel.
                saveToXML(definice.UID);
            }
            catch (System.Threading.ThreadAbortException)
            {
                Sys.SharedFramework.ResetAbort();
            }
            catch (Exception) { throw; }

            return vratitJenToCoJsemVybral;
        }

        public void VylovFilterProImplicit(ref cDefiniceFiltru definice)
        {
            // With showDialog false, VylovFilter builds the controls and parses the expression,
            // then returns before showing anything.
            showDialog = false;
            this.VylovFilter(ref definice, null);
        }

        public void VylovFilterProImplicit(cDefiniceFiltru definice)
        {
            // showDialog is set back to true afterwards, so a later VylovFilter call on this form
            // shows the dialog again.
            showDialog = false;
            this.VylovFilter(definice, true);
            showDialog = true;
        }

        public string GetCSSyntaxProImplicitSPodsez(string nazevImpFiltru)
        {
            string vysledek = "";
            // The grid row whose "name" column equals the given name is selected, and the
            // expression text box content is returned afterwards. The result is empty when no row
            // matches.
            if (grid.SelectRows("name", nazevImpFiltru) > -1)
                vysledek = txtFilter.Text;
            return vysledek;
        }

        public string GetFilterName()
        {
            string vysledek = "";
            // The current row is probed by reading "name". A row that is no longer in its table
            // throws RowNotInTableException and is then treated as no row.
            DataRow dr = grid.CurrentDataRow;

            if (dr != null)
            {
                try
                {
                    dr["name"].ToString();
                }
                catch (System.Data.RowNotInTableException)
                {
                    dr = null;
                }
                catch (Exception) { throw; }
            }

            // A name is returned only while the criteria tab is selected and a valid row exists.
            // It is looked up in seznamKriterii by the row's name.
            if (this.tabFilter.SelectedTab == this.tpgKriteria && dr != null)
            {
                int i = seznamKriterii.FindIndex(dr["name"].ToString());
                vysledek = seznamKriterii.Nazvy[i].ToString();
                return vysledek;
            }
            return "";
        }

        #endregion

        #region JenJednou

        private void setLogicOperatorOnForm(string logicOperator)
        {
            // Only " and " and " or " change the radio buttons. Any other value leaves the current
            // choice as it is.
            switch (logicOperator)
            {
                case " and ":
                    rbtAnd.Checked = true;
                    break;

                case " or ":
                    rbtOr.Checked = true;
                    break;

                case "-":
                case "--":
                    //nemelo by se stat. Je to v cs pro zpetnou kompatibilitu
                    break;
            }
        }

        private string rozeberVyraz(string forTpgName, string tpgProNevidim, bool kontrolujPodseznamy)
        {
            //Zjisteni na ktery tpg (tpgSimpl nebo tpgDeteil) se budou rozebirat podminky. 
            //Pokud tam je aspon jedna neresitelna a nejde to tpgProNevidim, tak se jde na tpgDetail
            string rozebiratDo = "tpgSimple";
            // forTpgName matters only for the return value when the definition has no expression.
            // Every other path overwrites rozebiratDo with the tab actually built, or returns
            // null.
            if (forTpgName != null && forTpgName != "")
                rozebiratDo = forTpgName;

            // The same operator string both sets the radio buttons and serves as the delimiter
            // that splits the expression into conditions.
            string logicOperator = predanaDefinice.LogicOperator;
            setLogicOperatorOnForm(logicOperator);
            if (predanaDefinice.Vyraz == null)
                return rozebiratDo;
            // Padding with spaces lets a column name at the very start or end match the " name "
            // replacement pattern below.
            string vyrazStripped = " " + predanaDefinice.Vyraz + " ";

            if (vyrazStripped.IndexOf(OddelovacHistWheru) > -1)
            {
                // Only the part before the first OddelovacHistWheru is kept. The separator is
                // swapped for a single 0x11 character so Split can cut on it.
                vyrazStripped = vyrazStripped.Replace(OddelovacHistWheru, Convert.ToChar(0x11).ToString()).Split(Convert.ToChar(0x11))[0];
            }

            // tohle muze delat problemy provasi konverzi filtru od klienta.. pokud nemam k dispozici hodnony jmen filtrovaci ...
            for (int i = 0; i < predanaDefinice.ColumnNames.Length; i++)
            {
                if (predanaDefinice.FilterColumnNames != null && predanaDefinice.FilterColumnNames[i] != null)
                {
                    // Filter column names are mapped back to display names, both after a space and
                    // after an opening parenthesis. This way each condition's key matches the
                    // control UIDs.
                    vyrazStripped = vyrazStripped.Replace(" " + predanaDefinice.FilterColumnNames[i] + " ", " " + predanaDefinice.ColumnNames[i] + " ");
                    vyrazStripped = vyrazStripped.Replace("(" + predanaDefinice.FilterColumnNames[i] + " ", "(" + predanaDefinice.ColumnNames[i] + " ");
                }
            }

            vyrazStripped = vyrazStripped.Trim();
            // The operator is turned into "|" and the text is split there. For example, "A = 1 and
            // B = 2" with " and " gives ["A = 1", "B = 2"].
            string[] conditions = vyrazStripped.Replace(logicOperator, "|").Split('|');

            if (conditions == null || conditions.Length == 0)
            {
                conditions = new string[1];
                conditions[0] = "";
            }

            ArrayList conAlsPom = vratSimple(null, false);

            //Seznam pro nepodporovane podminky a jestli je v podmince pouzit podseznam
            bool idemNaSimple = true;
            string[] nazvyPodseznamu = null;
            string[] vyrazyPodseznamu = null;

            if (kontrolujPodseznamy)
            {
                DataRow dr = grid.CurrentDataRow;
                if (dr != null)
                {
                    try
                    {
                        string pomX = dr["nazvyPodseznamu"].ToString();
                        string pomY = dr["vyrazyPodseznamu"].ToString();
                        if (pomX != null && pomX.Length > 0)
                        {
                            pomX = pomX.Replace("/**/", "|");
                            pomY = pomY.Replace("/**/", "|");
                            nazvyPodseznamu = pomX.Split('|');
                            vyrazyPodseznamu = pomY.Split('|');

                            if (nazvyPodseznamu != null && nazvyPodseznamu.Length > 0)
                            {
                                foreach (string podsezNazev in nazvyPodseznamu)
                                {
                                    if (conAlsPom.Contains(podsezNazev) == false)
                                    {
                                        idemNaSimple = false;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    catch (System.Data.RowNotInTableException)
                    {
                        return null;
                    }
                    catch (Exception) { throw; }
                }
            }

            if (idemNaSimple)
            {
                foreach (string condition in conditions)
                {
                    // The key of a condition is the text before its first space, with "(" removed.
                    // For example, "(Cena > 5" gives "Cena". A key outside the simple list forces
                    // the detail tab. A condition with no space does not affect the choice.
                    if ((condition.IndexOf(" ") > -1) && (false == conAlsPom.Contains(condition.Substring(0, condition.IndexOf(" ")).Replace("(", ""))))
                    {
                        idemNaSimple = false;
                        break;
                    }
                }
            }

            if (idemNaSimple == true)
            {
                // When no target for hidden items is given, it defaults to the same tab that is
                // being built.
                if ((tpgProNevidim == null) || (tpgProNevidim == ""))
                {
                    tpgProNevidim = "tpgSimple";
                }

                sestavFilter("tpgSimple", conAlsPom, tpgProNevidim);
                rozebiratDo = "tpgSimple";
            }
            else
            {
                if ((tpgProNevidim == null) || (tpgProNevidim == ""))
                {
                    tpgProNevidim = "tpgDetail";
                }

                sestavFilter("tpgDetail", conAlsPom, tpgProNevidim);
                rozebiratDo = "tpgDetail";
            }

            bool first = true;
            try
            {
                for (int x = 0; x < conditions.Length; x++)
                {
                    if (conditions[x] != null && conditions[x].Length > 1)
                    {
                        // Exactly one pair of outer parentheses is stripped, and only when the
                        // condition both starts with "(" and ends with ")". For example, "(A = 1)"
                        // becomes "A = 1".
                        if (conditions[x][conditions[x].Length - 1].ToString() == ")")
                        {
                            if (conditions[x][0].ToString() == "(")
                            {
                                conditions[x] = conditions[x].Remove(conditions[x].Length - 1);
                                conditions[x] = conditions[x].Remove(0, 1);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors while stripping are reported only when Enviroment.JsemNaProseku() is
                // true. Otherwise they are swallowed, and parsing continues with the conditions as
                // they are.
                if (Enviroment.JsemNaProseku())
                    CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
            }

            foreach (string oneCon in conditions)
            {
                // Every condition is offered to every control on the built tab. Controls with
                // VsechnyVyrazy receive all conditions. The others receive only conditions whose
                // key, with any "Table." prefix dropped, equals their UID.
                foreach (Control c in tabFilter.TabPages[rozebiratDo].Controls)
                {
                    if ((c is IWhereAbleControl == true) && (oneCon.IndexOf(" ") > 0))
                    {
                        if (((IWhereAbleControl)c).VsechnyVyrazy)
                        {
                            ((IWhereAbleControl)c).RozeberVyraz(oneCon);
                            continue;
                        }
                        else
                        {
                            string key = oneCon.Substring(0, oneCon.IndexOf(" ")).Replace("(", "");
                            if (key.Contains(".") == true)
                                key = key.Substring(key.IndexOf(".") + 1);

                            if (((IWhereAbleControl)c).UID == key)
                            {
                                ((IWhereAbleControl)c).RozeberVyraz(oneCon);
                                continue;
                            }
                        }
                    }
                    // Sublist syntax is assigned only during the pass for the first condition.
                    // Setting a name to "!!!" marks it as used, so a second control with the same
                    // UID is not given the same expression.
                    if ((first == true) && (c is AvSeznamSCudlyWhere) && (nazvyPodseznamu != null && nazvyPodseznamu.Length > 0))
                    {
                        for (int i = 0; i < nazvyPodseznamu.Length; i++)
                        {
                            if (nazvyPodseznamu[i] == ((AvSeznamSCudlyWhere)c).UID)
                            {
                                ((AvSeznamSCudlyWhere)c).Syntax = vyrazyPodseznamu[i];
                                nazvyPodseznamu[i] = "!!!";
                                break;   //pokud podseznam v grid existuje jen jednou
                            }
                        }
                    }
                }
                first = false;
            }

            return rozebiratDo;
        }
        #endregion

        #region Form designer
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.avLine1 = new CYVETO.WinControls.Basic.AvLine();
            this.txtNazev = new System.Windows.Forms.TextBox();
            this.panelSProperty = new System.Windows.Forms.Panel();
            this.tabFilter = new System.Windows.Forms.TabControl();
            this.tpgSimple = new System.Windows.Forms.TabPage();
            this.tpgDetail = new System.Windows.Forms.TabPage();
            this.tpgExpert = new System.Windows.Forms.TabPage();
            this.gpExpert = new CYVETO.WinControls.Basic.AvGroupBox();
            this.btnUpravPodminkuExp = new CYVETO.WinControls.Basic.AvButton();
            this.btnPridejPodminkuExp = new CYVETO.WinControls.Basic.AvButton();
            this.btnOdeberPodminkyExp = new CYVETO.WinControls.Basic.AvButton();
            this.eP_Sol_Exp = new EP_Solution();
            this.tpgKriteria = new System.Windows.Forms.TabPage();
            this.cmdZrus = new CYVETO.WinControls.Basic.AvButton();
            this.cmdEdit = new CYVETO.WinControls.Basic.AvButton();
            this.lblNazev = new CYVETO.WinControls.Basic.AvLabel();
            this.lblVyraz = new CYVETO.WinControls.Basic.AvLabel();
            this.txtFilter = new System.Windows.Forms.TextBox();
            this.rbtAnd = new CYVETO.WinControls.Basic.AvRadioButton();
            this.rbtOr = new CYVETO.WinControls.Basic.AvRadioButton();
            this.DolniPanel.SuspendLayout();
            this.HorniPanel.SuspendLayout();
            this.panelSProperty.SuspendLayout();
            this.tabFilter.SuspendLayout();
            this.tpgKriteria.SuspendLayout();
            this.tpgExpert.SuspendLayout();
            this.gpExpert.SuspendLayout();
            this.SuspendLayout();
            //
            // btnUloz
            //
            this.btnUloz.Location = new System.Drawing.Point(276, 5);
            this.btnUloz.Name = "btnUloz";
            //
            // btnZrus
            //
            this.btnZrus.Location = new System.Drawing.Point(401, 5);
            this.btnZrus.Name = "btnZrus";
            this.btnZrus.Text = "Zpět";
            //
            // DolniPanel
            //
            this.DolniPanel.Location = new System.Drawing.Point(0, 312);
            this.DolniPanel.Name = "DolniPanel";
            this.DolniPanel.Size = new System.Drawing.Size(752, 32);
            //
            // HorniPanel
            //
            this.HorniPanel.Controls.Add(this.rbtOr);
            this.HorniPanel.Controls.Add(this.rbtAnd);
            this.HorniPanel.Controls.Add(this.avLine1);
            this.HorniPanel.Controls.Add(this.lblNazev);
            this.HorniPanel.Controls.Add(this.lblVyraz);
            this.HorniPanel.Controls.Add(this.txtNazev);
            this.HorniPanel.Controls.Add(this.txtFilter);
            this.HorniPanel.Dock = DockStyle.Bottom;
            this.HorniPanel.Location = new System.Drawing.Point(0, 222);
            this.HorniPanel.Name = "HorniPanel";
            this.HorniPanel.Size = new System.Drawing.Size(752, 90);
            //
            // avLine1
            //
            this.avLine1.Av3Defect = true;
            this.avLine1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.avLine1.Dock = DockStyle.Top;
            this.avLine1.Enabled = false;
            this.avLine1.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.avLine1.Location = new System.Drawing.Point(0, 0);
            this.avLine1.Name = "avLine1";
            this.avLine1.Size = new System.Drawing.Size(752, 2);
            this.avLine1.TabIndex = 2;
            this.avLine1.TloustkaCary = 1;
            //
            // txtNazev
            //
            this.txtNazev.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) |
                AnchorStyles.Right)));
            this.txtNazev.Location = new System.Drawing.Point(64, 66);
            this.txtNazev.Name = "txtNazev";
            this.txtNazev.Size = new System.Drawing.Size(680, 20);
            this.txtNazev.TabIndex = 0;
            this.txtNazev.Text = "";
            this.txtNazev.TextChanged += new EventHandler(txtNazev_TextChanged);
            //
            // panelSProperty
            //
            this.panelSProperty.AutoScroll = true;
            this.panelSProperty.Controls.Add(this.tabFilter);
            this.panelSProperty.Dock = DockStyle.Fill;
            this.panelSProperty.Location = new System.Drawing.Point(0, 0);
            this.panelSProperty.Name = "panelSProperty";
            this.panelSProperty.Size = new System.Drawing.Size(752, 222);
            this.panelSProperty.TabIndex = 3;
            //
            // tabFilter
            //
            this.tabFilter.Controls.Add(this.tpgSimple);
            this.tabFilter.Controls.Add(this.tpgDetail);
            this.tabFilter.Controls.Add(this.tpgKriteria);
            this.tabFilter.Dock = DockStyle.Fill;
            this.tabFilter.ItemSize = new System.Drawing.Size(90, 20);
            this.tabFilter.Location = new System.Drawing.Point(0, 0);
            this.tabFilter.Name = "tabFilter";
            this.tabFilter.Padding = new System.Drawing.Point(15, 3);
            this.tabFilter.SelectedIndex = 0;
            this.tabFilter.Size = new System.Drawing.Size(752, 222);
            this.tabFilter.TabIndex = 0;
            this.tabFilter.SelectedIndexChanged += new EventHandler(this.tabFilter_SelectedIndexChanged);
            //
            // tpgSimple
            //
            this.tpgSimple.AutoScroll = true;
            this.tpgSimple.Location = new System.Drawing.Point(4, 26);
            this.tpgSimple.Name = "tpgSimple";
            this.tpgSimple.Size = new System.Drawing.Size(736, 192);
            this.tpgSimple.TabIndex = 0;
            this.tpgSimple.Text = "Zjednodušený ";
            //
            // tpgDetail
            //
            this.tpgDetail.AutoScroll = true;
            this.tpgDetail.Location = new System.Drawing.Point(4, 26);
            this.tpgDetail.Name = "tpgDetail";
            this.tpgDetail.Size = new System.Drawing.Size(736, 192);
            this.tpgDetail.TabIndex = 1;
            this.tpgDetail.Text = "Všechny položky";
            //
            // tpgExpert
            //
            this.tpgExpert.Controls.Add(this.gpExpert);
            this.tpgExpert.Controls.Add(this.eP_Sol_Exp);
            this.tpgExpert.Location = new System.Drawing.Point(4, 22);
            this.tpgExpert.Name = "tpgExpert";
            this.tpgExpert.Size = new System.Drawing.Size(736, 196);
            this.tpgExpert.TabIndex = 3;
            this.tpgExpert.Text = "Pokročilý výběr";
            //
            // gpExpert
            //
            this.gpExpert.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) |
                AnchorStyles.Right)));
            this.gpExpert.Controls.Add(this.btnUpravPodminkuExp);
            this.gpExpert.Controls.Add(this.btnPridejPodminkuExp);
            this.gpExpert.Controls.Add(this.btnOdeberPodminkyExp);
            this.gpExpert.Location = new System.Drawing.Point(640, 8);
            this.gpExpert.Name = "gpExpert";
            this.gpExpert.Size = new System.Drawing.Size(88, 184);
            this.gpExpert.TabIndex = 3;
            this.gpExpert.TabStop = false;
            this.gpExpert.Text = "Podmínky";
            //
            // btnUpravPodminkuExp
            //
            this.btnUpravPodminkuExp.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnUpravPodminkuExp.Location = new System.Drawing.Point(8, 48);
            this.btnUpravPodminkuExp.Name = "btnUpravPodminkuExp";
            this.btnUpravPodminkuExp.TabIndex = 3;
            this.btnUpravPodminkuExp.Text = "Upravit...";
            this.btnUpravPodminkuExp.Click += new EventHandler(this.btnUpravPodminkuExp_Click);
            //
            // btnPridejPodminkuExp
            //
            this.btnPridejPodminkuExp.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnPridejPodminkuExp.Location = new System.Drawing.Point(8, 20);
            this.btnPridejPodminkuExp.Name = "btnPridejPodminkuExp";
            this.btnPridejPodminkuExp.TabIndex = 1;
            this.btnPridejPodminkuExp.Text = "Přidat...";
            this.btnPridejPodminkuExp.Click += new EventHandler(this.btnPridejPodminkuExp_Click);
            //
            // btnOdeberPodminkyExp
            //
            this.btnOdeberPodminkyExp.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnOdeberPodminkyExp.Location = new System.Drawing.Point(8, 76);
            this.btnOdeberPodminkyExp.Name = "btnOdeberPodminkyExp";
            this.btnOdeberPodminkyExp.TabIndex = 2;
            this.btnOdeberPodminkyExp.Text = "Odebrat";
            this.btnOdeberPodminkyExp.Click += new EventHandler(this.btnOdeberPodminkyExp_Click);
            //
            // eP_Sol_Exp
            //
            this.eP_Sol_Exp.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) |
                AnchorStyles.Left) | AnchorStyles.Right)));
            this.eP_Sol_Exp.Appearance = EPSLook.SystemClasic;
            this.eP_Sol_Exp.Location = new System.Drawing.Point(4, 4);
            this.eP_Sol_Exp.Name = "eP_Sol_Exp";
            this.eP_Sol_Exp.Size = new System.Drawing.Size(628, 188);
            this.eP_Sol_Exp.TabIndex = 0;
            //
            // tpgKriteria
            //
            this.tpgKriteria.Controls.Add(this.cmdZrus);
            this.tpgKriteria.Controls.Add(this.cmdEdit);
            this.tpgKriteria.Location = new System.Drawing.Point(4, 26);
            this.tpgKriteria.Name = "tpgKriteria";
            this.tpgKriteria.Size = new System.Drawing.Size(744, 192);
            this.tpgKriteria.TabIndex = 2;
            this.tpgKriteria.Text = "Seznam kritérií";
            //
            // cmdZrus
            //
            this.cmdZrus.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.cmdZrus.Location = new System.Drawing.Point(664, 32);
            this.cmdZrus.Name = "cmdZrus";
            this.cmdZrus.TabIndex = 2;
            this.cmdZrus.Text = "Smazat";
            this.cmdZrus.Click += new EventHandler(this.cmdZrus_Click);
            //
            // cmdEdit
            //
            this.cmdEdit.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.cmdEdit.Location = new System.Drawing.Point(664, 8);
            this.cmdEdit.Name = "cmdEdit";
            this.cmdEdit.TabIndex = 1;
            this.cmdEdit.Text = "Upravit";
            this.cmdEdit.Click += new EventHandler(this.cmdEdit_Click);
            //
            // lblNazev
            //
            this.lblNazev.Location = new System.Drawing.Point(16, 66);
            this.lblNazev.Name = "lblNazev";
            this.lblNazev.Size = new System.Drawing.Size(39, 16);
            this.lblNazev.TabIndex = 1;
            this.lblNazev.Text = "Název:";
            //
            // lblVyraz
            //
            this.lblVyraz.Location = new System.Drawing.Point(16, 26);
            this.lblVyraz.Name = "lblVyraz";
            this.lblVyraz.Size = new System.Drawing.Size(36, 16);
            this.lblVyraz.TabIndex = 1;
            this.lblVyraz.Text = "Výraz:";
            //
            // txtFilter
            //
            this.txtFilter.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) |
                AnchorStyles.Right)));
            this.txtFilter.Location = new System.Drawing.Point(64, 26);
            this.txtFilter.Multiline = true;
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.ReadOnly = true;
            this.txtFilter.ScrollBars = ScrollBars.Vertical;
            this.txtFilter.Size = new System.Drawing.Size(680, 40);
            this.txtFilter.TabIndex = 0;
            this.txtFilter.Text = "";
            //
            // rbtAnd
            //
            this.rbtAnd.Checked = true;
            this.rbtAnd.Location = new System.Drawing.Point(64, 8);
            this.rbtAnd.Name = "rbtAnd";
            this.rbtAnd.Size = new System.Drawing.Size(120, 14);
            this.rbtAnd.TabIndex = 3;
            this.rbtAnd.TabStop = true;
            this.rbtAnd.Text = "A zároveň (AND)";
            //
            // rbtOr
            //
            this.rbtOr.Location = new System.Drawing.Point(192, 8);
            this.rbtOr.Name = "rbtOr";
            this.rbtOr.Size = new System.Drawing.Size(120, 14);
            this.rbtOr.TabIndex = 4;
            this.rbtOr.Text = "Nebo (OR)";
            //
            // frmFilterProGrid
            //
            this.Controls.Add(this.panelSProperty);
            NadpisNadForm = "Výběrové podmínky";
            this.Name = "frmFilterProGrid";
            this.Size = new System.Drawing.Size(752, 344);
            this.Load += new EventHandler(this.frmFilterProGrid_Load);
            this.Controls.SetChildIndex(this.DolniPanel, 0);
            this.Controls.SetChildIndex(this.HorniPanel, 0);
            this.Controls.SetChildIndex(this.panelSProperty, 0);
            this.DolniPanel.ResumeLayout(false);
            this.HorniPanel.ResumeLayout(false);
            this.panelSProperty.ResumeLayout(false);
            this.tabFilter.ResumeLayout(false);
            this.tpgKriteria.ResumeLayout(false);
            this.tpgExpert.ResumeLayout(false);
            this.gpExpert.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void getFocus(object sender, EventArgs e)
        {
        }
        private void lostFocus(object sender, EventArgs e)
        {
        }

    }
}
