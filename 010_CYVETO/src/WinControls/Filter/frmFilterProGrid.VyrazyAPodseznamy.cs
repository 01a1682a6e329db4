/*
 * Runs the filter dialog across its tabs: criteria, simple, detail, expert and history. It keeps
 * the save menu and the AND/OR radio buttons in step with the selected tab and mode, moves filter
 * controls between the simple and detail pages, and turns the stored filter into a readable Czech
 * description and an SQL WHERE clause. filterDB holds the current grid-syntax expression,
 * optionally followed by OddelovacHistWheru and a history part; the description and SQL builders
 * both split it at that separator. textChanged is the central refresh that most handlers call
 * after changing state. Sublist filters push join and where fragments into an IDataSource, and
 * history SQL fills a temp table once before filtering against it.
 */
using System;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using System.Collections;
using System.Data;
using CYVETO.CYVETOFramework.Values;
using System.Collections.Generic;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.WinControls.BasicForms;

namespace CYVETO.WinControls.Filter
{
	public partial class frmFilterProGrid : frmUlozAPridej
    {
        #region Properties
        /// <summary>
        /// Sets which save-menu items are visible for the selected tab. Saving is hidden on the
        /// criteria page. The simple and detail pages allow it unless expertMode is 2, and the
        /// expert and history pages allow it only when their own mode is 2. The default-settings
        /// item shows only on the simple page. An unknown tab name is ignored unless
        /// Enviroment.JsemNaProseku() returns true, in which case it throws.
        /// </summary>
        private void refreshBtnUloz()
        {
            switch (tabFilter.SelectedTab.Name)
            {
                case "tpgKriteria":
                    btnUloz.ItemUloz.Visible = false;
                    btnUloz.ItemVychoziNastaveni.Visible = false;
                    break;
                case "tpgSimple":
                    if (expertMode != 2)
                    {
                        btnUloz.ItemUloz.Visible = true;
                        btnUloz.ItemVychoziNastaveni.Visible = true;
                    }
                    else
                    {
                        btnUloz.ItemUloz.Visible = false;
                        btnUloz.ItemVychoziNastaveni.Visible = false;
                    }
                    break;
                case "tpgDetail":
                    if ((this.filterProPodSeznam) || (expertMode == 2))
                    {
                        btnUloz.ItemUloz.Visible = false;
                    }
                    else
                    {
                        btnUloz.ItemUloz.Visible = true;
                    }
                    btnUloz.ItemVychoziNastaveni.Visible = false;
                    break;
                case "tpgExpert":
                    btnUloz.ItemUloz.Visible = (expertMode == 2);
                    btnUloz.ItemVychoziNastaveni.Visible = false;
                    break;
                case "tpgHistorie":
                    btnUloz.ItemUloz.Visible = (histMode == 2);
                    btnUloz.ItemVychoziNastaveni.Visible = false;
                    break;
                default:
                    if (Enviroment.JsemNaProseku())
                        throw new Exception("refreshBtnUloz: nedefinovaná záložka.");
                    break;
            }
            // Save-and-add always follows the plain save item, so each case only has to decide
            // ItemUloz.
            btnUloz.ItemUlozAPridej.Visible = btnUloz.ItemUloz.Visible;
            btnUloz.RefreshMenu();
        }

        /// <summary>
        /// Enables AND/OR on the simple, detail and history pages only. The expertMode check
        /// afterwards overrides every tab, so with expertMode 2 both buttons stay disabled whatever
        /// page is shown.
        /// </summary>
        private void refreshRadioButtons()
        {
            switch (tabFilter.SelectedTab.Name)
            {
                case "tpgKriteria":
                    this.rbtAnd.Enabled = false;
                    this.rbtOr.Enabled = false;
                    break;
                case "tpgSimple":
                    this.rbtAnd.Enabled = true;
                    this.rbtOr.Enabled = true;
                    break;
                case "tpgDetail":
                    this.rbtAnd.Enabled = true;
                    this.rbtOr.Enabled = true;
                    break;
                case "tpgExpert":
                    this.rbtAnd.Enabled = false;
                    this.rbtOr.Enabled = false;
                    break;
                case "tpgHistorie":
                    this.rbtAnd.Enabled = true;
                    this.rbtOr.Enabled = true;
                    break;
                default:
                    if (Enviroment.JsemNaProseku())
                        throw new Exception("refreshRadioButtons: nedefinovaná záložka.");
                    break;
            }
            if (expertMode == 2)
            {
                this.rbtAnd.Enabled = false;
                this.rbtOr.Enabled = false;
            }
            btnUloz.RefreshMenu();
        }

        /// <summary>
        /// Saving is allowed only when no additional parameter expression is set and there is
        /// something to store: either a non-empty filterDB or at least one sublist where-object. A
        /// null array from getAvSeznamySCudlyWhere counts as zero sublists.
        /// </summary>
        private bool canSave()
        {
            bool ret = false;
            int c = 0;
            WinControls.CiselnikyWhere.AvSeznamSCudlyWhere[] b = getAvSeznamySCudlyWhere(true, null);
            if (b != null)
            {
                c = b.Length;
            }

            if (string.IsNullOrEmpty(addParamVyraz))
            {
                if ((!string.IsNullOrEmpty(filterDB)) || (c > 0))
                {
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// provadejSelIxCh lets code switch tabs without rebuilding. Otherwise the target page is
        /// rebuilt from the current simple-control list, the window height is optionally adjusted,
        /// and textChanged refreshes buttons and the filter text.
        /// </summary>
        private void tabFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.provadejSelIxCh)
            {
                sestavFilter(tabFilter.SelectedTab.Name, vratSimple(null, pannaSimpleFiltr | pannaDetailFiltr), tabFilter.SelectedTab.Name);
                if (poTabChangeNastavVyskuOkna)
                {
                    nastavVyskuOkna();
                }
                textChanged(null, null);
            }
        }

        /// <summary>
        /// Uses the dialog's current filterDB, additional expression, definition and logic
        /// operator.
        /// </summary>
        public string SestavCzFilterSimplDetailHist(WinControls.CiselnikyWhere.AvSeznamSCudlyWhere[] podSeznamy)
        {
            return SestavCzFilterSimplDetailHist(filterDB, this.addParamVyraz, this.predanaDefinice, this.getLogicOperator(), podSeznamy);
        }

        /// <summary>
        /// Builds the Czech description of a filter. logicOperator is concatenated directly, so it
        /// must carry its own spaces. With addParamVyraz "A", where "B" and operator " and ", the
        /// text described is "A and B". If where is empty, it is just "A".
        /// </summary>
        public static string SestavCzFilterSimplDetailHist(string where, string addParamVyraz, cDefiniceFiltru predanaDefinice, string logicOperator, WinControls.CiselnikyWhere.AvSeznamSCudlyWhere[] podSeznamy)
        {
            string txtFilter = "";
            if (!string.IsNullOrEmpty(addParamVyraz))
           {
               where = addParamVyraz + (string.IsNullOrEmpty(where) ? "" : logicOperator + where);
           }

            // filterDB may carry a history part after OddelovacHistWheru. The separator is swapped
            // for a single control character so that String.Split, which splits on characters, can
            // cut at it. For example, "X=1" + separator + "H" yields a[0] "X=1" and a[1] "H".
            if ((where != null) && (where.IndexOf(OddelovacHistWheru) > -1))
            {
                string[] a = where.Replace(OddelovacHistWheru, Convert.ToChar(17).ToString()).Split(Convert.ToChar(17).ToString().ToCharArray());
                                
                txtFilter = FilterSluzby.VratCSSynataxi(a[0], predanaDefinice.ColumnNames, predanaDefinice.Names, predanaDefinice.Types, podSeznamy, logicOperator);
                // With no history text after the separator, only the main part is described.
                if ((a[1] != null) && (a[1] != ""))
                {
                    string historie = FilterSluzby.VratCSSynataxi(a[1], columnNamesHist, publicNamesHist, columnTypesHist, null, logicOperator);
                    if ((txtFilter != null) && (txtFilter != ""))
                    {
                        // Both parts present: the main text is wrapped in parentheses and joined
                        // to the history text with a Czech connective chosen by whether the
                        // trimmed operator is "or".
                        txtFilter = "(" + txtFilter + ") " + ((logicOperator.Trim().ToLower() == "or") ? "nebo" : "a zároveň") + " (dle historie: " + historie + ")";
                    }
                    else
                    {
                        txtFilter = "Dle historie: " + historie; 
                    }
                }
                    
            }
            else
            {
                txtFilter = FilterSluzby.VratCSSynataxi(where, predanaDefinice.ColumnNames, predanaDefinice.Names, predanaDefinice.Types, podSeznamy, logicOperator);
            }
            
            return txtFilter;
        }

        /// <summary>
        /// Rebuilds filterDB from the simple/detail expression and appends the history expression
        /// behind OddelovacHistWheru, so the split in the builders recovers both parts. It then
        /// refreshes the description box. The save item's enabled state is changed only when the
        /// definition reads from SQL Server.
        /// </summary>
        private void sestavFilterSimplDetailHist()
        {
            string whereTmp = sestavVyraz();
            string histWhere = null;
            if (tpgHistorie != null)
            {
                histWhere = eP_Sol_Hist.VratWhere(false);
            }
            if ((histWhere != null) && (histWhere != ""))
            {
                histWhere = OddelovacHistWheru + histWhere;
                whereTmp += histWhere;
            }
            this.filterDB = whereTmp;            

            this.txtFilter.Text = SestavCzFilterSimplDetailHist(getAvSeznamySCudlyWhere(false, null));

            if (predanaDefinice.ReadFromSQLServer)
            {
                if (this.canSave())
                {
                    ItemUlozEnabled = true;
                }
                else
                {
                    ItemUlozEnabled = false;
                }
            }
        }


        /// <summary>
        /// Delegates to the static builder with the dialog's fields. tablaUzNaplnena is passed by
        /// ref so a fill done there is remembered. Once the temp table has been filled,
        /// PromaznoutCTempFiltrHistorie is set.
        /// </summary>
        private string vratSqlWhereSimplDetailHist()
        {
            string ret = VratSqlWhereSimplDetailHist(filterDB, predanaDefinice, this.getLogicOperator(), ref tablaUzNaplnena, primaryTableName, primaryTablePrefix, nazevProcProNaplneniTmpHist, idProTempHist, filterProPodSeznam);
            if (tablaUzNaplnena)
            {
                PromaznoutCTempFiltrHistorie = true;
            }
            return ret;
        }

        /// <summary>
        /// Converts filterDB to SQL. The main part goes through ConvertGridSyntaxToSQLWhere; the
        /// history part becomes an id subquery from VratSqlWhereHist. With both parts, the result
        /// is " (main" + operator + "history)". For a sublist filter (podSeznam), a main result
        /// that reads "1=1" once spaces are removed becomes null, so an empty sublist filter adds
        /// no condition.
        /// </summary>
        public static string VratSqlWhereSimplDetailHist(string filterDB, cDefiniceFiltru predanaDefinice, string logicOperator, ref bool tablaUzNaplnena, string primaryTableName, string primaryTablePrefix, string nazevProcProNaplneniTmpHist, string idProTempHist, bool podSeznam)
        {
            string ret = "";
            if ((filterDB != null) && (filterDB.IndexOf(OddelovacHistWheru) > -1))
            {
                string[] a = filterDB.Replace(OddelovacHistWheru, Convert.ToChar(17).ToString()).Split(Convert.ToChar(17).ToString().ToCharArray());

                ret = FilterSluzby.ConvertGridSyntaxToSQLWhere(a[0], predanaDefinice.ColumnNames, predanaDefinice.Types, predanaDefinice.SQLColumnNames, !podSeznam);
                if (podSeznam && (ret != null) && (ret.Replace(" ", "") == "1=1"))
                {
                    ret = null;
                }
                if ((a[1] != null) && (a[1] != ""))
                {
                    string histWhere = VratSqlWhereHist(a[1], ref tablaUzNaplnena, primaryTableName, primaryTablePrefix, nazevProcProNaplneniTmpHist, idProTempHist);
                    if ((ret != null) && (ret != ""))
                    {
                        ret = " (" + ret + logicOperator + histWhere + ")";
                    }
                    else
                    {
                        ret = histWhere;
                    }
                }
                    
            }
            else
            {
                ret = FilterSluzby.ConvertGridSyntaxToSQLWhere(filterDB, predanaDefinice.ColumnNames, predanaDefinice.Types, predanaDefinice.SQLColumnNames, !podSeznam);
                if (podSeznam && (ret != null) && (ret.Replace(" ", "") == "1=1"))
                {
                    ret = null;
                }
            }
            return ret;
        }

        /// <summary>
        /// Fills the history temp table at most once per flag. It runs the named procedure with the
        /// session id, the converted history WHERE, and the object name and temp id as extra
        /// parameters, then sets tablaUzNaplnena. The table and procedure names are checked only
        /// before a fill, and an OnlyInformationException is thrown if either is missing.
        /// </summary>
        public static string VratSqlWhereHist(string histWhere, ref bool tablaUzNaplnena, string primaryTableName, string primaryTablePrefix, string nazevProcProNaplneniTmpHist, string idProTempHist)
        {
            if (!tablaUzNaplnena)
            {
                if ((primaryTableName == null) || (primaryTableName == ""))
                {
                    throw new OnlyInformationException("Není specifikován název tabulky pro vyhledávání dle historie.");
                }
                if ((nazevProcProNaplneniTmpHist == null) || (nazevProcProNaplneniTmpHist == ""))
                {
                    throw new OnlyInformationException("Není specifikován název procedury pro vyhledávání dle historie.");
                }

                string histWhereSql = FilterSluzby.ConvertGridSyntaxToSQLWhere(histWhere, columnNamesHist, columnTypesHist, columnNamesHist);
                
                Hashtable h = new Hashtable();
                h.Add("object", primaryTableName);
                h.Add("idProTemp", idProTempHist);
                cBaseDataCommunication.VratTabulkuZSQL(nazevProcProNaplneniTmpHist, Session.Current.ID, histWhereSql, h);
                tablaUzNaplnena = true;
            }
            // With prefix "t" and id "abc", the result is " (t.id in (select idObjektu from
            // dbo.cTempFiltrHistorie where id = 'abc')) ". Single quotes in the id are doubled as
            // SQL literal escaping, and a null id becomes an empty literal.
            string s = " (";
            if ((primaryTablePrefix != null) && (primaryTablePrefix != ""))
            {
                s += primaryTablePrefix + ".";
            }
            s += "id in (select idObjektu from dbo.cTempFiltrHistorie where id = '" + (idProTempHist ?? "").Replace("'", "''") + "')) ";
            return s;
        }
        #endregion

        
        /// <summary>
        /// Central refresh, skipped while provadejtextCh is false. It updates buttons and radio
        /// buttons, then rebuilds filterDB and the description from whichever page is active.
        /// Afterwards it moves expertMode and histMode between 0 and 1 depending on whether a
        /// filter exists. It can only enable the save item, never disable it.
        /// </summary>
        private void textChanged(object sender, System.EventArgs e)
        {
            if (this.provadejtextCh)
            {
                refreshBtnUloz();
                refreshRadioButtons();
                if (this.tabFilter.SelectedTab == this.tpgKriteria)
                {
                    txtNazev.Enabled = false;
                    DataRow dr = grid.CurrentDataRow;
                    if (dr != null)
                   {
		                try
		                {
		                    // Reading any column of the grid's placeholder new row throws
		                    // RowNotInTableException; that is how a new row is told apart from a
		                    // stored criterion.
		                    String foo  = dr["logicOperator"].ToString();
		                }
		                catch (System.Data.RowNotInTableException)
                        {
		                    dr = null; // najeto na záznam nového řádku gridu
		                }
		                catch (System.Exception)
		                {
		                    throw;
		                }
		              }
                    nastavFilterPodleDR(dr, false);
                    txtNazev.Enabled = true;
                }
                else if (this.tabFilter.SelectedTab == this.tpgHistorie)
                {
                    eP_Sol_Hist_ExpressionChanged(null, null);
                }
                else if (this.tabFilter.SelectedTab == this.tpgExpert)
                {
                    filterDB = eP_Sol_Exp.VratWhere(false);
                    this.txtFilter.Text = FilterSluzby.VratCSSynataxi(filterDB, this.predanaDefinice.ColumnNames, predanaDefinice.Names, predanaDefinice.Types, getAvSeznamySCudlyWhere(false, null), getLogicOperator());
                }
                else
                {
                    // The name box is reset to the definition's name only when arriving from
                    // another tab, so text typed on the same tab is kept.
                    if ((lastTabSelected != tabFilter.SelectedTab.Name))
                    {
                        this.txtNazev.Text = predanaDefinice.Nazev.Trim();
                    }

                    // When editclick is set, only filterDB is rebuilt and the description is left
                    // as is. The flag is consumed here.
                    if (!editclick)
                        sestavFilterSimplDetailHist();
                    else
                    {
                       filterDB = sestavVyraz();
                       editclick = false;
                    }
                }

                lastTabSelected = tabFilter.SelectedTab.Name;
               
                if (filterProPodSeznam)
                {
                    txtNazev.Enabled = false;
                }
                
                // With an empty filter, a mode of 1 falls back to 0 unless the other mode is 2.
                // With a non-empty filter and an expression present, expertMode 0 is raised to 1.
                // Mode 2 is never changed here.
                if (this.tabFilter.SelectedTab != this.tpgKriteria)
                {
                    if (filterDB == null || filterDB == "")
                    {
                        if ((expertMode == 1) && (histMode != 2))
                        {
                            ExpertMode = 0;
                        }
                        if ((histMode == 1) && (expertMode != 2))
                        {
                            HistMode = 0;
                        }
                    }
                    else
                    {   
                        if ((this.sestavVyraz() != null) || (addParamVyraz != null))
                        {   
                            if (expertMode == 0)
                            {
                                ExpertMode = 1;
                            }
                        }
                    }
                }
                if (canSave())
                {
                    ItemUlozEnabled = true;
                }
                btnUloz.RefreshMenu();
            }
        }
        
        

        /// <summary>
        /// On the simple page, the clicked button's UID identifies the label, editor and button of
        /// one field; all of them are sent back to the detail page. On the detail page, the clicked
        /// field is given a simple-page position below everything already placed there.
        /// </summary>
        private void buttonClicked(object sender, System.EventArgs e)
        {
            if (this.tabFilter.SelectedTab == tpgSimple)
            {
                btnUloz.ItemVychoziNastaveni.Enabled = true;
                string uid = ((AvButton)sender).UID;
                int minTop = ((AvButton)sender).Top;
                int maxHeight = 0;
                for (int i = 0; i < tpgSimple.Controls.Count; i++)
                {
                    Control ctrl = tpgSimple.Controls[i];
                    if ((ctrl != null) && (((CYVETO.WinControls.Interfaces.IUID)ctrl).UID == uid))
                    {
                       // Adding a control to tpgDetail removes it from tpgSimple.Controls, so the
                       // index is stepped back to avoid skipping the next control.
                       vymazCtrlZeSimplu(ctrl, ref maxHeight);
                       i--;
                    }
                }

                // Controls below the removed field move up by the tallest removed control's
                // height. Their stored simple positions add the scroll offset, so they stay in
                // content coordinates rather than visible coordinates.
                foreach (Control c in this.tpgSimple.Controls)
                {
                    if ((c != null) && (c.Top > minTop) && (c.Name.ToString() != "cmdShowDefault") && (c.Name.ToString() != "cmdAddSimple"))
                    {
                        c.Top -= maxHeight;
                        if ((c is WinControls.Filter.AvLabelProFilter))
                        {
                                ((WinControls.Filter.AvLabelProFilter)c).TopProSimple = c.Top + tpgSimple.VerticalScroll.Value;
                        }
                        if ((c is WinControls.Interfaces.IWhereAbleControl))
                        {
                            ((WinControls.Interfaces.IWhereAbleControl)c).TopProSimple = c.Top + tpgSimple.VerticalScroll.Value;
                        }
                        if ((c is WinControls.Filter.AvButtonProFilter))
                        {
                           ((WinControls.Filter.AvButtonProFilter)c).TopProSimple = c.Top + tpgSimple.VerticalScroll.Value;
                        }
                    }
                }
                textChanged(null, null);
            }
            else if (this.tabFilter.SelectedTab == tpgDetail)
            {
                btnUloz.ItemVychoziNastaveni.Enabled = true;

                ((AvButton)sender).Enabled = false;
                string uid = ((AvButton)sender).UID;

                // maxPos becomes the lowest bottom edge, in scrolled coordinates, among the
                // simple-page controls and the detail controls already assigned to the simple page
                // (TopProSimple > -1). It starts at 10, so an empty page places the field at 10.
                int maxPos = 10;
                foreach (Control c in this.tpgSimple.Controls)
                {
                    if ((c != null) && (c.Name.ToString() != "cmdAddSimple") && (c.Name.ToString() != "cmdShowDefault"))
                    {
                        if ((this.tpgSimple.VerticalScroll.Value + c.Top + c.Height) >= maxPos)
                        {
                            maxPos = this.tpgSimple.VerticalScroll.Value + c.Top + c.Height;
                        }
                        if ((c is WinControls.Interfaces.IWhereAbleControl))
                        {
                            ((WinControls.Interfaces.IWhereAbleControl)c).TabIndexProSimple = c.Top;
                        }
                    }
                }

                foreach(Control c in this.tpgDetail.Controls)
                {
                    if ((c != null) && (c is WinControls.Interfaces.IWhereAbleControl))
                    {
                        if (((WinControls.Interfaces.IWhereAbleControl)c).TopProSimple > -1)
                        {
                            if ((((WinControls.Interfaces.IWhereAbleControl)c).TopProSimple + c.Height) >= maxPos)
                            {
                                maxPos = ((WinControls.Interfaces.IWhereAbleControl)c).TopProSimple + c.Height;
                            }
                            ((WinControls.Interfaces.IWhereAbleControl)c).TabIndexProSimple = ((WinControls.Interfaces.IWhereAbleControl)c).TopProSimple;
                        }
                    }
                }

                // Each control of the clicked field remembers its current detail position and tab
                // order, and gets maxPos as its simple-page position and tab index.
                foreach (Control c in this.tpgDetail.Controls)
                {
                    if ( (c != null) && (((CYVETO.WinControls.Interfaces.IUID)c).UID == uid))
                    {
                        if ((c is WinControls.Filter.AvButtonProFilter))
                        {
                            ((WinControls.Filter.AvButtonProFilter)c).TopProDetail = c.Top + tpgDetail.VerticalScroll.Value;
                            ((WinControls.Filter.AvButtonProFilter)c).TopProSimple = maxPos;
                        }
                        if ((c is WinControls.Filter.AvLabelProFilter))
                        {
                            ((WinControls.Filter.AvLabelProFilter)c).TopProDetail = c.Top + tpgDetail.VerticalScroll.Value;
                            ((WinControls.Filter.AvLabelProFilter)c).TopProSimple = maxPos;
                        }
                        if ((c is WinControls.Interfaces.IWhereAbleControl))
                        {
                            ((WinControls.Interfaces.IWhereAbleControl)c).TopProDetail = c.Top + tpgDetail.VerticalScroll.Value;
                            ((WinControls.Interfaces.IWhereAbleControl)c).TabIndexProDetail = c.TabIndex;
                            ((WinControls.Interfaces.IWhereAbleControl)c).TopProSimple = maxPos;
                            ((WinControls.Interfaces.IWhereAbleControl)c).TabIndexProSimple = maxPos;
                        }
                    }
                }
            }
            btnUloz.RefreshMenu();
        }


        /// <summary>
        /// Stores the simple-page control list in the user configuration under the definition's
        /// uid, unless both pristine flags are set. The uids are joined with "|": ["a","b"] gives
        /// "a|b|", and the trailing separator is trimmed to "a|b". A separator left on its own
        /// becomes empty.
        /// </summary>
        private void saveToXML(string defUid)
        {
            if ((!pannaSimpleFiltr) || (!pannaDetailFiltr))
            {
                ArrayList simpleUids = vratSimple(null, false);
                string ret = "";
                foreach (object field in simpleUids)
                {
                    ret += field.ToString() + "|";
                }
                if (ret.EndsWith("|"))
                {
                    ret = ret.Substring(0, ret.Length - 1);
                }
                if (ret == "|")
                {
                    ret = "";
                }
                string uidString = "AvSeznamSimpleFilterSettings\\SimpleControls\\" + defUid;
                CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.SetProperty(uidString, ret);
            }
        }

        /// <summary>
        /// Reads the same configuration key that saveToXML writes. The literal passed as the
        /// default is what callers compare against to detect that nothing was stored.
        /// </summary>
        private string ReadFromXML(string defUid)
        {
            string uidString = "AvSeznamSimpleFilterSettings\\SimpleControls\\" + defUid;
            string ret = CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.GetProperty(uidString, "houby");
            return ret;
        }

        /// <summary>
        /// Metoda podle zadané cale a třídy ovladacího prvku jej smaže ze zvolené plochy.
        /// </summary>
        /// <param name="ctrl"></param>
        void vymazCtrlZeSimplu(Control ctrl, ref int maxHeight)
        {
            if (ctrl.Height > maxHeight)
            {
                maxHeight = ctrl.Height;
            }
            if ((ctrl is WinControls.Filter.AvLabelProFilter))
            {
                ((WinControls.Filter.AvLabelProFilter)ctrl).TopProSimple = -1;
                this.tpgDetail.Controls.Add(ctrl);
                ctrl.Top = ((WinControls.Filter.AvLabelProFilter)ctrl).TopProDetail - tpgDetail.VerticalScroll.Value;
            }
            if ((ctrl is WinControls.Interfaces.IWhereAbleControl))
            {
                ((WinControls.Interfaces.IWhereAbleControl)ctrl).TopProSimple = -1;
                this.tpgDetail.Controls.Add(ctrl);
                ctrl.Top = ((WinControls.Interfaces.IWhereAbleControl)ctrl).TopProDetail - tpgDetail.VerticalScroll.Value;
                ctrl.TabIndex = ((WinControls.Interfaces.IWhereAbleControl)ctrl).TabIndexProDetail;
            }
            if ((ctrl is WinControls.Filter.AvButtonProFilter))
            {
                ((WinControls.Filter.AvButtonProFilter)ctrl).TopProSimple = -1;
                this.tpgDetail.Controls.Add(ctrl);
                ctrl.Top = ((WinControls.Filter.AvButtonProFilter)ctrl).TopProDetail - tpgDetail.VerticalScroll.Value;
                // Buttons on the detail page show "<" and are re-enabled so the field can be sent
                // to the simple page again.
                ctrl.Text = "<";
                ctrl.Enabled = true;
            }
        }

        // handler show default menu
        private void cmdShowDefault_Click(object sender, EventArgs e)
        {
            // Empties the simple page, except its two command buttons, into the detail page, and
            // then rebuilds it from the saved setting. Empty, separator-only or default values
            // leave the page empty. Any error is passed to CYVETOErrors.UserErrors rather than
            // propagated.
            try
            {
                ((AvMenuItem)sender).Enabled = false;
                btnUloz.RefreshMenu();

                tpgSimple.Update();
                int maxHeight = 0;
                for (int i =0; i < tpgSimple.Controls.Count; i++)
                {
                    if ((tpgSimple.Controls[i].Name.ToString() != "cmdShowDefault") && (tpgSimple.Controls[i].Name.ToString() != "cmdAddSimple"))
                    {
                        vymazCtrlZeSimplu(tpgSimple.Controls[i], ref maxHeight);
                        i--;
                    }
                }

                string simpleUids = FilterSluzby.SimpleFilterSettingReadFromXML(this.predanaDefinice.UID);
                if ((simpleUids != null) &&
                    (simpleUids != "") &&
                    (simpleUids != "houby") &&
                    (simpleUids != "|"))
                {
                    pannaSimpleFiltr = true;
                    sestavFilter("tpgSimple", vratSimple(simpleUids, false), "tpgSimple");
                }
            }
            catch (Exception ex)
            {
                CYVETOErrors.UserErrors(ex);
            }
        }

        #region filter pro podseznam


        #region parametry pro filtr v podseznamu
        /// <summary>
        /// Nachystá parametry pro startovaný filtr v podseznamu focusOn
        /// </summary>
        /// <param name="pra">Datasource předané z podseznamu.</param>
        /// <param name="nazevImpFiltru">Název importovaného filtru.</param>
        public void PridejParametryPodSeznamu(CYVETO.CYVETOFramework.IDataSource pra, string nazevImpFiltru)
        {
            // When an imported filter name is given and found in the grid, that criterion is
            // loaded and parsed into the detail page before the sublist parameters are attached.
            if ((nazevImpFiltru != null) && (nazevImpFiltru != ""))
            {
                if (grid.SelectRows("name", nazevImpFiltru) > -1)
                {
                    nastavFilterPodleDR(grid.CurrentDataRow, true);
                    rozeberVyraz("tpgDetail", tabFilter.SelectedTab.Name, true);
                }
            }
            this.pridejParametryPodSeznamu(pra);
            
        }

        /// <summary>
        /// On the criteria page, the sublist where-objects come from the criteria reader; on the
        /// other pages, they come from the simple/detail controls.
        /// </summary>
        public WinControls.CiselnikyWhere.AvSeznamSCudlyWhere[] GetAvSeznamSCudlyWhereObecne()
        {
            WinControls.CiselnikyWhere.AvSeznamSCudlyWhere[] ret;  
            if (tabFilter.SelectedTab == tpgKriteria)
            {
                ret = getAvSeznamySCudlyWhereCriteria(true, null, null, null);
            }
            else
            {
                ret = getAvSeznamySCudlyWhere(true, null);
            }
            return ret;
        }

        /// <summary>
        /// With procSyntax "P", alias "a", parent column "idP" and mapping "t.id", the result is
        /// "\n left join (P) a on (a.idP = t.id ) ".
        /// </summary>
        private string getSingleJoinSyntax(string procSyntax, string alias, string parentIdSqlName, string parentIdSqlColumnMapping)
        {
            string singleJoin = null;
            singleJoin = "\n left join (" + procSyntax + ") " + alias + " on (" +
                alias + "." + parentIdSqlName + " = " + parentIdSqlColumnMapping + " ) ";
            return singleJoin;
        }

        /// <summary>
        /// Concatenates one left join per sublist that has a non-empty Syntax. Each join links the
        /// sublist's parent-id column to the base list's id mapping. Returns null when there is no
        /// sublist or none qualifies.
        /// </summary>
        private string getJoinSyntax()
        {
            string joinSyntax = null;
            WinControls.CiselnikyWhere.AvSeznamSCudlyWhere[] b;
            if (tabFilter.SelectedTab == tpgKriteria)
            {
                b = getAvSeznamySCudlyWhereCriteria(true, null, null, null);
            }
            else
            {
                b = getAvSeznamySCudlyWhere(false, null);
            }
            if (b == null)
            {
                return joinSyntax;
            }
            
            foreach (WinControls.CiselnikyWhere.AvSeznamSCudlyWhere c in b)
            {
                if ((c.Syntax != null) && (c.Syntax.Length >= 1))
                {
                    string slychavka = c.GetSqlSyntax();
                    // Doubles single quotes, then collapses any resulting quadruple back to a
                    // double: "a'b" becomes "a''b", and an already escaped "a''b" stays "a''b".
                    // The joined text gets the same treatment again at the end.
                    slychavka = slychavka.Replace("'", "''").Replace("''''", "''");
                    string podSel = c.SeznamSCudlyObject.GetSQLSyntax(slychavka);
                    string alias = c.SeznamSCudlyObject.GetAlias();
                    string parentIdSqlName = ((CYVETO.WinControls.Prizpusobeni.ISeznamSCudlySeVsemaVlastnostma)c.SeznamSCudlyObject.SeznamSCudly).IdParentSQLColumnName;
                    string parentIdSqlColumnMapping = ((CYVETO.WinControls.Prizpusobeni.ISeznamSCudlySeVsemaVlastnostma)this.predanaDefinice.BaseSeznam).IdSqlColumnMaping;
                    string singleJoin = getSingleJoinSyntax(podSel, alias, parentIdSqlName, parentIdSqlColumnMapping);
                    
                    
                    joinSyntax += singleJoin;
                }
            }
            if (joinSyntax != null)
            {
                joinSyntax = joinSyntax.Replace("'", "''").Replace("''''", "''");
            }
            return joinSyntax;
        }

        /// <summary>
        /// Requires a joined row for each active sublist. With aliases a and b, it returns "(a.id
        /// is not null and b.id is not null)". The Substring drops the final five-character " and
        /// ". It returns "" when there are no sublists.
        /// </summary>
        private string getPodseznamyWhere()
        {
            string wherePodSeznam = "(";
            WinControls.CiselnikyWhere.AvSeznamSCudlyWhere[] b;
            if (tabFilter.SelectedTab == tpgKriteria)
            {
                b = getAvSeznamySCudlyWhereCriteria(true, null, null, null);
            }
            else
            {
                b = getAvSeznamySCudlyWhere(false, null);
            }

            if (b == null)
            {
                return "";
            }
           
            foreach (WinControls.CiselnikyWhere.AvSeznamSCudlyWhere c in b)
            {
                if ((c.Syntax != null) && (c.Syntax.Length >= 1))
                {
                    string alias = c.SeznamSCudlyObject.GetAlias();
                    wherePodSeznam += alias + ".id is not null and ";
                }
            }
            if (wherePodSeznam == "(")
            {
                return ""; // Žádný podseznam není vybrán.
            }
            wherePodSeznam = wherePodSeznam.Substring(0, wherePodSeznam.Length - 5);
            wherePodSeznam += ")";
            return wherePodSeznam;
        }

        /// <summary>
        /// Writes the sublist filter into the data source. A previous "join" entry is replaced, or
        /// only removed when no join is needed. The sublist condition is appended to any existing
        /// Where with " and ", and an empty result is stored as null.
        /// </summary>
        private void pridejParametryPodSeznamu(IDataSource pra)
        {
            string joinSyntax = null;
            string podSeznamyWhere = null;

            Hashtable hash = new Hashtable();
            hash = pra.AdditionalParms;
            if (hash.Contains("join"))
            {
                hash.Remove("join");
            }
            if ((joinSyntax == null) || (joinSyntax == "|"))
            {
                joinSyntax = getJoinSyntax();
            }
            if ((joinSyntax != null) && (joinSyntax.Length > 0))
            {
                hash.Add("join", joinSyntax);
            }

            if ((podSeznamyWhere == null) || (podSeznamyWhere == ""))
            {
                podSeznamyWhere = getPodseznamyWhere();
            }
            string operatorAnd = " and ";
            if ((podSeznamyWhere == null) || (podSeznamyWhere.Length < 1))
            {
                operatorAnd = "";
            }
            if ((pra.Where != null) && (pra.Where.Length > 0))
            {
                pra.Where = pra.Where + operatorAnd + podSeznamyWhere;
            }
            else
            {
                pra.Where = podSeznamyWhere;
            }
            if ((pra.Where != null) && (pra.Where.Length < 1))
            {
                pra.Where = null;
            }

            pra.AdditionalParms = hash;
        }
        #endregion

        /// <summary>
        /// Copies a sublist's load parameters into hash, skipping the "select" key in any letter
        /// case. Keys are prefixed with the sublist's SQL object name and "$". Hashtable.Add throws
        /// on a key that is already present, and copying Values into a string array requires every
        /// value to be a string.
        /// </summary>
        private void addParametrsToHash(WinControls.CiselnikyWhere.AvSeznamSCudlyWhere sez, Hashtable hash)
        {
                string table = ((WinControls.Interfaces.ISeznamProMenu)sez.SeznamSCudlyObject.SeznamSCudly).ObjektProLoad.SQLObjectName;
                Hashtable pa = ((WinControls.Interfaces.ISeznamProMenu)sez.SeznamSCudlyObject.SeznamSCudly).ObjektProLoad.AdditionalParms;
                string[] t = new String[pa.Keys.Count];
                pa.Keys.CopyTo(t, 0);
                string[] u = new String[pa.Keys.Count];
                pa.Values.CopyTo(u, 0);

                string k = "";
                string v = "";
                for (int i = 0; i < t.Length; i++)
                {
                    if (!(t[i].ToLower() == "select"))
                    {
                        k = t[i];
                        v = u[i];
                        hash.Add(table + "$" + k, v); 
                    }
                }
        }
        #endregion

        /// <summary>
        /// On the criteria page, a current row must exist; if several rows are selected, all but
        /// the current one are unselected so that only one criterion runs. Without a selection, the
        /// user is told to pick one and nothing runs. Expert and history expressions must pass
        /// validation before spustit is called.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            bool doIt = true;
            try
            {
                if (tabFilter.SelectedTab == tpgKriteria)
                {
                    DataRow im = grid.CurrentDataRow;
                    int[] changed = grid.GetSelectedRowsNumbers();
                    if ((changed != null) && (im != null))
                    {
                        if (changed.Length > 1)
                        {
                            int cur = grid.CurrentRowNumber;
                            foreach (int chr in changed)
                            {
                                if (chr != cur)
                                {
                                    grid.UnselectRow(chr);
                                }
                            }
                        }
                    }
                    else
                    {
                        doIt = false;
                        WinControls.Basic.AvMessageBox.Show("Nejprve vyberte kriterium, které chcete spustit.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the selection handling are shown only when
                // Enviroment.JsemNaProseku() is true. doIt stays true, so the filter still runs
                // afterwards.
                if (Enviroment.JsemNaProseku())
                {
                    CYVETOErrors.UserErrors(ex);
                }
            }
            if (doIt)
            {
                switch (tabFilter.SelectedTab.Name)
                {
                    case "tpgExpert":
                        if (eP_Sol_Exp.ValidujWhere())
                        {
                            spustit();
                        }
                        break;
                    case "tpgHistorie":
                        if (eP_Sol_Hist.ValidujWhere())
                        {
                            spustit();
                        }
                        break;
                    default:
                        spustit();
                        break;
                }
            }
        }
        
        #region historie

        /// <summary>
        /// Název procedury, která se volá u historických dotazů v gridu.
        /// </summary>
        public string NazevProcProNaplneniTmpHist
        {
            get { return nazevProcProNaplneniTmpHist; }
            set { nazevProcProNaplneniTmpHist = value; }
        }


        /// <summary>
        /// Unikátní id pro dotazy v historii gridu.
        /// </summary>
        public string IdProTempHist
        {
            get { return idProTempHist; }
            set { idProTempHist = value; }
        }

        /// <summary>
        /// Název objektu (sbVolny, cTrideDokladu...), pro který se zadává filtr.
        /// Primární tabulka, které se týká filtr - toto je jiný název než název filtru.
        /// </summary>
        public string PrimaryTableName
        {
            get { return primaryTableName; }
            set { primaryTableName = value; }
        }

        /// <summary>
        /// Sql prefix pro WHERE z historie - 2 \ 3x se to používá tam, kde se dělá spojení dvou prvků.
        /// </summary>
        public string PrimaryTablePrefix
        {
            get { return primaryTablePrefix; }
            set { primaryTablePrefix = value; }
        }
        #endregion;
    }
}
