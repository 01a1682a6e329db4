/*
 * Dialog that collects a new hotline report. The constructor loads the current user's row and the
 * module list, fills the read-only boxes and marks the required fields; the caller can then preset
 * the subject. On OK the inputs are checked, copied into a cHlUradovaHL and saved. When that save
 * returns an id and the edited file exists, the file's bytes are sent to the server and a
 * cHlPriloha row links the file to the report. Each instance registers with KontrolaPameti under a
 * fresh guid and unregisters in Dispose, and closing empties the whole control tree.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.Sys.Data;
using System.Data;

namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// Description of frmHlaseniUradove.
	/// </summary>
	public class frmHlaseniUradove : Form, IKontrolaPameti
	{
		private PanelProXPStyle plnHorni;
		private PanelProXPStyle plnDolni;
		private Button btnOK;
		private Button btnZpět;
		private Label lblOrganizace;
		private Label lblVerze;
		private Label lblModul;
		private Label lblRegistroval;
		private ToolTip toolTip;
		private ErrorProvider errorProvider;
		private Label label1;
		private Label label2;
		private TextBox txtPredmet;
		private TextBox txtPopis;
		private System.ComponentModel.IContainer components;
		private TextBox txtVerze;
		private Label label3;
		private DateTimePicker datVzniku;
		private TextBox txtNazevUzlu;
		private TextBox txtCisUzlu;
		private TextBox txtRegistrovalLogin;
		private TextBox txtRegistrovalZamestnanec;
		private Label label4;
		private TextBox txtNahlasilCislo;
		private TextBox txtNahlasilZamestnanec;
		private ComboBox cboModul;
		private DataTable userInfo;
		private Label lblModulKod;
		private Label label5;
		private Label lblFile;
		private cHlUradovaHL cHlUradovaHL;
		private cHlPriloha cHlPriloha;
		private DataTable modul;
		private Icon newIcon;
		private Icon oldIcon;

		//kvůli správě paměti
		public static void VyhazejRekVsechnyCtrlNaCtrl(System.Windows.Forms.Control ctrl)
		{
			// Works depth first, emptying the children before the parent's collection is cleared,
			// so every level of nested controls gets detached. Exceptions are swallowed, and any
			// part of the tree not yet reached is left as it was.
			try
			{
				foreach (Control control in ctrl.Controls)
				{
					VyhazejRekVsechnyCtrlNaCtrl(control);
				}
				
				try
				{
					if(ctrl != null)
					{
						if(ctrl.Controls != null) ctrl.Controls.Clear();
					}
				}
				catch{}
			}
			catch
			{
				
			}
		}

		DBGuid session_ID = null;
		/// <summary>
		/// Key under which this instance is registered in the memory tracking table; it is new for
		/// every form and is removed again in Dispose.
		/// </summary>
		string guid = Guid.NewGuid().ToString();
		string editingFileName = null;

		public frmHlaseniUradove(DBGuid session_ID, string poznamka, string editingFileName)
		{
            InitializeComponent();

			KontrolaPameti.ZapisObjektDoTabulky(guid, "frmHlaseniUradove ");
			this.Closing += new CancelEventHandler(frmHlaseniUradove_Closing);

			this.session_ID = session_ID;
			this.editingFileName = editingFileName; //Soubor, ktery se edituje

			//zobrazeni revuove karicky u chybejiciho udaje
			newIcon = IcoManager.LoadIconFromResource("Images", "sediva.ico");
			string message = "Povinná položka";
			oldIcon = this.errorProvider.Icon;
			errorProvider.Icon = newIcon;
			errorProvider.SetError(this.txtPopis, message);
			errorProvider.SetError(this.txtPredmet, message);
			errorProvider.SetError(this.txtNazevUzlu, message);
			errorProvider.SetError(this.txtRegistrovalLogin, message);
			errorProvider.SetError(this.txtNahlasilCislo, message);
			errorProvider.SetError(this.cboModul, message);
			

			//naplneni labelu daty
			this.userInfo = cBaseDataCommunication.VratTabulkuZSQL(this.session_ID.ToString(), "cUserInfo", this.session_ID);
			this.modul = cBaseDataCommunication.VratTabulkuZSQL("cModul", this.session_ID);

			if (this.userInfo.Rows.Count > 0)
			{
				txtCisUzlu.Text = this.userInfo.Rows[0]["cisUzlu"].ToString();
				txtNazevUzlu.Text = this.userInfo.Rows[0]["nazevUzlu"].ToString();
				txtRegistrovalLogin.Text = this.userInfo.Rows[0]["login"].ToString();
				txtRegistrovalZamestnanec.Text = this.userInfo.Rows[0]["jmenoZamestnance"].ToString();
				txtNahlasilCislo.Text = this.userInfo.Rows[0]["login"].ToString();
				txtNahlasilZamestnanec.Text = this.userInfo.Rows[0]["jmenoZamestnance"].ToString();
			}
			
			if (this.modul.Rows.Count > 0)
			{
				foreach (DataRow row in this.modul.Rows)
				{
						// Items read "code description", and the code is recovered by taking the
						// text before the first space, so a module code that contains a space
						// would not match in btnOK_Click.
						cboModul.Items.Add(row["kodModulu"].ToString() + " " + row["popis"].ToString());
				}
			}
			
			txtVerze.Text = VersionInfo.Aplikace;
			// Server time is stored as text, and btnOK_Click builds DatumVzniku by parsing this
			// text back.
			datVzniku.Text = Enviroment.ServerInfo.Now.ToString();

			txtPopis.Text = poznamka;

			lblFile.Text = this.editingFileName;

			// The report and attachment objects use Session.Current.ID; the session_ID passed in
			// serves only the lookups and error logging.
			if(this.cHlUradovaHL == null)
			{
			    this.cHlUradovaHL = new cHlUradovaHL(Session.Current.ID);
			}
			if(this.cHlPriloha == null)
			{
				this.cHlPriloha = new cHlPriloha(Session.Current.ID);
			}
		}
		
		/// <summary>
		/// Call this after construction to preset the subject.
		/// </summary>
		public void NastavPredmet(string predmet)
		{
			this.txtPredmet.Text = predmet;
		}

		protected override void Dispose( bool disposing )
		{
			try
			{
				// Unregistering runs before disposal; a failure is logged on the client only and
				// never stops the base Dispose.
				KontrolaPameti.OdmazniObjektZTabulky(this.guid);
			}
			catch(Exception ex)
			{
				if(Session.IsClient)
					CYVETOError.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
			}
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.plnHorni = new PanelProXPStyle();
			this.lblFile = new System.Windows.Forms.Label();
			this.cboModul = new System.Windows.Forms.ComboBox();
			this.lblModulKod = new System.Windows.Forms.Label();
			this.datVzniku = new System.Windows.Forms.DateTimePicker();
			this.txtPopis = new System.Windows.Forms.TextBox();
			this.txtPredmet = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.txtNazevUzlu = new System.Windows.Forms.TextBox();
			this.lblRegistroval = new System.Windows.Forms.Label();
			this.lblModul = new System.Windows.Forms.Label();
			this.lblOrganizace = new System.Windows.Forms.Label();
			this.lblVerze = new System.Windows.Forms.Label();
			this.txtVerze = new System.Windows.Forms.TextBox();
			this.txtRegistrovalLogin = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtCisUzlu = new System.Windows.Forms.TextBox();
			this.txtRegistrovalZamestnanec = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtNahlasilCislo = new System.Windows.Forms.TextBox();
			this.txtNahlasilZamestnanec = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.plnDolni = new PanelProXPStyle();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnZpět = new System.Windows.Forms.Button();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.errorProvider = new System.Windows.Forms.ErrorProvider();
			this.plnHorni.SuspendLayout();
			this.plnDolni.SuspendLayout();
			this.SuspendLayout();
			// 
			// plnHorni
			// 
			this.plnHorni.BackColor = System.Drawing.SystemColors.Control;
			this.plnHorni.Controls.Add(this.lblFile);
			this.plnHorni.Controls.Add(this.cboModul);
			this.plnHorni.Controls.Add(this.lblModulKod);
			this.plnHorni.Controls.Add(this.datVzniku);
			this.plnHorni.Controls.Add(this.txtPopis);
			this.plnHorni.Controls.Add(this.txtPredmet);
			this.plnHorni.Controls.Add(this.label2);
			this.plnHorni.Controls.Add(this.label1);
			this.plnHorni.Controls.Add(this.txtNazevUzlu);
			this.plnHorni.Controls.Add(this.lblRegistroval);
			this.plnHorni.Controls.Add(this.lblModul);
			this.plnHorni.Controls.Add(this.lblOrganizace);
			this.plnHorni.Controls.Add(this.lblVerze);
			this.plnHorni.Controls.Add(this.txtVerze);
			this.plnHorni.Controls.Add(this.txtRegistrovalLogin);
			this.plnHorni.Controls.Add(this.label3);
			this.plnHorni.Controls.Add(this.txtCisUzlu);
			this.plnHorni.Controls.Add(this.txtRegistrovalZamestnanec);
			this.plnHorni.Controls.Add(this.label4);
			this.plnHorni.Controls.Add(this.txtNahlasilCislo);
			this.plnHorni.Controls.Add(this.txtNahlasilZamestnanec);
			this.plnHorni.Controls.Add(this.label5);
			this.plnHorni.Dock = System.Windows.Forms.DockStyle.Fill;
			this.plnHorni.Location = new System.Drawing.Point(0, 0);
			this.plnHorni.Name = "plnHorni";
			this.plnHorni.Size = new System.Drawing.Size(400, 318);
			this.plnHorni.TabIndex = 0;
			// 
			// lblFile
			// 
			this.lblFile.Location = new System.Drawing.Point(96, 264);
			this.lblFile.Name = "lblFile";
			this.lblFile.Size = new System.Drawing.Size(284, 32);
			this.lblFile.TabIndex = 11;
			// 
			// cboModul
			// 
			this.cboModul.Location = new System.Drawing.Point(76, 56);
			this.cboModul.Name = "cboModul";
			this.cboModul.Size = new System.Drawing.Size(304, 21);
			this.cboModul.TabIndex = 4;
			this.cboModul.SelectedIndexChanged += new System.EventHandler(this.cboModul_SelectedIndexChanged);
			// 
			// lblModulKod
			// 
			this.lblModulKod.Location = new System.Drawing.Point(356, 60);
			this.lblModulKod.Name = "lblModulKod";
			this.lblModulKod.Size = new System.Drawing.Size(24, 16);
			this.lblModulKod.TabIndex = 10;
			// 
			// datVzniku
			// 
			this.datVzniku.CustomFormat = "dd.MM.yyyy";
			this.datVzniku.Enabled = false;
			this.datVzniku.Location = new System.Drawing.Point(264, 32);
			this.datVzniku.Name = "datVzniku";
			this.datVzniku.Size = new System.Drawing.Size(116, 20);
			this.datVzniku.TabIndex = 3;
			this.datVzniku.Value = new System.DateTime(2004, 1, 13, 0, 0, 0, 0);
			// 
			// txtPopis
			// 
			this.txtPopis.Location = new System.Drawing.Point(76, 192);
			this.txtPopis.MaxLength = 512;
			this.txtPopis.Multiline = true;
			this.txtPopis.Name = "txtPopis";
			this.txtPopis.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtPopis.Size = new System.Drawing.Size(304, 60);
			this.txtPopis.TabIndex = 10;
			this.txtPopis.Text = "";
			// 
			// txtPredmet
			// 
			this.txtPredmet.Location = new System.Drawing.Point(76, 128);
			this.txtPredmet.MaxLength = 512;
			this.txtPredmet.Multiline = true;
			this.txtPredmet.Name = "txtPredmet";
			this.txtPredmet.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtPredmet.Size = new System.Drawing.Size(304, 60);
			this.txtPredmet.TabIndex = 9;
			this.txtPredmet.Text = "";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(8, 192);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(36, 16);
			this.label2.TabIndex = 5;
			this.label2.Text = "Popis:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 132);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(50, 16);
			this.label1.TabIndex = 4;
			this.label1.Text = "Předmět:";
			// 
			// txtNazevUzlu
			// 
			this.txtNazevUzlu.Enabled = false;
			this.txtNazevUzlu.Location = new System.Drawing.Point(188, 8);
			this.txtNazevUzlu.Name = "txtNazevUzlu";
			this.txtNazevUzlu.Size = new System.Drawing.Size(192, 20);
			this.txtNazevUzlu.TabIndex = 1;
			this.txtNazevUzlu.Text = "";
			// 
			// lblRegistroval
			// 
			this.lblRegistroval.AutoSize = true;
			this.lblRegistroval.Location = new System.Drawing.Point(8, 84);
			this.lblRegistroval.Name = "lblRegistroval";
			this.lblRegistroval.Size = new System.Drawing.Size(64, 16);
			this.lblRegistroval.TabIndex = 2;
			this.lblRegistroval.Text = "Registroval:";
			// 
			// lblModul
			// 
			this.lblModul.AutoSize = true;
			this.lblModul.Location = new System.Drawing.Point(8, 60);
			this.lblModul.Name = "lblModul";
			this.lblModul.Size = new System.Drawing.Size(38, 16);
			this.lblModul.TabIndex = 1;
			this.lblModul.Text = "Modul:";
			// 
			// lblOrganizace
			// 
			this.lblOrganizace.AutoSize = true;
			this.lblOrganizace.Location = new System.Drawing.Point(8, 12);
			this.lblOrganizace.Name = "lblOrganizace";
			this.lblOrganizace.Size = new System.Drawing.Size(65, 16);
			this.lblOrganizace.TabIndex = 0;
			this.lblOrganizace.Text = "Organizace:";
			// 
			// lblVerze
			// 
			this.lblVerze.AutoSize = true;
			this.lblVerze.Location = new System.Drawing.Point(8, 36);
			this.lblVerze.Name = "lblVerze";
			this.lblVerze.Size = new System.Drawing.Size(37, 16);
			this.lblVerze.TabIndex = 0;
			this.lblVerze.Text = "Verze:";
			// 
			// txtVerze
			// 
			this.txtVerze.Enabled = false;
			this.txtVerze.Location = new System.Drawing.Point(76, 32);
			this.txtVerze.Name = "txtVerze";
			this.txtVerze.Size = new System.Drawing.Size(92, 20);
			this.txtVerze.TabIndex = 2;
			this.txtVerze.Text = "";
			// 
			// txtRegistrovalLogin
			// 
			this.txtRegistrovalLogin.Enabled = false;
			this.txtRegistrovalLogin.Location = new System.Drawing.Point(76, 80);
			this.txtRegistrovalLogin.Name = "txtRegistrovalLogin";
			this.txtRegistrovalLogin.Size = new System.Drawing.Size(92, 20);
			this.txtRegistrovalLogin.TabIndex = 5;
			this.txtRegistrovalLogin.Text = "";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(176, 36);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(76, 16);
			this.label3.TabIndex = 0;
			this.label3.Text = "Datum vzniku:";
			// 
			// txtCisUzlu
			// 
			this.txtCisUzlu.Enabled = false;
			this.txtCisUzlu.Location = new System.Drawing.Point(76, 8);
			this.txtCisUzlu.Name = "txtCisUzlu";
			this.txtCisUzlu.Size = new System.Drawing.Size(92, 20);
			this.txtCisUzlu.TabIndex = 0;
			this.txtCisUzlu.Text = "";
			// 
			// txtRegistrovalZamestnanec
			// 
			this.txtRegistrovalZamestnanec.Enabled = false;
			this.txtRegistrovalZamestnanec.Location = new System.Drawing.Point(188, 80);
			this.txtRegistrovalZamestnanec.Name = "txtRegistrovalZamestnanec";
			this.txtRegistrovalZamestnanec.Size = new System.Drawing.Size(192, 20);
			this.txtRegistrovalZamestnanec.TabIndex = 6;
			this.txtRegistrovalZamestnanec.Text = "";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(8, 108);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(48, 16);
			this.label4.TabIndex = 2;
			this.label4.Text = "Nahlásil:";
			// 
			// txtNahlasilCislo
			// 
			this.txtNahlasilCislo.Enabled = false;
			this.txtNahlasilCislo.Location = new System.Drawing.Point(76, 104);
			this.txtNahlasilCislo.Name = "txtNahlasilCislo";
			this.txtNahlasilCislo.Size = new System.Drawing.Size(92, 20);
			this.txtNahlasilCislo.TabIndex = 7;
			this.txtNahlasilCislo.Text = "";
			// 
			// txtNahlasilZamestnanec
			// 
			this.txtNahlasilZamestnanec.Enabled = false;
			this.txtNahlasilZamestnanec.Location = new System.Drawing.Point(188, 104);
			this.txtNahlasilZamestnanec.Name = "txtNahlasilZamestnanec";
			this.txtNahlasilZamestnanec.Size = new System.Drawing.Size(192, 20);
			this.txtNahlasilZamestnanec.TabIndex = 8;
			this.txtNahlasilZamestnanec.Text = "";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(8, 264);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(92, 16);
			this.label5.TabIndex = 5;
			this.label5.Text = "Připojený soubor:";
			// 
			// plnDolni
			// 
			this.plnDolni.BackColor = System.Drawing.SystemColors.Control;
			this.plnDolni.Controls.Add(this.btnOK);
			this.plnDolni.Controls.Add(this.btnZpět);
			this.plnDolni.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.plnDolni.Location = new System.Drawing.Point(0, 318);
			this.plnDolni.Name = "plnDolni";
			this.plnDolni.Size = new System.Drawing.Size(400, 40);
			this.plnDolni.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(128, 12);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "&Uložit";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnZpět
			// 
			this.btnZpět.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnZpět.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnZpět.Location = new System.Drawing.Point(208, 12);
			this.btnZpět.Name = "btnZpět";
			this.btnZpět.TabIndex = 0;
			this.btnZpět.Text = "&Zpět";
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// frmHlaseniUradove
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(400, 358);
			this.Controls.Add(this.plnHorni);
			this.Controls.Add(this.plnDolni);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmHlaseniUradove";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Vytvoření nového hotline hlášení (Úřadová hotline)";
			this.plnHorni.ResumeLayout(false);
			this.plnDolni.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The subject, description, node name, both logins and the module text must all be
		/// non-empty. Nothing is trimmed, so input made only of spaces passes.
		/// </summary>
		private bool checkControl()
		{
			bool result = true;

			if(txtPredmet.Text == null || txtPredmet.Text.Length == 0 || 
				txtPopis.Text == null || txtPopis.Text.Length == 0 || 
				txtNazevUzlu.Text.Length == 0 ||
				txtRegistrovalLogin.Text.Length == 0 ||
				txtNahlasilCislo.Text.Length == 0 ||
				cboModul.Text.Length == 0)
			{
				result = false;
			}

			if(! result)
			{
				errorProvider.Icon = oldIcon;
				MessageBox.Show("Některé povinné položky nejsou vyplněny", "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return result;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if(checkControl())
			{
				// The button's own DialogResult already sets OK on click, which would close the
				// dialog; each failure branch below sets None to keep it open for correction.
				this.DialogResult = DialogResult.OK;
				// Rows[0] exists here, because checkControl requires boxes that only this row
				// fills.
				this.cHlUradovaHL.CUzel_id_Organizace = new DBGuid(this.userInfo.Rows[0]["cUzel_id"].ToString());
				this.cHlUradovaHL.CUzivatel_id_Registroval = new DBGuid(this.userInfo.Rows[0]["cUzivatel_id"].ToString());
				this.cHlUradovaHL.CZamestnanec_id_Nahlasil = new DBGuid(this.userInfo.Rows[0]["cZamestnanec_id"].ToString());

				// The module code is taken from the combo text, so typed text is matched too; if no
				// row matches, the dialog stays open.
				this.lblModulKod.Text = this.cboModul.Text.Split(System.Convert.ToChar(" "))[0];
				bool modulNalezen = false;
				foreach (DataRow row in this.modul.Rows)
				{
					if(row["kodModulu"].ToString().Equals(this.lblModulKod.Text))
					{
						this.cHlUradovaHL.CModul_id = new DBGuid(row["id"].ToString());
						modulNalezen = true;
						break;
					}
				}
				if(!modulNalezen)
				{
					MessageBox.Show("Některé povinné položky nejsou vyplněny", "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.DialogResult = DialogResult.None;
					return;
				}

				this.cHlUradovaHL.Popis = new DBString(txtPopis.Text);
				this.cHlUradovaHL.Predmet = new DBString(txtPredmet.Text);
				this.cHlUradovaHL.Verze = new DBString(txtVerze.Text);
				this.cHlUradovaHL.DatumVzniku = new DBDateTime(datVzniku.Text);
				
				try
				{
					// ClientSave returns the new report's id, and the attachment is linked only
					// when that id is non-empty.
					string idHlUr = this.cHlUradovaHL.ClientSave();

					//Soubor projevil zajem o to, aby byl prilozen, proto tak proste se stane
					if(idHlUr != null && idHlUr.Length > 0)
					{
						if(System.IO.File.Exists(this.editingFileName))
						{
							// The file is uploaded to the HotlineFiles server folder under the
							// name from FileUtils.NameOfFileToSave; replaceDirectory false keeps
							// the local directory exactly as given.
							this.SaveToServerDisk(System.IO.Path.GetFileName(this.editingFileName), FileUtils.NameOfFileToSave(System.IO.Path.GetFileName(this.editingFileName)), System.IO.Path.GetDirectoryName(this.editingFileName), "HotlineFiles", false);

							this.cHlPriloha.CHlUradovaHL_id = new DBGuid(idHlUr);
							this.cHlPriloha.NazevPrilohy = new DBString(FileUtils.NameOfFileToSave(System.IO.Path.GetFileName(this.editingFileName)));
							this.cHlPriloha.PuvodniNazevPrilohy = new DBString(System.IO.Path.GetFileName(this.editingFileName));
							this.cHlPriloha.ClientSave();
							this.cHlPriloha.Reset();
						}
						else
						{
							// A missing file only produces a warning; the report stays saved and
							// the success message still follows.
							MessageBox.Show("Příloha <" +  this.editingFileName + "> nebyla nalezena.\n" +
								"Soubor nebude připojen", "LanbeVan - uložení přílohy", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
					}

					System.Windows.Forms.MessageBox.Show("Hlášení úřadové hotline bylo úspěšně vytvořeno.", "LanbeVan - vytvoření hlášení", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				catch(Exception ex)
				{
					// A failure while saving the report or the attachment keeps the dialog open
					// and is logged with the displayed login. The report may already be saved if
					// only the attachment step failed.
					this.DialogResult = DialogResult.None;
					CYVETOError.UserErrors(ex, session_ID, txtRegistrovalLogin.Text);
				}
			}
			else
			{
				this.DialogResult = DialogResult.None;
			}
		}

		/// <summary>
		/// Keeps lblModulKod in step with the selection; btnOK_Click recomputes it before matching.
		/// </summary>
		private void cboModul_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.lblModulKod.Text = this.cboModul.Text.Split(System.Convert.ToChar(" "))[0];
		}
		
		/// <summary>
        /// Uloží soubor na server - jako stream
        /// </summary>
        /// <param name="sFileName">Název souboru</param>
        /// <param name="newFileName">Název souboru na serveru</param>
        /// <param name="sLocalPath">Lokální složka</param>
        /// <param name="sServerPath">Kam se bude ukládat</param>
        /// <param name="replaceDirectory">true- dojde k replace adresare</param>
        public void SaveToServerDisk(string sFileName, string newFileName, string sLocalPath, string sServerPath, bool replaceDirectory)
        {
            
            // sLocalPath is taken relative to the application folder only when replaceDirectory is
            // set.
            if (replaceDirectory)
                sLocalPath = Enviroment.GetAppPath() + @"\" + sLocalPath;
            // DirectoryInfo only normalises the combined path; removing the "\name" part from
            // FullName leaves the absolute folder.
            System.IO.DirectoryInfo FileInfo = new System.IO.DirectoryInfo(sLocalPath + @"\" + sFileName);
            sLocalPath = FileInfo.FullName.ToString().Replace(@"\" + FileInfo.Name, "");
            //Přečte soubor do binárních dat
            System.IO.FileStream fileStream = new System.IO.FileStream(sLocalPath + @"\" + FileInfo.Name, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            System.IO.BinaryReader binReader = new System.IO.BinaryReader(fileStream);
            // The whole file is read into memory, and Convert.ToInt32 throws OverflowException for
            // any file longer than Int32.MaxValue bytes.
            byte[] bData = binReader.ReadBytes(Convert.ToInt32(Convert.ToInt32(binReader.BaseStream.Length)));
            fileStream.Close();
            binReader.Close();
            //Zapiš soubor na server
            cReadServerFile_Proxy.SaveToDisk(newFileName, sServerPath, bData, !replaceDirectory);            
        }

		/// <summary>
		/// Runs on Closing, before Dispose, and leaves the form with an empty control tree.
		/// </summary>
		private void frmHlaseniUradove_Closing(object sender, CancelEventArgs e)
		{
			this.toolTip.RemoveAll();
			frmHlaseniUradove.VyhazejRekVsechnyCtrlNaCtrl(this);
		}
	}
}
