/*
 * Serializable holder pairing an object array with an integer through plain get/set properties
 * with no checks; an unset instance reads null and 0.
 */
using System;

namespace CYVETO.CYVETOFramework
{
    [Serializable]
    public class NH_ArrayObject_Int
    {
        private object[] data;
        private int pocetRadek;

        public object[] Data
        {
            get { return data; }
            set { data = value; }
        }

        public int PocetRadek
        {
            get { return pocetRadek; }
            set { pocetRadek = value; }
        }

        public NH_ArrayObject_Int()
        {
        }
    }      
}
