// Stand-in for the DevExpress localizers (DevExpress.XtraGrid.Localization.GridLocalizer, GridStringId and
// DevExpress.XtraEditors.Controls.Localizer): the grid stand-in takes its texts from GridLocalizer.Active.
// Written from the callers in 010 .../DevExpress/XtraGrid/Localization/GridCZLocalizer.cs and AvROGrid.cs.
namespace DevExpress.XtraGrid.Localization
{
	public enum GridStringId
	{
		FileIsNotFoundError,
		ColumnViewExceptionMessage,
		CustomizationCaption,
		CustomizationColumns,
		CustomizationBands,
		PopupFilterAll,
		PopupFilterCustom,
		PopupFilterBlanks,
		PopupFilterNonBlanks,
		CustomFilterDialogFormCaption,
		CustomFilterDialogCaption,
		CustomFilterDialogRadioAnd,
		CustomFilterDialogRadioOr,
		CustomFilterDialogOkButton,
		CustomFilterDialogCancelButton,
		CustomFilterDialog2FieldCheck,
		CustomFilterDialogConditionEQU,
		CustomFilterDialogConditionNEQ,
		CustomFilterDialogConditionGT,
		CustomFilterDialogConditionGTE,
		CustomFilterDialogConditionLT,
		CustomFilterDialogConditionLTE,
		CustomFilterDialogConditionBlanks,
		CustomFilterDialogConditionNonBlanks,
		CustomFilterDialogConditionLike,
		CustomFilterDialogConditionNotLike,
		MenuFooterSum,
		MenuFooterMin,
		MenuFooterMax,
		MenuFooterCount,
		MenuFooterAverage,
		MenuFooterNone,
		MenuFooterSumFormat,
		MenuFooterMinFormat,
		MenuFooterMaxFormat,
		MenuFooterCountFormat,
		MenuFooterAverageFormat,
		MenuColumnSortAscending,
		MenuColumnSortDescending,
		GridGroupPanelText,
		MenuColumnGroup,
		MenuColumnUnGroup,
		MenuColumnColumnCustomization,
		MenuColumnBestFit,
		MenuColumnFilter,
		MenuColumnClearFilter,
		MenuColumnClearSorting,
		MenuColumnGroupBox,
		MenuColumnBestFitAllColumns,
		MenuGroupPanelFullExpand,
		MenuGroupPanelFullCollapse,
		MenuGroupPanelClearGrouping,
		PrintDesignerBandedView,
		PrintDesignerGridView,
		PrintDesignerCardView,
		PrintDesignerBandHeader
	}

	/// <summary>
	/// Texts of the grid. The base class returns the id name; Active is the localizer in use.
	/// </summary>
	public class GridLocalizer
	{
		private static GridLocalizer active = new GridLocalizer();

		public static GridLocalizer Active
		{
			get { return active; }
			set { active = value ?? new GridLocalizer(); }
		}

		public virtual string Language
		{
			get { return "English"; }
		}

		public virtual string GetLocalizedString(GridStringId id)
		{
			return id.ToString();
		}
	}
}

namespace DevExpress.XtraEditors.Controls
{
	/// <summary>
	/// Texts of the editors; Active is the localizer in use.
	/// </summary>
	public class Localizer
	{
		private static Localizer active = new Localizer();

		public static Localizer Active
		{
			get { return active; }
			set { active = value ?? new Localizer(); }
		}

		public virtual string Language
		{
			get { return "English"; }
		}
	}

	public enum BorderStyles
	{
		Default = 0,
		NoBorder = 1,
		Simple = 2,
		Flat = 3,
		HotFlat = 4,
		UltraFlat = 5,
		Style3D = 6
	}
}
