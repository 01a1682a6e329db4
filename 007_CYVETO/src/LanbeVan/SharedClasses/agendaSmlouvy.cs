/*
 * Declares the Platnost enum, whose two members have the explicit integer values 0 and 1.
 */
namespace CYVETO.LanbeVan.SharedClasses
{
    public class AgendaSmlouvy
    {
        #region "Enumerace"

        /// <summary>
        /// Výčet platnosti
        /// </summary>
        public enum Platnost
        {
            Platne = 0,
            Neplatne = 1
        }
        #endregion

    }
}
