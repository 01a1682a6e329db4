/*
 * Static entry points forward each balance-grid call to cBilanceGridSingle, choosing the route on
 * every call from AvTrace.OnlyOneProxy. When the flag is set, the call goes through
 * CallProcedure.Invoke, addressed by type and by the method name as a string. Otherwise a new
 * cBilanceGridSingle is created and called directly. The proxy keeps no state.
 */
namespace CYVETO.EDS.Akce
{
    using System.Data;
    using System.Runtime.CompilerServices;
    using CYVETO.EDS.Base.Rozhrani.Akce;
    using CYVETO.CYVETOFramework;
    using CYVETO.Sys;

    public class cBilanceGridSingle_Proxy
    {
        public static NH_DT_DT_Int_Int_Int_Int NactiData(DBGuid SessionId, string eProjekt_ID, string eBilance_ID, int rokProPrazdnouBilanci)
        {
            if (AvTrace.OnlyOneProxy)
            {
                // The cast fails unless the invoked result is an NH_DT_DT_Int_Int_Int_Int or null,
                // and the argument array must follow the parameter order of the target method.
                return (NH_DT_DT_Int_Int_Int_Int) CallProcedure.Invoke(typeof(cBilanceGridSingle), "NactiData", new object[] { SessionId, eProjekt_ID, eBilance_ID, rokProPrazdnouBilanci });
            }
            return new cBilanceGridSingle().NactiData(SessionId, eProjekt_ID, eBilance_ID, rokProPrazdnouBilanci);
        }

        public static DataTable VytvorPrazdnouTabulku(int aktualniRok)
        {
            if (AvTrace.OnlyOneProxy)
            {
                return (DataTable) CallProcedure.Invoke(typeof(cBilanceGridSingle), "VytvorPrazdnouTabulku", new object[] { aktualniRok });
            }
            return new cBilanceGridSingle().VytvorPrazdnouTabulku(aktualniRok);
        }

        public static void UlozData(DBGuid SessionId, DBGuid ceProjekt_ID, DataTable zdroj, int ai_minRok, int ai_maxRok)
        {
            if (AvTrace.OnlyOneProxy)
            {
                // The method returns nothing, so whatever Invoke returns on this path is
                // discarded.
                CallProcedure.Invoke(typeof(cBilanceGridSingle), "UlozData", new object[] { SessionId, ceProjekt_ID, zdroj, ai_minRok, ai_maxRok });
            }
            else
            {
                new cBilanceGridSingle().UlozData(SessionId, ceProjekt_ID, zdroj, ai_minRok, ai_maxRok);
            }
        }
    }
}
