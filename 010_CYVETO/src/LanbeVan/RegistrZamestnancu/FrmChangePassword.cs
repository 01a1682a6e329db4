/*
 * Dialog that changes one user's password. The caller first calls NactiPassword with the user's
 * id, which loads a cPassword record into passwd, and every later step reads or writes that
 * record. On OK the form checks the input boxes and asks for confirmation. It can also check the
 * old password through cOverHesloSingl_Proxy. It then hashes and encrypts the new password, saves
 * it with ClientSave and, when ObjektProRefresh is set, refreshes the saved row there.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using CYVETO.WinControls.Basic;
using CYVETO.WinControls.BasicForms;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Security;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.Prizpusobeni;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Errors;
using CYVETO.Rights;
using cOverHesloSingl_Proxy = CYVETO.Rights.cOverHesloSingl_Proxy;

namespace CYVETO.LanbeVan.RegistrZamestnancu
{
	/// <summary>
	/// Summary description for frmChangePassword.
	/// </summary>
	public class frmChangePassword : frmOkZrus
	{
		private System.ComponentModel.Container components = null;

		private AvPictureBox avPictureBox1;
		private AvPictureBox avPictureBox2;		
		private AvPictureBox avPictureBox5;
		protected System.Windows.Forms.TextBox txtPuvodni;
		protected System.Windows.Forms.TextBox txtHeslo1;
		protected System.Windows.Forms.TextBox txtHeslo;
		private System.Windows.Forms.Label lblPuvodni;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;

		/// <summary>
		/// Optional list to refresh after a save; when set it must also implement
		/// IDataGridProAgendu, because uloz casts it to that interface.
		/// </summary>
		public ISeznamSCudlySeVsemaVlastnostma ObjektProRefresh = null;
		/// <summary>
		/// Record of the user being edited; it stays null until NactiPassword runs, and both
		/// overPuvodniHeslo and uloz dereference it.
		/// </summary>
		private cPassword passwd;

		public frmChangePassword()
		{
			InitializeComponent();
			this.NadpisNadForm = "Změna hesla";

			// If the round glyph cannot be converted to a single char, the boxes fall back to the
			// bullet the designer also uses.
			try
			{
				this.txtPuvodni.PasswordChar = Convert.ToChar("●");
				this.txtHeslo.PasswordChar = Convert.ToChar("●");
				this.txtHeslo1.PasswordChar = Convert.ToChar("●");
			}
			catch
			{
				this.txtPuvodni.PasswordChar = '•';
				this.txtHeslo.PasswordChar = '•';
				this.txtHeslo1.PasswordChar = '•';
			}

			// Under the XP style the buttons keep text captions; otherwise they turn popup-style
			// with no text, leaving only the images loaded in InitializeComponent.
			if (Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.XP)
			{
				this.btnOK.Text = "&OK";
				this.btnZrus.Text = "&Zpět";
			}
			else
			{
				this.btnOK.FlatStyle = FlatStyle.Popup;
				this.btnZrus.FlatStyle = FlatStyle.Popup;
				this.btnOK.Text = "";
				this.btnZrus.Text = "";
				this.txtPuvodni.BorderStyle = BorderStyle.FixedSingle;
				this.txtHeslo.BorderStyle = BorderStyle.FixedSingle;
				this.txtHeslo1.BorderStyle = BorderStyle.FixedSingle;
			}

			this.txtPuvodni.Text = "";
			this.txtHeslo.Text = "";
			this.txtHeslo1.Text = "";
		}

		protected override AvForm sestavForm()
		{
			AvForm f = base.sestavForm();
			f.StartPosition = FormStartPosition.CenterScreen;
			f.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			f.MaximizeBox = false;
			f.MinimizeBox = false;
			f.CancelButton = this.btnZrus;
			return f;
		}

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
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmChangePassword));
			this.avPictureBox1 = new CYVETO.WinControls.Basic.AvPictureBox();
			this.txtHeslo1 = new System.Windows.Forms.TextBox();
			this.txtHeslo = new System.Windows.Forms.TextBox();
			this.avPictureBox2 = new CYVETO.WinControls.Basic.AvPictureBox();
			this.avPictureBox5 = new CYVETO.WinControls.Basic.AvPictureBox();
			this.txtPuvodni = new System.Windows.Forms.TextBox();
			this.lblPuvodni = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.DolniPanel.SuspendLayout();
			this.HorniPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(217)), ((System.Byte)(217)), ((System.Byte)(233)));
			this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.btnOK.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Image")));
			this.btnOK.Location = new System.Drawing.Point(98, 9);
			this.btnOK.Name = "btnOK";
			this.btnOK.Text = "";
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnZrus
			// 
			this.btnZrus.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(217)), ((System.Byte)(217)), ((System.Byte)(233)));
			this.btnZrus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.btnZrus.Image = ((System.Drawing.Image)(resources.GetObject("btnZrus.Image")));
			this.btnZrus.Location = new System.Drawing.Point(178, 9);
			this.btnZrus.Name = "btnZrus";
			this.btnZrus.Text = "";
			// 
			// DolniPanel
			// 
			this.DolniPanel.Location = new System.Drawing.Point(0, 144);
			this.DolniPanel.Name = "DolniPanel";
			this.DolniPanel.Size = new System.Drawing.Size(352, 40);
			this.DolniPanel.TabIndex = 1;
			// 
			// HorniPanel
			// 
			this.HorniPanel.Controls.Add(this.label2);
			this.HorniPanel.Controls.Add(this.label1);
			this.HorniPanel.Controls.Add(this.lblPuvodni);
			this.HorniPanel.Controls.Add(this.txtPuvodni);
			this.HorniPanel.Controls.Add(this.avPictureBox5);
			this.HorniPanel.Controls.Add(this.txtHeslo1);
			this.HorniPanel.Controls.Add(this.txtHeslo);
			this.HorniPanel.Controls.Add(this.avPictureBox1);
			this.HorniPanel.Name = "HorniPanel";
			this.HorniPanel.Size = new System.Drawing.Size(352, 144);
			this.HorniPanel.TabIndex = 0;
			// 
			// avPictureBox1
			// 
			this.avPictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("avPictureBox1.BackgroundImage")));
			this.avPictureBox1.Location = new System.Drawing.Point(200, -48);
			this.avPictureBox1.Name = "avPictureBox1";
			this.avPictureBox1.Size = new System.Drawing.Size(160, 200);
			this.avPictureBox1.Skryta = true;
			this.avPictureBox1.TabIndex = 9;
			this.avPictureBox1.TabStop = false;
			// 
			// txtHeslo1
			// 
			this.txtHeslo1.BackColor = System.Drawing.Color.White;
			this.txtHeslo1.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.txtHeslo1.Location = new System.Drawing.Point(128, 72);
			this.txtHeslo1.Name = "txtHeslo1";
			this.txtHeslo1.PasswordChar = '•';
			this.txtHeslo1.Size = new System.Drawing.Size(176, 20);
			this.txtHeslo1.TabIndex = 2;
			this.txtHeslo1.Text = "";
			// 
			// txtHeslo
			// 
			this.txtHeslo.BackColor = System.Drawing.Color.White;
			this.txtHeslo.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.txtHeslo.Location = new System.Drawing.Point(128, 48);
			this.txtHeslo.Name = "txtHeslo";
			this.txtHeslo.PasswordChar = '•';
			this.txtHeslo.Size = new System.Drawing.Size(176, 20);
			this.txtHeslo.TabIndex = 1;
			this.txtHeslo.Text = "";
			// 
			// avPictureBox2
			// 
			this.avPictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("avPictureBox2.Image")));
			this.avPictureBox2.Location = new System.Drawing.Point(0, 0);
			this.avPictureBox2.Name = "avPictureBox2";
			this.avPictureBox2.Size = new System.Drawing.Size(29, 28);
			this.avPictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.avPictureBox2.Skryta = true;
			this.avPictureBox2.TabIndex = 11;
			this.avPictureBox2.TabStop = false;
			// 
			// avPictureBox5
			// 
			this.avPictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("avPictureBox5.Image")));
			this.avPictureBox5.Location = new System.Drawing.Point(4, 112);
			this.avPictureBox5.Name = "avPictureBox5";
			this.avPictureBox5.Size = new System.Drawing.Size(29, 28);
			this.avPictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.avPictureBox5.Skryta = true;
			this.avPictureBox5.TabIndex = 18;
			this.avPictureBox5.TabStop = false;
			// 
			// txtPuvodni
			// 
			this.txtPuvodni.BackColor = System.Drawing.Color.White;
			this.txtPuvodni.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.txtPuvodni.Location = new System.Drawing.Point(128, 24);
			this.txtPuvodni.Name = "txtPuvodni";
			this.txtPuvodni.PasswordChar = '•';
			this.txtPuvodni.Size = new System.Drawing.Size(176, 20);
			this.txtPuvodni.TabIndex = 0;
			this.txtPuvodni.Text = "";
			// 
			// lblPuvodni
			// 
			this.lblPuvodni.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblPuvodni.Location = new System.Drawing.Point(16, 25);
			this.lblPuvodni.Name = "lblPuvodni";
			this.lblPuvodni.Size = new System.Drawing.Size(104, 16);
			this.lblPuvodni.TabIndex = 20;
			this.lblPuvodni.Text = "Původní heslo:";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.label1.Location = new System.Drawing.Point(16, 73);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 21;
			this.label1.Text = "Heslo znovu:";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.label2.Location = new System.Drawing.Point(16, 49);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.TabIndex = 22;
			this.label2.Text = "Heslo:";
			// 
			// frmChangePassword
			// 
			this.BackColor = System.Drawing.Color.White;
			this.NadpisNadForm = "Změna hesla";
			this.Name = "frmChangePassword";
			this.Size = new System.Drawing.Size(352, 184);
			this.DolniPanel.ResumeLayout(false);
			this.HorniPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The flag is kept as the visibility of the old-password box and its label; hiding them
		/// also skips the old-password length check and overPuvodniHeslo in btnOK_Click.
		/// </summary>
		public bool OveritPuvodniHeslo
		{
			get
			{
				return this.txtPuvodni.Visible;
			}

			set
			{
				this.txtPuvodni.Visible = value;
				this.lblPuvodni.Visible = value;
			}
		}

		/// <summary>
		/// Must run before OK is pressed. It rejects a null or empty id, loads that user's
		/// cPassword under the current session, shows the login in the title and clears all three
		/// boxes.
		/// </summary>
		public virtual void NactiPassword(string uid)
		{
			if ((uid == null)||(uid == ""))
			{
				throw new Exception("Zadejte ID uživatele!");
			}
			this.passwd = new cPassword(Session.Current.ID);
			this.passwd = (cPassword) this.passwd.ClientLoad(uid);
			this.NadpisNadForm = "Změna hesla pro uživatele: " + this.passwd.Login.ToString();

			this.txtPuvodni.Text = "";
			this.txtHeslo.Text = "";
			this.txtHeslo1.Text = "";
		}

		/// <summary>
		/// Encrypts the login with Cipher, turns the old password into Password(...).Hash text and
		/// encrypts that too, then lets the proxy check both for passwd.ID in the current session.
		/// </summary>
		protected virtual bool overPuvodniHeslo()
		{
			string heslo = this.txtPuvodni.Text;
			Cipher cp = new CYVETO.CYVETOFramework.Security.Cipher();
			string login = cp.Encrypt(this.passwd.Login.ToString());
			CYVETO.CYVETOFramework.Security.Password p = new CYVETO.CYVETOFramework.Security.Password(heslo);
			heslo = p.Hash.ToString();
			heslo = cp.Encrypt(heslo);

			return cOverHesloSingl_Proxy.Zkontroluj(
				(DBString)login,
				(DBString)heslo,
				this.passwd.ID,
				CYVETOFramework.Session.Current.ID);
		}


		/// <summary>
		/// The new password goes through the same hash-then-encrypt steps as in overPuvodniHeslo
		/// before it is stored in Heslo.
		/// </summary>
		protected virtual void uloz()
		{
			string heslo = this.txtHeslo.Text;
			Password p = new Password(heslo);
			heslo = p.Hash.ToString();
			Cipher cp = new Cipher();
			heslo = cp.Encrypt(heslo);
			this.passwd.Heslo = (DBString)heslo;

			// The id returned by ClientSave is the one the refresh below looks up.
			this.passwd.ID = this.passwd.ClientSave();

			//Musim aktualizovat, nové heslo do nadřazeného agendy!!
			if(this.ObjektProRefresh != null)
			{
				((IDataGridProAgendu)this.ObjektProRefresh).RefreshRow(passwd.ID);
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Keeps the dialog open on every early return; only a successful save sets OK. btnOK has
			// no DialogResult of its own: under Mono the form's DialogResult closes a modal dialog as
			// soon as it is set, before this handler could set None again.
			this.Thisform.DialogResult = DialogResult.None;

			// Each new-password box, and the old one when OveritPuvodniHeslo is on, needs at least
			// 4 characters: "abc" stops here, while "abcd" passes on to the match check.
			if(txtHeslo.Text == null || txtHeslo.Text.Length < 4 || txtHeslo1.Text == null || txtHeslo1.Text.Length < 4
				|| (OveritPuvodniHeslo && (txtPuvodni.Text == null || txtPuvodni.Text.Length < 4)))
			{
				AvMessageBox.Show("Položky musejí mít vyplněné alespoň 4 znaky.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			if(txtHeslo.Text != txtHeslo1.Text)
			{
				AvMessageBox.Show("Zadaná hesla nejsou shodná!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			try
			{
				// The old password is checked only after the user confirms; answering No leaves
				// the dialog open with nothing saved.
				if(DialogResult.Yes == AvMessageBox.Show("Opravdu si přejete heslo změnit?", "Info", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
				{
					if((!OveritPuvodniHeslo)||(overPuvodniHeslo()))
					{
						uloz();
						this.Thisform.DialogResult = DialogResult.OK;
					}
					else
					{
						AvMessageBox.Show("Původní heslo není správné!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
			catch(Exception ex)
			{
				// An exception from the check or the save is reported here; DialogResult stays
				// None, so the dialog remains open.
				CYVETOErrors.UserErrors(ex);
			}
		}
	}
}
