/*
 * Contract that pairs the OdstranSiObjekty method with a read-only flag of the same name.
 */
using System.Runtime;


namespace CYVETO.CYVETOFramework
{
    public interface IOdstranSiObjekty
    {
        void OdstranSiObjekty();
        bool OdstranSiObjektyVolano { get; }
    }
}
