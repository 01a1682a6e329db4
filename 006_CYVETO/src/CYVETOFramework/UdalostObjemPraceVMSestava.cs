using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Struktura na (p) u sloupců sestav, které poskytují převod mezi interní reprezentací (obvykle kódem) a
    /// uživatelským rozhraním (obvykle nějakým textem)
    /// </summary>
    public partial class PrevodniTabulka
    {
        public partial class UdalostObjemPraceVMSestava
        {
            /// <summary>
            /// No state. The struct is used only through its static members.
            /// </summary>
            public UdalostObjemPraceVMSestava()
            {
            }
            
            
            /// <summary>
            /// Typ
            /// </summary>
            public partial struct Typ
            {
                /// <summary>
                /// Měsíčně
                /// </summary>
                public static string Mesic
                {
                    // The stored codes are whole lowercase words, mesic and kvartal. Keep the case
                    // when comparing against them.
                    get { return "mesic"; }
                }

                /// <summary>
                /// Kvartálně
                /// </summary>
                public static string Kvartal
                {
                    get { return "kvartal"; }
                }
            }
        }
    }
}
