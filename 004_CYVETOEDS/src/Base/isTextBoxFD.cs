/*
 * Text box whose tooltip message for unfilled input starts as the fixed text that DefaultValue
 * also declares. SetErrorMessageToolTipNadVykricnikemProNevyplneny replaces it at runtime, and the
 * overridden getter returns the stored text.
 */
using CYVETO.WinControls.Basic;
using System.ComponentModel;

namespace CYVETO.EDS.Base {
    public class IsTextBoxFD : AvTextBoxFD, Interfaces.IErrorMessage {

        string errorMessage = "Špatně či neúplně vyplněno.";

        [DefaultValue("Špatně či neúplně vyplněno.")]
        public override string ErrorMessageToolTipNadVykricnikemProNevyplneny {
            get {
                return errorMessage;
            }
        }

        public void SetErrorMessageToolTipNadVykricnikemProNevyplneny(string text) {
            errorMessage = text;
        }
    }
}
