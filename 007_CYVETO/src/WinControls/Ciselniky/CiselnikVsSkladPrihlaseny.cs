/*
 * A disabled, mandatory picker that sets its Key to VsAktualniPristup.Sklad.ID while
 * VeFiltruJsemOd is true, and to null when no Sklad is available. The constructor fills it without
 * asking for a login. The first handle creation and every IsValid call pass true, which first
 * calls JePrihlasen(true) if Sklad is still null.
 */
using System;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Ciselniky
{
    public class CiselnikVsSkladPrihlaseny : CiselnikVsSklad
    {
        private bool panna = true;

        public CiselnikVsSkladPrihlaseny()
        {
            this.Enabled = false;
            this.Povinne = true;
            this.DoplnovatHodnotuProPovinnePriJednomZaznamu = false;

            nastavSiPrihlSklad(false);
            this.HandleCreated += new EventHandler(CiselnikVsSkladPrihlaseny_HandleCreated);
        }

        protected override void nastavSiPrihlSklad(bool prihlasit)
        {
            if (VeFiltruJsemOd)
            {
                if (prihlasit && CYVETO.LanbeVan.VystrojniSklad.VsAktualniPristup.Sklad == null)
                {
                    CYVETO.LanbeVan.VystrojniSklad.VsAktualniPristup.JePrihlasen(true);
                }

                if (CYVETO.LanbeVan.VystrojniSklad.VsAktualniPristup.Sklad == null)
                {
                    this.Key = null;
                    return;
                }

                this.Key = CYVETO.LanbeVan.VystrojniSklad.VsAktualniPristup.Sklad.ID;
            }
        }

        public override bool IsValid()
        {
            nastavSiPrihlSklad(true);
            return base.IsValid();
        }


        void CiselnikVsSkladPrihlaseny_HandleCreated(object sender, EventArgs e)
        {
            // panna limits the login attempt to the first HandleCreated, since a control's handle
            // can be recreated.
            if (panna)
            {
                nastavSiPrihlSklad(true);
                panna = false;
            }
        }
    }
}
