namespace CYVETO.EDS.Akce
{
    partial class ProjektPanel
    {
        /// <summary>
        /// Projekt zobrazený v panelu; null = ještě nenačten.
        /// </summary>
        private cProjekt projekt;

        private bool readingLookUp;

        /// <summary>
        /// Právě se zpracovává změna kapitoly.
        /// </summary>
        private bool menimKapitolu;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.avGroupBox1 = new CYVETO.WinControls.Basic.AvGroupBox();
            this.lblCisloZadosti = new CYVETO.WinControls.Basic.AvLabel();
            this.txtCisloZadosti = new CYVETO.EDS.Base.IsTextBox();
            this.lblIdentCisloEds = new CYVETO.WinControls.Basic.AvLabel();
            this.txtIdentCisloEds = new CYVETO.EDS.Base.txtEvidencniCisloEDS();
            this.lblIdentCisloSf = new CYVETO.WinControls.Basic.AvLabel();
            this.txtIdentCisloSf = new CYVETO.EDS.Base.IsTextBox();
            this.lblRok = new CYVETO.WinControls.Basic.AvLabel();
            this.txtRok = new CYVETO.EDS.Base.IsTextBoxMask();
            this.lblNazev = new CYVETO.WinControls.Basic.AvLabel();
            this.txtNazev = new CYVETO.EDS.Base.IsTextBox();
            this.lblTypProjektu = new CYVETO.WinControls.Basic.AvLabel();
            this.cisKodyTypyProjektuVazba = new CYVETO.EDS.Ciselniky.CiselnikKodyTypyProjektuVazba();
            this.lblKodPriority = new CYVETO.WinControls.Basic.AvLabel();
            this.cisKodPriority = new CYVETO.EDS.Ciselniky.CiselnikKodyPrioritaProjektu();
            this.lblPrioritaSpravce = new CYVETO.WinControls.Basic.AvLabel();
            this.txtPrioritaSpravce = new CYVETO.EDS.Base.IsTextBox();
            this.lblPrioritaSpravce2 = new CYVETO.WinControls.Basic.AvLabel();
            this.txtPrioritaSpravce2 = new CYVETO.EDS.Base.IsTextBox();
            this.avGroupBox3 = new CYVETO.WinControls.Basic.AvGroupBox();
            this.lblKapitola = new CYVETO.WinControls.Basic.AvLabel();
            this.cisKapitola = new CYVETO.EDS.Ciselniky.CiselnikKodyKa();
            this.lblUrovenVydaje = new CYVETO.WinControls.Basic.AvLabel();
            this.cisUrovenVydaje = new CYVETO.EDS.Ciselniky.CiselnikKodyFunkceStatuTree();
            this.lblDotacniTitul = new CYVETO.WinControls.Basic.AvLabel();
            this.txtDotacniTitul = new CYVETO.EDS.Base.IsTextBox();
            this.lblVykonovaStruktura = new CYVETO.WinControls.Basic.AvLabel();
            this.cisVykonovaStruktura = new CYVETO.EDS.Ciselniky.CiselnikKodyCinnost();
            this.lblCiselnikStredisek = new CYVETO.WinControls.Basic.AvLabel();
            this.cisCiselnikStredisek = new CYVETO.EDS.Ciselniky.ciselnikStrediskoEDS();
            this.lblUcelovyPrevodProstredku = new CYVETO.WinControls.Basic.AvLabel();
            this.cisUcelovyPrevodProstredku = new CYVETO.EDS.Ciselniky.CiselnikKodyKa();
            this.lblStredisko = new CYVETO.WinControls.Basic.AvLabel();
            this.cisStredisko = new CYVETO.EDS.Ciselniky.ciselnikStrediskoEDS();
            this.lblUcel = new CYVETO.WinControls.Basic.AvLabel();
            this.ciselnikUcel = new CYVETO.EDS.Ciselniky.CiselnikKodyUcel();
            this.lblPargrafOdvetvovehoTrideni = new CYVETO.WinControls.Basic.AvLabel();
            this.cisPargrafOdvetvovehoTrideni = new CYVETO.EDS.Ciselniky.ciselnikKodyOdvetvoveTrideniTree();
            this.lblKsd = new CYVETO.WinControls.Basic.AvLabel();
            this.cisKsd = new CYVETO.EDS.Ciselniky.CiselnikKoduKSDTree();
            this.avGroupBox2 = new CYVETO.WinControls.Basic.AvGroupBox();
            this.lblStat = new CYVETO.WinControls.Basic.AvLabel();
            this.cisStat = new CYVETO.EDS.Ciselniky.CiselnikStat();
            this.lblOkres = new CYVETO.WinControls.Basic.AvLabel();
            this.cisOkres = new CYVETO.EDS.Ciselniky.CiselnikKodyUzemi();
            this.lblPsc = new CYVETO.WinControls.Basic.AvLabel();
            this.ciselnikPsc = new CYVETO.EDS.Ciselniky.ciselnikPSC();
            this.lblObec = new CYVETO.WinControls.Basic.AvLabel();
            this.txtObec = new CYVETO.EDS.Base.IsTextBox();
            this.lblDorucovaciPosta = new CYVETO.WinControls.Basic.AvLabel();
            this.txtDorucovaciPosta = new CYVETO.EDS.Base.IsTextBox();
            this.lblUlice = new CYVETO.WinControls.Basic.AvLabel();
            this.txtUlice = new CYVETO.EDS.Base.IsTextBox();
            this.lblCisloEvidencni = new CYVETO.WinControls.Basic.AvLabel();
            this.txtCisloEvidencni = new CYVETO.EDS.Base.IsTextBoxMask();
            this.lblCisloPopisne = new CYVETO.WinControls.Basic.AvLabel();
            this.txtCisloPopisne = new CYVETO.EDS.Base.IsTextBoxMask();
            this.lblCisloOrientacni = new CYVETO.WinControls.Basic.AvLabel();
            this.txtCisloOrientacni = new CYVETO.EDS.Base.IsTextBoxMask();
            this.chbLiniovaStavba = new CYVETO.WinControls.Basic.AvCheckBox();
            this.avGroupBox4 = new CYVETO.WinControls.Basic.AvGroupBox();
            this.lblMena = new CYVETO.WinControls.Basic.AvLabel();
            this.cisMena = new CYVETO.EDS.Ciselniky.CiselnikMena();
            this.lblKurz = new CYVETO.WinControls.Basic.AvLabel();
            this.txtKurz = new CYVETO.EDS.Base.IsTextBoxMask();
            this.lblPrvniRokFinancovani = new CYVETO.WinControls.Basic.AvLabel();
            this.txtPrvniRokFinancovani = new CYVETO.EDS.Base.IsTextBoxMask();
            this.lblPoslednirokFinancovani = new CYVETO.WinControls.Basic.AvLabel();
            this.txtPoslednirokFinancovani = new CYVETO.EDS.Base.IsTextBoxMask();
            this.lblFormaPoskytnutiDotace = new CYVETO.WinControls.Basic.AvLabel();
            this.ddlFormaPoskytnutiDotace = new CYVETO.EDS.Ciselniky.DDFormaDotace();
            this.panDotace = new CYVETO.WinControls.Basic.AvPanel();
            this.rbtDotaceIndividualni = new CYVETO.WinControls.Basic.AvRadioButton();
            this.rbtDotacesystemova = new CYVETO.WinControls.Basic.AvRadioButton();
            this.panZobrazeni = new CYVETO.WinControls.Basic.AvPanel();
            this.rbtZobrazeniVMilionech = new CYVETO.WinControls.Basic.AvRadioButton();
            this.rbtZobrazeniVKorunach = new CYVETO.WinControls.Basic.AvRadioButton();
            this.chbMinimis = new CYVETO.WinControls.Basic.AvCheckBox();
            this.lblVychoziRokIndikatoru = new CYVETO.WinControls.Basic.AvLabel();
            this.txtVychoziRokIndikatoru = new CYVETO.EDS.Base.IsTextBoxMask();
            this.lblCilovyrokIndikatoru = new CYVETO.WinControls.Basic.AvLabel();
            this.txtCilovyrokIndikatoru = new CYVETO.EDS.Base.IsTextBoxMask();
            this.avGroupBox5 = new CYVETO.WinControls.Basic.AvGroupBox();
            this.lblVypracovano = new CYVETO.WinControls.Basic.AvLabel();
            this.txtVypracovano = new CYVETO.EDS.Base.IsTextBoxDatum();
            this.lblPosledniZmena = new CYVETO.WinControls.Basic.AvLabel();
            this.txtPosledniZmena = new CYVETO.EDS.Base.IsTextBoxDatum();
            this.lblDoAplikaceVlozil = new CYVETO.WinControls.Basic.AvLabel();
            this.txtDoAplikaceVlozil = new CYVETO.EDS.Base.IsTextBox();
            this.lblNaZaklade = new CYVETO.WinControls.Basic.AvLabel();
            this.txtNaZaklade = new CYVETO.EDS.Base.IsTextBox();
            this.avGroupBox1.SuspendLayout();
            this.avGroupBox3.SuspendLayout();
            this.avGroupBox2.SuspendLayout();
            this.avGroupBox4.SuspendLayout();
            this.avGroupBox5.SuspendLayout();
            this.panDotace.SuspendLayout();
            this.panZobrazeni.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCisloZadosti
            // 
            this.lblCisloZadosti.Location = new System.Drawing.Point(8, 23);
            this.lblCisloZadosti.Name = "lblCisloZadosti";
            this.lblCisloZadosti.Size = new System.Drawing.Size(160, 16);
            this.lblCisloZadosti.Text = "Číslo žádosti";
            // 
            // txtCisloZadosti
            // 
            this.txtCisloZadosti.Location = new System.Drawing.Point(170, 20);
            this.txtCisloZadosti.Name = "txtCisloZadosti";
            this.txtCisloZadosti.Size = new System.Drawing.Size(200, 21);
            this.txtCisloZadosti.TabIndex = 0;
            // 
            // lblIdentCisloEds
            // 
            this.lblIdentCisloEds.Location = new System.Drawing.Point(8, 49);
            this.lblIdentCisloEds.Name = "lblIdentCisloEds";
            this.lblIdentCisloEds.Size = new System.Drawing.Size(160, 16);
            this.lblIdentCisloEds.Text = "Ident. číslo EDS";
            // 
            // txtIdentCisloEds
            // 
            this.txtIdentCisloEds.Location = new System.Drawing.Point(170, 46);
            this.txtIdentCisloEds.Name = "txtIdentCisloEds";
            this.txtIdentCisloEds.TabIndex = 1;
            // 
            // lblIdentCisloSf
            // 
            this.lblIdentCisloSf.Location = new System.Drawing.Point(8, 75);
            this.lblIdentCisloSf.Name = "lblIdentCisloSf";
            this.lblIdentCisloSf.Size = new System.Drawing.Size(160, 16);
            this.lblIdentCisloSf.Text = "Ident. číslo SF";
            // 
            // txtIdentCisloSf
            // 
            this.txtIdentCisloSf.Location = new System.Drawing.Point(170, 72);
            this.txtIdentCisloSf.Name = "txtIdentCisloSf";
            this.txtIdentCisloSf.Size = new System.Drawing.Size(200, 21);
            this.txtIdentCisloSf.TabIndex = 2;
            // 
            // lblRok
            // 
            this.lblRok.Location = new System.Drawing.Point(8, 101);
            this.lblRok.Name = "lblRok";
            this.lblRok.Size = new System.Drawing.Size(160, 16);
            this.lblRok.Text = "Rok";
            // 
            // txtRok
            // 
            this.txtRok.Location = new System.Drawing.Point(170, 98);
            this.txtRok.Name = "txtRok";
            this.txtRok.Size = new System.Drawing.Size(60, 21);
            this.txtRok.TabIndex = 3;
            // 
            // lblNazev
            // 
            this.lblNazev.Location = new System.Drawing.Point(8, 127);
            this.lblNazev.Name = "lblNazev";
            this.lblNazev.Size = new System.Drawing.Size(160, 16);
            this.lblNazev.Text = "Název";
            // 
            // txtNazev
            // 
            this.txtNazev.Location = new System.Drawing.Point(170, 124);
            this.txtNazev.Name = "txtNazev";
            this.txtNazev.Size = new System.Drawing.Size(460, 21);
            this.txtNazev.TabIndex = 4;
            this.txtNazev.TextChanged += new System.EventHandler(this.txtNazev_TextChanged);
            // 
            // lblTypProjektu
            // 
            this.lblTypProjektu.Location = new System.Drawing.Point(8, 153);
            this.lblTypProjektu.Name = "lblTypProjektu";
            this.lblTypProjektu.Size = new System.Drawing.Size(160, 16);
            this.lblTypProjektu.Text = "Typ projektu";
            // 
            // cisKodyTypyProjektuVazba
            // 
            this.cisKodyTypyProjektuVazba.Location = new System.Drawing.Point(170, 150);
            this.cisKodyTypyProjektuVazba.Name = "cisKodyTypyProjektuVazba";
            this.cisKodyTypyProjektuVazba.Size = new System.Drawing.Size(460, 21);
            this.cisKodyTypyProjektuVazba.TabIndex = 5;
            this.cisKodyTypyProjektuVazba.AfterKeyChangeEvent += new CYVETO.WinControls.Custom.AvCiselnik.KeyChangeEventHandler(this.cisKodyTypyProjektuVazba_AfterKeyChangeEvent);
            this.cisKodyTypyProjektuVazba.BeforeKeyChangeEvent += new CYVETO.WinControls.Custom.AvCiselnik.RetKeyChangeEventHandler(this.cisKodyTypyProjektuVazba_BeforeKeyChangeEvent);
            this.cisKodyTypyProjektuVazba.RefreshButtonClick += new System.EventHandler(this.refreshButtonTypyProjektu_Click);
            // 
            // lblKodPriority
            // 
            this.lblKodPriority.Location = new System.Drawing.Point(8, 179);
            this.lblKodPriority.Name = "lblKodPriority";
            this.lblKodPriority.Size = new System.Drawing.Size(160, 16);
            this.lblKodPriority.Text = "Kód priority";
            // 
            // cisKodPriority
            // 
            this.cisKodPriority.Location = new System.Drawing.Point(170, 176);
            this.cisKodPriority.Name = "cisKodPriority";
            this.cisKodPriority.Size = new System.Drawing.Size(460, 21);
            this.cisKodPriority.TabIndex = 6;
            // 
            // lblPrioritaSpravce
            // 
            this.lblPrioritaSpravce.Location = new System.Drawing.Point(8, 205);
            this.lblPrioritaSpravce.Name = "lblPrioritaSpravce";
            this.lblPrioritaSpravce.Size = new System.Drawing.Size(160, 16);
            this.lblPrioritaSpravce.Text = "Priorita správce I";
            // 
            // txtPrioritaSpravce
            // 
            this.txtPrioritaSpravce.Location = new System.Drawing.Point(170, 202);
            this.txtPrioritaSpravce.Name = "txtPrioritaSpravce";
            this.txtPrioritaSpravce.Size = new System.Drawing.Size(200, 21);
            this.txtPrioritaSpravce.TabIndex = 7;
            // 
            // lblPrioritaSpravce2
            // 
            this.lblPrioritaSpravce2.Location = new System.Drawing.Point(8, 231);
            this.lblPrioritaSpravce2.Name = "lblPrioritaSpravce2";
            this.lblPrioritaSpravce2.Size = new System.Drawing.Size(160, 16);
            this.lblPrioritaSpravce2.Text = "Priorita správce II";
            // 
            // txtPrioritaSpravce2
            // 
            this.txtPrioritaSpravce2.Location = new System.Drawing.Point(170, 228);
            this.txtPrioritaSpravce2.Name = "txtPrioritaSpravce2";
            this.txtPrioritaSpravce2.Size = new System.Drawing.Size(200, 21);
            this.txtPrioritaSpravce2.TabIndex = 8;
            // 
            // avGroupBox1
            // 
            this.avGroupBox1.Controls.Add(this.lblCisloZadosti);
            this.avGroupBox1.Controls.Add(this.txtCisloZadosti);
            this.avGroupBox1.Controls.Add(this.lblIdentCisloEds);
            this.avGroupBox1.Controls.Add(this.txtIdentCisloEds);
            this.avGroupBox1.Controls.Add(this.lblIdentCisloSf);
            this.avGroupBox1.Controls.Add(this.txtIdentCisloSf);
            this.avGroupBox1.Controls.Add(this.lblRok);
            this.avGroupBox1.Controls.Add(this.txtRok);
            this.avGroupBox1.Controls.Add(this.lblNazev);
            this.avGroupBox1.Controls.Add(this.txtNazev);
            this.avGroupBox1.Controls.Add(this.lblTypProjektu);
            this.avGroupBox1.Controls.Add(this.cisKodyTypyProjektuVazba);
            this.avGroupBox1.Controls.Add(this.lblKodPriority);
            this.avGroupBox1.Controls.Add(this.cisKodPriority);
            this.avGroupBox1.Controls.Add(this.lblPrioritaSpravce);
            this.avGroupBox1.Controls.Add(this.txtPrioritaSpravce);
            this.avGroupBox1.Controls.Add(this.lblPrioritaSpravce2);
            this.avGroupBox1.Controls.Add(this.txtPrioritaSpravce2);
            this.avGroupBox1.Location = new System.Drawing.Point(3, 3);
            this.avGroupBox1.Name = "avGroupBox1";
            this.avGroupBox1.Size = new System.Drawing.Size(650, 260);
            this.avGroupBox1.TabIndex = 0;
            this.avGroupBox1.TabStop = false;
            this.avGroupBox1.Text = "Identifikace";
            // 
            // lblKapitola
            // 
            this.lblKapitola.Location = new System.Drawing.Point(8, 23);
            this.lblKapitola.Name = "lblKapitola";
            this.lblKapitola.Size = new System.Drawing.Size(160, 16);
            this.lblKapitola.Text = "Kapitola";
            // 
            // cisKapitola
            // 
            this.cisKapitola.Location = new System.Drawing.Point(170, 20);
            this.cisKapitola.Name = "cisKapitola";
            this.cisKapitola.Size = new System.Drawing.Size(460, 21);
            this.cisKapitola.TabIndex = 9;
            this.cisKapitola.AfterKeyChangeEvent += new CYVETO.WinControls.Custom.AvCiselnik.KeyChangeEventHandler(this.cisKapitola_AfterKeyChangeEvent);
            // 
            // lblUrovenVydaje
            // 
            this.lblUrovenVydaje.Location = new System.Drawing.Point(8, 49);
            this.lblUrovenVydaje.Name = "lblUrovenVydaje";
            this.lblUrovenVydaje.Size = new System.Drawing.Size(160, 16);
            this.lblUrovenVydaje.Text = "Úroveň výdaje";
            // 
            // cisUrovenVydaje
            // 
            this.cisUrovenVydaje.Location = new System.Drawing.Point(170, 46);
            this.cisUrovenVydaje.Name = "cisUrovenVydaje";
            this.cisUrovenVydaje.Povinne = true;
            this.cisUrovenVydaje.Size = new System.Drawing.Size(460, 21);
            this.cisUrovenVydaje.TabIndex = 10;
            this.cisUrovenVydaje.AfterKeyChangeEvent += new CYVETO.WinControls.Custom.AvCiselnik.KeyChangeEventHandler(this.cisUrovenVydaje_AfterKeyChangeEvent);
            // 
            // lblDotacniTitul
            // 
            this.lblDotacniTitul.Location = new System.Drawing.Point(8, 75);
            this.lblDotacniTitul.Name = "lblDotacniTitul";
            this.lblDotacniTitul.Size = new System.Drawing.Size(160, 16);
            this.lblDotacniTitul.Text = "Dotační titul";
            // 
            // txtDotacniTitul
            // 
            this.txtDotacniTitul.Location = new System.Drawing.Point(170, 72);
            this.txtDotacniTitul.Name = "txtDotacniTitul";
            this.txtDotacniTitul.Size = new System.Drawing.Size(460, 21);
            this.txtDotacniTitul.TabIndex = 11;
            this.txtDotacniTitul.ReadOnly = true;
            // 
            // lblVykonovaStruktura
            // 
            this.lblVykonovaStruktura.Location = new System.Drawing.Point(8, 101);
            this.lblVykonovaStruktura.Name = "lblVykonovaStruktura";
            this.lblVykonovaStruktura.Size = new System.Drawing.Size(160, 16);
            this.lblVykonovaStruktura.Text = "Výkonová struktura";
            // 
            // cisVykonovaStruktura
            // 
            this.cisVykonovaStruktura.Location = new System.Drawing.Point(170, 98);
            this.cisVykonovaStruktura.Name = "cisVykonovaStruktura";
            this.cisVykonovaStruktura.Size = new System.Drawing.Size(460, 21);
            this.cisVykonovaStruktura.TabIndex = 12;
            // 
            // lblCiselnikStredisek
            // 
            this.lblCiselnikStredisek.Location = new System.Drawing.Point(8, 127);
            this.lblCiselnikStredisek.Name = "lblCiselnikStredisek";
            this.lblCiselnikStredisek.Size = new System.Drawing.Size(160, 16);
            this.lblCiselnikStredisek.Text = "Středisko";
            // 
            // cisCiselnikStredisek
            // 
            this.cisCiselnikStredisek.Location = new System.Drawing.Point(170, 124);
            this.cisCiselnikStredisek.Name = "cisCiselnikStredisek";
            this.cisCiselnikStredisek.Size = new System.Drawing.Size(460, 21);
            this.cisCiselnikStredisek.TabIndex = 13;
            // 
            // lblUcelovyPrevodProstredku
            // 
            this.lblUcelovyPrevodProstredku.Location = new System.Drawing.Point(8, 153);
            this.lblUcelovyPrevodProstredku.Name = "lblUcelovyPrevodProstredku";
            this.lblUcelovyPrevodProstredku.Size = new System.Drawing.Size(160, 16);
            this.lblUcelovyPrevodProstredku.Text = "Účelový převod prostředků";
            // 
            // cisUcelovyPrevodProstredku
            // 
            this.cisUcelovyPrevodProstredku.Location = new System.Drawing.Point(170, 150);
            this.cisUcelovyPrevodProstredku.Name = "cisUcelovyPrevodProstredku";
            this.cisUcelovyPrevodProstredku.Size = new System.Drawing.Size(460, 21);
            this.cisUcelovyPrevodProstredku.TabIndex = 14;
            this.cisUcelovyPrevodProstredku.AfterKeyChangeEvent += new CYVETO.WinControls.Custom.AvCiselnik.KeyChangeEventHandler(this.cisUcelovyPrevodProstredku_AfterKeyChangeEvent);
            // 
            // lblStredisko
            // 
            this.lblStredisko.Location = new System.Drawing.Point(8, 179);
            this.lblStredisko.Name = "lblStredisko";
            this.lblStredisko.Size = new System.Drawing.Size(160, 16);
            this.lblStredisko.Text = "Středisko převodu";
            // 
            // cisStredisko
            // 
            this.cisStredisko.Location = new System.Drawing.Point(170, 176);
            this.cisStredisko.Name = "cisStredisko";
            this.cisStredisko.Size = new System.Drawing.Size(460, 21);
            this.cisStredisko.TabIndex = 15;
            // 
            // lblUcel
            // 
            this.lblUcel.Location = new System.Drawing.Point(8, 205);
            this.lblUcel.Name = "lblUcel";
            this.lblUcel.Size = new System.Drawing.Size(160, 16);
            this.lblUcel.Text = "Účel";
            // 
            // ciselnikUcel
            // 
            this.ciselnikUcel.Location = new System.Drawing.Point(170, 202);
            this.ciselnikUcel.Name = "ciselnikUcel";
            this.ciselnikUcel.Size = new System.Drawing.Size(460, 21);
            this.ciselnikUcel.TabIndex = 16;
            // 
            // lblPargrafOdvetvovehoTrideni
            // 
            this.lblPargrafOdvetvovehoTrideni.Location = new System.Drawing.Point(8, 231);
            this.lblPargrafOdvetvovehoTrideni.Name = "lblPargrafOdvetvovehoTrideni";
            this.lblPargrafOdvetvovehoTrideni.Size = new System.Drawing.Size(160, 16);
            this.lblPargrafOdvetvovehoTrideni.Text = "Paragraf odvětvového třídění";
            // 
            // cisPargrafOdvetvovehoTrideni
            // 
            this.cisPargrafOdvetvovehoTrideni.Location = new System.Drawing.Point(170, 228);
            this.cisPargrafOdvetvovehoTrideni.Name = "cisPargrafOdvetvovehoTrideni";
            this.cisPargrafOdvetvovehoTrideni.Size = new System.Drawing.Size(460, 21);
            this.cisPargrafOdvetvovehoTrideni.TabIndex = 17;
            // 
            // lblKsd
            // 
            this.lblKsd.Location = new System.Drawing.Point(8, 257);
            this.lblKsd.Name = "lblKsd";
            this.lblKsd.Size = new System.Drawing.Size(160, 16);
            this.lblKsd.Text = "Klasifikace stavebních děl";
            // 
            // cisKsd
            // 
            this.cisKsd.Location = new System.Drawing.Point(170, 254);
            this.cisKsd.Name = "cisKsd";
            this.cisKsd.Size = new System.Drawing.Size(460, 21);
            this.cisKsd.TabIndex = 18;
            // 
            // avGroupBox3
            // 
            this.avGroupBox3.Controls.Add(this.lblKapitola);
            this.avGroupBox3.Controls.Add(this.cisKapitola);
            this.avGroupBox3.Controls.Add(this.lblUrovenVydaje);
            this.avGroupBox3.Controls.Add(this.cisUrovenVydaje);
            this.avGroupBox3.Controls.Add(this.lblDotacniTitul);
            this.avGroupBox3.Controls.Add(this.txtDotacniTitul);
            this.avGroupBox3.Controls.Add(this.lblVykonovaStruktura);
            this.avGroupBox3.Controls.Add(this.cisVykonovaStruktura);
            this.avGroupBox3.Controls.Add(this.lblCiselnikStredisek);
            this.avGroupBox3.Controls.Add(this.cisCiselnikStredisek);
            this.avGroupBox3.Controls.Add(this.lblUcelovyPrevodProstredku);
            this.avGroupBox3.Controls.Add(this.cisUcelovyPrevodProstredku);
            this.avGroupBox3.Controls.Add(this.lblStredisko);
            this.avGroupBox3.Controls.Add(this.cisStredisko);
            this.avGroupBox3.Controls.Add(this.lblUcel);
            this.avGroupBox3.Controls.Add(this.ciselnikUcel);
            this.avGroupBox3.Controls.Add(this.lblPargrafOdvetvovehoTrideni);
            this.avGroupBox3.Controls.Add(this.cisPargrafOdvetvovehoTrideni);
            this.avGroupBox3.Controls.Add(this.lblKsd);
            this.avGroupBox3.Controls.Add(this.cisKsd);
            this.avGroupBox3.Location = new System.Drawing.Point(3, 269);
            this.avGroupBox3.Name = "avGroupBox3";
            this.avGroupBox3.Size = new System.Drawing.Size(650, 286);
            this.avGroupBox3.TabIndex = 1;
            this.avGroupBox3.TabStop = false;
            this.avGroupBox3.Text = "Organizační struktura";
            // 
            // lblStat
            // 
            this.lblStat.Location = new System.Drawing.Point(8, 23);
            this.lblStat.Name = "lblStat";
            this.lblStat.Size = new System.Drawing.Size(160, 16);
            this.lblStat.Text = "Stát";
            // 
            // cisStat
            // 
            this.cisStat.Location = new System.Drawing.Point(170, 20);
            this.cisStat.Name = "cisStat";
            this.cisStat.Size = new System.Drawing.Size(460, 21);
            this.cisStat.TabIndex = 19;
            this.cisStat.AfterKeyChangeEvent += new CYVETO.WinControls.Custom.AvCiselnik.KeyChangeEventHandler(this.cisStat_AfterKeyChangeEvent);
            // 
            // lblOkres
            // 
            this.lblOkres.Location = new System.Drawing.Point(8, 49);
            this.lblOkres.Name = "lblOkres";
            this.lblOkres.Size = new System.Drawing.Size(160, 16);
            this.lblOkres.Text = "Okres (LAU)";
            // 
            // cisOkres
            // 
            this.cisOkres.Location = new System.Drawing.Point(170, 46);
            this.cisOkres.Name = "cisOkres";
            this.cisOkres.Size = new System.Drawing.Size(460, 21);
            this.cisOkres.TabIndex = 20;
            // 
            // lblPsc
            // 
            this.lblPsc.Location = new System.Drawing.Point(8, 75);
            this.lblPsc.Name = "lblPsc";
            this.lblPsc.Size = new System.Drawing.Size(160, 16);
            this.lblPsc.Text = "PSČ";
            // 
            // ciselnikPsc
            // 
            this.ciselnikPsc.Location = new System.Drawing.Point(170, 72);
            this.ciselnikPsc.Name = "ciselnikPsc";
            this.ciselnikPsc.Size = new System.Drawing.Size(460, 21);
            this.ciselnikPsc.TabIndex = 21;
            this.ciselnikPsc.AfterKeyChangeEvent += new CYVETO.WinControls.Custom.AvCiselnik.KeyChangeEventHandler(this.ciselnikPsc_AfterKeyChangeEvent);
            // 
            // lblObec
            // 
            this.lblObec.Location = new System.Drawing.Point(8, 101);
            this.lblObec.Name = "lblObec";
            this.lblObec.Size = new System.Drawing.Size(160, 16);
            this.lblObec.Text = "Obec";
            // 
            // txtObec
            // 
            this.txtObec.Location = new System.Drawing.Point(170, 98);
            this.txtObec.Name = "txtObec";
            this.txtObec.Size = new System.Drawing.Size(300, 21);
            this.txtObec.TabIndex = 22;
            // 
            // lblDorucovaciPosta
            // 
            this.lblDorucovaciPosta.Location = new System.Drawing.Point(8, 127);
            this.lblDorucovaciPosta.Name = "lblDorucovaciPosta";
            this.lblDorucovaciPosta.Size = new System.Drawing.Size(160, 16);
            this.lblDorucovaciPosta.Text = "Doručovací pošta";
            // 
            // txtDorucovaciPosta
            // 
            this.txtDorucovaciPosta.Location = new System.Drawing.Point(170, 124);
            this.txtDorucovaciPosta.Name = "txtDorucovaciPosta";
            this.txtDorucovaciPosta.Size = new System.Drawing.Size(300, 21);
            this.txtDorucovaciPosta.TabIndex = 23;
            // 
            // lblUlice
            // 
            this.lblUlice.Location = new System.Drawing.Point(8, 153);
            this.lblUlice.Name = "lblUlice";
            this.lblUlice.Size = new System.Drawing.Size(160, 16);
            this.lblUlice.Text = "Ulice";
            // 
            // txtUlice
            // 
            this.txtUlice.Location = new System.Drawing.Point(170, 150);
            this.txtUlice.Name = "txtUlice";
            this.txtUlice.Size = new System.Drawing.Size(300, 21);
            this.txtUlice.TabIndex = 24;
            // 
            // lblCisloEvidencni
            // 
            this.lblCisloEvidencni.Location = new System.Drawing.Point(8, 179);
            this.lblCisloEvidencni.Name = "lblCisloEvidencni";
            this.lblCisloEvidencni.Size = new System.Drawing.Size(160, 16);
            this.lblCisloEvidencni.Text = "Číslo evidenční";
            // 
            // txtCisloEvidencni
            // 
            this.txtCisloEvidencni.Location = new System.Drawing.Point(170, 176);
            this.txtCisloEvidencni.Name = "txtCisloEvidencni";
            this.txtCisloEvidencni.Size = new System.Drawing.Size(60, 21);
            this.txtCisloEvidencni.TabIndex = 25;
            this.txtCisloEvidencni.TextChanged += new System.EventHandler(this.txtCisloEvidencni_TextChanged);
            // 
            // lblCisloPopisne
            // 
            this.lblCisloPopisne.Location = new System.Drawing.Point(8, 205);
            this.lblCisloPopisne.Name = "lblCisloPopisne";
            this.lblCisloPopisne.Size = new System.Drawing.Size(160, 16);
            this.lblCisloPopisne.Text = "Číslo popisné";
            // 
            // txtCisloPopisne
            // 
            this.txtCisloPopisne.Location = new System.Drawing.Point(170, 202);
            this.txtCisloPopisne.Name = "txtCisloPopisne";
            this.txtCisloPopisne.Size = new System.Drawing.Size(60, 21);
            this.txtCisloPopisne.TabIndex = 26;
            this.txtCisloPopisne.TextChanged += new System.EventHandler(this.txtCisloPopisne_TextChanged);
            // 
            // lblCisloOrientacni
            // 
            this.lblCisloOrientacni.Location = new System.Drawing.Point(8, 231);
            this.lblCisloOrientacni.Name = "lblCisloOrientacni";
            this.lblCisloOrientacni.Size = new System.Drawing.Size(160, 16);
            this.lblCisloOrientacni.Text = "Číslo orientační";
            // 
            // txtCisloOrientacni
            // 
            this.txtCisloOrientacni.Location = new System.Drawing.Point(170, 228);
            this.txtCisloOrientacni.Name = "txtCisloOrientacni";
            this.txtCisloOrientacni.Size = new System.Drawing.Size(60, 21);
            this.txtCisloOrientacni.TabIndex = 27;
            // 
            // chbLiniovaStavba
            // 
            this.chbLiniovaStavba.Location = new System.Drawing.Point(170, 254);
            this.chbLiniovaStavba.Name = "chbLiniovaStavba";
            this.chbLiniovaStavba.Size = new System.Drawing.Size(200, 21);
            this.chbLiniovaStavba.TabIndex = 28;
            this.chbLiniovaStavba.Text = "Liniová stavba";
            // 
            // avGroupBox2
            // 
            this.avGroupBox2.Controls.Add(this.lblStat);
            this.avGroupBox2.Controls.Add(this.cisStat);
            this.avGroupBox2.Controls.Add(this.lblOkres);
            this.avGroupBox2.Controls.Add(this.cisOkres);
            this.avGroupBox2.Controls.Add(this.lblPsc);
            this.avGroupBox2.Controls.Add(this.ciselnikPsc);
            this.avGroupBox2.Controls.Add(this.lblObec);
            this.avGroupBox2.Controls.Add(this.txtObec);
            this.avGroupBox2.Controls.Add(this.lblDorucovaciPosta);
            this.avGroupBox2.Controls.Add(this.txtDorucovaciPosta);
            this.avGroupBox2.Controls.Add(this.lblUlice);
            this.avGroupBox2.Controls.Add(this.txtUlice);
            this.avGroupBox2.Controls.Add(this.lblCisloEvidencni);
            this.avGroupBox2.Controls.Add(this.txtCisloEvidencni);
            this.avGroupBox2.Controls.Add(this.lblCisloPopisne);
            this.avGroupBox2.Controls.Add(this.txtCisloPopisne);
            this.avGroupBox2.Controls.Add(this.lblCisloOrientacni);
            this.avGroupBox2.Controls.Add(this.txtCisloOrientacni);
            this.avGroupBox2.Controls.Add(this.chbLiniovaStavba);
            this.avGroupBox2.Location = new System.Drawing.Point(3, 561);
            this.avGroupBox2.Name = "avGroupBox2";
            this.avGroupBox2.Size = new System.Drawing.Size(650, 286);
            this.avGroupBox2.TabIndex = 2;
            this.avGroupBox2.TabStop = false;
            this.avGroupBox2.Text = "Místo realizace";
            // 
            // lblMena
            // 
            this.lblMena.Location = new System.Drawing.Point(8, 23);
            this.lblMena.Name = "lblMena";
            this.lblMena.Size = new System.Drawing.Size(160, 16);
            this.lblMena.Text = "Měna";
            // 
            // cisMena
            // 
            this.cisMena.Location = new System.Drawing.Point(170, 20);
            this.cisMena.Name = "cisMena";
            this.cisMena.Size = new System.Drawing.Size(460, 21);
            this.cisMena.TabIndex = 29;
            this.cisMena.AfterKeyChangeEvent += new CYVETO.WinControls.Custom.AvCiselnik.KeyChangeEventHandler(this.cisMena_AfterKeyChangeEvent);
            // 
            // lblKurz
            // 
            this.lblKurz.Location = new System.Drawing.Point(8, 49);
            this.lblKurz.Name = "lblKurz";
            this.lblKurz.Size = new System.Drawing.Size(160, 16);
            this.lblKurz.Text = "Kurz";
            // 
            // txtKurz
            // 
            this.txtKurz.Location = new System.Drawing.Point(170, 46);
            this.txtKurz.Name = "txtKurz";
            this.txtKurz.Size = new System.Drawing.Size(150, 21);
            this.txtKurz.TabIndex = 30;
            // 
            // lblPrvniRokFinancovani
            // 
            this.lblPrvniRokFinancovani.Location = new System.Drawing.Point(8, 75);
            this.lblPrvniRokFinancovani.Name = "lblPrvniRokFinancovani";
            this.lblPrvniRokFinancovani.Size = new System.Drawing.Size(160, 16);
            this.lblPrvniRokFinancovani.Text = "První rok financování";
            // 
            // txtPrvniRokFinancovani
            // 
            this.txtPrvniRokFinancovani.Location = new System.Drawing.Point(170, 72);
            this.txtPrvniRokFinancovani.Name = "txtPrvniRokFinancovani";
            this.txtPrvniRokFinancovani.Size = new System.Drawing.Size(60, 21);
            this.txtPrvniRokFinancovani.TabIndex = 31;
            // 
            // lblPoslednirokFinancovani
            // 
            this.lblPoslednirokFinancovani.Location = new System.Drawing.Point(8, 101);
            this.lblPoslednirokFinancovani.Name = "lblPoslednirokFinancovani";
            this.lblPoslednirokFinancovani.Size = new System.Drawing.Size(160, 16);
            this.lblPoslednirokFinancovani.Text = "Poslední rok financování";
            // 
            // txtPoslednirokFinancovani
            // 
            this.txtPoslednirokFinancovani.Location = new System.Drawing.Point(170, 98);
            this.txtPoslednirokFinancovani.Name = "txtPoslednirokFinancovani";
            this.txtPoslednirokFinancovani.Size = new System.Drawing.Size(60, 21);
            this.txtPoslednirokFinancovani.TabIndex = 32;
            // 
            // lblFormaPoskytnutiDotace
            // 
            this.lblFormaPoskytnutiDotace.Location = new System.Drawing.Point(8, 127);
            this.lblFormaPoskytnutiDotace.Name = "lblFormaPoskytnutiDotace";
            this.lblFormaPoskytnutiDotace.Size = new System.Drawing.Size(160, 16);
            this.lblFormaPoskytnutiDotace.Text = "Forma poskytnutí dotace";
            // 
            // ddlFormaPoskytnutiDotace
            // 
            this.ddlFormaPoskytnutiDotace.Location = new System.Drawing.Point(170, 124);
            this.ddlFormaPoskytnutiDotace.Name = "ddlFormaPoskytnutiDotace";
            this.ddlFormaPoskytnutiDotace.Size = new System.Drawing.Size(300, 21);
            this.ddlFormaPoskytnutiDotace.TabIndex = 33;
            // 
            // rbtDotaceIndividualni
            // 
            this.rbtDotaceIndividualni.Location = new System.Drawing.Point(0, 0);
            this.rbtDotaceIndividualni.Name = "rbtDotaceIndividualni";
            this.rbtDotaceIndividualni.Size = new System.Drawing.Size(150, 20);
            this.rbtDotaceIndividualni.TabIndex = 0;
            this.rbtDotaceIndividualni.Text = "Individuální";
            // 
            // rbtDotacesystemova
            // 
            this.rbtDotacesystemova.Location = new System.Drawing.Point(160, 0);
            this.rbtDotacesystemova.Name = "rbtDotacesystemova";
            this.rbtDotacesystemova.Size = new System.Drawing.Size(150, 20);
            this.rbtDotacesystemova.TabIndex = 1;
            this.rbtDotacesystemova.Text = "Systémová";
            // 
            // panDotace
            // 
            this.panDotace.Controls.Add(this.rbtDotaceIndividualni);
            this.panDotace.Controls.Add(this.rbtDotacesystemova);
            this.panDotace.Location = new System.Drawing.Point(170, 150);
            this.panDotace.Name = "panDotace";
            this.panDotace.Size = new System.Drawing.Size(460, 22);
            this.panDotace.TabIndex = 34;
            // 
            // rbtZobrazeniVMilionech
            // 
            this.rbtZobrazeniVMilionech.Location = new System.Drawing.Point(0, 0);
            this.rbtZobrazeniVMilionech.Name = "rbtZobrazeniVMilionech";
            this.rbtZobrazeniVMilionech.Size = new System.Drawing.Size(150, 20);
            this.rbtZobrazeniVMilionech.TabIndex = 0;
            this.rbtZobrazeniVMilionech.Text = "Bilance v mil. Kč";
            // 
            // rbtZobrazeniVKorunach
            // 
            this.rbtZobrazeniVKorunach.Location = new System.Drawing.Point(160, 0);
            this.rbtZobrazeniVKorunach.Name = "rbtZobrazeniVKorunach";
            this.rbtZobrazeniVKorunach.Size = new System.Drawing.Size(150, 20);
            this.rbtZobrazeniVKorunach.TabIndex = 1;
            this.rbtZobrazeniVKorunach.Text = "Bilance v Kč";
            // 
            // panZobrazeni
            // 
            this.panZobrazeni.Controls.Add(this.rbtZobrazeniVMilionech);
            this.panZobrazeni.Controls.Add(this.rbtZobrazeniVKorunach);
            this.panZobrazeni.Location = new System.Drawing.Point(170, 176);
            this.panZobrazeni.Name = "panZobrazeni";
            this.panZobrazeni.Size = new System.Drawing.Size(460, 22);
            this.panZobrazeni.TabIndex = 35;
            // 
            // chbMinimis
            // 
            this.chbMinimis.Location = new System.Drawing.Point(170, 202);
            this.chbMinimis.Name = "chbMinimis";
            this.chbMinimis.Size = new System.Drawing.Size(200, 21);
            this.chbMinimis.TabIndex = 36;
            this.chbMinimis.Text = "De minimis";
            // 
            // lblVychoziRokIndikatoru
            // 
            this.lblVychoziRokIndikatoru.Location = new System.Drawing.Point(8, 231);
            this.lblVychoziRokIndikatoru.Name = "lblVychoziRokIndikatoru";
            this.lblVychoziRokIndikatoru.Size = new System.Drawing.Size(160, 16);
            this.lblVychoziRokIndikatoru.Text = "Výchozí rok indikátorů";
            // 
            // txtVychoziRokIndikatoru
            // 
            this.txtVychoziRokIndikatoru.Location = new System.Drawing.Point(170, 228);
            this.txtVychoziRokIndikatoru.Name = "txtVychoziRokIndikatoru";
            this.txtVychoziRokIndikatoru.Size = new System.Drawing.Size(60, 21);
            this.txtVychoziRokIndikatoru.TabIndex = 37;
            // 
            // lblCilovyrokIndikatoru
            // 
            this.lblCilovyrokIndikatoru.Location = new System.Drawing.Point(8, 257);
            this.lblCilovyrokIndikatoru.Name = "lblCilovyrokIndikatoru";
            this.lblCilovyrokIndikatoru.Size = new System.Drawing.Size(160, 16);
            this.lblCilovyrokIndikatoru.Text = "Cílový rok indikátorů";
            // 
            // txtCilovyrokIndikatoru
            // 
            this.txtCilovyrokIndikatoru.Location = new System.Drawing.Point(170, 254);
            this.txtCilovyrokIndikatoru.Name = "txtCilovyrokIndikatoru";
            this.txtCilovyrokIndikatoru.Size = new System.Drawing.Size(60, 21);
            this.txtCilovyrokIndikatoru.TabIndex = 38;
            // 
            // avGroupBox4
            // 
            this.avGroupBox4.Controls.Add(this.lblMena);
            this.avGroupBox4.Controls.Add(this.cisMena);
            this.avGroupBox4.Controls.Add(this.lblKurz);
            this.avGroupBox4.Controls.Add(this.txtKurz);
            this.avGroupBox4.Controls.Add(this.lblPrvniRokFinancovani);
            this.avGroupBox4.Controls.Add(this.txtPrvniRokFinancovani);
            this.avGroupBox4.Controls.Add(this.lblPoslednirokFinancovani);
            this.avGroupBox4.Controls.Add(this.txtPoslednirokFinancovani);
            this.avGroupBox4.Controls.Add(this.lblFormaPoskytnutiDotace);
            this.avGroupBox4.Controls.Add(this.ddlFormaPoskytnutiDotace);
            this.avGroupBox4.Controls.Add(this.panDotace);
            this.avGroupBox4.Controls.Add(this.panZobrazeni);
            this.avGroupBox4.Controls.Add(this.chbMinimis);
            this.avGroupBox4.Controls.Add(this.lblVychoziRokIndikatoru);
            this.avGroupBox4.Controls.Add(this.txtVychoziRokIndikatoru);
            this.avGroupBox4.Controls.Add(this.lblCilovyrokIndikatoru);
            this.avGroupBox4.Controls.Add(this.txtCilovyrokIndikatoru);
            this.avGroupBox4.Location = new System.Drawing.Point(3, 853);
            this.avGroupBox4.Name = "avGroupBox4";
            this.avGroupBox4.Size = new System.Drawing.Size(650, 286);
            this.avGroupBox4.TabIndex = 3;
            this.avGroupBox4.TabStop = false;
            this.avGroupBox4.Text = "Financování";
            // 
            // lblVypracovano
            // 
            this.lblVypracovano.Location = new System.Drawing.Point(8, 23);
            this.lblVypracovano.Name = "lblVypracovano";
            this.lblVypracovano.Size = new System.Drawing.Size(160, 16);
            this.lblVypracovano.Text = "Vypracováno";
            // 
            // txtVypracovano
            // 
            this.txtVypracovano.Location = new System.Drawing.Point(170, 20);
            this.txtVypracovano.Name = "txtVypracovano";
            this.txtVypracovano.Size = new System.Drawing.Size(100, 21);
            this.txtVypracovano.TabIndex = 39;
            // 
            // lblPosledniZmena
            // 
            this.lblPosledniZmena.Location = new System.Drawing.Point(8, 49);
            this.lblPosledniZmena.Name = "lblPosledniZmena";
            this.lblPosledniZmena.Size = new System.Drawing.Size(160, 16);
            this.lblPosledniZmena.Text = "Poslední změna";
            // 
            // txtPosledniZmena
            // 
            this.txtPosledniZmena.Location = new System.Drawing.Point(170, 46);
            this.txtPosledniZmena.Name = "txtPosledniZmena";
            this.txtPosledniZmena.Size = new System.Drawing.Size(100, 21);
            this.txtPosledniZmena.TabIndex = 40;
            // 
            // lblDoAplikaceVlozil
            // 
            this.lblDoAplikaceVlozil.Location = new System.Drawing.Point(8, 75);
            this.lblDoAplikaceVlozil.Name = "lblDoAplikaceVlozil";
            this.lblDoAplikaceVlozil.Size = new System.Drawing.Size(160, 16);
            this.lblDoAplikaceVlozil.Text = "Do aplikace vložil";
            // 
            // txtDoAplikaceVlozil
            // 
            this.txtDoAplikaceVlozil.Location = new System.Drawing.Point(170, 72);
            this.txtDoAplikaceVlozil.Name = "txtDoAplikaceVlozil";
            this.txtDoAplikaceVlozil.Size = new System.Drawing.Size(300, 21);
            this.txtDoAplikaceVlozil.TabIndex = 41;
            // 
            // lblNaZaklade
            // 
            this.lblNaZaklade.Location = new System.Drawing.Point(8, 101);
            this.lblNaZaklade.Name = "lblNaZaklade";
            this.lblNaZaklade.Size = new System.Drawing.Size(160, 16);
            this.lblNaZaklade.Text = "Vstup na základě";
            // 
            // txtNaZaklade
            // 
            this.txtNaZaklade.Location = new System.Drawing.Point(170, 98);
            this.txtNaZaklade.Name = "txtNaZaklade";
            this.txtNaZaklade.Size = new System.Drawing.Size(460, 21);
            this.txtNaZaklade.TabIndex = 42;
            // 
            // avGroupBox5
            // 
            this.avGroupBox5.Controls.Add(this.lblVypracovano);
            this.avGroupBox5.Controls.Add(this.txtVypracovano);
            this.avGroupBox5.Controls.Add(this.lblPosledniZmena);
            this.avGroupBox5.Controls.Add(this.txtPosledniZmena);
            this.avGroupBox5.Controls.Add(this.lblDoAplikaceVlozil);
            this.avGroupBox5.Controls.Add(this.txtDoAplikaceVlozil);
            this.avGroupBox5.Controls.Add(this.lblNaZaklade);
            this.avGroupBox5.Controls.Add(this.txtNaZaklade);
            this.avGroupBox5.Location = new System.Drawing.Point(3, 1145);
            this.avGroupBox5.Name = "avGroupBox5";
            this.avGroupBox5.Size = new System.Drawing.Size(650, 130);
            this.avGroupBox5.TabIndex = 4;
            this.avGroupBox5.TabStop = false;
            this.avGroupBox5.Text = "Evidence";
            // 
            // ProjektPanel
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.avGroupBox1);
            this.Controls.Add(this.avGroupBox3);
            this.Controls.Add(this.avGroupBox2);
            this.Controls.Add(this.avGroupBox4);
            this.Controls.Add(this.avGroupBox5);
            this.Name = "ProjektPanel";
            this.Size = new System.Drawing.Size(660, 1284);
            this.panDotace.ResumeLayout(false);
            this.panZobrazeni.ResumeLayout(false);
            this.avGroupBox1.ResumeLayout(false);
            this.avGroupBox1.PerformLayout();
            this.avGroupBox3.ResumeLayout(false);
            this.avGroupBox3.PerformLayout();
            this.avGroupBox2.ResumeLayout(false);
            this.avGroupBox2.PerformLayout();
            this.avGroupBox4.ResumeLayout(false);
            this.avGroupBox4.PerformLayout();
            this.avGroupBox5.ResumeLayout(false);
            this.avGroupBox5.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private CYVETO.WinControls.Basic.AvGroupBox avGroupBox1;
        private CYVETO.WinControls.Basic.AvLabel lblCisloZadosti;
        private CYVETO.EDS.Base.IsTextBox txtCisloZadosti;
        private CYVETO.WinControls.Basic.AvLabel lblIdentCisloEds;
        private CYVETO.EDS.Base.txtEvidencniCisloEDS txtIdentCisloEds;
        private CYVETO.WinControls.Basic.AvLabel lblIdentCisloSf;
        private CYVETO.EDS.Base.IsTextBox txtIdentCisloSf;
        private CYVETO.WinControls.Basic.AvLabel lblRok;
        private CYVETO.EDS.Base.IsTextBoxMask txtRok;
        private CYVETO.WinControls.Basic.AvLabel lblNazev;
        private CYVETO.EDS.Base.IsTextBox txtNazev;
        private CYVETO.WinControls.Basic.AvLabel lblTypProjektu;
        private CYVETO.EDS.Ciselniky.CiselnikKodyTypyProjektuVazba cisKodyTypyProjektuVazba;
        private CYVETO.WinControls.Basic.AvLabel lblKodPriority;
        private CYVETO.EDS.Ciselniky.CiselnikKodyPrioritaProjektu cisKodPriority;
        private CYVETO.WinControls.Basic.AvLabel lblPrioritaSpravce;
        private CYVETO.EDS.Base.IsTextBox txtPrioritaSpravce;
        private CYVETO.WinControls.Basic.AvLabel lblPrioritaSpravce2;
        private CYVETO.EDS.Base.IsTextBox txtPrioritaSpravce2;
        private CYVETO.WinControls.Basic.AvGroupBox avGroupBox3;
        private CYVETO.WinControls.Basic.AvLabel lblKapitola;
        private CYVETO.EDS.Ciselniky.CiselnikKodyKa cisKapitola;
        private CYVETO.WinControls.Basic.AvLabel lblUrovenVydaje;
        private CYVETO.EDS.Ciselniky.CiselnikKodyFunkceStatuTree cisUrovenVydaje;
        private CYVETO.WinControls.Basic.AvLabel lblDotacniTitul;
        private CYVETO.EDS.Base.IsTextBox txtDotacniTitul;
        private CYVETO.WinControls.Basic.AvLabel lblVykonovaStruktura;
        private CYVETO.EDS.Ciselniky.CiselnikKodyCinnost cisVykonovaStruktura;
        private CYVETO.WinControls.Basic.AvLabel lblCiselnikStredisek;
        private CYVETO.EDS.Ciselniky.ciselnikStrediskoEDS cisCiselnikStredisek;
        private CYVETO.WinControls.Basic.AvLabel lblUcelovyPrevodProstredku;
        private CYVETO.EDS.Ciselniky.CiselnikKodyKa cisUcelovyPrevodProstredku;
        private CYVETO.WinControls.Basic.AvLabel lblStredisko;
        private CYVETO.EDS.Ciselniky.ciselnikStrediskoEDS cisStredisko;
        private CYVETO.WinControls.Basic.AvLabel lblUcel;
        private CYVETO.EDS.Ciselniky.CiselnikKodyUcel ciselnikUcel;
        private CYVETO.WinControls.Basic.AvLabel lblPargrafOdvetvovehoTrideni;
        private CYVETO.EDS.Ciselniky.ciselnikKodyOdvetvoveTrideniTree cisPargrafOdvetvovehoTrideni;
        private CYVETO.WinControls.Basic.AvLabel lblKsd;
        private CYVETO.EDS.Ciselniky.CiselnikKoduKSDTree cisKsd;
        private CYVETO.WinControls.Basic.AvGroupBox avGroupBox2;
        private CYVETO.WinControls.Basic.AvLabel lblStat;
        private CYVETO.EDS.Ciselniky.CiselnikStat cisStat;
        private CYVETO.WinControls.Basic.AvLabel lblOkres;
        private CYVETO.EDS.Ciselniky.CiselnikKodyUzemi cisOkres;
        private CYVETO.WinControls.Basic.AvLabel lblPsc;
        private CYVETO.EDS.Ciselniky.ciselnikPSC ciselnikPsc;
        private CYVETO.WinControls.Basic.AvLabel lblObec;
        private CYVETO.EDS.Base.IsTextBox txtObec;
        private CYVETO.WinControls.Basic.AvLabel lblDorucovaciPosta;
        private CYVETO.EDS.Base.IsTextBox txtDorucovaciPosta;
        private CYVETO.WinControls.Basic.AvLabel lblUlice;
        private CYVETO.EDS.Base.IsTextBox txtUlice;
        private CYVETO.WinControls.Basic.AvLabel lblCisloEvidencni;
        private CYVETO.EDS.Base.IsTextBoxMask txtCisloEvidencni;
        private CYVETO.WinControls.Basic.AvLabel lblCisloPopisne;
        private CYVETO.EDS.Base.IsTextBoxMask txtCisloPopisne;
        private CYVETO.WinControls.Basic.AvLabel lblCisloOrientacni;
        private CYVETO.EDS.Base.IsTextBoxMask txtCisloOrientacni;
        private CYVETO.WinControls.Basic.AvCheckBox chbLiniovaStavba;
        private CYVETO.WinControls.Basic.AvGroupBox avGroupBox4;
        private CYVETO.WinControls.Basic.AvLabel lblMena;
        private CYVETO.EDS.Ciselniky.CiselnikMena cisMena;
        private CYVETO.WinControls.Basic.AvLabel lblKurz;
        private CYVETO.EDS.Base.IsTextBoxMask txtKurz;
        private CYVETO.WinControls.Basic.AvLabel lblPrvniRokFinancovani;
        private CYVETO.EDS.Base.IsTextBoxMask txtPrvniRokFinancovani;
        private CYVETO.WinControls.Basic.AvLabel lblPoslednirokFinancovani;
        private CYVETO.EDS.Base.IsTextBoxMask txtPoslednirokFinancovani;
        private CYVETO.WinControls.Basic.AvLabel lblFormaPoskytnutiDotace;
        private CYVETO.EDS.Ciselniky.DDFormaDotace ddlFormaPoskytnutiDotace;
        private CYVETO.WinControls.Basic.AvPanel panDotace;
        private CYVETO.WinControls.Basic.AvRadioButton rbtDotaceIndividualni;
        private CYVETO.WinControls.Basic.AvRadioButton rbtDotacesystemova;
        private CYVETO.WinControls.Basic.AvPanel panZobrazeni;
        private CYVETO.WinControls.Basic.AvRadioButton rbtZobrazeniVMilionech;
        private CYVETO.WinControls.Basic.AvRadioButton rbtZobrazeniVKorunach;
        private CYVETO.WinControls.Basic.AvCheckBox chbMinimis;
        private CYVETO.WinControls.Basic.AvLabel lblVychoziRokIndikatoru;
        private CYVETO.EDS.Base.IsTextBoxMask txtVychoziRokIndikatoru;
        private CYVETO.WinControls.Basic.AvLabel lblCilovyrokIndikatoru;
        private CYVETO.EDS.Base.IsTextBoxMask txtCilovyrokIndikatoru;
        private CYVETO.WinControls.Basic.AvGroupBox avGroupBox5;
        private CYVETO.WinControls.Basic.AvLabel lblVypracovano;
        private CYVETO.EDS.Base.IsTextBoxDatum txtVypracovano;
        private CYVETO.WinControls.Basic.AvLabel lblPosledniZmena;
        private CYVETO.EDS.Base.IsTextBoxDatum txtPosledniZmena;
        private CYVETO.WinControls.Basic.AvLabel lblDoAplikaceVlozil;
        private CYVETO.EDS.Base.IsTextBox txtDoAplikaceVlozil;
        private CYVETO.WinControls.Basic.AvLabel lblNaZaklade;
        private CYVETO.EDS.Base.IsTextBox txtNaZaklade;
    }
}
