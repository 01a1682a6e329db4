using System;

namespace CYVETO.Sys.XamlPrizpusobeni
{
    /// <summary>
    /// Ovládací prvek, který si automat (testovací režim) umí vyplnit náhodnou hodnotou.
    /// </summary>
    public interface IAutofillControl
    {
        /// <summary>
        /// Prvek se při automatickém vyplňování vynechá.
        /// </summary>
        bool NenastavovatNahodnouHodnotu { get; set; }

        /// <summary>
        /// Nastaví prvku náhodnou hodnotu; vrací true, pokud byla nastavena.
        /// </summary>
        bool NastavSiNahodnouHodnotu();
    }
}
