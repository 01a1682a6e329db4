/*
 * Keeps the state of one logged-in session. NastavSiNoveSessionID takes a session id and copies
 * the first cUserInfo row into private fields that the properties expose. It then runs
 * zastupInfoNeed, which decides substitution through an optional OnZastupInfoNeed callback and
 * hands the resulting roles and trust flag to GenerateCache. Rights and StaticStack are
 * per-session objects that Clear replaces with new instances. CYVETOObjectsCollection is a
 * string-keyed store in which assigning null removes an entry.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.IO;

using System.Collections;
using System.Collections.Generic;


using CYVETO.Sys;

using CYVETO.CYVETOFramework.CYVETODataProviders;

namespace CYVETO.CYVETOFramework {
	public sealed class InnerSession {
		private DBString loginName;
		private DBGuid cUzivatel_id;

		private DBGuid cUtvar_id;
		private DBGuid cStredisko_id;

		private DBGuid cZamestnanec_id;
		private DBGuid cUzel_id;

		private DBGuid hlavniUtvar_id;
		private DBGuid hlavniStredisko_id;

		private DBString jmenoZamestnance;

		private DBString cisloStrediska;
		private DBString nazevStrediska;

		private DBString kodUtvaru;
		private DBString nazevUtvaru;
		private DBString nazevOrganizace;
		private DBString cisUzlu;

		private DBString uliceUtvaru;
		private DBString nazevObceUtvaru;
		private DBString pscUtvaru;
		private DBString statUtvaru;
		private DBString ico;
		private DBString dic;

		private DBGuid cUcetniRok_id;
		private DBString ucetniRok;
		private DBBool isUcetniRokAktual;

		private DBString dbServerName;
		private DBString dbName;
		private DBString dbAlias;
		/// <summary>
		/// Unlike the other fields this one starts initialised. It is overwritten from
		/// cServerGuid_Proxy.GetCurrentID only when NastavSiNoveSessionID reads a cUserInfo row.
		/// </summary>
		private DBString serverID = (DBString)"";

		private DBGuid cUzivatel_id_zastupovany;
		private TypZastupu zastup;
		private DBString loginName_zastupovany;
		private DBString jmenoZamestnance_zastupovany;

		private string ldapRoles;

		private bool trusted;

		/// <summary>
		/// Starts built with "All". Clear replaces it through the parameterless constructor.
		/// NastavSiNoveSessionID sets its SessionId and, for client or web-report sessions, calls
		/// ReloadFast with the loaded cUzivatel_id.
		/// </summary>
		public CYVETO.CYVETOFramework.Security.AccessRights Rights = new CYVETO.CYVETOFramework.Security.AccessRights("All");

		/// <summary>
		/// zastupInfoNeed calls this with (this, true) when the employee has substitution rows for
		/// today, and with (null, false) when there are none. The returned object must supply
		/// LdapRoles and Trusted in both cases.
		/// </summary>
		public delegate ZastupInfo OnZastupInfoNeed(InnerSession sender, bool jeKohoZastupovat);

		/// <summary>
		/// The constructor sets only the identifiers and the type. LdapRoles stays null and Trusted
		/// stays false unless the callback sets them, so the default instance built in
		/// zastupInfoNeed yields no roles and no trust.
		/// </summary>
		public class ZastupInfo {
			private DBGuid cUzivatel_id_zastupovany;
			private DBGuid cFunkcniMisto_id_zastupovany;
			private TypZastupu zastup;
			private string ldapRoles;
			private bool trusted;
			
			public ZastupInfo(DBGuid cUzivatel_id_zastupovany, DBGuid cFunkcniMisto_id_zastupovany, TypZastupu zastup)
			{
				this.cUzivatel_id_zastupovany = cUzivatel_id_zastupovany;
				this.cFunkcniMisto_id_zastupovany = cFunkcniMisto_id_zastupovany;
				this.zastup = zastup;
			}

			public DBGuid CUzivatel_id_zastupovany
			{
				get
				{
					return cUzivatel_id_zastupovany;
				}
			}
			
			public DBGuid CFunkcniMisto_id_zastupovany
			{
				get
				{
					return cFunkcniMisto_id_zastupovany;
				}
			}

			public TypZastupu Zastup
			{
				get
				{
					return zastup;
				}
			}

		    public string LdapRoles
		    {
		        get
		        {
		            return ldapRoles;
		        }
                set
		        {
                    ldapRoles = value;
		        }
		    }

		    public bool Trusted
		    {
                get
                {
                    return trusted;
                } 
                set
                {
                    trusted = value;
                }
		    }
		}

		/// <summary>
		/// ZastupujeSe has the same value as SpecificUser, so every comparison with SpecificUser in
		/// zastupInfoNeed and GenerateCache also matches it.
		/// </summary>
		public enum TypZastupu
		{
			None

			, Mixed

			, SpecificUser

			/// <summary>Uživatel zastupuje jiného uživatele (totéž jako SpecificUser).</summary>
			, ZastupujeSe = SpecificUser
		}

		public InnerSession()
		{
		}
		public TypZastupu Zastup
		{
			get
			{
				return zastup;
			}
		}
		public DBGuid CUzivatel_id_zastupovany
		{
			get
			{
				return cUzivatel_id_zastupovany;
			}
		}
		public DBString LoginName_zastupovany
		{
			get
			{
				return loginName_zastupovany;
			}
			set
			{
				loginName_zastupovany = value;
			}
		}
		public DBString JmenoZamestnance_zastupovany
		{
			get
			{
				return jmenoZamestnance_zastupovany;
			}
			set
			{
				jmenoZamestnance_zastupovany = value;
			}
		}

		public string LdapRoles
		{
			get
			{
				return ldapRoles;
			}
		}
        

		public bool Trusted
		{
			get
			{
				return trusted;
			}
		}

		private DBString verze;
		public DBString Verze
		{
			get
			{
				return verze;
			}
			set
			{
				verze = value;
			}
		}

		public DBString LoginName { 
			get{ 
				return loginName; 
			} 
			set{ 
				loginName=value; 
			} 
		}
		public DBGuid CUzivatel_id { 
			get{ 
				return cUzivatel_id; 
			} 
		}

		public DBGuid CUtvar_id { 
			get{ 
				return cUtvar_id; 
			} 
		}
		public DBGuid CStredisko_id { 
			get{ 
				return cStredisko_id; 
			} 
		}

		public DBGuid CZamestnanec_id { 
			get{ 
				return cZamestnanec_id; 
			} 
		}
		public DBString JmenoZamestnance { 
			get{ 
				return jmenoZamestnance; 
			} 
		}

		public DBString CisloStrediska { 
			get{ 
				return cisloStrediska; 
			} 
		}

		public DBString NazevStrediska { 
			get{ 
				return nazevStrediska; 
			} 
		}

		public DBString KodUtvaru { 
			get{ 
				return kodUtvaru; 
			} 
		}
		public DBString NazevUtvaru { 
			get{ 
				return nazevUtvaru; 
			} 
		}
		public DBString NazevOrganizace { 
			get{ 
				return nazevOrganizace; 
			} 
		}

		public DBString UliceUtvaru { 
			get{ 
				return uliceUtvaru; 
			} 
		}
		public DBString NazevObceUtvaru { 
			get{ 
				return nazevObceUtvaru; 
			} 
		}
		public DBString PSCUtvaru { 
			get{ 
				return pscUtvaru; 
			} }
		public DBString StatUtvaru { 
			get{ 
				return statUtvaru; 
			} }
		public DBString ICO { 
			get{ 
				return ico; 
			} 
		}
		public DBString DIC { 
			get{ 
				return dic; 
			} 
		}
		public DBString CisUzlu { 
			get{ 
				return cisUzlu;
			} 
		}

		/// <summary>
		/// Matches by substring search in the pipe-joined list. "3201" gives true, but so does a
		/// shorter text that occurs inside an entry, such as "320".
		/// </summary>
		public bool IsGRC
		{
			get
			{
				string s = "3100|3201|3202|3203|3204|3205|3206|3207|3208|3209";
				return !(s.IndexOf(CisUzlu.ToString()) ==-1);
			}
		}

		public DBGuid CUzel_id { 
			get{ 
				return cUzel_id; 
			} 
		}
		public DBGuid HlavniUtvar_id { 
			get{ 
				return hlavniUtvar_id; 
			} 
		}
		public DBGuid HlavniStredisko_id { 
			get{ 
				return hlavniStredisko_id; 
			} 
		}

		
		public DBGuid CUcetniRok_id { 
			get{ 
				return cUcetniRok_id; 
			} 
			set 
			{
				cUcetniRok_id = value;
			}
		}
		public DBString UcetniRok { 
			get{ 
				return ucetniRok; 
			} 
			set 
			{
				ucetniRok = value;
			}
		}
		public DBBool IsUcetniRokAktual { 
			get{ 
				return isUcetniRokAktual; 
			} 
			set 
			{
				isUcetniRokAktual = value;
			}
		}


		public DBString DbServerName { 
			get{ 
				return dbServerName; 
			}
		}
		public DBString DbName { 
			get{ 
				return dbName; 
			}
		}
		public DBString DbAlias { 
			get{ 
				return dbAlias; 
			} 
			set 
			{
				dbAlias = value;
			}
		}

		/// <summary>
		/// Both getters run cVratUcetniRokFromSession for the given id and read the first row. They
		/// leave the session's own accounting-year fields unchanged.
		/// </summary>
		public DBGuid GetUcetniRok_id(DBGuid sId)
		{
            return (DBGuid)cBaseDataCommunication.VratTabulkuZSQL("cVratUcetniRokFromSession", sId).Rows[0]["id"].ToString();
		}
		public DBString GetUcetniRok(DBGuid sId)
		{
			return (DBString)cBaseDataCommunication.VratTabulkuZSQL("cVratUcetniRokFromSession", sId).Rows[0]["rok"].ToString();
		}

		public DBString ServerID{ 
			get{ 
				return (DBString)serverID.ToString(); 
			} 
		}

		/// <summary>
		/// Only Rights and StaticStack are replaced. The id and every loaded field keep their
		/// values.
		/// </summary>
		public void Clear()
		{
            Rights = new CYVETO.CYVETOFramework.Security.AccessRights();

			staticStack = new CYVETOObjectsCollection();
		}

		/// <summary>
		/// Uses no substitution callback and jenZmenaPrav false, so passing the current id again
		/// does nothing.
		/// </summary>
		public void NastavSiNoveSessionID(DBGuid newId, string odkud)
		{
			NastavSiNoveSessionID(newId, odkud, null, false);
		}

	    /// <summary>
	    /// Order matters here. The id is stored first, then the cUserInfo fields are loaded, then
	    /// zastupInfoNeed runs, because it reads cZamestnanec_id. Rights reload last, using the
	    /// fresh cUzivatel_id.
	    /// </summary>
	    public void NastavSiNoveSessionID(DBGuid newId, string odkud, OnZastupInfoNeed onZastupInfoNeed, bool jenZmenaPrav)
	    {
	        // The optional trace log is best-effort. Any exception from writing it is swallowed so
	        // the id change still goes ahead.
	        try
	        {
	            if (Enviroment.LogujOdhlasovani)
	            {
	                var rozDir = Enviroment.GetAppPath();
	                var souborTxt = Session.IsClient ? "odhlasovani_client.txt" : "odhlasovani.txt";
	                var adreSo = System.IO.Path.Combine(rozDir, souborTxt);
	                var insertText =
	                    "NastavSiNoveSessionID {0}: now: {1} | new sessionid: {2} | old sessionid: {3} | CYVETO.CYVETOFramework.Enviroment.BezimBezDatabaze: {4} | Enviroment.BezimClientServer {5} | MachineName: {6} | UserName: {7} | GetAppPath: {8} | CurrentDirectory: {9}\r\n";
	                System.IO.File.AppendAllText(adreSo, string.Format(insertText,
	                                                                   odkud,
	                                                                   DateTime.Now,
	                                                                   !newId.IsNull ? newId.ToString() : "null",
	                                                                   !id.IsNull ? id.ToString() : "null",
	                                                                   Enviroment.BezimBezDatabaze,
	                                                                   Enviroment.BezimClientServer,
	                                                                   Environment.MachineName,
	                                                                   Environment.UserName,
	                                                                   Enviroment.GetAppPath(),
	                                                                   Environment.CurrentDirectory));
	            }
	        }
	        catch {}
	        // Skips all work when the id is unchanged, unless the caller asks for a rights-only
	        // refresh through jenZmenaPrav.
	        if ((id == newId) && (DBBool)!jenZmenaPrav)
	            return;
			

            //Proc spolehat na newId nemusi byt jist?
            if (!newId.IsNull && ((newId == cBaseDataCommunication.CloneGuid) ? true : false))
                return;

		    // Stored before the data calls below, which pass id as their session.
		    id = newId;

            if (!id.IsNull && !Enviroment.BezimBezDatabaze)
	        {
	            if (!AvTrace.TestujuAppleDatabazi)
	            {
	                Enviroment.ServerInfo.GetUserDbInfo(id, ref dbServerName, ref dbName);

	                AvTrace.WriteToTrace("Begin SetDBGuid v pravech", null, id.ToString());
	                Rights.SessionId = id;
	                DataTable tbl;

	                // The cUserInfo query receives "C" for client sessions and "B" otherwise.
	                // Everything after it reads the same column set.
	                if (Session.IsClient)
	                {
	                    tbl = cBaseDataCommunication.VratTabulkuZSQL(id.ToString(),"cUserInfo", id, "C");
	                }
	                else
	                {
	                    tbl = cBaseDataCommunication.VratTabulkuZSQL(id.ToString(),"cUserInfo", id, "B");
	                }
	                // With no row, the fields keep their previous values, but zastupInfoNeed and
	                // the rights reload below still run.
	                if (tbl.Rows.Count > 0)
	                {
	                    cUzivatel_id = (DBGuid)tbl.Rows[0]["cUzivatel_id"].ToString();

	                    cUtvar_id = (DBGuid)tbl.Rows[0]["cUtvar_id"].ToString();
	                    cStredisko_id = (DBGuid)tbl.Rows[0]["cStredisko_id"].ToString();

	                    cZamestnanec_id = (DBGuid)tbl.Rows[0]["cZamestnanec_id"].ToString();
	                    jmenoZamestnance = (DBString)tbl.Rows[0]["jmenoZamestnance"].ToString();

	                    cisloStrediska = (DBString)tbl.Rows[0]["cisloStrediska"].ToString();
	                    nazevStrediska = (DBString)tbl.Rows[0]["nazevStrediska"].ToString();

	                    kodUtvaru = (DBString)tbl.Rows[0]["kodUtvaru"].ToString();
	                    nazevUtvaru = (DBString)tbl.Rows[0]["nazevUtvaru"].ToString();
	                    nazevOrganizace = (DBString)tbl.Rows[0]["nazevOrganizace"].ToString();

	                    uliceUtvaru = (DBString)tbl.Rows[0]["uliceUtvaru"].ToString();
	                    nazevObceUtvaru = (DBString)tbl.Rows[0]["nazevObceUtvaru"].ToString();
	                    pscUtvaru = (DBString)tbl.Rows[0]["PSCUtvaru"].ToString();
	                    statUtvaru = (DBString)tbl.Rows[0]["statUtvaru"].ToString();
	                    ico = (DBString)tbl.Rows[0]["ICO"].ToString();
	                    dic = (DBString)tbl.Rows[0]["DIC"].ToString();

	                    cUzel_id = (DBGuid)tbl.Rows[0]["cUzel_id"].ToString();
	                    cisUzlu = (DBString)tbl.Rows[0]["cisUzlu"].ToString();

	                    hlavniUtvar_id = (DBGuid)tbl.Rows[0]["hlavniUtvar_id"].ToString();
	                    hlavniStredisko_id = (DBGuid)tbl.Rows[0]["hlavniStredisko_id"].ToString();

	                    cUcetniRok_id = (DBGuid)tbl.Rows[0]["cUcetniRok_id"].ToString();
	                    ucetniRok = (DBString)tbl.Rows[0]["ucetniRok"].ToString();
	                    isUcetniRokAktual = (DBBool)Convert.ToBoolean(tbl.Rows[0]["isUcetniRokAktual"]);

	                    verze = (DBString)tbl.Rows[0]["verze"].ToString();

	                    loginName = (DBString)tbl.Rows[0]["login"].ToString();
	                    cUzivatel_id_zastupovany = (DBGuid)tbl.Rows[0]["cUzivatel_id_zastup"].ToString();
	                    loginName_zastupovany = (DBString)tbl.Rows[0]["login_zastup"].ToString();

	                    serverID = (DBString)cServerGuid_Proxy.GetCurrentID();
	                }

                    tbl = null;
	                AvTrace.WriteToTrace("End SetDBGuid v pravech", null, id.ToString());

	                // Must follow the row copy, because it queries substitutes by cZamestnanec_id
	                // and compares against cUzivatel_id.
	                zastupInfoNeed(onZastupInfoNeed);

                    if (Session.IsClient || Session.IsWebSestavy)
	                    Rights.ReloadFast(cUzivatel_id.ToString());
	            }
                
	        }
	        else
	        {
	            // Reached for a null id or when running without a database. Only the fields up to
	            // nazevOrganizace are reset. Address, ICO, DIC, node, accounting-year, version and
	            // substitution fields keep their earlier values.
	            loginName = (DBString)null;

	            cUzivatel_id = (DBGuid)null;

	            cUtvar_id = (DBGuid)null;
	            cStredisko_id = (DBGuid)null;

	            cZamestnanec_id = (DBGuid)null;
	            jmenoZamestnance = (DBString)null;

	            cisloStrediska = (DBString)null;
	            nazevStrediska = (DBString)null;

	            kodUtvaru = (DBString)null;
	            nazevUtvaru = (DBString)null;
	            nazevOrganizace = (DBString)null;
	        }

            // Without a database the session id itself stands in as the user id.
            if (Enviroment.BezimBezDatabaze)
            {
                cUzivatel_id = id;
            }


            // When AvTrace.TestujuAppleDatabazi is set, the user id comes from the cUzivatel row
            // with login 'sswadmin', but only if exactly one such row exists.
            if (AvTrace.TestujuAppleDatabazi)
            {
                DataTable t =
                    CYVETODataCommunication.GetDataTableFromDataStoreVS2010("cUzivatel", id,null,"login = 'sswadmin'",null,null);
                if (t.Rows.Count == 1)
                {
                    cUzivatel_id = (DBGuid)t.Rows[0]["id"].ToString();
                }
            }
	    }


        /// <summary>
        /// Sets the substitution fields, ldapRoles and trusted from the callback result, then
        /// rebuilds the cache.
        /// </summary>
        private void zastupInfoNeed(OnZastupInfoNeed onZastupInfoNeed)
        {
            ZastupInfo zastupInfo = null;
            CYVETODataCommunication.CYVETODataProviderParameters parametry = new CYVETODataCommunication.CYVETODataProviderParameters();
            parametry.Add("pouzeDnes", true);
            // The pouzeDnes flag restricts cZamestnanecZastupce to substitutions valid today for
            // the current employee.
            DataTable tbl = CYVETODataCommunication.GetDataTableFromDataStore("cZamestnanecZastupce", id, null, cZamestnanec_id.ToString(), parametry);

            if (tbl.Rows.Count > 0)
            {
                if (onZastupInfoNeed != null)
                {
                    zastupInfo = onZastupInfoNeed(this, true);
                }
                else
                {
                    zastupInfo = new ZastupInfo((DBGuid)null, (DBGuid)null, TypZastupu.None);
                }

                // Both values come from the callback, or from the default None instance when no
                // callback was given.
                cUzivatel_id_zastupovany = zastupInfo.CUzivatel_id_zastupovany;
                zastup = zastupInfo.Zastup;

                if (zastup == TypZastupu.SpecificUser)
                {
                    DataView dv = new DataView(tbl);
                    dv.Sort = "cUzivatel_id";
                    // The view is sorted by cUzivatel_id so that Find can locate the chosen
                    // substitute's row by that key.
                    DataRowView rv = dv[dv.Find(cUzivatel_id_zastupovany)];

                    loginName_zastupovany = (DBString)rv["osobniCislo"].ToString();
                    // Joins four parts with single spaces, keeping the spaces even when a part is
                    // empty. With no titles and names A and B the result is " A B ".
                    jmenoZamestnance_zastupovany = (DBString)(rv["titulPred"].ToString() + " " + rv["jmeno"].ToString() + " " + rv["prijmeni"].ToString() + " " + rv["titulZa"].ToString());
                }
                else
                {
                    // For None or Mixed only the login is cleared. The substituted employee's name
                    // keeps any earlier value.
                    loginName_zastupovany = (DBString)null;
                }

                // When the callback names a functional place, it is written through
                // dsp_cSSParamClientOnlyIdFmKlienta_update for the current employee.
                DBGuid cFunkcniMisto_id_zastupovany = zastupInfo.CFunkcniMisto_id_zastupovany;
                if (!cFunkcniMisto_id_zastupovany.IsNull)
                {
                    string cZamestnanec_id_local = cZamestnanec_id.ToString();
                    CYVETODataCommunication.CYVETODataProviderParameters par = new CYVETODataCommunication.CYVETODataProviderParameters("idFmKlienta", zastupInfo.CFunkcniMisto_id_zastupovany);
                    CYVETODataCommunication.ExecuteRequestInDataStore("dsp_cSSParamClientOnlyIdFmKlienta_update", id, cZamestnanec_id_local, null, par);
                }
                
            }
            else
            {
                // With no substitution rows, all substitution state is cleared before the callback
                // is asked for roles and trust only.
                cUzivatel_id_zastupovany = (DBGuid)null;
                loginName_zastupovany = (DBString)null;
                zastup = TypZastupu.None;
                jmenoZamestnance_zastupovany = (DBString)null;

                if (onZastupInfoNeed != null)
                {
                    zastupInfo = onZastupInfoNeed(null, false);
                }
                else
                {
                    zastupInfo = new ZastupInfo((DBGuid)null, (DBGuid)null, TypZastupu.None);
                }
            }

            ldapRoles = zastupInfo.LdapRoles;
            trusted = zastupInfo.Trusted;

		    // The user id passed here comes from Session.Current, not from this instance.
		    GenerateCache(zastupInfo.Zastup, zastupInfo.CUzivatel_id_zastupovany, zastupInfo.LdapRoles, zastupInfo.Trusted, Session.Current.CUzivatel_id.ToString());
        }

        /// <summary>
        /// Runs dsp_cProcessCacheUChange with the roles and trust flag. Mixed adds zastupMixed, and
        /// SpecificUser adds the substituted user's id. It then checks cViditelnostCacheDuplicity
        /// and, on duplicates, either throws or deletes the cache and runs the procedure once more
        /// with the same parameters.
        /// </summary>
        public static void GenerateCache(TypZastupu zastup, DBGuid cUzivatel_id_zastup ,string ldapRoles, bool trusted, string cUzivatel_id)
	    {
	        var par = new CYVETODataCommunication.CYVETODataProviderParameters();
	        par.Add("ldapRoles", ldapRoles);
            par.Add("trusted", trusted);
            if (zastup == TypZastupu.Mixed)
	        {
                par.Add("zastupMixed", true);
            }

            if (zastup == TypZastupu.SpecificUser)
            {
                par.Add("cUzivatel_id_zastup", cUzivatel_id_zastup.ToString());
            }

	        CYVETODataCommunication.ExecuteRequestInDataStore("dsp_cProcessCacheUChange", Session.Current.ID, cUzivatel_id, null, par);

            DataTable tblCheck = null;
            // A failing duplicity query is ignored and leaves tblCheck null, which skips the
            // check.
            try
            {
                tblCheck = CYVETODataCommunication.GetDataTableFromDataStore("cViditelnostCacheDuplicity", Session.Current.ID, cUzivatel_id);
            }
            catch
            {
            }
            // More than one row means the cache holds duplicates for this user.
            if (tblCheck != null && tblCheck.Rows.Count > 1)
            {
                // When Enviroment.JsemNaProseku() is true the duplicates are reported as an
                // exception instead of being repaired.
                if (Enviroment.JsemNaProseku())
                {
                    throw new Exception("Tato hláška se objevuje pouze na Proseku. Zjištěny duplicity v cViditelnostCache. cUzivatel_id: " + cUzivatel_id);
                }
                else
                {
                    // Deletion must precede the rerun so that the rebuilt cache starts empty.
                    CYVETODataCommunication.ExecuteRequestInDataStore("dsp_cViditelnostCacheUChange_delete", Session.Current.ID, cUzivatel_id, null, null);
                    CYVETODataCommunication.ExecuteRequestInDataStore("dsp_cProcessCacheUChange", Session.Current.ID, cUzivatel_id, null, par);
                }
            }
	    }

		/// <summary>
		/// Assigned only in NastavSiNoveSessionID, and compared there to detect an unchanged
		/// session.
		/// </summary>
		private DBGuid id;
		public DBGuid ID
		{
			get
			{
				return id;
			}
		}

		/// <summary>
		/// Replaced by Clear, so references obtained before Clear keep pointing to the old
		/// collection.
		/// </summary>
		private CYVETOObjectsCollection staticStack = new CYVETOObjectsCollection();
		public CYVETOObjectsCollection StaticStack{
			get{ 
				return staticStack; 
			} 
		}

	}

    /// <summary>
    /// Wraps a Hashtable. A missing key reads as null, and a stored value is never null.
    /// </summary>
    public class CYVETOObjectsCollection
    {
        private Hashtable innerHashTable = new Hashtable();

        public System.Object this[string id]
        {
            get
            {
                return innerHashTable[id];
            }
            set
            {
                // An existing entry is removed first, so Add cannot fail on a duplicate key.
                if (innerHashTable[id] != null)
                    innerHashTable.Remove(id);

                // Assigning null removes the key. For example, setting ["x"] = null after ["x"] =
                // 5 leaves no "x" entry.
                if (value != null)
                    innerHashTable.Add(id, value);
            }
        }
    }
}
