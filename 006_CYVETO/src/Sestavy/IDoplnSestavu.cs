using System;
using System.Data;

namespace CYVETO.Sestavy
{
    /// <summary>
    /// Doplnění definice sestavy třídou uvedenou v definici (OIDoplnSestavuDllName, OIDoplnSestavuClassName).
    /// </summary>
    public interface IDoplnSestavu
    {
        /// <summary>
        /// Doplní definici sestavy před tiskem.
        /// </summary>
        void DoplnSestavu(DefiniceSestavy definiceSestavy);

        /// <summary>
        /// Doplní definici sestavy po načtení dat z procedury.
        /// </summary>
        void DoplnSestavuPoNacteni(DefiniceSestavy definiceSestavy, DataSet dataSource);
    }
}
