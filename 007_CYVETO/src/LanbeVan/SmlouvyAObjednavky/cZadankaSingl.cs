using System;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.WinControls.Znackovani;

namespace CYVETO.LanbeVan.SmlouvyAObjednavky
{
	/// <summary>
	/// Akce dokladu cZadanka ve workflow. Workflow server není součástí aplikace; akce se zapisují přímo
	/// do dokladu: stavWf "W" - čeká na další krok, "S" - schváleno, "U" - ukončeno, poznamkaWf -
	/// poslední akce a kdo ji provedl.
	/// </summary>
	[ServerSide(ServerMode.Server)]
	public class cZadankaSingl : cBaseForSingl
	{
		/// <summary>
		/// Konstruktor
		/// </summary>
		public cZadankaSingl()
		{
		}

		#region Akce ve workflow

		/// <summary>
		/// Schváleno ve WF.
		/// </summary>
		[MethodSingl]
		public void SchvalitZadankuVeWF(cZadanka zadanka, SessionOrgData orgData)
		{
			zapisAkci(zadanka, "S", "Schváleno ve WF (" + orgData.LoginName + ")");
		}

		/// <summary>
		/// Schváleno a předáno na THS.
		/// </summary>
		[MethodSingl]
		public void SchvalitZadankuSPredanimNaTHSVeWF(cZadanka zadanka, SessionOrgData orgData)
		{
			zapisAkci(zadanka, "W", "Schváleno a předáno na THS (" + orgData.LoginName + ")");
		}

		/// <summary>
		/// Schváleno a předáno na IT.
		/// </summary>
		[MethodSingl]
		public void SchvalitZadankuSPredanimNaITVeWF(cZadanka zadanka, SessionOrgData orgData)
		{
			zapisAkci(zadanka, "W", "Schváleno a předáno na IT (" + orgData.LoginName + ")");
		}

		/// <summary>
		/// Ukončí doklad ve workflow.
		/// </summary>
		/// <param name="zadanka">Doklad</param>
		/// <param name="cZamestnanec_id">Zaměstnanec, který workflow ukončuje</param>
		/// <param name="techUmisteni">Funkční místo zaměstnance nebo null</param>
		[MethodSingl]
		public void UkoncitZadankuVeWF(cZadanka zadanka, DBGuid cZamestnanec_id, string techUmisteni)
		{
			zapisAkci(zadanka, "U", "Ukončeno ve WF (" + cZamestnanec_id.ToString() + (techUmisteni != null ? ", " + techUmisteni : "") + ")");
		}

		#endregion

		#region Pomocne metody

		/// <summary>
		/// Zapíše stav a akci workflow do uloženého dokladu.
		/// </summary>
		private static void zapisAkci(cZadanka doklad, string stavWf, string akce)
		{
			cZadanka ulozit = new cZadanka(doklad.SessionId);
			ulozit = (cZadanka)ulozit.ClientLoad(doklad.ID);
			ulozit.StavWf = stavWf;
			ulozit.PoznamkaWf = akce;
			ulozit.ClientSave();
		}

		#endregion
	}
}
