using System;
using System.Data;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.DMS
{
	/// <summary>
	/// Přejmenování záznamu o dokumentu.
	/// </summary>
	public partial class frmDokumentyDetail : frmOkZrus
	{
		private cDokumentDMS dokument;

		/// <summary>
		/// Seznam, který se po uložení obnoví
		/// </summary>
		public ISeznamSCudly objektProRefresh;

		public frmDokumentyDetail()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Načte záznam o dokumentu do formuláře.
		/// </summary>
		public void Nacti(string id, DataRow dr)
		{
			dokument = new cDokumentDMS(Session.Current.ID);
			dokument = (cDokumentDMS)dokument.ClientLoad(id);
			txtNazev.Text = dokument.Nazev.ToString();
		}

		/// <summary>
		/// Uloží nový název; prázdný název nelze uložit.
		/// </summary>
		protected override void btnOK_Click(object sender, EventArgs e)
		{
			base.btnOK_Click(sender, e);
			if (txtNazev.Text.Trim().Length == 0)
			{
				this.Thisform.DialogResult = DialogResult.None;
				return;
			}
			dokument.Nazev = txtNazev.Text.Trim();
			dokument.ClientSave();
			if (objektProRefresh != null)
				objektProRefresh.RefreshRow(dokument.ID);
		}
	}
}
