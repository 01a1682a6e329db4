/*
 * Base for editable data grids bound to a DataTable that tracks whether anything changed and which
 * already stored rows were deleted, so a caller can save both. Column value changes and deletions
 * set the changed flag. smazatRadek drops new rows outright but copies stored rows into a side
 * table marked deleteRow = true before removing them. VratTabulku merges the live rows and that
 * side table into one copy for saving, and Reset clears both. Column layout goes either to the
 * base grid's storage or into the form's options, depending on the form data passed to Init.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CYVETO.EDS.Base;
using CYVETO.CYVETOFramework;

namespace CYVETO.EDS.Akce
{
	public class GridPredek : isRWGrid
	{
		/// <summary>
		/// Set by any column value change or row deletion; cleared by Reset or through
		/// NastavZmeneno, and read through Zmeneno.
		/// </summary>
		protected bool zmeneno;
        /// <summary>
        /// Set by Init; while it is null, layout options use the base grid's own storage.
        /// </summary>
        protected cDataFormu dataFormu;
        /// <summary>
        /// Holds copies of deleted rows that were already stored. It starts with no columns and
        /// takes the grid table's schema plus deleteRow on the first such deletion.
        /// </summary>
        private DataTable tabulkaSmazaneRadky;
        /// <summary>
        /// Once SetAdded is called, smazatRadek treats every row as new and drops it without
        /// recording it in tabulkaSmazaneRadky.
        /// </summary>
        private bool setAdded;

        public bool Zmeneno
        {
            get { return zmeneno; }
        }

        public virtual void NastavZmeneno(bool zmeneno)
        {
            this.zmeneno = zmeneno;
        }

        public virtual void Init(cDataFormu dataFormu)
        {
            this.dataFormu = dataFormu;
        }

        public GridPredek()
		{
			InitializeComponent();			
            // Deleting rows by key is turned off, so deletions here go through smazatRadek, which
            // records stored rows.
            AllowUserToDeleteRows = false;
            GridHeadersColor = Color.GreenYellow;
            BottomCounterColor = Color.HotPink;
			EnableFancyLook = false;
            tabulkaSmazaneRadky = new DataTable();
            ColumnValueChanged += new CYVETO.WinControls.Custom.ColumnChangedEventHandler(GridPredek_ColumnValueChanged);
		}

        void GridPredek_ColumnValueChanged(object sender, CYVETO.WinControls.Custom.AvCellValueChangedEventArgs2 e)
        {
            zmeneno = true;
        }

        /// <summary>
        /// Empty hooks for subclasses; the base grid loads, adds, deletes and saves nothing by
        /// itself.
        /// </summary>
        public virtual void NactiData(DBGuid businessId)
        {
        }

        public virtual void NactiData()
        {
        }

        public virtual void SmazatRadek()
        {
        }

        public virtual void UlozData()
        {
        }

        public virtual void PridatRadek()
        {
        }

        public virtual void PridatRok()
        {
        }

        /// <summary>
        /// Default validation accepts everything and leaves sb untouched; an override can append
        /// messages to sb and return false.
        /// </summary>
        public virtual bool ValidateAll(ref System.Text.StringBuilder sb)
        {
            return true;
        }

        /// <summary>
        /// Builds the table a caller saves: a schema copy of the grid table with a deleteRow
        /// column, filled first with the live rows (deleteRow false by default) and then with the
        /// recorded deleted rows (deleteRow true). The layout is saved as well, and predVradTabulku
        /// may adjust the result before it is returned.
        /// </summary>
        public DataTable VratTabulku()
        {
            base.CurrentRowNumber = base.CurrentRowNumber;
            DataTable tm = this.GetDataTable().Clone();
            // The grid table may already carry deleteRow, so it is added only when missing.
            if (!(tm.Columns.Contains("deleteRow")))
            {
                tm.Columns.Add("deleteRow", typeof(bool));
                tm.Columns["deleteRow"].DefaultValue = false;
            }
            // Live rows go in first and deleted ones after; with preserveChanges false, incoming
            // values win for any row matched by primary key.
            tm.Merge(base.GetDataTable(), false);
            tm.Merge(tabulkaSmazaneRadky, false);

            this.SaveOptionToXML(IdForXML);

            predVradTabulku(tm);
            return tm;
        }

        /// <summary>
        /// Hook run on the merged table just before VratTabulku returns it; it does nothing here.
        /// </summary>
        protected virtual void predVradTabulku(DataTable dt)
        {
        }

        /// <summary>
        /// Scales every non-zero, non-null decimal cell in place: nasobit true multiplies by
        /// 1000000 and false divides by it, so 2.5 becomes 2500000 and back. Other column types,
        /// DBNull cells and zero cells are left alone.
        /// </summary>
        protected void prenasobCastkyGridu(DataTable dt, bool nasobit)
        {
            foreach (DataRow dr in dt.Rows)
            {
                foreach (DataColumn dc in dt.Columns)
                {
                    dc.GetType();
                    dc.GetType().ToString();
                    string x1 = dc.DataType.FullName;
                    string xx = dc.GetType().FullName;

                    // Matches on the column's declared type name, so only System.Decimal columns
                    // are scaled.
                    if (String.Compare("System.Decimal", dc.DataType.FullName) == 0)
                    {
                        if (dr[dc] != System.DBNull.Value && Convert.ToDecimal(dr[dc]) != 0)
                        {
                            if (nasobit)
                            {
                                dr[dc] = Convert.ToDecimal(dr[dc]) * 1000000;
                            }
                            else
                            {
                                dr[dc] = Convert.ToDecimal(dr[dc]) / 1000000;
                            };
                        };
                    };
                };
            };
        }

        /// <summary>
        /// DataTable.Reset drops the columns as well as the rows, so the deleted-row table has no
        /// columns again and the next deletion rebuilds its schema.
        /// </summary>
        public void Reset()
        {
            this.tabulkaSmazaneRadky.Reset();
            this.GetDataTable().Reset();
            this.zmeneno = false;
        }

        public void SetAdded()
        {
            setAdded = true;
        }

        #region C
        /// <summary>
        /// Deletes the selected rows from the bound table. Rows added since loading, or all rows
        /// once SetAdded was called, are simply removed. Stored rows are first copied into
        /// tabulkaSmazaneRadky so VratTabulku can report them.
        /// </summary>
        protected void smazatRadek()
        {
            int pocet = SelectedRows.Count;
            if (pocet <= 0)
            {
                return;
            }
            DataTable tmpSochovej = this.GetDataTable();
            int[] nahradni = new int[pocet];
            int i = 0;
            foreach (DataGridViewRow dgvr in this.SelectedRows)
            {
                if (dgvr.Selected == true)
                {
                    nahradni[i] = dgvr.Index;
                    i += 1;
                }
            }

            // Highest index first, so each removal leaves the remaining lower indexes valid.
            Array.Sort(nahradni);
            Array.Reverse(nahradni);
            foreach (int ma in nahradni)
            {
                DataGridViewRow row = this.Rows[ma];
                // Each grid row is bound through a DataRowView, so this cast reaches the
                // underlying DataRow.
                DataRow dr = ((DataRowView)row.DataBoundItem).Row;
                if (dr != null)
                {
                    zmeneno = true;
                    if (dr.RowState == DataRowState.Added || setAdded)
                    {
                        tmpSochovej.Rows.Remove(dr);
                    }
                    else
                    {
                        if (tabulkaSmazaneRadky.Columns.Count == 0)
                        {
                            tabulkaSmazaneRadky = tmpSochovej.Clone();
                            tabulkaSmazaneRadky.Columns.Add("deleteRow", typeof(bool));
                            tabulkaSmazaneRadky.Columns["deleteRow"].DefaultValue = true;
                        }
                        // Copies the stored row's values; SetModified then flags the copy as a
                        // change rather than an unchanged row.
                        tabulkaSmazaneRadky.LoadDataRow(dr.ItemArray, LoadOption.PreserveChanges);
                        DataRow newdr = tabulkaSmazaneRadky.Rows[tabulkaSmazaneRadky.Rows.Count - 1];
                        newdr.SetModified();
                        // Rows.Remove takes the row out completely instead of marking it Deleted,
                        // which is why the copy above is needed to remember it.
                        tmpSochovej.Rows.Remove(dr);
                    }
                }
            }
        }
        #endregion

        protected override void SaveOptions(string uid, string[] options)
        {
            // Layout goes to the base grid's own storage when there is no form data or the form
            // stores to the database; otherwise it goes into the form's options (saved with the file) under per-uid keys.
            if ((dataFormu != null && dataFormu.KamUkladamData == KamSDatyEnum.Databaze) || dataFormu == null)
            {
                base.SaveOptions(uid, options);
                return;
            }
            // Keys are built per uid under one prefix, and ReadOptions builds the same six.
            // options must come in this order: visible index, width, header height, sort column,
            // sort order, frozen list.
            string serVisIdx = "AvSeznamColumnsSettings\\" + uid + "\\ColumnsVisibleIndex";
            string serWidth = "AvSeznamColumnsSettings\\" + uid + "\\ColumnsWidth";
            string serHeader = "AvSeznamColumnsSettings\\" + uid + "\\ColumnHeadersHeight";
            string serColSort = "AvSeznamColumnsSettings\\" + uid + "\\SortColumn";
            string serColOrder = "AvSeznamColumnsSettings\\" + uid + "\\SortOrder";
            string serFrozenList = "AvSeznamColumnsSettings\\" + uid + "\\FrozenList";
            dataFormu.options.AddOption(serVisIdx, options[0]);
            dataFormu.options.AddOption(serWidth, options[1]);
            dataFormu.options.AddOption(serHeader, options[2]);
            dataFormu.options.AddOption(serColSort, options[3]);
            dataFormu.options.AddOption(serColOrder, options[4]);
            dataFormu.options.AddOption(serFrozenList, options[5]);
        }
        protected override string[] ReadOptions(string uid)
        {
            if ((dataFormu != null && dataFormu.KamUkladamData == KamSDatyEnum.Databaze) || dataFormu == null)
            {
                return base.ReadOptions(uid);
            }
            // Returns the six stored values in the order SaveOptions wrote them.
            string[] arr = new string[6];
            string serVisIdx = "AvSeznamColumnsSettings\\" + uid + "\\ColumnsVisibleIndex";
            string serWidth = "AvSeznamColumnsSettings\\" + uid + "\\ColumnsWidth";
            string serHeader = "AvSeznamColumnsSettings\\" + uid + "\\ColumnHeadersHeight";
            string serColSort = "AvSeznamColumnsSettings\\" + uid + "\\SortColumn";
            string serColOrder = "AvSeznamColumnsSettings\\" + uid + "\\SortOrder";
            string serFrozenList = "AvSeznamColumnsSettings\\" + uid + "\\FrozenList";
            arr[0] = dataFormu.options.GetOption(serVisIdx);
            arr[1] = dataFormu.options.GetOption(serWidth);
            arr[2] = dataFormu.options.GetOption(serHeader);
            arr[3] = dataFormu.options.GetOption(serColSort);
            arr[4] = dataFormu.options.GetOption(serColOrder);
            arr[5] = dataFormu.options.GetOption(serFrozenList);
            return arr;
        }
        private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// GridPredek
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.BackColor = System.Drawing.Color.Transparent;
			this.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Name = "GridPredek";
			this.ResumeLayout(false);

		}
	}
}
