using System;
using System.IO;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.DMS
{
	/// <summary>
	/// Formulář pro vložení dokumentu do DMS: po OK se vybraný soubor uloží do záznamu v DMS a
	/// zapíše se záznam o dokumentu; nový hlavní dokument se naváže na entitu.
	/// </summary>
	public partial class frmDokumentyElo : frmOkZrus
	{
		#region Fields

		/// <summary>
		/// Dokument, se kterým formulář pracuje
		/// </summary>
		protected EloDocFrmParametr parametr;

		private PraAgenda agenda;

		#endregion

		#region Constructors

		public frmDokumentyElo()
		{
			InitializeComponent();
		}

		public frmDokumentyElo(EloDocFrmParametr parametr)
			: this()
		{
			this.parametr = parametr;
		}

		#endregion

		#region Metody

		/// <summary>
		/// Zobrazí formulář v agendě; po uložení se seznam agendy obnoví.
		/// </summary>
		public override void ShowAsForm(PraAgenda agenda)
		{
			this.agenda = agenda;
			base.ShowAsForm(agenda);
		}

		private void btnProchazet_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				if (dlg.ShowDialog() == DialogResult.OK)
					txtSoubor.Text = dlg.FileName;
			}
		}

		/// <summary>
		/// Uloží soubor do DMS a zavře se; bez existujícího souboru zůstane formulář otevřený.
		/// </summary>
		protected override void btnOK_Click(object sender, EventArgs e)
		{
			base.btnOK_Click(sender, e);
			if (!File.Exists(txtSoubor.Text))
			{
				CYVETO.WinControls.Basic.AvMessageBox.Show("Vyberte soubor s dokumentem.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.Thisform.DialogResult = DialogResult.None;
				return;
			}

			cDokumentDMS dokument = parametr.activeDokument;
			BaseDocContainer zaznam = (parametr.activeContainer != null) ? parametr.activeContainer : parametr.primaryContainer;
			bool hlavni = dokument.TypDokumentu.IsNull || dokument.TypDokumentu.ToInt32() == 0;
			if (chkZaradit.Checked)
				dokument.Vypravit = true;
			EloUtilsServer.CheckinFileToELO(dokument, zaznam, Path.GetFileName(txtSoubor.Text), txtSoubor.Text, null, hlavni, Session.Current.ID);

			// Nový hlavní dokument se naváže na entitu.
			if (hlavni && parametr.primaryEntity != null && parametr.primaryEntity.CDokumentDMS_ID.IsNull)
			{
				IObjectDMS entita = (IObjectDMS)parametr.primaryEntity.ClientLoad(parametr.primaryEntity.ID);
				entita.CDokumentDMS_ID = dokument.ID;
				entita.ClientSave();
				parametr.primaryEntity.CDokumentDMS_ID = dokument.ID;
			}

			if (agenda is AgendaDokumentyElo && hlavni)
				((AgendaDokumentyElo)agenda).SetPrimaryRecord(dokument);
			else if (agenda != null && agenda.Seznam is ISeznamSCudly)
				((ISeznamSCudly)agenda.Seznam).RefreshDataset();
			this.Thisform.Close();
		}

		#endregion
	}
}
