    /*
     * Runs, saves, lists, edits, deletes, imports and exports named filter criteria, with
     * seznamKriterii as the stored list and a grid whose DataTable mirrors it, keyed by name.
     * Selecting or editing a grid row copies its expression into txtFilter, txtNazev, filterDB
     * and, when asked, predanaDefinice; cmdEdit_Click then rebuilds the simple, detail,
     * tpgHistorie or expert editor from it. spustit first lets the detail and simple tab controls
     * add their extra parameters, then may run a count query with the same where clause and ask
     * the user about too many or zero rows, and finally closes the form with OK. Changes to the
     * list go through seznamKriterii (UlozFilter, SmazFilter, SaveAllToXML), after which
     * fillGridDataTable rebuilds the grid rows from it.
     */
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Runtime.Remoting;
    using System.Data;

    using CYVETO.WinControls.Interfaces;
    using CYVETO.WinControls.CiselnikyWhere;
    using CYVETO.WinControls.Prizpusobeni;
    using CYVETO.WinControls.BasicForms;
    using CYVETO.WinControls.Basic;
    using CYVETO.WinControls.Utils;
    using CYVETO.WinControls.FiltrPanels;
    using CYVETO.WinControls.BasicFilterPanels;
    using CYVETO.WinControls.Custom;
    using CYVETOSharedClasses;
    using CYVETO.CYVETOFramework;
    using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.WinControls.Filter
{
	public partial class frmFilterProGrid : CYVETO.WinControls.BasicForms.frmUlozAPridej
	{
		/// <summary>
		/// Applies the current filter and closes the form with DialogResult.OK. When not filtering
		/// a podseznam and reading from SQL Server, it first counts the matching rows and may
		/// return early after a prompt, leaving DialogResult.None or Cancel on Thisform. Every
		/// early return resets the window caption, and any exception is passed to UserErrors, with
		/// the caption reset in finally.
		/// </summary>
		private void spustit()
		{
            try
            {
                NastavWorkingNadpisOkna("probíhá výběr dat...");
                tablaUzNaplnena = false;

                if (!filterProPodSeznam &&
                    predanaDefinice.ReadFromSQLServer)
                {
                    bool posilatCountStoredProc = true;
                    DataRow currentData = null;

                    // On the criteria tab the selected grid row is run; from other tabs the filter
                    // already on the form is used and counting stays enabled.
                    if (tabFilter.SelectedTab == tpgKriteria)
                    {
                        if (grid.CurrentDataRow == null)
                            throw new CYVETO.CYVETOFramework.Exceptions.OnlyMessageBoxException("Nejprve vyberte kriterium, které chcete spustit.");


                        int index = -1;
                        // FindIndex throws for a name that is not in the list; an exception whose
                        // message contains that not-found text is tolerated, so index stays -1 and
                        // counting keeps its default of true. Any other exception is rethrown.
                        try
                        {
                            index = seznamKriterii.FindIndex(txtNazev.Text.Trim());
                        }
                        catch (Exception exx)
                        {
                            if (exx.Message.IndexOf("v seznamu filtru nenalezen") == -1)
                                throw exx;
                        }


                        if (index != -1)
                        {
                            // Convert.ToBoolean turns the stored count flag into a bool; a
                            // criterion saved with counting off skips the count query below.
                            posilatCountStoredProc = Convert.ToBoolean(seznamKriterii.IsCounts[index]);
                        }

                        currentData = grid.CurrentDataRow;
                        if (currentData != null)
                        {
                            // Passing true also writes the row's expression, name and logic
                            // operator into predanaDefinice, so the definition carries the chosen
                            // criterion.
                            nastavFilterPodleDR(currentData, true);
                            string podseznamExpr = currentData["nazvyPodseznamu"].ToString();
                            // A non-empty nazvyPodseznamu makes rozeberVyraz rebuild the podseznam
                            // controls on the detail tab before the count where clause is built.
                            if (podseznamExpr != null && podseznamExpr.Length > 0)
                            {
                                try
                                {
                                    if (pannaDetailFiltr)
                                        poTabChangeNastavVyskuOkna = true;


                                    // editclick stays true only while rozeberVyraz runs; finally
                                    // clears it and turns redrawing back on even when rozeberVyraz
                                    // throws.
                                    editclick = true;
                                    vypniPrekreslovani("tpgKriteria", true, "Probíhá vytváření a nastavování podseznamů...", false);
                                    rozeberVyraz("tpgDetail", "tpgKriteria", true);
                                }
                                catch (Exception)
                                {
                                    throw;
                                }
                                finally
                                {
                                    editclick = false;
                                    vypniPrekreslovani("tpgKriteria", false, null, true);
                                }
                            }
                        }
                    }

                    // Lets each detail and simple control build its full filter and merge its
                    // extra parameters into predanaDefinice.AdditionalParms before counting.
                    sestavAdditionalFiltrPredNactenim();

                    if (posilatCountStoredProc && !NoCount)
                    {
                        NastavWorkingNadpisOkna("probíhá zjišťování počtu záznamů...");
                        // Starts at 1, so if the count query fails neither the too-many nor the
                        // zero prompt appears (unless thisFormMaxRecordCount is below 1) and the
                        // run goes on to close with OK.
                        int pocetZaznamu = 1;
                        try
                        {
                            // A new instance of the loader's own type is built with its SQL object
                            // name and session ID, so setting Where and AdditionalParms for the
                            // count leaves seznamSCudly.ObjektProLoad untouched.
                            CYVETO.CYVETOFramework.IDataSource dataSource = (CYVETO.CYVETOFramework.IDataSource)Activator.CreateInstance(seznamSCudly.ObjektProLoad.GetType(),
                                new object[] { seznamSCudly.ObjektProLoad.SQLObjectName, CYVETO.CYVETOFramework.Session.Current.ID });

                            dataSource.PermanentConnection = false;

                            Hashtable countAdditionalParms = new Hashtable();
                            countAdditionalParms = dataSource.AdditionalParms;
                            // The count works on a clone of the definition's parameters, so
                            // replacing "select" does not alter predanaDefinice.AdditionalParms.
                            countAdditionalParms = (Hashtable)predanaDefinice.AdditionalParms.Clone();

                            // The key is removed first because Hashtable.Add throws on a key that
                            // already exists; the new value makes the load return one row with a
                            // single column pocet.
                            if (countAdditionalParms.Contains("select")) countAdditionalParms.Remove("select");
                            countAdditionalParms.Add("select", "select count(*) as pocet");

                            dataSource.SessionId = CYVETO.CYVETOFramework.Session.Current.ID;
                            dataSource.AdditionalParms = countAdditionalParms;

                            string s = vratSqlWhereSimplDetailHist();
                            // Each pair of single quotes becomes four, e.g. a where clause holding
                            // ''x'' is sent as ''''x''''.
                            dataSource.Where = s.Replace("''", "''''");

                            // Adds the podseznam parameters to this count data source as well.
                            pridejParametryPodSeznamu(dataSource);

                            DataTable dt = null;

                            try
                            {
                                dt = dataSource.LoadTable(null);

                                if (dt == null)
                                {
                                    throw new Exception("Procedura vraci null");
                                }

                                // Reads pocet from the first row; an empty table throws here and
                                // is handled by the general catch below.
                                pocetZaznamu = System.Convert.ToInt32(dt.Rows[0]["pocet"]);
                            }
                            catch (RemotingException risc)
                            {
                                // A remoting error whose message contains "requested service not
                                // found" is dropped silently; other remoting errors are reported.
                                // Either way pocetZaznamu stays 1.
                                if (risc.Message.ToLower().IndexOf("requested service not found") == -1)
                                {
                                    CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(risc, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
                                }
                            }
                            catch (Exception ex)
                            {
                                // The last argument tells the error handler whether the where
                                // clause is longer than 7000 characters; after the report the flow
                                // continues with pocetZaznamu still 1.
                                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID,
                                    CYVETO.CYVETOFramework.Session.Current.LoginName, null, true, 0, true, false, (dataSource.Where.Length > 7000));

                                // pred jakym formren otevren filtr
                                this.Thisform.DialogResult = DialogResult.None;                                
                            }
                        }
                        catch (Exception)
                        {
                            throw;
                        }
                        finally
                        {
                            // Restores the main caption after the count, whether it succeeded or
                            // not.
                            NastavWorkingNadpisOkna("probíhá výběr dat...");
                        }

                        // Too many rows: which prompt appears depends on whether any criteria were
                        // given and on predanaDefinice.Vyber.
                        if (pocetZaznamu > thisFormMaxRecordCount)
                        {
                            int lengthOfAvSeznamySCudlyWhere = 0;
                            // Entries returned by getAvSeznamySCudlyWhere count as given criteria,
                            // so the load-everything question appears only when both filterDB and
                            // this list are empty.
                            AvSeznamSCudlyWhere[] listCuduSeVsim = getAvSeznamySCudlyWhere(true, null);
                            if (listCuduSeVsim != null)
                                lengthOfAvSeznamySCudlyWhere = listCuduSeVsim.Length;

                            if ((filterDB == null || filterDB.Length < 1) && lengthOfAvSeznamySCudlyWhere == 0)
                            {
                                // Declining leaves the form open: DialogResult.None plus the early
                                // return skip the close at the end.
                                if (DialogResult.OK != AvMessageBox.Show("Nebyla zadána žádná kriteria, opravdu chcete načíst všechny záznamy?" +
                                    "\n" + "\n" + "Počet všech záznamů: " + pocetZaznamu.ToString(), "Výběr z databáze",
                                    MessageBoxButtons.OKCancel, MessageBoxIcon.Warning))
                                {
                                    // pred jakym formren otevren filtr
                                    this.Thisform.DialogResult = DialogResult.None;


                                    NastavWorkingNadpisOkna(null);

                                    return;
                                }
                            }
                            else if (!predanaDefinice.Vyber)
                            {
                                // When Vyber is false only OK/Cancel is offered; Cancel keeps the
                                // form open with DialogResult.None.
                                if (DialogResult.OK != AvMessageBoxDetail.Show(
                                    "Tento výběr vrací příliš velké množství dat." + "\n" +
                                    "Chcete ho přesto použít?" +
                                    "\n" + "\n" + "Název výběr: \"" + this.txtNazev.Text + "\"" +
                                    "\n" + "Počet záznamů: " + pocetZaznamu.ToString(),
                                    NadpisNadForm, MessageBoxButtons.OKCancel, MessageBoxDefaultButton.Button1,
                                    true, this.txtFilter.Text, "Výběrová kritéria: ", false))
                                {
                                    // pred jakym formren otevren filtr
                                    this.Thisform.DialogResult = DialogResult.None;

                                    NastavWorkingNadpisOkna(null);

                                    return;
                                }
                            }
                            else
                            {
                                // When Vyber is true a Yes/No/Cancel prompt is shown: Yes goes on
                                // to close with OK, Cancel returns with DialogResult.None, and No
                                // returns with DialogResult.Cancel on Thisform.
                                DialogResult result = AvMessageBoxDetail.Show(
                                    "Tento výběr vrací příliš velké množství dat." + "\n" +
                                    "Chcete ho přesto použít?" +
                                    "\n" + "\n" + "Název výběru: \"" + this.txtNazev.Text + "\"" +
                                    "\n" + "Počet záznamů: " + pocetZaznamu.ToString(),
                                    NadpisNadForm, MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1,
                                    true, this.txtFilter.Text, "Výběrová kritéria: ", false);

                                if (DialogResult.Yes != result)
                                {
                                    if (DialogResult.Cancel == result)
                                    {
                                        // pred jakym formren otevren filtr
                                        this.Thisform.DialogResult = DialogResult.None;

                                        NastavWorkingNadpisOkna(null);

                                        return;
                                    }
                                    else
                                    {
                                        // pred jakym formren otevren filtr
                                        this.Thisform.DialogResult = DialogResult.Cancel;

                                        NastavWorkingNadpisOkna(null);

                                        return;
                                    }
                                }
                            }
                        }
                        else if (pocetZaznamu == 0)
                        {
                            if (!predanaDefinice.Vyber)
                            {
                                if (DialogResult.OK != AvMessageBoxDetail.Show(
                                    "Tento výběr nevrací žádné záznamy." + "\n" +
                                    "Chcete ho přesto použít?" +
                                    "\n" + "\n" + "Název výběru: \"" + this.txtNazev.Text + "\"" +
                                    "\n" + "Počet záznamů: " + pocetZaznamu.ToString(),
                                    NadpisNadForm, MessageBoxButtons.OKCancel, MessageBoxDefaultButton.Button1,
                                    true, this.txtFilter.Text, "Výběrová kritéria: ", false))
                                {
                                    // pred jakym formren otevren filtr
                                    this.Thisform.DialogResult = DialogResult.None;

                                    NastavWorkingNadpisOkna(null);

                                    return;
                                }
                            }
                            else
                            {
                                DialogResult result = AvMessageBoxDetail.Show(
                                    "Tento výběr nevrací žádné záznamy." + "\n" +
                                    "Chcete ho přesto použít?" +
                                    "\n" + "\n" + "Název výběru: \"" + this.txtNazev.Text + "\"" +
                                    "\n" + "Počet záznamů: " + pocetZaznamu.ToString(),
                                    NadpisNadForm, MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1,
                                    true, this.txtFilter.Text, "Výběrová kritéria: ", false);

                                if (DialogResult.Yes != result)
                                {
                                    if (DialogResult.Cancel == result)
                                    {
                                        // pred jakym formren otevren filtr
                                        this.Thisform.DialogResult = DialogResult.None;

                                        NastavWorkingNadpisOkna(null);

                                        return;
                                    }
                                    else
                                    {
                                        // pred jakym formren otevren filtr
                                        this.Thisform.DialogResult = DialogResult.Cancel;

                                        NastavWorkingNadpisOkna(null);

                                        return;
                                    }
                                }
                            }
                        }
                    }
                }

                // pred jakym formren otevren filtr
                this.Thisform.DialogResult = DialogResult.OK;

                // Moves the form 50 pixels beyond its own height and width past the top-left
                // screen edge, e.g. a form 400 pixels high gets Top = -450, so it is out of view
                // when Close and the DoEvents call run.
                this.Thisform.Top = -50 - this.Thisform.Height;
                this.Thisform.Left = -50 - this.Thisform.Width;
                this.Thisform.Close();

                Utils.Utils.AvApplicationDoEvents();
            }
            catch (Exception ex)
            {
                // Errors from anywhere in spustit end here, e.g. the OnlyMessageBoxException
                // thrown when no criterion row is selected.
                CYVETOErrors.UserErrors(ex);
            }
            finally
            {
                NastavWorkingNadpisOkna(null);
            }
        }

        /// <summary>
        /// Walks the direct child controls of tpgDetail and then tpgSimple; each one implementing
        /// IWhereAbleControlAdditional first builds its complete filter, and if its ModAddParams is
        /// set it edits predanaDefinice.AdditionalParms by reference. Nested controls are not
        /// visited, and an exception stops the walk and is reported here without reaching spustit.
        /// </summary>
        private void sestavAdditionalFiltrPredNactenim()
        {
            Hashtable additionalParm = null;

            try
            {
                foreach (System.Windows.Forms.Control c in this.tpgDetail.Controls)
                {
                    if (c != null && c is CYVETO.WinControls.Interfaces.IWhereAbleControlAdditional)
                    {
                        ((IWhereAbleControlAdditional)c).SestavKompletniFiltr();

                        if (((IWhereAbleControl)c).ModAddParams)
                        {
                            // The table is passed by ref, so the control may replace it outright;
                            // assigning it back keeps predanaDefinice pointing at whatever the
                            // control left.
                            additionalParm = predanaDefinice.AdditionalParms;
                            ((IWhereAbleControl)c).PridejAddParams(ref additionalParm, false);
                            predanaDefinice.AdditionalParms = additionalParm;
                        }
                    }
                }

                foreach (System.Windows.Forms.Control c in this.tpgSimple.Controls)
                {
                    if (c != null && c is CYVETO.WinControls.Interfaces.IWhereAbleControlAdditional)
                    {
                        ((IWhereAbleControlAdditional)c).SestavKompletniFiltr();

                        if (((IWhereAbleControl)c).ModAddParams)
                        {
                            // Same merge as for the detail tab, applied after it, so a simple-tab
                            // control sees the parameters the detail controls already added.
                            additionalParm = predanaDefinice.AdditionalParms;
                            ((IWhereAbleControl)c).PridejAddParams(ref additionalParm, false);
                            predanaDefinice.AdditionalParms = additionalParm;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CYVETOErrors.UserErrors(ex);
            }
        }

        /// <summary>
        /// Saves the criterion, then runs it; spustit runs even when saving was declined or failed,
        /// because cmdAddSimple_Click reports its own problems instead of throwing.
        /// </summary>
        private void cmdAddOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.cmdAddSimple_Click(sender, e);
                spustit();
            }
            catch (Exception ex)
            {
                CYVETOErrors.UserErrors(ex);
            }
        }

        /// <summary>
        /// Saves the form's filter under the trimmed name in txtNazev, overwriting an entry with
        /// the same name after confirmation or adding a new one. stav records the outcome: 0 no
        /// entry with that name, 1 saved, 2 UlozFilter returned false, 3 user declined.
        /// </summary>
        private void cmdAddSimple_Click(object sender, System.EventArgs e)
        {
            try
            {
                string s = "";
                string s2 = "";

                // expertMode 2 stores the eP_Sol_Exp text with "-" as the logic operator, which
                // cmdEdit_Click later uses to send the criterion back to the expert tab.
                if (expertMode == 2)
                {
                    s = eP_Sol_Exp.SaveToString();
                    s2 = "-";
                }
                else
                {
                    // When filterDB already holds OddelovacHistWheru, the eP_Sol_Hist text is
                    // appended after another separator, giving the three parts that
                    // nastavFilterPodleDR and cmdEdit_Click split later.
                    if (filterDB != null && filterDB.IndexOf(OddelovacHistWheru) > -1)
                    {
                        s = filterDB + OddelovacHistWheru + eP_Sol_Hist.SaveToString();
                    }
                    else
                    {
                        s = filterDB;
                    }
                    s2 = GetLogicOperator();
                }

                string s3 = "";

                byte stav = 0;

                for (int j = 0; j < seznamKriterii.Nazvy.Count; j++)
                {
                    // Both sides are trimmed, e.g. a txtNazev of "Mine " matches a stored "Mine".
                    if (txtNazev.Text.Trim() == seznamKriterii.Nazvy[j].ToString().Trim())
                    {
                        if (DialogResult.OK == AvMessageBoxDetail.Show("Opravdu si přejete přepsat tento výběr?" +
                            "\n" + "\n" + "Název výběru: \"" + this.txtNazev.Text + "\"",
                            NadpisNadForm, MessageBoxButtons.OKCancel, MessageBoxDefaultButton.Button1,
                            true, this.txtFilter.Text, "Nová výběrová kritéria: ", false))
                        {
                            // An overwrite keeps the entry's current default and count flags; only
                            // the expression, text, operator and the getAvSeznamySCudlyWhere list
                            // are replaced.
                            if (seznamKriterii.UlozFilter(txtNazev.Text.Trim(), s, s3 + txtFilter.Text, seznamKriterii.IsDefaults[j].ToString(), predanaDefinice.UID, s2, seznamKriterii.IsCounts[j].ToString(), getAvSeznamySCudlyWhere(true, null)))
                            {
                                stav = 1;
                            }
                            else
                            {
                                stav = 2;
                            }
                        }
                        else
                        {
                            stav = 3;
                        }
                    }
                }

                if (stav == 0)
                {
                    if (DialogResult.OK == AvMessageBoxDetail.Show("Opravdu si přejete přidat do výběrových kritérií tento výběr?" +
                            "\n" + "\n" + "Název výběru: \"" + this.txtNazev.Text + "\"",
                            NadpisNadForm, MessageBoxButtons.OKCancel, MessageBoxDefaultButton.Button1,
                            true, this.txtFilter.Text, "Výběrová kritéria: ", false))
                    {
                        // A new entry starts as not default ("False") and with counting on
                        // ("True").
                        if (seznamKriterii.UlozFilter(txtNazev.Text.Trim(), s, s3 + txtFilter.Text, "False", predanaDefinice.UID, s2, "True", getAvSeznamySCudlyWhere(true, null)))
                        {
                            stav = 1;
                        }
                        else
                        {
                            stav = 2;
                        }
                    }
                    else
                    {
                        stav = 3;
                    }
                }

                if (stav == 1)
                {
                    ((AvMenuItem)sender).Enabled = false;
                    this.btnUloz.RefreshMenu();

                    // Clears the name of the filter being edited on whichever of the simple or
                    // detail tabs is active.
                    if (this.tabFilter.SelectedTab == this.tpgSimple)
                        editingSimpleFilter = "";
                    else
                        editingDetailFilter = "";


                    // Rebuilds the grid from seznamKriterii and selects the just-saved row by name
                    // before switching to the criteria tab.
                    fillGridDataTable(txtNazev.Text.Trim());

                    this.tpgKriteria.Focus();
                    this.tabFilter.SelectedTab = this.tpgKriteria;

                    AvMessageBox.Show("Výběrová kritéria byla uložena.", NadpisNadForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                if (stav == 2)
                {
                    AvMessageBox.Show("Uložení výběrových kritérií selhalo!", NadpisNadForm, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                CYVETOErrors.UserErrors(ex);
            }
        }

        /// <summary>
        /// Selects the grid rows whose name column equals the given name.
        /// </summary>
        private void selectGridRow(string name)
        {
            grid.SelectRows("name", name);
        }

        /// <summary>
        /// Maps a stored logic operator to its grid label: " and " and " or " (with spaces) get
        /// Czech labels, "-" and "--" are shown as they are, and any other value, "" included,
        /// gives an empty string.
        /// </summary>
        private string getCZLogicOperator(string op)
        {
            string czOp = "";

            switch (op)
            {
                case " and ":
                    czOp = "A zároveň (AND)";
                    break;

                case " or ":
                    czOp = "Nebo (OR)";
                    break;

                case "-":
                    czOp = "-";
                    break;

                case "--":
                    czOp = "--";
                    break;

                default:
                    break;
            }

            return czOp;
        }

        /// <summary>
        /// Creates the grid's table schema and fills it; the primary key on name makes a row with a
        /// repeated name fail when fillGridDataTable adds it.
        /// </summary>
        private void naplnGrid()
        {
            DataTable newDT = new DataTable("criteria");
            newDT.Columns.Add("name", typeof(string));
            newDT.Columns.Add("criteria", typeof(string));
            newDT.Columns.Add("criteriaCZ", typeof(string));
            newDT.Columns.Add("vyrazyPodseznamu", typeof(string));
            newDT.Columns.Add("nazvyPodseznamu", typeof(string));
            newDT.Columns.Add("logicOperator", typeof(string));
            newDT.Columns.Add("logicOperatorCZ", typeof(string));
            newDT.Columns.Add("implicit", typeof(bool));
            newDT.Columns.Add("count", typeof(bool));
            // The third argument marks this unique constraint as the table's primary key.
            newDT.Constraints.Add("PK", newDT.Columns["name"], true);
            newDT.Columns["name"].AllowDBNull = false;
            newDT.Columns["logicOperator"].AllowDBNull = false;
            newDT.Columns["logicOperatorCZ"].AllowDBNull = false;

            grid.SetDataTable(newDT);

            fillGridDataTable(null);
        }

        /// <summary>
        /// Clears and refills the grid's table from seznamKriterii, reading all its parallel lists
        /// at the same index j. Missing criteriaCZ text is generated and cached back into the list,
        /// and entries whose name repeats an earlier one are deleted from the list; either change
        /// triggers one SaveAllToXML. Afterwards the row named selectName, or else the first row,
        /// becomes current and the form fields follow it.
        /// </summary>
        private void fillGridDataTable(string selectName)
        {
            DataTable newDT = grid.GetDataTable();
            newDT.Clear();

            DataRow nr;
            bool ulozitZmeny = false;
            string vyraz = "";
            string csVyraz = null;
            string logOp = "";
            // Indexed like seznamKriterii; a slot gets a name only when that entry's row could not
            // be added.
            string[] pozceho = new string[seznamKriterii.Nazvy.Count];

            for (int j = 0; j < seznamKriterii.Nazvy.Count; j++)
            {
                nr = newDT.NewRow();
                nr["name"] = seznamKriterii.Nazvy[j].ToString();

                vyraz = seznamKriterii.Vyrazy[j].ToString();
                nr["criteria"] = vyraz;
                nr["vyrazyPodseznamu"] = seznamKriterii.VyrazyPodseznamu[j].ToString();
                nr["nazvyPodseznamu"] = seznamKriterii.NazvyPodseznamu[j].ToString();

                logOp = seznamKriterii.LogicOperators[j].ToString();
                // An empty stored operator is treated as " and ", both in the grid and in the
                // generated text.
                if (logOp == "") logOp = " and ";

                csVyraz = seznamKriterii.CeleCSVyrazy[j].ToString();

                // With no stored text, it is built from the raw expression with the definition's
                // column names, labels, types and this row's getAvSeznamySCudlyWhereCriteria list,
                // then stored in CeleCSVyrazy so later fills reuse it.
                if (csVyraz == null || csVyraz == "")
                {
                    //Nacteni ciselniku
                    AvSeznamSCudlyWhere[] list = getAvSeznamySCudlyWhereCriteria(true, nr, null, null);
                    csVyraz = FilterSluzby.VratCSSynataxi(vyraz, predanaDefinice.ColumnNames, predanaDefinice.Names, predanaDefinice.Types, list, logOp);

                    //Ulozeni novych hodnot do kolekce seznamu kriterii
                    seznamKriterii.CeleCSVyrazy[j] = csVyraz;
                    ulozitZmeny = true;
                }

                nr["criteriaCZ"] = csVyraz;
                nr["logicOperator"] = logOp;
                nr["logicOperatorCZ"] = getCZLogicOperator(logOp);

                nr["implicit"] = Convert.ToBoolean(seznamKriterii.IsDefaults[j]);
                nr["count"] = Convert.ToBoolean(seznamKriterii.IsCounts[j]);                
                
                try
                {
                    // A repeated name breaks the primary key; the row is skipped, the error is
                    // reported and the name is kept for deletion.
                    newDT.Rows.Add(nr);
                }
                catch (System.Data.ConstraintException ncex)
                {
                    pozceho[j] = seznamKriterii.Nazvy[j].ToString();
                    CYVETOErrors.UserErrors(ncex, Session.Current.ID, Session.Current.LoginName);
                }
            }

            // Deletion runs after the loop, so the lists indexed by j are not changed while they
            // are still being read.
            foreach (string name in pozceho)
            {
                if (!string.IsNullOrEmpty(name))
                {
                    seznamKriterii.SmazFilter(name, predanaDefinice.UID);
                    ulozitZmeny = true;
                }
            }

            if (ulozitZmeny)
            {
                seznamKriterii.SaveAllToXML(predanaDefinice.UID);
            }

            // With selectName given, that row is selected; otherwise the first row becomes current
            // when the table has any rows.
            if (selectName != null)
            {
                this.selectGridRow(selectName);
            }
            else if (newDT.Rows.Count > 0)
            {
                grid.CurrentRowNumber = 0;
            }

            // Pushes the current row, or null for an empty grid, into the form fields without
            // changing predanaDefinice.
            this.grid_SynchronizeEvent(null, grid.CurrentDataRow);
        }

        /// <summary>
        /// Runs after a grid cell changes; only the implicit and count columns are acted on, each
        /// through its button handler for the current row.
        /// </summary>
        private void grid_ColumnValueChanged(object sender, CYVETO.WinControls.Custom.AvCellValueChangedEventArgs2 e)
        {
            DataRow zmeneneDr = grid.CurrentDataRow;
            if (zmeneneDr == null)
            {
                AvMessageBox.Show("Nebyl označen žádný výběr!", NadpisNadForm, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (e.FieldName == "implicit")
            {
                this.cmdImplicitni_Click(null, null);
            }

            if (e.FieldName == "count")
            {
                this.cmdCount_Click(null, null);
            }
        }

        private void grid_SynchronizeEvent(string id, DataRow dr)
        {
            nastavFilterPodleDR(dr, false);
        }

        /// <summary>
        /// Adds the Import and Export buttons to the criteria tab at most once, guarded by
        /// btnImport being null; both are anchored top-right so they keep their place when the tab
        /// is resized.
        /// </summary>
        private void inicializujBtnExportImport()
        {
            try
            {
                if (btnImport == null)
                {
                    btnImport = new AvButton();
                    btnImport.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
                    btnImport.Location = new System.Drawing.Point(664, 66);
                    btnImport.Name = "btnImport";
                    btnImport.TabIndex = 3;
                    btnImport.Text = "Importovat";
                    btnImport.Click += new EventHandler(btnImport_Click);
                    this.tpgKriteria.Controls.Add(btnImport);
                    
                   
                    btnExport = new AvButton();
                    btnExport.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
                    btnExport.Location = new System.Drawing.Point(664, 90);
                    btnExport.Name = "btnExport";
                    btnExport.TabIndex = 4;
                    btnExport.Text = "Exportovat";
                    btnExport.Click += new EventHandler(btnExport_Click);
                    this.tpgKriteria.Controls.Add(btnExport);
                }
            }
            catch (Exception ex)
            {
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex);
            }
        }

        private void btnImport_Click(object sender, System.EventArgs e)
		{
            // Passes prenacistGridSKrit as callback so the grid is reloaded after an import.
            frmImportKriterii.ImportujKriteria(predanaDefinice.UID, new frmImportKriterii.EventHnadlerBezParam(prenacistGridSKrit));
        }

        /// <summary>
        /// Reloads seznamKriterii from storage for the definition's UID, rebuilds the grid and
        /// clears the selection.
        /// </summary>
        private void prenacistGridSKrit()
        {
            seznamKriterii.NaplnSeznam(predanaDefinice.UID);
            fillGridDataTable(null);
            grid.ClearSelection();
        }

        /// <summary>
        /// Exports the selected criteria by name, which the grid's primary key keeps unique. With
        /// nothing selected, null is passed on as the name array.
        /// </summary>
        private void btnExport_Click(object sender, System.EventArgs e)
        {
            DataTable dt = grid.GetSelectedRows();
            string[] poleNazvuKZaexportovani = null;

            if (dt != null && dt.Rows.Count > 0)
            {
                poleNazvuKZaexportovani = new string[dt.Rows.Count];

                //jmena filtru jsou jedine
                int i = 0;
                foreach (DataRow drr in dt.Rows)
                {
                    poleNazvuKZaexportovani[i] = drr["name"].ToString();
                    i++;
                }
            }

            frmImportKriterii.ExportujKriteria(poleNazvuKZaexportovani, seznamKriterii, predanaDefinice.UID, seznamSCudly.NazevNadrizAgendy);
        }

        /// <summary>
        /// Deletes the selected criteria after one confirmation: a detailed prompt for one row, a
        /// plain question for several. Each is removed from seznamKriterii and from the grid's
        /// table, and textChanged runs in every case, including when nothing was selected.
        /// </summary>
        private void cmdZrus_Click(object sender, System.EventArgs e)
		{
			DataTable dt = grid.GetSelectedRows();

			if (dt != null && dt.Rows.Count > 0)
			{
				bool smazat_kriteria = false;

				if (dt.Rows.Count == 1)
				{
                    if (DialogResult.Yes == AvMessageBoxDetail.Show("Opravdu si přejete smazat tento výběr?" +
                        "\n" + "\n" + "Název výběru: \"" + dt.Rows[0]["name"].ToString() + "\"",
                        NadpisNadForm, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1,
                        false, this.txtFilter.Text, "Výbirová kritéria: ", false))
                        smazat_kriteria = true;
				}
				else
				{
					if (DialogResult.Yes == AvMessageBox.Show("Opravdu si poejete smazat vybraná kriteria?","Info",MessageBoxButtons.YesNo,MessageBoxIcon.Question))
						smazat_kriteria = true;
				}

				if (smazat_kriteria)
				{
					// Names are copied first because dt is then replaced by the grid's own table.
					ArrayList pozceho = new ArrayList();

					foreach (DataRow drr in dt.Rows)
						pozceho.Add(drr["name"].ToString());

					dt = grid.GetDataTable();

					// For each grid row the pending names are searched; on a match the row is
					// removed, i steps back so the row that moved into its place is checked next,
					// and the name leaves the list. The break is required because changing the
					// ArrayList inside its own foreach would throw on the next step.
					for (int i = 0; i < dt.Rows.Count; i++)
						foreach (object o in pozceho)
							if (dt.Rows[i]["name"].ToString() == o.ToString())
							{
								seznamKriterii.SmazFilter(dt.Rows[i]["name"].ToString(), predanaDefinice.UID);
								grid.GetDataTable().Rows.Remove(dt.Rows[i]);
								i--;
								pozceho.Remove(o);
								break;
							}
				}
			}
			else
			{
				AvMessageBox.Show("Nejprve vyberte kriteria, která chcete smazat.","Info",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}

			textChanged(null, null);
		}

		/// <summary>
		/// Copies a criterion row into the form: criteriaCZ into txtFilter, the trimmed name into
		/// txtNazev, the expression into filterDB, and the operator into the form's operator
		/// control. With nastavPredDef true the expression, name and operator also go into
		/// predanaDefinice. A null row gives an empty filter named "Vstupní výběr" with " and ".
		/// </summary>
		private void nastavFilterPodleDR(DataRow dr, bool nastavPredDef)
		{
			string filtr = "";
			string filtrCZ = "";
			string nazev = "Vstupní výběr";
			string logicOperator = " and ";

			if (dr != null)
			{
                filtr = dr["criteria"].ToString();
                // Expressions containing EXPWHERE hold editor strings and are turned into a usable
                // expression here.
                if (filtr != null && filtr.Length > 0 && filtr.IndexOf("EXPWHERE") > -1)
                {
                    if (filtr.IndexOf(OddelovacHistWheru) > -1)
                    {
                        // The separator is swapped for one control character so Split can cut on a
                        // single char; only the first two parts are kept, e.g.
                        // A+separator+B+separator+C becomes A+separator+B, while the third part,
                        // the eP_Sol_Hist string, is used by cmdEdit_Click.
                        string[] s = dr["criteria"].ToString().Replace(OddelovacHistWheru, Convert.ToChar(0X11).ToString()).Split(Convert.ToChar(0X11));
                        filtr = s[0] + OddelovacHistWheru + s[1];
                    }
                    else
                    {
                        // Without the separator the whole string is the eP_Sol_Exp text, turned
                        // into an expression.
                        filtr = eP_Sol_Exp.VratVyrazZeStringu(filtr);
                    }
                } 
                
                filtrCZ = dr["criteriaCZ"].ToString();
				if (nastavPredDef)
					predanaDefinice.Vyraz = filtr;

				nazev = dr["name"].ToString();
				if (nastavPredDef)
					predanaDefinice.Nazev = nazev;

				logicOperator = dr["logicOperator"].ToString();

				// Missing text is built on demand and written into the row, so later reads of
				// criteriaCZ find it.
				if (filtrCZ == null || filtrCZ == "")
				{
					//Nacteni nazvu, cudlu, operatoru se vstipnym moznostim
					AvSeznamSCudlyWhere[] list = getAvSeznamySCudlyWhereCriteria(false, null, null, null);
					filtrCZ = SestavCzFilterSimplDetailHist(filtr, addParamVyraz, predanaDefinice, logicOperator, list);
					dr["criteriaCZ"] = filtrCZ;
				}

				if (nastavPredDef)
					predanaDefinice.LogicOperator = logicOperator;
			}

			this.txtFilter.Text = filtrCZ;
            this.txtNazev.Text = nazev.Trim();
            
			// filterDB holds the expression that cmdAddSimple_Click saves and spustit checks for
			// being empty.
			filterDB = filtr;

			setLogicOperatorOnForm(logicOperator);
		}

        /// <summary>
        /// Loads the current criterion into the matching editor tab: expert, tpgHistorie, simple or
        /// detail. Other selected rows are unselected first so only the current row stays marked.
        /// Redrawing is paused during the work and turned back on in finally, and errors are
        /// reported rather than thrown.
        /// </summary>
        private void cmdEdit_Click(object sender, System.EventArgs e)
        {
            DataRow drUpravovanyVyraz = grid.CurrentDataRow;
            int[] selectedRowNumbers = grid.GetSelectedRowsNumbers();

            if (selectedRowNumbers != null && drUpravovanyVyraz != null)
            {
                //Odznaceni vsech oznacenych kriterii az na to aktualni
                if (selectedRowNumbers.Length > 1)
                {
                    int newCurrentRowNumber = grid.CurrentRowNumber;

                    foreach (int i in selectedRowNumbers)
                    {
                        if (i != newCurrentRowNumber)
                        {
                            grid.UnselectRow(i);
                        }
                    }
                }

                try
                {
                    // Whether the target tab's filter was empty before loading decides below
                    // whether the window height is recalculated.
                    bool pannaDetailFiltrBefore = pannaDetailFiltr;
                    bool pannaSimpleFiltrBefore = pannaSimpleFiltr;

                    editclick = true;
                    string popis = "Probíhá nastavování filtru...";
                    if (drUpravovanyVyraz["nazvyPodseznamu"].ToString() != null && drUpravovanyVyraz["nazvyPodseznamu"].ToString() != "")
                    {
                        popis = "Probíhá vytváření a nastavování podseznamů...";
                    }
                    vypniPrekreslovani("tpgKriteria", true, popis, false);
                    this.nastavFilterPodleDR(drUpravovanyVyraz, true);

                    vymazHodnoty();

                    // The label "-" comes from a criterion saved with operator "-" in expert mode;
                    // every other label, "--" included, goes to the default branch.
                    string logOp = drUpravovanyVyraz["logicOperatorCZ"].ToString();

                    switch (logOp)
                    {
                        case "-":
                            // Expert criteria open only when allowExpert is set; otherwise the
                            // user is told and nothing is loaded into the editor.
                            if (allowExpert)
                            {
                                expertMode = 2;
                                HistMode = 1;

                                // Only strings starting with EXPWHERE are loaded into eP_Sol_Exp.
                                if (drUpravovanyVyraz["criteria"].ToString().StartsWith("EXPWHERE"))
                                {
                                    eP_Sol_Exp.LoadFromString(drUpravovanyVyraz["criteria"].ToString());
                                    eP_Sol_Exp.Renderuj();
                                    this.tabFilter.SelectedTab = this.tpgExpert;
                                }
                            }
                            else
                            {
                                AvMessageBox.Show("Pokoušíte se upravit pokročilý filtr, ten je možné upravovat" + Environment.NewLine +
                                    "pouze pokuď je zapnutá položka Pokročilý výběr ve filtrech" + Environment.NewLine +
                                    "v parametrech LanbeVan", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            break;

                        default:
                            // An expression with OddelovacHistWheru is split into three parts;
                            // s[2] is loaded into eP_Sol_Hist when the expression contains
                            // EXPWHERE, and tpgHistorie is shown only when the first part is
                            // empty.
                            if (drUpravovanyVyraz["criteria"].ToString().IndexOf(OddelovacHistWheru) > -1)
                            {
                                if (this.tpgHistorie != null)
                                {
                                    expertMode = 1;
                                    HistMode = 2;
                                    string[] s = drUpravovanyVyraz["criteria"].ToString().Replace(OddelovacHistWheru, Convert.ToChar(0X11).ToString()).Split(Convert.ToChar(0X11));
                                    if (drUpravovanyVyraz["criteria"].ToString().IndexOf("EXPWHERE") > -1)
                                    {
                                        eP_Sol_Hist.LoadFromString(s[2]);
                                        eP_Sol_Hist.Renderuj();
                                        if (s[0] == "")
                                        {
                                            this.tabFilter.SelectedTab = this.tpgHistorie;
                                        }
                                    }
                                }
                                else
                                {
                                    AvMessageBox.Show("Pokoušíte se upravit filtr dle historie, ten je možné upravovat" + Environment.NewLine +
                                    "pouze pokud je zapnutá položka Vyhledávání dle historie" + Environment.NewLine +
                                    "v parametrech LanbeVan", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                            else
                            {
                                expertMode = 1;
                                HistMode = 0;
                            }

                            // rozeberVyraz returns the name of the tab the expression belongs to;
                            // "tpgSimple" picks the simple tab and any other result the detail
                            // tab. In both, saving is disabled, the other tab's editing name is
                            // cleared and this tab's is set to the criterion name.
                            if (this.rozeberVyraz("tpgDetail", "tpgKriteria", true) == "tpgSimple")
                            {
                                this.ItemUlozEnabled = false;
                                editingDetailFilter = "";
                                editingSimpleFilter = predanaDefinice.Nazev;
                                // A filterDB that starts with the separator has no leading part,
                                // so the tab chosen earlier stays selected.
                                if (filterDB == null || !filterDB.StartsWith(OddelovacHistWheru))
                                    this.tabFilter.SelectedTab = this.tpgSimple;

                                // editclick is cleared before nastavVyskuOkna, which runs only
                                // when this tab's filter was empty before or
                                // poTabChangeNastavVyskuOkna is set.
                                editclick = false;
                                if (pannaSimpleFiltrBefore || poTabChangeNastavVyskuOkna)
                                    this.nastavVyskuOkna();
                            }
                            else
                            {
                                this.ItemUlozEnabled = false;
                                editingSimpleFilter = "";
                                editingDetailFilter = predanaDefinice.Nazev;
                                if (filterDB == null || !filterDB.StartsWith(OddelovacHistWheru))
                                    this.tabFilter.SelectedTab = this.tpgDetail;

                                editclick = false;
                                if (pannaDetailFiltrBefore || poTabChangeNastavVyskuOkna)
                                    this.nastavVyskuOkna();
                            }

                            break;
                    }
                    this.btnUloz.RefreshMenu();
                }
                catch (Exception ex)
                {
                    CYVETOErrors.UserErrors(ex);
                }
                finally
                {
                    vypniPrekreslovani("tpgKriteria", false, null, true);
                }
            }
            else
            {
                AvMessageBox.Show("Nejprve vyberte kriterium, které chcete upravit.","Info",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Makes the current row the single default criterion, or clears its flag: the value read
        /// from the row's implicit cell becomes the new state. All rows are reset first, then this
        /// row gets that value and the list is saved. jsemInImplicitClick blocks a nested call
        /// while one is running, and finally resets it, also after the early return for no row.
        /// </summary>
        private void cmdImplicitni_Click(object sender, System.EventArgs e)
		{
            if (jsemInImplicitClick)
                return;

            try
            {
                if (!jsemInImplicitClick)
                {
                    jsemInImplicitClick = true;

                    DataRow immcliRow = grid.CurrentDataRow;
                    if (immcliRow == null)
                    {
                        AvMessageBox.Show("Nebyl označen žádný výběr!", NadpisNadForm, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Read before setImplicitFalse clears every row, this one included.
                    bool nastavitImplicitni = Convert.ToBoolean(immcliRow["implicit"].ToString());
                    this.setImplicitFalse();

                    int index = seznamKriterii.FindIndex(immcliRow["name"].ToString());

                    string sImpl = Convert.ToString(nastavitImplicitni);
                    seznamKriterii.IsDefaults[index] = sImpl;
                    immcliRow["implicit"] = nastavitImplicitni;

                    seznamKriterii.SaveAllToXML(predanaDefinice.UID);
                }
            }
            finally
            {
                jsemInImplicitClick = false;
            }
        }

        /// <summary>
        /// Sets implicit to false on every grid row and the matching IsDefaults entry to "False",
        /// found by name; it does not save, cmdImplicitni_Click saves afterwards.
        /// </summary>
        private void setImplicitFalse()
		{
			DataTable dt = grid.GetDataTable();
			int index = -1;

			foreach (DataRow dr in dt.Rows)
			{
				index = seznamKriterii.FindIndex(dr["name"].ToString());
				dr["implicit"] = false;
				seznamKriterii.IsDefaults[index] = "False";
			}
		}
	}
}
