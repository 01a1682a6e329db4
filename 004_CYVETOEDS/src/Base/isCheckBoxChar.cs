/*
 * Check box that stores its state as a character code. Reading Value returns CheckedChar or
 * UnCheckedChar depending on Checked. Writing Value sets Checked by matching the text against
 * those two codes. Both codes are kept uppercase, so matching ignores the case of the input.
 */
using CYVETO.WinControls.Basic;
using CYVETO.CYVETOFramework;
using System;


namespace CYVETO.EDS.Base {
    public class IsCheckBoxChar : AvCheckBox {

        private DBString unCheckedChar = (DBString)"N";
        private DBString checkedChar = (DBString)"A";

        /// <summary>
        /// Hodnota znaku zapsaneho do pole v pripade zaskrtnuti CheckBoxu
        /// </summary>
        public DBString CheckedChar {
            get {
                return checkedChar;
            }
            set {
                // Rejects null, database-null and empty values, so Value always has a non-empty
                // code to return.
                if (value == null || value.IsNull || value.Length == 0) {
                    throw new ArgumentException("Parametr nesmí být prázdný string");
                }
                else {
                    this.checkedChar = value.ToUpper();
                }
            }
        }

        /// <summary>
        /// Hodnota znaku zapsaneho do pole v pripade nezaskrtnuti CheckBoxu
        /// </summary>
        public DBString UnCheckedChar {
            get {
                return unCheckedChar;
            }
            set {
                if (value == null || value.IsNull || value.Length == 0) {
                    throw new ArgumentException("Parametr nesmí být prázdný string");
                }
                else {
                    this.unCheckedChar = value.ToUpper();
                }
            }
        }

        /// <summary>
        /// Hodnota vybraneho znaku po zaskrtnuti nebo nezaskrtnuti CheckBoxu
        /// </summary>
        public DBString Value {
            get {
                return (Checked ? checkedChar : unCheckedChar);
            }
            set {

                // A null or empty input is ignored and leaves Checked unchanged instead of
                // throwing.
                if (value == null || value.IsNull || value.Length == 0) {
                    return;
                }
                else {
                    // The input is uppercased before comparing, so "a" matches the default
                    // CheckedChar "A" and checks the box. If both codes are equal, the checked
                    // branch wins because it is tested first.
                    if (checkedChar.Equals(value.ToUpper())) {
                        this.Checked = true;
                    }
                    else if (unCheckedChar.Equals(value.ToUpper())) {
                        this.Checked = false;
                    }
                    else {
                        throw new ArgumentException("Parametr neodpovídá hodnotě CheckedChar ani UnCheckedChar");
                    }
                }
            }
        }

        /// <summary>
        /// Forwards to Value, so writing Text through this type follows the same matching rules and
        /// can throw the same exception.
        /// </summary>
        public CYVETOFramework.DBString Text {
            get {
                return this.Value;
            }
            set {
                this.Value = value;
            }
        }
    }
}
