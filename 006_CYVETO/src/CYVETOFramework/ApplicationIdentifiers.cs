/*
 * Reports whether the running application is PeltaVan by comparing the shared application
 * instance's identifier with that enum value; the private constructor prevents creating instances.
 */
namespace CYVETO.CYVETOFramework
{
    public class ApplicationIdentifiers
    {
        private ApplicationIdentifiers()
        {
        }

        /// <summary>
        /// Je to aplikace PeltaVanu?
        /// </summary>
        /// <returns></returns>
        public static bool IsPeltaVan()
        {
            bool Return = false;
            if (CYVETO.Prizpusobeni.CYVETOAplication.Instance.ApplicationIdentifier == Prizpusobeni.CYVETOAplication.ApplicationIdentifierEnum.PeltaVan)
            {
                Return = true;
            }
            return Return;
        }
    }
}
