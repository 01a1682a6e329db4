/*
 * Gender drop-down list offering two fixed entries, each pairing a one-letter code with its
 * displayed name.
 */
using CYVETO.WinControls.Custom;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CYVETO.LanbeVan.RegistrZamestnancu.Seznamy
{
    public class cPohlavi : DropDownSeznam
    {
        public cPohlavi()
        {
            this.Items = new DDItem[] { new DDItem ( "M" ,"Muž"), 
                                        new DDItem ( "Z" ,"Žena")}; ;
        }
    }
}
