/*
 * Static proxies for project, limit-order and steering-documentation operations, all built the
 * same way. When AvTrace.OnlyOneProxy is true, each call is handed to CallProcedure.Invoke with
 * the target type, the method name as a string literal and the arguments boxed into an object
 * array, and the result is cast back to the declared return type. Otherwise a new instance of the
 * target class is created and the method is called on it directly. No proxy holds state, so the
 * methods need no call order, and each direct call works on a fresh instance.
 */
namespace CYVETO.EDS.Akce
{
    using CYVETO.EDS.Base;
    using CYVETO.EDS.Base.Dataset;
    using CYVETO.EDS.Base.Rozhrani;
    using CYVETO.EDS.Base.Rozhrani.Akce;
    using CYVETO.CYVETOFramework;
    using CYVETO.Sys;
    using System;
    using System.Data;

    /// <summary>
    /// Class cProjektSingle_Proxy
    /// </summary>
    public class cProjektSingle_Proxy
    {
        
        public static NH_DataTable GetDataProUlozeniDoSouboru(cIsprofinAkceCommunication vzor)
        {
            if (AvTrace.OnlyOneProxy)
            {
                // A rename of the target method would change the direct call below but not this
                // string literal, so the two paths must be kept matching by hand.
                return (NH_DataTable) CallProcedure.Invoke(typeof(cProjektSingle), "GetDataProUlozeniDoSouboru", new object[] { vzor });
            }
            return new cProjektSingle().GetDataProUlozeniDoSouboru(vzor);
        }

        public static string TestSpojeni()
        {
            if (AvTrace.OnlyOneProxy)
            {
                // The target takes no arguments, so an empty object array is passed rather than
                // null.
                return (string) CallProcedure.Invoke(typeof(cProjektSingle), "TestSpojeni", new object[0]);
            }
            return new cProjektSingle().TestSpojeni();
        }

        public static  string DejStav(DBGuid SessionId, string ID, bool vratitPlnyText)
        {
            if (AvTrace.OnlyOneProxy)
            {
                // vratitPlnyText is boxed as a bool, and a null result from Invoke casts to a null
                // string without an exception.
                return (string) CallProcedure.Invoke(typeof(cProjektSingle), "DejStav", new object[] { SessionId, ID, vratitPlnyText });
            }
            return new cProjektSingle().DejStav(SessionId, ID, vratitPlnyText);
        }

        /// <summary>
        /// Takes exactly the same parameters as the fifteen-argument UlozData overload and differs
        /// only in returning an NH_Projekt instead of a string.
        /// </summary>
        public static NH_Projekt UlozDataZWebu(DBGuid SessionId, DBGuid eProjekt_ID, cProjekt projekt, cProjektUcastnik ucastnik, DataTable investTable, DataTable neinvestTable, int ai_minRokI, int ai_maxRokI, int ai_minRokN, int ai_maxRokN, DataTable harmonogramTable, DataTable parametryTable, DataTable cileTable, DataTable indikatoryTable, DataTable poznamkyTable)
        {
            if (AvTrace.OnlyOneProxy)
            {
                // The fifteen arguments are packed in parameter order, with the four year bounds
                // between the two period tables and the remaining five tables, so this array and
                // the direct call below must keep the same order.
                return (NH_Projekt) CallProcedure.Invoke(typeof(cProjektSingle), "UlozDataZWebu", new object[] { SessionId, eProjekt_ID, projekt, ucastnik, investTable, neinvestTable, ai_minRokI, ai_maxRokI, ai_minRokN, ai_maxRokN, harmonogramTable, parametryTable, cileTable, indikatoryTable, poznamkyTable });
            }
            return new cProjektSingle().UlozDataZWebu(SessionId, eProjekt_ID, projekt, ucastnik, investTable, neinvestTable, ai_minRokI, ai_maxRokI, ai_minRokN, ai_maxRokN, harmonogramTable, parametryTable, cileTable, indikatoryTable, poznamkyTable);
        }

        public static string UlozData(DBGuid SessionId, DBGuid eProjekt_ID, cProjekt projekt, cProjektUcastnik ucastnik, DataTable investTable, DataTable neinvestTable, int ai_minRokI, int ai_maxRokI, int ai_minRokN, int ai_maxRokN, DataTable harmonogramTable, DataTable parametryTable, DataTable cileTable, DataTable indikatoryTable, DataTable poznamkyTable)
        {
            if (AvTrace.OnlyOneProxy)
            {
                // This overload and the one below both pass the name "UlozData", so on this path
                // the only difference reaching Invoke is the argument array: fifteen elements
                // here, sixteen below.
                return (string) CallProcedure.Invoke(typeof(cProjektSingle), "UlozData", new object[] { SessionId, eProjekt_ID, projekt, ucastnik, investTable, neinvestTable, ai_minRokI, ai_maxRokI, ai_minRokN, ai_maxRokN, harmonogramTable, parametryTable, cileTable, indikatoryTable, poznamkyTable });
            }
            return new cProjektSingle().UlozData(SessionId, eProjekt_ID, projekt, ucastnik, investTable, neinvestTable, ai_minRokI, ai_maxRokI, ai_minRokN, ai_maxRokN, harmonogramTable, parametryTable, cileTable, indikatoryTable, poznamkyTable);
        }

        /// <summary>
        /// <para>Uloží data na formu Projekty</para>
        /// </summary>
        /// <param name="SessionId">Id aktuální session</param>
        /// <param name="eProjekt_ID">Id editovaného projektu. Je-li Guid.Empty, alokuje se nové</param>
        /// <param name="projekt">Objekt se základní informací o projektu</param>
        /// <param name="ucastnik">Objekt s kontaktními údaji o zástupci projektu</param>
        /// <param name="investTable">Tabulka obashující investiční období</param>
        /// <param name="neinvestTable">Tabulka obsahující neinvestiční období</param>
        /// <param name="ai_minRokI">Minimální rok investičního období</param>
        /// <param name="ai_maxRokI">Maximální rok investičního období</param>
        /// <param name="ai_minRokN">Minimální rok neinvestičního období</param>
        /// <param name="ai_maxRokN">Maximální rok neinvestičního období</param>
        /// <param name="harmonogramTable">Tabulka obsahující data harmonogramu</param>
        /// <param name="parametryTable">Tabulka obsahující předpokládané parametry projektu</param>
        /// <param name="cileTable">Tabulka obsahující cíle projektu</param>
        /// <param name="indikatoryTable">Tabulka obsahující indikátory projektu</param>
        /// <param name="poznamkyTable">Tabulka obsahující poznámky projektu</param>
        /// <param name="ulozVsechno">True, když chci mít jistotu, že dojde k potvrzení všeho, tedy i částí již uložených. False uloží data zapsaná jen do právě editovaného projektu</param>
        /// <returns>Id uloženého projektu</returns>
        public static string UlozData(DBGuid SessionId, DBGuid eProjekt_ID, cProjekt projekt, cProjektUcastnik ucastnik, DataTable investTable, DataTable neinvestTable, int ai_minRokI, int ai_maxRokI, int ai_minRokN, int ai_maxRokN, DataTable harmonogramTable, DataTable parametryTable, DataTable cileTable, DataTable indikatoryTable, DataTable poznamkyTable, bool ulozVsechno)
        {
            if (AvTrace.OnlyOneProxy)
            {
                // ulozVsechno is appended as the sixteenth element after poznamkyTable, matching
                // its place in the parameter list.
                return (string) CallProcedure.Invoke(typeof(cProjektSingle), "UlozData", new object[] { SessionId, eProjekt_ID, projekt, ucastnik, investTable, neinvestTable, ai_minRokI, ai_maxRokI, ai_minRokN, ai_maxRokN, harmonogramTable, parametryTable, cileTable, indikatoryTable, poznamkyTable, ulozVsechno });
            }
            return new cProjektSingle().UlozData(SessionId, eProjekt_ID, projekt, ucastnik, investTable, neinvestTable, ai_minRokI, ai_maxRokI, ai_minRokN, ai_maxRokN, harmonogramTable, parametryTable, cileTable, indikatoryTable, poznamkyTable, ulozVsechno);
        }

        public static string MohuZneplatnit(DBGuid SessionId, DBGuid eProjektID)
        {
            if (AvTrace.OnlyOneProxy)
            {
                // The DBGuid is forwarded as received, and the string result is returned without
                // any check.
                return (string) CallProcedure.Invoke(typeof(cProjektSingle), "MohuZneplatnit", new object[] { SessionId, eProjektID });
            }
            return new cProjektSingle().MohuZneplatnit(SessionId, eProjektID);
        }

    }

    /// <summary>
    /// Proxy for cLimitPrikazSingl that switches between CallProcedure.Invoke and a fresh direct
    /// instance in the same way.
    /// </summary>
    public class cLimitPrikazSingl_Proxy
    {
        // Methods
        public static string UlozLimitPrikaz(cLimitPrikaz _cLimitPrikaz, cLimitPrikazRadek[] pole_Bilance, System.Collections.ArrayList array_smazaneRadky)
        {
            if (AvTrace.OnlyOneProxy)
            {
                // pole_Bilance and array_smazaneRadky each go in as one element of the object
                // array and are not spread into it, so the target receives the array and the
                // ArrayList as two separate arguments.
                return (string) CallProcedure.Invoke(typeof(cLimitPrikazSingl), "UlozLimitPrikaz", new object[] { _cLimitPrikaz, pole_Bilance, array_smazaneRadky });
            }
            return new cLimitPrikazSingl().UlozLimitPrikaz( _cLimitPrikaz,  pole_Bilance, array_smazaneRadky);
        }


        public static void ZmenCacheCiselniku_eKodyRaLimityDD()
        {
            if (AvTrace.OnlyOneProxy)
            {
                // With no parameters and no return value, this path discards whatever Invoke
                // returns, and the direct path below runs on an instance that is not kept.
                CallProcedure.Invoke(typeof(cLimitPrikazSingl), "ZmenCacheCiselniku_eKodyRaLimityDD", new object[0]);
            }
            else
            {
                new cLimitPrikazSingl().ZmenCacheCiselniku_eKodyRaLimityDD();
            }
        }
    }

    /// <summary>
    /// Proxy for cRidiciDokumentaceSingl following the same pattern as the classes above.
    /// </summary>
    public class cRidiciDokumentaceSingl_Proxy
    {
        // Methods
        public static string UlozRidiciDokumentaci(cProjekt _cProjekt, cRidiciDokumentace _cRidiciDokumentace, cRidiciDokumentaceIdentifikace _cRidiciDokumentaceIdentifikace, cRidiciDokumentaceCil[] pole_Cil, cRidiciDokumentaceIndikator[] pole_Identifikator, cRidiciDokumentaceParametr[] pole_Parametr, cRidiciDokumentaceTerminy[] pole_Termin, cRidiciDokumentaceBilance[] pole_Bilance, cRidiciDokumentaceSouhlasMF _cRidiciDokumentaceSouhlasMF)
        {
            if (AvTrace.OnlyOneProxy)
            {
                // Nine arguments go into the array, and each of the five typed arrays occupies a
                // single element, in the order of the parameter list.
                return (string) CallProcedure.Invoke(typeof(cRidiciDokumentaceSingl), "UlozRidiciDokumentaci", new object[] { _cProjekt, _cRidiciDokumentace, _cRidiciDokumentaceIdentifikace, pole_Cil, pole_Identifikator, pole_Parametr, pole_Termin, pole_Bilance, _cRidiciDokumentaceSouhlasMF });
            }
            return new cRidiciDokumentaceSingl().UlozRidiciDokumentaci(_cProjekt, _cRidiciDokumentace, _cRidiciDokumentaceIdentifikace, pole_Cil, pole_Identifikator, pole_Parametr, pole_Termin, pole_Bilance, _cRidiciDokumentaceSouhlasMF);
        }


        public static void OpravDatumSchvaleni(cRidiciDokumentace _cRidiciDokumentace, cProjekt _cProjekt)
        {
            if (AvTrace.OnlyOneProxy)
            {
                // The order here is _cRidiciDokumentace then _cProjekt, the reverse of
                // UlozRidiciDokumentaci, and the array must follow this method's own parameter
                // order.
                CallProcedure.Invoke(typeof(cRidiciDokumentaceSingl), "OpravDatumSchvaleni", new object[] { _cRidiciDokumentace, _cProjekt });
            }
            else
            {
                new cRidiciDokumentaceSingl().OpravDatumSchvaleni(_cRidiciDokumentace, _cProjekt);
            }
        }
    }
}
