/*
 * Sets up an AvCiselnik of rows initialised with cUmDefiniceRozvahyRadek, showing cisloRadku with
 * nazevRadku as detail. PouzeSouctove adds a souctovy = 1 condition to the row filter.
 * CUmDefiniceRozvahy_id is passed on as an extra load parameter.
 */
using System;
using System.Collections.Generic;
using CYVETO.WinControls.Custom;
using System.Collections;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Ciselniky;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Ciselniky
{
    public class CiselnikUmDefiniceRozvahyRadek : AvCiselnik, AvICiselnik
    {
        private bool pouzeSouctove = false;
        private DBGuid cUmDefiniceRozvahy_id;
        public CiselnikUmDefiniceRozvahyRadek()
        {
            KeyField = "id";
            DisplayField = "cisloRadku";
            DetailField = "nazevRadku";

            AddPopupColumn("cisloRadku", "Číslo", 30);
            AddPopupColumn("nazevRadku", "Název", 90);

            Init("cUmDefiniceRozvahyRadek");

        } // konec konstruktoru

        /// <summary>
        /// Joins the extra condition with "and" only when the base filter is non-empty. Example:
        /// base "x = 1" gives "x = 1 and  souctovy = 1 ", while an empty or null base gives "
        /// souctovy = 1 ".
        /// </summary>
        public override string VratRowFilter()
        {
            string filtr = base.VratRowFilter();
            if (pouzeSouctove)
            {
                if (!string.IsNullOrEmpty(filtr))
                    filtr += " and ";
                filtr += " souctovy = 1 ";
            }
            return filtr;
        }


        /// <summary>
        /// Only stored here; it takes effect the next time VratRowFilter is called.
        /// </summary>
        public bool PouzeSouctove
        {
            get { return pouzeSouctove; }
            set { pouzeSouctove = value; ; }
        }

        public DBGuid CUmDefiniceRozvahy_id
        {
            get
            {
                return cUmDefiniceRozvahy_id;
            }
            set
            {
                cUmDefiniceRozvahy_id = value;
                if (AdditionalParms == null)
                {
                    AdditionalParms = new System.Collections.Hashtable();
                }

                // Remove comes before Add because Hashtable.Add throws on a duplicate key; the id
                // is stored in its string form.
                if (AdditionalParms.Contains("cUmDefiniceRozvahy_id"))
                {
                    AdditionalParms.Remove("cUmDefiniceRozvahy_id");
                }
                AdditionalParms.Add("cUmDefiniceRozvahy_id", cUmDefiniceRozvahy_id.ToString());
            }

        } // konec CUmDefiniceRozvahy_id
    } // konec tridy CiselnikUmDefiniceRozvahyRadek
} // konec namespacu
