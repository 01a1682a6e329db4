/*
 * A lookup control over the "cObDispCiselnik" source, keyed by cislo and showing only nazev.
 * Callers can add an extra row filter through NastaRowFilter, which VratRowFilter combines with
 * the base class's filter.
 */
using System.ComponentModel;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Ciselniky
{
    public class DDCisObecneDisp : AvCiselnik , AvICiselnik
    {
        private System.ComponentModel.Container components = null;

        public DDCisObecneDisp()
        {
            InitializeComponent();
            Aktual = true; // docasne,kdyz budem delat rozpadove organy, urcite nebudu mit filtr aktual
            KeyField = "cislo";
            DisplayField = "nazev";
            DetailField = ""; // dissable zobrazovani druhe zobrazovaneho textu, dela to to, zes to tam neda

            AddPopupColumn("nazev", "Název", 70);

            Init("cObDispCiselnik");
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        /// Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private string rowFilter;
        /// <summary>
        /// Stores the extra filter and, if CurrentDataView already exists, reapplies the combined
        /// filter immediately; otherwise the filter is only kept for later calls to VratRowFilter.
        /// </summary>
        public void NastaRowFilter(string rowFilter)
        {
            this.rowFilter = rowFilter;
            if (CurrentDataView != null)
            {
                CurrentDataView.RowFilter = VratRowFilter();
            }
        }

        /// <summary>
        /// The extra filter is ANDed in brackets only when the base filter is non-empty: base "A"
        /// with extra "B" gives "A and (B)". An empty base filter is returned as is, and the extra
        /// filter is then ignored.
        /// </summary>
        public override string VratRowFilter()
        {
            string defaultRow = base.VratRowFilter();
            if (!string.IsNullOrEmpty(defaultRow))
            {
                if (!string.IsNullOrEmpty(this.rowFilter))
                {
                    defaultRow += " and (" + this.rowFilter + ")";
                }
            }
            return defaultRow;
        }
    }
}
