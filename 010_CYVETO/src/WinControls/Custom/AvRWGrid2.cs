/*
 * Shows a DataTable in an editable AvGridView, with a "current/total" counter docked below it.
 * Columns are described with AddMetaDataInfo before SetDataTable binds the table. Colour styles,
 * read-only conditions and read-only column names kept in fields are applied on each binding, and
 * the first two also at once when set on a bound grid. Selection and cell edits come out as
 * SelectionChanged and ColumnValueChanged. Column order, widths, header height, sort and frozen
 * columns travel as six strings through the overridable SaveOptions and ReadOptions.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Editovatelný grid (AvGridView) s počítadlem řádků. Data se předávají tabulkou (SetDataTable),
	/// sloupce popisuje AddMetaDataInfo. Rozložení sloupců se ukládá do uživatelského nastavení pod
	/// "AvSeznamColumnsSettings\uid\..." (SaveOptionToXML, ReadOptionFromXML).
	/// </summary>
	public class AvRWGrid2 : AvUserControl
	{
		#region Atributy

		protected AvGridView avGridView;
		private Label lblPocitadlo;
		private object bdc;
		private object busObjekt;
		/// <summary>
		/// Applied only in SetDataTable, so a change takes effect at the next binding.
		/// </summary>
		private string[] dbReadOnlyColumns;
		private ZaltevexGridStyle[] colorStyles;
		private ReadOnlyConditions[] columnsConditions;
		/// <summary>
		/// The name under which AvGrig2Grid's parameterless SaveOptionToXML stores the layout.
		/// </summary>
		private string idForXML;
		/// <summary>
		/// When set, this prefixes every storage key through uidProUlozeni, so the same uid under
		/// different SqlObjectName values keeps separate layouts.
		/// </summary>
		private string sqlObjectName;
		private bool noveUkladani;
		private bool enableFancyLook = true;
		private bool autoResizeColumnsOnCreation;
		private int rowsCountForAutoSizeColumns = 20;
		private object defaultEmptyValueForDec;
		private object defaultEmptyValueForInt32;

		#endregion

		/// <summary>
		/// Carries the selected row numbers in ascending order, or null when no row is selected.
		/// </summary>
		public event SelectionHandler SelectionChanged;
		public event ColumnChangedEventHandler ColumnValueChanged;

		public AvRWGrid2()
		{
			avGridView = new AvGridView();
			lblPocitadlo = new Label();
			SuspendLayout();
			avGridView.Dock = DockStyle.Fill;
			avGridView.Name = "avGridView";
			avGridView.SelectionChanged += avGridView_SelectionChanged;
			avGridView.CellValueChanged += avGridView_CellValueChanged;
			avGridView.CurrentCellDirtyStateChanged += delegate
			{
				// Check boxes commit at once, so the change is reported without leaving the cell.
				if (avGridView.IsCurrentCellDirty && avGridView.CurrentCell is DataGridViewCheckBoxCell)
				{
					avGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
				}
			};
			lblPocitadlo.Dock = DockStyle.Bottom;
			lblPocitadlo.Height = 16;
			lblPocitadlo.TextAlign = ContentAlignment.MiddleRight;
			lblPocitadlo.Name = "lblPocitadlo";
			// The grid is added first, so it sits in front. WinForms docks from the back, so the
			// label takes the bottom 16 pixels and Fill gets the rest.
			Controls.Add(avGridView);
			Controls.Add(lblPocitadlo);
			Name = "AvRWGrid2";
			Size = new Size(336, 200);
			ResumeLayout(false);
		}

		#region Metadata a data

		public void AddMetaDataInfo(string DataPropertyName, string ColumnName)
		{
			AddMetaDataInfo(DataPropertyName, ColumnName, false, null);
		}

		/// <summary>
		/// Passes Color.Empty, so columns added here get no colour of their own.
		/// </summary>
		public void AddMetaDataInfo(string DataPropertyName, string ColumnName, bool ReadOnly, Type ColumnTypeForCell)
		{
			avGridView.AddMetaDataInfo(DataPropertyName, ColumnName, ReadOnly, ColumnTypeForCell, Color.Empty);
		}

		/// <summary>
		/// Zobrazí tabulku; sloupce DBReadOnlyColumns jsou jen pro čtení.
		/// </summary>
		public void SetDataTable(DataTable dt)
		{
			// Binding comes first because the columns must exist before the read-only list is
			// looked up. Names the table lacks are skipped.
			avGridView.DataSource = dt;
			// Styles and conditions are reapplied on every binding, since their setters only store
			// a value while nothing is bound.
			if (colorStyles != null)
			{
				avGridView.Styles = colorStyles;
			}
			if (columnsConditions != null)
			{
				avGridView.ReadOnlyCon = columnsConditions;
			}
			if (dbReadOnlyColumns != null)
			{
				foreach (string sloupec in dbReadOnlyColumns)
				{
					if (avGridView.Columns.Contains(sloupec))
					{
						avGridView.Columns[sloupec].ReadOnly = true;
					}
				}
			}
			if (autoResizeColumnsOnCreation)
			{
				// DisplayedCells sizes the columns by the rows on screen only, not by the whole
				// table.
				avGridView.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
			}
			// Refreshed here because binding a new table need not change the selection, and so may
			// not raise SelectionChanged.
			obnovPocitadlo();
		}

		public DataTable GetDataTable()
		{
			// Null when nothing is bound or the source is not a DataTable.
			return avGridView.DataSource as DataTable;
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataRow CurrentDataRow
		{
			get
			{
				if (avGridView.CurrentRow == null)
				{
					return null;
				}
				// Also null when the current row has no DataRowView behind it.
				DataRowView drv = avGridView.CurrentRow.DataBoundItem as DataRowView;
				return drv == null ? null : drv.Row;
			}
		}

		/// <summary>
		/// Číslo aktuálního řádku; -1 = žádný. Nastavení zapíše rozpracovanou editaci do tabulky
		/// (GridPredek.VratTabulku ho k tomu nastavuje na týž řádek).
		/// </summary>
		public int CurrentRowNumber
		{
			get { return avGridView.CurrentRow == null ? -1 : avGridView.CurrentRow.Index; }
			set
			{
				// The cell's edit is committed to the cell first. EndCurrentEdit then pushes the
				// row's pending values into the DataRow; in the other order, the last typed value
				// would not reach the table.
				avGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
				if (avGridView.DataSource != null)
				{
					avGridView.BindingContext[avGridView.DataSource].EndCurrentEdit();
				}
				// Out-of-range values, -1 included, only commit edits and leave the current row
				// where it is.
				if (value >= 0 && value < avGridView.Rows.Count)
				{
					// Mono's Columns.GetFirstColumn finds no column at all, so the first shown one is looked up here.
					DataGridViewColumn prvni = null;
					foreach (DataGridViewColumn sloupec in avGridView.Columns)
					{
						if (sloupec.Visible && (prvni == null || sloupec.DisplayIndex < prvni.DisplayIndex))
						{
							prvni = sloupec;
						}
					}
					if (prvni != null)
					{
						avGridView.CurrentCell = avGridView.Rows[value].Cells[prvni.Index];
					}
				}
			}
		}

		#endregion

		#region Vyber

		public bool IsMultiSelect
		{
			get { return avGridView.MultiSelect; }
			set { avGridView.MultiSelect = value; }
		}

		/// <summary>
		/// Vybrané řádky jako tabulka (kopie); null, když není nic vybráno.
		/// </summary>
		public DataTable GetSelectedRows()
		{
			DataTable zdroj = GetDataTable();
			int[] cisla = GetSelectedRowsNumbers();
			if (zdroj == null || cisla == null)
			{
				return null;
			}
			// Clone copies only the schema, and ImportRow copies values and row state. The result
			// is therefore detached from the grid's table.
			DataTable vysledek = zdroj.Clone();
			foreach (int i in cisla)
			{
				DataRowView drv = avGridView.Rows[i].DataBoundItem as DataRowView;
				if (drv != null)
				{
					vysledek.ImportRow(drv.Row);
				}
			}
			return vysledek;
		}

		/// <summary>
		/// Čísla vybraných řádků vzestupně; null, když není nic vybráno.
		/// </summary>
		public int[] GetSelectedRowsNumbers()
		{
			// Only rows selected as whole rows count; cells selected on their own do not appear in
			// SelectedRows.
			if (avGridView.SelectedRows.Count == 0)
			{
				return null;
			}
			int[] cisla = new int[avGridView.SelectedRows.Count];
			for (int i = 0; i < cisla.Length; i++)
			{
				cisla[i] = avGridView.SelectedRows[i].Index;
			}
			// Sorted so callers get ascending order whatever order SelectedRows holds: rows 5 and
			// 2 come back as {2, 5}.
			Array.Sort(cisla);
			return cisla;
		}

		/// <summary>
		/// Vybere a nastaví jako aktuální první řádek, jehož sloupec má danou hodnotu; vrací jeho číslo, nebo -1.
		/// </summary>
		public int SelectRows(string sColumn, string sValue)
		{
			DataTable dt = GetDataTable();
			if (dt == null || !dt.Columns.Contains(sColumn))
			{
				return -1;
			}
			foreach (DataGridViewRow row in avGridView.Rows)
			{
				DataRowView drv = row.DataBoundItem as DataRowView;
				// Compared as text. Convert.ToString uses the current culture, so sValue must be
				// written the way that culture prints the value. A DBNull cell matches only an
				// empty string.
				if (drv != null && Convert.ToString(drv[sColumn]) == sValue)
				{
					// The old selection is cleared, the row becomes current and is then selected.
					// Only the first match is taken.
					avGridView.ClearSelection();
					CurrentRowNumber = row.Index;
					row.Selected = true;
					return row.Index;
				}
			}
			return -1;
		}

		public void UnselectRow(int rowNumber)
		{
			if (rowNumber >= 0 && rowNumber < avGridView.Rows.Count)
			{
				avGridView.Rows[rowNumber].Selected = false;
			}
		}

		public void ClearSelection()
		{
			avGridView.ClearSelection();
		}

		public void SelectAll()
		{
			avGridView.SelectAll();
		}

		private void avGridView_SelectionChanged(object sender, EventArgs e)
		{
			obnovPocitadlo();
			if (SelectionChanged != null)
			{
				SelectionChanged(this, new SelectionChangedArgs(GetSelectedRowsNumbers()));
			}
		}

		private void avGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Header cells report index -1 and are skipped. Nothing is built when no handler is
			// attached.
			if (e.RowIndex < 0 || e.ColumnIndex < 0 || ColumnValueChanged == null)
			{
				return;
			}
			DataRowView drv = avGridView.Rows[e.RowIndex].DataBoundItem as DataRowView;
			DataGridViewColumn sloupec = avGridView.Columns[e.ColumnIndex];
			// Hands over the bound DataRow (null if the row has none),
			// avGridView.CurrentAvCiselnikDataRow, the column's DataPropertyName rather than its
			// Name, and the cell's new value.
			ColumnValueChanged(this, new AvCellValueChangedEventArgs2(drv == null ? null : drv.Row, avGridView.CurrentAvCiselnikDataRow,
				sloupec.DataPropertyName, avGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value));
		}

		private void obnovPocitadlo()
		{
			// With no current row CurrentRowNumber is -1, which gives "0/n". Rows.Count includes
			// the empty new row when users may add rows, so 3 data rows may read "1/4".
			lblPocitadlo.Text = (CurrentRowNumber + 1).ToString() + "/" + avGridView.Rows.Count.ToString();
		}

		#endregion

		#region Nastaveni sloupcu

		/// <summary>
		/// Uloží pořadí, šířky a výšku hlaviček sloupců, řazení a zmrazené sloupce.
		/// </summary>
		public void SaveOptionToXML(string uid)
		{
			if (string.IsNullOrEmpty(uid))
			{
				return;
			}
			string poradi = "";
			string sirky = "";
			string zmrazene = "";
			foreach (DataGridViewColumn c in avGridView.Columns)
			{
				// Each list holds name=value pairs, each ended by "|": columns A and B shown in
				// that order give "A=0|B=1|". Frozen columns are listed by name only.
				poradi += c.Name + "=" + c.DisplayIndex + "|";
				sirky += c.Name + "=" + c.Width + "|";
				if (c.Frozen)
				{
					zmrazene += c.Name + "|";
				}
			}
			// The six slots are positional and must match ReadOptions and ReadOptionFromXML.
			// SortOrder.ToString() stores "None", "Ascending" or "Descending".
			string[] options = new string[6];
			options[0] = poradi;
			options[1] = sirky;
			options[2] = avGridView.ColumnHeadersHeight.ToString();
			options[3] = avGridView.SortedColumn == null ? "" : avGridView.SortedColumn.Name;
			options[4] = avGridView.SortOrder.ToString();
			options[5] = zmrazene;
			SaveOptions(uidProUlozeni(uid), options);
		}

		/// <summary>
		/// Načte rozložení sloupců uložené SaveOptionToXML.
		/// </summary>
		public void ReadOptionFromXML(string uid)
		{
			if (string.IsNullOrEmpty(uid))
			{
				return;
			}
			string[] options = ReadOptions(uidProUlozeni(uid));
			if (options == null)
			{
				return;
			}
			// Skips pairs that name a column the grid lacks, pairs with a non-numeric value, and
			// positions not below the current column count.
			foreach (string par in rozdel(options[0]))
			{
				// A column name containing "=" splits into more than two parts and is skipped.
				string[] kv = par.Split('=');
				int index;
				if (kv.Length == 2 && avGridView.Columns.Contains(kv[0]) && int.TryParse(kv[1], out index) && index < avGridView.Columns.Count)
				{
					avGridView.Columns[kv[0]].DisplayIndex = index;
				}
			}
			foreach (string par in rozdel(options[1]))
			{
				string[] kv = par.Split('=');
				int sirka;
				if (kv.Length == 2 && avGridView.Columns.Contains(kv[0]) && int.TryParse(kv[1], out sirka) && sirka > 0)
				{
					avGridView.Columns[kv[0]].Width = sirka;
				}
			}
			int vyska;
			// Stored heights of 4 or less are ignored, and the current height stays.
			if (int.TryParse(options[2], out vyska) && vyska > 4)
			{
				avGridView.ColumnHeadersHeight = vyska;
			}
			// Sorting needs a bound source. Any stored order other than "Descending" sorts
			// ascending.
			if (!string.IsNullOrEmpty(options[3]) && avGridView.Columns.Contains(options[3]) && avGridView.DataSource != null)
			{
				avGridView.Sort(avGridView.Columns[options[3]], options[4] == SortOrder.Descending.ToString() ? ListSortDirection.Descending : ListSortDirection.Ascending);
			}
			// Applied last, after display positions are restored, because freezing a column in
			// DataGridView also freezes the columns to its left in display order. Stored names
			// only add freezing and never clear it.
			foreach (string sloupec in rozdel(options[5]))
			{
				if (avGridView.Columns.Contains(sloupec))
				{
					avGridView.Columns[sloupec].Frozen = true;
				}
			}
		}

		private string uidProUlozeni(string uid)
		{
			// SqlObjectName "P" with uid "grid" gives "P_grid". Without SqlObjectName, the uid is
			// used alone.
			return sqlObjectName == null ? uid : sqlObjectName + "_" + uid;
		}

		private static string[] rozdel(string text)
		{
			// RemoveEmptyEntries drops the empty piece after the trailing "|" that SaveOptionToXML
			// writes.
			return string.IsNullOrEmpty(text) ? new string[0] : text.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
		}

		/// <summary>
		/// Zapíše nastavení sloupců (pořadí, šířky, výška hlaviček, řazený sloupec, směr, zmrazené sloupce).
		/// </summary>
		protected virtual void SaveOptions(string uid, string[] options)
		{
			// Each option gets its own key, for example
			// AvSeznamColumnsSettings\P_grid\ColumnsWidth.
			string klic = "AvSeznamColumnsSettings\\" + uid + "\\";
			AvClientUserConfigSingl.SetProperty(klic + "ColumnsVisibleIndex", options[0]);
			AvClientUserConfigSingl.SetProperty(klic + "ColumnsWidth", options[1]);
			AvClientUserConfigSingl.SetProperty(klic + "ColumnHeadersHeight", options[2]);
			AvClientUserConfigSingl.SetProperty(klic + "SortColumn", options[3]);
			AvClientUserConfigSingl.SetProperty(klic + "SortOrder", options[4]);
			AvClientUserConfigSingl.SetProperty(klic + "FrozenList", options[5]);
		}

		/// <summary>
		/// Přečte nastavení sloupců zapsané SaveOptions.
		/// </summary>
		protected virtual string[] ReadOptions(string uid)
		{
			// Unset keys read as "", so this implementation never returns null, and
			// ReadOptionFromXML skips the empty options. The null check there serves overrides.
			string klic = "AvSeznamColumnsSettings\\" + uid + "\\";
			string[] options = new string[6];
			options[0] = AvClientUserConfigSingl.GetProperty(klic + "ColumnsVisibleIndex", "");
			options[1] = AvClientUserConfigSingl.GetProperty(klic + "ColumnsWidth", "");
			options[2] = AvClientUserConfigSingl.GetProperty(klic + "ColumnHeadersHeight", "");
			options[3] = AvClientUserConfigSingl.GetProperty(klic + "SortColumn", "");
			options[4] = AvClientUserConfigSingl.GetProperty(klic + "SortOrder", "");
			options[5] = AvClientUserConfigSingl.GetProperty(klic + "FrozenList", "");
			return options;
		}

		#endregion

		#region Vlastnosti

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object Bdc
		{
			get { return bdc; }
			set { bdc = value; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object BusObjekt
		{
			get { return busObjekt; }
			set { busObjekt = value; }
		}

		/// <summary>
		/// Sloupce jen pro čtení.
		/// </summary>
		[DefaultValue(null)]
		public string[] DBReadOnlyColumns
		{
			get { return dbReadOnlyColumns; }
			set { dbReadOnlyColumns = value; }
		}

		/// <summary>
		/// Barvení řádků podle podmínek.
		/// </summary>
		[DefaultValue(null)]
		public ZaltevexGridStyle[] ColorStyles
		{
			get { return colorStyles; }
			set
			{
				colorStyles = value;
				// On an unbound grid the value only waits for SetDataTable. Assigning null clears
				// the field but leaves the styles already on the grid.
				if (value != null && avGridView.DataSource != null)
				{
					avGridView.Styles = value;
				}
			}
		}

		/// <summary>
		/// Podmínky, při kterých jsou buňky jen pro čtení.
		/// </summary>
		[DefaultValue(null)]
		public ReadOnlyConditions[] ColumnsConditions
		{
			get { return columnsConditions; }
			set
			{
				columnsConditions = value;
				if (value != null && avGridView.DataSource != null)
				{
					avGridView.ReadOnlyCon = value;
				}
			}
		}

		[DefaultValue(null)]
		public string IdForXML
		{
			get { return idForXML; }
			set { idForXML = value; }
		}

		[DefaultValue(null)]
		public string SqlObjectName
		{
			get { return sqlObjectName; }
			set { sqlObjectName = value; }
		}

		[DefaultValue(false)]
		public bool NoveUkladani
		{
			get { return noveUkladani; }
			set { noveUkladani = value; }
		}

		[Browsable(false)]
		public DataGridViewRowCollection Rows
		{
			get { return avGridView.Rows; }
		}

		[Browsable(false)]
		public DataGridViewSelectedRowCollection SelectedRows
		{
			get { return avGridView.SelectedRows; }
		}

		[DefaultValue(false)]
		public bool AllowUserToDeleteRows
		{
			get { return avGridView.AllowUserToDeleteRows; }
			set { avGridView.AllowUserToDeleteRows = value; }
		}

		public DataGridViewAutoSizeColumnsMode AutoSizeColumnsMode
		{
			get { return avGridView.AutoSizeColumnsMode; }
			set { avGridView.AutoSizeColumnsMode = value; }
		}

		public DataGridViewAutoSizeRowsMode AutoSizeRowsMode
		{
			get { return avGridView.AutoSizeRowsMode; }
			set { avGridView.AutoSizeRowsMode = value; }
		}

		[DefaultValue(false)]
		public bool AutoResizeColumnsOnCreation
		{
			get { return autoResizeColumnsOnCreation; }
			set { autoResizeColumnsOnCreation = value; }
		}

		[DefaultValue(20)]
		public int RowsCountForAutoSizeColumns
		{
			get { return rowsCountForAutoSizeColumns; }
			set { rowsCountForAutoSizeColumns = value; }
		}

		[DefaultValue(21)]
		public int DefaultColumnHeight
		{
			get { return avGridView.DefaultColumnHeight; }
			set { avGridView.DefaultColumnHeight = value; }
		}

		[DefaultValue(null)]
		public object DefaultEmptyValueForDec
		{
			get { return defaultEmptyValueForDec; }
			set { defaultEmptyValueForDec = value; }
		}

		[DefaultValue(null)]
		public object DefaultEmptyValueForInt32
		{
			get { return defaultEmptyValueForInt32; }
			set { defaultEmptyValueForInt32 = value; }
		}

		/// <summary>
		/// Zda se u číselníků v buňkách zobrazuje i popis.
		/// </summary>
		public bool DefaultShowDetail
		{
			get { return avGridView.DetailsVisible; }
			set { avGridView.DetailsVisible = value; }
		}

		/// <summary>
		/// Barevné hlavičky a střídání barev řádků.
		/// </summary>
		[DefaultValue(true)]
		public bool EnableFancyLook
		{
			get { return enableFancyLook; }
			set
			{
				enableFancyLook = value;
				// Only the alternating row colour follows this flag, and only when the property is
				// assigned. Color.Empty falls back to the default row style.
				avGridView.AlternatingRowsDefaultCellStyle.BackColor = value ? Color.FromArgb(240, 240, 240) : Color.Empty;
			}
		}

		/// <summary>
		/// Barva hlaviček sloupců.
		/// </summary>
		public Color GridHeadersColor
		{
			get { return avGridView.ColumnHeadersDefaultCellStyle.BackColor; }
			set
			{
				// Header visual styles must be off, otherwise the system theme draws the headers
				// and BackColor is not shown.
				avGridView.EnableHeadersVisualStyles = false;
				avGridView.ColumnHeadersDefaultCellStyle.BackColor = value;
			}
		}

		/// <summary>
		/// Barva počítadla řádků pod gridem.
		/// </summary>
		public Color BottomCounterColor
		{
			get { return lblPocitadlo.BackColor; }
			set { lblPocitadlo.BackColor = value; }
		}

		#endregion

		public override void OdstranSiObjekty()
		{
			// Unhooks the two named grid handlers only while OdstranSiObjektyVolano is false, then
			// always calls the base.
			if (!OdstranSiObjektyVolano)
			{
				avGridView.SelectionChanged -= avGridView_SelectionChanged;
				avGridView.CellValueChanged -= avGridView_CellValueChanged;
			}
			base.OdstranSiObjekty();
		}
	}
}
