/*
 * Caches the user-config flag TreeViewSort_neplatneNakonec, stored under UcetniSklady. The first
 * read loads it once per process, and the setter writes it back only when the value changes.
 */
using System;

using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.LanbeVan.UcetniSklad
{
	/// <summary>
	/// Various miscellaneous objects for the warehouse
	/// </summary>
    public class Miscellaneous
    {

        /// <summary>
        /// Stays true until the first read, then is cleared so that the config is read only once.
        /// </summary>
        static bool pannaNeplatneNodyNakonec = true;
        static bool neplatneNodyNakonec = false;

        /// <summary>
        /// Konfigurace zobrazeni neplatnych nodu na konci vsch hrupp
        /// </summary>
        public static bool NeplatneNodyNakonec
        {
            get
            {
                if (pannaNeplatneNodyNakonec)
                {
                    string path = "UcetniSklady\\";
                    string test = CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.GetProperty(path + "TreeViewSort_neplatneNakonec", "False");
                    neplatneNodyNakonec = false;
                    // A setting that does not parse falls back to false instead of throwing.
                    try
                    {
                        neplatneNodyNakonec = Convert.ToBoolean(test);
                    }
                    catch { }
                    pannaNeplatneNodyNakonec = false;
                }
                return neplatneNodyNakonec;
            }
            set
            {
                // A write before any read still leaves the first read to reload from the stored
                // config.
                if (neplatneNodyNakonec != value)
                {
                    neplatneNodyNakonec = value;
                    string path = "UcetniSklady\\";
                    CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.SetProperty(path + "TreeViewSort_neplatneNakonec", value.ToString());
                }
            }
        }
    }
}
