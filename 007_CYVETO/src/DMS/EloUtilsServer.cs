using System;
using CYVETO.CYVETOFramework;

namespace CYVETO.DMS
{
	/// <summary>
	/// Ukládání souborů do DMS se záznamem o dokumentu.
	/// </summary>
	public static class EloUtilsServer
	{
		/// <summary>
		/// Vloží soubor jako dokument do záznamu DMS, záznam uloží do DMS a uloží záznam o dokumentu
		/// (název, ID v DMS, typ dokumentu a vazba na písemnost).
		/// </summary>
		/// <param name="dokument">Záznam o dokumentu; nový dostane ID při uložení</param>
		/// <param name="zaznam">Záznam v DMS</param>
		/// <param name="popis">Popis dokumentu, použije se jako název, pokud není zadán</param>
		/// <param name="soubor">Soubor s dokumentem</param>
		/// <param name="nazev">Název dokumentu nebo null</param>
		/// <param name="hlavni">true - hlavní dokument, false - doplňující</param>
		/// <param name="sId">Unikátní ID klienta</param>
		public static void CheckinFileToELO(cDokumentDMS dokument, BaseDocContainer zaznam, string popis, string soubor, string nazev, bool hlavni, DBGuid sId)
		{
			// Soubor už může být v záznamu (načtený před voláním); jinak se načte teď.
			bool nacten = false;
			foreach (EloDocument d in zaznam.Documents)
			{
				if (d.FileName == System.IO.Path.GetFileName(soubor))
					nacten = true;
			}
			if (!nacten)
				new EloDocument(zaznam).InputDocFile(soubor);
			EloArchiv.Uloz(zaznam);

			dokument.DmsID = zaznam.DmsID;
			dokument.Nazev = String.IsNullOrEmpty(nazev) ? popis : nazev;
			dokument.Typ = zaznam.DocumentType;
			if (dokument.TypDokumentu.IsNull)
				dokument.TypDokumentu = (hlavni && dokument.CDokumentDMS_id.IsNull) ? 0 : 1;
			if (dokument.Deleted.IsNull)
				dokument.Deleted = "N";
			dokument.ID = dokument.ClientSave();
		}
	}
}
