/*
 * Server-side persistence contract: load by guid, save, save from a DataTable, and two separate
 * delete methods by guid, plus a read-only ID and SQL object name.
 */
using System;
using System.Runtime;
using System.Xml.Serialization;
using System.Data.SqlTypes;
using System.Data;
using System.Data.SqlClient;

namespace CYVETO.CYVETOFramework
{
    public interface ILoadSave
    {
        string ID { get; }
        string SQLObjectName { get; }
        void ServerLoad(string Guid);
        void ServerSave();
        void ServerUlozDataZTabulky(DataTable tabulka);
        void ServerDelete(string guid);
        void ServerHardDelete(string guid);
    }
}
