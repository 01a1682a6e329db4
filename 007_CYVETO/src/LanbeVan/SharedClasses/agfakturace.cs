/*
 * Maps an agenda id string to one of two document types, and declares the TypDokladuEnum and
 * TypPohledavkyEnum enums.
 */
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Ciselniky;

namespace CYVETO.LanbeVan.SharedClasses
{
    public class AgFakturace
    {
        #region "Metody"

        public static TypDokladuEnum TypDokladu(string agenda_id)
        {
            // Default result: any agenda id outside both lists, including null, yields
            // cFaPrijatyDoklad; for example, "FA_INTERNI" falls through unchanged.
            TypDokladuEnum res = TypDokladuEnum.cFaPrijatyDoklad;

            if ((agenda_id == "FA_VYDANE_FAKTURY") ||
                 (agenda_id == "FA_VYDANE_ZALOHY") ||
                (agenda_id == "FA_OSTATNI_PRIJMY") ||
                (agenda_id == "FA_VYDANE_ZALOHOVE_LISTY"))
                res = TypDokladuEnum.cFaVydanyDoklad;

            // The two lists share no id, so this second check only restates the default and never
            // overrides the first.
            if ((agenda_id == "FA_PRIJATE_FAKTURY") ||
                (agenda_id == "FA_OSTATNI_PLATBY") ||
                (agenda_id == "FA_PRIJATE_ZALOHY") ||
                (agenda_id == "FA_ZALOHOVE_LISTY"))
                res = TypDokladuEnum.cFaPrijatyDoklad;

            return res;
        }

        #endregion



        #region "Enumerace"

        /// <summary>
        ///  Výčet typů dokladů
        /// </summary>
        public enum TypDokladuEnum
        {
            cFaPrijatyDoklad,
            cFaVydanyDoklad
        }

        public enum TypPohledavkyEnum
        {
            Pohledavka,
            Zavazek
        }
        #endregion
    }
}
