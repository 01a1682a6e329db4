/*
 * Forwards the parameterless VymazStateServer call to StateServerSingle. If AvTrace.OnlyOneProxy
 * is set, the call goes through CallProcedure.Invoke with an empty argument array; otherwise it is
 * made directly on a new instance.
 */
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework
{
	
	public class StateServerSingle_Proxy
	{
	   public static void VymazStateServer()
        {
            if (AvTrace.OnlyOneProxy)
            {
                CallProcedure.Invoke(typeof(StateServerSingle), "VymazStateServer", new object[] { });
            }
            else
            {
                StateServerSingle tmp = new StateServerSingle();
                tmp.VymazStateServer();
            }
        }
    }
}
