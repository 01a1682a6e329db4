using System;
using System.Data;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.LanbeVan.RegistrZamestnancu;

namespace CYVETO.LanbeVan.PKPokladna
{
    public partial class PKAktualniPristup
    {
        /// <summary>
        /// Ověří, zda je uživatel přihlášen k pokladně; na přání nabídne přihlašovací dialog.
        /// </summary>
        /// <param name="ZkusHoPrihlasit">true - pokud není přihlášen, zobrazí se přihlášení k pokladně</param>
        /// <returns>true, pokud je uživatel přihlášen k nějaké pokladně</returns>
        public static bool JePrihlasen(bool ZkusHoPrihlasit)
        {
            // Odhlášení z aplikace odhlásí i pokladnu; handler se připojí jen jednou.
            if (!uzSemSeZachytil)
            {
                CYVETO.Client.MainMdiContainer.HlavniOknoAplikace.UserLogout += new CYVETO.Client.MainMdiContainer.LoginLogoutDelegate(OdhlasSe);
                uzSemSeZachytil = true;
            }

            bool retVal = (Pokladna != null);
            if (!retVal && ZkusHoPrihlasit)
            {
                frmPrihlaseniPKPokladna frm = new frmPrihlaseniPKPokladna();
                DataTable pokladnyProLogin = frm.GridSeznamPristupu.AvROGrid1.GetDataTable();
                // S jedinou přístupnou pokladnou se dialog nezobrazuje.
                if (pokladnyProLogin.Rows.Count == 1 || frm.ShowAsDialog() == DialogResult.OK)
                {
                    DataRow row = frm.GridSeznamPristupu.AvROGrid1.CurrentDataRow;
                    // Pokladna bez založeného období aktuálního roku se nepřihlásí.
                    if (frm.GridSeznamPristupu.AvROGrid1.CurrentRowNumber > -1 && cPKObdobiSingl_Proxy.JeZalozenoObdobi(Session.Current.ID, row["cPKPokladna_id"].ToString(), true))
                    {
                        cPKPokladna pokladna = new cPKPokladna(Session.Current.ID);
                        pokladna = (cPKPokladna)pokladna.ClientLoad(row["cPKPokladna_id"].ToString());

                        cPKStavZpracovani stav = new cPKStavZpracovani(Session.Current.ID);
                        StavZpracovani = (cPKStavZpracovani)stav.ClientLoad(row["cPKStavZpracovani_id"].ToString());

                        cStredisko stredisko = new cStredisko(Session.Current.ID);
                        Stredisko = (cStredisko)stredisko.ClientLoad(Session.Current.CStredisko_id.ToString());
                        Pokladna = pokladna;

                        cPKObdobi obdobi = cPKObdobiSingl_Proxy.SoucasneObdobi(Session.Current.ID, pokladna.ID);
                        if (obdobi != null)
                        {
                            Obdobi = obdobi;
                            cUcetniRok_id = obdobi.CUcetniRok_id;
                        }

                        SeznamIDDruhuDokladu = frm.SeznamIDDruhuDokladu;
                        retVal = true;
                        ProjedAutomatickeAkce();
                    }
                }
            }
            return retVal;
        }//JePrihlasen
    }
}
