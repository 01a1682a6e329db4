/*
 * Contract with a settable DBGuid CDokumentDMS_ID, a read-only ID and SQL name, a string-returning
 * ClientSave, and a ClientLoad by guid that returns a SmallBaseObject.
 */
using System;
using System.Runtime;
using System.Xml.Serialization;
using System.Data.SqlTypes;
using System.Data.SqlClient;

namespace CYVETO.CYVETOFramework
{
    public interface IObjectDMS
    {
        DBGuid CDokumentDMS_ID { get; set; }
        string ID { get; }
        string SQLObjectName { get; }
        string ClientSave();
        SmallBaseObject ClientLoad(string Guid);
    }
}
