/*
 * Static entry points for login, identity and user-list checks. Each one tests
 * Sys.AvTrace.OnlyOneProxy to pick one of two ways to reach the same-named cOverHesloSingl method.
 * When the flag is set, the method is invoked by name through CallProcedure.Invoke, and the object
 * result is cast back to the declared return type. Otherwise a new cOverHesloSingl instance is
 * created and called directly. In the by-name path, the argument array must list the parameters in
 * the target's order.
 */
using System.Collections.Generic;
using System.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.Rights
{
   public class cOverHesloSingl_Proxy
   {
      public static bool Zkontroluj(DBString login, DBString heslo, string cUzivatel_id, DBGuid sId)
      {
         // A true flag sends the call by name; false creates a fresh instance per call, so no
         // state is kept between calls.
         if (CYVETO.Sys.AvTrace.OnlyOneProxy)
            return (bool)CallProcedure.Invoke(typeof(cOverHesloSingl), "Zkontroluj",
            new object[] { login, heslo, cUzivatel_id, sId });
         else
         {
            cOverHesloSingl singl = new cOverHesloSingl();
            return singl.Zkontroluj(login, heslo, cUzivatel_id, sId);
         }
      }

      /// <summary>
      /// Both Authenticate overloads pass the same method name, so only the argument array, one
      /// item here and three below, tells them apart in the by-name path.
      /// </summary>
      public static bool Authenticate(string Identity)
      {
         if (CYVETO.Sys.AvTrace.OnlyOneProxy)
            return (bool)CallProcedure.Invoke(typeof(cOverHesloSingl), "Authenticate",
            new object[] { Identity });
         else
         {
            cOverHesloSingl singl = new cOverHesloSingl();
            return singl.Authenticate(Identity);
         }
      }

      /// <summary>
      /// The invoked result is cast to UserAccountControlFlags, so the target must return that
      /// enum.
      /// </summary>
      public static UserAccountControlFlags GetUserAccountFlagStatus(string Identity)
      {
         if (CYVETO.Sys.AvTrace.OnlyOneProxy)
            return (UserAccountControlFlags)CallProcedure.Invoke(typeof(cOverHesloSingl), "GetUserAccountFlagStatus",
            new object[] { Identity });
         else
         {
            cOverHesloSingl singl = new cOverHesloSingl();
            return singl.GetUserAccountFlagStatus(Identity);
         }
      }

      public static bool Authenticate(string UserName, string Password, string Domain)
      {
         if (CYVETO.Sys.AvTrace.OnlyOneProxy)
            return (bool)CallProcedure.Invoke(typeof(cOverHesloSingl), "Authenticate",
            new object[] { UserName, Password, Domain });
         else
         {
            cOverHesloSingl singl = new cOverHesloSingl();
            return singl.Authenticate(UserName, Password, Domain);
         }
      }

      /// <summary>
      /// The list returned in the by-name path is whatever CallProcedure.Invoke hands back, cast to
      /// List&lt;string&gt;.
      /// </summary>
      public static List<string> GetUserGroups(string Identity)
      {
         if (CYVETO.Sys.AvTrace.OnlyOneProxy)
            return (List<string>)CallProcedure.Invoke(typeof(cOverHesloSingl), "GetUserGroups",
            new object[] { Identity });
         else
         {
            cOverHesloSingl singl = new cOverHesloSingl();
            return singl.GetUserGroups(Identity);
         }
      }

      public static DataSet VratSeznamUzivatelu(DBGuid sId)
      {
         if (CYVETO.Sys.AvTrace.OnlyOneProxy)
            return (DataSet)CallProcedure.Invoke(typeof(cOverHesloSingl), "VratSeznamUzivatelu",
            new object[] { sId });
         else
         {
            cOverHesloSingl singl = new cOverHesloSingl();
            return singl.VratSeznamUzivatelu(sId);
         }
      }
   }
}
