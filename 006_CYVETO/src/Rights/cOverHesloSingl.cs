/*
 * Runs server-side in single mode and handles user checks. Zkontroluj decrypts the login and
 * password it receives, hashes the password with the login, and counts matching rows in the data
 * store. Several methods query directory entries over LDAP: authentication by binding, memberOf
 * groups, and userAccountControl flags. VratSeznamUzivatelu returns the users valid today whose
 * stored password matches a decrypted stored parameter, either directly or as a hash.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.DirectoryServices;
using System.Security;
using System.Security.Principal;
using System.Security.Permissions;
using System.Runtime;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using static CYVETO.CYVETOFramework.CYVETODataCommunication;
using CYVETO.CYVETOFramework.Security;


namespace CYVETO.Rights
{
	[ServerSide(ServerMode.SinglMode)]
	internal class cOverHesloSingl : cBaseForSingl
	{
		public cOverHesloSingl()
		{
		}

        [MethodSingl]
		public bool Zkontroluj(DBString login, DBString heslo, string cUzivatel_id, DBGuid sId) 
		{
			return this.zkontroluj(login, heslo, cUzivatel_id, sId);
		}

        [MethodSingl]
		public List<string> GetUserGroups(string identityEntry)
		{
			ArrayList memberofValues = new ArrayList();
			
			List<string> memberOfList = new List<string>();
			ArrayList usedValues = new ArrayList();

			memberofValues = attributeValuesMultiString("memberOf", identityEntry, usedValues, false);

			foreach (object member in memberofValues)
				memberOfList.Add(member.ToString());
			
			return memberOfList;
		}

        [MethodSingl]
		public bool Authenticate(string userName, string password, string domain)
		{
			bool authentic = false;

			try
			{
				DirectoryEntry identityEntry = new DirectoryEntry("LDAP://" + domain, userName, password);
				Object tempObject = identityEntry.NativeObject;
				authentic = true;
			}
			catch (DirectoryServicesCOMException) 
			{ 
			}

			return authentic;
		}

		[MethodSingl]
		public bool Authenticate(string identityEntry)
		{
			bool authentic = false;

			try
			{
				DirectoryEntry entry = new DirectoryEntry(identityEntry);
				object nativeObject = entry.NativeObject;
				authentic = true;
			}
			catch (DirectoryServicesCOMException)
			{
			}

			return authentic;
		}

		[MethodSingl]
		public UserAccountControlFlags GetUserAccountFlagStatus(string identityEntry)
		{
			DirectoryEntry identityEntry1 = new DirectoryEntry(identityEntry);

			UserAccountControlFlags val = (UserAccountControlFlags)identityEntry1.Properties["userAccountControl"][0];

			return val;
		}

		#region private ...

		//vrati entry meho uctu v aktualni domene...
		private string getMeEntry(WindowsIdentity identity)
		{
			int byteLength = identity.User.BinaryLength;
			byte[] binarySID = new byte[byteLength];
			identity.User.GetBinaryForm(binarySID, 0);
			
			// The capacity and the maximum capacity are both exactly two characters per byte.
			StringBuilder stringBuf = new StringBuilder(byteLength * 2, byteLength * 2);
			for (int i = 0; i < byteLength; ++i)
				stringBuf.Append(binarySID[i].ToString("X2"));
			
			DirectoryEntry me = new DirectoryEntry("LDAP://<SID=" + stringBuf + ">");
			
			string meEntry = "LDAP://" + (string)me.Properties["distinguishedName"][0];

			return meEntry;
		}

		private string attributeValuesSingleString(string attributeName, DirectoryEntry objectDn)
		{
			string strValue = objectDn.Properties[attributeName].Value.ToString();
			
			return strValue;
		}
		
		private ArrayList attributeValuesMultiString(string attributeName, string objectDn,
		                                             ArrayList valuesCollection, bool recursive)
		{
			DirectoryEntry de = null;
			de = new DirectoryEntry(objectDn);

			PropertyValueCollection ValueCollection = de.Properties[attributeName];
			IEnumerator en = ValueCollection.GetEnumerator();
			
			while (en.MoveNext())
			{
				if (en.Current != null)
				{
					if (!valuesCollection.Contains(en.Current.ToString()))
					{
						valuesCollection.Add(en.Current.ToString());
						if (recursive)
							attributeValuesMultiString(attributeName, en.Current.ToString(),
							                           valuesCollection, true);
					}
				}
			}
			
			de.Close();
			de.Dispose();
			
			return valuesCollection;
		}


		private bool zkontroluj(DBString login,DBString heslo, string cUzivatel_id, DBGuid sId) 
		{
			Cipher c = new Cipher();
			DBString hesloVcrypt = (DBString)c.Decrypt(heslo.ToString());
            DBString hesloVcrypt1 = null;


            DBString loginVcrypt1 = (DBString)c.Decrypt(login.ToString());

            PasswordTools p = new PasswordTools(); 
            hesloVcrypt1 = (DBString)p.GetHash(hesloVcrypt.ToString(),loginVcrypt1.ToString());
            
			CYVETODataProviderParameters parameters = new CYVETODataProviderParameters(); 
			parameters.Add("login", loginVcrypt1.Value.ToString());
			parameters.Add("heslo", hesloVcrypt1.Value.ToString());

			int vysledek = -1;

            // An empty user id is passed to the query as null.
            if (cUzivatel_id == "")
            {
                cUzivatel_id = null;
            }

            vysledek = CYVETODataCommunication.GetResultRowCountFromDataStore("cOverHeslo", sId, cUzivatel_id, null, parameters);

			if (vysledek > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public DataSet VratSeznamUzivatelu(DBGuid sId) 
		{
			return vratSeznamUzivatelu(sId);
		}
		
		private DataSet vratSeznamUzivatelu(DBGuid sId) 
		{
			cParametr parametrUlozeni2 = new cParametr(sId);
			parametrUlozeni2.Modul = (DBString)"SI";
			parametrUlozeni2.Organizace = (DBString)"OO";
			parametrUlozeni2.ServerLoad("p2u");
			
			Cipher cipherUlozeni = new Cipher();
			DBString kodik = (DBString)cipherUlozeni.Decrypt(parametrUlozeni2.Hodnota.ToString());
			parametrUlozeni2 = null;
		
			CYVETO.CYVETOFramework.Security.Password pasw = new CYVETO.CYVETOFramework.Security.Password(kodik);
			kodik = pasw.Hash;
            DBString login = null;
            DBString hesloVcrypt1 = null;
            PasswordTools p = new PasswordTools(); 

            // Keeps users whose validity range covers today, comparing dates as yyyy-mm-dd text
            // (style 23); a missing bound is open, e.g. platnostOd today or earlier with no
            // platnostDo is kept.
            DataSet df = (DataSet)cBaseDataCommunication.VratDataSetZSQL("cUzivatel", sId, "((convert(char,getdate(),23) between convert(char,a.platnostOd,23) and convert(char,a.platnostDo,23)) " +
                                                                                          "or (convert(char,a.platnostOd,23) <= convert(char,getdate(),23) and a.platnostDo is null) " +
                                                                                          "or (convert(char,a.platnostDo,23) >= convert(char,getdate(),23) and a.platnostOd is null) " +
                                                                                          "or (a.platnostOd is null and a.platnostDo is null))"); 

            // Iterating backwards keeps the indexes still to be visited valid even if Delete
            // removes a row at once, as it does for rows in Added state.
            for   (int i = df.Tables[0].Rows.Count -1; i >= 0;i--) 
            {
                DataRow row = df.Tables[0].Rows[i];
                if (row.RowState != DataRowState.Deleted)
                {
                    login = (DBString)row["login"].ToString();
                    hesloVcrypt1 = (DBString)p.GetHash(kodik.ToString(), login.ToString());
                    if (row["heslo"].ToString() != kodik.ToString() && row["heslo"].ToString() != hesloVcrypt1.ToString())
                    {
                        df.Tables[0].Rows[i].Delete();
                    }
                }
			}

			// Removes the rows marked Deleted, so the returned table holds only the matching
			// users, all in Unchanged state.
			df.AcceptChanges();

			return df;
		}

		#endregion
	}
}
