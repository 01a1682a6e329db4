/*
 * Starts a subagenda by passing it straight to MainMdiContainer.SpustPodAgendu, adding no checks
 * of its own.
 */
using CYVETO.CYVETOFramework;
using CYVETO.Client;

namespace CYVETO.XAMLControls.Utils
{
    public class TempUtils
    {
        /// <summary>
        /// Spustí podagendu
        /// </summary>
        /// <param name="podag">podagenda</param>
        public static void SpustPodAgendu(PraAgenda podag)
        {
            MainMdiContainer.SpustPodAgendu(podag);
        }
    }
}
