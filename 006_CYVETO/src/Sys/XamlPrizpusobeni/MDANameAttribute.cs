/*
 * Marks a class with one or more MDA names, read back through MDAName; subclasses do not inherit
 * the attribute.
 */
using System;

namespace CYVETO.Sys.XamlPrizpusobeni
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = true)]
    public class MDANameAttribute : Attribute
    {
        private string mdaName;

        public MDANameAttribute(string _mdaName)
        {
            mdaName = _mdaName;
        }

        public string MDAName
        {
            get { return mdaName; }
        }

    }
}
