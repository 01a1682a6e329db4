using System;
using System.IO;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.WinControls.Basic;

namespace CYVETO.DMS
{
	/// <summary>
	/// Práce klienta s dokumenty v DMS: načtení dokumentu ze skeneru, zobrazení, uložení na disk,
	/// podpis a časové razítko. Skener, podpisový certifikát ani časová autorita nejsou součástí
	/// aplikace: skenovaný dokument se vybírá ze souboru a podpis s razítkem se zaznamenají u
	/// dokumentu.
	/// </summary>
	public static class EloUtils
	{
		#region Navratova hodnota podpisu

		/// <summary>
		/// Výsledek podepsání nebo orazítkování dokumentu.
		/// </summary>
		public class PodepsatNeboOrazitkovatDokumentZElaBack
		{
			/// <summary>
			/// Dokument byl podepsán (nebo orazítkován)
			/// </summary>
			public bool Podepsano;

			/// <summary>
			/// Dokument byl opatřen časovým razítkem
			/// </summary>
			public bool Orazitkovano;

			/// <summary>
			/// Dokument byl zařazen do elektronické výpravny
			/// </summary>
			public bool Zarazeno;
		}

		#endregion

		#region Metody

		/// <summary>
		/// Načte dokument ze skeneru (soubor vybraný uživatelem), případně ho podepíše a orazítkuje.
		/// </summary>
		/// <param name="dokument">Záznam o dokumentu, ke kterému se soubor načítá</param>
		/// <param name="nazev">Vrací název načteného souboru</param>
		/// <param name="podepsat">Dokument podepsat</param>
		/// <param name="orazitkovat">Dokument opatřit časovým razítkem</param>
		/// <param name="zeSkeneru">Dokument se načítá ze skeneru</param>
		/// <param name="zarazovatDoVysledku">Zařadit dokument do elektronické výpravny</param>
		/// <returns>Cesta k souboru s dokumentem</returns>
		public static string PodepsatAOrazitkovatDokument(cDokumentDMS dokument, ref string nazev, bool podepsat, bool orazitkovat, bool zeSkeneru, bool zarazovatDoVysledku)
		{
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.Title = zeSkeneru ? "Naskenovaný dokument" : "Dokument";
				if (dlg.ShowDialog() != DialogResult.OK)
					throw new OnlyMessageBoxException("Nebyl vybrán žádný dokument.");
				nazev = Path.GetFileName(dlg.FileName);
				dokument.Podepsano = podepsat;
				dokument.Orazitkovano = orazitkovat;
				dokument.Vypravit = zarazovatDoVysledku;
				return dlg.FileName;
			}
		}

		/// <summary>
		/// Uloží dokument z DMS do souboru vybraného uživatelem.
		/// </summary>
		/// <returns>Cesta k uloženému souboru nebo null, pokud uživatel ukládání zrušil</returns>
		public static string SaveEloDocToFile(cDokumentDMS dokument)
		{
			EloDocument doc = posledniDokument(dokument);
			using (SaveFileDialog dlg = new SaveFileDialog())
			{
				dlg.FileName = doc.FileName;
				if (dlg.ShowDialog() != DialogResult.OK)
					return null;
				File.WriteAllBytes(dlg.FileName, doc.Content);
				return dlg.FileName;
			}
		}

		/// <summary>
		/// Stáhne dokument do dočasného adresáře a zobrazí ho v přidružené aplikaci.
		/// </summary>
		/// <param name="cDokumentDMS_id">Záznam o dokumentu</param>
		public static void ShowEloDoc(string cDokumentDMS_id)
		{
			cDokumentDMS dokument = new cDokumentDMS(Session.Current.ID);
			dokument = (cDokumentDMS)dokument.ClientLoad(cDokumentDMS_id);
			EloDocument doc = posledniDokument(dokument);
			string soubor = Path.Combine(Path.GetTempPath(), doc.FileName);
			File.WriteAllBytes(soubor, doc.Content);
			System.Diagnostics.Process.Start(soubor);
		}

		/// <summary>
		/// Zobrazí stav elektronického podpisu a časového razítka dokumentu.
		/// </summary>
		public static void CheckSign(EloDocFrmParametr parametr)
		{
			cDokumentDMS dokument = parametr.activeDokument;
			string text = (dokument == null || !dokument.Podepsano.ToBoolean()) ? "Dokument není elektronicky podepsán." : "Dokument je elektronicky podepsán"
				+ (dokument.Orazitkovano.ToBoolean() ? " a opatřen časovým razítkem." : ", časové razítko chybí.");
			AvMessageBox.Show(text, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Podepíše nebo jen orazítkuje dokument uložený v DMS a případně ho zařadí do elektronické
		/// výpravny.
		/// </summary>
		/// <param name="parametr">Dokument, se kterým se pracuje</param>
		/// <param name="pouzeRazitko">Jen časové razítko</param>
		/// <param name="zarazovatDoVysledku">Zařadit do elektronické výpravny</param>
		/// <param name="orazitkovatPrazdne">Orazítkovat i dokument bez podpisu</param>
		public static PodepsatNeboOrazitkovatDokumentZElaBack PodepsatNeboOrazitkovatDokumentZEla(EloDocFrmParametr parametr, bool pouzeRazitko, bool zarazovatDoVysledku, bool orazitkovatPrazdne)
		{
			PodepsatNeboOrazitkovatDokumentZElaBack ret = new PodepsatNeboOrazitkovatDokumentZElaBack();
			cDokumentDMS dokument = parametr.activeDokument;
			if (dokument == null)
				return ret;
			if (!pouzeRazitko)
				dokument.Podepsano = true;
			if (dokument.Podepsano.ToBoolean() || orazitkovatPrazdne)
				dokument.Orazitkovano = true;
			if (zarazovatDoVysledku)
				dokument.Vypravit = true;
			dokument.ClientSave();
			ret.Podepsano = true;
			ret.Orazitkovano = dokument.Orazitkovano.ToBoolean();
			ret.Zarazeno = zarazovatDoVysledku;
			return ret;
		}

		#endregion

		#region Pomocne metody

		/// <summary>
		/// Poslední (platný) dokument záznamu v DMS.
		/// </summary>
		private static EloDocument posledniDokument(cDokumentDMS dokument)
		{
			BaseDocContainer zaznam = EloClientSingle_Proxy.GetDocumentById(Session.Current.ID, dokument.DmsID) as BaseDocContainer;
			if (zaznam == null || zaznam.Documents.Count == 0)
				throw new OnlyMessageBoxException("Dokument nebyl v DMS nalezen.");
			return zaznam.Documents[zaznam.Documents.Count - 1];
		}

		#endregion
	}
}
