/*
 * Supplies two nine-entry arrays matched by position, data column names and the Czech captions
 * shown for them, so each change needs a matching change at the same position in both.
 */
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.SharedClasses
{
    public class AgFakturaceZapocteni
    {
        #region "metody"


        public static string[] DataSetNames()
        {
            string[] vratit = { "dokladDruh", "dokladCislo", "datumSplatnosti", "castkaCM", "menaKod", "pobockaKod", "partnerNazev", "platbaStav", "strediskoKod" };
            return vratit;
        }

        public static string[] PublicNames()
        {
            string[] vratit = { "Druh dokladu", "Číslo dokladu", "Datum splatnosti", "Částka v měně", "Měna", "Kód pobočky", "Název partnera", "Stav platby", "Středisko" };

            return vratit;
        }
        #endregion




    }
}
