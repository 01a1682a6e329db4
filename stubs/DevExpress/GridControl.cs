// Stand-in for DevExpress.XtraGrid.GridControl, StyleFormatCondition, GridGroupSummaryItem and
// DevExpress.LookAndFeel.UserLookAndFeel (DevExpress XtraGrid): the control hosts the DataGridView of its
// MainView and a footer line with the column summaries. Written from the callers in 010 .../Custom/AvROGrid.cs.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.LookAndFeel
{
	/// <summary>
	/// Look of the grid; the stand-in draws the system style.
	/// </summary>
	public class UserLookAndFeel
	{
		public bool UseWindowsXPTheme { get; private set; }

		public void SetWindowsXPStyle()
		{
			UseWindowsXPTheme = true;
		}
	}
}

namespace DevExpress.XtraGrid
{
	public enum FormatConditionEnum
	{
		None = 0,
		Equal = 1,
		NotEqual = 2,
		Between = 3,
		NotBetween = 4,
		Less = 5,
		Greater = 6,
		GreaterOrEqual = 7,
		LessOrEqual = 8
	}

	/// <summary>
	/// Colours rows whose value in Column meets the condition with the style StyleName.
	/// </summary>
	public class StyleFormatCondition
	{
		/// <summary>
		/// The tag is dropped and ApplyToRow is stored but never read. A met condition therefore
		/// colours every cell of its row even when ApplyToRow is false, whereas DevExpress then
		/// colours only the cell of Column.
		/// </summary>
		public StyleFormatCondition(FormatConditionEnum condition, object tag, string styleName, object value1, object value2, GridColumn column, bool applyToRow)
		{
			Condition = condition;
			StyleName = styleName;
			Value1 = value1;
			Value2 = value2;
			Column = column;
			ApplyToRow = applyToRow;
		}

		public FormatConditionEnum Condition { get; private set; }
		public string StyleName { get; private set; }
		public object Value1 { get; private set; }
		public object Value2 { get; private set; }
		public GridColumn Column { get; private set; }
		public bool ApplyToRow { get; private set; }

		internal bool IsMet(object value)
		{
			int c1 = porovnej(value, Value1);
			switch (Condition)
			{
				case FormatConditionEnum.Equal: return c1 == 0;
				case FormatConditionEnum.NotEqual: return c1 != 0;
				case FormatConditionEnum.Less: return c1 < 0;
				case FormatConditionEnum.LessOrEqual: return c1 <= 0;
				case FormatConditionEnum.Greater: return c1 > 0;
				case FormatConditionEnum.GreaterOrEqual: return c1 >= 0;
				case FormatConditionEnum.Between: return c1 >= 0 && porovnej(value, Value2) <= 0;
				case FormatConditionEnum.NotBetween: return c1 < 0 || porovnej(value, Value2) > 0;
			}
			return false;
		}

		private static int porovnej(object a, object b)
		{
			bool aNull = a == null || a == DBNull.Value;
			bool bNull = b == null || b == DBNull.Value;
			if (aNull || bNull) return aNull == bNull ? 0 : (aNull ? -1 : 1);
			try
			{
				if (a is IComparable && a.GetType() != b.GetType()) b = Convert.ChangeType(b, a.GetType());
				if (a is IComparable) return ((IComparable)a).CompareTo(b);
			}
			catch (Exception)
			{
			}
			return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
		}
	}

	public class StyleFormatConditionCollection : CollectionBase
	{
		public void Add(StyleFormatCondition condition)
		{
			List.Add(condition);
		}
	}

	/// <summary>
	/// Summary shown for groups.
	/// </summary>
	public class GridGroupSummaryItem
	{
		public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter, string displayFormat)
		{
			SummaryType = summaryType;
			FieldName = fieldName;
			ShowInGroupColumnFooter = showInGroupColumnFooter;
			DisplayFormat = displayFormat;
		}

		public SummaryItemType SummaryType { get; set; }
		public string FieldName { get; set; }
		public GridColumn ShowInGroupColumnFooter { get; set; }
		public string DisplayFormat { get; set; }
	}

	public class GridGroupSummaryItemCollection : CollectionBase
	{
		public GridGroupSummaryItem this[int index]
		{
			get { return (GridGroupSummaryItem)List[index]; }
		}

		public GridGroupSummaryItem Add(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter)
		{
			GridGroupSummaryItem item = new GridGroupSummaryItem(summaryType, fieldName, showInGroupColumnFooter, "");
			List.Add(item);
			return item;
		}
	}

	/// <summary>
	/// Grid control: shows its MainView (a DataGridView) and, with OptionsView.ShowFooter, a footer line.
	/// </summary>
	public class GridControl : UserControl, ISupportInitialize
	{
		private GridView mainView;
		private readonly ViewStyleCollection styles = new ViewStyleCollection();
		private readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();
		/// <summary>
		/// All column summaries share this one right-aligned text line docked at the bottom.
		/// DevExpress draws each summary in the footer cell under its own column.
		/// </summary>
		private readonly Label footer = new Label();
		private int pocetUpdate;

		public GridControl()
		{
			footer.Dock = DockStyle.Bottom;
			footer.Height = 18;
			footer.TextAlign = ContentAlignment.MiddleRight;
			footer.BorderStyle = BorderStyle.FixedSingle;
			footer.Visible = false;
			Controls.Add(footer);
			styles.Changed += delegate { aplikujStyly(); };
		}

		public GridView MainView
		{
			get { return mainView; }
			set
			{
				if (mainView == value) return;
				if (mainView != null)
				{
					Controls.Remove(mainView.DataGridView);
					mainView.DataGridView.Click -= dgv_Click;
					mainView.DataGridView.DoubleClick -= dgv_DoubleClick;
				}
				mainView = value;
				if (mainView != null)
				{
					mainView.GridControl = this;
					Controls.Add(mainView.DataGridView);
					mainView.DataGridView.BringToFront();
					mainView.DataGridView.Click += dgv_Click;
					mainView.DataGridView.DoubleClick += dgv_DoubleClick;
					aplikujStyly();
				}
			}
		}

		public object DataSource
		{
			get { return mainView == null ? null : mainView.DataSource; }
			set { if (mainView != null) mainView.DataSource = value; }
		}

		public PersistentRepository ExternalRepository { get; set; }

		public ViewStyleCollection Styles
		{
			get { return styles; }
		}

		public UserLookAndFeel LookAndFeel
		{
			get { return lookAndFeel; }
		}

		public void BeginUpdate()
		{
			pocetUpdate++;
			SuspendLayout();
		}

		public void EndUpdate()
		{
			if (pocetUpdate > 0) pocetUpdate--;
			ResumeLayout();
			if (pocetUpdate == 0)
			{
				UpdateFooter();
				Invalidate(true);
			}
		}

		/// <summary>
		/// Re-reads the bound data.
		/// </summary>
		public void RefreshDataSource()
		{
			if (mainView == null) return;
			CurrencyManager cm = mainView.DataSource == null ? null : BindingContext[mainView.DataSource] as CurrencyManager;
			if (cm != null) cm.Refresh();
			UpdateFooter();
		}

		internal void UpdateFooter()
		{
			if (mainView == null) return;
			footer.Visible = mainView.OptionsView.ShowFooter;
			if (footer.Visible) footer.Text = mainView.FooterText();
		}

		private void aplikujStyly()
		{
			if (mainView == null) return;
			DataGridView dgv = mainView.DataGridView;
			nastavStyl(dgv.DefaultCellStyle, styles["Row"]);
			nastavStyl(dgv.ColumnHeadersDefaultCellStyle, styles["HeaderPanel"]);
			if (mainView.OptionsView.EnableAppearanceEvenRow && styles["EvenRow"] != null)
			{
				nastavStyl(dgv.AlternatingRowsDefaultCellStyle, styles["EvenRow"]);
			}
			ViewStyle selected = styles["SelectedRow"];
			if (selected != null)
			{
				dgv.DefaultCellStyle.SelectionBackColor = selected.BackColor;
				dgv.DefaultCellStyle.SelectionForeColor = selected.ForeColor;
			}
			dgv.Invalidate();
		}

		private static void nastavStyl(DataGridViewCellStyle cellStyle, ViewStyle style)
		{
			if (style == null) return;
			if (!style.BackColor.IsEmpty) cellStyle.BackColor = style.BackColor;
			if (!style.ForeColor.IsEmpty) cellStyle.ForeColor = style.ForeColor;
			if (style.Font != null) cellStyle.Font = style.Font;
		}

		private void dgv_Click(object sender, EventArgs e)
		{
			OnClick(e);
		}

		private void dgv_DoubleClick(object sender, EventArgs e)
		{
			OnDoubleClick(e);
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
