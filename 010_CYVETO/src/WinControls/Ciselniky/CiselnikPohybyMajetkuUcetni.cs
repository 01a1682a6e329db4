/*
 * Asset movement lookup limited to accounting, non-cancelled rows. refreshByDruhCiselniku narrows
 * the rows further by kind and reloads them.
 */
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;


namespace CYVETO.WinControls.Ciselniky
{
    public class CiselnikPohybyMajetkuUcetni : CiselnikPohybyMajetku
    {
        public CiselnikPohybyMajetkuUcetni()
            : base()
        {
            this.Where = sWhereUcetni1;
            this.RefreshDataSet();
        }

        private string sWhereUcetni1 = " ucetni = 1 and storno = 0 ";

        /// <summary>
        /// An empty kind keeps only the base condition, "O" selects rows with no kind, and Z, V and
        /// C match that letter; any other value leaves Where unchanged but still reloads.
        /// </summary>
        public void refreshByDruhCiselniku(string druh)
        {
            switch (druh)
            {
                case "": this.Where = sWhereUcetni1; break;
                case "O": this.Where = sWhereUcetni1 + " and druhCiselniku is null "; break;
                case "Z":
                case "V":
                case "C":
                    this.Where = sWhereUcetni1 + " and druhCiselniku = '" + druh + "' "; break;
            }

            this.RefreshDataSet();
        }
    }
}
