// Stand-in for DevExpress.XtraGrid.Columns (DevExpress XtraGrid): grid columns over WinForms DataGridView
// columns. Written from the callers in 010 .../Custom/AvROGrid.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Columns
{
	public enum FixedStyle
	{
		None = 0,
		Left = 1,
		Right = 2
	}

	[Flags]
	public enum ColumnOptions
	{
		None = 0,
		CanFocused = 1,
		CanGrouped = 2,
		CanSorted = 4,
		CanMoved = 8,
		CanResized = 16,
		CanFiltered = 32,
		ShowInCustomizationForm = 64
	}

	/// <summary>
	/// Summary (footer value) of a column.
	/// </summary>
	public class GridSummaryItem
	{
		private SummaryItemType summaryType = SummaryItemType.None;
		private string displayFormat = "";
		internal event EventHandler Changed;

		public SummaryItemType SummaryType
		{
			get { return summaryType; }
			set { summaryType = value; if (Changed != null) Changed(this, EventArgs.Empty); }
		}

		/// <summary>
		/// Composite format with {0} for the value, e.g. "Součet: {0:n2}".
		/// </summary>
		public string DisplayFormat
		{
			get { return displayFormat; }
			set { displayFormat = value ?? ""; if (Changed != null) Changed(this, EventArgs.Empty); }
		}
	}

	/// <summary>
	/// One column of a GridView, shown through a DataGridViewColumn.
	/// </summary>
	public class GridColumn
	{
		private readonly GridView view;
		private DataGridViewColumn dgvColumn;
		private RepositoryItem columnEdit;
		private readonly string fieldName;
		private readonly Type columnType;
		private readonly FormatInfo displayFormat = new FormatInfo();
		private readonly GridSummaryItem summaryItem = new GridSummaryItem();
		private ColumnSortOrder sortOrder = ColumnSortOrder.None;
		private int sortIndex = -1;
		private int groupIndex = -1;
		private FixedStyle fixedStyle = FixedStyle.None;
		private ColumnOptions options = ColumnOptions.CanFocused | ColumnOptions.CanGrouped | ColumnOptions.CanSorted
			| ColumnOptions.CanMoved | ColumnOptions.CanResized | ColumnOptions.CanFiltered | ColumnOptions.ShowInCustomizationForm;

		internal GridColumn(GridView view, string fieldName, string caption, Type columnType)
		{
			this.view = view;
			this.fieldName = fieldName;
			this.columnType = columnType;
			if (columnType == typeof(bool))
			{
				dgvColumn = new DataGridViewCheckBoxColumn();
			}
			else
			{
				dgvColumn = new DataGridViewTextBoxColumn();
			}
			dgvColumn.Name = fieldName;
			dgvColumn.DataPropertyName = fieldName;
			dgvColumn.HeaderText = caption;
			dgvColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
			dgvColumn.Tag = this;
			displayFormat.Changed += delegate { dgvColumn.DefaultCellStyle.Format = displayFormat.FormatString; };
			summaryItem.Changed += delegate { view.UpdateSummary(); };
		}

		internal DataGridViewColumn DataGridViewColumn
		{
			get { return dgvColumn; }
		}

		public GridView View
		{
			get { return view; }
		}

		public string FieldName
		{
			get { return fieldName; }
		}

		public string Caption
		{
			get { return dgvColumn.HeaderText; }
			set { dgvColumn.HeaderText = value; }
		}

		public Type ColumnType
		{
			get { return columnType; }
		}

		public int Width
		{
			get { return dgvColumn.Width; }
			set { dgvColumn.Width = value; }
		}

		/// <summary>
		/// Position among the visible columns; -1 hides the column.
		/// </summary>
		public int VisibleIndex
		{
			get
			{
				if (!dgvColumn.Visible) return -1;
				int index = 0;
				foreach (DataGridViewColumn c in view.DataGridView.Columns)
				{
					if (c != dgvColumn && c.Visible && c.DisplayIndex < dgvColumn.DisplayIndex) index++;
				}
				return index;
			}
			set
			{
				if (value < 0)
				{
					dgvColumn.Visible = false;
				}
				else
				{
					// DisplayIndex counts the hidden columns too, and Mono's grid sorts its columns by
					// DisplayIndex after each change, two with the same index either way round. So this
					// column, then the shown ones that stay after it, are put last in turn, each given an
					// index past the last column (which Mono's grid takes).
					dgvColumn.Visible = true;
					List<DataGridViewColumn> zaNim = new List<DataGridViewColumn>();
					foreach (DataGridViewColumn c in view.DataGridView.Columns)
					{
						if (c != dgvColumn && c.Visible) zaNim.Add(c);
					}
					zaNim.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
					zaNim.RemoveRange(0, Math.Min(value, zaNim.Count));
					zaNim.Insert(0, dgvColumn);
					foreach (DataGridViewColumn c in zaNim)
					{
						c.DisplayIndex = view.DataGridView.Columns.Count;
					}
				}
			}
		}

		public bool Visible
		{
			get { return dgvColumn.Visible; }
			set { dgvColumn.Visible = value; }
		}

		/// <summary>
		/// In-place editor; a check editor shows the column as check boxes (numbers: 1 = checked).
		/// </summary>
		public RepositoryItem ColumnEdit
		{
			get { return columnEdit; }
			set
			{
				columnEdit = value;
				if (value is RepositoryItemCheckEdit && !(dgvColumn is DataGridViewCheckBoxColumn))
				{
					DataGridViewCheckBoxColumn check = new DataGridViewCheckBoxColumn();
					if (columnType != typeof(bool))
					{
						check.TrueValue = Convert.ChangeType(1, columnType);
						check.FalseValue = Convert.ChangeType(0, columnType);
					}
					check.Name = dgvColumn.Name;
					check.DataPropertyName = dgvColumn.DataPropertyName;
					check.HeaderText = dgvColumn.HeaderText;
					check.Width = dgvColumn.Width;
					check.Visible = dgvColumn.Visible;
					check.SortMode = DataGridViewColumnSortMode.Programmatic;
					check.Tag = this;
					DataGridView dgv = dgvColumn.DataGridView;
					if (dgv != null)
					{
						int index = dgvColumn.Index;
						int displayIndex = dgvColumn.DisplayIndex;
						dgv.Columns.RemoveAt(index);
						dgv.Columns.Insert(index, check);
						check.DisplayIndex = displayIndex;
					}
					dgvColumn = check;
				}
			}
		}

		public ColumnOptions Options
		{
			get { return options; }
			set { options = value; }
		}

		public FixedStyle Fixed
		{
			get { return fixedStyle; }
			set
			{
				fixedStyle = value;
				view.UpdateFixedColumns();
			}
		}

		public FormatInfo DisplayFormat
		{
			get { return displayFormat; }
		}

		public GridSummaryItem SummaryItem
		{
			get { return summaryItem; }
		}

		public ColumnSortOrder SortOrder
		{
			get { return sortOrder; }
			set
			{
				if (value != ColumnSortOrder.None && sortOrder == ColumnSortOrder.None)
				{
					sortIndex = view.SortedColumns.Count;
				}
				if (value == ColumnSortOrder.None)
				{
					sortIndex = -1;
				}
				sortOrder = value;
				view.ApplySort();
			}
		}

		public int SortIndex
		{
			get { return sortIndex; }
			set
			{
				sortIndex = value;
				view.ApplySort();
			}
		}

		internal void SetSort(ColumnSortOrder order, int index)
		{
			sortOrder = order;
			sortIndex = index;
		}

		/// <summary>
		/// Grouping level; -1 = not grouped. The stand-in keeps the level but shows rows ungrouped.
		/// </summary>
		public int GroupIndex
		{
			get { return groupIndex; }
			set { groupIndex = value; }
		}

		public override string ToString()
		{
			return Caption;
		}
	}

	/// <summary>
	/// Read-only list of columns (sorted or grouped columns of a view).
	/// </summary>
	public class GridColumnReadOnlyCollection : ReadOnlyCollectionBase
	{
		public GridColumnReadOnlyCollection(ArrayList columns)
		{
			InnerList.AddRange(columns);
		}

		public GridColumn this[int index]
		{
			get { return (GridColumn)InnerList[index]; }
		}
	}

	public class GridColumnCollection : CollectionBase
	{
		private readonly GridView view;

		public GridColumnCollection(GridView view)
		{
			this.view = view;
		}

		public GridView View
		{
			get { return view; }
		}

		public GridColumn this[int index]
		{
			get { return (GridColumn)List[index]; }
		}

		/// <summary>
		/// Column by field name, or null.
		/// </summary>
		public GridColumn this[string fieldName]
		{
			get { return ColumnByFieldName(fieldName); }
		}

		public GridColumn ColumnByFieldName(string fieldName)
		{
			foreach (GridColumn column in List)
			{
				if (string.Equals(column.FieldName, fieldName, StringComparison.OrdinalIgnoreCase))
				{
					return column;
				}
			}
			return null;
		}

		internal void AddColumn(GridColumn column)
		{
			List.Add(column);
		}

		internal void ClearColumns()
		{
			List.Clear();
		}
	}
}
