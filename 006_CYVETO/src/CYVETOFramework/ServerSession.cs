using System;
using System.Data;
using System.Runtime.InteropServices;
using CYVETO.Sys;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using System.Collections.Generic;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// třída je použita např. při generování historie objektu a při ukládání či mazání záznamů
	/// jedná se o třídu, která je dostupná pouze na serveru a obsahující v sobě informace o přihlášeném uživateli do aplikace
	/// </summary>
	public sealed class ServerSession
	{
		//pole, kam ukladam
		private static DataTable dt = new DataTable("ServerSessionInfo");
		private static bool init = true;
		
		private static void zkontrolujOpravnenost()
		{
		}
		
		/// <summary>
		/// inicializace pole pro ukladani
		/// </summary>
		private static void initialize()
		{
			// The columns are added only once; every getter and Delete call this first, so the
			// table has its schema before any Find.
			if (init)
			{
				dt.Columns.Add("id", typeof(System.Guid));
				dt.Columns.Add("UserID", typeof(System.Guid));
				dt.Columns.Add("UserLoginName");
				dt.Columns.Add("UserID_zastupovany", typeof(System.Guid));
				dt.Columns.Add("UserLoginName_zastupovany");
				dt.Columns.Add("UserStrediskoID", typeof(System.Guid));
				dt.Columns.Add("UserUtvarID", typeof(System.Guid));
				dt.Columns.Add("UserStrediskoCislo");
				dt.Columns.Add("UzelID", typeof(System.Guid));
				dt.Columns.Add("CisUzlu");
				dt.Columns.Add("HlavniStredisko_id", typeof(System.Guid));
				dt.Columns.Add("UcetniRok_id", typeof(System.Guid));
				dt.Columns.Add("UcetniRok");
				dt.Columns.Add("CZamestnanec_id", typeof(System.Guid));
				// The session id is the primary key, so Rows.Find and Remove rely on one row per
				// session.
				dt.PrimaryKey = new DataColumn[] {dt.Columns["id"]};
				init = false;
			}
		}

		/// <summary>
		/// metoda, ktera obstarava a z primarniho klice pole vrati datovy radek, ktery
		/// obsahuje vsechny neccsessy pro "aplikaci" ukladajiciho mechanismu 
		/// </summary>
		/// <param name="sessionid">id web session</param>
		/// <returns></returns>
		private static System.Data.DataRow getInfo(string sessionid)
		{
			//timto jsem jistý, že jsem zavolal sessonID podle WebSession a jej se taky doptavám
			//toto je nezbytně nutné udělat na konci metod, které se odesílají za úhledu bezpečnostní dotaslosti
			//nelze ale provést check, tak ho obcházím, protože session ID vždycky setřídím!!!!
			if (((DBGuid)sessionid) == cBaseDataCommunication.CloneGuid)
			{
				Session.potlacitChybuNaCurrent = true;
				sessionid = Session.Current.ID.ToString();
				Session.potlacitChybuNaCurrent = false;
			}
			
			
			
			//CF-429
			zkontrolujOpravnenost();
			try
			{
				DataRow dr = null;

				//ze sessionid vytvorim guid
				Guid id = new Guid(sessionid);

				// The lookup and the row added on a miss run under one lock, so two requests for
				// the same new session add one row between them.
				lock (typeof(Session))
				{
					//nejprve pole založit
					initialize();
					//timto se dostanu do pole, pokud nejsem v poli, preulozim info o uzivateli z websession
					//do pole
					dr = dt.Rows.Find(id);
					// On a cache miss the row is built from the session's values.
					if (dr == null)
					{
						//toto je nezbytně nutné, abych nespustil checkpersmission
						new InnerSession();
					
						//toto je nezbytně nutné, abych nespustil checkpersmission
						Session.potlacitChybuNaCurrent = true;
						//nastavim spravnou websession, abych mohl chytit data pro DB
						Session.Current.NastavSiNoveSessionID(id, "CYVETO.CYVETOFramework.ServerSession.getInfo");

						DBGuid CUzivatel_id = Session.Current.CUzivatel_id;
						DBGuid CStredisko_id = Session.Current.CStredisko_id;
						DBGuid CUtvar_id = Session.Current.CUtvar_id;
						DBString CisloStrediska = Session.Current.CisloStrediska;
						DBGuid CUzel_id = Session.Current.CUzel_id;
						DBString CisUzlu = Session.Current.CisUzlu;
						DBGuid HlavniStredisko_id = Session.Current.HlavniStredisko_id;
						DBGuid UcetniRok_id = Session.Current.CUcetniRok_id;
						DBString UcetniRok = Session.Current.UcetniRok;
						DBGuid CZamestnanec_id = Session.Current.CZamestnanec_id;
						DBString LoginName = Session.Current.LoginName;
						DBString LoginNameZastupovany = Session.Current.LoginName_zastupovany;
						DBGuid CUzivatelZastupovany_id = Session.Current.CUzivatel_id_zastupovany;
						// The flag must be reset here; if a read above throws, it stays set,
						// because the catch does not clear it.
						Session.potlacitChybuNaCurrent = false;
					
						//vytvorim novy radek a ulozim info pro limit
						dr = dt.NewRow();
						dr["id"] = id;
						dr["UserID"] = CUzivatel_id.Value;
						dr["UserLoginName"] = LoginName.Value;
						dr["UserStrediskoID"] = CStredisko_id.Value;
						dr["UserUtvarID"] = CUtvar_id.Value;
						dr["UserStrediskoCislo"] = CisloStrediska.Value;
						dr["UzelID"] = CUzel_id.Value;
						dr["CisUzlu"] = CisUzlu.Value;
						dr["HlavniStredisko_id"] = HlavniStredisko_id.Value;
						dr["UcetniRok_id"] = UcetniRok_id.Value;
						dr["UcetniRok"] = UcetniRok.Value;
						dr["CZamestnanec_id"] = CZamestnanec_id.Value;
						//zastupování
						dr["UserID_zastupovany"] = CUzivatelZastupovany_id.Value;
						dr["UserLoginName_zastupovany"] = LoginNameZastupovany.Value;
						//ulozim radek do pole
						dt.Rows.Add(dr);
						dt.AcceptChanges();
					}
				}
			return dr;
			}
			catch (Exception e)
			{
				AvTrace.WriteToTrace(String.Concat("ETACU:", e.ToString().Replace(Environment.NewLine, "|"), "-", e.Message.Replace(Environment.NewLine, "|")), "Session.cs", AvTrace.TraceType.WriteLine, sessionid);
				CYVETOError.UserErrors(new OnlyErrorLogException("Metoda getInfo: " + e.ToString())); 
				return null;
			}
		}

		/// <summary>
		/// vraci DBGuid uzivatele
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public static DBGuid GetUserID(DBGuid id)
		{
			DBGuid userId = null;
			
			// In client-server mode on the client, the value comes from the live session and the
			// cache is not used.
			if (Session.IsClient && Enviroment.BezimClientServer) {
				userId = Session.Current.CUzivatel_id;
			} else {
				//udelam zaznam o s danym id
				DataRow dr = getInfo(id.ToString());;
				//pokud je zazanm ok, tak mu vem info DBGuid o uziv.
				if (dr != null) 
					userId = (DBGuid)dr["UserID"].ToString();
			}
			
			return userId;
		}
		
		
		/// <summary>
		/// vraci DBString login Name uživatele
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public static DBString GetUserLoginName(DBGuid id)
		{
			DBString userLoginName = null;
			
			if (Session.IsClient && Enviroment.BezimClientServer) {
				userLoginName = Session.Current.LoginName;
			} else {
				//udelam zaznam o s danym id
				DataRow dr = getInfo(id.ToString());;
				//pokud je zazanm ok, tak mu vem info DBGuid o uziv.
				if (dr != null) 
					userLoginName = (DBString)(dr["UserLoginName"].ToString());
			}
			
			return userLoginName;
		}
		
		
		#region zastupovani uzivatelu
		public static DBGuid GetUserIDZastupovany(DBGuid id)
		{
			DBGuid userId = null;
			
			if (Session.IsClient && Enviroment.BezimClientServer) {
				userId = Session.Current.CUzivatel_id_zastupovany;
			} else {
				//udelam zaznam o s danym id
				DataRow dr = getInfo(id.ToString());;
				//pokud je zazanm ok, tak mu vem info DBGuid o uziv.
				if (dr != null) userId = (DBGuid)dr["UserID_zastupovany"].ToString();
			}
			return userId;
		}
		
		
		/// <summary>
		/// vraci DBString login Name uživatele
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public static DBString GetUserLoginNameZastupovany(DBGuid id)
		{
			DBString userLoginName = null;
			
			if (Session.IsClient && Enviroment.BezimClientServer) {
				userLoginName = Session.Current.LoginName_zastupovany;
			} else {
				//udelam zaznam o s danym id
				DataRow dr = getInfo(id.ToString());;
				//pokud je zazanm ok, tak mu vem info DBGuid o uziv.
				if (dr != null) userLoginName = (DBString)(dr["UserLoginName_zastupovany"].ToString());
			}
			
			return userLoginName;
		}
		#endregion
		

		/// <summary>
		/// vraci DBGuid strediska uzivatele
		/// </summary>
		/// <param name="id">id teboucnkova session, je pouzita pro identfikaci uzivatele</param>
		/// <returns></returns>
		public static DBGuid GetUserStrediskoID(DBGuid id)
		{
			DBGuid userId = null;
			
			if (Session.IsClient && Enviroment.BezimClientServer) {
				userId = Session.Current.CStredisko_id;
			} else {
				//udelam zaznam o s danym id
				DataRow dr = getInfo(id.ToString());;
				//pokud je zazanm ok, tak mu vem info DBGuid o uziv.
				if (dr != null) 
					userId = (DBGuid)dr["UserStrediskoID"].ToString();
			}
			return userId;
		}
		
		
			
		/// <summary>
		/// vraci DBGuid utvaru uzivatele
		/// </summary>
		/// <param name="id">id teboucnkova session, je pouzita pro identfikaci uzivatele</param>
		/// <returns></returns>
		public static DBGuid GetUserUtvarID(DBGuid id)
		{
			//udelam zaznam o s danym id
			DataRow dr = getInfo(id.ToString());;
			DBGuid res = null;
			//pokud je zazanm ok, tak mu vem info DBGuid o uziv.
			if (dr != null) res = (DBGuid)dr["UserUtvarID"].ToString();
			return res;
		}
		
			
		/// <summary>
		/// vraci DBString utvaru uzivatele
		/// </summary>
		/// <param name="id">id teboucnkova session, je pouzita pro identfikaci uzivatele</param>
		/// <returns></returns>
		public static DBString GetUserStrediskoCislo(DBGuid id)
		{
			//udelam zaznam o s danym id
			DataRow dr = getInfo(id.ToString());;
			DBString res = null;
			//pokud je zazanm ok, tak mu vem info DBGuid o uziv.
			if (dr != null) res = (DBString)dr["UserStrediskoCislo"].ToString();
			return res;
		}

		
		/// <summary>
		/// vraci GUID uzlu
		/// </summary>
		/// <param name="id">id teboucnkova session, je pouzita pro identfikaci uzivatele</param>
		/// <returns></returns>
		public static DBGuid GetUzelID(DBGuid id)
		{
			//udelam zaznam o s danym id
			DataRow dr = getInfo(id.ToString());;
			DBGuid res = null;
			//pokud je zazanm ok, tak mu vem info DBGuid o uziv.
			if (dr != null) res = (DBGuid)dr["UzelID"].ToString();
			return res;
		}
		
		
		/// <summary>
		/// vraci DBString cislo uzlu
		/// </summary>
		/// <param name="id">id teboucnkova session, je pouzita pro identfikaci uzivatele</param>
		/// <returns></returns>
		public static DBString GetCisUzlu(DBGuid id)
		{
			//udelam zaznam o s danym id
			DataRow dr = getInfo(id.ToString());;
			DBString res = null;
			//pokud je zazanm ok, tak mu vem info DBGuid o uziv.
			if (dr != null) res = (DBString)dr["CisUzlu"].ToString();
			return res;
		}

		
		/// <summary>
		/// vraci DBGuid hlavniho strediska uzivatele
		/// </summary>
		/// <param name="id">id teboucnkova session, je pouzita pro identfikaci uzivatele</param>
		/// <returns></returns>
		public static DBGuid GetHlavniStredisko_id(DBGuid id)
		{
			//udelam zaznam o s danym id
			DataRow dr = getInfo(id.ToString());;
			DBGuid res = null;
			//pokud je zazanm ok, tak mu vem info DBGuid o uziv.
			if (dr != null) res = (DBGuid)dr["HlavniStredisko_id"].ToString();
			return res;
		}
		
		
			
		/// <summary>
		/// vraci DBGuid uctoniho roku uzivatele
		/// </summary>
		/// <param name="id">id teboucnkova session, je pouzita pro identfikaci uzivatele</param>
		/// <returns></returns>
		public static DBGuid GetUcetniRok_id(DBGuid id)
		{
			//udelam zaznam o s danym id
			DataRow dr = getInfo(id.ToString());;
			DBGuid res = null;
			//pokud je zazanm ok, tak mu vem info DBGuid o uziv.
			if (dr != null) res = (DBGuid)dr["UcetniRok_id"].ToString();
			return res;
		}
		
			
		/// <summary>
		/// vraci DBString uctoniho roku uzivatele
		/// </summary>
		/// <param name="id">id teboucnkova session, je pouzita pro identfikaci uzivatele</param>
		/// <returns></returns>
		public static DBString GetUcetniRok(DBGuid id)
		{
			//udelam zaznam o s danym id
			DataRow dr = getInfo(id.ToString());;
			DBString res = null;
			//pokud je zazanm ok, tak mu vem info DBGuid o uziv.
			if (dr != null) res = (DBString)dr["UcetniRok"].ToString();
			return res;
		}
		
		
		/// <summary>
		/// vraci DBGuid zamestnance
		/// </summary>
		/// <param name="id">id teboucnkova session, je pouzita pro identfikaci uzivatele</param>
		/// <returns></returns>
		public static DBGuid GetCZamestnanec_id(DBGuid id)
		{
			//udelam zaznam o s danym id
			DataRow dr = getInfo(id.ToString());;
			DBGuid res = null;
			//pokud je zazanm ok, tak mu vem info DBGuid o uziv.
			if (dr != null) res = (DBGuid)dr["CZamestnanec_id"].ToString();
			return res;
		}
		
		
		/// <summary>
		/// metoda, ktera je potrbna pro BackEnd..
		/// </summary>
		/// <param name="sessionid"></param>
		/// <param name="ucetniRok"></param>
		/// <param name="ucetniRok_id"></param>
		public static void SetUcetniRok(string sessionid, DBString ucetniRok, DBGuid ucetniRok_id)
		{
			try
			{
				//udelam zaznam o s danym id
				DataRow dr = getInfo(sessionid);
				//pokud je zazanm ok, tak mu vem info DBGuid o uziv.
				if (dr != null) {
					lock (typeof(Session))
					{
						dr["UcetniRok"] = ucetniRok.Value;
						dr["UcetniRok_id"] = ucetniRok_id.Value;
						//uloz zmeny
						dt.AcceptChanges();
					}
				}
				
			}
			catch (Exception e)
			{
				AvTrace.WriteToTrace("ETACU:" + e.ToString().Replace(Environment.NewLine, "|") + "-" + e.Message.Replace(Environment.NewLine, "|"), "Session.cs", AvTrace.TraceType.WriteLine, sessionid);
			}
		}
		
		
		/// <summary>
		/// metoda, která je volaná při odlogování uživatele a smaže jej, kdyby nahodou, kdo viz k dispozici
		/// </summary>
		/// <param name="sessionid"></param>
		public static void Delete(string sessionid)
		{
			try
			{
				//timto se dostanu do pole, pokud nejsem v poli, preulozim info o uzivateli z websession
				//do pole
				DataRow dr = null;
				// An invalid guid throws here and is only logged; an unknown id is simply ignored.
				Guid id = new Guid(sessionid);
				lock (typeof(Session))
				{
					//CF-129
					initialize();
					dr = dt.Rows.Find(id);
					if (dr != null) {
						dt.Rows.Remove(dr);
						//uloz zmeny
						dt.AcceptChanges();
					}
				}
			}
			catch (Exception e)
			{
				CYVETOError.ZalogujExceptionANikdyNespadni(e);	
				AvTrace.WriteToTrace("ETACU:" + e.ToString().Replace(Environment.NewLine, "|") + "-" + e.Message.Replace(Environment.NewLine, "|"), "Session.cs", AvTrace.TraceType.WriteLine, sessionid);
			}
		}
	}
}
