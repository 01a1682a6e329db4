/*
 * Declares TypAgendy, a two-member enum nested in AgWFdoklady.
 */
namespace CYVETO.LanbeVan.SharedClasses
{
    public class AgWFdoklady
    {
        public enum TypAgendy
        {
            MojeWFDoklady,
            WFDoklady
        }
    }
}
