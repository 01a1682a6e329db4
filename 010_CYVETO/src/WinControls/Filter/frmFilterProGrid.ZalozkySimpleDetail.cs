/*
 * Builds and switches the two views of a filter form: a simple tab showing only the chosen
 * columns, and a detail tab showing every filterable column. Each column is shown as a row of
 * three controls: a label, an input control and a small button, all tagged with the column name as
 * UID. The same control instances are moved between the two tab pages, and each one remembers a
 * scroll-independent top per tab (TopProSimple, TopProDetail) so it can be put back in place.
 * sestavFilter is the entry point. While a tab's panna flag is set it builds that tab behind a
 * layout-suspending overlay from vypniPrekreslovani; otherwise it only moves the controls over. It
 * then aligns the inputs and grows the window. vratSimple turns the stored pipe-separated column
 * list into the ordered list the builders use.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.BasicForms;
using CYVETO.Sys;
using System.Data;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Prizpusobeni;
using System.ComponentModel;
using System.Drawing;

namespace CYVETO.WinControls.Filter
{
    public partial class frmFilterProGrid : frmUlozAPridej
    {
        /// <summary>
        /// Keeps its own copy of the title in nadpisNadForm as well as passing it to the base.
        /// NastavWorkingNadpisOkna can then append a bracketed status to the base title and later
        /// restore the plain title from this copy.
        /// </summary>
        public override string NadpisNadForm
        {
            get { return nadpisNadForm; }
            set
            {
                nadpisNadForm = value;
                base.NadpisNadForm = value;
            }
        }

        /// <summary>
        /// Nestable layout suspension with a progress overlay. Each call with vypni true must be
        /// matched by one with vypni false. The shared counter vypniPrekreslovaniZavolano is the
        /// nesting depth, and htTextyProNevidim holds the overlay text for each depth.
        /// </summary>
        private void vypniPrekreslovani(string tabPageName, bool vypni, string textProNevidim, bool nastavTextHned)
        {
            try
            {
                if (vypni)
                {
                    // The depth is raised before it is used as the key, so the outermost call
                    // stores its text under key 1, the next nested call under key 2, and so on.
                    vypniPrekreslovaniZavolano++;
                    // The overlay label and its text table are created on the first call only and
                    // reused for every later call.
                    if (pnlNevidimNic == null)
                    {
                        pnlNevidimNic = new AvLabel();
                        pnlNevidimNic.AutoSize = false;
                        pnlNevidimNic.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
                        pnlNevidimNic.ForeColor = System.Drawing.Color.Navy;
                        pnlNevidimNic.TextAlign = ContentAlignment.MiddleCenter;
                        htTextyProNevidim = new Hashtable();
                    }
                    // An empty or null text falls back to the fixed default progress message, so
                    // the overlay never shows a blank.
                    if ((textProNevidim == null) || (textProNevidim == ""))
                    {
                        textProNevidim = "probíhá vytváření filtru...";
                    }
                    // A key can already exist from an earlier round at the same depth; its text is
                    // overwritten instead of added, because Hashtable.Add would throw on a
                    // duplicate key.
                    if (htTextyProNevidim.ContainsKey(vypniPrekreslovaniZavolano))
                    {
                        htTextyProNevidim[vypniPrekreslovaniZavolano] = textProNevidim;
                    }
                    else
                    {
                        htTextyProNevidim.Add(vypniPrekreslovaniZavolano, textProNevidim);
                    }
                    // With nastavTextHned false, the text is only stored. It first appears when a
                    // deeper level ends and the counter drops back to this depth.
                    if (nastavTextHned)
                    {
                        pnlNevidimNic.Text = textProNevidim;
                        NastavWorkingNadpisOkna(textProNevidim);
                    }
                    // The overlay takes the bounds of the named tab page. For any other name, no
                    // overlay is placed, but layout is still suspended below.
                    bool leftTopAdded = true;
                    switch (tabPageName)
                    {
                        case "tpgDetail":
                            pnlNevidimNic.Top = tpgDetail.Top;
                            pnlNevidimNic.Left = tpgDetail.Left;
                            pnlNevidimNic.Width = tpgDetail.Width;
                            pnlNevidimNic.Height = tpgDetail.Height;
                            break;
                        case "tpgSimple":
                            pnlNevidimNic.Top = tpgSimple.Top;
                            pnlNevidimNic.Left = tpgSimple.Left;
                            pnlNevidimNic.Width = tpgSimple.Width;
                            pnlNevidimNic.Height = tpgSimple.Height;
                            break;
                        default:
                            leftTopAdded = false;
                            break;
                    }
                    if (leftTopAdded)
                    {
                        // The overlay sits in panelSProperty and is brought to the front so it
                        // covers the page. Refresh paints it now, before layout is suspended.
                        panelSProperty.Controls.Add(pnlNevidimNic);
                        pnlNevidimNic.BringToFront();
                        pnlNevidimNic.Refresh();
                    }
                    // Six containers are suspended. The vypni false branch resumes the same six,
                    // so the two lists must be kept in step.
                    this.HorniPanel.SuspendLayout();
                    this.tabFilter.SuspendLayout();
                    this.tpgKriteria.SuspendLayout();
                    this.tpgDetail.SuspendLayout();
                    this.tpgSimple.SuspendLayout();
                    this.SuspendLayout();
                }
                else
                {
                    // The counter drops first, so the lookup below finds the text of the enclosing
                    // level. Example: outer call stores "A" at key 1 and inner call stores "B" at
                    // key 2. Ending the inner call sets the counter to 1, the overlay shows "A",
                    // and key 1 is removed. Ending the outer call sets the counter to 0, no key is
                    // found, and the overlay is taken down.
                    vypniPrekreslovaniZavolano--;
                    this.HorniPanel.ResumeLayout(true);
                    this.tabFilter.ResumeLayout(true);
                    this.tpgKriteria.ResumeLayout(true);
                    this.tpgDetail.ResumeLayout(true);
                    this.tpgSimple.ResumeLayout(true);
                    this.ResumeLayout(true);
                    if ((pnlNevidimNic != null) && (htTextyProNevidim.ContainsKey(vypniPrekreslovaniZavolano)))
                    {
                        pnlNevidimNic.Text = htTextyProNevidim[vypniPrekreslovaniZavolano].ToString();
                        this.NastavWorkingNadpisOkna(pnlNevidimNic.Text);
                        htTextyProNevidim.Remove(vypniPrekreslovaniZavolano);
                        pnlNevidimNic.Refresh();
                    }
                    // Only when the outermost level ends is the overlay removed and the plain
                    // title and default cursor restored. Resetting to 0 keeps surplus vypni false
                    // calls from leaving the counter negative.
                    if (vypniPrekreslovaniZavolano < 1)
                    {
                        if (panelSProperty.Controls.Contains(pnlNevidimNic))
                        {
                            panelSProperty.Controls.Remove(pnlNevidimNic);
                        }
                        NastavWorkingNadpisOkna(null);
                        panelSProperty.Refresh();
                        vypniPrekreslovaniZavolano = 0;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception goes to the framework's user error handler and is not rethrown, so
                // the caller continues.
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(e);
            }
        }

        /// <summary>
        /// A non-empty text switches to the wait cursor and shows the title with the text in
        /// brackets, first letter lower-cased. Example: title "Filter" and text "Loading" give
        /// "Filter [loading]". Null or "" gives the default cursor and the plain title.
        /// </summary>
        public void NastavWorkingNadpisOkna(string text)
        {
            if ((text != null) && (text != ""))
            {
                this.Cursor = Cursors.WaitCursor;
                // text[0] cannot fail here because the empty case was ruled out above.
                base.NadpisNadForm = nadpisNadForm + " ["+ text[0].ToString().ToLower() + text.Substring(1) + "]";
            }
            else
            {
                this.Cursor = Cursors.Default;
                base.NadpisNadForm = nadpisNadForm;
            }
        }

        /// <summary>
        /// Lays out the simple tab as one row for each column name in simple, in list order. Label,
        /// input and button for a column are reused from tpgDetail when present, otherwise created.
        /// Adding them to tpgSimple takes them out of their former parent, so the controls are
        /// shared by the two tabs, not duplicated.
        /// </summary>
        private void sestavSimpleFiltr(ArrayList simple)
        {
            AvTrace.WriteToTrace("Begin FilterTab sestaveni simple zalozky", this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
            // Clearing the flag makes sestavFilter move the existing controls on later visits
            // instead of rebuilding.
            pannaSimpleFiltr = false;
            int celkemVysaOvladacu = 0;
            int actualTop = 10;
            string colName;
            string simpleColName;
            int i;

            foreach (string okno in simple)
            {
                simpleColName = okno;
                // Names, ColumnNames, Types and SQLColumnNames of the definition are read in
                // parallel by index i. A name in simple that matches no column adds nothing.
                for (i = 0; i < predanaDefinice.Names.Length; i++)
                {
                    colName = predanaDefinice.ColumnNames[i];
                    if ((colName.Length > 0) && (simpleColName == colName))
                    {
                        // A column is left out when its type is "null", its object mapping is the
                        // string "null", or its type mapping is a null entry. The same three
                        // checks appear in sestavDetailFiltr.
                        if ((predanaDefinice.Types[i] == "null") || 
                            ((predanaDefinice.ObjectsForFilterTypeMapping != null) &&
                            (predanaDefinice.ObjectsForFilterTypeMapping.ContainsKey(simpleColName)) && 
                            (predanaDefinice.ObjectsForFilterTypeMapping[simpleColName].ToString() == "null")) ||
                            ((predanaDefinice.TypesForFilterTypeMapping != null) &&
                            (predanaDefinice.TypesForFilterTypeMapping.ContainsKey(simpleColName)) &&
                            (predanaDefinice.TypesForFilterTypeMapping[simpleColName] == null)))
                        {
                            continue; //tyhle nepotrebuju pokud jeny typ null
                        }
                        AvLabelProFilter lab1 = null;
                        IWhereAbleControl cbxfs = null;
                        Control cbxf = null;
                        AvButtonProFilter btnX = null;
                        int tlacitka = 0;
                        // Looks for the column's existing controls by UID in tpgDetail and stops
                        // once three matches have been counted.
                        foreach (Control ctrl in tpgDetail.Controls)
                        {
                            if ((ctrl is CYVETO.WinControls.Interfaces.IUID) && (((CYVETO.WinControls.Interfaces.IUID)ctrl).UID == colName))
                            {
                                if (ctrl is AvLabelProFilter)
                                {
                                    lab1 = ((AvLabelProFilter)ctrl);
                                    tlacitka++;
                                }
                                if (ctrl is CYVETO.WinControls.Interfaces.IWhereAbleControl)
                                {
                                    cbxfs = ((CYVETO.WinControls.Interfaces.IWhereAbleControl)ctrl);
                                    tlacitka++;
                                }
                                if (ctrl is AvButtonProFilter)
                                {
                                    btnX = ((AvButtonProFilter)ctrl);
                                    tlacitka++;
                                }
                            }
                            if (tlacitka >= 3) { break; }
                        }
                        // Only missing controls are created, so a reused label keeps its current
                        // caption. Columns whose type contains the CiselnikStredisekHOMWhere name
                        // get a fixed caption in place of the column name.
                        if (lab1 == null)
                        {
                            lab1 = new AvLabelProFilter();
                            lab1.Text = predanaDefinice.Names[i] + ":";
                            if ((predanaDefinice.Types[i] != null) && (predanaDefinice.Types[i].IndexOf("CYVETO.LanbeVan.Wizards.CiselnikStredisekHOMWhere") > -1))
                            {
                                lab1.Text = "Středisko a HOM";
                            }
                            lab1.UID = colName;
                        }
                        // New buttons are 16 pixels wide at left 4 and take no tab stop. Their
                        // click goes to buttonClicked.
                        if (btnX == null)
                        {
                            btnX = new AvButtonProFilter();
                            btnX.UID = colName;
                            btnX.Enabled = true;
                            btnX.Width = 16;
                            btnX.Left = 4;
                            btnX.Click += new EventHandler(buttonClicked);
                            btnX.TabStop = false;
                            btnX.Font = bold;
                        }
                        if (cbxfs != null)
                        {
                            cbxf = ((Control)cbxfs);
                        }
                        else
                        {
                            // A new input for column i is wired for value changes and focus
                            // enter/leave before it is placed.
                            cbxfs = vratControlProFilter(i, null);
                            cbxfs.UID = colName;
                            cbxfs.AfterValueChange += new EventHandler(textChanged);
                            cbxf = ((Control)cbxfs);
                            cbxf.Enter += new EventHandler(getFocus);
                            cbxf.Leave += new EventHandler(lostFocus);
                            // Enumerable inputs get the label caption and the SQL column, falling
                            // back to colName when SQLColumnNames[i] is null. They take their
                            // source from seznamSCudly's SQLObjectName, or else anyObject. They
                            // receive a shallow copy of AdditionalParms, so adding or removing
                            // keys there leaves the definition's table unchanged.
                            if (cbxf is CYVETO.WinControls.Interfaces.IEnumerable)
                            {
                                ((CYVETO.WinControls.Interfaces.IEnumerable)cbxf).DefiniceEnum.PopisColumn = lab1.Text;
                                ((CYVETO.WinControls.Interfaces.IEnumerable)cbxf).DefiniceEnum.SqlColumnSyntax = (predanaDefinice.SQLColumnNames[i] == null) ? colName : predanaDefinice.SQLColumnNames[i];
                                ((CYVETO.WinControls.Interfaces.IEnumerable)cbxf).DefiniceEnum.ColumnAlias = colName;
                                if (seznamSCudly != null)
                                {
                                    ((CYVETO.WinControls.Interfaces.IEnumerable)cbxf).DefiniceEnum.ProcName = ((CYVETO.WinControls.Interfaces.ISeznamProMenu)seznamSCudly).ObjektProLoad.SQLObjectName;
                                }
                                else if (anyObject != null)
                                {
                                    ((CYVETO.WinControls.Interfaces.IEnumerable)cbxf).DefiniceEnum.AnyObject = anyObject;
                                }
                                ((CYVETO.WinControls.Interfaces.IEnumerable)cbxf).DefiniceEnum.Hash = (Hashtable)predanaDefinice.AdditionalParms.Clone();
                                ((CYVETO.WinControls.Interfaces.IEnumerable)cbxf).ZobrazitOperatorVycet = true;
                            }
                        }
                        // Rows stack downward from top 10, each advancing by its input's height.
                        // Example: with inputs 21 high, the first row sits at 10 and actualTop
                        // becomes 31, and the second sits at 31.
                        lab1.Left = 24;
                        lab1.Top = actualTop;
                        // The current scroll offset is added so the stored top is in content
                        // coordinates. Subtracting the scroll offset later restores the row even
                        // if the page has scrolled since.
                        lab1.TopProSimple = lab1.Top + tpgSimple.VerticalScroll.Value;
                        actualTop += cbxf.Height;
                        cbxf.Top = lab1.Top;
                        // TabIndex is the row's bottom edge, so tab order follows the vertical
                        // order. It is stored under TabIndexProDetail here.
                        cbxf.TabIndex = actualTop;
                        cbxfs.TopProSimple = cbxf.Top + tpgSimple.VerticalScroll.Value;
                        cbxfs.TabIndexProDetail = cbxf.TabIndex;
                        // The button is rozdil pixels shorter than its input and shows "x" and
                        // enabled on this tab, where the detail tab shows "<".
                        btnX.Height = cbxf.Height - rozdil;
                        btnX.Text = "x";
                        btnX.Enabled = true;
                        btnX.Top = lab1.Top;
                        btnX.TopProSimple = btnX.Top + tpgSimple.VerticalScroll.Value;
                        // In expert mode 2 the inputs are shown but disabled.
                        if (expertMode == 2)
                        {
                            cbxf.Enabled = false;
                        }
                        tpgSimple.Controls.Add(lab1);
                        tpgSimple.Controls.Add(cbxf);
                        tpgSimple.Controls.Add((Control)btnX);
                        celkemVysaOvladacu += cbxf.Height;
                        // The widest label's right edge plus 10 becomes the common left edge for
                        // all inputs after a build; see sestavFilter.
                        maxLeftForWControl = Math.Max(maxLeftForWControl, lab1.Left + lab1.Width + 10);
                    }
                    // The tallest column stack seen so far sets maxHeightForWControl, which
                    // nastavVyskuOkna uses to size the window.
                    maxHeightForWControl = Math.Max(maxHeightForWControl, celkemVysaOvladacu);
                }
            }
            AvTrace.WriteToTrace("End FilterTab sestaveni simple zalozky", this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
            // Lookups are read here unless loadRun is set.
            if (!loadRun)
            {
                ReadLookups(false);
            }
        }
        #region copy detail do simple a simple do detail
       
        /// <summary>
        /// Moves the controls marked for the simple tab (TopProSimple above -1) from tpgDetail back
        /// to tpgSimple. They are collected into a list first because each Add removes the control
        /// from tpgDetail.Controls, which must not change while it is being enumerated.
        /// </summary>
        private void prehazejCtrlZDetailuDoSimple()
        {
            ArrayList ctrl = new ArrayList();
            foreach (Control ctrle in tpgDetail.Controls)
            {
                if ((ctrle is AvLabelProFilter) && (((AvLabelProFilter)ctrle).TopProSimple > -1))
                {
                    ctrl.Add(ctrle);
                }
                if ((ctrle is CYVETO.WinControls.Interfaces.IWhereAbleControl) && (((CYVETO.WinControls.Interfaces.IWhereAbleControl)ctrle).TopProSimple > -1))
                {
                    ctrl.Add(ctrle);
                }
                if ((ctrle is AvButtonProFilter) && (((AvButtonProFilter)ctrle).TopProSimple > -1))
                {
                    ctrl.Add(ctrle);
                }
               
            }
            foreach (object o in ctrl)
            {
                Control c = (Control)o;
                if (o is AvLabelProFilter)
                {
                    // Stored content top minus the current scroll gives the on-screen top.
                    // Example: stored 250 with the page scrolled by 100 gives Top 150.
                    c.Top =((AvLabelProFilter)o).TopProSimple - tpgSimple.VerticalScroll.Value;
                }
                if (o is CYVETO.WinControls.Interfaces.IWhereAbleControl)
                {
                    c.Top = ((CYVETO.WinControls.Interfaces.IWhereAbleControl)o).TopProSimple - tpgSimple.VerticalScroll.Value;
                    // Input controls take their tab order from TabIndexProSimple.
                    c.TabIndex = ((CYVETO.WinControls.Interfaces.IWhereAbleControl)o).TabIndexProSimple;
                }
                if (o is AvButtonProFilter)
                {
                    // The button goes back to the simple tab's "x" and enabled state.
                    c.Top = ((AvButtonProFilter)o).TopProSimple -  tpgSimple.VerticalScroll.Value;
                    ((AvButtonProFilter)o).Text = "x";
                    ((AvButtonProFilter)o).Enabled = true;
                }
                tpgSimple.Controls.Add(c);
            }
        }

        /// <summary>
        /// Hidden from the property grid and not serialized by the designer. The value is handed to
        /// enumerable inputs as their data object when no seznamSCudly is set.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object AnyObject
        {
            get { return anyObject; }
            set
            {
                anyObject = value;
            }
        }

        /// <summary>
        /// Lays out the detail tab with one row for every filterable column, in definition order.
        /// It reuses controls found in tpgSimple or already in tpgDetail, creates the rest, and
        /// marks the rows that belong to the simple list.
        /// </summary>
        private void sestavDetailFiltr(ArrayList simple)
        {
            AvTrace.WriteToTrace("Begin FilterTab sestaveni detail zalozky", this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
            pannaDetailFiltr = false;
            int celkemVysaOvladacu = 0;
            int actualTop = 10;
            bool farba = true;
            string colName;
            // Takes a snapshot of the controls already in tpgDetail before the loop, because the
            // loop adds to tpgDetail.Controls and moves controls over from tpgSimple.
            ArrayList jeVeSimple = new ArrayList();
            foreach (Control ctrl in tpgDetail.Controls)
            {
                if ((ctrl is AvLabelProFilter) || (ctrl is CYVETO.WinControls.Interfaces.IWhereAbleControl) || (ctrl is AvButtonProFilter))
                {
                    jeVeSimple.Add(ctrl);
                }
            }
            for (int i = 0; i < predanaDefinice.Names.Length; i++)
            {
                colName = predanaDefinice.ColumnNames[i];
                if (predanaDefinice.Types[i] == "null")
                    continue; //tyhle nepotrebuju pokud jeny typ null
                if ((predanaDefinice.ObjectsForFilterTypeMapping != null) && (predanaDefinice.ObjectsForFilterTypeMapping.ContainsKey(colName)) && (predanaDefinice.ObjectsForFilterTypeMapping[colName].ToString() == "null")) 
                    continue; //tyhle nepotrebuju pokud jeny typ null
                if ((predanaDefinice.TypesForFilterTypeMapping != null) && (predanaDefinice.TypesForFilterTypeMapping.ContainsKey(colName)) && (predanaDefinice.TypesForFilterTypeMapping[colName] == null) )
                {
                    continue; //tyhle nepotrebuju pokud jeny typ null
                }
                AvLabelProFilter lab1 = null;
                IWhereAbleControl cbxfs = null;
                Control cbxf = null;
                AvButtonProFilter btnX = null;
                int tlacitka = 0;
                // tpgSimple is searched first, and any button found there is disabled. If simple
                // has not been built, nothing is found here and new controls are created.
                foreach (Control ctrl in tpgSimple.Controls)
                {
                    //pokud neni fitrovano nic pro simple, pak nic v tomhle prvku nenajdu, a budu tvořit nové prvky, protože jsou vyhonově "new"
                    if ((ctrl is CYVETO.WinControls.Interfaces.IUID) && (((CYVETO.WinControls.Interfaces.IUID)ctrl).UID == colName))
                    {
                        if (ctrl is AvLabelProFilter)
                        {
                            lab1 = ((AvLabelProFilter)ctrl);
                            tlacitka++;
                        }
                        if (ctrl is CYVETO.WinControls.Interfaces.IWhereAbleControl)
                        {
                            cbxfs = ((CYVETO.WinControls.Interfaces.IWhereAbleControl)ctrl);
                            tlacitka++;
                        }
                        if (ctrl is AvButtonProFilter)
                        {
                            btnX = ((AvButtonProFilter)ctrl);
                            btnX.Enabled = false;
                            tlacitka++;
                        }
                    }
                    if (tlacitka >= 3) { break; }
                }

                // The snapshot of tpgDetail is searched second, so a match there overrides one
                // from tpgSimple.
                tlacitka = 0;
                foreach (object ctrl in jeVeSimple)
                {
                    if ((ctrl is CYVETO.WinControls.Interfaces.IUID) && (((CYVETO.WinControls.Interfaces.IUID)ctrl).UID == colName))
                    {
                        if (ctrl is AvLabelProFilter)
                        {
                            lab1 = ((AvLabelProFilter)ctrl);
                            tlacitka++;
                        }
                        if (ctrl is CYVETO.WinControls.Interfaces.IWhereAbleControl)
                        {
                            cbxfs = ((CYVETO.WinControls.Interfaces.IWhereAbleControl)ctrl);
                            tlacitka++;
                        }
                        if (ctrl is AvButtonProFilter)
                        {
                            btnX = ((AvButtonProFilter)ctrl);
                            tlacitka++;
                        }
                    }
                    if (tlacitka >= 3) { break; }
                }

                if (lab1 == null)
                {
                    lab1 = new AvLabelProFilter();
                    lab1.Text = predanaDefinice.Names[i] + ":";
                    if ((predanaDefinice.Types[i] != null) && (predanaDefinice.Types[i].IndexOf("CYVETO.LanbeVan.Wizards.CiselnikStredisekHOMWhere") > -1))
                    {
                        lab1.Text = "Středisko a HOM";
                    }
                    lab1.UID = colName;
                }
                if (btnX == null)
                {
                    btnX = new AvButtonProFilter();
                    btnX.UID = colName;
                    btnX.Enabled = farba;
                    btnX.Width = 16;
                    btnX.Left = 4;
                    btnX.Click += new EventHandler(buttonClicked);
                    btnX.TabStop = false;
                    btnX.Font = bold;
                }
                if (cbxfs != null)
                {
                    cbxf = ((Control)cbxfs);
                }
                else
                {
                    cbxfs = vratControlProFilter(i, null);
                    cbxfs.UID = colName;
                    cbxfs.AfterValueChange += new EventHandler(textChanged);
                    cbxf = ((Control)cbxfs);
                    cbxf.Enter += new EventHandler(getFocus);
                    cbxf.Leave += new EventHandler(lostFocus);
                    if (cbxf is CYVETO.WinControls.Interfaces.IEnumerable)
                    {
                        ((CYVETO.WinControls.Interfaces.IEnumerable)cbxf).DefiniceEnum.PopisColumn = lab1.Text;
                        ((CYVETO.WinControls.Interfaces.IEnumerable)cbxf).DefiniceEnum.SqlColumnSyntax = (predanaDefinice.SQLColumnNames[i] == null) ? colName : predanaDefinice.SQLColumnNames[i];
                        ((CYVETO.WinControls.Interfaces.IEnumerable)cbxf).DefiniceEnum.ColumnAlias = colName;
                        if (seznamSCudly != null)
                        {
                            ((CYVETO.WinControls.Interfaces.IEnumerable)cbxf).DefiniceEnum.ProcName = ((CYVETO.WinControls.Interfaces.ISeznamProMenu)seznamSCudly).ObjektProLoad.SQLObjectName;
                            // For this one list identifier, the operator choice of the enumerable
                            // input is turned off. Elsewhere it keeps the control's own setting,
                            // while sestavSimpleFiltr always sets it on.
                            if (seznamSCudly.GuidProText == "HL_REDITELSKA_HOTLINE")
                            {
                                ((CYVETO.WinControls.Interfaces.IEnumerable)cbxf).ZobrazitOperatorVycet = false;
                            }
                        }
                        else if (anyObject != null)
                        {
                            ((CYVETO.WinControls.Interfaces.IEnumerable)cbxf).DefiniceEnum.AnyObject = anyObject;
                        }
                        ((CYVETO.WinControls.Interfaces.IEnumerable)cbxf).DefiniceEnum.Hash = (Hashtable)predanaDefinice.AdditionalParms.Clone();
                    }
                }
                // Same stacking as the simple tab, but positions are stored in TopProDetail and
                // TabIndexProDetail, and the button shows "<".
                lab1.Left = 24;
                lab1.Top = actualTop;
                lab1.TopProDetail = lab1.Top + tpgDetail.VerticalScroll.Value;
                actualTop += cbxf.Height;
                cbxf.Top = lab1.Top;
                cbxf.TabIndex = actualTop;
                cbxfs.TopProDetail = cbxf.Top + tpgDetail.VerticalScroll.Value;
                cbxfs.TabIndexProDetail = cbxf.TabIndex;
                btnX.Height = cbxf.Height - rozdil;
                btnX.Text = "<";
                btnX.Top = lab1.Top;
                btnX.TopProDetail = btnX.Top + tpgDetail.VerticalScroll.Value;
                // For columns in the simple list, a TopProSimple of -1 (not in simple) becomes 0.
                // This marks them so prehazejCtrlZDetailuDoSimple will move them, and their detail
                // button is disabled.
                if ((colName.Length > 0) && (simple.Contains(colName)))
                {
                    if (lab1.TopProSimple == -1) lab1.TopProSimple = 0;
                    if (cbxfs.TopProSimple == -1) cbxfs.TopProSimple = 0;
                    if (btnX.TopProSimple == -1) btnX.TopProSimple = 0;
                    btnX.Enabled = false;
                }

                if (expertMode == 2)
                {
                    cbxf.Enabled = false;
                }
                // Adding to tpgDetail takes any controls found in tpgSimple out of that page.
                tpgDetail.Controls.Add(lab1);
                tpgDetail.Controls.Add(cbxf);
                tpgDetail.Controls.Add((Control)btnX);
                celkemVysaOvladacu += cbxf.Height;
                maxLeftForWControl = Math.Max(maxLeftForWControl, lab1.Left + lab1.Width + 10);
            }
            maxHeightForWControl = Math.Max(maxHeightForWControl, celkemVysaOvladacu);
            AvTrace.WriteToTrace("End FilterTab sestaveni detail zalozky", this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
            if (!loadRun)
            {
                ReadLookups(false);
            }
        }

        /// <summary>
        /// Moves every label, input and button from tpgSimple to tpgDetail, whatever its
        /// TopProSimple. Like the opposite move, it collects them first because each Add changes
        /// tpgSimple.Controls.
        /// </summary>
        private void prehazejCtrlZeSimpleDoDetailu()
        {
            ArrayList ctrl = new ArrayList();
            foreach (Control ctrle in tpgSimple.Controls)
            {
                if (ctrle is AvLabelProFilter)
                {
                    ctrl.Add(ctrle);
                }
                if (ctrle is CYVETO.WinControls.Interfaces.IWhereAbleControl)
                {
                    ctrl.Add(ctrle);
                }
                if (ctrle is AvButtonProFilter)
                {
                    ctrl.Add(ctrle);
                }
            }
            foreach (object o in ctrl)
            {
                Control c = (Control)o;
                if (o is AvLabelProFilter)
                {
                    c.Top = ((AvLabelProFilter)o).TopProDetail -  tpgDetail.VerticalScroll.Value;
                }
                if (o is CYVETO.WinControls.Interfaces.IWhereAbleControl)
                {
                    c.Top = ((CYVETO.WinControls.Interfaces.IWhereAbleControl)o).TopProDetail - tpgDetail.VerticalScroll.Value;
                    c.TabIndex = ((CYVETO.WinControls.Interfaces.IWhereAbleControl)o).TabIndexProDetail;
                }
                if (o is AvButtonProFilter)
                {
                    // On the detail tab the button shows "<" and stays disabled while the row is
                    // also in simple.
                    c.Top = ((AvButtonProFilter)o).TopProDetail - tpgDetail.VerticalScroll.Value;
                    ((AvButtonProFilter)o).Text = "<";
                    ((AvButtonProFilter)o).Enabled = false;
                }
                tpgDetail.Controls.Add(c);
            }
        }
        #endregion

        /// <summary>
        /// Returns the ordered column names for the simple tab. The list comes from tenhleSimple,
        /// or, when nacist is set and that is empty, from stored settings. When tenhleSimple was
        /// empty, the list is then reconciled with the controls currently marked for simple.
        /// </summary>
        private ArrayList vratSimple(string tenhleSimple, bool nacist)
        {
            ArrayList ret = new ArrayList();
            string simple = tenhleSimple;
            if (nacist)
            {
                // null, "", "houby" and "|" all count as no list. The lookup first tries
                // ReadFromXML under the definition UID, then FilterSluzby.
                if (simple == null || simple == "" || simple == "houby" || simple=="|")
                {
                    simple = ReadFromXML(predanaDefinice.UID);
                    if (simple == null || simple == "" || simple == "houby" || simple == "|")
                    {
                        simple = CYVETO.WinControls.Filter.FilterSluzby.SimpleFilterSettingReadFromXML(predanaDefinice.UID);
                    }
                }
            }
            if (simple == null)
            {
                simple = "";
            }
            // Normalizes the separators. Example: "||A|||B|" collapses to "|A|B|", then loses its
            // leading and trailing pipes to "A|B", and splits to [A, B].
            while(simple.IndexOf("||")>-1)
            {
                simple = simple.Replace("||", "|");
            }
            if(simple.StartsWith("|"))
            {
                simple = simple.Substring(1);
            }
            if(simple.EndsWith("|"))
            {
                simple = simple.Substring(0, simple.Length - 1);
            }
            if(simple=="|")
            {
                simple="";
            }
            string[] parsnuto=simple.Split(new char[]{'|'});
            foreach (string parsnuta in parsnuto)
            {
                // Empty pieces and the "houby" marker are dropped, so an empty string yields an
                // empty list.
                if ((parsnuta != "") && (parsnuta != "houby"))
                {
                    ret.Add(parsnuta);
                }
            }
            // This step runs only when the caller gave no explicit list, even if one was loaded
            // above. Controls on either tab whose TopProSimple is above -1 are added if missing,
            // and those at -1 are removed.
            if (tenhleSimple == null || tenhleSimple == "" || tenhleSimple == "houby" || tenhleSimple == "|")
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("colName");
                dt.Columns.Add("top", typeof(int));
                foreach (Control c in tpgSimple.Controls)
                {
                    if (c is CYVETO.WinControls.Interfaces.IWhereAbleControl)
                    {
                        if (((CYVETO.WinControls.Interfaces.IWhereAbleControl)c).TopProSimple > -1)
                        {
                            if (!ret.Contains(((CYVETO.WinControls.Interfaces.IWhereAbleControl)c).UID))
                            {
                                DataRow dr = dt.NewRow();
                                dr["colName"] = ((CYVETO.WinControls.Interfaces.IWhereAbleControl)c).UID;
                                dr["top"] = ((CYVETO.WinControls.Interfaces.IWhereAbleControl)c).TopProSimple;
                                dt.Rows.Add(dr);
                                ret.Add(((CYVETO.WinControls.Interfaces.IWhereAbleControl)c).UID);
                            }
                        }
                        else
                        {
                            if (ret.Contains(((CYVETO.WinControls.Interfaces.IWhereAbleControl)c).UID))
                            {
                                ret.Remove(((CYVETO.WinControls.Interfaces.IWhereAbleControl)c).UID);
                            }
                        }
                    }
                }
                // Detail controls are checked too, because rows of the simple list can currently
                // sit in tpgDetail.
                foreach (Control c in tpgDetail.Controls)
                {
                    if (c is CYVETO.WinControls.Interfaces.IWhereAbleControl)
                    {
                        if (((CYVETO.WinControls.Interfaces.IWhereAbleControl)c).TopProSimple > -1)
                        {
                            if (!ret.Contains(((CYVETO.WinControls.Interfaces.IWhereAbleControl)c).UID))
                            {
                                DataRow dr = dt.NewRow();
                                dr["colName"] = ((CYVETO.WinControls.Interfaces.IWhereAbleControl)c).UID;
                                dr["top"] = ((CYVETO.WinControls.Interfaces.IWhereAbleControl)c).TopProSimple;
                                dt.Rows.Add(dr);
                                ret.Add(((CYVETO.WinControls.Interfaces.IWhereAbleControl)c).UID);
                            }
                        }
                        else
                        {
                            if (ret.Contains(((CYVETO.WinControls.Interfaces.IWhereAbleControl)c).UID))
                            {
                                ret.Remove(((CYVETO.WinControls.Interfaces.IWhereAbleControl)c).UID);
                            }
                        }
                    }
                }
                // Names added from controls are moved to the end in ascending TopProSimple order,
                // while names from the string keep their place. Example: ret [A], then C (top 40)
                // and B (top 20) are added, giving [A, C, B]. Re-appending B and then C gives [A,
                // B, C].
                if (dt.Rows.Count > 0)
                {
                    // The filter 1=1 matches every row, so Select only sorts by top.
                    DataRow[] drys = dt.Select(" 1=1 ", "top");
                    foreach (DataRow dr in drys)
                    {
                        if (ret.Contains(dr["colName"].ToString()))
                        {
                            ret.Remove(dr["colName"].ToString());
                            ret.Add(dr["colName"].ToString());
                        }
                    }
                }
            }
            // The default-settings menu item is enabled only when the list is not empty.
            btnUloz.ItemVychoziNastaveni.Enabled = ret.Count > 0;
            return ret;
        }

        /// <summary>
        /// Shows the controls for tab zalozka. While the tab's panna flag is set, it builds that
        /// tab under the overlay placed over zalozkaProPnlNevidim; otherwise it moves the existing
        /// controls onto it. The tab index of the user controls is then set from their position.
        /// </summary>
        private void sestavFilter(string zalozka, ArrayList simple, string zalozkaProPnlNevidim)
        {
            bool newPanNevidim=false;
            try
            {
                // Any other tab name changes nothing, and newPanNevidim stays false, so no
                // suspension is started or ended.
                switch (zalozka)
                {
                    case "tpgDetail":
                        if (pannaDetailFiltr)
                        {
                            newPanNevidim = true;
                            vypniPrekreslovani(zalozkaProPnlNevidim, true,null,true);
                            sestavDetailFiltr(simple);
                        }
                        else
                        {
                            prehazejCtrlZeSimpleDoDetailu();
                        }
                        // Overrides the builders' tab order with Top + 10000 for user controls, so
                        // tab order follows vertical position. cmdAddSimple and cmdShowDefault
                        // keep their own order.
                        foreach (Control c in tpgDetail.Controls)
                        {
                            if (c != null)
                            {
                                if ((c.Name != "cmdAddSimple") && (c.Name != "cmdShowDefault"))
                                {
                                    if (c is UserControl)
                                    {
                                        c.TabIndex = c.Top + 10000;
                                    }
                                }
                            }
                        }
                        break;
                    case "tpgSimple":
                        if (pannaSimpleFiltr)
                        {
                            newPanNevidim = true;
                            vypniPrekreslovani(zalozkaProPnlNevidim, true, null, true);
                            sestavSimpleFiltr(simple);
                        }
                        else
                        {
                            prehazejCtrlZDetailuDoSimple();
                        }
                        foreach (Control c in tpgSimple.Controls)
                        {
                            if (c != null)
                            {
                                if ((c.Name != "cmdAddSimple") && (c.Name != "cmdShowDefault"))
                                {
                                    if (c is UserControl)
                                    {
                                        c.TabIndex = c.Top + 10000;
                                    }
                                }
                            }
                        }
                        break;
                }
                // Only after a fresh build are all inputs on both tabs moved to the common left
                // edge and the window height adjusted.
                if (newPanNevidim)
                {
                    foreach (Control c in tpgDetail.Controls)
                    {
                        if (c is IWhereAbleControl)
                        {
                            c.Left = maxLeftForWControl;
                        }
                    }
                    foreach (Control c in tpgSimple.Controls)
                    {
                        if (c is IWhereAbleControl)
                        {
                            c.Left = maxLeftForWControl;
                        }
                    }
                    nastavVyskuOkna();
                }
            }
            catch (Exception e)
            {
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(e);
            }
            finally
            {
                // Ends the suspension started above even after an exception. Passing zalozka here
                // is harmless because the vypni false branch does not use the page name.
                if (newPanNevidim)
                {
                    vypniPrekreslovani(zalozka, false, null, true);
                }
            }
        }

        /// <summary>
        /// Grows the form to fit the tallest column stack, limited by the MDI container height, and
        /// never shrinks it. Nothing is done while editclick is set.
        /// </summary>
        private void nastavVyskuOkna()
        {
            if (!editclick)
            {
                // 198 pixels of fixed chrome are added to the stack height. Example: a stack of
                // 300 gives 498. With a container 400 high and a bottom panel 40 high, the target
                // becomes 400 − 40 = 360.
                int vyska = maxHeightForWControl + 10 + 50 + 26 + 112;
                int velikostVnejsichPrku;
                if (Thisform != null)
                {
                    int aktualniVyskaOkna;

                    if (CYVETO.CYVETOFramework.Enviroment.MainMdiContainerSize.Height < vyska)
                    {
                        aktualniVyskaOkna = CYVETO.CYVETOFramework.Enviroment.MainMdiContainerSize.Height - DolniPanel.Height;
                    }
                    else
                    {
                        aktualniVyskaOkna = vyska - DolniPanel.Height;
                    }
                    // The form is only enlarged. ClientSize.Height is compared, but the outer
                    // Height is set.
                    if (Thisform.ClientSize.Height < aktualniVyskaOkna)
                    {
                        Thisform.Height = aktualniVyskaOkna;
                        // The form is centered vertically in the primary screen's working area.
                        Thisform.Top = (Screen.PrimaryScreen.WorkingArea.Height - Thisform.Height) / 2;
                    }
                }
                else
                {
                    if (CYVETO.CYVETOFramework.Enviroment.MainMdiContainerSize.Height < vyska)
                    {
                        velikostVnejsichPrku = CYVETO.CYVETOFramework.Enviroment.MainMdiContainerSize.Height - DolniPanel.Height;
                    }
                    else
                    {
                        velikostVnejsichPrku = vyska - DolniPanel.Height;
                    }
                    if (this.Height < velikostVnejsichPrku)
                    {
                        this.Height = velikostVnejsichPrku;
                    }
                }
                // The flag is cleared only when a resize pass has run, so it stays set while
                // editclick blocks resizing.
                poTabChangeNastavVyskuOkna = false;
            }
        }

        /// <summary>
        /// Handlers attached here are combined into fa and detached from it. Detaching a handler
        /// that was never attached leaves fa unchanged.
        /// </summary>
        public event EventHandler PredZobrazenimFiltruEvent
        {
            add
            {
                fa += value;
            }
            remove
            {
                fa -= value;
            }
        }
    }
}
