using CYVETO.EDS.Base;
using CYVETO.EDS.Ciselniky;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;

namespace CYVETO.EDS.Akce
{
    /// <summary>
    /// Kódy chyb odeslání do ISPROFIN
    /// </summary>
    public enum VysledekNavrhuEnum : int {
        /// <summary>
        /// OK
        /// </summary>
        OK = 0,
        /// <summary>
        /// Záznam je uzamčen
        /// </summary>
        ErrUzamcen = 1,
        /// <summary>
        /// Záznam je v jiném návrhu
        /// </summary>
        ErrVJinemNavrhu = 2
    }
}
