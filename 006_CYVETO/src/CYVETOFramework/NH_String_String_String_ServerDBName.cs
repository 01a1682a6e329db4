/*
 * Serializable holder of three strings, DBServerName, DBName and RetValue, each a plain get/set
 * property over a private field with no checks. All three are null until set.
 */
using System;

namespace CYVETO.CYVETOFramework
{
    [Serializable]
    public class NH_String_String_String_ServerDBName
    {
        private string dbServerName;

        public string DBServerName
        {
            get { return dbServerName; }
            set { dbServerName = value; }
        }

        private string dbName;

        public string DBName
        {
            get { return dbName; }
            set { dbName = value; }
        }

        private string retValue;

        public string RetValue
        {
            get { return retValue; }
            set { retValue = value; }
        }

        public NH_String_String_String_ServerDBName()
        {
        }
    }    
}
