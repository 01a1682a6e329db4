/*
 * Contract with one method that returns a CallProcedure from the implementer.
 */
using System.Runtime;
using System.Xml.Serialization;
using System.Data.SqlTypes;
using System.Data.SqlClient;

namespace CYVETO.CYVETOFramework
{
    public interface IDifferentCallProcedure
    {
        CallProcedure GetDifferentCallProcedure();
    }
}
