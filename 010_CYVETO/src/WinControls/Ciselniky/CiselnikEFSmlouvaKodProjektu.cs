/*
 * Defines a lookup keyed by id that shows kodProjektu, with dodavatel as the detail field and
 * contract, payment and retention columns in the popup. A derived control narrows the rows by
 * contract number and supplier. Each filter setter clears Key and, when a data view exists,
 * reapplies VratRowFilter, which appends quoted conditions to the base filter. The derived
 * constructor also sets WHEre to typSmlouvy = 'R'.
 */
using CYVETO.WinControls.Interfaces;
using System;
using CYVETO.Sys.XamlPrizpusobeni;

namespace CYVETO.WinControls.Ciselniky
{
    public class CiselnikEFSmlouvaKodProjektuGen : CYVETO.WinControls.Custom.AvCiselnik, AvICiselnik
    {
        public CiselnikEFSmlouvaKodProjektuGen()
        {
            KeyField = "id";
            IDProCache = "cEFSmlouva";

            DisplayField = "kodProjektu";
            AddPopupColumn("kodProjektu", "Realizační smlouva", 80);

            DetailField = "dodavatel";
            AddPopupColumn("dodavatel", "Dodavatel", 80);
            AddPopupColumn("cisloSmlouvy", "Číslo smlouvy", 80);
            AddPopupColumn("variabilniSymbol", "Variabilní symbol", 80);
            AddPopupColumn("specifickySymbol", "Specifický symbol", 80);
            AddPopupColumn("druhFaktury", "Druh faktury", 80);
            AddPopupColumn("procentoZad", "Zádržné %", 80);
                        
            // Init is called only after the key, display and detail fields and all popup columns
            // are set.
            Init("cEFSmlouvaCiselnik");
        }
    }

    // ============================================================

    [MDANameAttribute("CYVETOCiselniky:CiselnikEFSmlouvaKodProjektu")]
    public class CiselnikEFSmlouvaKodProjektu : CiselnikEFSmlouvaKodProjektuGen
    {
        /// <summary>
        /// Null or empty adds no supplier condition in VratRowFilter.
        /// </summary>
        string dodavatel = "";

        [System.ComponentModel.DefaultValue("")]
        public string FiltrDodavatel
        {
            set
            {
                if (value != dodavatel)
                {
                    dodavatel = value;
                    Key = "";

                    // A null value is still stored and still clears Key, but the current RowFilter
                    // is left as it was.
                    if (dodavatel != null && CurrentDataView != null)
                    {
                        CurrentDataView.RowFilter = VratRowFilter();
                    }
                }
            }
        }

        string cisloSmlouvy = "";

        [System.ComponentModel.DefaultValue("")]
        public string FiltrCisloSmlouvy
        {
            set
            {
                if (value != cisloSmlouvy)
                {
                    cisloSmlouvy = value;
                    Key = "";

                    if (cisloSmlouvy != null && CurrentDataView != null)
                    {
                        CurrentDataView.RowFilter = VratRowFilter();
                    }
                }
            }
        }

        public override string VratRowFilter()
        {
            string s = base.VratRowFilter();

            // Each condition is joined with "and" only when the filter built so far is non-empty,
            // so an empty base filter yields no leading "and".
            if (!string.IsNullOrEmpty(cisloSmlouvy))
            {
                if (s != null && s.Length > 0)
                {
                    s += " and ";
                }
                // Single quotes are doubled to keep the value inside the literal: A'1 becomes
                // cisloSmlouvy='A''1'.
                s += string.Format(" cisloSmlouvy='{0}' ", cisloSmlouvy.Replace("'", "''"));
            }

            if (!string.IsNullOrEmpty(dodavatel))
            {
                if (s != null && s.Length > 0)
                {
                    s += " and ";
                }
                s += string.Format(" dodavatel='{0}' ", dodavatel.Replace("'", "''"));
            }

            return s;
        }

        public CiselnikEFSmlouvaKodProjektu()
        {
            WHEre = " typSmlouvy = 'R' ";
        }
    }
}
