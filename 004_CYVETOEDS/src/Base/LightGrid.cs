/*
 * Extends the data grid into a list that works in two modes on one control. In search mode a
 * single editable row collects criteria, and VratWhere turns them into an SQL condition. In data
 * mode, rows loaded through LightSeznam are shown read-only, sorted, selectable and optionally
 * coloured by row. Both modes bind a DataTable whose TableName selects one of two table styles,
 * which nastavFormatGridu builds from the parallel column-name arrays. The mouse overrides add row
 * selection, column dragging and selection that survives sorting, but only while loaded data is
 * held in nactenaData.
 */
namespace CYVETO.EDS.Base
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using CYVETO.CYVETOFramework;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Text;
	using System.Text.RegularExpressions;
	using CYVETO.WinControls.Basic;
	using CYVETO.WinControls.Custom;

	public class LightGrid : DataGrid, CYVETO.CYVETOFramework.IOdstranSiObjekty
	{
		#region Class Variables

		/// <summary>
		/// Table names double as style mapping names: loaded data is named mappingName, the
		/// criteria table mappingNameHledani, and GetCurrentStyle finds the style by the bound
		/// table's name.
		/// </summary>
		private const string mappingName = "Batulka";
		public const string mappingNameHledani = "HledaciBatulka";
		private LightSeznamSCudly lightSeznam;
		private DataTable nactenaData;
		private string[] ldataSetNames;
		private string[] lpublicNames;
		private string[] lsqlNames;
		/// <summary>
		/// Row last selected by a single-select row-header click, or -1 when there is none; it is
		/// unselected before the next click.
		/// </summary>
		private int oldSelectedRow = -1;
		/// <summary>
		/// Index of the header column being dragged between mouse down and mouse up, or -1 when no
		/// drag is active; it follows the column as the column is swapped.
		/// </summary>
		private int columnBeingDragged = -1;
		private bool columnsWereSwapped;
		private AvMenuItem doubleClickItem;
		private bool isMultiSelect;
		/// <summary>
		/// Once ZrusZebru sets it, it stays true, which also makes every later nastavFormatGridu
		/// call rebuild the styles.
		/// </summary>
		private bool zrusZebru;
		private ZaltevexGridStyle[] colorsStyles;
		private bool odstranSiObjektyVolano = false;
		#endregion

		public LightGrid()
		{
		}

		#region Properties

		public LightSeznamSCudly LightSeznam
		{
			get
			{
				return lightSeznam;
			}
			set
			{
				lightSeznam = value;
			}
		}

		/// <summary>
		/// Position of the binding's CurrencyManager, or -1 without a data source; the setter
		/// assumes DataSource is set.
		/// </summary>
		public int CurrentRowNumber
		{
			get
			{
				if (DataSource != null)
				{
					CurrencyManager cm = (CurrencyManager)this.BindingContext[DataSource, DataMember];
					return cm.Position;
				}
				return -1;
			}
			set
			{
				CurrencyManager cm = (CurrencyManager)this.BindingContext[DataSource, DataMember];
				cm.Position = value;
			}
		}

		/// <summary>
		/// Requires the current binding item to be a DataRowView, as it is when a DataTable is
		/// bound.
		/// </summary>
		public DataRow CurrentDataRow
		{
			get
			{
				BindingManagerBase bm = this.BindingContext[DataSource, DataMember];
				DataRowView drv = (DataRowView) bm.Current;
				return drv.Row;
			}
		}

		public AvMenuItem DoubleClickItem
		{
			get
			{
				return doubleClickItem;
			}
			set
			{
				doubleClickItem = value;
			}
		}

		public bool IsMultiSelect
		{
			get
			{
				return isMultiSelect;
			}
			set
			{
				isMultiSelect = value;
			}
		}
		#endregion

		#region Methods
		public void UpravSloupce()
		{
		}

		/// <summary>
		/// Počet desetin
		/// </summary>
		/// <param name="nazevSloupce"></param>
		/// <param name="pocetDesetin"></param>
		public void SetColumnNumericFormat(string nazevSloupce, int pocetDesetin)
		{ }

		public DataTable GetDataTable()
		{
			return nactenaData;
		}

		/// <summary>
		/// Besides setting the flag for later rebuilds, this gives the current style's alternate
		/// rows the plain background at once.
		/// </summary>
		public void ZrusZebru()
		{
			zrusZebru = true;
			DataGridTableStyle lNacStyle = GetCurrentStyle();

			if (lNacStyle != null)
				lNacStyle.AlternatingBackColor = lNacStyle.BackColor;
		}

		/// <summary>
		/// Reads the single criteria row, row 0 of the bound table. For each column of the data
		/// style with a non-blank value it adds " AND column op value", using the SQL name from
		/// vratJmenoSloupce. Substring(4) drops the leading " AND", so a text column nazev holding
		/// Ab'c gives " nazev LIKE 'Ab''c%'". Returns null when no clause was built.
		/// </summary>
		public string VratWhere()
		{
			string where = "";

			if ((DataSource != null) && (DataSource is DataTable) && (((DataTable)DataSource).Rows.Count > 0 ) && 
				(TableStyles[mappingName] != null))
			{
				DataTable dt = (DataTable)DataSource;
				// Ends and commits any pending edit of the criteria row before its values are
				// read.
				dt.AcceptChanges();

				foreach (DataGridColumnStyle GridColumnStyle in TableStyles[mappingName].GridColumnStyles)
				{
					object aValue = dt.Rows[0][GridColumnStyle.MappingName];
					if (aValue.ToString().Trim().Length > 0)
					{
						switch (dt.Columns[GridColumnStyle.MappingName].DataType.ToString())
						{
							case "System.DateTime":
								// 1900-01-01 is the placeholder that ZobrazVyberovePodminky puts
								// into date columns, so it means no date criterion; any other date
								// matches by calendar day through DATEDIFF.
								if ((DateTime)aValue != new DateTime(1900, 1, 1))
								{
									where = where + " AND DATEDIFF(day," + vratJmenoSloupce(GridColumnStyle.MappingName) +", CAST('" + ((DateTime)aValue).ToString("u").Replace("Z", "") + "' AS DATETIME ))=0 ";
								}
								break;

							case "System.Decimal":
							case "System.Int32":
								where = where + " AND " + vratJmenoSloupce(GridColumnStyle.MappingName) + " = " + aValue.ToString().Replace(',', '.').Replace(" ", "");
								break;

							// Booleans are compared as 0 or 1, and DBNull adds no clause.
							case "System.Boolean":
								if (!Convert.IsDBNull(aValue))
								{
									where = where + " AND " + vratJmenoSloupce(GridColumnStyle.MappingName) + " = " + Convert.ToInt16(aValue);
								}
								break;

							// Every other type matches as a prefix, with single quotes doubled.
							default:
								where = where + " AND " + vratJmenoSloupce(GridColumnStyle.MappingName) + " LIKE '" + aValue.ToString().Replace("'", "''") + "%'";
								break;
						}
					}
				}
			}

			if (where.Length > 0)
			{
				return where.Substring(4);
			}
			return null;
		}

		/// <summary>
		/// Maps a grid column name to its SQL column through the agenda's mapping table when
		/// JeToAgendaIsprofin is true; names missing from that table, and all names in the other
		/// case, pass through unchanged.
		/// </summary>
		private string vratJmenoSloupce(string mappingName)
		{
			string sloupecID = "";
			if (lightSeznam.JeToAgendaIsprofin())
			{
				IsHash hash = lightSeznam.iAgenda.of_GetSQLColumnMapping();
				sloupecID = mappingName;
				if (hash.Count > 0)				
				{
					foreach (string key in hash.Keys)
					{
						if (key == mappingName)
						{
							sloupecID = hash[key].ToString();
							break;
						}
					}
				}							
			}
			else
			{
				sloupecID = mappingName;
			}
			return sloupecID;
		}

		/// <summary>
		/// Zobrazí prázdnou tabulku pro specifikaci hledaných kritérií
		/// </summary>
		public void ZobrazVyberovePodminky()
		{
			lightSeznam.FirstSynchronize();
			lightSeznam.IsSeachCriteria = true;
			// Loading with the always-false condition 1=2 yields the table's columns with no rows.
			lightSeznam.ObjektProLoad.Where = "1=2";
			DataTable dt = lightSeznam.ObjektProLoad.LoadTable();
			dt.TableName = mappingNameHledani;

			//zajistí vytvoření prázdného záznamu
			dt.Rows.Add(dt.NewRow());

			//Inicializace řádku na který máme vazbu
			foreach (DataColumn aColumn in dt.Columns)
			{
				// Date columns get the 1900-01-01 placeholder that VratWhere ignores, and the ID
				// column is cleared.
				if (aColumn.DataType==typeof(DateTime))
				{
					dt.Rows[0][aColumn]=new DateTime(1900,1,1);
				}
				if (String.Compare(aColumn.ColumnName,lightSeznam.IDIdentifier)==0)
				{
					dt.Rows[0][aColumn]=DBNull.Value;
				}
			}

			DataView dv = dt.DefaultView;
			// With adding and deleting disabled, the grid keeps exactly the one criteria row.
			dv.AllowDelete = false;
			dv.AllowNew = false;
			nastavFormatGridu(dt);

			// Because the table is named mappingNameHledani, the grid uses the search style with
			// its editor columns.
			this.DataSource = dt;
			CurrentRowNumber = 0;
			this.OnCurrentCellChanged(null);
		}

		/// <summary>
		/// Loads data while a wait window is shown and binds it as mappingName. It returns false
		/// only when the result is empty and the user declines to use it; Synchronize is then
		/// skipped. On an exception the error is reported and the flag is returned as it stood,
		/// which is true unless the user had already declined. An empty result leaves nactenaData
		/// null, which turns off the custom mouse handling and makes ZobrazDataJizNactena return
		/// false.
		/// </summary>
		public bool ZobrazData(bool zobrazitDotazNaNavratDoKriterii)
		{
			string token = CekaciOkno.NahodOkno("Načítají se data...");
			bool pouzitVycet=true;
			try
			{
				if (nactenaData != null && this.colorsStyles != null)
				{
					// Removes the colour column that nastavFormatGridu added to the previously
					// loaded table before reloading.
					nactenaData.Columns.Remove("__barvaRadkuExpression__");
				}
				lightSeznam.IsSeachCriteria = false;
				nactenaData = lightSeznam.ObjektProLoad.LoadTable();
				nactenaData.TableName = mappingName;
				nastavFormatGridu(nactenaData);

				this.DataSource = nactenaData;
				DataView dataView = nactenaData.DefaultView;

				//Načtená data se seřadí podle evid_cis, pokud tento sloupec existuje
				bool insertID=false;
				foreach (DataColumn aColumn in nactenaData.Columns)
				{
					if (aColumn.ColumnName=="evid_cis")
					{
						insertID=true;
					}
				}
				if (insertID)
				{
					dataView.Sort="evid_cis";
				}

				dataView.AllowDelete = false;
				dataView.AllowNew = false;
				if (lightSeznam.Agenda != null)
				{
					if ((nactenaData.Rows.Count == 0) && (zobrazitDotazNaNavratDoKriterii) && (AvMessageBox.Show("Tento výběr nevrací žádné záznamy.\n\rPřesto má být použit?", 
						"Načítání dat pro agendu: " + lightSeznam.Agenda.NadpisNadAgendou, MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No))
					{
						pouzitVycet = false;
					}
				}

				if (nactenaData.Rows.Count > 0)
				{
					this.CurrentRowIndex = 0;
					this.Select(0);
				}
				else
				{
					nactenaData = null;
				}
				if (pouzitVycet)
                {
					lightSeznam.Synchronize();
				}
				return pouzitVycet;
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
				return pouzitVycet;
			}
			finally
			{
				// The wait window closes on every path, including the error path.
				CekaciOkno.ShodOkno(token);
			}
		}

		/// <summary>
		/// Rebinds the data kept from the last non-empty load without querying again and leaves
		/// search mode; returns false when nothing is kept.
		/// </summary>
		public bool ZobrazDataJizNactena()
		{
			if ( nactenaData != null)
			{
				this.DataSource = nactenaData;
				lightSeznam.IsSeachCriteria = false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Adds the row-colour column and builds both table styles. The styles are built only when
		/// none exists for mappingName or after ZrusZebru; otherwise the existing ones are reused,
		/// so later changes to the column arrays have no effect until then. ldataSetNames and
		/// lpublicNames are read in parallel by index and must be set first, either by
		/// ColumnMapping or by the agenda branch.
		/// </summary>
		private void nastavFormatGridu(DataTable dt)
		{
			if (this.colorsStyles != null)
			{
				DataColumn dc = dt.Columns["__barvaRadkuExpression__"];
				if (dc == null)
					dc = dt.Columns.Add("__barvaRadkuExpression__", typeof(int));

				// The loop runs from the last style to the first, so the last style forms the
				// outermost IIF and wins when several conditions match. With styles A and B the
				// expression reads IIF (condB, colorB, IIF (condA, colorA,  0)) and yields an ARGB
				// integer, or 0 when no condition holds.
				StringBuilder sb = new StringBuilder();
				for (int i = colorsStyles.Length - 1; i >= 0; i--)
					sb.Append(GetExpression(colorsStyles[i]));

				// Ends the innermost IIF with 0 and closes one parenthesis per style.
				sb.Append(" 0").Append(')', colorsStyles.Length);
				dc.Expression = sb.ToString();
			}

			StringBuilder chybejiciSloupce = new StringBuilder("");
			if (TableStyles[mappingName] == null || zrusZebru)
			{
				//pokud už Style existuje, tak je to reset -> nejdříve je odstranit
				if (TableStyles[mappingName] != null)
				{
					// Both styles are removed so that both can be added again below without a
					// clash of mapping names.
					TableStyles.Remove(TableStyles[mappingName]);
					TableStyles.Remove(TableStyles[mappingNameHledani]);
				}

				FormatCellEventHandler cellFormatHandler = new FormatCellEventHandler(FormatGridCells);
				if (lightSeznam.Agenda != null)
				{
					if (lightSeznam.JeToAgendaIsprofin())
					{
						// For this agenda type the column arrays come from the agenda, which may
						// modify them; they replace any arrays set by ColumnMapping.
						lightSeznam.iAgenda.of_GetColumnMapings(out ldataSetNames, out lpublicNames);
						lightSeznam.iAgenda.of_ModifyColumnMapings(ref ldataSetNames, ref lpublicNames);
					}
				}

				DataGridColumnStyle lColumn;
				DataGridTableStyle lGridTableStyle = new DataGridTableStyle();
				//Vytvoření Styles
				lGridTableStyle.MappingName=mappingName;
				lGridTableStyle.BackColor = Color.White;
				if (!zrusZebru)
					lGridTableStyle.AlternatingBackColor = SystemColors.Control; //Zebra
				else
					lGridTableStyle.AlternatingBackColor = lGridTableStyle.BackColor;

				lGridTableStyle.GridLineColor = Color.Gray;
				lGridTableStyle.HeaderFont=new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(238)));

				// The search style gets editor columns (date picker, checkbox cell, text box) and
				// no ID column. The data style gets CellFormat columns, which colour rows through
				// FormatGridCells.
				DataGridTableStyle lGridTableStyleHledani=new DataGridTableStyle();
				lGridTableStyleHledani.MappingName=mappingNameHledani;
				lGridTableStyleHledani.HeaderFont=lGridTableStyle.HeaderFont;
				lGridTableStyleHledani.BackColor=lGridTableStyle.BackColor;
				lGridTableStyleHledani.GridLineColor = lGridTableStyle.GridLineColor;

				//Sloupec ID
				CellFormat cellFormat;
				cellFormat = new CellFormat();
				// Because the ID column is added first, column 0 of the data style is the hidden
				// ID; OnMouseUp relies on this to find a row again after sorting.
				cellFormat.MappingName = lightSeznam.IDIdentifier;
				cellFormat.Width=0;	//ID sloupec se nezobrazuje
				lGridTableStyle.GridColumnStyles.Add(cellFormat);

				for(int i = 0; i < ldataSetNames.Length; i++ )
				{
					if (dt.Columns[ldataSetNames[i]] != null)
					{
						switch (dt.Columns[ldataSetNames[i]].DataType.ToString())
						{
							case "System.DateTime":
								lColumn=new DataGridTimePickerColumn();
								lColumn.Width=100;
								break;
							case "System.Boolean":
								lColumn=new CellEditBool(this);
								break;
							default:
								lColumn=new DataGridTextBoxColumn();
								lColumn.NullText = string.Empty; // Fix to display empty strings
								break;
						}
			
						lColumn.MappingName=ldataSetNames[i];
						lColumn.HeaderText=lpublicNames[i];

						cellFormat = new CellFormat(i, dt.Columns[ldataSetNames[i]].DataType);
						cellFormat.SetCellFormat += new FormatCellEventHandler(cellFormatHandler);
						cellFormat.MappingName = ldataSetNames[i];
						cellFormat.HeaderText = lpublicNames[i];
						cellFormat.NullText = "-----";
						cellFormat.ReadOnly=false;
						// A mapped ID column is skipped so that it is not added a second time.
						if (String.Compare(ldataSetNames[i],lightSeznam.IDIdentifier)!=0)
						{
							lGridTableStyle.GridColumnStyles.Add(cellFormat);
							lGridTableStyleHledani.GridColumnStyles.Add(lColumn);
						}
					}
					else
					{
						// Columns missing from the table are collected and reported together in
						// one message after both styles are added.
						chybejiciSloupce.Append(lpublicNames[i] + " (" + ldataSetNames[i] + ")\n\r");
					}
				}
				TableStyles.Add(lGridTableStyle);
				TableStyles.Add(lGridTableStyleHledani);

				if (chybejiciSloupce.Length > 0)
				{
					AvMessageBox.Show(chybejiciSloupce.ToString(), "Neexistující sloupce ", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}

		/// <summary>
		/// dataSetNames[i] is shown under the header publicNames[i]; both arrays are kept by
		/// reference, while lsqlNames gets its own copy.
		/// </summary>
		public void ColumnMapping(string[] dataSetNames, string[] publicNames)
		{
			ldataSetNames = dataSetNames;
			lpublicNames = publicNames;
			lsqlNames = new string[dataSetNames.Length];
			dataSetNames.CopyTo(lsqlNames, 0);  
		}

		/// <summary>
		/// Vrací informaci o sloupcích potřebnou do CustomSeznamu
		/// </summary>
		/// <returns></returns>
		public string[,] GetGridColumns()
		{
			DataTable lData = (DataTable)DataSource;
			int sloSeN = 0;

			DataGridTableStyle lNacStyle = GetCurrentStyle();
			// One array column per grid column, with six rows: 0 holds the mapping name and 1 the
			// header text. Row 2 holds a running position counted only over columns other than id
			// and druh_radku, which get -2. Row 3 holds the sort order, row 4 always -1, and row 5
			// "1" for bool columns, else "0". For the columns id, nazev, druh_radku, cena, row 2
			// reads -2, 0, -2, 1.
			string[,] sloupce = new string[6, lNacStyle.GridColumnStyles.Count];

			string columnSortedName;
			ColumnSortOrder cso;
			GetSortedColumn(out columnSortedName, out cso);

			for (int i = 0; i < lNacStyle.GridColumnStyles.Count; i++)
			{
				DataGridColumnStyle aColumnStyle = lNacStyle.GridColumnStyles[i];
				string aMappingName = aColumnStyle.MappingName;

				sloupce[0,i] = aMappingName;
				sloupce[1,i] = aColumnStyle.HeaderText;
				if ((aMappingName.Equals("id")) || (aMappingName.Equals("druh_radku")))
					sloupce[2,i] = "-2";
				else
				{
					sloupce[2,i] = sloSeN.ToString();
					sloSeN++;
				}
				if (String.Compare(aMappingName, columnSortedName) == 0)
					sloupce[3,i] = cso.ToString();
				else
					sloupce[3,i] = ColumnSortOrder.None.ToString();
				sloupce[4,i] = "-1";
				if (lData.Columns[aMappingName].DataType == typeof(bool))
					sloupce[5,i] = "1";
				else
					sloupce[5,i] = "0";
			}
			return sloupce;
		}

		/// <summary>
		/// Matches a sort expression with one column name, optionally in brackets, and an optional
		/// order word; "[evid_cis] DESC" gives the name evid_cis and the order DESC, while a list
		/// of several columns does not match.
		/// </summary>
		private static Regex sortRE = new Regex(@"^\s*\[?\s*(?<name>[a-z0-9_]+)\s*\]?\s*(?<order>[a-z0-9_]*)\s*$", RegexOptions.Compiled | RegexOptions.CultureInvariant | RegexOptions.IgnoreCase);

		private void GetSortedColumn(out string columnName, out ColumnSortOrder sortOrder)
		{
			string dvExpr = CurrentView.Sort;
			Match match = sortRE.Match(dvExpr);
			if (!match.Success)
			{
				columnName = "";
				sortOrder = ColumnSortOrder.None;
				return;
			}
			columnName = match.Groups["name"].Value;
			// Only DESC, in any letter case, gives descending; an empty or any other order word
			// counts as ascending.
			if (String.Compare(match.Groups["order"].Value, "DESC", true) == 0)
				sortOrder = ColumnSortOrder.Desc;
			else
				sortOrder = ColumnSortOrder.Asc;
		}

		/// <summary>
		/// Returns "name Asc" or "name Desc", or an empty string when the view's sort is empty or
		/// not a single column.
		/// </summary>
		public string GetSort()
		{
			string columnSortedName;
			ColumnSortOrder cso;
			GetSortedColumn(out columnSortedName, out cso);

			string columnSortedOrder;
			if (cso == ColumnSortOrder.Desc)
				columnSortedOrder = "Desc";
			else if (cso == ColumnSortOrder.Asc)
				columnSortedOrder = "Asc";
			else
				return "";

			return columnSortedName + " " + columnSortedOrder;
		}
		#endregion

		#region grafické úpravy

		/// <summary>
		/// Copies the selected rows into a new table with the loaded table's schema. IsSelected is
		/// tested with view indexes, so the rows come out in the grid's displayed order.
		/// </summary>
		public DataTable GetSelectedRows()
		{
			DataTable lData = GetDataTable().Clone();
			DataView lDView = this.CurrentView;
			for (int i=0; i < lDView.Count; i++)
			{
				if (IsSelected(i))
				{
					//Zkopírování vybraného záznamu
					DataRow lNewRow = lData.NewRow();
					lNewRow.ItemArray = lDView[i].Row.ItemArray;
					lData.Rows.Add(lNewRow);
				}
			}
			return lData;
		}

		public int GetSelectedRowsCount()
		{
			int count=0; 
			DataView lDView = this.CurrentView;
			for (int i=0; i < lDView.Count; i++)
			{
				if (IsSelected(i))
				{
					count++;
				}
			}
			return count;
		}

		/// <summary>
		/// Leaves selected rows to the grid's selection colours. For other rows it reads the colour
		/// integer that the expression column computed for view row e.Row and paints it as the
		/// background; null and 0 leave the cell unpainted.
		/// </summary>
		private void FormatGridCells(object sender, DataGridFormatCellEventArgs e)
		{
			if (IsSelected(e.Row))
				return;

			if (colorsStyles != null)
			{
				DataColumn ledgeUkazatel = GetDataTable().Columns["__barvaRadkuExpression__"];
				if (ledgeUkazatel != null)
				{
					object evaluated = CurrentView[e.Row]["__barvaRadkuExpression__"];
					if (Convert.IsDBNull(evaluated))
						return;

					int et = Convert.ToInt32(evaluated);
					if (et == 0)
						return;
        
					Brush br;
					// Brushes are cached per ARGB value in a static dictionary shared by all
					// grids, so each colour gets one brush.
					if (!colorsStylesbrushesDict.TryGetValue(et, out br))
					{
						br = new SolidBrush(Color.FromArgb(et));
						colorsStylesbrushesDict[et] = br;
					}
					e.BackBrush = br;
				}
			}
		}

		private static Dictionary<int, Brush> colorsStylesbrushesDict = new Dictionary<int, Brush>();

		public ZaltevexGridStyle[] ColorStyles
		{
			get { return this.colorsStyles; }
			set { this.colorsStyles = value; }
		}

		/// <summary>
		/// Emits only the opening "IIF (condition, argb, " for one style; nastavFormatGridu
		/// supplies the final value and the closing parentheses.
		/// </summary>
		private static string GetExpression(ZaltevexGridStyle style)
		{
			return "IIF (" + GetOperatorPart(style, GetValueString(style.Hodnota1), GetValueString(style.Hodnota2)) + ", " + style.Barva.ToArgb() + ", ";
		}

		/// <summary>
		/// Null becomes null, primitive types such as int or double are written unquoted through
		/// ToString, and anything else goes in single quotes, so 5 gives 5 and abc gives 'abc'.
		/// </summary>
		private static string GetValueString(object val)
		{
			if (val == null)
				return "null";

			if (val.GetType().IsPrimitive)
				return val.ToString();
								   
			return "'" + val + "'";
		}

		private static string GetOperatorPart(ZaltevexGridStyle style, string v1, string v2)
		{
			switch (style.Podminka)
			{
				case ColorConditionsEnum.Rovno:
					return style.ColumnName + " = " + v1;
				case ColorConditionsEnum.NeRovno:
					return style.ColumnName + " != " + v1;
				case ColorConditionsEnum.Mensi:
					return style.ColumnName + " < " + v1;
				case ColorConditionsEnum.Vetsi:
					return style.ColumnName + " > " + v1;
				case ColorConditionsEnum.MensiRovno:
					return style.ColumnName + " <= " + v1;
				case ColorConditionsEnum.VetsiRovno:
					return style.ColumnName + " >= " + v1;
				case ColorConditionsEnum.VObe:
					// VObe holds inside the inclusive range v1 to v2; VJednom holds at or outside
					// either bound.
					return "(" + v1 + " <= " + style.ColumnName + ") and (" + style.ColumnName + " <= " + v2 + ")";
				case ColorConditionsEnum.VJednom:
					return "(" + style.ColumnName + " <= " + v1 + ") or (" + v2 + " <= " + style.ColumnName + ")";
				default:
					throw new Exception();
			}
		}

		/// <summary>
		/// Custom handling applies only while loaded data is held and the grid is not in search
		/// mode. A single left click on a header starts a column drag. On a cell, the click clears
		/// the earlier single selection and is dispatched again with X set to 0. On a row header,
		/// the click replaces the single selection with that row. Clicks on a row-resize area are
		/// swallowed. A double click on a cell runs DoubleClickItem before the base handling.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (nactenaData == null)
			{
				base.OnMouseDown(e);
				return;
			}

			if(e.Button == MouseButtons.Left && e.Clicks == 1 && !lightSeznam.IsSeachCriteria)
			{
				DataGrid.HitTestInfo htInfo = this.HitTest(e.X, e.Y);

				if (htInfo.Type == HitTestType.ColumnHeader)
					columnBeingDragged = htInfo.Column;
				else if (!isMultiSelect)
				{
					if (htInfo.Type == HitTestType.Cell)
                    {
						// The bounds check guards against an index left over from an earlier,
						// longer load.
						if (oldSelectedRow > -1 && oldSelectedRow < nactenaData.Rows.Count)
							UnSelect(oldSelectedRow);
						oldSelectedRow=-1;

						// Handles the click again as a one-click event at X 0 and the same Y, so
						// the result depends on what the hit test finds at the grid's left edge on
						// that row.
						OnMouseDown(new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 0, e.Y, e.Delta));
						return; 
					}
					else if (htInfo.Type == HitTestType.RowHeader)
					{
						//Odstranění původního výběru
						if (oldSelectedRow > -1)
						{
							UnSelect(oldSelectedRow);
						}

						// With Shift held, the base handling is bypassed and only the current cell
						// moves, so Shift does not extend a range here.
						if ((Control.ModifierKeys & Keys.Shift) == Keys.None)
							base.OnMouseDown(e);
						else
							this.CurrentCell=new DataGridCell(htInfo.Row, htInfo.Column);

						//Označení vybraného záznamu
						Select(htInfo.Row);

						//Uložení pro další práci
						oldSelectedRow=htInfo.Row;
						return;
					}
				}
				else
				{
					if (htInfo.Type == HitTestType.Cell)
					{
						OnMouseDown(new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 0, e.Y, e.Delta));
						return;
					}
				}

				if (htInfo.Type == HitTestType.RowResize)
				{
					return;
				}
			}

			if (e.Button == MouseButtons.Left && e.Clicks == 2 && doubleClickItem != null)
			{
				DataGrid.HitTestInfo htInfo = this.HitTest(e.X, e.Y);

				if (htInfo.Type == HitTestType.Cell)
				{
					this.doubleClickItem.PerformClick();
				}
			}

			base.OnMouseDown(e);
		}
		
		/// <summary>
		/// While a header drag is active, moving over another column moves the dragged column there
		/// one swap at a time and tracks its new index. In single-select mode, left-button moves
		/// reach the base only over a column header or resize area, so dragging across cells does
		/// not select more rows.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (nactenaData == null)
			{
				base.OnMouseMove(e);
				return;
			}

			if(e.Button == MouseButtons.Left)
			{
				DataGrid.HitTestInfo htInfo = this.HitTest(e.X, e.Y);

				if (columnBeingDragged != -1)
				{
					if(htInfo.Column > -1 && columnBeingDragged != htInfo.Column)
					{
						SwapColumn(columnBeingDragged, htInfo.Column);
						columnBeingDragged = htInfo.Column;
						columnsWereSwapped = true;
					}
				}

				if (!isMultiSelect && htInfo.Type != HitTestType.ColumnResize && htInfo.Type != HitTestType.ColumnHeader)
					return;
			}

			base.OnMouseMove (e);
		}

		/// <summary>
		/// Ends any column drag, and after a swap selects the current row again because the table
		/// style was replaced. A header click that sorts first remembers the value in column 0 of
		/// the current row and lets the base sort. It then searches the view for that value and
		/// makes the matching row current and selected, without calling the base handler a second
		/// time.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (nactenaData == null)
			{
				base.OnMouseUp(e);
				return;
			}

			columnBeingDragged = -1;

			if (columnsWereSwapped)
			{
				columnsWereSwapped = false;
				Select(CurrentRowIndex);
			}
			else
			{
				if (e.Clicks == 1 && AllowSorting)
				{
					DataGrid.HitTestInfo htInfo = this.HitTest(e.X, e.Y);
					if (htInfo.Type == HitTestType.ColumnHeader && CurrentRowIndex > -1)
					{
						object selected = this[CurrentRowIndex, 0];
						base.OnMouseUp(e);
						for (int left = 0, controlTo = CurrentView.Count; left < controlTo; left++)
						{
							if (selected.Equals(this[left, 0]))
							{
								this.CurrentRowIndex=left;
								Select(left);
								return;
							}
						}
						return;
					}          
				}
			}
			base.OnMouseUp(e);
		}

		/// <summary>
		/// http://www.codeproject.com/cs/miscctrl/drag_and_drop_columns.asp
		/// POZOR: DataGridTableStyle se nesmí přidat do gridu s nenastaveným MappingName - data se pak nezobrazí
		/// </summary>
		/// <param name="fromColumn"></param>
		/// <param name="toColumn"></param>
		private void SwapColumn(int fromColumn, int toColumn)
		{
			if (fromColumn == toColumn)
				return;

			// Builds a replacement style with the dragged column moved to toColumn and the others
			// kept in order, reusing the same column style objects. For columns A,B,C,D, moving 1
			// to 3 gives A,C,D,B, and moving 3 to 1 gives A,D,B,C.
			DataGridTableStyle oldTS = GetCurrentStyle();
			DataGridTableStyle newTS = new DataGridTableStyle();
			CopyTableStyle(oldTS, newTS);

			for(int col = 0; col < oldTS.GridColumnStyles.Count; col++)
			{
				if(col != fromColumn && fromColumn < toColumn)
					newTS.GridColumnStyles.Add(oldTS.GridColumnStyles[col]);
				if(col == toColumn)
					newTS.GridColumnStyles.Add(oldTS.GridColumnStyles[fromColumn]);
				if(col != fromColumn && fromColumn > toColumn)
					newTS.GridColumnStyles.Add(oldTS.GridColumnStyles[col]);
			}	

			//old Table removed
			TableStyles.Remove(oldTS);		
			// The new style is added only after the old style with the same mapping name has been
			// removed.
			TableStyles.Add(newTS);			
		}

		/// <summary>
		/// Copies the table-level appearance, including the mapping name, but no column styles;
		/// SwapColumn adds those.
		/// </summary>
		private void CopyTableStyle(DataGridTableStyle oldTS, DataGridTableStyle newTS)
		{
			newTS.MappingName = oldTS.MappingName;
			newTS.AllowSorting = oldTS.AllowSorting;
			newTS.AlternatingBackColor = oldTS.AlternatingBackColor;           
			newTS.BackColor = oldTS.BackColor;
			newTS.ColumnHeadersVisible = oldTS.ColumnHeadersVisible;           
			newTS.ForeColor = oldTS.ForeColor;
			newTS.GridLineColor = oldTS.GridLineColor;
			newTS.GridLineStyle = oldTS.GridLineStyle;
			newTS.HeaderBackColor = oldTS.HeaderBackColor;
			newTS.HeaderFont= oldTS.HeaderFont;			
			newTS.HeaderForeColor  = oldTS.HeaderForeColor;
			newTS.LinkColor = oldTS.LinkColor;			
			newTS.PreferredColumnWidth = oldTS.PreferredColumnWidth;
			newTS.PreferredRowHeight = oldTS.PreferredRowHeight;
			newTS.ReadOnly = oldTS.ReadOnly;
			newTS.RowHeadersVisible = oldTS.RowHeadersVisible;			
			newTS.RowHeaderWidth   = oldTS.RowHeaderWidth;
			newTS.SelectionBackColor = oldTS.SelectionBackColor;
			newTS.SelectionForeColor = oldTS.SelectionForeColor;			
		}

		/// <summary>
		/// Once OdstranSiObjekty has been called, this does nothing, not even the base call.
		/// Otherwise it auto-sizes each column of the current style except the ID column and
		/// druh_radku, calls the base, and sets the row header width to 0. A current style must
		/// exist.
		/// </summary>
		protected override void OnDataSourceChanged(System.EventArgs e)
		{
			if (!OdstranSiObjektyVolano)
			{
				DataGridTableStyle lNacStyle = GetCurrentStyle();
				int pocetSloupcu = (int)lNacStyle.GridColumnStyles.Count;
				for (int i=0; i<pocetSloupcu; i++)
				{
					if ((lNacStyle.GridColumnStyles[i].MappingName != lightSeznam.IDIdentifier) &&
						(lNacStyle.GridColumnStyles[i].MappingName != "druh_radku"))
					{
						AutoSizeColumn(i);
					}
				}
				base.OnDataSourceChanged (e);
				lNacStyle.RowHeaderWidth = 0;
			}
		}

		protected void AutoSizeColumn(int col)
		{
			//Use reflection to invoke the non-public method.
			Type classHandleToDataGrid = typeof(DataGrid);
			classHandleToDataGrid.InvokeMember("ColAutoResize",
											  System.Reflection.BindingFlags.NonPublic |
											  System.Reflection.BindingFlags.InvokeMethod |
											  System.Reflection.BindingFlags.Instance,
											  null,
											  this,
											  new Object[] { col });

			// Caps the auto-sized width at 250, so a column sized to 400 ends at 250.
			DataGridColumnStyle lGridColumnStyle = GetCurrentStyle().GridColumnStyles[col];
			if (lGridColumnStyle.Width > 250)
			{
				lGridColumnStyle.Width = 250;
			}
		}

		/// <summary>
		/// Picks the style whose mapping name equals the bound table's name, so it returns the data
		/// style or the search style depending on which table is bound; returns null when there is
		/// no view.
		/// </summary>
		public DataGridTableStyle GetCurrentStyle()
		{
			DataView lDView = CurrentView;
            if (lDView != null)
            {
				DataGridTableStyle lNacStyle = TableStyles[lDView.Table.TableName];
				return lNacStyle;
			}
            else
            {
				return null;
            }
        }

		/// <summary>
		/// Casts the bound list to a DataView, as it is for a bound DataTable.
		/// </summary>
		public DataView CurrentView
		{
			get
			{
				if (DataSource == null || DataMember == null)
					return null;

				CurrencyManager lListManager = (CurrencyManager)this.BindingContext[this.DataSource, this.DataMember];

				return (DataView)lListManager.List;
			}
		}
		#endregion

		public bool OdstranSiObjektyVolano
		{
			get
			{
				return odstranSiObjektyVolano;
			}
		}

		/// <summary>
		/// Sets a one-way flag; nothing here clears it, so OnDataSourceChanged stays disabled from
		/// then on.
		/// </summary>
		public void OdstranSiObjekty()
		{
			this.odstranSiObjektyVolano = true;
		}
	}
}
