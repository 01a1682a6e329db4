#region

using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

#endregion

namespace CYVETO.WinControls.Basic
{
    /// <summary>
    /// Textové pole číselníku (AvCiselnik): zobrazuje DisplayField vybraného záznamu, drží jeho klíč (Key)
    /// a při psaní vyhledává záznam podle začátku textu (s FillText doplní zbytek textu).
    /// </summary>
    public class AvTextBoxMaskCiselnik : AvTextBoxMask
    {
        #region Atributy

        private string keyField;
        private string displayField;
        private string detailField;
        private bool fillText = true;
        private DataTable data;
        private DataView currentDataView;
        private DataRow currentDataRow;
        private string key;
        private bool isHiddenKey;
        private bool docasnaPropertaProZnemozneniVynulovaniKlicePriZmeneFiltru;
        /// <summary>
        /// Set while the text is written by the control itself, so the lookup on typing is skipped.
        /// </summary>
        private bool nastavujiText;
        private bool mazani;

        #endregion

        /// <summary>
        /// Vyvolá se po změně textu uživatelem, až je podle textu dohledán klíč.
        /// </summary>
        public event EventHandler AfterTextChanged;

        public AvTextBoxMaskCiselnik()
        {
            KeyDown += avTextBoxMaskCiselnik_KeyDown;
        }

        #region Pole

        [DefaultValue(null)]
        public string KeyField
        {
            get { return keyField; }
            set { keyField = value; }
        }

        [DefaultValue(null)]
        public string DisplayField
        {
            get { return displayField; }
            set { displayField = value; }
        }

        [DefaultValue(null)]
        public string DetailField
        {
            get { return detailField; }
            set { detailField = value; }
        }

        /// <summary>
        /// Zda se při psaní doplňuje zbytek textu prvního vyhovujícího záznamu.
        /// </summary>
        [DefaultValue(true)]
        public bool FillText
        {
            get { return fillText; }
            set { fillText = value; }
        }

        #endregion

        #region Data

        /// <summary>
        /// Tabulka s daty číselníku.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataTable Data
        {
            get { return data; }
            set { data = value; }
        }

        /// <summary>
        /// Pohled na data (s filtrem číselníku), ve kterém se záznamy vyhledávají.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataView CurrentDataView
        {
            get { return currentDataView; }
            set
            {
                currentDataView = value;
                data = value == null ? null : value.Table;
                overKlicVPohledu();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataRow CurrentDataRow
        {
            get { return currentDataRow; }
        }

        /// <summary>
        /// Načte data číselníku; vybraný klíč zůstane, pokud je v nových datech.
        /// </summary>
        public void LoadSeznam(DataTable tabulka)
        {
            data = tabulka;
            reinitDataView(true);
        }

        /// <summary>
        /// Vytvoří nový pohled na data; s zachovatFiltr se převezme filtr a řazení dosavadního pohledu.
        /// </summary>
        public void reinitDataView(bool zachovatFiltr)
        {
            if (data == null)
            {
                currentDataView = null;
                return;
            }
            DataView novy = new DataView(data);
            if (zachovatFiltr && currentDataView != null)
            {
                novy.RowFilter = currentDataView.RowFilter;
                novy.Sort = currentDataView.Sort;
            }
            currentDataView = novy;
            overKlicVPohledu();
        }

        /// <summary>
        /// Po změně dat zůstane klíč jen tehdy, když je záznam v novém pohledu (nebo když je vynulování
        /// klíče dočasně zakázáno).
        /// </summary>
        private void overKlicVPohledu()
        {
            if (key == null || docasnaPropertaProZnemozneniVynulovaniKlicePriZmeneFiltru)
            {
                return;
            }
            string puvodni = key;
            key = null;
            currentDataRow = null;
            Key = puvodni;
        }

        /// <summary>
        /// Zda se nemá vynulovat klíč, který po změně filtru není v pohledu.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DocasnaPropertaProZnemozneniVynulovaniKlicePriZmeneFiltru
        {
            get { return docasnaPropertaProZnemozneniVynulovaniKlicePriZmeneFiltru; }
            set { docasnaPropertaProZnemozneniVynulovaniKlicePriZmeneFiltru = value; }
        }

        #endregion

        #region Klic

        /// <summary>
        /// S IsHiddenKey se klíč hledá ve všech datech, i mimo filtr pohledu.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsHiddenKey
        {
            get { return isHiddenKey; }
            set { isHiddenKey = value; }
        }

        /// <summary>
        /// Klíč vybraného záznamu. Nastavením se záznam vyhledá a zobrazí; neznámý klíč pole vyprázdní.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Key
        {
            get { return key; }
            set
            {
                DataRow row = value == null ? null : najdiPodleKlice(value);
                currentDataRow = row;
                key = row == null ? null : Convert.ToString(row[keyField]);
                zobrazText(row == null ? "" : Convert.ToString(row[displayField]));
            }
        }

        /// <summary>
        /// Text DetailField vybraného záznamu.
        /// </summary>
        [Browsable(false)]
        public string DetailText
        {
            get
            {
                if (currentDataRow == null || string.IsNullOrEmpty(detailField) || !currentDataRow.Table.Columns.Contains(detailField))
                {
                    return "";
                }
                return Convert.ToString(currentDataRow[detailField]);
            }
        }

        /// <summary>
        /// Text i se znaky masky.
        /// </summary>
        [Browsable(false)]
        public string MaskedText
        {
            get { return TextSMaskou; }
        }

        private DataRow najdiPodleKlice(string hodnota)
        {
            if (string.IsNullOrEmpty(keyField))
            {
                return null;
            }
            if (currentDataView != null)
            {
                foreach (DataRowView drv in currentDataView)
                {
                    if (string.Equals(Convert.ToString(drv[keyField]), hodnota, StringComparison.OrdinalIgnoreCase))
                    {
                        return drv.Row;
                    }
                }
            }
            if (isHiddenKey && data != null)
            {
                foreach (DataRow dr in data.Rows)
                {
                    if (dr.RowState != DataRowState.Deleted && string.Equals(Convert.ToString(dr[keyField]), hodnota, StringComparison.OrdinalIgnoreCase))
                    {
                        return dr;
                    }
                }
            }
            return null;
        }

        private void zobrazText(string text)
        {
            nastavujiText = true;
            try
            {
                Text = text;
            }
            finally
            {
                nastavujiText = false;
            }
        }

        #endregion

        #region Psani

        private void avTextBoxMaskCiselnik_KeyDown(object sender, KeyEventArgs e)
        {
            // Deleting must not complete the text again.
            mazani = e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete;
        }

        protected override void avTextBoxMask_TextChanged(object sender, EventArgs e)
        {
            base.avTextBoxMask_TextChanged(sender, e);
            if (nastavujiText || currentDataView == null || string.IsNullOrEmpty(displayField))
            {
                return;
            }
            string text = Text;
            DataRow nalezeny = null;
            DataRow prvniZacinajici = null;
            if (text.Length > 0)
            {
                foreach (DataRowView drv in currentDataView)
                {
                    string display = Convert.ToString(drv[displayField]);
                    if (string.Equals(display, text, StringComparison.CurrentCultureIgnoreCase))
                    {
                        nalezeny = drv.Row;
                        break;
                    }
                    if (prvniZacinajici == null && display.StartsWith(text, StringComparison.CurrentCultureIgnoreCase))
                    {
                        prvniZacinajici = drv.Row;
                    }
                }
            }
            // With FillText the rest of the first matching display text is written and selected.
            if (nalezeny == null && prvniZacinajici != null && fillText && !mazani && Focused)
            {
                nalezeny = prvniZacinajici;
                string display = Convert.ToString(nalezeny[displayField]);
                int delka = text.Length;
                zobrazText(display);
                SelectionStart = delka;
                SelectionLength = display.Length - delka;
            }
            mazani = false;
            currentDataRow = nalezeny;
            key = nalezeny == null ? null : Convert.ToString(nalezeny[keyField]);
            if (AfterTextChanged != null)
            {
                AfterTextChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        /// <summary>
        /// Uvolní data.
        /// </summary>
        public void OdstranSiObjekty()
        {
            currentDataRow = null;
            currentDataView = null;
            data = null;
        }
    }
}
