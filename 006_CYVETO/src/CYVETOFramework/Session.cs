using System.Web;
using System.DirectoryServices;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Xml.Serialization;
using CYVETO.Prizpusobeni;//CYVETOErrorEnum
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.Sys;
using CYVETO.Sys.Data;

namespace CYVETO.CYVETOFramework
{
	public class Session
	{
		internal static bool potlacitChybuNaCurrent=false;
		private static InnerSession _current = null;

		public static bool IsClient {
			get {
				return CYVETO.Sys.SharedFramework.IsClient;
			}
			set {
				CYVETO.Sys.SharedFramework.IsClient = value;
			}
		}

	
		private static InnerSession current {
			get {
				// Created lazily with no locking, so the first callers on parallel threads could
				// each build one.
				if (_current == null) _current = new InnerSession();				
				return _current;
			}			
		}
		
		
		public static InnerSession Current {
			get {
				InnerSession sessionToReturn = null;
				
				// The web interface gets the session of the current HTTP session when there is one,
				// and never reaches the server misuse check.
				if (Prizpusobeni.CYVETOAplication.Instance.CYVETORozhrani == Prizpusobeni.CYVETOAplication.CYVETOTypRozhrani.Web) {
					return IsWebSestavy ? getSessionForWeb() : current;
				}
				//Web App
				if (!IsWebSestavy)
				{
					//back End
					if (!IsClient && Enviroment.JsemNaProseku() && !potlacitChybuNaCurrent 
					    && Sys.AvTrace.UserType != Sys.AvTrace.UserTypeEnum.CYVETO)
					{
						throw new SpatnePouzitiSessionException("Na serveru se někdo ptá na Current.Session. Toto nemusí být v pořádku.");
					}
					sessionToReturn = current;
				}
				else
				{
					sessionToReturn = getSessionForWeb();
				}
				return sessionToReturn;
			}
		}

		/// <summary>
		/// pokud je na serveru zadana session, tak pouziju tu, jinak pouziju vytvorenou!
		/// tim se obchazi problem, ktery vznikne, pokud se vola metoda a v ni jde o prava na metode
		/// </summary>
		/// <returns></returns>

		private static InnerSession getSessionForWeb()
		{
			// Each HTTP session keeps its own InnerSession, created on first use.
			if (HttpContext.Current.Session["session_from_pseudowin"] == null) {
				HttpContext.Current.Session["session_from_pseudowin"] = new InnerSession();
			}
			return (InnerSession)(HttpContext.Current.Session["session_from_pseudowin"]);
		}
		
		#region IsWebSestavy
		public static bool IsWebSestavy
		{
			get
			{
				bool isWebSestavy = false;
				//pokud je zadana httpContext a ta ma session, jedna se o web tisk, otevren jako reporter v aplikaci ze serveru digunute
				if (HttpContext.Current !=null && HttpContext.Current.Session != null) {                 
					isWebSestavy = true;
				}
				return isWebSestavy;
			}
		}
		#endregion
		
		
	}
}
