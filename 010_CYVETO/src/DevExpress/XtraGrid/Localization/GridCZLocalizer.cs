/*
 * Supplies Czech texts for the grid's user interface by overriding the base grid localizer.
 * GetLocalizedString maps the listed string ids to fixed literals, several of which stay in
 * English, and Language names the language served. Each request first obtains the base text, which
 * is returned only for ids the switch does not list, so unlisted ids still get a usable string.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Localization {
	public class GridCZLocalizer : GridLocalizer {
		/// <summary>
		/// A fixed name, returned regardless of the current thread culture.
		/// </summary>
		public override string Language { get { return "Czech"; } }
		public override string GetLocalizedString(GridStringId id) {
			// Any id not listed below gets the default English text.
			string res = base.GetLocalizedString(id);
			switch(id) {
				case GridStringId.FileIsNotFoundError:
					// The {0} placeholder is filled by the caller's format call, so it has to stay
					// in the text or the file name is lost.
					return "Soubor {0} nebyl nalezen";	
				case GridStringId.ColumnViewExceptionMessage: 
					return " Do you want to correct the value ?";
				case GridStringId.CustomizationCaption: 
					return "Skryté sloupce";
				case GridStringId.CustomizationColumns: 
					return "Sloupce";
				case GridStringId.CustomizationBands: 
					return "Bands";
				case GridStringId.PopupFilterAll:
					return "(Vše)";
				case GridStringId.PopupFilterCustom:
					return "(Vlastní)";
				case GridStringId.PopupFilterBlanks:
					return "(Prázdné)";
				case GridStringId.PopupFilterNonBlanks:
					return "(Neprázdné)";
				case GridStringId.CustomFilterDialogFormCaption:
					return "Vlastní filtr";
				case GridStringId.CustomFilterDialogCaption:
					return "Ukázat řádky kde:";
				case GridStringId.CustomFilterDialogRadioAnd:
					// The ampersand marks the next letter as the Alt keyboard shortcut, so A here
					// and N in the next case give the two radio buttons separate keys.
					return "&A";
				case GridStringId.CustomFilterDialogRadioOr:
					return "&Nebo";
				case GridStringId.CustomFilterDialogOkButton:
					return "&Ok";
				case GridStringId.CustomFilterDialogCancelButton:
					return "&Zpět";
				case GridStringId.CustomFilterDialog2FieldCheck:
					return "Sloupec";
				case GridStringId.CustomFilterDialogConditionEQU:
					return "je rovno (=)";
				case GridStringId.CustomFilterDialogConditionNEQ:
					return "je různé (<>)";
				case GridStringId.CustomFilterDialogConditionGT:
					return "je větší (>)";
				case GridStringId.CustomFilterDialogConditionGTE:
					return "je větší nebo rovno (>=)";
				case GridStringId.CustomFilterDialogConditionLT:
					return "je menší (<)";
				case GridStringId.CustomFilterDialogConditionLTE:
					return "je menší nebo rovno (<=)";
				case GridStringId.CustomFilterDialogConditionBlanks:
					// The SQL-style wording in parentheses stays untranslated next to the Czech
					// phrase, as in the other condition texts.
					return "je prázdné (is null)";
				case GridStringId.CustomFilterDialogConditionNonBlanks:
					return "není prázdné (is not null)";
				case GridStringId.CustomFilterDialogConditionLike:
					return "obsahuje (like)";
				case GridStringId.CustomFilterDialogConditionNotLike:
					return "neobsahuje (not like)";
				case GridStringId.MenuFooterSum:
					return "Sum";
				case GridStringId.MenuFooterMin:
					return "Min";
				case GridStringId.MenuFooterMax:
					return "Max";
				case GridStringId.MenuFooterCount:
					return "Count";
				case GridStringId.MenuFooterAverage:
					return "Average";
				case GridStringId.MenuFooterNone:
					return "None";
				case GridStringId.MenuFooterSumFormat:
					// The {0:#.##} format shows at most two decimals and drops trailing zeros:
					// 12.5 gives SUM=12.5, 1.234 gives SUM=1.23, 3 gives SUM=3, and 0 gives just
					// SUM= because every # digit is optional.
					return "SUM={0:#.##}";
				case GridStringId.MenuFooterMinFormat:
					return "MIN={0}";
				case GridStringId.MenuFooterMaxFormat:
					return "MAX={0}";
				case GridStringId.MenuFooterCountFormat:
					// Count is shown as the bare number with no label.
					return "{0}";
				case GridStringId.MenuFooterAverageFormat:
					return "AVR={0:#.##}";
				case GridStringId.MenuColumnSortAscending:
					return "Řadit vzestupně";
				case GridStringId.MenuColumnSortDescending:
					return "Řadit sestupně";
				case GridStringId.GridGroupPanelText:
					return "Panel pro seskupení";
				case GridStringId.MenuColumnGroup:
					return "Seskupit podle tohoto políčka";
				case GridStringId.MenuColumnUnGroup:
					return "Zrušit seskupení";
				case GridStringId.MenuColumnColumnCustomization:
					return "Skryté sloupečky";
				case GridStringId.MenuColumnBestFit:
					return "Upravit šířku sloupce";
				case GridStringId.MenuColumnFilter:
					return "Umožnit filtr";
				case GridStringId.MenuColumnClearFilter:
					return "Zrušit filtr";
				case GridStringId.MenuColumnClearSorting:
					return "Zrušit řazení";
				case GridStringId.MenuColumnGroupBox:
					return "Ukotvit sloupec";
				case GridStringId.MenuColumnBestFitAllColumns:
					return "Upravit šířky všech sloupců";
				case GridStringId.MenuGroupPanelFullExpand:
					return "Rozbalit všechny skupiny";
				case GridStringId.MenuGroupPanelFullCollapse:
					return "Sbalit všechny skupiny";
				case GridStringId.MenuGroupPanelClearGrouping:
					// Same text as MenuColumnUnGroup, so both menus read identically.
					return "Zrušit seskupení";
				case GridStringId.PrintDesignerBandedView:
					return "Report Designer (Banded View)";
				case GridStringId.PrintDesignerGridView:
					return "Report Designer (Grid View)";
				case GridStringId.PrintDesignerCardView:
					return "Report Designer (Card View)";
				case GridStringId.PrintDesignerBandHeader:
					return "BandHeader";
				default:
					return res;
			}
		}
	}
}
