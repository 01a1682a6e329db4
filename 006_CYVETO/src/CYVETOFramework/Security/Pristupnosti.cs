using System;

namespace CYVETO.CYVETOFramework.Security
{
    /// <summary>
    /// Přístup ovládacího prvku: zápis, jen čtení, nepovolen. Prvky jej vedou pod různými jmény,
    /// proto má každý stav více jmen se stejnou hodnotou.
    /// </summary>
    public enum Pristupnosti
    {
        Zapis = 0,
        Cteni = 1,
        Nepovolen = 2,

        ZapisovaNO = Zapis,
        CtecaNO = Cteni,
        ZAKAZAN = Nepovolen,

        Write = Zapis,
        Read = Cteni,
        Deny = Nepovolen,

        ReadWrite = Zapis,
        ReadOnly = Cteni,

        readWrite = Zapis,
        readOnly = Cteni,
        denyAll = Nepovolen
    }
}
