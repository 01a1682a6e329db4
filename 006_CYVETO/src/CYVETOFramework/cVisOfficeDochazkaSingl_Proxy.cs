/*
 * Forwards KontrolaPrekryvaniCasu, SestavaDochazka and UlozDochazku to
 * CYVETOFramework.cVisOfficeDochazkaSingl. Each call checks AvTrace.OnlyOneProxy. When it is true,
 * CallProcedure.Invoke receives the target type, the method name and an object array of arguments;
 * when it is false, a new instance is called directly. Nothing is held between calls.
 */
using CYVETO.LanbeVan.Vis;
using CYVETO.CYVETOFramework.Excel;
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.Sys;
using System;

namespace CYVETO.CYVETOFramework
{
    public class cVisOfficeDochazkaSingl_Proxy
    {
        public static bool KontrolaPrekryvaniCasu(DBGuid sessionId, DateTime datumOd, DateTime datumDo, DBGuid zamestnanec_id, bool pracovni, DBGuid idZaznamu, bool jeDovolenka)
        {
            if (AvTrace.OnlyOneProxy)
            {
                // Seven values go in strict parameter order. datumOd and datumDo are both
                // DateTime, and pracovni and jeDovolenka are both bool, so swapping either pair
                // would still compile and reach the target with the wrong meaning.
                return (bool)(CallProcedure.Invoke(typeof(CYVETOFramework.cVisOfficeDochazkaSingl), "KontrolaPrekryvaniCasu", new object[] { sessionId, datumOd, datumDo, zamestnanec_id, pracovni, idZaznamu, jeDovolenka }));
            }
            else
            {
                CYVETOFramework.cVisOfficeDochazkaSingl cVisOfficeDochazkaSingl = new cVisOfficeDochazkaSingl();
                return cVisOfficeDochazkaSingl.KontrolaPrekryvaniCasu(sessionId, datumOd, datumDo, zamestnanec_id, pracovni, idZaznamu, jeDovolenka);
            }
        }

        public static CYVETO.CYVETOFramework.Excel.CYVETOWorkbook SestavaDochazka(DBGuid sessionId, CYVETOWorkbook workbook, string mesicString, string rokString, cVisOfficeDochazka.TypSestavy typSestavy)
        {
            if (AvTrace.OnlyOneProxy)
            {
                // The nested cVisOfficeDochazka.TypSestavy value rides last in the array after the
                // mesicString and rokString strings, and the result is cast to CYVETOWorkbook.
                return (CYVETOWorkbook)(CallProcedure.Invoke(typeof(CYVETOFramework.cVisOfficeDochazkaSingl), "SestavaDochazka", new object[] { sessionId, workbook, mesicString, rokString, typSestavy }));
            }
            else
            {
                CYVETOFramework.cVisOfficeDochazkaSingl cVisOfficeDochazkaSingl = new cVisOfficeDochazkaSingl();
                return cVisOfficeDochazkaSingl.SestavaDochazka(sessionId, workbook, mesicString, rokString, typSestavy);
            }
        }

        public static void UlozDochazku(DBGuid sessionId, cVisOfficeDochazka busObject, bool isEdit)
        {
            if (AvTrace.OnlyOneProxy)
            {
                CallProcedure.Invoke(typeof(CYVETOFramework.cVisOfficeDochazkaSingl), "UlozDochazku", new object[] { sessionId, busObject, isEdit });
            }
            else
            {
                CYVETOFramework.cVisOfficeDochazkaSingl cVisOfficeDochazkaSingl = new cVisOfficeDochazkaSingl();
                cVisOfficeDochazkaSingl.UlozDochazku(sessionId, busObject, isEdit);
            }
        }
    }
}
