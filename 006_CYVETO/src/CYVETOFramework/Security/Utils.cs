/*
 * Decides whether a condition list carries real conditions. Only values other than Test and Empty
 * do.
 */
using System.Security.Cryptography.X509Certificates;
using System.Data.SqlClient;
using System.Management;
using System.DirectoryServices;

namespace CYVETO.CYVETOFramework.Security
{
    //==================================================================================================
    /// <summary>
    /// Třídá pro práci se zabezpečením.
    /// </summary>
    public class Utils
    {
        public static bool PravaSPodminkama(ConditionList _conList)
        {
            // Example: ConditionList.Test and ConditionList.Empty both give false, and any other
            // member gives true.
            bool bReturn = ((_conList != ConditionList.Test) && (_conList != ConditionList.Empty));
            return bReturn;
        }
        //----------------------------------------------------------------------------------------------
    }
    //==================================================================================================
}
