using System;

namespace CYVETO.CYVETOFramework.Attribute
{
    /// <summary>
    /// Značka v RetKolekce: metoda proběhla, ale její výsledek nebylo možné uložit.
    /// </summary>
    [Serializable]
    public class NepodporovanyResult
    {
    }
}
