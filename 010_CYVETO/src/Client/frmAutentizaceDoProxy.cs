using System;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;

namespace CYVETO.Client
{
	/// <summary>
	/// Prihlaseni do proxy serveru (odpoved 407): jmeno a heslo, prip. prihlaseni Windows; heslo
	/// lze ulozit pro priste (uklada NetKredence).
	/// </summary>
	public partial class frmAutentizaceDoProxy : AvForm
	{
		public frmAutentizaceDoProxy()
		{
			InitializeComponent();
		}

		#region Vlastnosti
		public string Jmeno
		{
			get { return txtJmeno.Text; }
			set { txtJmeno.Text = value; }
		}

		public string Heslo
		{
			get { return txtHeslo.Text; }
			set { txtHeslo.Text = value; }
		}
		#endregion

		/// <summary>
		/// Zkusi se pripojit bez dialogu: prihlasenim Windows, pak se zadanym (ulozenym) jmenem a heslem.
		/// </summary>
		public bool PrihlasAutomaticky(bool zobrazEx)
		{
			if (NetKredence.PripojSeNaProxy(null, null, false, true, zobrazEx))
				return true;
			if (Jmeno != null && Jmeno.Length > 0)
				return NetKredence.PripojSeNaProxy(Jmeno, Heslo, false, false, zobrazEx);
			return false;
		}

		private void chkWindows_CheckedChanged(object sender, EventArgs e)
		{
			txtJmeno.Enabled = !chkWindows.Checked;
			txtHeslo.Enabled = !chkWindows.Checked;
			chkUlozit.Enabled = !chkWindows.Checked;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			bool pripojeno;
			if (chkWindows.Checked)
				pripojeno = NetKredence.PripojSeNaProxy(true);
			else
				pripojeno = NetKredence.PripojSeNaProxy(Jmeno, Heslo, chkUlozit.Checked);
			if (pripojeno)
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			else
			{
				AvMessageBox.Show("Připojení přes proxy server se nezdařilo.", "Proxy", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void btnStorno_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
	}
}
