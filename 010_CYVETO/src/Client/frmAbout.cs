using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using CYVETO.WinControls.Basic;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.Sys;

namespace CYVETO.Client
{
	/// <summary>
	/// Okno O aplikaci: verze aplikace a modulu (jako frmAboutBejvalej), porovnani verzi knihoven
	/// klienta se vzorem na serveru, verze serveru a databaze a vysledky diagnostiky databaze.
	/// Kontroly (ZkontrolujVerze, ZkontrolujDBDiag, KontrolaPoSpusteni) smi bezet ve vedlejsim
	/// vlakne: jen pripravi tabulky a pri nesouladu vyhodi OnlyMessageBoxException; do mrizek se
	/// tabulky daji az pri zobrazeni okna.
	/// </summary>
	public partial class frmAbout : AvForm
	{
		#region Promenne
		private string jmenomodulu = "";
		private DataTable tabVerzi;
		private DataTable tabDiagnostiky;
		#endregion

		/// <summary>
		/// Uvodni "ca" se z nazvu modulu odebere (stejne jako ve frmAboutBejvalej).
		/// </summary>
		public frmAbout(string JmenoModulu)
		{
			jmenomodulu = JmenoModulu == null ? "" : JmenoModulu;
			if (jmenomodulu.StartsWith("ca"))
			{
				jmenomodulu = jmenomodulu.Remove(0, 2);
			}

			InitializeComponent();
			this.Load += new EventHandler(frmAbout_Load);
		}

		#region Zobrazeni
		private void frmAbout_Load(object sender, EventArgs e)
		{
			try
			{
				RefreshValues();
				if (tabVerzi == null)
					nactiVerze();
				if (tabDiagnostiky == null)
					nactiDiagnostiku(false);
				gridVerze.DataSource = tabVerzi;
				gridDiagnostika.DataSource = tabDiagnostiky;
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
			}
		}

		/// <summary>
		/// Popisky modulu zustanou skryte, neni-li zadan nazev modulu.
		/// </summary>
		private void RefreshValues()
		{
			lbVerzeAplikace.Text = VersionInfo.Aplikace;
			if (jmenomodulu != "")
			{
				lbLbNazevModulu.Visible = true;
				lbLbVerzeModulu.Visible = true;
				lbNazevModulu.Visible = true;
				lbVerzeModulu.Visible = true;
				lbNazevModulu.Text = jmenomodulu;
				lbVerzeModulu.Text = VersionInfo.Modul(jmenomodulu);
			}
		}
		#endregion

		#region Verze
		/// <summary>
		/// Sestavi tabulku verzi: pro kazdou knihovnu klienta jeji verzi, verzi ve vzorovem
		/// adresari serveru a na serveru; pod ni skripty databaze.
		/// </summary>
		private void nactiVerze()
		{
			DataTable tab = new DataTable("verze");
			tab.Columns.Add("soubor", typeof(string));
			tab.Columns.Add("klient", typeof(string));
			tab.Columns.Add("vzor", typeof(string));
			tab.Columns.Add("server", typeof(string));

			XmlDocument doc = cVersionInfo.GetVersionInfo(Session.Current.ID);
			XmlNode root = doc.DocumentElement;
			Hashtable vzor = verzeZNody(root.ChildNodes[1]);
			Hashtable server = verzeZNody(root.ChildNodes[2]);
			foreach (XmlNode soubor in root.ChildNodes[0].ChildNodes)
			{
				string jmeno = soubor.Attributes["name"].Value;
				tab.Rows.Add(new object[] { jmeno, soubor.Attributes["version"].Value, vzor[jmeno], server[jmeno] });
			}
			foreach (XmlNode skript in root.ChildNodes[3].ChildNodes)
			{
				tab.Rows.Add(new object[] { "DB " + skript.Attributes["sequence"].Value, null, null, skript.Attributes["version"].Value });
			}
			tabVerzi = tab;
		}

		private static Hashtable verzeZNody(XmlNode noda)
		{
			Hashtable ret = new Hashtable();
			foreach (XmlNode soubor in noda.ChildNodes)
			{
				if (soubor.Attributes != null && soubor.Attributes["name"] != null)
					ret[soubor.Attributes["name"].Value] = soubor.Attributes["version"].Value;
			}
			return ret;
		}

		/// <summary>
		/// Porovna verze knihoven klienta se vzorem na serveru; pri nesouladu vyhodi
		/// OnlyMessageBoxException.
		/// </summary>
		public void ZkontrolujVerze()
		{
			nactiVerze();
			ArrayList rozdilne = new ArrayList();
			foreach (DataRow radek in tabVerzi.Rows)
			{
				if (radek["vzor"] != DBNull.Value && radek["klient"] != DBNull.Value
					&& radek["vzor"].ToString() != radek["klient"].ToString())
				{
					rozdilne.Add(radek["soubor"].ToString());
				}
			}
			if (rozdilne.Count > 0)
			{
				throw new OnlyMessageBoxException("Verze knihoven klienta neodpovídají verzím na serveru ("
					+ String.Join(", ", (string[])rozdilne.ToArray(typeof(string))) + ").");
			}
		}
		#endregion

		#region Diagnostika databaze
		private void nactiDiagnostiku(bool pregenerovat)
		{
			if (AvTrace.BezimBezDatabaze)
			{
				tabDiagnostiky = null;
				return;
			}
			tabDiagnostiky = cDBDiagnostikaSingl_Proxy.VratTabulkuDBDiagnostiky(Session.Current.ID, pregenerovat, !pregenerovat);
		}

		/// <summary>
		/// Nacte vysledky diagnostiky databaze; hlasi-li diagnostika nejake radky, vyhodi
		/// OnlyMessageBoxException.
		/// </summary>
		public void ZkontrolujDBDiag()
		{
			nactiDiagnostiku(false);
			if (tabDiagnostiky != null && tabDiagnostiky.Rows.Count > 0)
			{
				throw new OnlyMessageBoxException("Diagnostika databáze hlásí " + tabDiagnostiky.Rows.Count.ToString() + " upozornění.");
			}
		}

		/// <summary>
		/// Kontrola po spusteni: verze knihoven i diagnostika databaze.
		/// </summary>
		public void KontrolaPoSpusteni()
		{
			ZkontrolujVerze();
			ZkontrolujDBDiag();
		}

		private void btnDiagnostika_Click(object sender, EventArgs e)
		{
			string guid = CYVETO.Prizpusobeni.CYVETOAplication.CekaciOkno.NahodOkno("Probíhá diagnostika databáze...");
			try
			{
				nactiDiagnostiku(true);
				gridDiagnostika.DataSource = tabDiagnostiky;
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
			}
			finally
			{
				CYVETO.Prizpusobeni.CYVETOAplication.CekaciOkno.ShodOkno(guid);
			}
		}
		#endregion

		private void btOK_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Uvolni okno z pameti.
		/// </summary>
		public void OdstranSeZPameti()
		{
			this.Load -= new EventHandler(frmAbout_Load);
			this.Dispose();
		}
	}
}
