/*
 * Contract with one parameterless method, RunAkceptTests, that returns nothing.
 */
using System.Runtime;


namespace CYVETO.CYVETOFramework
{
    public interface IAkceptTest
    {
        void RunAkceptTests();
    }
}
