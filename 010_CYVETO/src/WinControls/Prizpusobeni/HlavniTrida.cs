using System;
using CYVETO.Prizpusobeni;
using CYVETO.WinControls.Agendy;

namespace CYVETO.WinControls.Prizpusobeni
{
	/// <summary>
	/// Hlavni trida klienta: drzi nastaveni behu aplikace a vraci prvky GUI (seznam s cudly,
	/// seznam spustenych agend, formular pro sestavy). Aplikace si muze dosadit vlastniho potomka
	/// pres Instance a vracet sve prvky (napr. lehky rezim).
	/// </summary>
	public class HlavniTrida
	{
		#region Instance
		private static HlavniTrida instance = new HlavniTrida();

		/// <summary>
		/// Aktualni instance; aplikace ji muze nahradit svym potomkem pred startem.
		/// </summary>
		public static HlavniTrida Instance
		{
			get { return instance; }
			set { instance = value; }
		}
		#endregion

		#region Nastaveni behu aplikace
		private bool lightMode = false;
		/// <summary>
		/// Lehky rezim (zjednodusene GUI bez panelu nad agendami).
		/// </summary>
		public bool LightMode
		{
			get { return lightMode; }
			set { lightMode = value; }
		}

		private bool bezimSWebovymRozhranim = false;
		/// <summary>
		/// Aplikace bezi za webovym rozhranim (bez oken Windows Forms).
		/// </summary>
		public bool BezimSWebovymRozhranim
		{
			get { return bezimSWebovymRozhranim; }
			set { bezimSWebovymRozhranim = value; }
		}

		private bool nadpisNadAgendouPovolen = true;
		/// <summary>
		/// Nad agendou se zobrazuje panel s nadpisem.
		/// </summary>
		public bool NadpisNadAgendouPovolen
		{
			get { return nadpisNadAgendouPovolen; }
			set { nadpisNadAgendouPovolen = value; }
		}

		private bool poPrihlaseniPrepnoutDoAktualUcRoku = false;
		/// <summary>
		/// Po prihlaseni se prepne do aktualniho ucetniho roku.
		/// </summary>
		public bool PoPrihlaseniPrepnoutDoAktualUcRoku
		{
			get { return poPrihlaseniPrepnoutDoAktualUcRoku; }
			set { poPrihlaseniPrepnoutDoAktualUcRoku = value; }
		}

		private string prefixProCisloSestavy = "";
		/// <summary>
		/// Prefix, ktery se pridava pred cislo sestavy.
		/// </summary>
		public string PrefixProCisloSestavy
		{
			get { return prefixProCisloSestavy; }
			set { prefixProCisloSestavy = value; }
		}

		private IObjektProStareSestavy objektProStareSestavy;
		/// <summary>
		/// Objekt, ktery vraci filtr pro stare (ne obecne) sestavy; null = stare sestavy filtr nemaji.
		/// </summary>
		public IObjektProStareSestavy ObjektProStareSestavy
		{
			get { return objektProStareSestavy; }
			set { objektProStareSestavy = value; }
		}

		/// <summary>
		/// Identifikator aplikace (stejny jako v CYVETOAplication).
		/// </summary>
		public CYVETOAplication.ApplicationIdentifierEnum ApplicationIdentifier
		{
			get { return CYVETOAplication.Instance.ApplicationIdentifier; }
			set { CYVETOAplication.Instance.ApplicationIdentifier = value; }
		}
		#endregion

		#region Prvky GUI
		/// <summary>
		/// Vrati novy seznam s cudly pro agendu.
		/// </summary>
		public virtual ISeznamSCudlySeVsemaVlastnostma VratSeznamSCudly(CYVETO.CYVETOFramework.PraAgenda agenda)
		{
			return new AvSeznamSCudly(agenda);
		}

		/// <summary>
		/// Vrati novy seznam s cudly bez agendy.
		/// </summary>
		public virtual ISeznamSCudlySeVsemaVlastnostma VratSeznamSCudly()
		{
			return new AvSeznamSCudly();
		}

		/// <summary>
		/// Vrati seznam spustenych agend pro hlavni okno; null = hlavni okno pouzije svuj vychozi.
		/// </summary>
		public virtual ISeznamSpustenychAgend VratSeznamSpustenychAgend()
		{
			return null;
		}

		/// <summary>
		/// Vrati novy formular s filtrem pro obecnou sestavu.
		/// </summary>
		public virtual IfrmReportsSeVsemaVlastnostma VratFrmReports()
		{
			return new CYVETO.WinControls.BasicForms.frmFilter();
		}
		#endregion

		#region Udalosti aplikace
		/// <summary>
		/// Nacte informace o serveru pri startu: srovna cas klienta s casem serveru
		/// (Enviroment.ServerInfo.Now).
		/// </summary>
		public virtual void GetServerInfo()
		{
			CYVETO.CYVETOFramework.Enviroment.ServerInfo.SesynchronizujCasSeServerem(CYVETO.CYVETOFramework.cServerInfo_Proxy.GetNow());
		}

		/// <summary>
		/// Volano po odhlaseni uzivatele; zakladni trida nic dalsiho nedela.
		/// </summary>
		public virtual void UzivatelOdhlasen()
		{
		}
		#endregion
	}
}
