/*
 * Serializable holder pairing a DataSet with an integer through plain get/set properties with no
 * checks; an unset instance reads null and 0.
 */
using System;
using System.Data;

namespace CYVETO.CYVETOFramework
{
    [Serializable]
    public class NH_DataSet_Int
    {
        private DataSet data;
        private int pocetRadek;

        public DataSet Data
        {
            get { return data; }
            set { data = value; }
        }

        public int PocetRadek
        {
            get { return pocetRadek; }
            set { pocetRadek = value; }
        }

        public NH_DataSet_Int()
        {
        }
    }    
}
