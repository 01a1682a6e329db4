/*
 * A masked text box that completes a missing prefix from the start of TextSMaskou before showing
 * the value, then puts the caret at the end.
 */
using System;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;

namespace CYVETO.LanbeVan.SharedClasses {
  public class AvTextBoxMaskDIC : AvTextBoxMask {
    protected override void nastavSiHodnotu(string hodnota) {
      try {
        if (!string.IsNullOrEmpty(hodnota)) {
          // A leading digit gets the first two mask characters; a non-digit followed by a digit
          // gets only the first. If TextSMaskou begins with "XY", both "123" and "Y123" become
          // "XY123".
          if (Char.IsDigit(hodnota[0])) {
            hodnota = TextSMaskou.Substring(0, 2) + hodnota;
          }
          else
          if (hodnota.Length > 1 && Char.IsDigit(hodnota[1])) {
            hodnota = TextSMaskou.Substring(0, 1) + hodnota;
          }
        }
        Text = hodnota;
        SelectionStart = hodnota.Length;
      }
      catch (Exception e) {
        CYVETOErrors.UserErrorsDeveloperOnly(e);
      }
    }
  }
}
