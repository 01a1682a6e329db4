/*
 * Contract that exposes a read-only array of AvSeznamMenu.Item objects.
 */
using System.Runtime;
using System.Xml.Serialization;
using System.Data.SqlTypes;
using System.Data.SqlClient;

namespace CYVETO.CYVETOFramework
{
    public interface INotNessesary
    {
        AvSeznamMenu.Item[] Items { get; }
    }

}
