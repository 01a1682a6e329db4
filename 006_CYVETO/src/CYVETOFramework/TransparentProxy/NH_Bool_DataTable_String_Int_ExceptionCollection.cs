/*
 * Serializable holder that returns several results together: a boolean flag, a DataTable, a
 * string, an integer and an ExceptionCollection. Every member is a plain get/set property over a
 * private field with no checks. An unset instance reads false, null, null, 0 and null.
 */
using System;
using System.Data;

namespace CYVETO.CYVETOFramework.TransparentProxy
{
    [Serializable]
    public class NH_Bool_DataTable_String_Int_ExceptionCollection
    {
        private bool nalezeno;
        private DataTable dtResult;
        private string hlaska;
        private int pocetUspesnych;
        private ExceptionCollection exCollection;

        public bool Nalezeno
        {
            get { return nalezeno; }
            set { nalezeno = value; }
        }

        public DataTable DtResult
        {
            get { return dtResult; }
            set { dtResult = value; }
        }

        public string Hlaska
        {
            get { return hlaska; }
            set { hlaska = value; }
        }

        public int PocetUspesnych
        {
            get { return pocetUspesnych; }
            set { pocetUspesnych = value; }
        }

        public ExceptionCollection ExCollection
        {
            get { return exCollection; }
            set { exCollection = value; }
        }

        public NH_Bool_DataTable_String_Int_ExceptionCollection()
        {
        }
    }
}
