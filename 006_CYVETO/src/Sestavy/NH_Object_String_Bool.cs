/*
 * Serializable holder returning three values together: an object of any type, a paper size string
 * and a boolean flag. Each is a plain get/set property, and a new instance reads null, null and
 * false.
 */
using System;

namespace CYVETO.Sestavy
{
    [Serializable]
    public class NH_Object_String_Bool
    {
        private object sestava;
        private string paperSize;
        private bool isFilterOnReport;

        public object Sestava
        {
            get { return sestava; }
            set { sestava = value; }
        }

        public string PaperSize
        {
            get { return paperSize; }
            set { paperSize = value; }
        }

        public bool IsFilterOnReport
        {
            get { return isFilterOnReport; }
            set { isFilterOnReport = value; }
        }

        public NH_Object_String_Bool()
        {
        }
    }
}
