using System;
using System.Collections.Generic;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Seznam chyb hromadné operace (zobrazí je frmShowMultiError).
    /// Polozka a Popis jsou nadpisy sloupců seznamu chyb.
    /// </summary>
    [Serializable]
    public class ExceptionCollection : List<Exception>
    {
        private string polozka = "Položka";
        private string popis = "Popis";

        /// <summary>
        /// Nadpis sloupce s položkou, které se chyba týká.
        /// </summary>
        public string Polozka
        {
            get { return polozka; }
            set { polozka = value; }
        }

        /// <summary>
        /// Nadpis sloupce s popisem chyby.
        /// </summary>
        public string Popis
        {
            get { return popis; }
            set { popis = value; }
        }
    }
}
