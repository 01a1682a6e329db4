using System;
using System.Collections;
using System.Data;
using System.Security.Principal;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.CYVETODataProviders;
using CYVETO.CYVETOFramework.CYVETODataProviders.Utils;
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.Rights;
using CYVETO.Sys;
using CYVETO.WinControls.Basic;

namespace CYVETO
{
	/// <summary>
	/// Prihlasovaci dialog: jmeno, heslo, databaze (alias) a prihlaseni jako uzivatel Windows.
	/// Uspesne prihlaseni zapise do databaze zaznam cLogin a nastavi Session.Current na jeho ID;
	/// neuspesne necha Session.Current.ID prazdne (cLoginTools se pak zepta znovu).
	/// </summary>
	public partial class frmLogin : AvForm
	{
		#region Promenne
		private const string sekceNastaveni = @"Login\";
		private SessionConnectInfoCollection databaze;
		private bool autoLogin;
		private bool isAutoLogin;
		private bool ldapLogin;
		private string ldapUser;
		private string ldapRoles;
		#endregion

		public frmLogin()
		{
			InitializeComponent();
		}

		#region Vlastnosti
		/// <summary>
		/// Zkusit se prihlasit bez dialogu (pri startu aplikace).
		/// </summary>
		public bool AutoLogin
		{
			get { return autoLogin; }
			set { autoLogin = value; }
		}

		/// <summary>
		/// NactiLogin prihlasil uzivatele bez dialogu.
		/// </summary>
		public bool IsAutoLogin
		{
			get { return isAutoLogin; }
		}

		/// <summary>
		/// Uzivatel prisel z jednotneho prihlaseni (LDAPUser, LDAPRoles).
		/// </summary>
		public bool LDAPLogin
		{
			get { return ldapLogin; }
			set { ldapLogin = value; }
		}

		public string LDAPUser
		{
			get { return ldapUser; }
			set { ldapUser = value; }
		}

		/// <summary>
		/// Role uzivatele z jednotneho prihlaseni oddelene carkou.
		/// </summary>
		public string LDAPRoles
		{
			get { return ldapRoles; }
			set { ldapRoles = value; }
		}
		#endregion

		#region Nacteni
		/// <summary>
		/// Naplni seznam databazi a posledni jmeno a databazi a zkusi se prihlasit bez dialogu:
		/// automat vzdy (udaje ze serveru), pri AutoLogin jednotne prihlaseni nebo naposledy
		/// pouzite prihlaseni uzivatele Windows.
		/// </summary>
		public void NactiLogin()
		{
			isAutoLogin = false;
			databaze = cServerInfo_Proxy.GetDbCollection();
			cbxDatabaze.Items.Clear();
			if (databaze != null)
			{
				foreach (string alias in databaze.Keys)
					cbxDatabaze.Items.Add(alias);
			}
			string posledniDatabaze = AvClientAppConfigSingl.GetProperty(sekceNastaveni + "Databaze", null);
			if (posledniDatabaze == null || !cbxDatabaze.Items.Contains(posledniDatabaze))
			{
				NH_String_String_String_ServerDBName vychozi = cServerInfo_Proxy.GetDefaultDbInfo();
				posledniDatabaze = vychozi == null ? null : vychozi.RetValue;
			}
			if (posledniDatabaze != null && cbxDatabaze.Items.Contains(posledniDatabaze))
				cbxDatabaze.SelectedItem = posledniDatabaze;
			else if (cbxDatabaze.Items.Count > 0)
				cbxDatabaze.SelectedIndex = 0;

			txtLogin.Text = AvClientAppConfigSingl.GetProperty(sekceNastaveni + "Jmeno", "");
			chkWindows.Checked = AvClientAppConfigSingl.GetProperty(sekceNastaveni + "Windows", "False") == "True";
			nastavWindows();

			if (ldapLogin)
			{
				txtLogin.Text = ldapUser;
				if (autoLogin)
					isAutoLogin = prihlas(ldapUser, "", true, false);
			}
			else if (cbxDatabaze.SelectedItem != null)
			{
				// Automat (davka, testovaci automat) se prihlasi prihlasovacimi udaji ze serveru pro
				// vybranou databazi, i kdyz se neprihlasuje pri startu.
				bool automatPrihlasit = (AvTrace.UserType == AvTrace.UserTypeEnum.BATCHLOG || AvTrace.UserType == AvTrace.UserTypeEnum.TestAutomat)
					&& AvTrace.Automat.AutomatickyZalogovat;
				CYVETODataProviderAutoLoginParams automat = null;
				if (automatPrihlasit
					&& CYVETODataProviderServerOnlyCache.Instance.DefinedCYVETODataProvidersAutoLoginParamsCollection.Exists((string)cbxDatabaze.SelectedItem))
				{
					automat = CYVETODataProviderServerOnlyCache.Instance.DefinedCYVETODataProvidersAutoLoginParamsCollection.Get((string)cbxDatabaze.SelectedItem);
				}
				if (automat != null)
					isAutoLogin = prihlas(automat.UserName, automat.Password, false, false);
				else if (autoLogin && chkWindows.Checked)
					isAutoLogin = prihlas(WindowsIdentity.GetCurrent().Name, "", true, false);
			}
		}
		#endregion

		#region Dialog
		/// <summary>
		/// Zobrazi dialog; OK zkusi prihlasit. Vraci DialogResult dialogu.
		/// </summary>
		public DialogResult ShowAsDialog()
		{
			txtHeslo.Text = "";
			return this.ShowDialog();
		}

		private void nastavWindows()
		{
			if (chkWindows.Checked)
				txtLogin.Text = WindowsIdentity.GetCurrent().Name;
			txtLogin.Enabled = !chkWindows.Checked;
			txtHeslo.Enabled = !chkWindows.Checked;
		}

		private void chkWindows_CheckedChanged(object sender, EventArgs e)
		{
			nastavWindows();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (cbxDatabaze.SelectedItem == null)
			{
				AvMessageBox.Show("Vyberte databázi.", "Přihlášení", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			Cursor = Cursors.WaitCursor;
			try
			{
				prihlas(txtLogin.Text.Trim(), txtHeslo.Text, chkWindows.Checked, true);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void btnStorno_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
		#endregion

		#region Prihlaseni
		/// <summary>
		/// Zapise prihlaseni (cLogin) do vybrane databaze a nastavi Session.Current. Chybu ukaze,
		/// je-li hlasitePrihlaseni, a vrati false.
		/// </summary>
		private bool prihlas(string login, string heslo, bool windows, bool hlasitePrihlaseni)
		{
			try
			{
				string alias = (string)cbxDatabaze.SelectedItem;
				SessionConnectPublicInfo db = databaze[alias];
				CYVETO.CYVETOFramework.Security.Cipher sifra = new CYVETO.CYVETOFramework.Security.Cipher();

				cLogin obj = new cLogin();
				obj.Login = (DBString)sifra.Encrypt(login);
				// The server receives the password's hash (Password.Hash), as FrmChangePassword sends it.
				obj.Heslo = (DBString)sifra.Encrypt(new CYVETO.CYVETOFramework.Security.Password(heslo).Hash.ToString() ?? "");
				obj.DbServerName = (DBString)db.DBServerName;
				obj.DbName = (DBString)db.DBName;
				obj.Trusted = (DBBool)(windows || ldapLogin);
				obj.Identity = WindowsIdentity.GetCurrent().Name;
				obj.LDAPRoles = (DBString)ldapRoles;
				string id = obj.ClientSave();

				Session.Current.DbAlias = (DBString)alias;
				Session.Current.NastavSiNoveSessionID((DBGuid)id, "CYVETO.frmLogin.prihlas",
					new InnerSession.OnZastupInfoNeed(onZastupInfoNeed), false);

				AvClientAppConfigSingl.SetProperty(sekceNastaveni + "Databaze", alias);
				AvClientAppConfigSingl.SetProperty(sekceNastaveni + "Jmeno", windows ? "" : login);
				AvClientAppConfigSingl.SetProperty(sekceNastaveni + "Windows", windows ? "True" : "False");
				return !Session.Current.ID.IsNull;
			}
			catch (Exception ex)
			{
				Session.Current.NastavSiNoveSessionID((DBGuid)null, "CYVETO.frmLogin.prihlas[chyba]");
				if (hlasitePrihlaseni)
					AvMessageBox.Show("Přihlášení se nezdařilo.\n\r" + ex.Message, "Přihlášení", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				else
					CYVETOErrors.UserErrorsDeveloperOnly(ex);
				return false;
			}
		}

		private InnerSession.ZastupInfo onZastupInfoNeed(InnerSession sender, bool jeKohoZastupovat)
		{
			return OnZastupInfoNeed(sender, jeKohoZastupovat, ldapRoles, ldapLogin || chkWindows.Checked);
		}

		/// <summary>
		/// Ma-li uzivatel dnes koho zastupovat, zepta se, za koho pracuje (sam za sebe = bez
		/// zastupu). Vysledek nese i role a priznak overeni z Windows.
		/// </summary>
		public static InnerSession.ZastupInfo OnZastupInfoNeed(InnerSession sender, bool jeKohoZastupovat, string ldapRoles, bool trusted)
		{
			InnerSession.ZastupInfo ret = new InnerSession.ZastupInfo((DBGuid)null, (DBGuid)null, InnerSession.TypZastupu.None);
			if (jeKohoZastupovat && sender != null)
			{
				CYVETODataCommunication.CYVETODataProviderParameters parametry = new CYVETODataCommunication.CYVETODataProviderParameters();
				parametry.Add("pouzeDnes", true);
				DataTable tbl = CYVETODataCommunication.GetDataTableFromDataStore("cZamestnanecZastupce", sender.ID, null, sender.CZamestnanec_id.ToString(), parametry);

				using (Form dlg = new Form())
				{
					dlg.Text = "Zastupování";
					dlg.FormBorderStyle = FormBorderStyle.FixedDialog;
					dlg.StartPosition = FormStartPosition.CenterScreen;
					dlg.MinimizeBox = false;
					dlg.MaximizeBox = false;
					dlg.ClientSize = new System.Drawing.Size(360, 240);
					Label lbl = new Label();
					lbl.Text = "Pracovat za:";
					lbl.SetBounds(8, 8, 340, 16);
					ListBox lst = new ListBox();
					lst.SetBounds(8, 28, 344, 170);
					lst.Items.Add("(sám za sebe)");
					foreach (DataRow r in tbl.Rows)
						lst.Items.Add((r["titulPred"].ToString() + " " + r["jmeno"].ToString() + " " + r["prijmeni"].ToString() + " " + r["titulZa"].ToString()).Trim());
					lst.SelectedIndex = 0;
					Button ok = new Button();
					ok.Text = "OK";
					ok.DialogResult = DialogResult.OK;
					ok.SetBounds(272, 206, 80, 24);
					dlg.Controls.AddRange(new Control[] { lbl, lst, ok });
					dlg.AcceptButton = ok;
					if (dlg.ShowDialog() == DialogResult.OK && lst.SelectedIndex > 0)
					{
						DataRow r = tbl.Rows[lst.SelectedIndex - 1];
						DBGuid funkcniMisto = tbl.Columns.Contains("cFunkcniMisto_id") ? (DBGuid)r["cFunkcniMisto_id"].ToString() : (DBGuid)null;
						ret = new InnerSession.ZastupInfo((DBGuid)r["cUzivatel_id"].ToString(), funkcniMisto, InnerSession.TypZastupu.SpecificUser);
					}
				}
			}
			ret.LdapRoles = ldapRoles;
			ret.Trusted = trusted;
			return ret;
		}
		#endregion

		/// <summary>
		/// Uvolni dialog z pameti.
		/// </summary>
		public void OdstranSeZPameti()
		{
			this.Dispose();
		}
	}
}
