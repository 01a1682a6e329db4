using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;
using System.Windows.Forms;

namespace CYVETO.WinControls.Ciselniky
{
    /// <summary>
    /// CiselnikKodyFunkceStatu
    /// </summary>
    [CYVETO.Sys.XamlPrizpusobeni.MDANameAttribute("CYVETOCiselniky:CiselnikKodyFunkceStatu")]
    public class CiselnikKodyFunkceStatu : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik 
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public CiselnikKodyFunkceStatu()
        {

            // Automatic width is turned off so the fixed widths assigned at the end of the
            // constructor are kept.
            AutoWidth = false;

            // pole s klicem, kodem a popisem
            KeyField = "id";
            DisplayField = "kod";
            DetailField = "popis";

            // v cachi lze zobrazit pouze jedno ID - rady
            IDProCache = "_eKodyFunkceStatu";


            // popup z ciselnikoveho SQL popisu
            AddPopupColumn("kod", "Kód", 80);
            AddPopupColumn("popis", "Popis", 300);
            AddPopupColumn("charakter", "Charakter", 30);
            AddPopupColumn("druh", "Druh", 80);
            


            // Init runs after the popup columns are added, so they take part in the
            // initialisation.
            Init("_eKodyFunkceStatuDD");



            // stromove ciselnikove tlacitko - nezobrazuje se nic jineho - populace z ciselnika kodu funkce statu - dropdown
            string[] imalist = new string[] {@"\EDSImages\EDS_Vydaje.ico",       @"\EDSImages\EDS_Vydaje_1.ico", @"\EDSImages\EDS_Vydaje_2.ico", @"\EDSImages\EDS_Vydaje_3.ico", @"\EDSImages\EDS_Vydaje_4.ico", @"\EDSImages\EDS_Vydaje_5.ico", @"\EDSImages\EDS_Vydaje_6.ico", 
                                             @"\EDSImages\EDS_Prijmy.ico",       @"\EDSImages\EDS_Prijmy_1.ico", @"\EDSImages\EDS_Prijmy_2.ico", @"\EDSImages\EDS_Prijmy_3.ico", @"\EDSImages\EDS_Prijmy_4.ico", @"\EDSImages\EDS_Prijmy_5.ico", @"\EDSImages\EDS_Prijmy_6.ico",
                                             @"\EDSImages\EDS_Vydaje_d.ico",     @"\EDSImages\EDS_Vydaje_1_d.ico", @"\EDSImages\EDS_Vydaje_2_d.ico", @"\EDSImages\EDS_Vydaje_3_d.ico", @"\EDSImages\EDS_Vydaje_4_d.ico", @"\EDSImages\EDS_Vydaje_5_d.ico", @"\EDSImages\EDS_Vydaje_6_d.ico", 
                                             @"\EDSImages\EDS_Prijmy_d.ico",     @"\EDSImages\EDS_Prijmy_1_d.ico", @"\EDSImages\EDS_Prijmy_2_d.ico", @"\EDSImages\EDS_Prijmy_3_d.ico", @"\EDSImages\EDS_Prijmy_4_d.ico", @"\EDSImages\EDS_Prijmy_5_d.ico", @"\EDSImages\EDS_Prijmy_6_d.ico"
                                             };

            // The icon list has four groups of seven: expenditure, income, then the same two
            // groups with the _d suffix. Order matters if the icon column refers to images by
            // position.
            CYVETO.WinControls.Custom.AvCiselnik.AddTreeViewButtonParams treeViewButtonParams = new CYVETO.WinControls.Custom.AvCiselnik.AddTreeViewButtonParams("Typy výdajů", KeyField, "eKodyFunkceStatu_ID", "doStromu", "ikona", "ikona", imalist);
                                             // With a row filter, a tree selection filters the
                                             // picker's DataView instead of taking the value from
                                             // the tree path.
                                             treeViewButtonParams.UseRowFilter = true;      //Row filter - when selected it is used in Ciselnik populates from DataView not from TreeView paths
                                             // The "vybratelny" column decides which tree rows can
                                             // be selected.
                                             treeViewButtonParams.Column_isSelectAllowed = "vybratelny";
                                             treeViewButtonParams.Width = 500;

            AddTreeViewButton(treeViewButtonParams);

            //Ciselniky SplitterWidth a DisplayWidth musi byt synchronni se sirkou jako je u treebuttonu (aby byl na obrazovce videt)
            this.Width = CiselnikFSKodyOdvetvoveTrideni.ciselnikyWidth;
            // The width and display width are shared with other pickers through static fields, so
            // all of them stay aligned with the tree button.
            this.DisplayWidth = CiselnikFSKodyOdvetvoveTrideni.ciselnikyDisplayWidth;
        }

    }
}
