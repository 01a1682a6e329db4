/*
 * Two exceptions with messages fixed in their constructors; the second appends podrobnosti after a
 * CR-LF, so a null podrobnosti leaves just the fixed text and the line break.
 */
using System;

namespace CYVETO.CYVETOFramework.Exceptions
{

    public class POUzivatelNeprihlasenException : Exception
    {
        public POUzivatelNeprihlasenException()
            :
            base("Uživatel není přihlášen k žádné pokladně.")
        { }

    }


    public class POUzivateleNelzeOdlogovatException : Exception
    {
        public POUzivateleNelzeOdlogovatException(string podrobnosti)
            :
            base("Uživatele nelze odlogovat.\r\n"+podrobnosti)
        { }

    }

}
