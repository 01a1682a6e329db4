using System;

namespace CYVETO.Sys.XamlPrizpusobeni
{
    /// <summary>
    /// Formulář, který automat (testovací režim) umí vyplnit náhodnými hodnotami a uložit.
    /// </summary>
    public interface IAutofillForm
    {
        /// <summary>
        /// Vyplní všechny položky formuláře náhodnými hodnotami.
        /// </summary>
        void VyplnVsechnyPolozkyNahodnymiHodnotami();

        /// <summary>
        /// Uloží změny formuláře; vrací ID uloženého záznamu (nebo null).
        /// </summary>
        string UlozZmeny();
    }
}
