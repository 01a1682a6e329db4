/*
 * Edits twelve text values that are stored together as one user configuration entry under
 * AvCustomClipboard\Body, one value per Ctrl shortcut row in the dialog. The constructor builds
 * the controls and then calls Nacti, which reads the entry, splits it on the ~|~ delimiter and
 * fills the text boxes in order. On OK, btnOK_Click joins the twelve box texts with the same
 * delimiter and writes the entry back. It then flushes usrClipBoard's cache and makes the form
 * held as Agenda.Seznam reload itself through Nacti. The read and write sides must keep the same
 * section, key, delimiter and box order.
 */
using System.Windows;
using CYVETO.WinControls.BasicForms;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Document;
using CYVETO.WinControls.Custom;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CYVETO.Servis
{
    public class frmUzivatelskeSchranky : CYVETO.WinControls.BasicForms.frmOkZrus
    {
        private AvLabel avLabel1;
        private AvLabel avLabel2;
        private AvLabel avLabel3;
        private AvLabel avLabel4;
        private AvLabel avLabel5;
        private AvLabel avLabel6;
        private AvLabel avLabel7;
        private AvLabel avLabel8;
        private AvLabel avLabel9;
        private AvLabel avLabel10;
        private AvLabel avLabel11;
        private AvLabel avLabel12;
        /// <summary>
        /// Each box is paired by row position with a shortcut label, in the order Ctrl+1 to Ctrl+9,
        /// then Ctrl+0, Ctrl+F11 and Ctrl+F12. That order is also the order of the values in the
        /// stored entry. avLabel3/avLabel4 and avLabel11/avLabel12 sit in swapped rows, so go by
        /// position, not by label number.
        /// </summary>
        private AvTextBox avTextBox1;
        private AvTextBox avTextBox2;
        private AvTextBox avTextBox3;
        private AvTextBox avTextBox4;
        private AvTextBox avTextBox5;
        private AvTextBox avTextBox6;
        private AvTextBox avTextBox7;
        private AvTextBox avTextBox8;
        private AvTextBox avTextBox9;
        private AvTextBox avTextBox10;
        private AvTextBox avTextBox11;
        private AvTextBox avTextBox12;
        public AvGroupBox avgbMain;
        private System.ComponentModel.Container components = null;

        public frmUzivatelskeSchranky(PraAgenda ag) : base(ag)
        {
            // InitializeComponent must run first, because Nacti writes into text boxes that exist
            // only after it.
            InitializeComponent();
            Nacti();
        } // konec konstruktoru

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        } // konec metody Dispose

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.avgbMain = new CYVETO.WinControls.Basic.AvGroupBox();
            this.avTextBox12 = new CYVETO.WinControls.Basic.AvTextBox();
            this.avTextBox11 = new CYVETO.WinControls.Basic.AvTextBox();
            this.avTextBox10 = new CYVETO.WinControls.Basic.AvTextBox();
            this.avTextBox9 = new CYVETO.WinControls.Basic.AvTextBox();
            this.avTextBox8 = new CYVETO.WinControls.Basic.AvTextBox();
            this.avTextBox7 = new CYVETO.WinControls.Basic.AvTextBox();
            this.avTextBox6 = new CYVETO.WinControls.Basic.AvTextBox();
            this.avTextBox5 = new CYVETO.WinControls.Basic.AvTextBox();
            this.avTextBox4 = new CYVETO.WinControls.Basic.AvTextBox();
            this.avTextBox3 = new CYVETO.WinControls.Basic.AvTextBox();
            this.avTextBox2 = new CYVETO.WinControls.Basic.AvTextBox();
            this.avTextBox1 = new CYVETO.WinControls.Basic.AvTextBox();
            this.avLabel12 = new CYVETO.WinControls.Basic.AvLabel();
            this.avLabel11 = new CYVETO.WinControls.Basic.AvLabel();
            this.avLabel10 = new CYVETO.WinControls.Basic.AvLabel();
            this.avLabel9 = new CYVETO.WinControls.Basic.AvLabel();
            this.avLabel8 = new CYVETO.WinControls.Basic.AvLabel();
            this.avLabel7 = new CYVETO.WinControls.Basic.AvLabel();
            this.avLabel6 = new CYVETO.WinControls.Basic.AvLabel();
            this.avLabel5 = new CYVETO.WinControls.Basic.AvLabel();
            this.avLabel4 = new CYVETO.WinControls.Basic.AvLabel();
            this.avLabel3 = new CYVETO.WinControls.Basic.AvLabel();
            this.avLabel2 = new CYVETO.WinControls.Basic.AvLabel();
            this.avLabel1 = new CYVETO.WinControls.Basic.AvLabel();
            this.DolniPanel.SuspendLayout();
            this.HorniPanel.SuspendLayout();
            this.avgbMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(78, 9);
            this.btnOK.Name = "btnOK";
            // 
            // btnZrus
            // 
            this.btnZrus.Location = new System.Drawing.Point(158, 9);
            this.btnZrus.Name = "btnZrus";
            // 
            // DolniPanel
            // 
            this.DolniPanel.Location = new System.Drawing.Point(0, 368);
            this.DolniPanel.Name = "DolniPanel";
            this.DolniPanel.Size = new System.Drawing.Size(312, 40);
            // 
            // HorniPanel
            // 
            this.HorniPanel.Controls.Add(this.avgbMain);
            this.HorniPanel.Name = "HorniPanel";
            this.HorniPanel.Size = new System.Drawing.Size(312, 368);
            // 
            // avgbMain
            // 
            this.avgbMain.Controls.Add(this.avTextBox12);
            this.avgbMain.Controls.Add(this.avTextBox11);
            this.avgbMain.Controls.Add(this.avTextBox10);
            this.avgbMain.Controls.Add(this.avTextBox9);
            this.avgbMain.Controls.Add(this.avTextBox8);
            this.avgbMain.Controls.Add(this.avTextBox7);
            this.avgbMain.Controls.Add(this.avTextBox6);
            this.avgbMain.Controls.Add(this.avTextBox5);
            this.avgbMain.Controls.Add(this.avTextBox4);
            this.avgbMain.Controls.Add(this.avTextBox3);
            this.avgbMain.Controls.Add(this.avTextBox2);
            this.avgbMain.Controls.Add(this.avTextBox1);
            this.avgbMain.Controls.Add(this.avLabel12);
            this.avgbMain.Controls.Add(this.avLabel11);
            this.avgbMain.Controls.Add(this.avLabel10);
            this.avgbMain.Controls.Add(this.avLabel9);
            this.avgbMain.Controls.Add(this.avLabel8);
            this.avgbMain.Controls.Add(this.avLabel7);
            this.avgbMain.Controls.Add(this.avLabel6);
            this.avgbMain.Controls.Add(this.avLabel5);
            this.avgbMain.Controls.Add(this.avLabel4);
            this.avgbMain.Controls.Add(this.avLabel3);
            this.avgbMain.Controls.Add(this.avLabel2);
            this.avgbMain.Controls.Add(this.avLabel1);
            this.avgbMain.Location = new System.Drawing.Point(16, 16);
            this.avgbMain.Name = "avgbMain";
            this.avgbMain.Size = new System.Drawing.Size(280, 336);
            this.avgbMain.TabIndex = 0;
            this.avgbMain.TabStop = false;
            this.avgbMain.Text = "Uživatelská schránka";
            // 
            // avTextBox12
            // 
            this.avTextBox12.Location = new System.Drawing.Point(72, 296);
            this.avTextBox12.MaxLength = 512;
            this.avTextBox12.Name = "avTextBox12";
            this.avTextBox12.NenastavovatNahodnouHodnotu = false;
            this.avTextBox12.ObjektVyplneneHodnoty = null;
            this.avTextBox12.Size = new System.Drawing.Size(192, 20);
            this.avTextBox12.TabIndex = 23;
            // 
            // avTextBox11
            // 
            this.avTextBox11.Location = new System.Drawing.Point(72, 272);
            this.avTextBox11.MaxLength = 512;
            this.avTextBox11.Name = "avTextBox11";
            this.avTextBox11.NenastavovatNahodnouHodnotu = false;
            this.avTextBox11.ObjektVyplneneHodnoty = null;
            this.avTextBox11.Size = new System.Drawing.Size(192, 20);
            this.avTextBox11.TabIndex = 22;
            // 
            // avTextBox10
            // 
            this.avTextBox10.Location = new System.Drawing.Point(72, 248);
            this.avTextBox10.MaxLength = 512;
            this.avTextBox10.Name = "avTextBox10";
            this.avTextBox10.NenastavovatNahodnouHodnotu = false;
            this.avTextBox10.ObjektVyplneneHodnoty = null;
            this.avTextBox10.Size = new System.Drawing.Size(192, 20);
            this.avTextBox10.TabIndex = 21;
            // 
            // avTextBox9
            // 
            this.avTextBox9.Location = new System.Drawing.Point(72, 224);
            this.avTextBox9.MaxLength = 512;
            this.avTextBox9.Name = "avTextBox9";
            this.avTextBox9.NenastavovatNahodnouHodnotu = false;
            this.avTextBox9.ObjektVyplneneHodnoty = null;
            this.avTextBox9.Size = new System.Drawing.Size(192, 20);
            this.avTextBox9.TabIndex = 20;
            // 
            // avTextBox8
            // 
            this.avTextBox8.Location = new System.Drawing.Point(72, 200);
            this.avTextBox8.MaxLength = 512;
            this.avTextBox8.Name = "avTextBox8";
            this.avTextBox8.NenastavovatNahodnouHodnotu = false;
            this.avTextBox8.ObjektVyplneneHodnoty = null;
            this.avTextBox8.Size = new System.Drawing.Size(192, 20);
            this.avTextBox8.TabIndex = 19;
            // 
            // avTextBox7
            // 
            this.avTextBox7.Location = new System.Drawing.Point(72, 176);
            this.avTextBox7.MaxLength = 512;
            this.avTextBox7.Name = "avTextBox7";
            this.avTextBox7.NenastavovatNahodnouHodnotu = false;
            this.avTextBox7.ObjektVyplneneHodnoty = null;
            this.avTextBox7.Size = new System.Drawing.Size(192, 20);
            this.avTextBox7.TabIndex = 18;
            // 
            // avTextBox6
            // 
            this.avTextBox6.Location = new System.Drawing.Point(72, 152);
            this.avTextBox6.MaxLength = 512;
            this.avTextBox6.Name = "avTextBox6";
            this.avTextBox6.NenastavovatNahodnouHodnotu = false;
            this.avTextBox6.ObjektVyplneneHodnoty = null;
            this.avTextBox6.Size = new System.Drawing.Size(192, 20);
            this.avTextBox6.TabIndex = 17;
            // 
            // avTextBox5
            // 
            this.avTextBox5.Location = new System.Drawing.Point(72, 128);
            this.avTextBox5.MaxLength = 512;
            this.avTextBox5.Name = "avTextBox5";
            this.avTextBox5.NenastavovatNahodnouHodnotu = false;
            this.avTextBox5.ObjektVyplneneHodnoty = null;
            this.avTextBox5.Size = new System.Drawing.Size(192, 20);
            this.avTextBox5.TabIndex = 16;
            // 
            // avTextBox4
            // 
            this.avTextBox4.Location = new System.Drawing.Point(72, 104);
            this.avTextBox4.MaxLength = 512;
            this.avTextBox4.Name = "avTextBox4";
            this.avTextBox4.NenastavovatNahodnouHodnotu = false;
            this.avTextBox4.ObjektVyplneneHodnoty = null;
            this.avTextBox4.Size = new System.Drawing.Size(192, 20);
            this.avTextBox4.TabIndex = 15;
            // 
            // avTextBox3
            // 
            this.avTextBox3.Location = new System.Drawing.Point(72, 80);
            this.avTextBox3.MaxLength = 512;
            this.avTextBox3.Name = "avTextBox3";
            this.avTextBox3.NenastavovatNahodnouHodnotu = false;
            this.avTextBox3.ObjektVyplneneHodnoty = null;
            this.avTextBox3.Size = new System.Drawing.Size(192, 20);
            this.avTextBox3.TabIndex = 14;
            // 
            // avTextBox2
            // 
            this.avTextBox2.Location = new System.Drawing.Point(72, 56);
            this.avTextBox2.MaxLength = 512;
            this.avTextBox2.Name = "avTextBox2";
            this.avTextBox2.NenastavovatNahodnouHodnotu = false;
            this.avTextBox2.ObjektVyplneneHodnoty = null;
            this.avTextBox2.Size = new System.Drawing.Size(192, 20);
            this.avTextBox2.TabIndex = 13;
            // 
            // avTextBox1
            // 
            this.avTextBox1.Location = new System.Drawing.Point(72, 32);
            this.avTextBox1.MaxLength = 512;
            this.avTextBox1.Name = "avTextBox1";
            this.avTextBox1.NenastavovatNahodnouHodnotu = false;
            this.avTextBox1.ObjektVyplneneHodnoty = null;
            this.avTextBox1.Size = new System.Drawing.Size(192, 20);
            this.avTextBox1.TabIndex = 12;
            // 
            // avLabel12
            // 
            this.avLabel12.Location = new System.Drawing.Point(16, 272);
            this.avLabel12.Name = "avLabel12";
            this.avLabel12.Size = new System.Drawing.Size(54, 16);
            this.avLabel12.TabIndex = 11;
            this.avLabel12.Text = "Ctrl + F11";
            // 
            // avLabel11
            // 
            this.avLabel11.Location = new System.Drawing.Point(16, 296);
            this.avLabel11.Name = "avLabel11";
            this.avLabel11.Size = new System.Drawing.Size(54, 16);
            this.avLabel11.TabIndex = 10;
            this.avLabel11.Text = "Ctrl + F12";
            // 
            // avLabel10
            // 
            this.avLabel10.Location = new System.Drawing.Point(16, 224);
            this.avLabel10.Name = "avLabel10";
            this.avLabel10.Size = new System.Drawing.Size(41, 16);
            this.avLabel10.TabIndex = 9;
            this.avLabel10.Text = "Ctrl + 9";
            // 
            // avLabel9
            // 
            this.avLabel9.Location = new System.Drawing.Point(16, 248);
            this.avLabel9.Name = "avLabel9";
            this.avLabel9.Size = new System.Drawing.Size(41, 16);
            this.avLabel9.TabIndex = 8;
            this.avLabel9.Text = "Ctrl + 0";
            // 
            // avLabel8
            // 
            this.avLabel8.Location = new System.Drawing.Point(16, 200);
            this.avLabel8.Name = "avLabel8";
            this.avLabel8.Size = new System.Drawing.Size(41, 16);
            this.avLabel8.TabIndex = 7;
            this.avLabel8.Text = "Ctrl + 8";
            // 
            // avLabel7
            // 
            this.avLabel7.Location = new System.Drawing.Point(16, 176);
            this.avLabel7.Name = "avLabel7";
            this.avLabel7.Size = new System.Drawing.Size(41, 16);
            this.avLabel7.TabIndex = 6;
            this.avLabel7.Text = "Ctrl + 7";
            // 
            // avLabel6
            // 
            this.avLabel6.Location = new System.Drawing.Point(16, 152);
            this.avLabel6.Name = "avLabel6";
            this.avLabel6.Size = new System.Drawing.Size(41, 16);
            this.avLabel6.TabIndex = 5;
            this.avLabel6.Text = "Ctrl + 6";
            // 
            // avLabel5
            // 
            this.avLabel5.Location = new System.Drawing.Point(16, 128);
            this.avLabel5.Name = "avLabel5";
            this.avLabel5.Size = new System.Drawing.Size(41, 16);
            this.avLabel5.TabIndex = 4;
            this.avLabel5.Text = "Ctrl + 5";
            // 
            // avLabel4
            // 
            this.avLabel4.Location = new System.Drawing.Point(16, 80);
            this.avLabel4.Name = "avLabel4";
            this.avLabel4.Size = new System.Drawing.Size(41, 16);
            this.avLabel4.TabIndex = 3;
            this.avLabel4.Text = "Ctrl + 3";
            // 
            // avLabel3
            // 
            this.avLabel3.Location = new System.Drawing.Point(16, 104);
            this.avLabel3.Name = "avLabel3";
            this.avLabel3.Size = new System.Drawing.Size(41, 16);
            this.avLabel3.TabIndex = 2;
            this.avLabel3.Text = "Ctrl + 4";
            // 
            // avLabel2
            // 
            this.avLabel2.Location = new System.Drawing.Point(16, 56);
            this.avLabel2.Name = "avLabel2";
            this.avLabel2.Size = new System.Drawing.Size(41, 16);
            this.avLabel2.TabIndex = 1;
            this.avLabel2.Text = "Ctrl + 2";
            // 
            // avLabel1
            // 
            this.avLabel1.Location = new System.Drawing.Point(16, 32);
            this.avLabel1.Name = "avLabel1";
            this.avLabel1.Size = new System.Drawing.Size(41, 16);
            this.avLabel1.TabIndex = 0;
            this.avLabel1.Text = "Ctrl + 1";
            // 
            // NadpisNadForm
            // 
            this.NadpisNadForm = "Nastavení uživatelské schránky";
            // 
            // frmUzivatelskeSchranky
            // 
            this.Name = "frmUzivatelskeSchranky";
            this.Size = new System.Drawing.Size(312, 408);
            this.DolniPanel.ResumeLayout(false);
            this.HorniPanel.ResumeLayout(false);
            this.avgbMain.ResumeLayout(false);
            this.ResumeLayout(false);

        } // konec metody InitializeComponent
        #endregion

        public void Nacti()
        {
            string sekce = "AvCustomClipboard";

            string tt = AvClientUserConfigSingl.GetProperty(sekce + @"\Body", (string)null);

            if (tt != null)
            {
                // String.Split(char) cannot split on the three-character delimiter, so each ~|~ is
                // first turned into the single control character with code 17. Example: "a~|~b~|~"
                // becomes the three pieces "a", "b" and "".
                tt = tt.Replace("~|~", System.Convert.ToChar(17).ToString());
                string[] templa = tt.Split(System.Convert.ToChar(17));
                // A saved entry ends with a delimiter, so twelve values give thirteen pieces. An
                // entry with fewer than twelve pieces leaves every box unchanged, and so does a
                // missing entry.
                if (templa.Length >= 12)
                {

                    avTextBox1.Text = templa[0];
                    avTextBox2.Text = templa[1];
                    avTextBox3.Text = templa[2];
                    avTextBox4.Text = templa[3];
                    avTextBox5.Text = templa[4];
                    avTextBox6.Text = templa[5];
                    avTextBox7.Text = templa[6];
                    avTextBox8.Text = templa[7];
                    avTextBox9.Text = templa[8];
                    avTextBox10.Text = templa[9];
                    avTextBox11.Text = templa[10];
                    avTextBox12.Text = templa[11];
                }
            }

        }// konec metody Nacti

        protected override void btnOK_Click(object sender, System.EventArgs e)
        {
            base.btnOK_Click(sender, e);

            PoleProSetProperty pole = new PoleProSetProperty();

            string sekce = "AvCustomClipboard";

            string t = "";

            string del = "~|~";

            t += avTextBox1.Text + del;
            t += avTextBox2.Text + del;
            t += avTextBox3.Text + del;
            t += avTextBox4.Text + del;
            t += avTextBox5.Text + del;
            t += avTextBox6.Text + del;
            t += avTextBox7.Text + del;
            t += avTextBox8.Text + del;
            t += avTextBox9.Text + del;
            t += avTextBox10.Text + del;
            t += avTextBox11.Text + del;
            // The delimiter follows every value, the last one too, which is what produces the
            // trailing empty piece seen by Nacti.
            t += avTextBox12.Text + del;

            AvClientUserConfigSingl.SetProperty(sekce + @"\Body", t, true, false);

            usrClipBoard.FlushCache();

            // Reloads the form kept as Agenda.Seznam from the entry just written; the cast
            // requires that form to be a frmUzivatelskeSchranky.
            if (Agenda != null)
            {
                frmUzivatelskeSchranky sez = (frmUzivatelskeSchranky)Agenda.Seznam;
                sez.Nacti();
            }

        } //konec metody btnOk_Click

    } // konec tridy frmUzivatelskeSchranky
} // konec namespace
