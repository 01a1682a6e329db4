/*
 * Shows an about dialog with the application version and, when a module name is given, that
 * module's name and version, both read from VersionInfo. The module-name constructor strips a
 * leading "ca", builds the controls, fills the labels through RefreshValues and shows the Detail
 * button. Detail closes this dialog and opens frmAbout modally with an empty module name.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls;
using CYVETO.WinControls.ReportTemp;
using CYVETO.CYVETOFramework;

namespace CYVETO.Client
{
    public class frmAboutBejvalej : AvForm
    {
        private System.ComponentModel.Container components = null;
        private AvPictureBox avPictureBox1;
        private AvPanel avPanel1;
        private CYVETO.WinControls.Basic.AvLabel avLabel2;
        private CYVETO.WinControls.Basic.AvLabel lbVerzeAplikace;
        private CYVETO.WinControls.Basic.AvLabel lbLbNazevModulu;
        private CYVETO.WinControls.Basic.AvLabel lbLbVerzeModulu;
        private CYVETO.WinControls.Basic.AvLabel lbNazevModulu;
        private CYVETO.WinControls.Basic.AvLabel lbVerzeModulu;
        private AvPanel avPanel2;
        private AvPictureBox avPictureBox2;
        private CYVETO.WinControls.Basic.AvButton btOK;
        private CYVETO.WinControls.Basic.AvButton btnDetail;




        /// <summary>
        /// Module name shown in the dialog. An empty string means no module, and the module labels
        /// stay hidden.
        /// </summary>
        private string jmenomodulu = "";

        /// <summary>
        /// JmenoModulu must not be null, because StartsWith is called on it. For example, "caSklad"
        /// is stored as "Sklad".
        /// </summary>
        public frmAboutBejvalej(string JmenoModulu)
        {
            jmenomodulu = JmenoModulu;
            if (jmenomodulu.StartsWith("ca"))
            {
                jmenomodulu = jmenomodulu.Remove(0, 2);
            }

            // InitializeComponent must run before RefreshValues, because that method writes to
            // labels created here.
            InitializeComponent();
            RefreshValues();
            btnDetail.Visible = true;
        }

        /// <summary>
        /// Leaves jmenomodulu empty, so only the application version is shown and the Detail button
        /// stays hidden.
        /// </summary>
        public frmAboutBejvalej()
        {
            InitializeComponent();
            RefreshValues();
        }

        /// <summary>
        /// Always sets the application version. The four module labels are hidden by the designer
        /// and are only revealed and filled when a module name is present.
        /// </summary>
        private void RefreshValues()
        {
            lbVerzeAplikace.Text = CYVETO.CYVETOFramework.VersionInfo.Aplikace;
            if (jmenomodulu != "")
            {
                lbLbNazevModulu.Visible = true;
                lbLbVerzeModulu.Visible = true;
                lbNazevModulu.Visible = true;
                lbVerzeModulu.Visible = true;
                lbNazevModulu.Text = jmenomodulu;
                lbVerzeModulu.Text = CYVETO.CYVETOFramework.VersionInfo.Modul(jmenomodulu);
            }
        }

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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmAbout));
            this.avPictureBox1 = new CYVETO.WinControls.Basic.AvPictureBox();
            this.avPanel1 = new CYVETO.WinControls.Basic.AvPanel();
            this.avLabel2 = new CYVETO.WinControls.Basic.AvLabel();
            this.lbVerzeAplikace = new CYVETO.WinControls.Basic.AvLabel();
            this.lbLbNazevModulu = new CYVETO.WinControls.Basic.AvLabel();
            this.lbLbVerzeModulu = new CYVETO.WinControls.Basic.AvLabel();
            this.lbNazevModulu = new CYVETO.WinControls.Basic.AvLabel();
            this.lbVerzeModulu = new CYVETO.WinControls.Basic.AvLabel();
            this.avPanel2 = new CYVETO.WinControls.Basic.AvPanel();
            this.btOK = new CYVETO.WinControls.Basic.AvButton();
            this.avPictureBox2 = new CYVETO.WinControls.Basic.AvPictureBox();
            this.btnDetail = new CYVETO.WinControls.Basic.AvButton();
            this.avPanel1.SuspendLayout();
            this.avPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // avPictureBox1
            // 
            this.avPictureBox1.BackColor = System.Drawing.Color.White;
            this.avPictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.avPictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("avPictureBox1.Image")));
            this.avPictureBox1.Location = new System.Drawing.Point(-84, -85);
            this.avPictureBox1.Name = "avPictureBox1";
            this.avPictureBox1.Size = new System.Drawing.Size(461, 159);
            this.avPictureBox1.TabIndex = 3;
            this.avPictureBox1.TabStop = false;
            // 
            // avPanel1
            // 
            this.avPanel1.BackColor = System.Drawing.Color.Silver;
            this.avPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.avPanel1.Controls.Add(this.avLabel2);
            this.avPanel1.Controls.Add(this.lbVerzeAplikace);
            this.avPanel1.Controls.Add(this.lbLbNazevModulu);
            this.avPanel1.Controls.Add(this.lbLbVerzeModulu);
            this.avPanel1.Controls.Add(this.lbNazevModulu);
            this.avPanel1.Controls.Add(this.lbVerzeModulu);
            this.avPanel1.Location = new System.Drawing.Point(0, 74);
            this.avPanel1.Name = "avPanel1";
            this.avPanel1.Size = new System.Drawing.Size(360, 73);
            this.avPanel1.TabIndex = 5;
            // 
            // avLabel2
            // 
            this.avLabel2.BackColor = System.Drawing.Color.Transparent;
            this.avLabel2.Location = new System.Drawing.Point(12, 9);
            this.avLabel2.Name = "avLabel2";
            this.avLabel2.Size = new System.Drawing.Size(82, 16);
            this.avLabel2.TabIndex = 4;
            this.avLabel2.Text = "Verze aplikace:";
            this.avLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbVerzeAplikace
            // 
            this.lbVerzeAplikace.BackColor = System.Drawing.Color.Transparent;
            this.lbVerzeAplikace.Location = new System.Drawing.Point(106, 9);
            this.lbVerzeAplikace.Name = "lbVerzeAplikace";
            this.lbVerzeAplikace.Size = new System.Drawing.Size(24, 16);
            this.lbVerzeAplikace.TabIndex = 5;
            this.lbVerzeAplikace.Text = "(na)";
            // 
            // lbLbNazevModulu
            // 
            this.lbLbNazevModulu.BackColor = System.Drawing.Color.Transparent;
            this.lbLbNazevModulu.Location = new System.Drawing.Point(14, 30);
            this.lbLbNazevModulu.Name = "lbLbNazevModulu";
            this.lbLbNazevModulu.Size = new System.Drawing.Size(80, 16);
            this.lbLbNazevModulu.TabIndex = 6;
            this.lbLbNazevModulu.Text = "Název modulu:";
            this.lbLbNazevModulu.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbLbNazevModulu.Visible = false;
            // 
            // lbLbVerzeModulu
            // 
            this.lbLbVerzeModulu.BackColor = System.Drawing.Color.Transparent;
            this.lbLbVerzeModulu.Location = new System.Drawing.Point(17, 49);
            this.lbLbVerzeModulu.Name = "lbLbVerzeModulu";
            this.lbLbVerzeModulu.Size = new System.Drawing.Size(77, 16);
            this.lbLbVerzeModulu.TabIndex = 1;
            this.lbLbVerzeModulu.Text = "Verze modulu:";
            this.lbLbVerzeModulu.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbLbVerzeModulu.Visible = false;
            // 
            // lbNazevModulu
            // 
            this.lbNazevModulu.BackColor = System.Drawing.Color.Transparent;
            this.lbNazevModulu.Location = new System.Drawing.Point(106, 30);
            this.lbNazevModulu.Name = "lbNazevModulu";
            this.lbNazevModulu.Size = new System.Drawing.Size(24, 16);
            this.lbNazevModulu.TabIndex = 2;
            this.lbNazevModulu.Text = "(na)";
            this.lbNazevModulu.Visible = false;
            // 
            // lbVerzeModulu
            // 
            this.lbVerzeModulu.BackColor = System.Drawing.Color.Transparent;
            this.lbVerzeModulu.Location = new System.Drawing.Point(106, 49);
            this.lbVerzeModulu.Name = "lbVerzeModulu";
            this.lbVerzeModulu.Size = new System.Drawing.Size(24, 16);
            this.lbVerzeModulu.TabIndex = 3;
            this.lbVerzeModulu.Text = "(na)";
            this.lbVerzeModulu.Visible = false;
            // 
            // avPanel2
            // 
            this.avPanel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.avPanel2.Controls.Add(this.btnDetail);
            this.avPanel2.Controls.Add(this.btOK);
            this.avPanel2.Controls.Add(this.avPictureBox2);
            this.avPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.avPanel2.Location = new System.Drawing.Point(0, 147);
            this.avPanel2.Name = "avPanel2";
            this.avPanel2.Size = new System.Drawing.Size(360, 45);
            this.avPanel2.TabIndex = 6;
            // 
            // btOK
            // 
            this.btOK.BackColor = System.Drawing.SystemColors.Control;
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(271, 11);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(81, 23);
            this.btOK.TabIndex = 5;
            this.btOK.Text = "OK";
            // 
            // avPictureBox2
            // 
            this.avPictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("avPictureBox2.Image")));
            this.avPictureBox2.Location = new System.Drawing.Point(-2, -12);
            this.avPictureBox2.Name = "avPictureBox2";
            this.avPictureBox2.Size = new System.Drawing.Size(156, 54);
            this.avPictureBox2.TabIndex = 0;
            this.avPictureBox2.TabStop = false;
            // 
            // btnDetail
            // 
            this.btnDetail.BackColor = System.Drawing.SystemColors.Control;
            this.btnDetail.Location = new System.Drawing.Point(187, 11);
            this.btnDetail.Name = "btnDetail";
            this.btnDetail.Size = new System.Drawing.Size(81, 23);
            this.btnDetail.TabIndex = 6;
            this.btnDetail.Text = "Detail";
            this.btnDetail.Visible = false;
            this.btnDetail.Click += new System.EventHandler(this.btnDetail_Click);
            // 
            // frmAbout
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btOK;
            this.ClientSize = new System.Drawing.Size(360, 192);
            this.Controls.Add(this.avPanel2);
            this.Controls.Add(this.avPanel1);
            this.Controls.Add(this.avPictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.Text = "O Aplikaci ...";
            this.avPanel1.ResumeLayout(false);
            this.avPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Sets an OK result and closes the dialog.
        /// </summary>
        private void btOK_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// This dialog is closed before the other one is shown modally.
        /// </summary>
        private void btnDetail_Click(object sender, EventArgs e)
        {
            this.Close();
            frmAbout frm = new frmAbout("");
            frm.ShowDialog();
        }
    }
}
