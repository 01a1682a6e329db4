/*
 * Extends AvTextBox with two input modes chosen by Mask: a character template of typed slots ('@',
 * '#', '$', '&') and literals, and a numeric format starting with "%#". Key handlers edit the raw
 * text, and the base TextChanged handler then reshapes it through formatujPodleMasky or
 * formatujCislo before raising this class's own TextChanged event. Reshaping writes base.Text
 * again, so the locck flag and temporary -1 values of provedFormatMaskou and provedOdsazovani keep
 * those nested writes from being reformatted or reported. Text, IsValid and CiselnaHodnota read
 * the result back without placeholders and separators.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYVETO.WinControls;
using CYVETO.CYVETOFramework;

#endregion

namespace CYVETO.WinControls.Basic
{
    /// <summary>
    /// Používá se k zadávání/výpisu hodnot pomocí masky.
    /// </summary>
    public class AvTextBoxMask : AvTextBox
    {
        #region MASKA

        #region Atributy

        /// <summary>
        /// Read back by the ZobrazovatZnakProMasku getter; the setter acts on the new value at
        /// once.
        /// </summary>
        private bool zobrazovatZnakProMasku = true;
        private bool zobrazitMasku;
        /// <summary>
        /// When true, focus loss runs the numeric clean-up even for an empty text, which under a
        /// zero-filling mask turns it into "0".
        /// </summary>
        private bool priLostFocusDoplnDleMasky = true;
        /// <summary>
        /// When true, gaining focus selects all text; a character mask sets it false so the caret
        /// goes to the first empty slot instead.
        /// </summary>
        private bool priGotFocusOznacCelyText = true;
        /// <summary>
        /// When true, a '@' slot still showing the placeholder counts as filled in IsValid and
        /// cistyText.
        /// </summary>
        private bool akceptovatVLibZnakuZnakProMasku;

        /// <summary>
        /// Reusable buffers: pomocna serves cisteCisloString and the key handlers, text serves
        /// formatujPodleMasky, and thisText, pom and pom2 serve formatujCislo; each user clears its
        /// buffer before use, so contents do not carry over between calls.
        /// </summary>
        private StringBuilder pomocna = new StringBuilder();
        private StringBuilder text = new StringBuilder();
        private StringBuilder thisText = new StringBuilder();
        private StringBuilder pom = new StringBuilder();
        private StringBuilder pom2 = new StringBuilder();

        /// <summary>
        /// Single undo snapshot, refreshed before most edits and written back by zpet.
        /// </summary>
        private string textProZpet = "";
        /// <summary>
        /// Set by a mouse press and cleared on focus loss; lets GotFocus keep a selection the user
        /// dragged with the mouse.
        /// </summary>
        private bool mouseDownProbeh;

        /// <summary>
        /// Per-position required flags aligned with mask: '1' required, '0' optional, and literal
        /// positions carry the mask character itself (see nastavBitovouMasku).
        /// </summary>
        private string maskBit = "";
        /// <summary>
        /// While true, writes of base.Text are not reported to TextChanged subscribers; writers
        /// save the old value and restore it, so a nested write does not unlock an outer one.
        /// </summary>
        protected bool locck;

        private string mask = "";

        private bool podleMasky;

        /// <summary>
        /// 0 no decimal padding, 1 pad decimals with zeros on focus loss, 2 also pad while
        /// formatting and protect the decimal separator from Backspace and Delete; set from the
        /// padding letter of a numeric mask.
        /// </summary>
        private int vzdyZobrazovatDesMista;
        /// <summary>
        /// 0 none, 1 an empty number becomes "0" (letters C and L), 2 a lone "0" is kept on focus
        /// loss instead of being stripped (letter N).
        /// </summary>
        private byte doplnNulu;
        private PismenaVelkaMala textPouzeVelkaMala;
        /// <summary>
        /// Subscribers of the new TextChanged event; only avTextBoxMask_TextChanged invokes them.
        /// </summary>
        private EventHandler cb;
        /// <summary>
        /// One-shot switch read by formatujPodleMasky: Backspace clears it when no template is
        /// shown so the next formatting does not write a literal at the caret; formatujPodleMasky
        /// sets it back to true.
        /// </summary>
        private bool doplnitJinyZnak;
        /// <summary>
        /// Whether the focus selection rule has already been applied; Click applies it only while
        /// this is false, and focus loss clears it.
        /// </summary>
        private bool maFocus;
        /// <summary>
        /// Holds provedOdsazovani while formatujCislo writes base.Text with numeric formatting
        /// switched off.
        /// </summary>
        private int globePom;
        /// <summary>
        /// Count of non-separator characters right of the caret, taken before formatujCislo
        /// rewrites the text and used to put the caret back at the same digit.
        /// </summary>
        private int poziceKurzoru;

        private KladnaZapornaObojiEnum kladnaZapornaOboji = KladnaZapornaObojiEnum.Oboji;
        /// <summary>
        /// Limits of a numeric mask for integer and decimal digits; int.MaxValue means unlimited.
        /// </summary>
        private int pocetPevnychMist = int.MaxValue;
        private int pocetDesMist = int.MaxValue;
        /// <summary>
        /// Upper bound on zeros added by decimal padding, so an unlimited decimal count does not
        /// pad without end.
        /// </summary>
        private int maxPocetZobrazDesMist = 30;
        private string oddelovacDesMist = MathEx.GetOddelovacDesMist();
        private string oddelovacTisicu = " ";
        /// <summary>
        /// -1 outside numeric mode, 0 numeric without thousands grouping, 1 numeric with grouping.
        /// Code sets it to -1 for a while so its own writes of base.Text skip formatujCislo.
        /// </summary>
        private int provedOdsazovani = -1;
        /// <summary>
        /// -1 unless a character mask is active, then 1; formatujPodleMasky and KeyPress set it to
        /// -1 for a while so their own writes are not reformatted.
        /// </summary>
        private int provedFormatMaskou = -1;
        /// <summary>
        /// Placeholder shown in empty slots; puvZnakProMasku keeps it while ZobrazovatZnakProMasku
        /// has swapped it for a space.
        /// </summary>
        private char znakProMasku = '·';
        private char puvZnakProMasku = '·';
        /// <summary>
        /// Last text reported to subscribers in mask mode, so a change that ends at the same text
        /// raises no event.
        /// </summary>
        private string puvodniText = "";
        /// <summary>
        /// True when the next change comes from code, false after a key in numeric mode;
        /// formatujCislo pads decimals only then or when vzdyZobrazovatDesMista is 2, so zeros do
        /// not appear while the user types.
        /// </summary>
        private bool textChangeProg = true;
        /// <summary>
        /// Selection before the latest edit, published through the TextChanged_PuvSelection
        /// properties.
        /// </summary>
        private int textChanged_PuvSelectionLength = -1;
        private int textChanged_PuvSelectionStart = -1;

        #endregion

        #region Konstruktory

        public AvTextBoxMask()
        {
            ctor();
        }

        /// <summary>
        /// Konstruktor s povolenými operátory, přednastaveným operátorem a hodnotou k předvyplnění (viz AvTextBox).
        /// </summary>
        public AvTextBoxMask(string _povoleneOperatory, string _prednastavitOperator, string _hodnotaKPredvyplneni)
            : base(_povoleneOperatory, _prednastavitOperator, _hodnotaKPredvyplneni)
        {
            ctor();
        }

        #endregion

        #region Konstruktorovy shit

        /// <summary>
        /// Shared by both constructors: wires the key, mouse and focus handlers and the base
        /// TextChanged handler that drives all formatting.
        /// </summary>
        private void ctor()
        {
            KeyPress += avTextBoxMask_KeyPress;
            KeyDown += avTextBoxMask_KeyDown;
            base.TextChanged += avTextBoxMask_TextChanged;
            LostFocus += avTextBoxMask_LostFocus;
            MouseDown += avTextBoxMask_MouseDown;
            MouseEnter += avTextBoxMask_MouseEnter;
            GotFocus += avTextBoxMask_GotFocus;
            Click += avTextBoxMask_Click;

            // Item order matters: avTextBoxMask_MouseDown enables items by position, with 2 cut, 3
            // copy, 4 paste, 5 delete and 7 select all; 1 and 6 are separators.
            AvContextMenu MyContextMenu = new AvContextMenu
                (new AvMenuItem[] {
                 new AvMenuItem("Zpět", zpet),
                 new AvMenuItem("-"),
                 new AvMenuItem("Vyjmout", vyjmout),
                 new AvMenuItem("Kopírovat", kopirovat),
                 new AvMenuItem("Vložit", vkladaniZClipboardu),
                 new AvMenuItem("Odstranit", odstranit),
                 new AvMenuItem("-"),
                 new AvMenuItem("Vybrat vše", vyberVse) });

            ContextMenuStrip = MyContextMenu;

            if (zobrazitMasku)
            {
                ZobrazMasku();
            }

            // Seeding the snapshot lets undo before any edit restore the initial text.
            textProZpet = base.Text;
        }

        #endregion

        /// <summary>
        /// Zda se při ztrátě fokusu doplní text podle masky.
        /// implicitní hodnota je true.
        /// </summary>
        [DefaultValue(true)]
        public bool PriLostFocusDoplnDleMasky
        {
            get { return priLostFocusDoplnDleMasky; }
            set { priLostFocusDoplnDleMasky = value; }
        }

        /// <summary>
        /// Acts only on non-empty text. Unless a mouse press left a selection, it selects
        /// everything or, for a character mask, puts the caret on the first empty slot; Click also
        /// calls it with null arguments.
        /// </summary>
        private void avTextBoxMask_GotFocus(object sender, EventArgs e)
        {
            if (base.Text.Length > 0)
            {
                if (!mouseDownProbeh || (mouseDownProbeh && SelectionLength < 1))
                {
                    if (priGotFocusOznacCelyText)
                    {
                        SelectionStart = 0;
                        SelectionLength = base.Text.Length;
                    }
                    else
                    {
                        nastavKurzorZaPoslPlatnyZnak();
                    }
                }
            }
        }

        /// <summary>
        /// Walks text and mask in step and stops at the first typed slot still holding the
        /// placeholder; with none the caret goes to 0. Example with mask "###-###" and text
        /// "12·-···": index 2 is found and the caret lands there.
        /// </summary>
        private void nastavKurzorZaPoslPlatnyZnak()
        {
            int poziceKurzoruZaNeprazdnymZnakem = -1;
            char[] pom = mask.ToCharArray();
            char[] pom2 = base.Text.ToCharArray();

            for (int i = 0; i < pom2.Length; i++)
            {
                if (pom.Length > i)
                {
                    if (pom2[i] == znakProMasku)
                    {
                        // A placeholder under a literal position does not count as an empty slot.
                        if (pom[i] != '#' && pom[i] != '&' && pom[i] != '$' && pom[i] != '@')
                        {
                            continue;
                        }
                        poziceKurzoruZaNeprazdnymZnakem = i;
                        break;
                    }
                }
            }

            if (poziceKurzoruZaNeprazdnymZnakem == -1)
            {
                poziceKurzoruZaNeprazdnymZnakem = 0;
            }
            SelectionStart = poziceKurzoruZaNeprazdnymZnakem;
        }

        /// <summary>
        /// Zda se na nevyplněných místech masky zobrazuje znak pro masku.
        /// implicitní hodnota je true.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ZobrazovatZnakProMasku
        {
            get { return zobrazovatZnakProMasku; }
            set
            {
                zobrazovatZnakProMasku = value;

                // Only a character mask is rewritten; in other modes the flag is just stored.
                if (podleMasky && provedFormatMaskou > -1)
                {
                    if (zobrazovatZnakProMasku)
                    {
                        znakProMasku = puvZnakProMasku;
                    }
                    else
                    {
                        // The current placeholder is saved so that setting true later restores it.
                        puvZnakProMasku = znakProMasku;
                        znakProMasku = ' ';
                    }

                    // Each character that kontrolujZnak accepts at its index is kept and any other
                    // becomes the new placeholder; locck keeps this rewrite from being reported.
                    char[] pom = base.Text.ToCharArray();
                    string pom2 = "";
                    for (int i = 0; i < pom.Length; i++)
                    {
                        if (kontrolujZnak(pom[i], false, i))
                        {
                            pom2 += pom[i];
                        }
                        else
                        {
                            pom2 += znakProMasku;
                        }
                    }

                    locck = true;
                    base.Text = pom2;
                    locck = false;
                }
            }
        }

        /// <summary>
        /// Entering with text already selected marks the box as focused, so the following Click
        /// does not replace that selection.
        /// </summary>
        private void avTextBoxMask_MouseEnter(object sender, EventArgs e)
        {
            if (SelectionLength > 0)
            {
                maFocus = true;
            }
        }

        /// <summary>
        /// While maFocus is false, a click applies the GotFocus selection rule once; focus loss
        /// clears the flag again.
        /// </summary>
        private void avTextBoxMask_Click(object sender, EventArgs e)
        {
            if (!maFocus)
            {
                avTextBoxMask_GotFocus(null, null);
                maFocus = true;
            }
        }

        /// <summary>
        /// Zda je validní vyplněný text v textboxu; <br/>
        /// když je nalezený ukazatel nepovinného, 
        /// tak na něj není nahlíženo (implicitní)
        /// </summary>
        public override bool IsValid()
        {
            // Checks only mandatory positions, using the control's own setting for placeholders in
            // '@' slots.
            return IsValid(true, akceptovatVLibZnakuZnakProMasku);
        }

        /// <summary>
        /// Zda je validní vyplněný text v textboxu; <br/>
        /// zda se nahlíží na to, co je vyplněno <br/>
        /// jako nepovinné.
        /// </summary>
        /// <param name="jenPovinne">zda se nahlíží na to, co je vyplněno jako nepovinné.</param>
        public bool IsValid(bool jenPovinne)
        {
            return IsValid(jenPovinne, akceptovatVLibZnakuZnakProMasku);
        }

        /// <summary>Zda je validní vyplněný text v textboxu; jen nepovinné může obsahovat                                 
        ///          znak pro masku</summary>
        /// <param name="jenPovinne">zda se nahlíží na to, co je vyplněno jako nepovinné.</param>
        /// <param name="akceptovatVLibZnakuZnakProMasku">V jakých znacích akceptovat znak pro masku</param>
        public bool IsValid(bool jenPovinne, bool akceptovatVLibZnakuZnakProMasku)
        {
            // Starts valid; only the checks below can clear it.
            bool varianta = true;

            if (podleMasky)
            {
                if (provedFormatMaskou > -1)
                {
                    // The text is brought to mask shape first so its indexes line up with mask and
                    // maskBit.
                    formatujPodleMasky();

                    // A mask with nothing typed in any slot is invalid in both branches.
                    if (cistyText() == "")
                    {
                        varianta = false;
                    }
                    else if (jenPovinne)
                    {
                        // Each position flagged '1' in maskBit must hold a non-placeholder, and a
                        // text shorter than maskBit fails at once. Example: mask "###-&&", maskBit
                        // "111-00", text "123-··" is valid; "12·-··" is not.
                        char[] pom = maskBit.ToCharArray();

                        char[] pom4 = mask.ToCharArray();

                        char[] pom2 = base.Text.ToCharArray();

                        for (int i = 0; i < pom.Length; i++)
                        {
                            if (pom2.Length < pom.Length || (pom[i] == '1' && pom2[i] == znakProMasku))
                            {
                                //pokud se jedná o pole, které akceptuje mezery
                                if (pom4.Length > i)
                                {
                                    // A '@' slot may keep the placeholder when
                                    // AkceptovatVLibZnakuZnakProMasku allows it.
                                    if (pom4[i] == '@')
                                    {
                                        if (akceptovatVLibZnakuZnakProMasku)
                                        {
                                            continue;
                                        }
                                    }
                                }
                                varianta = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Without jenPovinne every typed slot counts; the loop keeps going, but
                        // any empty slot leaves the result false.
                        char[] pom = mask.ToCharArray();
                        char[] pom2 = base.Text.ToCharArray();

                        for (int i = 0; i < pom.Length; i++)
                        {
                            if (pom2.Length > i)
                            {
                                // Without jenPovinne, any typed position still empty fails. '@'
                                // positions holding the placeholder fail unless the placeholder
                                // is accepted.
                                if (pom2[i] == znakProMasku &&
                                    ((pom[i] == '#' || pom[i] == '$' || pom[i] == '&')
                                     ||
                                     (!akceptovatVLibZnakuZnakProMasku && pom[i] == '@')))
                                {
                                    varianta = false;
                                }
                            }
                        }
                    }
                }
                
                // In numeric mode only the number matters: the text stripped by cisteCisloString
                // must convert, so an empty text or a lone "-" fails.
                if (provedOdsazovani > -1)
                {
                    varianta = isNumeric(cisteCisloString(base.Text), false);
                }
            }
            else if (!string.IsNullOrEmpty(mask) && mask.ToLower() == "@email")
            {
                // An e-mail mask adds the pattern test to the base check.
                varianta = base.IsValid() && zkontrolujEmailRegEx();
            }
            else
            {
                varianta = base.IsValid();
            }

            return varianta;
        }

        /// <summary>
        /// Numeric and e-mail masks can fail on format as well as on emptiness, so they get a
        /// general message instead of the base one.
        /// </summary>
        public override string ErrorMessageProNevyplneny
        {
            get 
            {
                if ((podleMasky && provedOdsazovani > -1) ||
                    (!string.IsNullOrEmpty(mask) && (mask.ToLower() == "@email")))
                {
                    return "Některé povinné položky jsou špatně či neúplně vyplněny."; 
                }
                return base.ErrorMessageProNevyplneny;
            }
        }

        /// <summary>
        /// Collects the characters under typed slots that are not the placeholder (a placeholder in
        /// a '@' slot counts when accepted) and drops literals. Example: mask "###-###", text
        /// "123-45·" gives "12345". Characters beyond the mask length are ignored.
        /// </summary>
        private string cistyText()
        {
            string vysledek = "";

            char[] pom = base.Text.ToCharArray();
            char[] pom4 = mask.ToCharArray();
            for (int i = 0; i < pom4.Length; i++)
            {
                if (pom.Length > i)
                {
                    if ((pom4[i] == '#' ||
                         pom4[i] == '@' ||
                         pom4[i] == '$' ||
                         pom4[i] == '&') &&
                        (pom[i] != znakProMasku || (pom4[i] == '@' && akceptovatVLibZnakuZnakProMasku)))
                    {
                        vysledek += pom[i];
                    }
                }
            }

            return vysledek;
        }

        /// <summary>
        /// Zda se znak pro masku na pozici '@' považuje za platný znak.
        /// implicitní hodnota je false.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AkceptovatVLibZnakuZnakProMasku
        {
            get { return akceptovatVLibZnakuZnakProMasku; }
            set
            {
                akceptovatVLibZnakuZnakProMasku = value;
            }
        }

        /// <summary>
        /// Vrací Text, který se nachází v base.Text.
        /// </summary>
        public string TextBase
        {
            // Raw text as displayed, literals, placeholders and separators included.
            get { return base.Text; }
        }

        /// <summary>Vrací Text vyplněný v textboxu. Pokud je nastavena maska,
        ///          je vrácen text bez znaků masky.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text
        {
            get
            {
                string vysledek;
                // For a character mask callers get only the typed characters; numeric and plain
                // modes return the raw text, thousands separators included.
                if (podleMasky && provedFormatMaskou > -1)
                {
                    vysledek = cistyText();
                }
                else
                {
                    vysledek = base.Text;
                }

                return vysledek;
            }
            set
            {
                // The selection before the change is kept for TextChanged_PuvSelectionStart and
                // TextChanged_PuvSelectionLength.
                textChanged_PuvSelectionLength = this.SelectionLength;
                textChanged_PuvSelectionStart = this.SelectionStart;

                string pomText;

                if (value == null)
                {
                    pomText = "";
                }
                else
                {
                    pomText = value;
                }

                // The undo snapshot is taken before the write.
                textProZpet = base.Text;
                if (podleMasky && provedFormatMaskou > -1)
                {
                    // The value is expected to hold only typed characters: each mask literal is
                    // inserted at its index even if the value already has it there. Example:
                    // "12345" with mask "###-###" becomes "123-45", which formatting then fills to
                    // "123-45·".
                    for (int i = 0; i < pomText.Length; i++)
                    {
                        if (i < mask.Length && mask[i] != '@' &&
                            mask[i] != '#' && mask[i] != '$' && mask[i] != '&')
                        {
                            pomText = pomText.Insert(i, mask[i].ToString());
                        }
                    }
                }

                // Writing base.Text raises the base TextChanged, so the value is reformatted and
                // reported through avTextBoxMask_TextChanged.
                base.Text = pomText;
            }
        }

        /// <summary>Vrací vyplněný text i s maskou, bez znaků pro masku.
        ///   Nesmí se překládat !!!
        ///  </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string TextSMaskouBezZnakuProMasku
        {
            // Raw text with literals and separators, minus every placeholder character.
            get { return base.Text.Replace(znakProMasku.ToString(), ""); }
            set
            {
                textChanged_PuvSelectionLength = this.SelectionLength;
                textChanged_PuvSelectionStart = this.SelectionStart;

                // Written as given, without the literal insertion that Text performs; formatting
                // still follows through TextChanged.
                base.Text = value;
            }
        }

        /// <summary>Vrací vyplněný text i s maskou
        ///   Nesmí se překládat !!!
        ///  </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string TextSMaskou
        {
            get { return base.Text; }
            set
            {
                textChanged_PuvSelectionLength = this.SelectionLength;
                textChanged_PuvSelectionStart = this.SelectionStart;
                base.Text = value;
            }
        }

        /// <summary>
        /// One level of undo: the snapshot is not replaced here, so a second undo writes the same
        /// text again.
        /// </summary>
        private void zpet(object sender, EventArgs e)
        {
            base.Text = textProZpet;
        }

        /// <summary>
        /// Cut works on the whole text, not only the selection: all of it goes to the clipboard,
        /// then the box is cleared, or reset to the zero template for a numeric mask with a shown
        /// template.
        /// </summary>
        private void vyjmout(object sender, EventArgs e)
        {
            clipboardSetDataObject(base.Text);
            textProZpet = base.Text;

            if (provedOdsazovani > -1 && zobrazitMasku)
            {
                ZobrazMasku();
            }
            else
            {
                base.Text = "";
            }
        }

        /// <summary>
        /// Copies the whole text; Ctrl+C goes through makej, which copies only the selection.
        /// </summary>
        private void kopirovat(object sender, EventArgs e)
        {
            clipboardSetDataObject(base.Text);
        }

        /// <summary>
        /// Deletes the whole text under the same reset rule as cut, keeping the old text for undo.
        /// </summary>
        private void odstranit(object sender, EventArgs e)
        {
            textProZpet = base.Text;
            if (provedOdsazovani > -1 && zobrazitMasku)
            {
                ZobrazMasku();
            }
            else
            {
                base.Text = "";
            }
        }

        private void vyberVse(object sender, EventArgs e)
        {
            SelectionStart = 0;
            SelectionLength = TextLength;
        }

        /// <summary>
        /// Marks a mouse press for GotFocus and, on a right click, matches the menu items to the
        /// clipboard, selection and text state.
        /// </summary>
        private void avTextBoxMask_MouseDown(object sender, MouseEventArgs e)
        {
            mouseDownProbeh = true;
            if (e.Button == MouseButtons.Right && ContextMenu != null)
            {
                // Paste is offered only when the clipboard holds text.
                if (clipboardGetDataObject() != "")
                {
                    ContextMenu.MenuItems[4].Enabled = true;
                }
                else
                {
                    ContextMenu.MenuItems[4].Enabled = false;
                }

                if (SelectionLength < 1)
                {
                    ContextMenu.MenuItems[2].Enabled = false;
                    ContextMenu.MenuItems[3].Enabled = false;
                    ContextMenu.MenuItems[5].Enabled = false;
                }
                else
                {
                    ContextMenu.MenuItems[2].Enabled = true;
                    ContextMenu.MenuItems[3].Enabled = true;
                    ContextMenu.MenuItems[5].Enabled = true;
                }

                if (base.Text != "")
                {
                    ContextMenu.MenuItems[7].Enabled = true;
                }
                else
                {
                    ContextMenu.MenuItems[7].Enabled = false;
                }
            }
        }

        /// <summary>
        /// maskBit je pole znaků '1' a '0', které určují která políčka musí být vyplněna.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string MaskBit
        {
            get { return maskBit; }
            set
            {
                // null is stored as "" and the value is aligned to the mask at once.
                if (value == null)
                {
                    maskBit = "";
                }
                else
                {
                    maskBit = value;
                }

                nastavBitovouMasku();
            }
        }

        /// <summary>
        /// In character mode rebuilds maskBit to exactly the length of mask: typed slots keep a '0'
        /// or '1' from the same index and default to '0', literal positions take the mask
        /// character. Example: mask "###-###" with value "11" gives "110-000". In other modes the
        /// value stays as given; the Mask setter calls this again, so Mask and MaskBit can be set
        /// in either order.
        /// </summary>
        private void nastavBitovouMasku()
        {
            string pom2 = "";
            if (podleMasky && provedFormatMaskou > -1)
            {
                char[] pom = maskBit.ToCharArray();
                char[] pom3 = mask.ToCharArray();

                for (int i = 0; i < pom3.Length; i++)
                {
                    if (pom3[i] == '@' || pom3[i] == '#' || pom3[i] == '$' || pom3[i] == '&')
                    {
                        if (pom.Length > i)
                        {
                            if (pom[i] == '0' || pom[i] == '1')
                            {
                                pom2 += pom[i];
                            }
                            else
                            {
                                pom2 += "0";
                            }
                        }
                        else
                        {
                            pom2 += "0";
                        }
                    }
                    else
                    {
                        pom2 += pom3[i];
                    }
                }

                maskBit = pom2;
            }
        }
        /// <summary>
        /// Umožňuje, aby se při naplňování formu náhodnými daty nastavila náhodná hodnota do textboxu.
        /// </summary>
        public override bool NastavSiNahodnouHodnotu()
        {
            // A numeric mask gets a random integer from 1 to 9998, written through Text; other
            // masks use the base behaviour. Nothing is set while NenastavovatNahodnouHodnotu is
            // true.
            bool vysledek = false;
            if(!this.NenastavovatNahodnouHodnotu)
            {
                if (Mask.Length > 1 && Mask.Substring(0, 2) == "%#")
                {
                    Random randomValue = new Random();
                    Text = randomValue.Next(1, 9999).ToString();
                    vysledek = true;
                }
                else
                {
                    vysledek = base.NastavSiNahodnouHodnotu();
                }
            }
            return vysledek;
        }

        /// <summary>Maska textboxu.
        ///   Číselná maska: %#N-D[ZK][CDLNF][oddělovač tisíců]; N je počet pevných míst, D počet desetinných míst,
        ///     Z - pouze záporná čísla, K - pouze kladná čísla, jiný znak - obojí;
        ///     C, D, L, N, F určují doplňování nul a zobrazování desetinných míst.
        ///   Znaková maska: '@' - libovolný znak, '#' - pouze číslice,
        ///     '$' - písmeno nebo číslice, '&amp;' - pouze písmeno;
        ///     ostatní znaky se zobrazují tak, jak jsou zadány. Povinné pozice se určují v MaskBit.
        ///   "@email" - kontrola e-mailové adresy.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string Mask
        {
            get { return mask; }
            set
            {
                if (value == null)
                {
                    mask = "";
                }
                else
                {
                    mask = value;
                }

                // Each mask change starts with select-all on focus; only a character mask turns it
                // off below.
                priGotFocusOznacCelyText = true;
                if (mask == "")
                {
                    // Empty mask: plain text box, left aligned and black.
                    podleMasky = false;

                    TextAlign = HorizontalAlignment.Left;
                    ForeColor = Color.Black;
                }
                else
                {
                    podleMasky = true;

                    // Numeric masks start with "%#"; nastavMaskuProCislo sets limits, sign rule,
                    // padding and grouping, and the number is right aligned.
                    if(mask.Length > 1 && mask.Substring(0,2) == "%#")
                    {
                        provedFormatMaskou = -1;
                        TextAlign = HorizontalAlignment.Right;
                        nastavMaskuProCislo(mask);
                        // The text colour marks the mask kind except for a Development user type.
                        if (Sys.AvTrace.UserType != Sys.AvTrace.UserTypeEnum.Development)
                        {
                            ForeColor = Color.Red;
                        }
                    }
                    else if (mask.ToLower() == "@email")
                    {
                        // An e-mail mask gets no formatting; only IsValid and the error message
                        // treat it specially.
                        podleMasky = false;
                        provedFormatMaskou = -1;
                    }
                    else
                    {
                        // Character mask: the template is always shown (zobrazitMasku forced
                        // true), numeric mode is turned off and maskBit is realigned to the new
                        // mask.
                        priGotFocusOznacCelyText = false;
                        provedOdsazovani = -1;
                        provedFormatMaskou = 1;
                        TextAlign = HorizontalAlignment.Left;
                        zobrazitMasku = true;
                        nastavBitovouMasku();
                        if (Sys.AvTrace.UserType != Sys.AvTrace.UserTypeEnum.Development)
                        {
                            ForeColor = Color.Green;
                        }
                    }
                    // An empty box shows the template; existing text is reshaped to the new mask
                    // by running the change handler directly.
                    if (base.Text == "" && zobrazitMasku)
                    {
                        ZobrazMasku();
                    }
                    else
                    {
                        avTextBoxMask_TextChanged(null, null);
                    }
                }
            }
        }

        /// <summary>
        /// Zkontroluje zda obsah TextBoxu je e-mail.
        /// </summary>
        private bool zkontrolujEmailRegEx()
        {
            System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex(@"\b[A-Z0-9._%+-]+@[A-Z0-9.-]+\.[A-Z]{2,4}\b");
            System.Text.RegularExpressions.Match mc = rx.Match(Text.ToUpper());
            return mc.Value == Text.ToUpper();
        }

        /// <summary>
        /// Je nastaveno, zda je hodnota v textboxu kladná či zápor
        /// </summary>
        public KladnaZapornaObojiEnum KladnaZapornaOboji
        {
            get { return kladnaZapornaOboji; }
            set { kladnaZapornaOboji = value; }
        }

        /// <summary>
        /// Je nastaveno, kolik desetinných míst může být v textboxu
        /// </summary>
        public int MaxPocetDesetinnychMist
        {
            get { return pocetDesMist; }
        }

        /// <summary>
        /// Je nastaveno, jaký oddělovač tisíců bude v daném textboxu
        /// </summary>
        public string OddelovacTisicu
        {
            get { return oddelovacTisicu; }
            set
            {
                // Rejects null, empty, the decimal separator and "-", falling back to a space; a
                // separator character in a numeric mask overwrites this value when the mask is
                // set.
                if (value != null && value != "" && value != oddelovacDesMist && value != "-")
                {
                    oddelovacTisicu = value;
                }
                else
                {
                    oddelovacTisicu = " ";
                }
            }
        }

        /// <summary>
        /// Je nastaveno, kterým znakem se bude vyplňovat do masky
        /// </summary>
        public char ZnakProMasku
        {
            get { return znakProMasku; }
        }

        /// <summary>Zda se text převádí na velká či malá písmena</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PismenaVelkaMala TextPouzeVelkaMala
        {
            get { return textPouzeVelkaMala; }
            set
            {
                textPouzeVelkaMala = value;

                // Choosing a case rule converts the current text at once.
                if (podleMasky && textPouzeVelkaMala != PismenaVelkaMala.Oboji)
                {
                    avTextBoxMask_TextChanged(null, null);
                }
            }
        }

        /// <summary>
        /// Když je změněn text na textboxu, událost je volána.
        /// </summary>
        public new event EventHandler TextChanged
        {
            // The event is kept apart from the base TextChanged so masked mode can filter what
            // subscribers see; add and remove lock on the instance through
            // MethodImplOptions.Synchronized.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { cb += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { cb -= value; }
        }

        /// <summary>
        /// Runs for every base.Text write, its own nested writes included. In mask mode it reshapes
        /// the text, then notifies subscribers only if locck was false on entry and the text
        /// differs from the last reported one; without a mask every change is forwarded.
        /// </summary>
        protected virtual void avTextBoxMask_TextChanged(object sender, EventArgs e)
        {
            if (podleMasky)
            {
                try
                {
                    // locck is raised for the nested writes and restored afterwards, so a caller's
                    // lock survives.
                    bool protoze = locck;
                    locck = true;

                    if (provedOdsazovani > -1)
                    {
                        if (base.Text != "")
                        {
                            formatujCislo();
                        }
                        else if (zobrazitMasku)
                        {
                            ZobrazMasku();
                        }
                        // After formatting, the next change counts as programmatic until a key
                        // clears the flag.
                        textChangeProg = true;
                    }

                    if (provedFormatMaskou > -1)
                    {
                        formatujPodleMasky();
                        // Case conversion writes base.Text again, which can move the caret, so the
                        // caret is put back.
                        int start = this.SelectionStart;
                        if (textPouzeVelkaMala == PismenaVelkaMala.PouzeVelka && base.Text != null && base.Text != "")
                        {
                            base.Text = base.Text.ToUpper();
                            if (start > -1)
                            {
                                this.SelectionStart = start;
                            }
                        }
                        if (textPouzeVelkaMala == PismenaVelkaMala.PouzeMala && base.Text != null && base.Text != "")
                        {
                            base.Text = base.Text.ToLower();
                            if (start > -1)
                            {
                                this.SelectionStart = start;
                            }
                        }
                    }
                    locck = protoze;

                    if (!locck)
                    {
                        // Comparing with puvodniText keeps a change that formats back to the same
                        // text from being reported twice.
                        if (puvodniText != base.Text && cb != null)
                        {
                            puvodniText = base.Text;
                            cb(this, e);
                        }
                    }
                }
                catch(ObjectDisposedException)
                {}
            }
            else
            {
                if (cb != null)
                {
                    cb(this, e);
                }
            }
        }

        public int TextChanged_PuvSelectionLength
        {
            get { return textChanged_PuvSelectionLength; }
        }

        public int TextChanged_PuvSelectionStart
        {
            get { return textChanged_PuvSelectionStart; }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// On focus loss normalises a numeric value: the leading run of zeros, separators and minus
        /// is stripped and the sign restored, a lone sign or separator becomes "0", decimals are
        /// padded if the mask asks for it, and a leading decimal separator gets a zero. textDopln
        /// also calls it with null arguments. Character masks are left alone; the selection is
        /// cleared in every case.
        /// </summary>
        private void avTextBoxMask_LostFocus(object sender, EventArgs e)
        {
            mouseDownProbeh = false;
            maFocus = false;
            try
            {
                if (base.Text != "" || priLostFocusDoplnDleMasky)
                {
                    if (podleMasky && provedOdsazovani > -1)
                    {
                        bool protoze2 = locck;
                        locck = true;
                        string temp;

                        // Numeric formatting is switched off while temp is built and written, so
                        // formatujCislo does not regroup the result.
                        int prdelka = provedOdsazovani;
                        provedOdsazovani = -1;

                        temp = base.Text;

                        if (temp != "" || doplnNulu > 0)
                        {
                            string podminka = "";
                            if (temp.Length > 0 && temp[0] == '-')
                            {
                                podminka = "-";
                            }

                            // j counts the leading run of zeros, thousands separators and minus
                            // signs. Examples with ',' as decimal separator: "-0012" gives j 3 and
                            // becomes "-12"; "007,5" becomes "7,5".
                            int j = 0;
                            foreach (char germ in temp.ToCharArray())
                            {
                                if (germ.ToString() == "0" || germ.ToString() == oddelovacTisicu || germ.ToString() == "-")
                                {
                                    j++;
                                }
                                else
                                {
                                    break;
                                }
                            }

                            // A lone "0" is kept when doplnNulu is 2 (letter N); otherwise it is
                            // stripped to empty here.
                            if ((temp != "0" || doplnNulu != 2) && j > 0)
                            {
                                temp = podminka + temp.Remove(0, j);
                            }

                            // A remaining lone sign or separator, or an empty text under zero
                            // filling, becomes "0".
                            if (temp == "-" || temp == oddelovacDesMist || temp == ("-" + oddelovacDesMist) || (temp == "" && doplnNulu == 1))
                            {
                                temp = "0";
                            }

                            // Adds pocetDesMist minus the decimal count of the original text in
                            // zeros, stopping at maxPocetZobrazDesMist. Example with two decimals:
                            // "7,5" from "007,5" gains one zero to "7,50"; with an unlimited count
                            // it stops after 30 decimals.
                            if (vzdyZobrazovatDesMista > 0)
                            {
                                if (temp.IndexOf(oddelovacDesMist) == -1)
                                {
                                    temp += oddelovacDesMist;
                                }

                                for (int i = 0; i < pocetDesMist - zjistiPocetDesetinnychMist(base.Text); i++)
                                {
                                    if (zjistiPocetDesetinnychMist(temp) >= maxPocetZobrazDesMist)
                                    {
                                        break;
                                    }
                                    temp += "0";
                                }
                            }

                            // A leading separator gets a zero: ",5" becomes "0,5", and below "-,5"
                            // becomes "-0,5".
                            if (temp.Length > 1)
                            {
                                if (temp[0].ToString() == oddelovacDesMist)
                                {
                                    temp = "0" + temp;
                                }
                            }

                            if (temp.Length > 2)
                            {
                                if (temp.Substring(0, 2) == "-" + oddelovacDesMist)
                                {
                                    temp = "-0" + temp.Substring(1);
                                }
                            }

                            // locck is set, so subscribers are not told of this write.
                            if (temp != base.Text)
                            {
                                base.Text = temp;
                            }
                        }

                        provedOdsazovani = prdelka;
                        locck = protoze2;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are reported with the current session's id and login name and not
                // rethrown.
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
            }
            SelectionLength = 0;
        }

        ///<summary>
        /// Doplní textbox podle nastavené masky.
        ///</summary>
        public void TextDopln()
        {
            // Fills required positions; '@' slots keep their placeholder, since it is the fill
            // character.
            TextDopln(znakProMasku, true);
        }

        /// <summary>
        /// Metoda doplní zatím neinicializované hodnoty, ale pouze povinné
        /// </summary>
        public void TextDopln(bool jenPovinne)
        {
            TextDopln(znakProMasku, jenPovinne);
        }

        ///<summary>
        /// Doplní nevyplněné pozice textu podle masky.
        ///</summary>
        ///<param name="znakProLibZn">Zadaný znak, kterým budou nahrazeny nevyplněné pozice '@' v textboxu.</param>
        /// <param name="jenPovinne">Pokud je hodnota 'true', doplní se jen povinné pozice,
        /// pokud je hodnota 'false', doplní se všechny pozice masky.</param>
        public void TextDopln( char znakProLibZn, bool jenPovinne)
        {
            // Computes the filled text under lock and writes it only if it differs, releasing
            // locck for that write so subscribers are notified; a null result (numeric mode)
            // writes nothing.
            bool protoze = locck;
            locck = true;
            string vypln = textDopln(znakProLibZn, base.Text, true, jenPovinne);
            if (base.Text != vypln && vypln != null)
            {
                locck = false;
                base.Text = vypln;
            }
            locck = protoze;
        }

        /// <summary>
        /// In character mode walks the text by index, which must not exceed mask length, and at
        /// required positions (every position when jenPovinne is false) replaces what fails
        /// kontrolujZnak: '#' with "0", '&amp;' and '$' with "x", literals with their mask
        /// character; a placeholder in a '@' slot becomes znakProLibZn. Example: mask
        /// "###-&amp;&amp;", maskBit "111-00", text "1··-··" gives "100-··", or "100-xx" for all
        /// positions. Numeric mode runs the focus-loss clean-up and returns null.
        /// </summary>
        private string textDopln( char znakProLibZn, string text, bool formatuj, bool jenPovinne)
        {
            if (podleMasky && provedFormatMaskou > -1)
            {
                string vysledek = "";

                if (formatuj)
                {
                    formatujPodleMasky();
                }

                for (int i = 0; i < text.Length; i++)
                {
                    if ((maskBit.Length > i && jenPovinne != false && maskBit[i] == '1') ||
                        !jenPovinne)
                    {                        
                        if (kontrolujZnak(text[i], false, i) == false)
                        {
                            switch (mask[i])
                            {
                                // '%' has no entry of its own: break leaves the switch and the
                                // mask character is appended after it.
                                case '%':
                                    break;
                                case '#':
                                    vysledek += "0";
                                    continue;
                                case '&':
                                    vysledek += "x";
                                    continue;
                                case '$':
                                    vysledek += "x";
                                    continue;
                                case '@':
                                    vysledek += znakProLibZn;
                                    continue;
                                default:
                                    vysledek += mask[i];
                                    continue;
                            }
                            
                            vysledek += mask[i];
                            continue;
                        }
                    }
                    if ((maskBit.Length > i && jenPovinne != false && maskBit[i] == '1') ||
                        !jenPovinne)
                    {
                        if (mask[i] == '@' && text[i] == znakProMasku)
                        {
                            vysledek += znakProLibZn;
                            continue;
                        }
                    }
                    vysledek += text[i];
                }
                return vysledek;
            }

            if (provedOdsazovani > -1)
            {
                avTextBoxMask_LostFocus(null, null);
            }
            return null;
        }

        /// <summary>
        /// Handles typed characters in mask mode; ReadOnly or unmasked boxes get the default
        /// behaviour. A return before the end lets the default handling insert or delete the key,
        /// and the formatting run by TextChanged reshapes the result; reaching the end sets
        /// e.Handled so the key does nothing more.
        /// </summary>
        protected virtual void avTextBoxMask_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!this.ReadOnly && podleMasky)
            {
                // Key input unlocks notifications, so the resulting change reaches subscribers.
                locck = false;

                textChanged_PuvSelectionLength = this.SelectionLength;
                textChanged_PuvSelectionStart = this.SelectionStart;

                if (provedOdsazovani > -1)
                {
                    //27 - Escape, 22 - Vložit, 3 - Kopírovat, 24 - Vyjmout
                    if (e.KeyChar == '\r' || e.KeyChar == (char)27 || e.KeyChar == (char)22 || 
                        e.KeyChar == (char)3 || e.KeyChar == (char)24)
                    {
                        // These keys go through unchanged.
                        return;
                    }
                    // Marks user typing, so formatujCislo does not pad decimals while typing
                    // unless vzdyZobrazovatDesMista is 2.
                    textChangeProg = false;

                    // i is the count of integer digits, j the index of the decimal separator or
                    // the text length when there is none.
                    int i = zjistiPocetPevnychMist(cisteCisloString(base.Text));
                    int j = base.Text.IndexOf(oddelovacDesMist);
                    if (j == -1)
                    {
                        j = base.Text.Length;
                    }

                    //Kontrola počtu prvků, poté ještě jestli tam je znak oddělovač desetinných míst a jestli se nezadevá oddělovač desetinných přes to co již v textboxu je, a jestli je aktivan oddělovač desetin a pokud je písmo.
                    if (((base.Text.IndexOf(oddelovacDesMist) == -1 ||
                          this.SelectionStart <= base.Text.IndexOf(oddelovacDesMist) ||
                          base.Text.Substring(base.Text.IndexOf(oddelovacDesMist) + 1).Length < pocetDesMist) &&
                         (i < pocetPevnychMist || this.SelectionStart > j ||
                          e.KeyChar == Convert.ToChar(oddelovacDesMist))) || this.SelectionLength > 0)
                    {
                        // A first decimal separator typed at the start gets a leading zero: an
                        // empty box becomes "0," and "-5" becomes "-0,5", with the caret moved
                        // past the inserted characters; typed further right it is left to default
                        // insertion.
                        if (e.KeyChar == Convert.ToChar(oddelovacDesMist) && base.Text.IndexOf(oddelovacDesMist) == -1 && pocetDesMist != 0)
                        {
                            textProZpet = base.Text;

                            if (this.SelectionStart == 0 || this.SelectionStart == 1)
                            {
                                if (base.Text.Length > 0 && base.Text[0] == '-')
                                {
                                    base.Text = "-0" + oddelovacDesMist + base.Text.Substring(1);
                                    this.SelectionStart += 3;
                                }
                                else if (this.SelectionStart == 0)
                                {
                                    base.Text = "0" + oddelovacDesMist + base.Text;
                                    this.SelectionStart += 2;
                                }
                                else
                                {
                                    return;
                                }
                            }
                            else
                            {
                                return;
                            }
                        }

                        // Digits within the limits are inserted by the default handling.
                        if (e.KeyChar > 47 && e.KeyChar < 58)
                        {
                            textProZpet = base.Text;
                            return;
                        }
                    }
                    else if (zjistiPocetDesetinnychMist(base.Text) >= pocetDesMist &&
                             this.SelectionStart < base.Text.Length &&
                             this.SelectionStart > base.Text.IndexOf(oddelovacDesMist) && e.KeyChar > 47 && e.KeyChar < 58)
                    {
                        // With every decimal place filled, a digit typed inside the decimals
                        // overwrites: the character at the caret is removed with formatting and
                        // notification off, then the default handling inserts the digit. Example
                        // with two decimals: caret before "2" in "5,12", typing 9 gives "5,19".
                        textProZpet = base.Text;

                        int prdelka = provedOdsazovani;
                        int myPom = this.SelectionStart;
                        provedOdsazovani = -1;
                        locck = true;
                        base.Text = base.Text.Remove(this.SelectionStart, 1);
                        locck = false;
                        this.SelectionStart = myPom;
                        provedOdsazovani = prdelka;
                        return;
                    }

                    //Klávesa '-' : Pokud je záporná hodnota je možná, buď vepsaná, nebo se předchozí změní na záppornou pokud se jedná o první pozici
                    if (e.KeyChar == '-')
                    {
                        // A minus is added at the front when negatives are allowed; if one exists,
                        // a caret at 0 only moves past it. The selection is shifted to stay on the
                        // same characters, and the typed '-' itself is swallowed.
                        if (kladnaZapornaOboji != KladnaZapornaObojiEnum.Kladna)
                        {
                            int start = this.SelectionStart;
                            int length = this.SelectionLength;

                            if (base.Text.IndexOf("-") == -1)
                            {
                                textProZpet = base.Text;
                                base.Text = "-" + base.Text;
                                start++;
                            }
                            else if (start == 0)
                            {
                                start++;
                            }

                            this.SelectionStart = start;
                            this.SelectionLength = length;
                        }
                    }

                    //Klávesa '+': Pokud existuje '-' tak se odstraní při '+'
                    if (e.KeyChar == '+' && base.Text.Length > 0 && base.Text[0] == '-' &&
                        kladnaZapornaOboji != KladnaZapornaObojiEnum.Zaporna)
                    {
                        // Removes a leading minus unless only negatives are allowed, moving the
                        // caret one left.
                        textProZpet = base.Text;

                        int start = this.SelectionStart;
                        int length = this.SelectionLength;

                        base.Text = base.Text.Substring(1);
                        if (start > 0)
                        {
                            this.SelectionStart = start - 1;
                        }
                        else
                        {
                            this.SelectionStart = start;
                        }

                        this.SelectionLength = length;
                    }

                    //Backspace: Pokud se backspace zadá a je kurzor za oddělovačem tisíců tak se ještě přesune na předchozí znak.
                    if (e.KeyChar == 8)
                    {
                        // Backspace over a thousands separator only moves the caret before it;
                        // with vzdyZobrazovatDesMista 2 the decimal separator is not deleted;
                        // other characters and selections go to default deletion. At position 0
                        // with no selection nothing happens.
                        if (this.SelectionStart > 0)
                        {
                            if (!(vzdyZobrazovatDesMista == 2 && base.Text[(this.SelectionStart) - 1].ToString() == oddelovacDesMist))
                            {
                                if (base.Text[(this.SelectionStart) - 1].ToString() == oddelovacTisicu)
                                {
                                    this.SelectionStart -= 1;
                                }
                                else
                                {
                                    textProZpet = base.Text;
                                    return;
                                }
                            }
                        }
                        else if (this.SelectionLength > 0)
                        {
                            textProZpet = base.Text;
                            return;
                        }
                    }
                    if (e.KeyChar == Convert.ToChar(oddelovacDesMist) && base.Text.IndexOf(oddelovacDesMist) != -1)
                    {
                        // A second decimal separator is not inserted; the caret jumps just past
                        // the existing one.
                        this.SelectionStart = base.Text.IndexOf(oddelovacDesMist) + 1;
                    }
                }
                else if (e.KeyChar != (char)22)
                {
                    // Ctrl+V (22) skips this branch and is swallowed, as paste in character mode
                    // runs from KeyDown; Enter, Escape, Ctrl+C and Ctrl+X pass through.
                    if (e.KeyChar == '\r' || e.KeyChar == (char)27 || e.KeyChar == 3 || e.KeyChar == 24)
                    {
                        return;
                    }                

                    // Backspace keeps a shown template intact: a selection becomes placeholders,
                    // and the single character before the caret becomes the placeholder (typed
                    // slot) or its literal, the caret moving one left. Example with mask
                    // "###-###": Backspace after "123-4" in "123-4··" gives "123-···".
                    if (e.KeyChar == 8)
                    {
                        if (this.SelectionLength > 0)
                        {
                            textProZpet = base.Text;

                            if (zobrazitMasku)
                            {
                                pomocna.Remove(0, pomocna.Length);
                                for (int i = 0; i < this.SelectionLength; i++)
                                {
                                    pomocna.Append(znakProMasku);
                                }

                                int myCursor = this.SelectionStart;

                                this.SelectedText = pomocna.ToString();

                                this.SelectionStart = myCursor;
                            }
                            else
                            {
                                return;
                            }
                        }
                        else if (this.SelectionStart > 0)
                        {
                            textProZpet = base.Text;
                            if (zobrazitMasku)
                            {
                                string podminka;
                                if (this.SelectionStart <= mask.Length)
                                {
                                    if (mask[this.SelectionStart - 1] == '@' ||
                                        mask[this.SelectionStart - 1] == '#' ||
                                        mask[this.SelectionStart - 1] == '$' ||
                                        mask[this.SelectionStart - 1] == '&')
                                    {
                                        podminka = znakProMasku.ToString();
                                    }
                                    else
                                    {
                                        podminka = mask[this.SelectionStart - 1].ToString();
                                    }
                                
                                    int myCursor = this.SelectionStart;

                                    base.Text = base.Text.Substring(0, this.SelectionStart - 1) + podminka +
                                           base.Text.Substring(this.SelectionStart);

                                    this.SelectionStart = myCursor - 1;
                                }
                                else
                                {
                                    return;
                                }
                            }
                            else
                            {
                                // Stops the next formatujPodleMasky from writing a literal at the
                                // caret after this deletion.
                                doplnitJinyZnak = false;
                                return;
                            }
                        }
                    }
                    else if (this.SelectionLength > 0)
                    {
                        //doladi vyber podle masky
                        int myCursor = this.SelectionStart;
                        // The selection start moves right over literals to the first typed slot,
                        // and the length shrinks by the same amount but not below zero.
                        while (myCursor < mask.Length &&
                               (mask[myCursor] != '@' && mask[myCursor] != '#' && mask[myCursor] != '$' &&
                                mask[myCursor] != '&'))
                        {
                            myCursor++;
                        }
                        if (myCursor != this.SelectionStart)
                        {
                            if ((this.SelectionLength - (myCursor - this.SelectionStart)) > 0)
                            {
                                this.SelectionLength -= (myCursor - this.SelectionStart);
                            }
                            else
                            {
                                this.SelectionLength = 0;
                            }
                            this.SelectionStart = myCursor;
                        }
                        // A fitting character replaces the selection followed by placeholders, so
                        // the text keeps its length; a character that does not fit is dropped.
                        if (this.SelectionLength > 0 && kontrolujZnak(e.KeyChar, false, this.SelectionStart))
                        {
                            textProZpet = base.Text;

                            if (zobrazitMasku)
                            {
                                pomocna.Remove(0, pomocna.Length);
                                pomocna.Append(e.KeyChar);
                                for (int i = 1; i < this.SelectionLength; i++)
                                {
                                    pomocna.Append(znakProMasku);
                                }

                                myCursor = this.SelectionStart;

                                this.SelectedText = pomocna.ToString();

                                this.SelectionStart = myCursor + 1;
                            }
                            else
                            {
                                return;
                            }
                        }
                    }
                    else if (this.SelectionStart < mask.Length)
                    {
                        // Character formatting is paused while the slot is edited and restored on
                        // each exit from this block.
                        int pom = provedFormatMaskou;
                        provedFormatMaskou = -1;
                        if (mask[this.SelectionStart] == '@' || mask[this.SelectionStart] == '#' ||
                            mask[this.SelectionStart] == '$' || mask[this.SelectionStart] == '&')
                        {
                            // Overwrite mode: kontrolujZnak with uprav removes the character at
                            // the caret, and the default handling inserts the typed one in its
                            // place.
                            if (kontrolujZnak(e.KeyChar, false, this.SelectionStart))
                            {
                                textProZpet = base.Text;

                                kontrolujZnak(e.KeyChar, true, this.SelectionStart);
                                provedFormatMaskou = pom;
                                return;
                            }
                            // A character that does not fit is treated as a literal and the caret
                            // jumps to where that literal is found in the mask. When the caret has
                            // just been moved past that very literal (the part before it filled,
                            // as "15" of a date typed "15.01.2026"), the typed literal is that one
                            // and the caret stays; else it jumped to the next one, over the month.
                            if (!(this.SelectionStart > 0 && mask[this.SelectionStart - 1] == e.KeyChar))
                            {
                                posunovaniPoZnaku(e.KeyChar, this.SelectionStart);
                            }
                        }
                        else
                        {
                            // Caret on a literal: jinyZnak writes or steps over the literal; if
                            // the typed character fits the slot after it, it overwrites there,
                            // else the caret jumps to where that character occurs in the mask.
                            textProZpet = base.Text;

                            int myCursor = this.SelectionStart;

                            jinyZnak(this.SelectionStart);

                            if (this.SelectionStart < base.Text.Length && kontrolujZnak(e.KeyChar, false, this.SelectionStart))
                            {
                                kontrolujZnak(e.KeyChar, true, this.SelectionStart);

                                provedFormatMaskou = pom;
                                return;
                            }
                            else
                            {
                                posunovaniPoZnaku(e.KeyChar, myCursor);
                            }
                        }
                        provedFormatMaskou = pom;
                    }
                    else
                    {
                        // Past the end of the mask a typed literal can still move the caret back
                        // to where it occurs.
                        posunovaniPoZnaku(e.KeyChar, 0);
                    }
                }

                e.Handled = true;
            }
        }

        /// <summary>
        /// Puts the caret after the next occurrence of znak in mask from pozice, else after its
        /// first occurrence anywhere, each only if that index lies within the current text;
        /// otherwise the caret stays. Example with mask "###-###" and caret 1: typing '-' puts the
        /// caret at 4.
        /// </summary>
        private void posunovaniPoZnaku(char znak, int pozice)
        {
            if ((mask.IndexOf(znak, pozice) != -1) && (mask.IndexOf(znak, pozice) <= base.Text.Length))
            {
                this.SelectionStart = mask.IndexOf(znak, pozice) + 1;
            }
            else if ((mask.IndexOf(znak) != -1) && (mask.IndexOf(znak) <= base.Text.Length))
            {
                this.SelectionStart = mask.IndexOf(znak) + 1;
            }
        }

        /// <summary>
        /// In numeric mode the clipboard replaces the whole text, which is reformatted afterwards.
        /// In character mode missing literals are inserted into the clipboard text to line it up
        /// with the mask from the caret onward, and the pasted text is then selected.
        /// </summary>
        /// <summary>
        /// Nastaví hodnotu pole; potomci ji mohou před zobrazením upravit (např. doplnit předponu).
        /// </summary>
        protected virtual void nastavSiHodnotu(string hodnota)
        {
            // Goes through Text, so mask literals are inserted and the value is reformatted.
            Text = hodnota;
        }

        private void vkladaniZClipboardu(object sender, EventArgs e)
        {
            textProZpet = base.Text;

            textChanged_PuvSelectionLength = this.SelectionLength;
            textChanged_PuvSelectionStart = this.SelectionStart;

            if (provedOdsazovani > -1)
            {
                base.Text = clipboardGetDataObject();
            }
            else
            {
                // Example with mask "###-###", caret 0 and clipboard "123456": at index 3 the mask
                // has '-' where the clipboard has '4', so "-" is inserted, giving "123-456". A
                // literal already in the clipboard text is left alone.
                string podminka = clipboardGetDataObject();

                for (int i = 0; i < podminka.Length; i++)
                {
                    if (this.SelectionStart + i < mask.Length && 
                        mask[this.SelectionStart + i] != podminka[i] &&
                        mask[this.SelectionStart + i] != '@' &&
                        mask[this.SelectionStart + i] != '#' &&
                        mask[this.SelectionStart + i] != '$' &&
                        mask[this.SelectionStart + i] != '&')
                    {
                        podminka = podminka.Insert(i, mask[this.SelectionStart + i].ToString());
                    }
                }

                // SelectedText inserts without trimming, so the text grows; the formatting that
                // follows rebuilds it to mask length from the front.
                this.SelectedText = podminka;
                // The pasted range is selected, starting where the caret stood before the paste.
                this.SelectionStart = textChanged_PuvSelectionStart;
                this.SelectionLength = podminka.Length;
            }
        }

        ///<summary>
        ///Pokud je vybraný text v textBoxu vrací ho, v opačném případě vrací prázdný string.
        /// Po nastavení téhle proměnné se pokud je to možně doplní text z parametru na vybranou část textu.
        ///</summary>
        public override string SelectedText
        {
            // Start and length are clamped to the text; a start outside the text reads from 0.
            get
            {
                string pom = base.Text.Substring(this.SelectionStart < 0 || this.SelectionStart > base.Text.Length - 1 ? 0 : this.SelectionStart, this.SelectionLength > base.Text.Length ? base.Text.Length : this.SelectionLength);
                
                return pom;
            }
            set
            {
                // Replaces the selection with value without any mask check; the write then goes
                // through TextChanged and its formatting.
                string pom = base.Text;

                if (this.SelectionLength > 0)
                {
                    pom = pom.Remove(this.SelectionStart, this.SelectionLength);
                }
                pom = pom.Insert(this.SelectionStart, value);

                base.Text = pom;
            }
        }

        /// <summary>
        /// Tells whether znak fits the slot type at pozice: '@' anything, '#' only '0' to '9',
        /// '&amp;' a letter per jeToAbeceda, '$' a letter or digit, a literal nothing; pozice must
        /// be below mask length. With uprav it also removes the character at the caret, under lock,
        /// when pozice is inside the text and the template is shown or the text has mask length,
        /// then sets the caret to pozice, so the default key handling inserts the typed character
        /// as an overwrite.
        /// </summary>
        private bool kontrolujZnak(char znak, bool uprav, int pozice)
        {
            if (mask[pozice] == '@')
            {
                if (uprav && pozice < base.Text.Length)
                {
                    if (base.Text.Length >= mask.Length || zobrazitMasku)
                    {
                        locck = true;

                        base.Text = base.Text.Remove(this.SelectionStart, 1);

                        locck = false;
                        this.SelectionStart = pozice;
                    }
                }
                return true;
            }

            if (mask[pozice] == '#')
            {
                if (znak > 47 && znak < 58)
                {
                    if (uprav && pozice < base.Text.Length)
                    {
                        if (base.Text.Length >= mask.Length || zobrazitMasku)
                        {
                            locck = true;
                            base.Text = base.Text.Remove(this.SelectionStart, 1);
                            locck = false;
                            this.SelectionStart = pozice;
                        }
                    }
                    return true;
                }
                return false;
            }

            if (mask[pozice] == '&')
            {
                if (jeToAbeceda(znak))
                {
                    if (uprav && pozice < base.Text.Length)
                    {
                        if (base.Text.Length >= mask.Length || zobrazitMasku)
                        {
                            locck = true;
                            base.Text = base.Text.Remove(this.SelectionStart, 1);
                            locck = false;
                            this.SelectionStart = pozice;
                        }
                    }
                    return true;
                }
                return (false);
            }

            if (mask[pozice] == '$')
            {
                if (jeToAbeceda(znak) || (znak > 47 && znak < 58))
                {
                    if (uprav && pozice < base.Text.Length)
                    {
                        if (base.Text.Length >= mask.Length || zobrazitMasku)
                        {
                            locck = true;
                            base.Text = base.Text.Remove(this.SelectionStart, 1);
                            locck = false;
                            this.SelectionStart = pozice;
                        }
                    }
                    return true;
                }
                return (false);
            }
            return false;
        }

        /// <summary>
        /// Letters are the ASCII ranges a to z and A to Z plus the listed Czech accented letters,
        /// which are compared in lower case so their capitals match too.
        /// </summary>
        private bool jeToAbeceda(char znak)
        {
            if ((znak > '`' && znak < '{') || (znak > '@' && znak < '[') ||
                znak.ToString().ToLower() == "ě" || znak.ToString().ToLower() == "š" || znak.ToString().ToLower() == "č" ||
                znak.ToString().ToLower() == "ř" || znak.ToString().ToLower() == "ž" || znak.ToString().ToLower() == "ý" ||
                znak.ToString().ToLower() == "á" || znak.ToString().ToLower() == "í" || znak.ToString().ToLower() == "ó" ||
                znak.ToString().ToLower() == "ů" || znak.ToString().ToLower() == "ú" || znak.ToString().ToLower() == "é")
            {
                return (true);
            }
            return false;
        }

        /// <summary>
        /// Handles a caret on a literal slot. If the literal is not at the caret yet, or the caret
        /// is at the end, it is written at poc, replacing or appending, and the caret goes after
        /// it; if it is already there, the caret steps past it and any further literals to the next
        /// typed slot. Example with mask "###-###" and text "123": caret 3 appends "-" and moves to
        /// 4.
        /// </summary>
        private void jinyZnak(int poc)
        {
            if ((this.SelectionStart == base.Text.Length) || (this.SelectionStart < base.Text.Length && base.Text[this.SelectionStart] != mask[this.SelectionStart]))
            {
                if (poc < base.Text.Length)
                {
                    base.Text = base.Text.Substring(0, poc) + mask[poc] + base.Text.Substring(poc + 1);
                }
                else
                {
                    base.Text = base.Text.Substring(0, poc) + mask[poc];
                }

                this.SelectionStart = poc + 1;
            }
            else
            {
                this.SelectionStart += 1;
                while (this.SelectionStart < base.Text.Length && (mask[this.SelectionStart] != '@' &&
                                                           mask[this.SelectionStart] != '#' &&
                                                           mask[this.SelectionStart] != '$' &&
                                                           mask[this.SelectionStart] != '&'))
                {
                    this.SelectionStart += 1;
                }
            }
        }

        /// <summary>
        /// Returns the clipboard's text form, or "" when it holds no data or no text.
        /// </summary>
        private string clipboardGetDataObject()
        {
            IDataObject dataObject = Clipboard.GetDataObject();
            object data = dataObject == null ? null : dataObject.GetData(DataFormats.Text);
            return data == null ? "" : data.ToString();
        }

        /// <summary>
        /// Vloží text do schránky bez znaků pro masku.
        /// </summary>
        private void clipboardSetDataObject(string text)
        {
            // Placeholders are removed and the ends trimmed before copying; true keeps the data on
            // the clipboard after the application exits.
            Clipboard.SetDataObject(text.Replace(znakProMasku.ToString(), "").Trim(), true);
        }

        /// <summary>
        /// Copies the selection, or the whole text when nothing is selected.
        /// </summary>
        private void makej(object sender, EventArgs e)
        {
            clipboardSetDataObject
                (base.Text.Substring(this.SelectionStart < 0 || this.SelectionStart > base.Text.Length - 1 || this.SelectionLength <= 0 ? 0 : this.SelectionStart
                              , this.SelectionLength <= 0 || this.SelectionLength > base.Text.Length ? base.Text.Length : this.SelectionLength));
        }

        /// <summary>
        /// Handles Delete and the clipboard shortcuts, which KeyPress does not see. A return lets
        /// the default handling act; reaching the end marks the key handled.
        /// </summary>
        protected virtual void avTextBoxMask_KeyDown(object sender, KeyEventArgs e)
        {
            maFocus = true;
            if (!this.ReadOnly && podleMasky)
            {
                locck = false;

                textChanged_PuvSelectionLength = this.SelectionLength;
                textChanged_PuvSelectionStart = this.SelectionStart;

                if (provedOdsazovani > -1)
                {
                    textChangeProg = false;
                    // In numeric mode only Delete is examined: on a protected separator, or a
                    // minus in a negatives-only box, the caret just steps over it and the key is
                    // swallowed; other deletes and all other keys go to the default handling.
                    if (e.KeyCode == Keys.Delete)
                    {
                        if (this.SelectionStart < base.Text.Length)
                        {
                            if (this.SelectionLength == 0 &&
                                (vzdyZobrazovatDesMista == 2 && base.Text[this.SelectionStart].ToString() == oddelovacDesMist ||
                                 (base.Text[this.SelectionStart].ToString() == oddelovacTisicu) ||
                                 (kladnaZapornaOboji == KladnaZapornaObojiEnum.Zaporna && base.Text[this.SelectionStart] == '-')))
                            {
                                this.SelectionStart += 1;
                            }
                            else
                            {
                                textProZpet = base.Text;
                                return;
                            }
                        }
                    }
                    else
                    {
                        return;
                    }
                }

                if (provedFormatMaskou > -1)
                {
                    if ((e.KeyCode == Keys.Insert && e.Control) || (e.KeyCode == Keys.C && e.Control))
                    {
                        // Queued with BeginInvoke, so the copy runs after the current key message
                        // has been processed.
                        BeginInvoke(new EventHandler(makej));
                    }
                    else if ((e.KeyCode == Keys.Insert && e.Shift) || (e.KeyCode == Keys.V && e.Control))
                    {
                        vkladaniZClipboardu(null, null);
                    }
                    else if (e.KeyCode == Keys.Delete)
                    {
                        // Delete keeps the template: a selection becomes placeholders and a single
                        // character becomes its placeholder or literal, the caret moving one
                        // right; without the template the default handling deletes.
                        textProZpet = base.Text;
                        if (this.SelectionLength > 0)
                        {
                            if (zobrazitMasku)
                            {
                                pomocna.Remove(0, pomocna.Length);
                                for (int i = 0; i < this.SelectionLength; i++)
                                {
                                    pomocna.Append(znakProMasku);
                                }
                                this.SelectedText = pomocna.ToString();
                            }
                            else
                            {
                                return;
                            }
                        }
                        else if (this.SelectionStart < base.Text.Length && zobrazitMasku && this.SelectionStart < mask.Length)
                        {
                            string podminka;
                            if (mask[this.SelectionStart] == '@' || mask[this.SelectionStart] == '#' || mask[this.SelectionStart] == '$' || mask[this.SelectionStart] == '&')
                            {
                                podminka = znakProMasku.ToString();
                            }
                            else
                            {
                                podminka = mask[this.SelectionStart].ToString();
                            }

                            int myCursor = this.SelectionStart;

                            base.Text = base.Text.Substring(0, myCursor) + podminka +
                                   base.Text.Substring(myCursor + 1);

                            this.SelectionStart = myCursor + 1;
                            
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                }

                e.Handled = true;
            }
        }

        #endregion

        /// <summary>
        /// Reshapes the text to the mask: each index keeps the text character if kontrolujZnak
        /// accepts it there, else gets its literal or the placeholder, so the result has exactly
        /// mask length. Example with mask "###-###": "12a-4" becomes "12·-4··". The text is written
        /// only if it changed, under lock, and the caret is restored.
        /// </summary>
        private void formatujPodleMasky()
        {
            // Local copy of provedFormatMaskou; the field is -1 meanwhile so the writes below do
            // not re-enter this method through TextChanged.
            int globePom = provedFormatMaskou;
            provedFormatMaskou = -1;
            string zachranaTextu = base.Text;

            // A caret resting on a literal slot gets that literal written first, unless Backspace
            // just cleared doplnitJinyZnak.
            if (doplnitJinyZnak && this.SelectionStart > -1 && this.SelectionStart < mask.Length &&
                mask[this.SelectionStart] != '@' && mask[this.SelectionStart] != '#' && 
                mask[this.SelectionStart] != '$' && mask[this.SelectionStart] != '&')
            {
                jinyZnak(this.SelectionStart);
            }
            doplnitJinyZnak = true;

            if (zobrazitMasku)
            {
                text.Remove(0, text.Length);
                for (int i = 0; i < mask.Length; i++)
                {
                    if (zachranaTextu.Length > i && kontrolujZnak(zachranaTextu[i], false, i))
                    {
                        text.Append(zachranaTextu[i]);
                    }
                    else if (mask[i] != '@' && mask[i] != '#' && mask[i] != '$' && mask[i] != '&')
                    {
                        text.Append(mask[i]);
                    }
                    else
                    {
                        text.Append(znakProMasku);
                    }
                }

                if (text.Length > mask.Length)
                {
                    text.Capacity = mask.Length;
                }

                if (text.ToString() != "" && zachranaTextu != text.ToString())
                {
                    int start = this.SelectionStart;
                    locck = true;
                    base.Text = text.ToString();
                    locck = false;
                    if (start > -1)
                    {
                        this.SelectionStart = start;
                    }
                }
            }

            provedFormatMaskou = globePom;
        }
        /// <summary>
        /// Formátuje číslo v textboxu podle masky.
        /// </summary>
        private void formatujCislo()
        {
            this.SuspendLayout();

            // First pass: pom collects digits, a minus only as its first character, and the first
            // decimal separator; thousands separators and all other characters are dropped.
            thisText.Remove(0, thisText.Length);
            pom.Remove(0, pom.Length);
            pom2.Remove(0, pom2.Length);

            int pocetDesMist2 = 0;
            int pocitadlo = 0;

            bool uvod = true;

            thisText.Append(base.Text);

            for (int i = 0; i < thisText.Length; i++)
            {
                if (thisText.ToString(i, 1) != oddelovacTisicu)
                {
                    if (pom.ToString() == "")
                    {
                        uvod = true;
                    }
                    else
                    {
                        uvod = false;
                    }
                    if (isNumeric(thisText.ToString(i, 1), uvod) || (thisText.ToString(i, 1) == oddelovacDesMist && pom.ToString().IndexOf(oddelovacDesMist) == -1))
                    {
                        pom.Append(thisText.ToString(i, 1));
                    }
                }
            }

            // An empty number becomes "0" under zero filling, then the sign rule of the mask is
            // forced on it.
            if (pom.Length == 0 && doplnNulu == 1)
            {
                pom.Append('0');
            }

            if (kladnaZapornaOboji == KladnaZapornaObojiEnum.Zaporna && pom.Length > 0 && pom.ToString(0, 1) != "-")
            {
                pom.Insert(0, "-");
            }

            if (kladnaZapornaOboji == KladnaZapornaObojiEnum.Kladna && pom.Length > 0 && pom.ToString(0, 1) == "-")
            {
                pom.Remove(0, 1);
            }

            // With no decimals allowed the separator and everything after it are cut.
            if (pocetDesMist == 0 && pom.ToString().IndexOf(oddelovacDesMist) != -1)
            {
                pom.Remove(pom.ToString().IndexOf(oddelovacDesMist), pom.Length - pom.ToString().IndexOf(oddelovacDesMist));
            }

            // poziceKurzoru counts non-separator characters right of the caret in the old text, a
            // count that regrouping does not change; a caret of -1 is treated as 1.
            poziceKurzoru = 0;

            if (this.SelectionStart == -1)
            {
                this.SelectionStart = 1;
            }

            for (int i = thisText.Length - 1; i >= this.SelectionStart; i--)
            {
                if (thisText.ToString(i, 1) != oddelovacTisicu)
                {
                    poziceKurzoru += 1;
                }
            }

            // Decimals are padded for programmatic changes or when vzdyZobrazovatDesMista is 2,
            // and only while the caret is not right of the separator, so digits typed into the
            // decimals are not followed by zeros. poziceKurzoru grows with each added character to
            // keep the caret in place.
            if (vzdyZobrazovatDesMista == 2 || textChangeProg)
            {
                if (pocetDesMist > 0)
                {
                    if (pom.ToString().IndexOf(oddelovacDesMist) == -1)
                    {
                        pom.Append(oddelovacDesMist);
                        poziceKurzoru += 1;
                    }

                    if (((pom.Length - poziceKurzoru) <= pom.ToString().IndexOf(oddelovacDesMist)) &&
                        zjistiPocetDesetinnychMist(thisText.ToString()) < pocetDesMist)
                        
                    {
                        for (int i = 0; i < (pocetDesMist - zjistiPocetDesetinnychMist(thisText.ToString())); i++)
                        {
                            if (zjistiPocetDesetinnychMist(pom.ToString()) >= maxPocetZobrazDesMist)
                            {
                                break;
                            }
                            poziceKurzoru += 1;
                            pom.Append('0');
                        }
                    }
                }
            }

            // Too many integer digits: the integer part is cut to pocetPevnychMist after any
            // minus, and the decimals are kept. Example with a limit of 3: "12345,6" becomes
            // "123,6".
            if (zjistiPocetPevnychMist(pom.ToString()) > pocetPevnychMist)
            {
                if (pom.ToString().IndexOf(oddelovacDesMist) != -1)
                {
                    pom2.Append(pom.ToString(pom.ToString().IndexOf(oddelovacDesMist), zjistiPocetDesetinnychMist(pom.ToString()) + 1));
                }

                int j = 0;
                if (pom.ToString(0, 1) == "-")
                {
                    j = 1;
                }

                pom.Remove(pocetPevnychMist + j, pom.Length - (pocetPevnychMist + j));
                pom.Append(pom2.ToString());
            }

            pom2.Remove(0, pom2.Length);

            // Excess decimals are cut from the end; pom2 then starts with the decimal part, and
            // pocetDesMist2 marks the last integer index.
            if (pom.ToString().IndexOf(oddelovacDesMist) != -1)
            {
                pocitadlo = zjistiPocetDesetinnychMist(pom.ToString());

                if (pocitadlo > pocetDesMist)
                {
                    pom.Remove(pom.Length - (pocitadlo - pocetDesMist), pocitadlo - pocetDesMist);
                }

                pocetDesMist2 = pom.ToString().IndexOf(oddelovacDesMist) - 1;
                pom2.Append(pom.ToString(pocetDesMist2 + 1, pom.Length - (pocetDesMist2 + 1)));
            }
            else
            {
                pocetDesMist2 = pom.Length - 1;
            }
            pocitadlo = 0;

            // Grouping walks the integer part right to left and puts a separator before every
            // third character, the minus counting as one. Example with a space separator:
            // "1234567,5" gives "1 234 567,5"; "-123456" gives "- 123 456", fixed below to "-123
            // 456".
            if (provedOdsazovani > 0)
            {
                for (int i = pocetDesMist2; i >= 0; i--)
                {
                    pom2.Insert(0, pom.ToString(i, 1));
                    pocitadlo += 1;

                    if (pocitadlo == 3)
                    {
                        pom2.Insert(0, oddelovacTisicu);
                        pocitadlo = 0;
                    }
                }
            }
            else
            {
                pom2.Remove(0, pom2.Length);
                pom2.Append(pom.ToString());
            }

            if (pom2.Length > 0 && pom2.ToString(0, 1) == oddelovacTisicu)
            {
                pom2.Remove(0, 1);
            }

            if (pom2.Length > 1 && pom2.ToString(0, 2) == ("-" + oddelovacTisicu))
            {
                pom2.Remove(1, 1);
            }

            // Numeric formatting is off during the write, so the TextChanged it raises does not
            // call this method again.
            globePom = provedOdsazovani;
            provedOdsazovani = -1;
            if (!(base.Text == pom2.ToString()))
            {
                base.Text = pom2.ToString();
            }

            pocitadlo = 0;

            // The caret goes before the poziceKurzoru-th non-separator character from the right,
            // or to the end when it was at the end. Example: a caret before "5" in "12345"
            // (poziceKurzoru 1) stays before "5" in "12 345".
            if (poziceKurzoru == 0)
            {
                this.SelectionStart = base.Text.Length;
            }
            else
            {
                for (int i = base.Text.Length - 1; i >= 0; i--)
                {
                    if (base.Text[i].ToString() != oddelovacTisicu)
                    {
                        pocitadlo += 1;
                        
                        if (pocitadlo == poziceKurzoru)
                        {
                            this.SelectionStart = i;
                        }
                    }
                }
            }
            provedOdsazovani = globePom;
            if (zobrazitMasku)
            {
                if (base.Text == "")
                {
                    ZobrazMasku();
                }
            }
        }

        /// <summary>
        /// Nastaví parametry číselné masky.
        /// </summary>
        private void nastavMaskuProCislo(string mask)
        {
            // Reads "%#" followed by a digit run for all digits, a closing character, a digit run
            // for decimals, then single characters for the sign rule, the padding letter and the
            // thousands separator. Defaults set first are no grouping, positives only and no
            // padding; a part the string never reaches leaves its field as it was.
            string pom = "";
            int temp = 1;

            provedOdsazovani = 0;
            kladnaZapornaOboji = KladnaZapornaObojiEnum.Kladna;
            vzdyZobrazovatDesMista = 0;

            for (int i = 2; i < mask.Length; i++)
            {
                if (temp > 4)
                {
                    break;
                }

                // Digits collect in pom; a mask ending in digits stores them directly for the part
                // being read.
                if (isNumeric(mask[i].ToString(), false))
                {
                    pom += mask[i];

                    if (i == mask.Length - 1)
                    {
                        if (temp == 1 && Convert.ToInt32(pom) > -1)
                        {
                            pocetPevnychMist = Convert.ToInt32(pom);
                        }
                        if (temp == 2 && Convert.ToInt32(pom) > -1)
                        {
                            pocetDesMist = Convert.ToInt32(pom);
                        }
                    }
                }
                else
                {
                    // Each non-digit closes the current part. Example "%#7-2Z": '-' closes 7 as
                    // the digit count, 'Z' closes 2 decimals and makes the box negatives-only; 7
                    // minus 2 then leaves 5 integer digits. An empty digit run means unlimited
                    // (int.MaxValue).
                    switch (temp)
                    {
                        case 1:
                            if (pom == "")
                            {
                                pom = "-1";
                            }
                            pocetPevnychMist = Convert.ToInt32(pom);
                            if (pocetPevnychMist < -1)
                            {
                                pocetPevnychMist = -1;
                            }
                            if (pocetPevnychMist == -1)
                            {
                                pocetPevnychMist = int.MaxValue;
                            }
                            pom = "";
                            temp = 2;
                            break;
                        case 2:
                            // The character closing the decimal count is read as the sign rule: Z
                            // negatives only, K positives only, any other character both.
                            switch (mask[i].ToString().ToUpper())
                            {
                                case "Z":
                                    kladnaZapornaOboji = KladnaZapornaObojiEnum.Zaporna;
                                    break;
                                case "K":
                                    kladnaZapornaOboji = KladnaZapornaObojiEnum.Kladna;
                                    break;
                                default:
                                    kladnaZapornaOboji = KladnaZapornaObojiEnum.Oboji;
                                    break;
                            }

                            if (pom == "")
                            {
                                pom = "-1";
                            }
                            pocetDesMist = Convert.ToInt32(pom);
                            if (pocetDesMist < -1)
                            {
                                pocetDesMist = -1;
                            }
                            if (pocetDesMist == -1)
                            {
                                pocetDesMist = int.MaxValue;
                            }
                            temp = 3;
                            break;
                        case 3:
                            // Padding letter: C and D always show decimals (2), L, N and F pad on
                            // focus loss (1), each only when decimals are allowed; C and L also
                            // fill an empty value with "0", and N keeps a lone "0".
                            doplnNulu = 0;
                            switch (mask[i].ToString().ToUpper())
                            {
                                case "C":
                                    if (pocetDesMist > 0)
                                    {
                                        vzdyZobrazovatDesMista = 2;
                                    }
                                    doplnNulu = 1;
                                    break;
                                case "D":
                                    if (pocetDesMist > 0)
                                    {
                                        vzdyZobrazovatDesMista = 2;
                                    }
                                    break;
                                case "L":
                                    if (pocetDesMist > 0)
                                    {
                                        vzdyZobrazovatDesMista = 1;
                                    }
                                    doplnNulu = 1;
                                    break;
                                case "N":
                                    if (pocetDesMist > 0)
                                    {
                                        vzdyZobrazovatDesMista = 1;
                                    }
                                    doplnNulu = 2;
                                    break;
                                case "F":
                                    if (pocetDesMist > 0)
                                    {
                                        vzdyZobrazovatDesMista = 1;
                                    }
                                    break;
                            }
                            temp = 4;
                            break;
                        case 4:
                            // The next character turns on grouping and becomes the thousands
                            // separator, unless it is the decimal separator or "-", which give a
                            // space.
                            if (mask[i].ToString() != oddelovacDesMist && mask[i] != '-')
                            {
                                oddelovacTisicu = mask[i].ToString();
                            }
                            else
                            {
                                oddelovacTisicu = " ";
                            }
                            provedOdsazovani = 1;
                            temp = 5;
                            break;
                    }
                }
            }

            // The first number counts all digits, so the decimals are subtracted to get the
            // integer limit; with unlimited decimals nothing is subtracted.
            if (pocetPevnychMist > pocetDesMist)
            {
                pocetPevnychMist -= pocetDesMist;
            }

            // Fewer than four integer digits never need grouping, so it is turned off.
            if (pocetPevnychMist < 4)
            {
                provedOdsazovani = 0;
            }
        }
        /// <summary>
        /// Zjistí počet pevných míst.
        /// </summary>
        private int zjistiPocetPevnychMist(string text)
        {
            // Counts characters before the decimal separator, or the whole length without one, not
            // counting a leading minus. Example: "-123,45" gives 3.
            int j = text.IndexOf(oddelovacDesMist);
            if (j == -1)
            {
                j = text.Length;
            }

            if (text.Length > 0 && text[0] == '-')
            {
                j -= 1;
            }

            return j;
        }
        /// <summary>
        /// Zjistí kolik je desetinných míst.
        /// </summary>
        private int zjistiPocetDesetinnychMist(string text)
        {
            // Counts characters after the first decimal separator, 0 without one; "12,345" gives
            // 3.
            if (text.IndexOf(oddelovacDesMist) != -1)
            {
                return (text.Length - (text.IndexOf(oddelovacDesMist) + 1));
            }

            return 0;
        }

        /// <summary>
        /// Zjiišťuje zda text je číslo nebo ne.
        /// </summary>
        private bool isNumeric(string text, bool akceptovatMinus)
        {
            try
            {
                if (text == null || text == "" || text == "." || text == ",")
                {
                    return false;
                }
                if (akceptovatMinus && text == "-")
                {
                    return true;
                }

                char[] pom = text.ToCharArray();

                foreach (char znak in pom)
                {
                    if (!(znak >= '0' && znak <= '9'))
                    {
                        if (!(znak.ToString() == "-" || znak.ToString() == "." || znak.ToString() == ","))
                        {
                            return false;
                        }
                    }
                }

                Convert.ToDouble(text);

                return true;
            }
            catch
            {
                if (akceptovatMinus && text == "-")
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Zobrazuje na textboxu masku, jestliže je to povoleno.
        /// </summary>
        public void ZobrazMasku()
        {
            // The numeric template is "0" plus the decimal separator and one zero per decimal
            // place when that count is 1 to 19, so an unlimited count shows only "0"; a character
            // template shows literals and placeholders. Examples: two decimals with ',' give
            // "0,00", mask "###-###" gives "···-···". Written under lock, so subscribers are not
            // told.
            if (podleMasky)
            {
                string pom = "";
                if (mask.Length > 1 && mask.Substring(0, 2) == "%#")
                {
                    pom = "0";

                    if (pocetDesMist > 0 && pocetDesMist < 20)
                    {
                        pom += oddelovacDesMist;
                        for (int i = 0; i < pocetDesMist; i++)
                        {
                            pom += "0";
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < mask.Length; i++)
                    {
                        if (mask[i] == '#' || mask[i] == '@' || mask[i] == '$' || mask[i] == '&')
                        {
                            pom += znakProMasku;
                        }
                        else
                        {
                            pom += mask[i];
                        }
                    }
                }

                locck = true;
                base.Text = pom;
                locck = false;
            }
        }

        /// <summary>
        /// Zda se na textboxu zobrazuje maska.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ZobrazitMasku
        {
            get { return zobrazitMasku; }
            set
            {
                //Pro znakovou masku se maska zobrazuje vždy.
                if (provedFormatMaskou == -1)
                {
                    // Outside character mode the flag is stored, and when set the template appears
                    // at once.
                    zobrazitMasku = value;
                    if (podleMasky && zobrazitMasku)
                    {
                        ZobrazMasku();
                    }
                }
                else
                {
                    zobrazitMasku = true;
                }
            }
        }

        /// <summary>
        /// Vrátí z textu pouze číslice, úvodní mínus a oddělovač desetinných míst.
        /// </summary>
        private string cisteCisloString(string text)
        {
            // Keeps digits, a minus only as the first kept character, and every decimal separator,
            // dropping thousands separators. Example with ',' and a space separator: "-1 234,50"
            // gives "-1234,50".
            pomocna.Remove(0, pomocna.Length);

            bool pom = true;

            foreach (char znak in text.ToCharArray())
            {
                if (pomocna.Length > 0)
                {
                    pom = false;
                }

                if (isNumeric(znak.ToString(), pom) || znak.ToString() == oddelovacDesMist)
                {
                    pomocna.Append(znak);
                }
            }

            return pomocna.ToString();
        }

        ///<summary>
        ///Číselné vyjádření textu v textboxu, když je v mask '%#5-4-Z'.
        ///</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public double CiselnaHodnota
        {
            get
            {
                // A lone minus counts as 0, and a missing leading zero is added (",5" becomes
                // "0,5", "-,5" becomes "-0,5") before converting; text that does not parse gives
                // 0.
                string text = cisteCisloString(base.Text);
                if (text == "-")
                {
                    text = "0";
                }

                if (text.Length > 0)
                {
                    if (text[0].ToString() == oddelovacDesMist)
                    {
                        text = "0" + text;
                    }
                }

                if (text.Length > 1 && text.Substring(0, 2) == "-" + oddelovacDesMist)
                {
                    text = "-0" + text.Substring(1);
                }

                if (isNumeric(text, false))
                {
                    return Convert.ToDouble(text);
                }
                return 0;
            }

            set
            {
                // The number is written with the default ToString, and the change handler then
                // formats it for the mask.
                base.Text = value.ToString();
            }
        }

        public enum KladnaZapornaObojiEnum
        {
            Kladna = 0,
            Zaporna = 1,
            Oboji = 2,
            /// <summary>
            /// Obe is another name for Oboji with the same value.
            /// </summary>
            Obe = Oboji,
        }

        public enum PismenaVelkaMala
        {
            Oboji = 0,
            PouzeVelka = 1,
            PouzeMala = 2,
        }
    }
}
