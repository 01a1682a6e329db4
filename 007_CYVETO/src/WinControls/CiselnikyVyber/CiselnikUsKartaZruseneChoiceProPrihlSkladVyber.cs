namespace CYVETO.WinControls.CiselnikyVyber
{
    /// <summary>
    /// pro přihlášený sklad
    /// Choice pro výběr skladové karty 
    /// </summary>
    public class CiselnikUsKartaZruseneChoiceProPrihlSkladVyber : frmUsKartaZruseneChoiceBrowse
    {
        /// <summary>
        /// Passes the signed-in warehouse ID to the base browse, so only that warehouse's cancelled
        /// cards are offered.
        /// </summary>
        public CiselnikUsKartaZruseneChoiceProPrihlSkladVyber()
            : base(CYVETO.LanbeVan.UcetniSklad.Prihlaseni_UsSklad.ID_Skladu)
        {
        }


    } //class
} //namespace
