/*
 * Serializable holder pairing an ArrayList with an integer through plain get/set properties with
 * no checks; an unset instance reads null and 0.
 */
using System;
using System.Collections;

namespace CYVETO.CYVETOFramework
{
    [Serializable]
    public class NH_ArrayList_Int
    {
        private ArrayList data;
        private int pocetRadek;

        public ArrayList Data
        {
            get { return data; }
            set { data = value; }
        }

        public int PocetRadek
        {
            get { return pocetRadek; }
            set { pocetRadek = value; }
        }

        public NH_ArrayList_Int()
        {
        }
    }    
}
