/*
 * Runs the concurrent-edit check for a form and validates bank account and IBAN input.
 * ClientSoubeh reads the frequency saved under the form's ID through cSoubeh and shows the
 * frmOznameniOSoubehu notice once. For the timed frequencies it then repeats the notice on a
 * Windows Forms timer until the hosting window closes. Cancelling the first notice throws
 * InvisibleException, which stops start-up. ClientFunction checks a domestic account number and an
 * IBAN, and shows a message when either check fails.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Basic;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.WinControls.Utils
{
    //*************************************************
    public class ClientSoubeh
    {
        private Timer timer;
        private IKontrolaSoubehu formProSoubeh;
        private bool voknoBezi;

        public ClientSoubeh(IKontrolaSoubehu formProSoubeh)
        {
            this.formProSoubeh = formProSoubeh;

            cSoubeh.Frekvence frekvence = cSoubeh.VratFrekvenci(formProSoubeh.IDFormulareProSoubeh);
            switch (frekvence)
            {
                case cSoubeh.Frekvence.Zadna:
                    break;

                case cSoubeh.Frekvence.OtevreniFormu:
                    DialogResult vysledekDlg = this.zobrazFormProSoubeh();
                    if (vysledekDlg == DialogResult.Cancel)
                    {
                        throw new InvisibleException("Spouštění zastaveno.");
                    }
                    break;

                case cSoubeh.Frekvence.Sec_10:
                case cSoubeh.Frekvence.Sec_20:
                    DialogResult vysledek = this.zobrazFormProSoubeh();
                    if (vysledek == DialogResult.Cancel)
                    {
                        throw new InvisibleException("Spouštění zastaveno.");
                    }

                    timer = new Timer();
                    // The interval comes from the enum name: Sec_20 becomes "20", which parses to
                    // 20 and times 1000 gives 20000 ms.
                    timer.Interval = int.Parse(frekvence.ToString().Replace("Sec_", "")) * 1000;
                    timer.Tick += new EventHandler(timer_Tick);
                    timer.Start();
                    // The form for the check is a user control (AvFormBasedOnUserControl) shown
                    // in its own window, so the timer stops when that window closes.
                    Control control = formProSoubeh as Control;
                    Form form = control != null ? control.FindForm() : null;
                    if (form != null)
                    {
                        form.FormClosed += new FormClosedEventHandler(form_FormClosed);
                    }
                    break;
            }
        }

        private void form_FormClosed(object sender, FormClosedEventArgs e)
        {
            timer.Stop();
            timer.Dispose();
        }

        private DialogResult zobrazFormProSoubeh()
        {
            frmOznameniOSoubehu frm = new frmOznameniOSoubehu(formProSoubeh);
            return frm.ShowAsDialog();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // The flag skips ticks that arrive while a notice is still shown, so notices do not
            // pile up; the result of a repeated notice is ignored, so Cancel here stops nothing.
            if (!voknoBezi)
            {
                voknoBezi = true;
                zobrazFormProSoubeh();
                voknoBezi = false;
            }
        }
    }

    //***********************************************
    public class ClientFunction
    {
        /// <summary>
        /// Returns true when both inputs pass or are empty, since an empty string skips its check,
        /// and a null argument would throw on Length. On failure a message box is shown before
        /// false is returned.
        /// </summary>
        public static bool KontrolaBankovniUcet_IBAN(string bankovniUcet, string IBAN)
        {
            bool kontrolaOK = true;
            
            if (bankovniUcet.Length > 0)
            {
                kontrolaOK = UserFunction.KontrolaBankovniUcet(bankovniUcet);
            }

            // Only a two-letter, 22-digit IBAN is checked, and both results must pass; any other
            // non-empty IBAN is not checked.
            if (IBAN.Length > 0 && System.Text.RegularExpressions.Regex.IsMatch(IBAN, "^[a-zA-Z]{2}[0-9]{22}$"))
            {
                kontrolaOK = UserFunction.KontrolaBankovniUcetIBAN(IBAN) && kontrolaOK;
            }

            if (!kontrolaOK)
            {
                string hlaska = null;
                // Any entered IBAN selects the IBAN message, whichever check failed; the account
                // message is used only when the IBAN is empty.
                if (IBAN.Length > 0)
                {
                    hlaska = "Vložené číslo IBAN neodpovídá mezinárodnímu formátu.";
                }
                else
                    if (bankovniUcet.Length > 0)
                    { hlaska = "Vyplněný bankovní účet nemůže existovat nebo neodpovídá struktura účtu."; }
                AvMessageBox.Show(hlaska);
                kontrolaOK = false;
            }
            return kontrolaOK;
        }

    }
}
