/*
 * Extends the WinForms text box with a required-field check, an optional highlight colour, access
 * rights and the DataGridView editing-control contract. The effective read-only state comes from
 * two inputs, the ReadOnly the caller asks for and the access level in Pristup, and either one can
 * lock the box. RefreshSecurityStatus reads the session's rights for GuidProPravo and passes the
 * result through Pristup, which recomputes the lock. When a grid hosts the box as its editing
 * control, text changes made while the box has focus mark the current cell dirty so the grid
 * commits the value.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Interfaces;
using CYVETO.CYVETOFramework.Security;
using CYVETO.WinControls.Interfaces;

#endregion

namespace CYVETO.WinControls.Basic
{
    /// <summary>
    /// Textové pole se značkou povinnosti, zvýrazněním, právy (GuidProPravo) a podporou editace v gridu.
    /// </summary>
    public class AvTextBox : TextBox, ICheckable, ISecurityWinControl, IUID, IDeveloperToolTip, IDataGridViewEditingControl
    {
        #region Globalni texty

        /// <summary>
        /// Shared defaults: each new instance copies ErrorMessageProNevyplnenyGlobal into its own
        /// field when constructed, so changing the static later affects only boxes created
        /// afterwards, whereas the tool-tip text is read from the static on every access.
        /// </summary>
        public static string ErrorMessageProNevyplnenyGlobal = "Některé povinné položky nejsou vyplněny.";
        public static string ErrorMessageToolTipProNevyplneneControlkyGlobal = "Špatně či neúplně vyplněno.";

        #endregion

        #region Atributy

        private bool povinne;
        private string errorMessageProNevyplneny = ErrorMessageProNevyplnenyGlobal;
        private bool zvyraznit;
        private string uid;
        private string guidProPravo;
        private ConditionList condList;
        /// <summary>
        /// Starts at Zapis, so a box whose rights are never refreshed stays writable unless
        /// ReadOnly is set.
        /// </summary>
        private Pristupnosti pristup = Pristupnosti.Zapis;
        /// <summary>
        /// The caller's ReadOnly request, kept apart from base.ReadOnly so that regaining write
        /// access does not unlock a box the caller locked.
        /// </summary>
        private bool readOnly;
        private string textProDeveloperToolTip;
        private bool nenastavovatNahodnouHodnotu;
        private VyplneneHodnoty objektVyplneneHodnoty;
        private string[] povoleneOperatory;
        private string prednastavitOperator;
        private string hodnotaKPredvyplneni;

        #endregion

        #region Konstruktory

        public AvTextBox()
        {
        }

        /// <summary>
        /// Konstruktor s povolenými operátory (oddělenými čárkou), přednastaveným operátorem a hodnotou k předvyplnění.
        /// </summary>
        public AvTextBox(string _povoleneOperatory, string _prednastavitOperator, string _hodnotaKPredvyplneni)
            : this()
        {
            // A null or empty list leaves povoleneOperatory null; Split does not trim, so "=, <>"
            // gives "=" and " <>" with a leading space.
            if (!string.IsNullOrEmpty(_povoleneOperatory))
            {
                povoleneOperatory = _povoleneOperatory.Split(',');
            }
            prednastavitOperator = _prednastavitOperator;
            hodnotaKPredvyplneni = _hodnotaKPredvyplneni;
        }

        #endregion

        #region Povinne

        /// <summary>
        /// Určuje, zda je vyplnění povinné.
        /// </summary>
        [DefaultValue(false)]
        public bool Povinne
        {
            get { return povinne; }
            // IsValid does not read this flag; callers decide whether an empty box matters.
            set { povinne = value; }
        }

        /// <summary>
        /// Zda je textové pole vyplněno.
        /// </summary>
        public virtual bool IsValid()
        {
            // Whitespace-only text counts as empty: "   " trims to length 0, so the box is
            // invalid.
            return Text != null && Text.Trim().Length > 0;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string ErrorMessageProNevyplneny
        {
            get { return errorMessageProNevyplneny; }
            set { errorMessageProNevyplneny = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string ErrorMessageToolTipNadVykricnikemProNevyplneny
        {
            // Returns the shared static text rather than a per-instance field.
            get { return ErrorMessageToolTipProNevyplneneControlkyGlobal; }
        }

        /// <summary>
        /// Zvýrazní editační plochu.
        /// </summary>
        [DefaultValue(false)]
        public bool Zvyraznit
        {
            get { return zvyraznit; }
            set
            {
                zvyraznit = value;
                // The colour is recomputed here from Enabled as it is at that moment.
                nastavBarvu();
            }
        }

        /// <summary>
        /// A disabled box always uses the Control colour, whatever Zvyraznit holds.
        /// </summary>
        private void nastavBarvu()
        {
            if (!Enabled)
            {
                BackColor = SystemColors.Control;
            }
            else if (zvyraznit)
            {
                BackColor = AvStyle.Zvyraznit;
            }
            else
            {
                BackColor = SystemColors.Window;
            }
        }

        #endregion

        #region Nahodna hodnota

        /// <summary>
        /// Zakazuje nastavení náhodné hodnoty.
        /// </summary>
        [DefaultValue(false)]
        public bool NenastavovatNahodnouHodnotu
        {
            get { return nenastavovatNahodnouHodnotu; }
            set { nenastavovatNahodnouHodnotu = value; }
        }

        /// <summary>
        /// Vyplní náhodný text (pro automatické testy), pokud to není zakázáno.
        /// </summary>
        public virtual bool NastavSiNahodnouHodnotu()
        {
            bool vysledek = false;
            if (!nenastavovatNahodnouHodnotu)
            {
                // Random.Next excludes its upper bound, so the value runs from "T1" to "T9998",
                // two to five characters.
                string hodnota = "T" + new Random().Next(1, 9999).ToString();
                // A MaxLength of zero is not treated as a limit; with MaxLength 3, "T4521" is cut
                // to "T45".
                if (MaxLength > 0 && hodnota.Length > MaxLength)
                {
                    hodnota = hodnota.Substring(0, MaxLength);
                }
                Text = hodnota;
                vysledek = true;
            }
            // False means nothing was written because NenastavovatNahodnouHodnotu is set.
            return vysledek;
        }

        #endregion

        #region Filtr

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public VyplneneHodnoty ObjektVyplneneHodnoty
        {
            get { return objektVyplneneHodnoty; }
            set { objektVyplneneHodnoty = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string[] PovoleneOperatory
        {
            get { return povoleneOperatory; }
            set { povoleneOperatory = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string PrednastavitOperator
        {
            get { return prednastavitOperator; }
            set { prednastavitOperator = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string HodnotaKPredvyplneni
        {
            get { return hodnotaKPredvyplneni; }
            set { hodnotaKPredvyplneni = value; }
        }

        #endregion

        #region UID

        [DefaultValue(null)]
        public string UID
        {
            get { return uid; }
            set { uid = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string TextProDeveloperToolTip
        {
            get { return textProDeveloperToolTip; }
            set { textProDeveloperToolTip = value; }
        }

        #endregion

        #region Prava

        [DefaultValue(null)]
        public string GuidProPravo
        {
            // Null makes RefreshSecurityStatus do nothing, leaving Pristup as set by hand.
            get { return guidProPravo; }
            set { guidProPravo = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ConditionList CondList
        {
            get { return condList; }
            set { condList = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Pristupnosti Pristup
        {
            get { return pristup; }
            set
            {
                pristup = value;
                // Recomputes base.ReadOnly from the stored ReadOnly request and the new access
                // level.
                refreshniZobrazeni();
            }
        }

        /// <summary>
        /// Bez práva zápisu je pole jen pro čtení.
        /// </summary>
        private void refreshniZobrazeni()
        {
            // Example: ReadOnly false with Pristup Cteni gives base.ReadOnly true; setting Pristup
            // back to Zapis unlocks the box because readOnly is still false, but ReadOnly true
            // keeps it locked under any access.
            base.ReadOnly = readOnly || !pristup.Equals(Pristupnosti.Zapis);
        }

        public void RefreshSecurityStatus()
        {
            // Without GuidProPravo the access stays as it is; checks go from the strongest right.
            if (GuidProPravo != null)
            {
                // When PravaSPodminkama returns false the plain checks are used, otherwise the
                // overloads that also take CondList.
                bool jenPodminka = Utils.Utils.PravaSPodminkama(CondList);
                if (!jenPodminka)
                {
                    // Write is tested before read and read before deny; if none of the three
                    // holds, Pristup keeps its previous value.
                    if (Session.Current.Rights.IsAccessWrite(GuidProPravo))
                    {
                        // Assigning the property, not the field, recomputes the read-only state.
                        Pristup = Pristupnosti.Zapis;
                    }
                    else if (Session.Current.Rights.IsAccessRead(GuidProPravo))
                    {
                        Pristup = Pristupnosti.Cteni;
                    }
                    else if (Session.Current.Rights.IsAccessDeny(GuidProPravo))
                    {
                        Pristup = Pristupnosti.Nepovolen;
                    }
                }
                else
                {
                    // Same order as above, with the conditions passed along.
                    if (Session.Current.Rights.IsAccessWrite(GuidProPravo, CondList))
                    {
                        Pristup = Pristupnosti.Zapis;
                    }
                    else if (Session.Current.Rights.IsAccessRead(GuidProPravo, CondList))
                    {
                        Pristup = Pristupnosti.Cteni;
                    }
                    else if (Session.Current.Rights.IsAccessDeny(GuidProPravo, CondList))
                    {
                        Pristup = Pristupnosti.Nepovolen;
                    }
                }
            }
        }

        [DefaultValue(false)]
        public new bool ReadOnly
        {
            // Returns the effective state, so it can read true after ReadOnly = false when the
            // access level is not Zapis.
            get { return base.ReadOnly; }
            set
            {
                readOnly = value;
                refreshniZobrazeni();
            }
        }

        #endregion

        #region Implementace IEditingControl

        /// <summary>
        /// Grid editing state; editingControlDataGridView stays null while the box is used on its
        /// own, which keeps OnTextChanged away from any grid.
        /// </summary>
        private DataGridView editingControlDataGridView;
        private int editingControlRowIndex;
        private bool editingControlValueChanged;

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Only the cell font is taken over; the colours and alignment of the style are not
            // applied.
            Font = dataGridViewCellStyle.Font;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataGridView EditingControlDataGridView
        {
            get { return editingControlDataGridView; }
            set { editingControlDataGridView = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object EditingControlFormattedValue
        {
            get { return Text; }
            // Null becomes an empty string instead of being passed to Text.
            set { Text = value == null ? "" : value.ToString(); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int EditingControlRowIndex
        {
            get { return editingControlRowIndex; }
            set { editingControlRowIndex = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EditingControlValueChanged
        {
            get { return editingControlValueChanged; }
            set { editingControlValueChanged = value; }
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            // Masking with KeyCode drops modifier bits, so Shift+Left or Ctrl+End are kept by the
            // box just like Left and End.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.Delete:
                    // Caret and delete keys stay with the box so they act on the text instead of
                    // being handled by the grid.
                    return true;
                default:
                    // Any other key goes to the grid whenever the grid wants it, and stays with
                    // the box otherwise.
                    return !dataGridViewWantsInputKey;
            }
        }

        [Browsable(false)]
        public Cursor EditingPanelCursor
        {
            get { return base.Cursor; }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            // The same text is returned for every context, without parsing.
            return EditingControlFormattedValue;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            // Without selectAll the current selection is left unchanged.
            if (selectAll)
            {
                SelectAll();
            }
        }

        [Browsable(false)]
        public bool RepositionEditingControlOnValueChange
        {
            // False: the grid does not reposition the box when its value changes.
            get { return false; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Inside a grid the cell is marked dirty so the value is committed.
            if (editingControlDataGridView != null && Focused)
            {
                // Focused limits this to edits made in the box; text set while it lacks focus
                // leaves the cell clean.
                editingControlValueChanged = true;
                editingControlDataGridView.NotifyCurrentCellDirty(true);
            }
        }

        #endregion
    }
}
