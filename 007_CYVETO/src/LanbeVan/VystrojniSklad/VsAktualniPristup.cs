/*
 * Keeps the warehouse the user is logged into in static state for the whole application run, and
 * builds new document numbers from it. GetNewCisloObjednavky, GetNewCisloVydejky,
 * GetNewCisloOpravnehoDokladu and GetNewCisloPrijemky each send a select to the server through
 * cBaseDataCommunication.VratTabulkuZSQL. That select gets the next five-digit suffix, which is
 * then prefixed with the two-digit accounting year, a type code and the warehouse code.
 * JePrihlasen reports or sets Sklad, showing a login dialog on request, and hooks OdhlasSe to the
 * main window's logout event the first time it runs. Agendas registered with
 * PridejZavislostNaAgende make OdhlasSe refuse to log out, and RefreshStatusBarVAgendach pushes
 * InfoText to a given agenda and to every registered one.
 */
using System;
using System.Data;
using System.Collections;

using CYVETO.Client;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Forms;

using CYVETO.LanbeVan.SmlouvyAObjednavky;

namespace CYVETO.LanbeVan.VystrojniSklad
{

	/// <summary>
	/// Pro celý běh aplikace je plně platný sklad, v němž uživatel provádí výstrojní operace. Tento
	/// sklad lze tudíž vždy zjistit pomocí property Sklad prostřednictvím třídy VsAktualniPristup.
	/// </summary>
	public class VsAktualniPristup
	{
		/// <summary>
		/// Set on the first JePrihlasen call so that OdhlasSe is attached to UserLogout once, not
		/// on every call.
		/// </summary>
		private static bool uzSemSeZachytil = false;

		/// <summary>
		/// Backing field of Sklad; null means no warehouse is logged in.
		/// </summary>
		private static cVsSklad sklad;
		/// <summary>
		/// When not null, a successful login in JePrihlasen refreshes this agenda's info bar.
		/// </summary>
		public static PraAgenda AgendaVsFunkce;

	    public VsAktualniPristup()
		{
		}

		/// <summary>
		/// Needs Sklad to be set; otherwise Sklad.ID throws inside the try and the error is
		/// reported and rethrown. Example: accounting year 2024 gives "24", and with typ "OZ",
		/// warehouse code "3" and highest stored suffix "00041" the result is "24OZ300042".
		/// </summary>
		public static string GetNewCisloObjednavky(string typ)
		{
			string sCislo;

			try
			{

				// Takes the last two digits of a four-digit year; a year string shorter than four
				// characters throws here.
				string tmpRok = Session.Current.UcetniRok.ToString().Substring(2,2);
				
				System.Collections.Hashtable table = new System.Collections.Hashtable();
				table.Add("cVsSklad_id",Sklad.ID);
				// Takes the right five characters of every stored number, adds one to their
				// maximum, and left-pads the result with zeros by turning spaces into '0'. With no
				// stored numbers the isnull calls give 0, so the first number is "00001". The
				// maximum is taken over the suffix text, which matches numeric order only while
				// suffixes are zero-padded to five digits.
				table.Add("select","select replace(space(5 - len(cast((isnull(max(isnull(right(cisloObjednavky, 5), 0)), 0) + 1) as varchar(5)))), ' ', '0') + cast((isnull(max(isnull(right(cisloObjednavky, 5), 0)), 0) + 1) as varchar(5)) as poradoveCislo ");
				table.Add("clearFrom","1");

				// The warehouse id goes in as cVsSklad_id, so the sequence is counted for the
				// current warehouse.
				DataTable dsQual = cBaseDataCommunication.VratTabulkuZSQL(null,"cVsObjednavka",Session.Current.ID, null, table);
			
				// Expects exactly one result row; an empty table would throw here.
				string tmpPoradoveCislo = dsQual.Rows[0]["poradoveCislo"].ToString();

				//YYOZ000XXXXX
				sCislo = tmpRok + typ + Sklad.Kod.ToString() + tmpPoradoveCislo;
			}
			catch (Exception ex)
			{
				// Errors are shown to the user with session and login name, then passed on to the
				// caller.
				CYVETOErrors.UserErrors(ex,Session.Current.ID,Session.Current.LoginName);
				throw ex;
			}
			return sCislo;
		}

		/// <summary>
		/// Vrátí volné číslo inventury pro zadaný sklad v aktuálním účetním roce.
		/// </summary>
		public static string VratVolneCisloInventuryProSklad(string cVsSklad_id) {
			string volneCislo = null;

			// Unlike the other number methods, a failure here is reported and swallowed, so the
			// caller gets null instead of an exception.
			try {
				volneCislo = cVsInventuraSingl_Proxy.VratVolneCisloInventuryProSklad(cVsSklad_id, Session.Current.UcetniRok.ToString(), Session.Current.ID);
			}
			catch (Exception x) {
				CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(x, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
			}

			return volneCislo;
		}

	    /// <summary>
	    /// Same numbering scheme as GetNewCisloObjednavky, applied to cisloDokladu of cVsVydejka
	    /// with the caller's druh as type code.
	    /// </summary>
	    public static string GetNewCisloVydejky(string druh)
		{
			string tmpCislo;
			
			try 
			{

				string tmpRok = Session.Current.UcetniRok.ToString().Substring(2,2);
				
				Hashtable table = new Hashtable();
				
				table.Add("cVsSklad_id",Sklad.ID);
				table.Add("clearFrom","1");
				table.Add("select","select replace(space(5 - len(cast((isnull(max(isnull(right(V.cisloDokladu, 5), 0)), 0) + 1) as varchar(5)))), ' ', '0') + cast((isnull(max(isnull(right(V.cisloDokladu, 5), 0)), 0) + 1) as varchar(5)) as poradoveCislo ");

				DataTable dsQual = cBaseDataCommunication.VratTabulkuZSQL(null,"cVsVydejka",Session.Current.ID, null, table);
				
				string tmpPoradoveCislo = dsQual.Rows[0]["poradoveCislo"].ToString();

				//YYODSXXXXX
				tmpCislo = tmpRok + druh + Sklad.Kod.ToString() + tmpPoradoveCislo;
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrors(ex,Session.Current.ID,Session.Current.LoginName);
				throw ex;
			}
			return tmpCislo;
		}

		/// <summary>
		/// Same numbering scheme, over cisloDokladu of cVsOpravnyDoklad.
		/// </summary>
		public static string GetNewCisloOpravnehoDokladu(string druh)
		{
			string tmpCislo;
			
			try 
			{

				string tmpRok = Session.Current.UcetniRok.ToString().Substring(2,2);
				
				System.Collections.Hashtable table = new System.Collections.Hashtable();
				table.Add("cVsSklad_id",Sklad.ID);
				table.Add("select","select replace(space(5 - len(cast((isnull(max(isnull(right(D.cisloDokladu, 5), 0)), 0) + 1) as varchar(5)))), ' ', '0') + cast((isnull(max(isnull(right(D.cisloDokladu, 5), 0)), 0) + 1) as varchar(5)) as poradoveCislo ");
				table.Add("clearFrom","1");

				DataTable dsQual = cBaseDataCommunication.VratTabulkuZSQL(null,"cVsOpravnyDoklad",Session.Current.ID, null, table);
				
				string tmpPoradoveCislo = dsQual.Rows[0]["poradoveCislo"].ToString();

				//YYODSXXXXX
				tmpCislo = tmpRok + druh + Sklad.Kod.ToString() + tmpPoradoveCislo;
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrors(ex,Session.Current.ID,Session.Current.LoginName);
				throw ex;
			}
			return tmpCislo;
		}

	    /// <summary>
	    /// Same numbering scheme, over cisloPrijemky of cVsPrijemka.
	    /// </summary>
	    public static string GetNewCisloPrijemky(string druh)
		{
			string tmpCislo;
			
			try 
			{

				string tmpRok = Session.Current.UcetniRok.ToString().Substring(2,2);
				
				System.Collections.Hashtable table = new System.Collections.Hashtable();
				table.Add("cVsSklad_id",Sklad.ID);
				table.Add("select","select replace(space(5 - len(cast((isnull(max(isnull(right(cisloPrijemky, 5), 0)), 0) + 1) as varchar(5)))), ' ', '0') + cast((isnull(max(isnull(right(cisloPrijemky, 5), 0)), 0) + 1) as varchar(5)) as poradoveCislo ");
				table.Add("clearFrom","1");

				DataTable dsQual = cBaseDataCommunication.VratTabulkuZSQL(null,"cVsPrijemka",Session.Current.ID, null, table);
				
				string tmpPoradoveCislo = dsQual.Rows[0]["poradoveCislo"].ToString();

				//YYODSXXXXX
				tmpCislo = tmpRok + druh + Sklad.Kod.ToString() + tmpPoradoveCislo;
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrors(ex,Session.Current.ID,Session.Current.LoginName);
				throw ex;
			}
			return tmpCislo;
		}

		/// <summary>
		/// Returns the next line number inside one receipt, with no padding or prefix. With rows 1
		/// to 3 stored it returns 4; with none it returns 1.
		/// </summary>
		public static int GetNewCisloPrijemkyRadku(string cVsPrijemka_id)
		{
			try 
			{
				Hashtable table = new Hashtable();
				table.Add("cVsPrijemka_id",cVsPrijemka_id);
				table.Add("select","select (isnull(max(isnull(PR.cisloRadku, 0)), 0) + 1) as cisloRadku ");

				DataTable dsQual = cBaseDataCommunication.VratTabulkuZSQL(null,"cVsPrijemkaRadek",Session.Current.ID, null, table);
			
				string tmpCislo = dsQual.Rows[0]["cisloRadku"].ToString();

				return Convert.ToInt32(tmpCislo);
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrors(ex,Session.Current.ID,Session.Current.LoginName);
				throw ex;
			}
		}

		/// <summary> Vrací true, když je uživatel přihlášen k nějakému skladu.</summary>
		public static bool JePrihlasen() {
			// Only reports the state; never opens the login dialog.
			return JePrihlasen(false);
		}

		/// <summary> Zjistí, zda je uživatel přihlášen k některému skladu. V případě potřeby
		/// jej k nějakému skladu přihlásí dialogem.</summary>
		public static bool JePrihlasen(bool ZkusHoPrihlasit) {
			if (!uzSemSeZachytil) {
				MainMdiContainer.HlavniOknoAplikace.UserLogout += new MainMdiContainer.LoginLogoutDelegate(VsAktualniPristup.OdhlasSe);
				uzSemSeZachytil = true;
			}

			// If the dialog is cancelled or no row is chosen, this earlier state is returned and
			// the previous warehouse stays logged in.
			bool jePrihlasen = (Sklad != null);
			if (!ZkusHoPrihlasit) return jePrihlasen;

			frmPrihlaseniVsSkladu form = new frmPrihlaseniVsSkladu();
			if (form.ShowAsDialog() != System.Windows.Forms.DialogResult.OK) return jePrihlasen;

			DataRow vybrany = form.GridSeznamPristupu.AvROGrid1.CurrentDataRow;
			if (vybrany == null) {
				AvMessageBox.Show("Nebyl vybrán žádny sklad!", "Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return jePrihlasen;
			}

			//nastavíme přístup daný vybraným řádkem
			string skl_id = vybrany["cVsSklad_id"].ToString();
			// Loads the full warehouse object for the selected id and makes it the current Sklad,
			// replacing any earlier one.
			cVsSklad tmpSklad = new cVsSklad(Session.Current.ID);
			tmpSklad = (cVsSklad)tmpSklad.ClientLoad(skl_id);
			Sklad = tmpSklad;

			if(AgendaVsFunkce!=null)
				RefreshStatusBarVAgendach(AgendaVsFunkce);

			return true;
		}

		/// <summary>
		/// Runs on the main window's UserLogout event. While any agenda is registered it throws
		/// with their labels, for example "Nejsou ukončeny tyto agendy: A, B, ". Otherwise it
		/// clears Sklad and the server-side cache.
		/// </summary>
		public static void OdhlasSe()
		{
			IDefiniceAgendy[] agendy = SeznamZavislosti();

			if (agendy != null) {
				string agendyTmp = "Nejsou ukončeny tyto agendy: ";
				for (int i = 0; i < agendy.Length; i++) {
					agendyTmp += agendy[i].Label + ", ";
				}
				throw new UzivateleNelzeOdlogovatException(agendyTmp);
			}
			else {
				Sklad = null;
				VsBusEnvironmentSingl_Proxy.ClearCacheUkladatZbytkoveMeziSkladZamObjednavky();
			}
		}

		/// <summary> Přihlášený sklad uživatele, v němž právě pracuje. Pokud uživatel žádný sklad
		/// nemá přihlášen, je null.</summary>
		public static cVsSklad Sklad 
		{
			get { return sklad; }
			set { sklad = value; }
		}

		/// <summary> Text pro informační pole V AppFrameworku, které je součástí hlavního 
		/// formuláře aplikace? Jakékoliv jiné informační pole zde nemůže přetahovat.
		/// Vždy má stejná pole: kód a název skladu a kód a název střediska.</summary>
		public static string[] InfoText 
		{
			// Always returns two entries, one for warehouse and one for cost centre. With no
			// warehouse the second keeps just its label.
			get 
			{
				string[] infoText = new string[] { "Aktuální sklad: ", "Středisko: " };

				try 
				{
					if (Sklad != null) 
					{
						infoText[0] += Sklad.Kod.ToString() + " " + Sklad.Nazev.ToString();
						infoText[1] += Sklad.StrediskoObjekt.Cislo.ToString() + " " + Sklad.StrediskoObjekt.Nazev.ToString(); 
					} 
					else 
					{
						infoText[0] += "Uživatel není přihlášen k žádnému skladu.";
					}
				}
				catch (Exception x) {
					// Building the diagnostic text can itself throw, for example on Sklad.Kod when
					// Sklad is null, so it has its own handler. In every case the partly filled
					// infoText is still returned.
					try {

						string message = "Nepodařilo se zjistit kód, název a středisko přihlášeného skladu: " + x.Message;
						message += ", sklad = " + ((Sklad == null) ? "null" : Sklad.ToString());
						message += ", sklad.Kod = " + (Sklad.Kod.IsNull ? "null" : Sklad.Kod.ToString());
						message += ", sklad.Nazev = " + (Sklad.Nazev.IsNull ? "null" : Sklad.Nazev.ToString());
						message += ", sklad.StrediskoCislo = " + ((Sklad.StrediskoObjekt.Cislo != (string)null) ? Sklad.StrediskoObjekt.Cislo.ToString() : "null");
						message += ", sklad.StrediskoNazev = " + ((Sklad.StrediskoObjekt.Nazev != (string)null) ? Sklad.StrediskoObjekt.Nazev.ToString() : "null");

						OnlyInformationException ex = new CYVETOFramework.Exceptions.OnlyInformationException(message);
						ex.HlavniChyba = x; //původní chyba se neukáže uživateli, ale bude schovaná v této property
						CYVETOErrors.UserErrors(ex);
					}
					catch (Exception y) 
					{
						CYVETOErrors.UserErrors(y);
					}
				}
				return infoText;
			}
		}

		/// <summary>
		/// Zaregistruje agendu, která vyžaduje trvalý přístup do skladu. Dokud je agenda registrována,
		/// nelze uživatele odhlásit.
		/// </summary>
		/// <param name="agenda">Agenda, která přístup do skladu vyžaduje.</param>
		public static void PridejZavislostNaAgende(IDefiniceAgendy agenda) 
		{
			// The Hashtable indexer gives null for a missing key, so a second agenda with the same
			// ID is ignored and the first one stays.
			if (otevreneAgendy[agenda.ID] == null) 
			{
				otevreneAgendy.Add(agenda.ID, agenda);
			}
		}

		/// <summary>
		/// Removes by ID, so any agenda object with the same ID releases the entry.
		/// </summary>
		public static void UberZavislostNaAgende(IDefiniceAgendy agenda) 
		{
			if (otevreneAgendy[agenda.ID] != null) 
			{
				otevreneAgendy.Remove(agenda.ID);
			}
		}

		/// <summary> Zjistí, zda stále běží agendy vyžadující trvalý přístup do skladu.</summary>
		public static IDefiniceAgendy[] SeznamZavislosti() 
		{
			// Returns null, not an empty array, when nothing is registered; callers test for null.
			IDefiniceAgendy[] agendy = null;
			if (otevreneAgendy.Count > 0) 
			{
				// The array is a PraAgenda[], so each registered agenda must be a PraAgenda or the
				// assignment below throws. The order follows Hashtable enumeration and is not
				// fixed.
				agendy = new PraAgenda[otevreneAgendy.Count];
				IDictionaryEnumerator enumerator = otevreneAgendy.GetEnumerator();
				int i = 0;
				while (enumerator.MoveNext()) 
				{
					agendy[i++] =  (IDefiniceAgendy)enumerator.Value;
				}
			}
			return agendy;
		}


		/// <summary>
		/// Registered agendas keyed by their ID, shared by the whole process; a non-empty table
		/// blocks OdhlasSe.
		/// </summary>
		private static Hashtable otevreneAgendy = new Hashtable();

		/// <summary>
		/// Aktualizuje informační pole (infobary) v agendě. Volat se musí v případě, že poprvé se zahajuje práce se
		/// skladem nebo se tento mění. Aktualizují se zároveň infobary všech agend otevřených z této agendy.
		/// </summary>
		/// <param name="agenda">Aktivní agenda.</param>
		public static void RefreshStatusBarVAgendach(PraAgenda agenda) 
		{
			// Info bar slot i gets InfoText[i]. An agenda that is passed in and also registered is
			// updated twice with the same text.
			string[] infoText = InfoText;

			int i = 0; 
			if (agenda != null) 
			{
				for (i = 0; i < infoText.Length; i++) 
				{
					agenda.SetInfoBarText(i, infoText[i]);
				}
			}
			IDefiniceAgendy[] agendyZavislosti = SeznamZavislosti();
			if (agendyZavislosti != null)
			{
				for (int j = 0; j < agendyZavislosti.Length; j++) 
				{
					for (i = 0; i < infoText.Length; i++) 
					{
						((PraAgenda)agendyZavislosti[j]).SetInfoBarText(i, infoText[i]);
					}
				}
			}
		}

	}

	/// <summary>
	/// Message for the state in which Sklad is null.
	/// </summary>
	public class UzivatelNeprihlasenException : Exception 
	{
		public UzivatelNeprihlasenException() : base("Uživatel není přihlášen k žádnému skladu.") {}
	}

	/// <summary>
	/// Prefixes a fixed message to the details; OdhlasSe passes the list of agendas still open.
	/// </summary>
	public class UzivateleNelzeOdlogovatException : Exception 
	{
		public UzivateleNelzeOdlogovatException(string podrobnosti) : base("Uživatele nelze odlogovat.\r\n" + podrobnosti) {}
	}
}
