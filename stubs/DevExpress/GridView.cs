// Stand-in for DevExpress.XtraGrid.Views.Grid.GridView and DevExpress.XtraGrid.Views.Base event types
// (DevExpress XtraGrid): a read-only list view on a WinForms DataGridView. Row handles are the row indexes of
// the DataGridView (in sorted order); grouping levels are kept but rows are shown ungrouped. Written from the
// callers in 010 .../Custom/AvROGrid.cs.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
	public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

	public class FocusedRowChangedEventArgs : EventArgs
	{
		public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
		{
			PrevFocusedRowHandle = prevFocusedRowHandle;
			FocusedRowHandle = focusedRowHandle;
		}

		public int PrevFocusedRowHandle { get; private set; }
		public int FocusedRowHandle { get; private set; }
	}

	public delegate void RowCellAlignmentEventHandler(object sender, RowCellAlignmentEventArgs e);

	public class RowCellAlignmentEventArgs : EventArgs
	{
		public RowCellAlignmentEventArgs(int rowHandle, GridColumn column, HorzAlignment horzAlignment)
		{
			RowHandle = rowHandle;
			Column = column;
			HorzAlignment = horzAlignment;
		}

		public int RowHandle { get; private set; }
		public GridColumn Column { get; private set; }
		public HorzAlignment HorzAlignment { get; set; }
	}
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	/// <summary>
	/// What lies under a point of the grid.
	/// </summary>
	public class GridHitInfo
	{
		public GridHitInfo(int rowHandle, GridColumn column, bool inColumnHeader)
		{
			RowHandle = rowHandle;
			Column = column;
			InColumn = inColumnHeader;
		}

		public int RowHandle { get; private set; }
		public GridColumn Column { get; private set; }
		public bool InRow { get { return RowHandle >= 0; } }
		public bool InColumn { get; private set; }
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	[Flags]
	public enum BehaviorOptionsFlags
	{
		None = 0
	}

	[Flags]
	public enum ViewOptionsFlags
	{
		None = 0,
		ShowGroupPanel = 1,
		ShowFooter = 2,
		ShowFilterPanel = 4
	}

	public enum DrawFocusRectStyle
	{
		None = 0,
		CellFocus = 1,
		RowFocus = 2
	}

	public enum RowVisibleState
	{
		Hidden = 0,
		Visible = 1,
		Partially = 2
	}

	public class GridOptionsView
	{
		internal event EventHandler Changed;
		private bool showFooter;

		public bool ShowGroupPanel { get; set; }
		public bool ShowFilterPanel { get; set; }
		public bool EnableAppearanceOddRow { get; set; }
		public bool EnableAppearanceEvenRow { get; set; }
		public bool ColumnAutoWidth { get; set; }

		public bool ShowFooter
		{
			get { return showFooter; }
			set { showFooter = value; if (Changed != null) Changed(this, EventArgs.Empty); }
		}
	}

	public class GridOptionsSelection
	{
		internal event EventHandler Changed;
		private bool multiSelect;

		public bool EnableAppearanceHideSelection { get; set; }

		public bool MultiSelect
		{
			get { return multiSelect; }
			set { multiSelect = value; if (Changed != null) Changed(this, EventArgs.Empty); }
		}
	}

	public class GridOptionsCustomization
	{
		/// <summary>
		/// AllowFilter and AllowGroup are never read; only AllowSort is checked, in the header
		/// click. DevExpress uses them to offer filtering and grouping to the user.
		/// </summary>
		public bool AllowFilter { get; set; }
		public bool AllowGroup { get; set; }
		public bool AllowSort { get; set; }
	}

	public class GridOptionsBehavior
	{
		internal event EventHandler Changed;
		/// <summary>
		/// Editable starts true, yet the constructor makes the grid read-only, and only setting
		/// Editable changes that. A default DevExpress view is editable.
		/// </summary>
		private bool editable = true;

		public bool SmartVertScrollBar { get; set; }
		public bool AllowIncrementalSearch { get; set; }

		public bool Editable
		{
			get { return editable; }
			set { editable = value; if (Changed != null) Changed(this, EventArgs.Empty); }
		}
	}

	public class GridOptionsMenu
	{
		public bool EnableColumnMenu { get; set; }
	}

	public class GridOptionsDetail
	{
		public bool AllowZoomDetail { get; set; }
		public bool EnableMasterViewMode { get; set; }
	}

	public class GridOptionsNavigation
	{
		public bool AutoMoveRowFocus { get; set; }
	}

	/// <summary>
	/// List view of a GridControl.
	/// </summary>
	public class GridView : Component, ISupportInitialize
	{
		#region Fields

		private readonly DataGridView dgv;
		private readonly GridColumnCollection columns;
		private readonly GridOptionsView optionsView = new GridOptionsView();
		private readonly GridOptionsSelection optionsSelection = new GridOptionsSelection();
		private readonly GridOptionsCustomization optionsCustomization = new GridOptionsCustomization();
		private readonly GridOptionsBehavior optionsBehavior = new GridOptionsBehavior();
		private readonly GridOptionsMenu optionsMenu = new GridOptionsMenu();
		private readonly GridOptionsDetail optionsDetail = new GridOptionsDetail();
		private readonly GridOptionsNavigation optionsNavigation = new GridOptionsNavigation();
		private readonly GridGroupSummaryItemCollection groupSummary = new GridGroupSummaryItemCollection();
		private readonly StyleFormatConditionCollection formatConditions = new StyleFormatConditionCollection();
		private GridControl gridControl;
		private object dataSource;
		private int lastFocusedRow = -1;
		private bool vNastaveniRazeni;

		#endregion

		public event FocusedRowChangedEventHandler FocusedRowChanged;
		public event SelectionChangedEventHandler SelectionChanged;
		public event RowCellAlignmentEventHandler RowCellDefaultAlignment;
		public event EventHandler EndSorting;
		public event EventHandler ShowCustomizationForm;
		public event EventHandler HideCustomizationForm;
		public event MouseEventHandler MouseDown;
		public event MouseEventHandler MouseUp;

		public GridView()
		{
			columns = new GridColumnCollection(this);
			dgv = new DataGridView();
			dgv.AutoGenerateColumns = false;
			dgv.AllowUserToAddRows = false;
			dgv.AllowUserToDeleteRows = false;
			dgv.AllowUserToOrderColumns = true;
			dgv.RowHeadersVisible = false;
			dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			dgv.MultiSelect = false;
			dgv.ReadOnly = true;
			dgv.Dock = DockStyle.Fill;
			dgv.BackgroundColor = SystemColors.Window;
			dgv.CurrentCellChanged += dgv_CurrentCellChanged;
			// Every selection change reports -1 (several rows), whereas DevExpress passes the row
			// whose selection changed.
			dgv.SelectionChanged += delegate { if (SelectionChanged != null) SelectionChanged(this, new SelectionChangedEventArgs(-1)); };
			dgv.ColumnHeaderMouseClick += dgv_ColumnHeaderMouseClick;
			dgv.CellFormatting += dgv_CellFormatting;
			dgv.DataBindingComplete += delegate { UpdateSummary(); };
			dgv.MouseDown += delegate(object s, MouseEventArgs e) { if (MouseDown != null) MouseDown(this, new DXMouseEventArgs(e)); };
			dgv.MouseUp += delegate(object s, MouseEventArgs e) { if (MouseUp != null) MouseUp(this, new DXMouseEventArgs(e)); };
			optionsSelection.Changed += delegate { dgv.MultiSelect = optionsSelection.MultiSelect; };
			optionsBehavior.Changed += delegate { dgv.ReadOnly = !optionsBehavior.Editable; };
			optionsView.Changed += delegate { UpdateSummary(); };
		}

		#region Properties

		internal DataGridView DataGridView
		{
			get { return dgv; }
		}

		internal GridControl GridControl
		{
			get { return gridControl; }
			set { gridControl = value; }
		}

		public string Name { get; set; }
		public BehaviorOptionsFlags BehaviorOptions { get; set; }
		public BorderStyles BorderStyle { get; set; }
		public RepositoryItem DefaultEdit { get; set; }
		public DrawFocusRectStyle FocusRectStyle { get; set; }
		public string GroupPanelText { get; set; }
		public string VertScrollTipFieldName { get; set; }
		public int BestFitMaxRowCount { get; set; }

		public GridOptionsView OptionsView { get { return optionsView; } }
		public GridOptionsSelection OptionsSelection { get { return optionsSelection; } }
		public GridOptionsCustomization OptionsCustomization { get { return optionsCustomization; } }
		public GridOptionsBehavior OptionsBehavior { get { return optionsBehavior; } }
		public GridOptionsMenu OptionsMenu { get { return optionsMenu; } }
		public GridOptionsDetail OptionsDetail { get { return optionsDetail; } }
		public GridOptionsNavigation OptionsNavigation { get { return optionsNavigation; } }

		/// <summary>
		/// The footer flag follows OptionsView.ShowFooter.
		/// </summary>
		public ViewOptionsFlags ViewOptions
		{
			get
			{
				ViewOptionsFlags f = ViewOptionsFlags.None;
				if (optionsView.ShowGroupPanel) f |= ViewOptionsFlags.ShowGroupPanel;
				if (optionsView.ShowFooter) f |= ViewOptionsFlags.ShowFooter;
				if (optionsView.ShowFilterPanel) f |= ViewOptionsFlags.ShowFilterPanel;
				return f;
			}
			set
			{
				optionsView.ShowGroupPanel = (value & ViewOptionsFlags.ShowGroupPanel) != 0;
				optionsView.ShowFilterPanel = (value & ViewOptionsFlags.ShowFilterPanel) != 0;
				optionsView.ShowFooter = (value & ViewOptionsFlags.ShowFooter) != 0;
			}
		}

		public GridColumnCollection Columns
		{
			get { return columns; }
		}

		public GridGroupSummaryItemCollection GroupSummary
		{
			get { return groupSummary; }
		}

		public StyleFormatConditionCollection FormatConditions
		{
			get { return formatConditions; }
		}

		public object DataSource
		{
			get { return dataSource; }
			set
			{
				dataSource = value;
				if (columns.Count == 0)
				{
					PopulateColumns();
				}
				dgv.DataSource = value;
				ApplySort();
			}
		}

		/// <summary>
		/// Columns with a sort order, by SortIndex.
		/// </summary>
		public GridColumnReadOnlyCollection SortedColumns
		{
			get
			{
				ArrayList list = new ArrayList();
				foreach (GridColumn c in columns)
				{
					if (c.SortOrder != ColumnSortOrder.None) list.Add(c);
				}
				list.Sort(new porovnani(true));
				return new GridColumnReadOnlyCollection(list);
			}
		}

		/// <summary>
		/// Grouped columns, by GroupIndex.
		/// </summary>
		public GridColumnReadOnlyCollection GroupedColumns
		{
			get
			{
				ArrayList list = new ArrayList();
				foreach (GridColumn c in columns)
				{
					if (c.GroupIndex >= 0) list.Add(c);
				}
				list.Sort(new porovnani(false));
				return new GridColumnReadOnlyCollection(list);
			}
		}

		private class porovnani : IComparer
		{
			private readonly bool podleRazeni;
			public porovnani(bool podleRazeni) { this.podleRazeni = podleRazeni; }
			public int Compare(object x, object y)
			{
				GridColumn a = (GridColumn)x, b = (GridColumn)y;
				return podleRazeni ? a.SortIndex.CompareTo(b.SortIndex) : a.GroupIndex.CompareTo(b.GroupIndex);
			}
		}

		#endregion

		#region Rows

		public int RowCount
		{
			get { return dgv.Rows.Count; }
		}

		/// <summary>
		/// Both counts are the grid's row count. In DevExpress RowCount also counts group rows and
		/// DataRowCount does not, so the two agree here only because no rows are grouped.
		/// </summary>
		public int DataRowCount
		{
			get { return dgv.Rows.Count; }
		}

		public bool IsValidRowHandle(int rowHandle)
		{
			return rowHandle >= 0 && rowHandle < dgv.Rows.Count;
		}

		/// <summary>
		/// Always false, since no group rows exist here. DevExpress gives group rows negative
		/// handles and returns true for them.
		/// </summary>
		public bool IsGroupRow(int rowHandle)
		{
			return false;
		}

		/// <summary>
		/// The visible index is taken as the handle, which matches DevExpress only while no group
		/// rows are shown.
		/// </summary>
		public int GetVisibleRowHandle(int rowVisibleIndex)
		{
			return IsValidRowHandle(rowVisibleIndex) ? rowVisibleIndex : -1;
		}

		public DataRow GetDataRow(int rowHandle)
		{
			if (!IsValidRowHandle(rowHandle)) return null;
			DataRowView drv = dgv.Rows[rowHandle].DataBoundItem as DataRowView;
			return drv == null ? null : drv.Row;
		}

		public int FocusedRowHandle
		{
			get { return dgv.CurrentRow == null ? -1 : dgv.CurrentRow.Index; }
			set
			{
				if (!IsValidRowHandle(value)) return;
				DataGridViewCell cell = prvniViditelnaBunka(value);
				if (cell != null) dgv.CurrentCell = cell;
			}
		}

		private DataGridViewCell prvniViditelnaBunka(int rowHandle)
		{
			int col = dgv.CurrentCell != null && dgv.Columns[dgv.CurrentCell.ColumnIndex].Visible ? dgv.CurrentCell.ColumnIndex : -1;
			if (col < 0)
			{
				DataGridViewColumn first = dgv.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
				if (first == null) return null;
				col = first.Index;
			}
			return dgv.Rows[rowHandle].Cells[col];
		}

		public GridColumn FocusedColumn
		{
			get { return dgv.CurrentCell == null ? null : dgv.Columns[dgv.CurrentCell.ColumnIndex].Tag as GridColumn; }
			set
			{
				if (value != null && dgv.CurrentRow != null && value.Visible)
				{
					dgv.CurrentCell = dgv.CurrentRow.Cells[value.DataGridViewColumn.Index];
				}
			}
		}

		public object FocusedValue
		{
			get { return dgv.CurrentCell == null ? null : dgv.CurrentCell.Value; }
		}

		public int TopRowIndex
		{
			get { return dgv.FirstDisplayedScrollingRowIndex; }
			set { if (IsValidRowHandle(value)) dgv.FirstDisplayedScrollingRowIndex = value; }
		}

		public void MakeRowVisible(int rowHandle, bool invalidate)
		{
			if (IsValidRowHandle(rowHandle) && !dgv.Rows[rowHandle].Displayed)
			{
				dgv.FirstDisplayedScrollingRowIndex = rowHandle;
			}
		}

		public RowVisibleState IsRowVisible(int rowHandle)
		{
			if (!IsValidRowHandle(rowHandle) || !dgv.Rows[rowHandle].Displayed) return RowVisibleState.Hidden;
			Rectangle r = dgv.GetRowDisplayRectangle(rowHandle, false);
			Rectangle cely = dgv.GetRowDisplayRectangle(rowHandle, true);
			return r.Height == cely.Height ? RowVisibleState.Visible : RowVisibleState.Partially;
		}

		/// <summary>
		/// The body is empty, as is the body of ExpandAllGroups, whereas DevExpress expands the
		/// given group row or all of them.
		/// </summary>
		public void SetRowExpanded(int rowHandle, bool expanded)
		{
		}

		public void ExpandAllGroups()
		{
		}

		#endregion

		#region Selection

		public int SelectedRowsCount
		{
			get { return GetSelectedRows().Length; }
		}

		/// <summary>
		/// Selected rows by handle; without multi-select the focused row.
		/// </summary>
		public int[] GetSelectedRows()
		{
			ArrayList list = new ArrayList();
			if (!dgv.MultiSelect)
			{
				if (dgv.CurrentRow != null) list.Add(dgv.CurrentRow.Index);
			}
			else
			{
				foreach (DataGridViewRow row in dgv.SelectedRows)
				{
					list.Add(row.Index);
				}
			}
			list.Sort();
			return (int[])list.ToArray(typeof(int));
		}

		public void SelectRow(int rowHandle)
		{
			if (IsValidRowHandle(rowHandle)) dgv.Rows[rowHandle].Selected = true;
		}

		public void UnselectRow(int rowHandle)
		{
			if (IsValidRowHandle(rowHandle)) dgv.Rows[rowHandle].Selected = false;
		}

		public void SelectAll()
		{
			if (dgv.MultiSelect) dgv.SelectAll();
		}

		public void ClearSelection()
		{
			dgv.ClearSelection();
		}

		#endregion

		#region Columns

		/// <summary>
		/// Creates a column for every column of the bound table.
		/// </summary>
		public void PopulateColumns()
		{
			columns.ClearColumns();
			dgv.Columns.Clear();
			DataTable table = null;
			if (dataSource is DataView) table = ((DataView)dataSource).Table;
			else if (dataSource is DataTable) table = (DataTable)dataSource;
			if (table == null) return;
			foreach (DataColumn dc in table.Columns)
			{
				GridColumn column = new GridColumn(this, dc.ColumnName, dc.Caption, dc.DataType);
				columns.AddColumn(column);
				dgv.Columns.Add(column.DataGridViewColumn);
			}
		}

		/// <summary>
		/// Widths fit only the cells on screen, and BestFitMaxRowCount is ignored, whereas
		/// DevExpress measures up to that many rows.
		/// </summary>
		public void BestFitColumns()
		{
			dgv.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
		}

		/// <summary>
		/// Columns fixed to the right are neither frozen nor moved, unlike DevExpress, which keeps
		/// them at the right edge.
		/// </summary>
		internal void UpdateFixedColumns()
		{
			// Columns fixed to the left are frozen; DataGridView freezes from the left edge, so they go first.
			int index = 0;
			foreach (GridColumn c in columns)
			{
				if (c.Fixed == FixedStyle.Left)
				{
					c.DataGridViewColumn.DisplayIndex = index++;
				}
			}
			foreach (GridColumn c in columns)
			{
				c.DataGridViewColumn.Frozen = c.Fixed == FixedStyle.Left;
			}
		}

		/// <summary>
		/// Lets the user show or hide columns; raises ShowCustomizationForm and HideCustomizationForm.
		/// </summary>
		public void ColumnsCustomization()
		{
			if (ShowCustomizationForm != null) ShowCustomizationForm(this, EventArgs.Empty);
			// The column list is a modal dialog that shows or hides any column. The DevExpress
			// customization form is a non-modal window holding the hidden columns for dragging
			// back.
			using (Form form = new Form())
			{
				form.Text = GridLocalizer.Active.GetLocalizedString(GridStringId.CustomizationCaption);
				form.FormBorderStyle = FormBorderStyle.SizableToolWindow;
				form.StartPosition = FormStartPosition.CenterParent;
				form.Size = new Size(240, 320);
				CheckedListBox list = new CheckedListBox();
				list.Dock = DockStyle.Fill;
				list.CheckOnClick = true;
				foreach (GridColumn c in columns)
				{
					list.Items.Add(c, c.Visible);
				}
				list.ItemCheck += delegate(object s, ItemCheckEventArgs e) { ((GridColumn)list.Items[e.Index]).Visible = e.NewValue == CheckState.Checked; };
				form.Controls.Add(list);
				form.ShowDialog(gridControl);
			}
			if (HideCustomizationForm != null) HideCustomizationForm(this, EventArgs.Empty);
		}

		#endregion

		#region Sorting

		public void ClearSorting()
		{
			foreach (GridColumn c in columns)
			{
				c.SetSort(ColumnSortOrder.None, -1);
			}
			ApplySort();
		}

		/// <summary>
		/// Writes the sort of the columns into the bound DataView.
		/// </summary>
		internal void ApplySort()
		{
			if (vNastaveniRazeni) return;
			DataView view = dgv.DataSource as DataView;
			string sort = "";
			foreach (GridColumn c in SortedColumns)
			{
				if (sort.Length > 0) sort += ", ";
				sort += "[" + c.FieldName + "]" + (c.SortOrder == ColumnSortOrder.Descending ? " DESC" : "");
			}
			foreach (DataGridViewColumn c in dgv.Columns)
			{
				GridColumn gc = c.Tag as GridColumn;
				c.HeaderCell.SortGlyphDirection = gc == null || gc.SortOrder == ColumnSortOrder.None ? SortOrder.None
					: gc.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending : SortOrder.Descending;
			}
			if (view != null && view.Sort != sort)
			{
				int focused = FocusedRowHandle;
				DataRow row = GetDataRow(focused);
				view.Sort = sort;
				// Focus stays on the same record.
				if (row != null)
				{
					for (int i = 0; i < dgv.Rows.Count; i++)
					{
						if (GetDataRow(i) == row) { FocusedRowHandle = i; break; }
					}
				}
				if (EndSorting != null) EndSorting(this, EventArgs.Empty);
			}
		}

		private void dgv_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (!optionsCustomization.AllowSort || e.Button != MouseButtons.Left) return;
			GridColumn gc = dgv.Columns[e.ColumnIndex].Tag as GridColumn;
			if (gc == null || (gc.Options & ColumnOptions.CanSorted) == 0) return;
			ColumnSortOrder nove = gc.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
			vNastaveniRazeni = true;
			try
			{
				// A click sorts by this column alone; with Ctrl it is added to the sort.
				if ((Control.ModifierKeys & Keys.Control) == 0)
				{
					foreach (GridColumn c in columns) c.SetSort(ColumnSortOrder.None, -1);
					gc.SetSort(nove, 0);
				}
				else
				{
					gc.SetSort(nove, gc.SortIndex >= 0 ? gc.SortIndex : SortedColumns.Count);
				}
			}
			finally
			{
				vNastaveniRazeni = false;
			}
			ApplySort();
		}

		#endregion

		#region Summary

		public void UpdateSummary()
		{
			if (gridControl != null) gridControl.UpdateFooter();
		}

		/// <summary>
		/// Group summaries are not computed here, so this only redraws the footer line, unlike
		/// DevExpress, which recalculates the group row summaries.
		/// </summary>
		public void UpdateGroupSummary()
		{
			UpdateSummary();
		}

		/// <summary>
		/// Footer text: the summary of every column that has one.
		/// </summary>
		internal string FooterText()
		{
			string text = "";
			DataView view = dgv.DataSource as DataView;
			if (view == null) return text;
			foreach (GridColumn c in columns)
			{
				// Custom summaries are skipped and no event is raised for them, whereas DevExpress
				// raises CustomSummaryCalculate to get their value.
				if (c.SummaryItem.SummaryType == SummaryItemType.None || c.SummaryItem.SummaryType == SummaryItemType.Custom) continue;
				object hodnota = spocitej(view, c);
				string format = string.IsNullOrEmpty(c.SummaryItem.DisplayFormat) ? "{0}" : c.SummaryItem.DisplayFormat;
				string s;
				try { s = string.Format(format, hodnota); } catch (FormatException) { s = Convert.ToString(hodnota); }
				text += (text.Length > 0 ? "   " : "") + c.Caption + ": " + s;
			}
			return text;
		}

		private static object spocitej(DataView view, GridColumn c)
		{
			if (c.SummaryItem.SummaryType == SummaryItemType.Count) return view.Count;
			decimal suma = 0; decimal? min = null, max = null; int pocet = 0;
			foreach (DataRowView drv in view)
			{
				object v = drv[c.FieldName];
				if (v == null || v == DBNull.Value) continue;
				decimal d;
				try { d = Convert.ToDecimal(v); } catch (Exception) { continue; }
				suma += d; pocet++;
				if (min == null || d < min) min = d;
				if (max == null || d > max) max = d;
			}
			switch (c.SummaryItem.SummaryType)
			{
				case SummaryItemType.Sum: return suma;
				case SummaryItemType.Min: return min;
				case SummaryItemType.Max: return max;
				case SummaryItemType.Average: return pocet == 0 ? (object)null : suma / pocet;
			}
			return null;
		}

		#endregion

		#region Painting

		private void dgv_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
			GridColumn gc = dgv.Columns[e.ColumnIndex].Tag as GridColumn;
			if (gc == null) return;
			if (RowCellDefaultAlignment != null)
			{
				RowCellAlignmentEventArgs a = new RowCellAlignmentEventArgs(e.RowIndex, gc, HorzAlignment.Default);
				RowCellDefaultAlignment(this, a);
				e.CellStyle.Alignment = a.HorzAlignment == HorzAlignment.Far ? DataGridViewContentAlignment.MiddleRight
					: a.HorzAlignment == HorzAlignment.Center ? DataGridViewContentAlignment.MiddleCenter
					: DataGridViewContentAlignment.MiddleLeft;
			}
			// A met format condition colours its row with the named style.
			DataRow row = GetDataRow(e.RowIndex);
			if (row == null || gridControl == null) return;
			foreach (StyleFormatCondition fc in formatConditions)
			{
				if (fc.Column == null || !row.Table.Columns.Contains(fc.Column.FieldName)) continue;
				if (fc.IsMet(row[fc.Column.FieldName]))
				{
					ViewStyle style = gridControl.Styles[fc.StyleName];
					if (style != null && !style.BackColor.IsEmpty) e.CellStyle.BackColor = style.BackColor;
					if (style != null && !style.ForeColor.IsEmpty) e.CellStyle.ForeColor = style.ForeColor;
				}
			}
		}

		private void dgv_CurrentCellChanged(object sender, EventArgs e)
		{
			int focused = FocusedRowHandle;
			if (focused != lastFocusedRow)
			{
				int prev = lastFocusedRow;
				lastFocusedRow = focused;
				if (FocusedRowChanged != null) FocusedRowChanged(this, new FocusedRowChangedEventArgs(prev, focused));
			}
		}

		#endregion

		public GridHitInfo CalcHitInfo(Point pt)
		{
			DataGridView.HitTestInfo hi = dgv.HitTest(pt.X, pt.Y);
			GridColumn column = hi.ColumnIndex >= 0 ? dgv.Columns[hi.ColumnIndex].Tag as GridColumn : null;
			return new GridHitInfo(hi.Type == DataGridViewHitTestType.Cell ? hi.RowIndex : -1, column, hi.Type == DataGridViewHitTestType.ColumnHeader);
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) dgv.Dispose();
			base.Dispose(disposing);
		}
	}
}
