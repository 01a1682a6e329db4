/*
 * Declares an empty public class; it has no fields, methods or behavior.
 */
namespace CYVETO.CYVETOFramework
{
    public class CallProcedure_Proxy
    {
        
    }
}
