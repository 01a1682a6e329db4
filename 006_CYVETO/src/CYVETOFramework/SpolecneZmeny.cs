/*
 * Forwards a change made to a SmallBaseObject to classes in other assemblies, which are loaded by
 * reflection at run time. UdelejZmeny checks which interfaces the object implements. A user-group
 * membership change is passed to an operation object, but only when that object's assembly file is
 * present in the application folder. A document whose state changed is passed to the
 * received-invoice or issued-invoice object that matches its link column. Every getter goes
 * through createClass, which loads the named assembly from the folder returned by
 * Enviroment.GetAppPath() and builds the type with the session id as its only constructor
 * argument.
 */
namespace CYVETO.CYVETOFramework
{
    using System;
    using System.IO;
    using System.Reflection;

    using CYVETO.CYVETOFramework.CInterfaces;

    /// <summary>
    /// Slou k tomu, aby se necyklily zmeny mezi jadrem a modulama
    /// </summary>
    public class SpolecneZmeny
    {
        /// <summary>
        /// The membership check and the document check are separate if blocks, so an object that
        /// implements both interfaces goes through both. A SmallBaseObject that implements neither
        /// passes through with no effect.
        /// </summary>
        public static object UdelejZmeny(SmallBaseObject o)
        {
            object vraceno = null;

            // Program bez utu by nevymazal člena skupiny uživatelů při smazání uživatele
            string sutPodvojneUcetnictvi = System.IO.Path.Combine(Enviroment.GetAppPath(), "baUTPodvojneUcetnictvi.dll");
            // When the assembly file is missing, the membership step is skipped without an error,
            // and getUTOperace is never called.
            if (File.Exists(sutPodvojneUcetnictvi) && o is ICUzivatelSkupina)
            {
                // The operation object is created fresh on every call and gets the same session as
                // the changed object.
                ICUTOperace utOperace = getUTOperace(o.SessionId);

                ICUzivatelSkupina uziv = (ICUzivatelSkupina)o;
                utOperace.PridejOdeberUzivatele(uziv.PridatDoSkupiny, 
                                                uziv.CSkupinaUziv_Id,
                                                uziv.CUzivatel_id);
            }

            // zjištění jestli měníme stav faktury
            if (o is ICUtDoklad)
            {
                ICUtDoklad ut = (ICUtDoklad)o;
                string idPrvDokladuVazanychNaUtDoklad = ut.IdPrvDokladuVazanychNaUtDoklad;

                // Both conditions must hold. An empty or null linked id skips the forwarding, and
                // so does a state that did not change. For example, PuvodniStav equal to NovyStav
                // does nothing even when a linked id is set.
                if (!string.IsNullOrEmpty(idPrvDokladuVazanychNaUtDoklad)
                    && ut.PuvodniStav != ut.NovyStav)
                {
                    // jde o faPřijatý doklad
                    if(ut.VazebniSloupecPrvDokladu == VazebniSloupecPrvDokladuEnum.cFaPrijatyDoklad)
                    {
                        // The session id is rebuilt as a DBGuid from its string form before it is
                        // handed to the factory.
                        ICFaPrijatyDoklad faPrijatyDoklad = getFaPrijatyDoklad((DBGuid)(o.SessionId.ToString()));
                        faPrijatyDoklad.ZmenStav(ut);
                    }

                    // jde o faVydaný doklad
                    if(ut.VazebniSloupecPrvDokladu == VazebniSloupecPrvDokladuEnum.cFaVydanyDoklad)
                    {
                        ICFaVydanyDoklad faVydanyDoklad = getFaVydanyDoklad((DBGuid)(o.SessionId.ToString()));
                        faVydanyDoklad.ZmenStav(ut);
                    }
                }
            }

            return vraceno;
        }

        #region geters object

        private static ICPKDoklad getPKDoklad(DBGuid sId)
        {
            ICPKDoklad vraceno = (ICPKDoklad)createClass(sId, "baPKPokladna.dll",
                "CYVETO.LanbeVan.PKPokladna.cPKDoklad");
            return vraceno;
        }

        private static ICZadanka getZadanka(DBGuid sId)
        {
            ICZadanka vraceno = (ICZadanka)createClass(sId,
                "baSmlouvyAObjednavky.dll",
                "CYVETO.LanbeVan.SmlouvyAObjednavky.cZadanka");

            return vraceno;
        }

        private static ICUTOperace getUTOperace(DBGuid sId)
        {
            ICUTOperace vraceno = (ICUTOperace)createClass(sId,
                "baUTPodvojneUcetnictvi.dll",
                "CYVETO.LanbeVan.UTPodvojneUcetnictvi.cUtOperace");

            return vraceno;
        }

        public static ICFaPrijatyDoklad getFaPrijatyDoklad(DBGuid sId)
        {
            ICFaPrijatyDoklad vraceno = (ICFaPrijatyDoklad)createClass(sId,
                "baFakturace.dll",
                "CYVETO.LanbeVan.Fakturace.cFaPrijatyDoklad");

            return vraceno;
        }

        public static ICFaVydanyDoklad getFaVydanyDoklad(DBGuid sId)
        {
            ICFaVydanyDoklad vraceno = (ICFaVydanyDoklad)createClass(sId,
                "baFakturace.dll",
                "CYVETO.LanbeVan.Fakturace.cFaVydanyDoklad");

            return vraceno;
        }

        public static ICVSSazbaVSPolozkaNarok getVSVazbaNarok(DBGuid sId)
        {
            ICVSSazbaVSPolozkaNarok vraceno = (ICVSSazbaVSPolozkaNarok)createClass(sId,
                "baVystrojniSklad.dll",
                "CYVETO.LanbeVan.VystrojniSklad.cVSSazbaVSPolozkaNarok");

            return vraceno;
        }

        public static ICVPSVydaj GetVSVydaj(DBGuid sId)
        {
            ICVPSVydaj vraceno = (ICVPSVydaj)createClass(sId,
                "baVPSVerejnaPokladniSprava.dll",
                "CYVETO.LanbeVan.VPSVerejnaPokladniSprava.cVPSVydaj");

            return vraceno;
        }

        /// <summary>
        /// The file name is made absolute from the application folder because Assembly.LoadFile
        /// accepts only a full path. A missing file makes LoadFile throw. An unknown type name
        /// makes GetType return null, and Activator.CreateInstance then throws
        /// ArgumentNullException. The type must have a public constructor that accepts the single
        /// sId argument.
        /// </summary>
        private static object createClass(DBGuid sId, String _assembly, String _typ)
        {
            _assembly = System.IO.Path.Combine(Enviroment.GetAppPath(), _assembly);

            Assembly ass = Assembly.LoadFile(_assembly);
            object vraceno = Activator.CreateInstance(ass.GetType(_typ),
                new object[] { sId });
            return vraceno;
        }

        #endregion
    }
}
