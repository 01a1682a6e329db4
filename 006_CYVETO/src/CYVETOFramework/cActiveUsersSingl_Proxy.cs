/*
 * Forwards active-user operations to cActiveUsersSingl through static methods. Each method checks
 * AvTrace.OnlyOneProxy on every call and either passes its method name and an object array to
 * CallProcedure.Invoke or calls a fresh instance directly. Most methods take the session id as a
 * string, but the two transaction queries take a DBGuid, so callers must supply the matching type.
 * Each direct call builds its own instance, so one call can affect a later one only through state
 * held outside the instance.
 */
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework
{
   public class cActiveUsersSingl_Proxy
   {
       public static void NewUser(string sessionid, string login, string userid, string zamestnanec, string stredisko, string nazevStrediska, string domain, string computer, string username)
        {
            if (AvTrace.OnlyOneProxy)
            {
                // The nine values go into the array in the same order as the parameters. On this
                // route that order alone ties each value to its parameter, and the compiler cannot
                // check it.
                CallProcedure.Invoke(typeof(cActiveUsersSingl), "NewUser", new object[]{sessionid, login, userid, zamestnanec, stredisko, nazevStrediska, domain, computer, username});
            }
            else
            {
                cActiveUsersSingl tmp = new cActiveUsersSingl();
                tmp.NewUser(sessionid, login, userid, zamestnanec, stredisko, nazevStrediska, domain, computer, username);
            }
        }
       public static  void DeleteUser(string sessionid)
        {
            if (AvTrace.OnlyOneProxy)
            {
                CallProcedure.Invoke(typeof(cActiveUsersSingl), "DeleteUser", new object[] { sessionid });
            }
            else
            {
                cActiveUsersSingl tmp = new cActiveUsersSingl();
                tmp.DeleteUser(sessionid);
            }
        }
       public static  void AkcePriDeleteKillUser(string sessionid, bool nasilne)
        {
            if (AvTrace.OnlyOneProxy)
            {
                CallProcedure.Invoke(typeof(cActiveUsersSingl), "AkcePriDeleteKillUser", new object[] { sessionid, nasilne });
            }
            else
            {
                cActiveUsersSingl tmp = new cActiveUsersSingl();
                tmp.AkcePriDeleteKillUser(sessionid, nasilne);
            }
        }
       public static  void KillUser(string sessionid)
        {
            if (AvTrace.OnlyOneProxy)
            {
                CallProcedure.Invoke(typeof(cActiveUsersSingl), "KillUser", new object[] { sessionid });
            }
            else
            {
                cActiveUsersSingl tmp = new cActiveUsersSingl();
                tmp.KillUser(sessionid);
            }
        }
       public static  System.DateTime UpdateUser(string sessionid)
        {
            if (AvTrace.OnlyOneProxy)
            {
                // Unboxing to DateTime throws NullReferenceException if Invoke returns null, and
                // InvalidCastException if it returns a boxed value of any other type.
                return (System.DateTime)CallProcedure.Invoke(typeof(cActiveUsersSingl), "UpdateUser", new object[] { sessionid });
            }
            else
            {
                cActiveUsersSingl tmp = new cActiveUsersSingl();
                return (System.DateTime)tmp.UpdateUser(sessionid);
            }
        }
       /// <summary>
       /// Shares the name GetDataTable with the overload below. On the Invoke route the two are
       /// told apart only by the argument array, which is empty here and holds the session id
       /// there.
       /// </summary>
       public static  System.Data.DataTable GetDataTable()
        {
            if (AvTrace.OnlyOneProxy)
            {
                return (System.Data.DataTable)CallProcedure.Invoke(typeof(cActiveUsersSingl), "GetDataTable", new object[] { });
            }
            else
            {
                cActiveUsersSingl tmp = new cActiveUsersSingl();
                return (System.Data.DataTable)tmp.GetDataTable();
            }
        }
       public static  System.Data.DataTable GetDataTable(string sessionid)
        {
            if (AvTrace.OnlyOneProxy)
            {
                return (System.Data.DataTable)CallProcedure.Invoke(typeof(cActiveUsersSingl), "GetDataTable", new object[] { sessionid });
            }
            else
            {
                cActiveUsersSingl tmp = new cActiveUsersSingl();
                return (System.Data.DataTable)tmp.GetDataTable(sessionid);
            }
        }
       public static  System.Data.DataTable GetUtranInfoTableSchema()
        {
            if (AvTrace.OnlyOneProxy)
            {
                // Passes an empty argument array because the target method takes no parameters;
                // the DataTable result is cast as is.
                return (System.Data.DataTable)CallProcedure.Invoke(typeof(cActiveUsersSingl), "GetUtranInfoTableSchema", new object[] { });
            }
            else
            {
                cActiveUsersSingl tmp = new cActiveUsersSingl();
                return (System.Data.DataTable)tmp.GetUtranInfoTableSchema();
            }
        }
       /// <summary>
       /// Unlike the string-keyed methods above, the session id here is a DBGuid and goes into the
       /// array as that type.
       /// </summary>
       public static  System.Data.DataTable GetUserTransactions(DBGuid sessionId)
        {
            if (AvTrace.OnlyOneProxy)
            {
                return (System.Data.DataTable)CallProcedure.Invoke(typeof(cActiveUsersSingl), "GetUserTransactions", new object[] { sessionId });
            }
            else
            {
                cActiveUsersSingl tmp = new cActiveUsersSingl();
                return (System.Data.DataTable)tmp.GetUserTransactions(sessionId);
            }
        }
       public static System.Data.DataTable GetUserTransactionsInfo(DBGuid sessionId, bool maxTran)
       {
           if (AvTrace.OnlyOneProxy)
           {
               // maxTran is boxed into the array after the session id, in parameter order.
               return (System.Data.DataTable)CallProcedure.Invoke(typeof(cActiveUsersSingl), "GetUserTransactionsInfo", new object[] { sessionId, maxTran });
           }
           else
           {
               cActiveUsersSingl tmp = new cActiveUsersSingl();
               return (System.Data.DataTable)tmp.GetUserTransactionsInfo(sessionId, maxTran);
           }
       }
       /// <summary>
       /// Takes the session id as a string, whereas the two transaction queries above take a
       /// DBGuid.
       /// </summary>
       public static void RollbackniNasilneTransakci(string sessionId)
       {
           if (AvTrace.OnlyOneProxy)
           {
               CallProcedure.Invoke(typeof(cActiveUsersSingl), "RollbackniNasilneTransakci", new object[] { sessionId });
           }
           else
           {
               cActiveUsersSingl tmp = new cActiveUsersSingl();
               tmp.RollbackniNasilneTransakci(sessionId);
           }
       }
   }
}
