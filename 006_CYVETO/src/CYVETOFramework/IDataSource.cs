/*
 * Contract for loading a DataTable, optionally by guid, shaped by a Where text, a Hashtable of
 * extra parameters, a session id and a connection flag.
 */
using System.Collections;
using System.Runtime;
using System.Xml.Serialization;
using System.Data.SqlTypes;
using System.Data;
using System.Data.SqlClient;

namespace CYVETO.CYVETOFramework
{
    public interface IDataSource
    {
        string SQLObjectName { get; }
        string Where { get; set; }
        System.Collections.Hashtable AdditionalParms { get; set; }
        DBGuid SessionId { get; set; }
        DataTable LoadTable();
        DataTable LoadTable(string guid);
        bool PermanentConnection { get; set; }
    }
}
