using System;

using CYVETO.CYVETOFramework;

using System.Data;
using CYVETO.Sys;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.CYVETOFramework.Data;
using static CYVETO.EDS.Base.IsDataComunication;

namespace CYVETO.EDS.Base
{
	[ServerSide(ServerMode.serverOnly)]
	public class cIsprofinMain: cBaseForSingl
	{
		#region private static bool nastavenoNavrhyPovoleny = false;
		/// <summary>
		/// Only cleared in NavrhyPovolenyReset; NavrhyPovoleny reads the parameter on every call
		/// either way.
		/// </summary>
		private static bool nastavenoNavrhyPovoleny = false;
		#endregion private static bool nastavenoNavrhyPovoleny = false;

		#region public static void ZmenaDB()
		/// <summary>
		/// Reset the cached year, limits year and version
		/// </summary>
		public static void ZmenaDB()
		{
			// Zero and null make the next call read the year, limits year and version again.
			rok = 0;
			rokLimitky = 0;
			version = null;
		}

		#endregion

		#region public cIsprofinMain()
		public cIsprofinMain()
		{

		}
		#endregion

		#region public static void NavrhyPovolenyReset(DBGuid sId)
		/// <summary>
		/// Reload the flag allowing the budget proposals.
		/// </summary>
		/// <param name="sId">The session</param>
		public static void NavrhyPovolenyReset(DBGuid sId)
		{
			nastavenoNavrhyPovoleny = false;
			NavrhyPovoleny(sId);
		}
		#endregion public static void NavrhyPovolenyReset(DBGuid sId)

		#region public static bool NavrhyPovoleny(DBGuid sId)
		private static bool navrhyPovoleny;
		/// <summary>
		/// Return the flag whether the budget proposals are allowed.
		/// </summary>
		/// <param name="sId">The session</param>
		/// <returns>The bool value</returns>
		public static bool NavrhyPovoleny(DBGuid sId)
		{
			// Only the text "true" counts as enabled, ignoring case and surrounding spaces; any
			// other value means disabled.
			navrhyPovoleny = cParametry.DejHodnotu("PovolitNavrhyRozpoctu", sId).Trim().ToLower() == "true";
			return navrhyPovoleny;
		}
		#endregion public static bool NavrhyPovoleny(DBGuid sId)

		#region public static string ZamknoutSchvalenaAkceUctem(DBGuid sId)
		/// <summary>
		/// Return the login of the user the lock of the Schvalena akce is set for
		/// </summary>
		/// <param name="sId">The session id</param>
		/// <returns>The user login</returns>
		public static string ZamknoutSchvalenaAkceUctem(DBGuid sId)
		{
			// Lower-cased here, so comparisons against a login should also ignore case.
			return cParametry.DejHodnotu("ZamknoutSchvalenaAkceUctem", sId).Trim().ToLower();
		}
		#endregion

		#region public static string ZamknoutSchvalenaAkceUctem_ID(DBGuid sId)
		/// <summary>
		/// Return the id of the user the lock of the Schvalena akce is set for
		/// </summary>
		/// <param name="sId">The session id</param>
		/// <returns>The user id</returns>
		public static string ZamknoutSchvalenaAkceUctem_ID(DBGuid sId)
		{
			string login = ZamknoutSchvalenaAkceUctem(sId);
            // Single quotes are doubled because the login is placed inside a filter string.
            DataTable uzivatele = GetTable("cUzivatel", sId, "login='" + login.Replace("'", "''") + "'");
            if (uzivatele.Rows.Count == 0)
            {
                // The configured account must exist; without it this throws instead of returning
                // an empty id.
                throw new Exception("V tabulce uživatelů není uživatel " + login + ", Který je nezbytný pro funkci systému");
            }
			return uzivatele.Rows[0]["id"].ToString();
		}
		#endregion

		#region public static void ZmenVerziCiselniku_KodyRadku()
		/// <summary>
		/// Set the version for the rows code list
		/// </summary>
		public static void ZmenVerziCiselniku_KodyRadku()
		{
            // Each call invalidates the cache of the named code list, so clients reload it.
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyDruhoveTrideni");
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyOdvetvoveTrideni");
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRadkuR150");
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRadkuR160");
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRadku");
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRaLimityDD");
		}
		#endregion

		#region public static void ZmenVerziCiselniku_Limitky()
		/// <summary>
		/// Set the version for the limits code list
		/// </summary>
		public static void ZmenVerziCiselniku_Limitky()
		{
			CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRaLimityDD");
			CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_KodyRaBankovniPrikaz");      
		}
		#endregion

		#region public static void ZmenVerziCiselniku_Kapitola()
		/// <summary>
		/// Set the version for the chapter code list
		/// </summary>
		public static void ZmenVerziCiselniku_Kapitola()
		{
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyKa");
		}
		#endregion

		#region public static void ZmenVerziCiselniku_kodyRadku()
		/// <summary>
		/// Set the version for the row code list
		/// </summary>
		public static void ZmenVerziCiselniku_kodyRadku()
		{
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_KodyRaInvPotrebaDD");
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_KodyRaInvZdrojDD");
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_KodyRaPotrebyDD");
            // Also refreshes the limits code lists, which depend on the row codes.
            ZmenVerziCiselniku_Limitky();
		}
		#endregion

		#region public static void ZmenVerziCiselniku_ProgramyPodprogramy()
		/// <summary>
		/// Set the version for the program code list
		/// </summary>
		public static void ZmenVerziCiselniku_ProgramyPodprogramy()
		{
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_PrgKodyProgramPodprogramRPT");
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_PrgKodyProgramPodprogram");
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_PrgKodyProgramRPT");
		}
		#endregion

		public static void ZmenVerziCiselniku_UzelRozpoctu()
		{
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_UzelRozpoctuGrid"); 
		}

		#region public static bool BezimBezServeru
		/// <summary>
		/// True when running without the database server.
		/// </summary>
		public static bool BezimBezServeru
		{
			get
			{
				return AvTrace.BezimBezDatabaze;
			}
		}
		#endregion

		#region public static int VratRok(DBGuid sID)
		/// <summary>
		/// Return the year of the request.
		/// </summary>
		/// <param name="sID">The session id</param>
		/// <returns>The year</returns>
		public static int VratRok(DBGuid sID)
		{

			if (BezimBezServeru)
			{
				// Without a database the server's current year is used.
				rok = Enviroment.ServerInfo.Now.Year; 
			}
			else
			{
				// For the clone session the database is not queried and the last cached year is
				// returned, zero if none was read yet.
				if (cBaseDataCommunication.CloneGuid != sID)
				{
					DataTable dtRok = GetTable("_eGetRok", sID);
					// Expects at least one row from the query; an empty result throws.
					string temp = dtRok.Rows[0]["rok"].ToString();
					rok = Convert.ToInt32(temp);
				}
			}
			return rok;
		}

		#endregion
		#region public static int VratRok(DBGuid sID, DBGuid kodyKa_id)
		/// <summary>
		/// Return the year of the request.
		/// </summary>
		/// <param name="sID">The session id</param>
		/// <param name="kodyKa_id">Isp_Kody_Ka_ID</param>
		/// <returns>The year</returns>
		public static int VratRok(DBGuid sID, DBGuid kodyKa_id)
		{

			if (BezimBezServeru)
			{
				rok = Enviroment.ServerInfo.Now.Year; 
			}
			else
			{
				if (cBaseDataCommunication.CloneGuid != sID)
				{
					// The chapter's own year is used when it exists, otherwise the general working
					// year.
					DataTable dtRok = GetTable("cEDSKapitolaRok", sID, string.Format("isp_KodyKa_id ='{0}'", kodyKa_id));
					if (dtRok.Rows.Count>0)
					{
						string temp = dtRok.Rows[0]["rok"].ToString();
						rok = Convert.ToInt32(temp);
					}
					else
					{
						rok = VratRok(sID);
					}
				}
			}
			return rok;
		}

		#endregion
		#region public static int VratRokLimitky(DBGuid sID)
		/// <summary>
		/// Return the year of the request for the limit values
		/// </summary>
		/// <param name="sID">The session id</param>
		/// <returns>The year</returns>
		public static int VratRokLimitky(DBGuid sID)
		{
			// Unlike VratRok this has no branch for running without a database.
			if (cBaseDataCommunication.CloneGuid != sID)
			{
				DataTable dtRok = GetTable("_eGetRok", sID);
				string temp = dtRok.Rows[0]["rokLimitky"].ToString();
				rokLimitky = Convert.ToInt32(temp);
			}
			return rokLimitky;
		}

		#endregion


		private static bool bezimBezServeru = false;

		/// <summary>
		/// Return the year of the request.
		/// </summary>
		/// <param name="sID">The session id</param>
		/// <returns>The year</returns>
		[MethodSingl]
		public int vratRok(DBGuid sID)
		{
			return VratRok(sID);
		}

		#region public static void NastavDefaultStat(System.Guid stat_ID)	
		/// <summary>
		/// Set the default state
		/// </summary>
		/// <param name="stat_ID">The state id</param>
		public static void NastavDefaultStat(System.Guid stat_ID)
		{
			// The default state can only be overridden without a database; otherwise the call has
			// no effect.
			if (BezimBezServeru)
			{
				defaultStat = stat_ID;
			}
		}
		#endregion public static void NastavDefaultStat(System.Guid stat_ID)	


		#region public static System.Guid VratDefaultStat(DBGuid sID)			
		/// <summary>
		/// Used only when running without a database; with a database it is replaced on every read.
		/// </summary>
		private static System.Guid defaultStat = new System.Guid("ea030461-5d41-43cd-954c-66c5323952dd");		
		/// <summary>
		/// Return the default state
		/// </summary>
		/// <param name="sID">The session id</param>
		/// <returns>The GUID of the state</returns>
		public static System.Guid VratDefaultStat(DBGuid sID)
		{
			if (!BezimBezServeru)
			{
				// With a database the value comes from the environment on every call.
				defaultStat = Enviroment.GetCDomaciStat_id(sID).ToGuid();
			}
			return defaultStat;
		}

		/// <summary>
		/// Return the default state.
		/// </summary>
		/// <param name="sID">The session id</param>
		/// <returns>The GUID of the state</returns>
		[MethodSingl]
		public System.Guid vratDefaultStat(DBGuid sID)
		{
			return VratDefaultStat(sID);
		}
		#endregion public static System.Guid VratDefaultStat(DBGuid sID)

		#region public static void NastavDefaultMena(System.Guid mena_ID)
		/// <summary>
		/// Set the default currency.
		/// </summary>
		/// <param name="mena_ID">The currency id</param>
		public static void NastavDefaultMena(System.Guid mena_ID)
		{
			// The default currency can only be overridden without a database; otherwise the call
			// has no effect.
			if (BezimBezServeru)
			{
				defaultMena = mena_ID;
			}
		}
		#endregion public static void NastavDefaultMena(System.Guid mena_ID)
    
        #region public static System.Guid VratDefaultMena(DBGuid sID)            
		private static System.Guid defaultMena = new System.Guid("0023606f-e733-414a-82da-4cb7156e818b");		
        /// <summary>
        /// Return the default currency.
        /// </summary>
        /// <param name="sID">The session id</param>
        /// <returns>The GUID of the currency</returns>
		public static System.Guid VratDefaultMena(DBGuid sID)
		{
			if (!BezimBezServeru)
			{
				// With a database the value comes from the environment on every call.
				defaultMena = Enviroment.GetCDomaciMena_id(sID).ToGuid();
			}
			return defaultMena;
		}


        /// <summary>
        /// Return the default currency.
        /// </summary>
        /// <param name="sID">The session id</param>
        /// <returns>The GUID of the currency</returns>
        [MethodSingl]
		public System.Guid vratDefaultMena(DBGuid sID)
		{
			return VratDefaultMena(sID);
		}
		#endregion public static void VratDefaultMena(DBGuid sID)
    
		#region public int vratRokLimitky(DBGuid sID)
		/// <summary>
		/// Return the year for the limits.
		/// </summary>
		/// <param name="sID">The session id</param>
		/// <returns>The year</returns>
		[MethodSingl]
		public int vratRokLimitky(DBGuid sID)
		{
			return VratRokLimitky(sID);
		}
		#endregion

		/// <summary>
		/// Method for checking the existence of the balance for the action
		/// </summary>
		/// <param name="sessionId">The session id</param>
		/// <param name="is_Akce_ID">The action id</param>
		/// <returns>True when exists</returns>
		[MethodSingl]
		public bool ExistujeBilance (DBGuid sessionId, string is_Akce_ID)
		{
			return existujeRozpocetNeboBilance(sessionId, is_Akce_ID, "bilance");
		}
		
		/// <summary>
		/// Method for cheking the existece of budget for the action
		/// </summary>
		/// <param name="sessionId">The session id</param>
		/// <param name="is_Akce_ID">The action id</param>
		/// <returns>True when exists</returns>
		[MethodSingl]
		public bool ExistujeRozpocet (DBGuid sessionId, string is_Akce_ID)
		{
			return existujeRozpocetNeboBilance(sessionId, is_Akce_ID, "rozpocet");
		}

		/// <summary>
		/// Method for checking the existence of the program balance
		/// </summary>
		/// <param name="sessionId">The session id</param>
		/// <param name="is_Akce_ID">The action id</param>
		/// <returns>True when exists</returns>
		[MethodSingl]
		public bool ExistujePrgBilance (DBGuid sessionId, string is_Akce_ID)
		{
			return existujeRozpocetNeboBilance(sessionId, is_Akce_ID, "prgbilance");
		}
		/// <summary>
		/// Method for cheking the existece of program budget for the action
		/// </summary>
		/// <param name="sessionId">The session id</param>
		/// <param name="is_Akce_ID">The action id</param>
		/// <returns>True when exists</returns>
		[MethodSingl]
		public bool ExistujePrgRozpocet (DBGuid sessionId, string is_Akce_ID)
		{
			return existujeRozpocetNeboBilance(sessionId, is_Akce_ID, "prgrozpocet");
		}
		/// <summary>
		/// Vnitrni metoda pro test na existenci bilance nebo rozpoctu
		/// </summary>
		public bool existujeRozpocetNeboBilance (DBGuid sessionId, string is_Akce_ID, string tabulka)
		{
			string param = "_ExistujeBilance";
			string [,] podminky = new string[2,2];
			podminky[0, 0] = "Akce_ID";
			podminky[0, 1] = is_Akce_ID;
			podminky[1, 0] = "tabulka";
			podminky[1, 1] = tabulka;
			DataTable tempDT = GetTable (param, sessionId, podminky);
			// An empty result throws instead of returning false.
			if (tempDT.Rows[0]["existuje"].ToString() == "A")
				return true;
			return false;

		}

		private static int rok = 0;

		private static int rokLimitky = 0; 
 
		/// <summary>
		/// Return the program version, if some exists
		/// </summary>
		/// <param name="sID">The Session id</param>
		/// <returns>The program version</returns>
		public static string GetVersion(DBGuid sID)
		{
			// Read once and cached until ZmenaDB clears it.
			if (version == null)
			{
				try
				{

					version = cParametr.DejHodnotu("OO", "ISP", "PreVersion", sID);
				}
				catch(CYVETO.CYVETOFramework.Exceptions.NeexistujiciParametrException exc)
				{
					version = exc.Message;
					// A missing parameter falls back to version "4.0"; the exception message is
					// overwritten.
					version = "4.0";
				}
			}
			return version;
		}
        
        private static string version = null;

		/// <summary>
		/// Check the contain of specific program version
		/// </summary>
		/// <param name="sID">The session id</param>
		/// <returns>The bool value</returns>
		public static bool ContainVersion41(DBGuid sID)
		{
			if(version == null)
				GetVersion(sID);
			// Version "4.0" or an empty value means no 4.1 features; any other value counts as
			// containing them.
			if(version=="4.0" || version=="")
				return false;
			else
				return true;
		}
	}
}
