/*
 * Declares two contracts: one saves and reads options as XML, and the other pairs a read-only flag
 * with a separate parameterless method.
 */
using System.Runtime;

namespace CYVETO.CYVETOFramework
{
    public interface IOptionToXML
    {
        void SaveOptionToXML();
        void ReadOptionFromXML();
    }

    public interface IControlRekUvolnPamet
    {
        bool CtrlUzProselRekurzivnimUvolnovanimPameti
        {
            get;
        }
        void NastavCtrlUzProselRekurzivnimUvolnovanimPameti();
    }
}
