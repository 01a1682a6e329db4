/*
 * Serializable holder of two DBString values, DBServerName and DBName, each a plain get/set
 * property with no checks; both are null until set.
 */
using System;

namespace CYVETO.CYVETOFramework
{
    [Serializable]
    public class NH_DBString_DBString_ServerDBName
    {
        private DBString dbServerName;

        public DBString DBServerName
        {
            get { return dbServerName; }
            set { dbServerName = value; }
        }
        
        private DBString dbName;

        public DBString DBName
        {
            get { return dbName; }
            set { dbName = value; }
        }

        public NH_DBString_DBString_ServerDBName()
        {
        }
    }    
}
