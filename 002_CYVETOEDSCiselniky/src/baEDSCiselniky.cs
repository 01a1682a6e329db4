/*
 * Static proxy classes forward calls on address, bank, territory code, classification code, bank
 * account, row code, user chapter, grouping and expenditure limit records to the matching Singl
 * class. Each proxy method checks AvTrace.OnlyOneProxy on every call. When it is set, the call
 * goes through CallProcedure.Invoke with the target type, the method name as a string and the
 * arguments packed into an object array. Otherwise a new Singl instance is created and the method
 * is called directly. The proxies keep no state between calls.
 */
namespace CYVETO.EDS.Ciselniky
{
    using System.Collections;
    using CYVETO.EDS.Ciselniky;
    using CYVETO.Sys;
    using CYVETO.EDS;
    using CYVETO.EDS.Ciselniky;
    using CYVETO.Sys;
    using CYVETO.CYVETOFramework;

    /// <summary>
    /// Proxy for cAdresaSingl; both methods follow the shared two-path pattern.
    /// </summary>
    public class cAdresaSingl_Proxy
    {

        /// <summary>
        /// Returns the string from cAdresaSingl.UlozAdresu, cast from the object that Invoke
        /// returns on the indirect path.
        /// </summary>
        public static string UlozAdresu(cAdresa _cAdresa, cKodyBankyEAdresa _cKodyBankyEAdresa)
        {
            // The method name string and the argument order must match the target method exactly.
            // The compiler does not check them, so renaming or reordering parameters in
            // cAdresaSingl breaks only this path.
            if (AvTrace.OnlyOneProxy)
                return (string) CallProcedure.Invoke(typeof(cAdresaSingl), "UlozAdresu", new object[] {_cAdresa, _cKodyBankyEAdresa});

            // A fresh instance per call means no state carries over between calls through the
            // direct path.
            cAdresaSingl AdoObject = new cAdresaSingl();
            return AdoObject.UlozAdresu(_cAdresa, _cKodyBankyEAdresa);
        }

        /// <summary>
        /// Passes both ids and sId through unchanged; the proxy does no validation of them.
        /// </summary>
        public static void SmazAdresu(string cAdresa_id, string cKodyBankyEAdresa_id, DBGuid sId)
        {
            // The call and return are in one block so a void call routed through Invoke does not
            // also fall through to the direct call.
            if (AvTrace.OnlyOneProxy) {
                CallProcedure.Invoke(typeof(cAdresaSingl), "SmazAdresu", new object[] {cAdresa_id, cKodyBankyEAdresa_id, sId});
                // Without this return the deletion would run a second time on the direct path.
                return;
            }

            cAdresaSingl AdoObject = new cAdresaSingl();
            AdoObject.SmazAdresu(cAdresa_id, cKodyBankyEAdresa_id, sId);
        }

    } // cAdresaSingl_Proxy


    /// <summary>
    /// Proxy for cBankaISPROFINSingl; both methods pass the bids array and sId through unchanged.
    /// </summary>
    public class cBankaISPROFINSingl_Proxy
    {

        /// <summary>
        /// The whole bids array travels as one element of the object array, not spread into
        /// separate arguments.
        /// </summary>
        public static void PriradBankyKIsprofinu(string[] bids, DBGuid sId)
        {
            if (AvTrace.OnlyOneProxy) {
                CallProcedure.Invoke(typeof(cBankaISPROFINSingl), "PriradBankyKIsprofinu", new object[] {bids, sId});
                return;
            }

            cBankaISPROFINSingl AdoObject = new cBankaISPROFINSingl();
            AdoObject.PriradBankyKIsprofinu(bids, sId);
        }

        /// <summary>
        /// Mirrors PriradBankyKIsprofinu with the same argument shape, routed to
        /// VyradBankyZIsprofinu.
        /// </summary>
        public static void VyradBankyZIsprofinu(string[] bids, DBGuid sId)
        {
            if (AvTrace.OnlyOneProxy) {
                CallProcedure.Invoke(typeof(cBankaISPROFINSingl), "VyradBankyZIsprofinu", new object[] {bids, sId});
                return;
            }

            cBankaISPROFINSingl AdoObject = new cBankaISPROFINSingl();
            AdoObject.VyradBankyZIsprofinu(bids, sId);
        }

    } // cBankaISPROFINSingl_Proxy


    /// <summary>
    /// Proxy for cKodyUzemiSingl.
    /// </summary>
    public class cKodyUzemiSingl_Proxy
    {

        /// <summary>
        /// The code, its validity start and its validity end are forwarded in the same order as the
        /// target's parameters.
        /// </summary>
        public static string UlozUzemi(cKodyUzemi cKodyUzemi, DBString kodUzemi, DBDateTime platnostOd, DBDateTime platnostDo)
        {
            if (AvTrace.OnlyOneProxy)
                return (string) CallProcedure.Invoke(typeof(cKodyUzemiSingl), "UlozUzemi", new object[] {cKodyUzemi, kodUzemi, platnostOd, platnostDo});

            cKodyUzemiSingl AdoObject = new cKodyUzemiSingl();
            return AdoObject.UlozUzemi(cKodyUzemi, kodUzemi, platnostOd, platnostDo);
        }

    } // cKodyUzemiSingl_Proxy


    /// <summary>
    /// Proxy for cKodyDruhoveTrideniSingl, following the same shape as the territory code proxy.
    /// </summary>
    public class cKodyDruhoveTrideniSingl_Proxy
    {

        public static string UlozDruhoveTrideni(cKodyDruhoveTrideni cKodyDruhoveTrideni, DBString kod, DBDateTime platnostOd, DBDateTime platnostDo)
        {
            if (AvTrace.OnlyOneProxy)
                return (string) CallProcedure.Invoke(typeof(cKodyDruhoveTrideniSingl), "UlozDruhoveTrideni", new object[] {cKodyDruhoveTrideni, kod, platnostOd, platnostDo});

            cKodyDruhoveTrideniSingl AdoObject = new cKodyDruhoveTrideniSingl();
            return AdoObject.UlozDruhoveTrideni(cKodyDruhoveTrideni, kod, platnostOd, platnostDo);
        }

    } // cKodyDruhoveTrideniSingl_Proxy


    /// <summary>
    /// Proxy for cKodOdvetvoveTrideniSingl.
    /// </summary>
    public class cKodOdvetvoveTrideniSingl_Proxy
    {

        /// <summary>
        /// The indirect path unboxes the result with a (bool) cast, so a null return from Invoke
        /// would throw instead of yielding false.
        /// </summary>
        public static bool MaParagrafy(string guid, cKodOdvetvoveTrideni bus)
        {
            if (AvTrace.OnlyOneProxy)
                return (bool) CallProcedure.Invoke(typeof(cKodOdvetvoveTrideniSingl), "MaParagrafy", new object[] {guid, bus});

            cKodOdvetvoveTrideniSingl AdoObject = new cKodOdvetvoveTrideniSingl();
            return AdoObject.MaParagrafy(guid, bus);
        }

    } // cKodOdvetvoveTrideniSingl_Proxy


    /// <summary>
    /// Proxy for cBankovniUcetSingl; hlavniUcet is forwarded as a DBBool.
    /// </summary>
    public class cBankovniUcetSingl_Proxy
    {

        public static string UlozBankovniUcet(cBankovniUcet cBankovniUcet, DBBool hlavniUcet)
        {
            if (AvTrace.OnlyOneProxy)
                return (string) CallProcedure.Invoke(typeof(cBankovniUcetSingl), "UlozBankovniUcet", new object[] {cBankovniUcet, hlavniUcet});

            cBankovniUcetSingl AdoObject = new cBankovniUcetSingl();
            return AdoObject.UlozBankovniUcet(cBankovniUcet, hlavniUcet);
        }

    } // cBankovniUcetSingl_Proxy


    /// <summary>
    /// Proxy for cKodyRadkuSingl, with the same code and validity range arguments as the other code
    /// proxies.
    /// </summary>
    public class cKodyRadkuSingl_Proxy
    {

        public static string UlozKodyRadku(cKodyRadku cKodyRadku, DBString kod, DBDateTime platnostOd, DBDateTime platnostDo)
        {
            if (AvTrace.OnlyOneProxy)
                return (string) CallProcedure.Invoke(typeof(cKodyRadkuSingl), "UlozKodyRadku", new object[] {cKodyRadku, kod, platnostOd, platnostDo});

            cKodyRadkuSingl AdoObject = new cKodyRadkuSingl();
            return AdoObject.UlozKodyRadku(cKodyRadku, kod, platnostOd, platnostDo);
        }

    } // cKodyRadkuSingl_Proxy


    /// <summary>
    /// Proxy for cKapitolyUzivatelSingl; both methods take and return an ExceptionCollection.
    /// </summary>
    public class cKapitolyUzivatelSingl_Proxy
    {

        /// <summary>
        /// The caller receives whatever collection the target returns, so it should use the
        /// returned value rather than rely on the one it passed in.
        /// </summary>
        public static CYVETO.CYVETOFramework.ExceptionCollection PriradKapitolyUzivateli(Hashtable kids, DBGuid cUzivatel_id, DBGuid sId, ExceptionCollection exCollection)
        {
            if (AvTrace.OnlyOneProxy)
                return (ExceptionCollection) CallProcedure.Invoke(typeof(cKapitolyUzivatelSingl), "PriradKapitolyUzivateli", new object[] {kids, cUzivatel_id, sId, exCollection});

            cKapitolyUzivatelSingl AdoObject = new cKapitolyUzivatelSingl();
            return AdoObject.PriradKapitolyUzivateli(kids, cUzivatel_id, sId, exCollection);
        }

        /// <summary>
        /// Takes kuids and sId with no user id; the collection is handled as in
        /// PriradKapitolyUzivateli.
        /// </summary>
        public static CYVETO.CYVETOFramework.ExceptionCollection OdeberKapitolyUzivateli(Hashtable kuids, DBGuid sId, ExceptionCollection exCollection)
        {
            if (AvTrace.OnlyOneProxy)
                return (ExceptionCollection) CallProcedure.Invoke(typeof(cKapitolyUzivatelSingl), "OdeberKapitolyUzivateli", new object[] {kuids, sId, exCollection});

            cKapitolyUzivatelSingl AdoObject = new cKapitolyUzivatelSingl();
            return AdoObject.OdeberKapitolyUzivateli(kuids, sId, exCollection);
        }

    } // cKapitolyUzivatelSingl_Proxy


    /// <summary>
    /// Proxy for cKodRaSeskupeniSingl.
    /// </summary>
    public class cKodRaSeskupeniSingl_Proxy
    {

        /// <summary>
        /// Same (bool) unboxing as MaParagrafy, so a null result from Invoke throws here too.
        /// </summary>
        public static bool MaPodVetve(string guid, cKodRaSeskupeni bus)
        {
            if (AvTrace.OnlyOneProxy)
                return (bool) CallProcedure.Invoke(typeof(cKodRaSeskupeniSingl), "MaPodVetve", new object[] {guid, bus});

            cKodRaSeskupeniSingl AdoObject = new cKodRaSeskupeniSingl();
            return AdoObject.MaPodVetve(guid, bus);
        }

    } // cKodRaSeskupeniSingl_Proxy


    /// <summary>
    /// Proxy for cKodyKSDSingl.
    /// </summary>
    public class cKodyKSDSingl_Proxy
    {

        public static string UlozKSD(cKodyKSD cKodyKSD, DBString kod, DBDateTime platnostOd, DBDateTime platnostDo)
        {
            if (AvTrace.OnlyOneProxy)
                return (string) CallProcedure.Invoke(typeof(cKodyKSDSingl), "UlozKSD", new object[] {cKodyKSD, kod, platnostOd, platnostDo});

            cKodyKSDSingl AdoObject = new cKodyKSDSingl();
            return AdoObject.UlozKSD(cKodyKSD, kod, platnostOd, platnostDo);
        }

    } // cKodyKSDSingl_Proxy


    /// <summary>
    /// Proxy for cTitulVydajovyLimitSingl.
    /// </summary>
    public class cTitulVydajovyLimitSingl_Proxy
    {

        /// <summary>
        /// Puts sId first, unlike most methods in this namespace, and the array in Invoke must keep
        /// that order.
        /// </summary>
        public static void SaveLimit(DBGuid sId, cTitulVydajovyLimit cTitulVydajovyLimit)
        {
            // As in the other void proxies, the early return keeps the save from running twice.
            if (AvTrace.OnlyOneProxy) {
                CallProcedure.Invoke(typeof(cTitulVydajovyLimitSingl), "SaveLimit", new object[] {sId, cTitulVydajovyLimit});
                return;
            }

            cTitulVydajovyLimitSingl AdoObject = new cTitulVydajovyLimitSingl();
            AdoObject.SaveLimit(sId, cTitulVydajovyLimit);
        }

    } // cTitulVydajovyLimitSingl_Proxy

}
