/*
 * Exposes server-information queries as static methods that forward to cServerInfo: clock, path,
 * database connection info, memory, CPU and performance counters. Each call tests
 * AvTrace.OnlyOneProxy. It then either passes the method name and an argument array to
 * CallProcedure.Invoke or calls a newly created cServerInfo directly, and casts the result to the
 * declared type. GetAvPerformanceCounterLength and GetAvPerformanceCounter(index) form a pair: a
 * caller can read the length first and then fetch counters by index. On the direct route each of
 * those calls runs on a separate instance.
 */
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework
{
   public class cServerInfo_Proxy
   {
       public static System.DateTime GetNow()
        {
            if (AvTrace.OnlyOneProxy)
            {
                // Unboxing to DateTime throws NullReferenceException on a null result and
                // InvalidCastException on a boxed value of another type.
                return (System.DateTime)CallProcedure.Invoke(typeof(cServerInfo), "GetNow", new object[] { });
            }
            else
            {
                cServerInfo tmp = new cServerInfo();
                return (System.DateTime)tmp.GetNow();
            }
        }
       public static  string GetServerPath()
        {
            if (AvTrace.OnlyOneProxy)
            {
                // The cast is to System.String, the same type as the declared string return, so a
                // null result passes through.
                return (System.String)CallProcedure.Invoke(typeof(cServerInfo), "GetServerPath", new object[] { });
            }
            else
            {
                cServerInfo tmp = new cServerInfo();
                return (System.String)tmp.GetServerPath();
            }
        }
       /// <summary>
       /// The unqualified CYVETODataProviders.Utils namespace resolves relative to
       /// CYVETO.CYVETOFramework, the namespace that encloses this class.
       /// </summary>
       public static  CYVETODataProviders.Utils.SessionConnectInfoCollection GetDbCollection()
        {
            if (AvTrace.OnlyOneProxy)
            {
                return (CYVETODataProviders.Utils.SessionConnectInfoCollection)CallProcedure.Invoke(typeof(cServerInfo), "GetDbCollection", new object[] { });
            }
            else
            {
                cServerInfo tmp = new cServerInfo();
                return (CYVETODataProviders.Utils.SessionConnectInfoCollection)tmp.GetDbCollection();
            }
        }
       /// <summary>
       /// Takes the session as a DBGuid and returns NH_DBString_DBString_ServerDBName.
       /// GetDefaultDbInfo below returns NH_String_String_String_ServerDBName, a different type, so
       /// the two results are not interchangeable.
       /// </summary>
       public static  NH_DBString_DBString_ServerDBName GetUserDbInfo(DBGuid sessionid)
        {
            if (AvTrace.OnlyOneProxy)
            {
                return (NH_DBString_DBString_ServerDBName)CallProcedure.Invoke(typeof(cServerInfo), "GetUserDbInfo", new object[] { sessionid });
            }
            else
            {
                cServerInfo tmp = new cServerInfo();
                return (NH_DBString_DBString_ServerDBName)tmp.GetUserDbInfo(sessionid);
            }
        }
       public static  NH_String_String_String_ServerDBName GetDefaultDbInfo()
        {
            if (AvTrace.OnlyOneProxy)
            {
                return (NH_String_String_String_ServerDBName)CallProcedure.Invoke(typeof(cServerInfo), "GetDefaultDbInfo", new object[] { });
            }
            else
            {
                cServerInfo tmp = new cServerInfo();
                return (NH_String_String_String_ServerDBName)tmp.GetDefaultDbInfo();
            }
        }
       /// <summary>
       /// Memory and CPU figures in this class come back as strings, so any numeric use needs
       /// parsing by the caller.
       /// </summary>
       public static  string GetMemoryAvailableRAMServer()
        {
            if (AvTrace.OnlyOneProxy)
            {
                return (System.String)CallProcedure.Invoke(typeof(cServerInfo), "GetMemoryAvailableRAMServer", new object[] { });
            }
            else
            {
                cServerInfo tmp = new cServerInfo();
                return (System.String)tmp.GetMemoryAvailableRAMServer();
            }
        }
       public static string GetMemoryGCGetTotalMemory()
       {
           if (AvTrace.OnlyOneProxy)
           {
               return (System.String)CallProcedure.Invoke(typeof(cServerInfo), "GetMemoryGCGetTotalMemory", new object[] { });
           }
           else
           {
               cServerInfo tmp = new cServerInfo();
               return (System.String)tmp.GetMemoryGCGetTotalMemory();
           }
       }
       /// <summary>
       /// compName is the only argument and is forwarded unchanged, whereas GetCPUStatic and
       /// GetMemoryGCGetTotalMemory take none.
       /// </summary>
       public static  string GetMemoryRAMStatic(string compName)
        {
            if (AvTrace.OnlyOneProxy)
            {
                return (System.String)CallProcedure.Invoke(typeof(cServerInfo), "GetMemoryRAMStatic", new object[] { compName });
            }
            else
            {
                cServerInfo tmp = new cServerInfo();
                return (System.String)tmp.GetMemoryRAMStatic(compName);
            }
        }
       public static string GetCPUStatic()
       {
           if (AvTrace.OnlyOneProxy)
           {
               return (System.String)CallProcedure.Invoke(typeof(cServerInfo), "GetCPUStatic", new object[] { });
           }
           else
           {
               cServerInfo tmp = new cServerInfo();
               return (System.String)tmp.GetCPUStatic();
           }
       }
       public static  string GetMemorySQLUsedRAMStatic(string compName)
        {
            if (AvTrace.OnlyOneProxy)
            {
                return (System.String)CallProcedure.Invoke(typeof(cServerInfo), "GetMemorySQLUsedRAMStatic", new object[] { compName });
            }
            else
            {
                cServerInfo tmp = new cServerInfo();
                return (System.String)tmp.GetMemorySQLUsedRAMStatic(compName);
            }
        }
       public static  string GetProcessorTotalTimeStatic(string compName)
        {
            if (AvTrace.OnlyOneProxy)
            {
                return (System.String)CallProcedure.Invoke(typeof(cServerInfo), "GetProcessorTotalTimeStatic", new object[] { compName });
            }
            else
            {
                cServerInfo tmp = new cServerInfo();
                return (System.String)tmp.GetProcessorTotalTimeStatic(compName);
            }
        }
       /// <summary>
       /// Passes an empty argument array; the DataTable from the target is returned without change.
       /// </summary>
       public static  System.Data.DataTable GetSystemInfoServer()
        {
            if (AvTrace.OnlyOneProxy)
            {
                return (System.Data.DataTable)CallProcedure.Invoke(typeof(cServerInfo), "GetSystemInfoServer", new object[] { });
            }
            else
            {
                cServerInfo tmp = new cServerInfo();
                return (System.Data.DataTable)tmp.GetSystemInfoServer();
            }
        }
       /// <summary>
       /// Needs a session id, unlike GetSystemInfoServer above, which takes no arguments.
       /// </summary>
       public static  System.Data.DataTable GetSystemInfoSQLServer(DBGuid sId)
        {
            if (AvTrace.OnlyOneProxy)
            {
                return (System.Data.DataTable)CallProcedure.Invoke(typeof(cServerInfo), "GetSystemInfoSQLServer", new object[] { sId });
            }
            else
            {
                cServerInfo tmp = new cServerInfo();
                return (System.Data.DataTable)tmp.GetSystemInfoSQLServer(sId);
            }
        }
       public static  AvPerformanceCounter GetAvPerformanceCounter(int index)
        {
            if (AvTrace.OnlyOneProxy)
            {
                // The proxy checks no range on index; the value is boxed as int and passed as is.
                return (AvPerformanceCounter)CallProcedure.Invoke(typeof(cServerInfo), "GetAvPerformanceCounter", new object[] { index });
            }
            else
            {
                cServerInfo tmp = new cServerInfo();
                return (AvPerformanceCounter)tmp.GetAvPerformanceCounter(index);
            }
        }
       public static  int GetAvPerformanceCounterLength()
        {
            if (AvTrace.OnlyOneProxy)
            {
                // Unboxing to int throws NullReferenceException on a null result and
                // InvalidCastException on a boxed value of another type, such as a long.
                return (int)CallProcedure.Invoke(typeof(cServerInfo), "GetAvPerformanceCounterLength", new object[] { });
            }
            else
            {
                cServerInfo tmp = new cServerInfo();
                return (int)tmp.GetAvPerformanceCounterLength();
            }
        }
       public static  KumulativniServerInfo VratServerInfo()
        {
            if (AvTrace.OnlyOneProxy)
            {
                // The KumulativniServerInfo comes from the target; the proxy only casts it.
                return (KumulativniServerInfo)CallProcedure.Invoke(typeof(cServerInfo), "VratServerInfo", new object[] { });
            }
            else
            {
                cServerInfo tmp = new cServerInfo();
                return (KumulativniServerInfo)tmp.VratServerInfo();
            }
        }
   }
}
