/*
 * Node-type drop-down list whose items come from the "cTypUzlu" SQL query for the current session,
 * with a fixed list of five entries used when no table comes back.
 */
using System.Data;
using CYVETO.WinControls.Custom;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.RegistrZamestnancu.Seznamy
{
    public class cTypUzlu : DropDownSeznam
    {
        public cTypUzlu() {

            DataTable tabulka = cBaseDataCommunication.VratTabulkuZSQL("cTypUzlu", Session.Current.ID);

            if (tabulka != null){
                int i = 0;
                Items=new DDItem[tabulka.Rows.Count];

                for (i = 0; i < tabulka.Rows.Count; i++) { 
                    // Each row maps column typUzlu to the item code and nazev to its displayed
                    // text, in row order; an empty table gives an empty list.
                    Items.SetValue( new DDItem(tabulka.Rows[i]["typUzlu"].ToString(),tabulka.Rows[i]["nazev"].ToString()),i);
                }
                tabulka = null;
                    }
            else{
                this.Items = new DDItem[] { new DDItem ( "C" ,"Celní správa"), 
                                            new DDItem ( "M" ,"Finanční správa"),
                                            new DDItem ( "O" ,"Celní ředitelství"),
                                            new DDItem ( "R" ,"Finanční ředitelství"),
                                            new DDItem ( "U" ,"Finanční úřad")}; }
        }

    }
}
