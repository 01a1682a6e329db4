/*
 * Routes GetObdobi lookups and RefreshObdobi to cUcObdobiSingletOnSingl. On each call,
 * AvTrace.OnlyOneProxy decides between CallProcedure.Invoke by method name and a direct call on a
 * new instance.
 */
using CYVETO.LanbeVan.PodvojneUcetnictvi;
using CYVETO.Sys;
using System;

namespace CYVETO.CYVETOFramework
{
    public class cUcObdobiSingletOnSingl_Proxy
    {
        public static string GetObdobi(DBGuid cUcetniRok_id, DBGuid sId)
        {
            if (AvTrace.OnlyOneProxy)
            {
                // Both GetObdobi overloads send the same name; this two-argument form expects a
                // string back, while the three-argument form expects an NH_String_DateTime.
                return (string)(CallProcedure.Invoke(typeof(cUcObdobiSingletOnSingl), "GetObdobi", new object[] { cUcetniRok_id, sId }));
            }
            else
            {
                cUcObdobiSingletOnSingl cUcObdobiSingletOnSingl = new cUcObdobiSingletOnSingl();
                return cUcObdobiSingletOnSingl.GetObdobi(cUcetniRok_id, sId);
            }
        }

        public static NH_String_DateTime GetObdobi(DBGuid cUcetniRok_id, DBGuid sId, DateTime casServeru)
        {
            if (AvTrace.OnlyOneProxy)
            {
                // casServeru is the third array element, and it alone separates this call from the
                // two-argument overload, whose string result would not cast to NH_String_DateTime.
                return (NH_String_DateTime)(CallProcedure.Invoke(typeof(cUcObdobiSingletOnSingl), "GetObdobi", new object[] { cUcetniRok_id, sId, casServeru }));
            }
            else
            {
                cUcObdobiSingletOnSingl cUcObdobiSingletOnSingl = new cUcObdobiSingletOnSingl();
                return cUcObdobiSingletOnSingl.GetObdobi(cUcetniRok_id, sId, casServeru);
            }
        }

        public static void RefreshObdobi()
        {
            if (AvTrace.OnlyOneProxy)
            {
                // An empty array is passed because RefreshObdobi takes no arguments.
                CallProcedure.Invoke(typeof(cUcObdobiSingletOnSingl), "RefreshObdobi", new object[] { });
            }
            else
            {
                cUcObdobiSingletOnSingl cUcObdobiSingletOnSingl = new cUcObdobiSingletOnSingl();
                cUcObdobiSingletOnSingl.RefreshObdobi();
            }
        }

    }
}
