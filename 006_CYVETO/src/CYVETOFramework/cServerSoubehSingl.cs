/*
 * Exposes three MethodSinglAttribute methods that pass straight through to the
 * cServerSoubeh.Instance singleton. They add a record for an object and login name, remove one by
 * uid, and list an object's records as a DataTable.
 */
using CYVETO.CYVETOFramework.Attribute;
using System.Data;

namespace CYVETO.CYVETOFramework
{
    [ServerSideAttribute(ServerMode.Artemon)]
    internal class cServerSoubehSingl : cBaseForSingl
    {
        [MethodSinglAttribute]
        public string PridejZaznam(string objektID, string loginName)
        {
            return cServerSoubeh.Instance.PridejZaznam(objektID, loginName);
        }

        [MethodSinglAttribute]
        public void OdeberZaznam(string uid)
        {
            cServerSoubeh.Instance.OdeberZaznam(uid);
        }

        [MethodSinglAttribute]
        public DataTable SeznamSoubehu(string objektID)
        {
            return cServerSoubeh.Instance.SeznamSoubehu(objektID);
        }
    }
}
