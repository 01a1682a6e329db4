/*
 * Integer text box that is filled in advance with the year cIsprofinMain.VratRok gives for the
 * current session. The three-argument constructor uses that year only when the supplied value is
 * the literal string "null", and otherwise uses the value as given.
 */
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Base.TextBoxes
{
    public  class IsTextBoxDBRok : CYVETO.WinControls.Basic.AvTextBoxInt
    {
        public IsTextBoxDBRok() 
            : base("null", "null", cIsprofinMain.VratRok(CYVETO.CYVETOFramework.Session.Current.ID).ToString())
        {

        }
      
        public IsTextBoxDBRok(string povoleneOperatory, string prednastavitOperator, string hodnotaKPredvyplneni) :
            base(povoleneOperatory, prednastavitOperator, hodnotaKPredvyplneni == "null" ? cIsprofinMain.VratRok(CYVETO.CYVETOFramework.Session.Current.ID).ToString() : hodnotaKPredvyplneni)
        {
        }
    }
}
