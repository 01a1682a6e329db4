/*
 * Stores and reads, per form ID, how often the concurrent-edit check runs, kept as a user config
 * property under "SoubehOprav\<form ID>", and starts that check.
 */
using System;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.TransparentProxy;

namespace CYVETO.WinControls.Utils
{
    public class cSoubeh
    {
        public enum Frekvence { Zadna, OtevreniFormu, Sec_10, Sec_20 };

        private cSoubeh() { }

        static public Frekvence VratFrekvenci(string idFormu)
        {
            string rezim = "SoubehOprav\\" + idFormu;
            string hdnota = AvClientUserConfigSingl.GetProperty(rezim, Frekvence.Zadna.ToString());
            // The stored text is the enum name written by UlozFrekvenci, with Zadna as the default
            // when nothing is set; any other text makes Enum.Parse throw.
            Frekvence frekvence = (Frekvence)Enum.Parse(typeof(Frekvence), hdnota);
            return frekvence;
        }
        static public void UlozFrekvenci(string idFormu, Frekvence hodnota)
        {
            string rezim = "SoubehOprav\\" + idFormu;
            AvClientUserConfigSingl.SetProperty(rezim, hodnota.ToString());
        }
        static public void KontrolujSoubeh(IKontrolaSoubehu formProSoubeh)
        {
            formProSoubeh.PosledniKontrolniSoucetSoubeh = "";
            new ClientSoubeh(formProSoubeh);
        }
    }
}
