/*
 * Serializable holder pairing a DataTable with an integer through plain get/set properties with no
 * checks; an unset instance reads null and 0.
 */
using System;
using System.Data;

namespace CYVETO.CYVETOFramework
{
    [Serializable]
    public class NH_DataTable_Int
    {
        private DataTable data;
        private int pocetRadek;

        public DataTable Data
        {
            get { return data; }
            set { data = value; }
        }

        public int PocetRadek
        {
            get { return pocetRadek; }
            set { pocetRadek = value; }
        }

        public NH_DataTable_Int()
        {
        }
    }    
}
