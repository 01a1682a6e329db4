using System;
using System.Windows.Forms;

using CYVETO.CYVETOFramework;
using CYVETO.WinControls;
using CYVETO.WinControls.Basic;

namespace CYVETO.LanbeVan.SharedClasses
{
    public class AgVolitelneTexty
    {
        #region "enumerace"

        /// <summary>
        /// Výčet Agend
        /// </summary>
        public enum Agenda
        {
            SO_OBJEDNAVKY,
            SO_ZADANKY,
            SO_SMLOUVY
        }

        /// <summary>
        /// Výčet modulů
        /// </summary>
        public enum Modul
        {
            /// <summary>
            /// Module codes; the enum names are the codes themselves, so renaming one changes the
            /// code.
            /// </summary>
            EM,	// Evidence majetku 
            FA, // Fakturace
            GC, // GlobalniCiselniky
            GS, // GlobalniSeznamy
            HL, // Hlaseni
            IN, // Informace
            ISP,// Integrace Spisove sluzby
            JU, // JednotneUzivatelskeProstredi
            OP, // ObchodniPripady
            PO, // Podatelna
            PU, // Podvojne ucetnictvi
            RE, // Replikace
            RO, // Rozpocet
            RZ, // Registr zamestnancu
            SB, // Skladba
            SE, // SmlouvyAObjednavky
            SO, // SmlouvyAObjednavkyNew
            SS, // SpisovaSluzba
            SV, // SkladVystrojni
            US, // UtvarovaStruktura
            VS	// VystrojniSklad
        }

        #endregion

       


        /// <summary>
        /// Puts volitelnyText at the caret, or in place of the selected text, then moves the caret
        /// to the end.
        /// </summary>
        public static void VratText(ref AvTextBox txtBox, string volitelnyText)
        {
            if (txtBox.SelectionLength == 0)
            {
                // Empty box with the caret at 0: the text is set directly.
                if ((txtBox.SelectionStart == 0) && (String.IsNullOrEmpty(txtBox.Text)))
                {
                    txtBox.Text = volitelnyText;
                }
                else
                {
                    // Splits at SelectionStart, e.g. text "abcd", caret 2, text "X" gives "abXcd".
                    txtBox.Text = txtBox.Text.Substring(0, txtBox.SelectionStart) +
                    volitelnyText +
                    txtBox.Text.Substring(txtBox.SelectionStart, txtBox.Text.Length - txtBox.SelectionStart);
                }
            }
            else // existuje označení v TextBoxu
            {
                // Replaces the selected part, e.g. "abcd" with 1..2 selected ("bc") and "X" gives
                // "aXd".
                txtBox.Text = txtBox.Text.Substring(0, txtBox.SelectionStart) +
                    volitelnyText +
                    txtBox.Text.Substring((txtBox.SelectionStart + txtBox.SelectionLength), txtBox.Text.Length - (txtBox.SelectionStart + txtBox.SelectionLength));
            }

            // Focus is set before moving the caret, so the caret lands after all the text, not
            // after the inserted part.
            txtBox.Focus();
            txtBox.SelectionStart = txtBox.Text.Length; ;
        }


        /// <summary>
        /// Metoda vráti pole s názvy pripojovaných prvkov do merania SqlNames kde prebieha merachine prepojanie
        /// </summary>
        /// <returns></returns>
        public static string[] DataSetNames()
        {
            // Grid column names; PublicNames must keep the same length and order, 7 entries.
            string[] vratit = { "popis", "volitelnyText", "kodModulu", "popisModul", "popisAgenda", "platnostOd", "platnostDo" };
            return vratit;
        }

        /// <summary>
        /// Metoda vráti pole s nazvami prvkov verejnej casti ktori sa pouzivaju pre vyberovacie forumlare (obsahuju iba atributy datovych prvkov)
        /// </summary>
        /// <returns></returns>
        public static string[] PublicNames()
        {
            string[] vratit = { "Popis textu", "Volitelný text", "Kód modulu", "Modul", "Agenda", "Platnost od", "Platnost do" };

            return vratit;
        }
    }


}
