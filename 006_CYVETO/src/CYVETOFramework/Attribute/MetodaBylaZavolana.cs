using System;

namespace CYVETO.CYVETOFramework.Attribute
{
    /// <summary>
    /// Značka v RetKolekce: metoda byla na serveru zavolána, ale výsledek ještě není uložen.
    /// </summary>
    [Serializable]
    public class MetodaBylaZavolana
    {
    }
}
