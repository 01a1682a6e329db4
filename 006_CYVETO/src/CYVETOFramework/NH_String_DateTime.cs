/*
 * Serializable holder of a string and a DateTime with plain get/set properties; an unset instance
 * reads null and DateTime.MinValue.
 */
using System;

namespace CYVETO.CYVETOFramework
{
    [Serializable]
    public class NH_String_DateTime
    {
        private string dataString;
        private DateTime dataDateTime;

        public string DataString
        {
            get { return dataString; }
            set { dataString = value; }
        }

        public DateTime DataDateTime
        {
            get { return dataDateTime; }
            set { dataDateTime = value; }
        }

        public NH_String_DateTime()
        {
        }
    }    
}
