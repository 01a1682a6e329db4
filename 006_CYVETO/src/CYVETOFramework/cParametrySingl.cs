using System;
using System.Data;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.CYVETOFramework.Security;

namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// A parameter is a cParametry row found by klic. A null typ means a single value. Typ "S", "Z"
	/// or "U" allows an override in cParametryObject per stredisko, user or uzel, with the row's
	/// hodnota used as the default.
	/// </summary>
	[ServerSide(ServerMode.Session)]
	class cParametrySingl : cBaseForSingl
	{
		public cParametrySingl()
		{
		}

		/// <summary>
		/// vypočte id daného parametru a dané strediska určeného objektu (strediska) podle zadaného názvu parametru a objektu. Využívá se v metodách UlozHodnotu a DejHodnotu
		/// </summary>
		private string GetSubParametrZParametru(string Klic, DBGuid sId, string parentParameter, string typ, string idStrediska)
		{
			// For any typ other than S, Z or U, where stays null and is passed on as null.
			string where = null;
			string cObject_name = typ;
			DBGuid cObject_id;
			switch (cObject_name)
			{
				case "S":
					// An explicit idStrediska takes precedence over the stredisko of the session
					// user.
					cObject_id = idStrediska != null ? (DBGuid) idStrediska : ServerSession.GetUserStrediskoID(sId);
					where = String.Format(" cParametry_id='{0}' AND cObject_id='{1} ' ", parentParameter, cObject_id);
					break;
				case "Z":
					cObject_id = ServerSession.GetUserID(sId);
					where = String.Format(" cParametry_id='{0}' AND cObject_id='{1} ' ", parentParameter, cObject_id);
					break;
				case "U":
					cObject_id = ServerSession.GetUzelID(sId);
					where = String.Format(" cParametry_id='{0}' AND cObject_id='{1} ' ", parentParameter, cObject_id);
					break;
			}

			DataTable tab = cBaseDataCommunication.VratTabulkuZSQL("cParametryObject", sId, where);
			// Null means no override exists. If several rows match, only the first id is used.
			if (tab.Rows.Count == 0)
				return null;
			else
				return tab.Rows[0]["id"].ToString();
		}

		/// <summary>
		/// Uloží hodnotu parametru
		/// </summary>
		/// <param name="klic">identifikátor parametru</param>
		/// <param name="sId">SessionID</param><param name="novaHodnota">Nová hodnota</param>
		[MethodSingl]
		public void UlozHodnotu(string klic,DBGuid sId,string novaHodnota)
		{
			// Every UlozHodnotu overload ends in the six-parameter version. The defaults are no
			// encryption, no explicit stredisko and no write to the default.
			UlozHodnotu(false, klic, sId, novaHodnota, null, false);
		}

		[MethodSingl]
		public void UlozHodnotu(bool crypt, string klic, DBGuid sId, string novaHodnota)
		{
			UlozHodnotu(crypt, klic, sId, novaHodnota, null, false);
		}

        /// <summary>
        /// Uloží hodnotu parametru.
        /// </summary>
        /// <param name="klic">identifikátor parametru</param>
        /// <param name="sId">SessionID</param><param name="novaHodnota"> Nová hodnota</param>
        /// <param name="idStrediska">id strediska, kam uložit</param>
        [MethodSingl]
        public void UlozHodnotu(string klic, DBGuid sId, string novaHodnota, string idStrediska)
        {
            UlozHodnotu(false, klic, sId, novaHodnota, idStrediska, false);
        }

        [MethodSingl]
        public void UlozHodnotu(bool crypt, string klic, DBGuid sId, string novaHodnota, string idStrediska)
        {
            UlozHodnotu(crypt, klic, sId, novaHodnota, idStrediska, false);
        }

		/// <summary>
		/// Uloží hodnotu parametru.
		/// </summary>
		/// <param name="klic">identifikátor parametru</param>
		/// <param name="sId">SessionID</param><param name="novaHodnota"> Nová hodnota</param>
		/// <param name="idStrediska">id strediska, kam uložit</param>
		/// <param name="ulozDoDefault">default</param>
		[MethodSingl]
		public void UlozHodnotu(string klic,DBGuid sId,string novaHodnota, string idStrediska, bool ulozDoDefault)
		{
			UlozHodnotu(false, klic, sId, novaHodnota, idStrediska, ulozDoDefault);
		}

		[MethodSingl]
		public void UlozHodnotu(bool crypt, string klic, DBGuid sId, string novaHodnota, string idStrediska, bool ulozDoDefault)
		{
			// Null or empty values are stored unencrypted. The key string is "cParametrySingl." +
			// klic, e.g. "cParametrySingl.Cesta". DejHodnotu uses the same string, so renaming a
			// key leaves its stored encrypted value tied to the old name.
			if (crypt)
			{
				if (!String.IsNullOrEmpty(novaHodnota))
				{
					Cryptography cry = new Cryptography();
					novaHodnota = cry.EncryptRijndael(novaHodnota, "cParametrySingl." + klic);
				}
			}

			// The whole cParametry table is reloaded on every call. FindRows depends on the klic
			// sort set in nactiParametry.
			DataView tab = nactiParametry(sId);
			DataRowView[] rows = tab.FindRows(klic);
			// Both zero and several matching rows throw NeexistujiciParametrException.
			if(rows.Length == 1)
			{
				string parametrGuid = rows[0]["id"].ToString();
				if (rows[0]["typ"] == System.DBNull.Value)
				{
					// klic nema substrom 
					cParametry para = new cParametry(sId);
					para.ServerLoad(parametrGuid);
					para.Hodnota = novaHodnota;
					para.ServerSave();
				}
				else
				{
					// With ulozDoDefault set, the shared default row is overwritten even for a
					// per-object parameter.
					if (ulozDoDefault)
					{
						cParametry para = new cParametry(sId);
						para.ServerLoad(parametrGuid);
						para.Hodnota = novaHodnota;
						para.ServerSave();
					}
					else
					{
						string cObjectName = rows[0]["typ"].ToString();
						string podparametrGuid = GetSubParametrZParametru(klic, sId, parametrGuid, cObjectName, idStrediska);

						// Without an override, a new cParametryObject is created. Its CObject_id
						// follows the same rules as GetSubParametrZParametru, so the next lookup
						// finds it.
						if (podparametrGuid == null)
						{
							// nova hodnota se ulozi jako podparametr
							cParametryObject parObj = new cParametryObject(sId);
							parObj.Hodnota = novaHodnota;
							parObj.CParametry_id = parametrGuid;
							// For a typ other than S, Z or U, CObject_name and CObject_id are left
							// unset before saving.
							switch (cObjectName)
							{
								case "S":
									parObj.CObject_name = "cStredisko";
									parObj.CObject_id = ( idStrediska != null ) ? (DBGuid) idStrediska : ServerSession.GetUserStrediskoID(sId);
									break;
								case "Z":
									parObj.CObject_name = "cUzivatel";
									parObj.CObject_id = ServerSession.GetUserID(sId);
									break;
								case "U":
									parObj.CObject_name = "cUzel";
									parObj.CObject_id = ServerSession.GetUzelID(sId);
									break;
							}
							parObj.ServerSave();
						}
						else
						{
							// aktualizuji sa podparametre
							cParametryObject parObj = new cParametryObject(sId);
							parObj.ServerLoad(podparametrGuid);
							parObj.Hodnota = novaHodnota;
							parObj.ServerSave();
						}
					}
				}
			}
			else 
			{
				throw new NeexistujiciParametrException("Parametr neexistuje!"){NazevParametru=klic};
			}
		}
		/// <summary>
		/// Vrací hodnotu parametru
		/// </summary>
		/// <param name="klic"> identifikátor parametru</param><param name="sId">SessionID</param>
		[MethodSingl]
		public String DejHodnotu(string klic, DBGuid sId)
		{
			// Every DejHodnotu overload ends in the five-parameter version, without decryption
			// unless decrypt is passed.
			return DejHodnotu(klic, sId, false, null);
		}

		[MethodSingl]
		public String DejHodnotu(bool decrypt, string klic, DBGuid sId)
		{
			return DejHodnotu(decrypt, klic, sId, false, null);
		}

		/// <summary>
		/// Vrací hodnotu parametru
		/// </summary>
		/// <param name="klic"> identifikátor parametru</param><param name="sId">SessionID</param><param name="dejDefault"> Pokud je true volá se defaultní parametr(vrací se asociovaný parametr)</param>
		[MethodSingl]
		public String DejHodnotu(string klic, DBGuid sId, bool dejDefault)
		{
			return DejHodnotu(false, klic, sId, dejDefault, null);
		}

		[MethodSingl]
		public String DejHodnotu(bool decrypt, string klic, DBGuid sId, bool dejDefault)
		{
			return DejHodnotu(decrypt, klic, sId, dejDefault, null);
		}

		/// <summary>
		/// Vrací hodnotu parametru
		/// </summary>
		/// <param name="klic"> identifikátor parametru</param><param name="sId">SessionID</param><param name="idStrediska">Id strediska</param>
		[MethodSingl]
		public String DejHodnotu(string klic, DBGuid sId, string idStrediska)
		{
			return DejHodnotu(false, klic, sId, false, idStrediska);
		}

		[MethodSingl]
		public String DejHodnotu(bool decrypt, string klic, DBGuid sId, string idStrediska)
		{
			return DejHodnotu(decrypt, klic, sId, false, idStrediska);
		}

		/// <summary>
		/// Vrací hodnotu parametru
		/// </summary>
		/// <param name="klic"> identifikátor parametru</param><param name="sId">SessionID</param><param name="dejDefault"> Pokud je true volá se defaultní parametr(vrací se asociovaný parametr)</param><param name="idStrediska">Id strediska</param>
		[MethodSingl]
		public String DejHodnotu(string klic, DBGuid sId, bool dejDefault, string idStrediska)
		{
			return DejHodnotu(false, klic, sId, dejDefault, idStrediska);
		}

		[MethodSingl]
		public String DejHodnotu(bool decrypt, string klic, DBGuid sId, bool dejDefault, string idStrediska)
		{
			string hodnota = null;
			DataView tab = nactiParametry(sId);
			DataRowView[] rows = tab.FindRows(klic);
			// As in UlozHodnotu, both zero and several matches throw.
			if(rows.Length == 1)
			{
				string parametrGuid = rows[0]["id"].ToString();
				if (rows[0]["typ"] == System.DBNull.Value)
				{
					// klic nema substrom 
					hodnota = rows[0]["hodnota"].ToString();
				}
				else
				{
					// If no override exists, the default hodnota from the cParametry row is
					// returned.
					if(dejDefault == false)
					{
						// dotazani sa na konkretnu hodnotu									
						string cObjectName = rows[0]["typ"].ToString();
						string podparametrGuid = GetSubParametrZParametru(klic, sId, parametrGuid, cObjectName, idStrediska);
						if (podparametrGuid == null)
						{
							// vracam defaultnu hodnotu
							hodnota = rows[0]["hodnota"].ToString();
						}
						else
						{
							// nacita sa hodnota podparametra
							cParametryObject parObj = new cParametryObject(sId);
							parObj.ServerLoad(podparametrGuid);
							hodnota = parObj.Hodnota.ToString();
						}
					}
					else
					{
						// chce sa defaultny parameter
						hodnota = rows[0]["hodnota"].ToString();
					}					
				}
			}
			else 
			{
				throw new NeexistujiciParametrException("Parametr neexistuje!"){NazevParametru=klic};
			}

			// Decryption applies to whatever value was found, including a default. With decrypt
			// set, the default must therefore also be stored encrypted.
			if (decrypt)
			{
				if (!String.IsNullOrEmpty(hodnota))
				{
					Cryptography cry = new Cryptography();
					hodnota = cry.DecryptRijndael(hodnota, "cParametrySingl." + klic);
				}
			}
			return hodnota;
		}

		private void _vyhodNeexistujeParametrException()
		{
			NeexistujiciParametrException er=new NeexistujiciParametrException();
			throw er;
		}

		// pomocne funkcie
		private DataView nactiParametry(DBGuid sId)
		{
			DataTable data=cBaseDataCommunication.VratTabulkuZSQL("cParametry", sId);
			DataView dv=new DataView(data);
			// Both UlozHodnotu and DejHodnotu search this view with FindRows(klic), which needs
			// this sort.
			dv.Sort="klic";
			return dv;
		}
	}
}
