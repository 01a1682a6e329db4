/*
 * Fetches the current ID string from cServerGuid. It goes by name through CallProcedure.Invoke
 * when AvTrace.OnlyOneProxy is set, or by a direct call on a new instance otherwise.
 */
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework
{
    public class cServerGuid_Proxy
    {
        public static string GetCurrentID()
        {
            if (AvTrace.OnlyOneProxy)
            {
                return (string)(CallProcedure.Invoke(typeof(cServerGuid), "GetCurrentID", new object[] { }));
            }
            else
            {
                cServerGuid cServerGuid = new cServerGuid();
                return cServerGuid.GetCurrentID();
            }
        }

    }
}
