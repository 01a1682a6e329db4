/*
 * Multi-select variant of the asset movement lookup, restricted to rows whose druhCiselniku is Z
 * or V and loaded without a temporary table.
 */
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;


namespace CYVETO.WinControls.Ciselniky
{
    public class CiselnikPohybyMajetkuMulti : CiselnikPohybyMajetku
    {
        public CiselnikPohybyMajetkuMulti()
            : base()
        {
            this.WHEre = "  (druhCiselniku='Z' or druhCiselniku='V') ";
        }



        public override bool Multiselect
        {
            get { return true; }
        }

        public override bool UseTempTable
        {
            get { return false; }
        }
    }
}
