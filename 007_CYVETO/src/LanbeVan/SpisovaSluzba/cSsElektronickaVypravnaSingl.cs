using System;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.DMS;

namespace CYVETO.LanbeVan.SpisovaSluzba
{
	/// <summary>
	/// Serverová obsluha elektronické výpravny spisové služby.
	/// </summary>
	[ServerSide(ServerMode.Server)]
	public class cSsElektronickaVypravnaSingl : cBaseForSingl
	{
		/// <summary>
		/// Konstruktor
		/// </summary>
		public cSsElektronickaVypravnaSingl()
		{
		}

		/// <summary>
		/// Zařadí dokument do elektronické výpravny nebo ho z ní vyřadí.
		/// </summary>
		/// <param name="cDokumentDMS_id">Záznam o dokumentu</param>
		/// <param name="vypravit">true/false nastaví stav, null stav přepne</param>
		/// <param name="sId">Unikátní ID klienta</param>
		/// <returns>true, pokud je dokument po změně zařazen do výpravny</returns>
		[MethodSingl]
		public bool NastavitVypravitNevypravitDokument(string cDokumentDMS_id, bool? vypravit, DBGuid sId)
		{
			cDokumentDMS dokument = new cDokumentDMS(sId);
			dokument = (cDokumentDMS)dokument.ClientLoad(cDokumentDMS_id);
			bool zarazeno = vypravit.HasValue ? vypravit.Value : !dokument.Vypravit.ToBoolean();
			dokument.Vypravit = zarazeno;
			dokument.ClientSave();
			return zarazeno;
		}
	}
}
