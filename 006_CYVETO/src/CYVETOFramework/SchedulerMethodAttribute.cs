/*
 * Attribute that carries two strings, klic and popis, both set once in the constructor and
 * readable only through the getters. It can be placed once on a class or a method, and derived
 * types do not inherit it.
 */
using System;

namespace CYVETO.CYVETOFramework
{
    [AttributeUsage(
    AttributeTargets.Class | AttributeTargets.Method,
    Inherited = false,
    AllowMultiple = false)]
    public class SchedulerMethodAttribute : System.Attribute
    {
        private string klic;
        private string popis;

        public SchedulerMethodAttribute(string klic, string popis)
        {
            this.klic = klic;
            this.popis = popis;
        }
        
        public string Klic
        {
            get { return klic; }
        }

        public string Popis
        {
            get { return popis; }
        }
    }
}
