/*
 * Relays credential checks, group lookup and account-flag lookup to Rights.cOverHesloSingl. Each
 * method tests AvTrace.OnlyOneProxy on every call. When it is true, the method calls
 * CallProcedure.Invoke with the target type, the method name and an object array of arguments,
 * then casts the returned object. When it is false, the method builds a new cOverHesloSingl and
 * calls it directly. No credentials or results are stored here.
 */
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.Rights;
using CYVETO.Sys;
using System.Collections.Generic;

namespace CYVETO.CYVETOFramework
{
    public class cOverHesloSingl_Proxy
    {
        public static bool Zkontroluj(DBString login, DBString heslo, string cUzivatel_id, DBGuid sId)
        {
            if (AvTrace.OnlyOneProxy)
            {
                // The cUzivatel_id string sits between heslo and sId in the array, matching the
                // parameter order; any other order would hand the wrong values to the target.
                return (bool)(CallProcedure.Invoke(typeof(Rights.cOverHesloSingl), "Zkontroluj", new object[] { login, heslo, cUzivatel_id, sId }));
            }
            else
            {
                Rights.cOverHesloSingl cOverHesloSingl = new Rights.cOverHesloSingl();
                return cOverHesloSingl.Zkontroluj(login, heslo, cUzivatel_id, sId);
            }
        }

        public static List<string> GetUserGroups(string identityEntry)
        {
            if (AvTrace.OnlyOneProxy)
            {
                return (List<string>)(CallProcedure.Invoke(typeof(Rights.cOverHesloSingl), "GetUserGroups", new object[] { identityEntry }));
            }
            else
            {
                Rights.cOverHesloSingl cOverHesloSingl = new Rights.cOverHesloSingl();
                return cOverHesloSingl.GetUserGroups(identityEntry);
            }
        }

        public static bool Authenticate(string userName, string password, string domain)
        {
            if (AvTrace.OnlyOneProxy)
            {
                // Both Authenticate overloads send the same method name; only the array length
                // tells them apart, three elements here and one in the other overload.
                return (bool)(CallProcedure.Invoke(typeof(Rights.cOverHesloSingl), "Authenticate", new object[] { userName, password, domain }));
            }
            else
            {
                Rights.cOverHesloSingl cOverHesloSingl = new Rights.cOverHesloSingl();
                return cOverHesloSingl.Authenticate(userName, password, domain);
            }
        }

        public static bool Authenticate(string identityEntry)
        {
            if (AvTrace.OnlyOneProxy)
            {
                return (bool)(CallProcedure.Invoke(typeof(Rights.cOverHesloSingl), "Authenticate", new object[] { identityEntry }));
            }
            else
            {
                Rights.cOverHesloSingl cOverHesloSingl = new Rights.cOverHesloSingl();
                return cOverHesloSingl.Authenticate(identityEntry);
            }
        }

        public static UserAccountControlFlags GetUserAccountFlagStatus(string identityEntry)
        {
            if (AvTrace.OnlyOneProxy)
            {
                // The returned object is cast directly to UserAccountControlFlags, the declared
                // return type, with no conversion step in between.
                return (UserAccountControlFlags)(CallProcedure.Invoke(typeof(Rights.cOverHesloSingl), "GetUserAccountFlagStatus", new object[] { identityEntry }));
            }
            else
            {
                Rights.cOverHesloSingl cOverHesloSingl = new Rights.cOverHesloSingl();
                return cOverHesloSingl.GetUserAccountFlagStatus(identityEntry);
            }
        }

    }
}
