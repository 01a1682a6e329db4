/*
 * Each class is a drop-down list whose constructor builds a DropDownSeznam from two string keys
 * and copies its Items. The list content therefore depends only on that key pair.
 */
using CYVETO.WinControls.Custom;

namespace CYVETO.LanbeVan.SmlouvyAObjednavky.Seznamy
{
    public class cPovaha : DropDownSeznam { public cPovaha() { Items = new DropDownSeznam("cSmlouva", "povahaSmlouvy").Items; } }

    public class cZaznamniPovinnost : DropDownSeznam { public cZaznamniPovinnost() { Items = new DropDownSeznam("SmlouvyAObjednavky", "zaznamniPovinnost").Items; } }
    public class cKontrolaParovani : DropDownSeznam { public cKontrolaParovani() { Items = new DropDownSeznam("cSmlouva", "kontrolaParovani").Items; } }

    /// <summary>
    /// These two share the second key "stavWF" and differ only in the first key.
    /// </summary>
    public class cStavWF : DropDownSeznam { public cStavWF() { Items = new DropDownSeznam("cObjednavka", "stavWF").Items; } }
    public class cStavWFZadanka : DropDownSeznam { public cStavWFZadanka() { Items = new DropDownSeznam("cZadanka", "stavWF").Items; } }
    public class cStavRozsireny : DropDownSeznam { public cStavRozsireny() { Items = new DropDownSeznam("cSmlouva", "stavSmlouvyRozsireny").Items; } }
    public class cPredchudce : DropDownSeznam { public cPredchudce() { Items = new DropDownSeznam("cSmlouva", "partnerNastupcePredchudce").Items; } }
}
