using System;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.WinControls.Znackovani;

namespace CYVETO.LanbeVan.SmlouvyAObjednavky
{
	/// <summary>
	/// Akce dokladu cObjednavka ve workflow. Workflow server není součástí aplikace; akce se zapisují přímo
	/// do dokladu: stavWf "W" - čeká na další krok, "S" - schváleno, "U" - ukončeno, poznamkaWf -
	/// poslední akce a kdo ji provedl.
	/// </summary>
	[ServerSide(ServerMode.Server)]
	public class cObjednavkaSingl : cBaseForSingl
	{
		/// <summary>
		/// Konstruktor
		/// </summary>
		public cObjednavkaSingl()
		{
		}

		#region Akce ve workflow

		/// <summary>
		/// Schváleno ve WF.
		/// </summary>
		[MethodSingl]
		public void SchvalitObjednavkuVeWF(cObjednavka objednavka, SessionOrgData orgData)
		{
			zapisAkci(objednavka, "S", "Schváleno ve WF (" + orgData.LoginName + ")");
		}

		/// <summary>
		/// Předáno k zadání VŘ.
		/// </summary>
		[MethodSingl]
		public void PredatObjednavkuKZadaniVRVeWF(cObjednavka objednavka, SessionOrgData orgData)
		{
			zapisAkci(objednavka, "W", "Předáno k zadání VŘ (" + orgData.LoginName + ")");
		}

		/// <summary>
		/// Potvrzeno zadání VŘ.
		/// </summary>
		[MethodSingl]
		public void PotvrditZadaneVRVeWF(cObjednavka objednavka, SessionOrgData orgData)
		{
			zapisAkci(objednavka, "S", "Potvrzeno zadání VŘ (" + orgData.LoginName + ")");
		}

		/// <summary>
		/// Ukončí doklad ve workflow.
		/// </summary>
		/// <param name="objednavka">Doklad</param>
		/// <param name="cZamestnanec_id">Zaměstnanec, který workflow ukončuje</param>
		/// <param name="techUmisteni">Funkční místo zaměstnance nebo null</param>
		[MethodSingl]
		public void UkoncitObjednavkuVeWF(cObjednavka objednavka, DBGuid cZamestnanec_id, string techUmisteni)
		{
			zapisAkci(objednavka, "U", "Ukončeno ve WF (" + cZamestnanec_id.ToString() + (techUmisteni != null ? ", " + techUmisteni : "") + ")");
		}

		#endregion

		#region Pomocne metody

		/// <summary>
		/// Zapíše stav a akci workflow do uloženého dokladu.
		/// </summary>
		private static void zapisAkci(cObjednavka doklad, string stavWf, string akce)
		{
			cObjednavka ulozit = new cObjednavka(doklad.SessionId);
			ulozit = (cObjednavka)ulozit.ClientLoad(doklad.ID);
			ulozit.StavWf = stavWf;
			ulozit.PoznamkaWf = akce;
			ulozit.ClientSave();
		}

		#endregion
	}
}
