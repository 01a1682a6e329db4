using System;
using System.Data;
using System.Windows.Forms;

using CYVETO.CYVETOFramework;
using CYVETO.Prizpusobeni;
using CYVETO.WinControls;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Prizpusobeni;

using CYVETO.Sys;

namespace CYVETO.EDS.Base
{
    /// <summary>
    /// Shrnutí pro MenuIsprofinStandard.
    /// Trida definuje zakladni standardni polozky menu
    /// </summary>
    public class MenuIsprofinStandard : MenuIsprofinBase
    {		

        /// <summary>
        /// cesta ikony, ktera je nastavena v agende
        /// promenna slozi pro vsechny ostatni i 
        /// ty z potomku, takze jsou u vsech polozek
        /// menu vzdy vsude stejne
        /// nejprve prevede natvrdo nastavenou ikone do puvodniho stavu
        /// a pote nastavi na ikonu
        /// </summary>
        private String ikonaisprofin;

        protected AvSeznamMenu.Item itemPridat;
        protected AvSeznamMenu.Item itemOpravit;
        protected AvSeznamMenu.Item itemSmazat;
        protected AvSeznamMenu.Item itemTisk;
        protected AvSeznamMenu.Item itemTiskHistorie;
        protected AvSeznamMenu.Item itemObnovit;
        protected AvSeznamMenu.Item itemVybrat;

        /// <summary>
        /// Reduces the agenda picture to a path starting at "\edsimages" or else "\images"; when
        /// neither is found, a message is shown and the previous value is returned, possibly null.
        /// </summary>
        protected String ikonaIsprofin
        {
            get
            {
                int i = iAgenda.Picture.ToLower().IndexOf("edsimages");
                if (i > -1)
                    ikonaisprofin = "\\" + iAgenda.Picture.Substring(i);
                else
                {
                    i = iAgenda.Picture.ToLower().IndexOf("images");
                    if (i > -1)
                        ikonaisprofin = "\\" + iAgenda.Picture.Substring(i);
                    else
                        AvMessageBox.Show("Nelze nastavit ikonu pro menu");
                }
                return ikonaisprofin;
            }
            set { ikonaisprofin = value; }
        }

        /// <summary>
        /// vytvori standardni menu polozky
        /// </summary>
        protected void createStandardniPolozky()
        {
            // The getter is read once per item, so a bad agenda picture can show its message
            // several times.
            itemPridat = new AvSeznamMenu.Item("PRIDEJ", "Přidat", "Přidá položku ", ikonaIsprofin);
            itemPridat.Shortcut = Shortcut.CtrlIns;
            itemPridat.IcoFileNad = @"\Images\univerzalni\pridat.ico";

            itemOpravit = new AvSeznamMenu.Item("OPRAV", "Opravit", "Opraví položku", ikonaIsprofin);
            itemOpravit.Shortcut = Shortcut.CtrlE;
            itemOpravit.IcoFileNad = @"\Images\univerzalni\opravit.ico";

            itemSmazat = new AvSeznamMenu.Item("SMAZ", "Smazat", "Smaže položku", ikonaIsprofin);
            itemSmazat.Shortcut = Shortcut.CtrlDel;
            itemSmazat.IcoFileNad = @"\Images\univerzalni\smazat.ico";
            itemSmazat.Group = itemSmazat.Group | AvSeznamMenu.Item.ItemLocation.MenuRightClick;

            itemTisk = new AvSeznamMenu.Item("TISK", "Tisk", "Vytiskne seznam", ikonaIsprofin);
            itemTisk.IcoFileNad = @"\EDSImages\Tisk.ico";
            itemTisk.Group = itemTisk.Group | AvSeznamMenu.Item.ItemLocation.MenuRightClick;

            itemTiskHistorie = new AvSeznamMenu.Item("TISKHISTORIE", "Tisk historie", "Vytiskne seznam změn ", ikonaIsprofin);
            itemTiskHistorie.IcoFileNad = @"\Images\univerzalni\tisk_historie.ico";
            itemTiskHistorie.Group = itemTiskHistorie.Group | AvSeznamMenu.Item.ItemLocation.MenuRightClick;

            itemObnovit = new AvSeznamMenu.Item("REFRESH", "Obnovit", "Znovu načte seznam", ikonaIsprofin);
            itemObnovit.IcoFileNad = @"\Images\univerzalni\obnovit.ico";

            itemVybrat = new AvSeznamMenu.Item("VYBER", "Vybrat", "Vyběr dat podle zadaných kritérií", ikonaIsprofin);
            itemVybrat.Shortcut = Shortcut.CtrlF;
        }

        /// <summary>
        /// konstruktor. pouze se postara o zavolani konstruktoru predka a init standardnich polozek menu
        /// </summary>
        /// <param name="ag">odkaz na agendu, pro kterou byl komponenta instantizovana</param>
        /// <param name="aCaption">zapsany nadpis do controlu v dany okamzik</param>
        public MenuIsprofinStandard(AgendaIsprofinBase ag, String aCaption)
            : base(ag, aCaption)
        {
        }

        /// <summary>
        /// nastavi standardni a dalsi potrebne polozky do menu
        /// </summary>
        protected override void Init()
        {
            createStandardniPolozky();
            this.SetItems(itemPridat, itemOpravit, itemSmazat, itemTisk, itemTiskHistorie, itemObnovit,itemVybrat);
        }

        /// <summary>
        /// U standardnicho menu se synchorizace deje podle toho,
        /// jeslti je seznam prazdny ci ne. Pokud neni, pak se
        /// povoli nasledujici polozky v menu : 
        /// opravit, smazat, tisk, tisk historie
        /// Pokud je seznam prazdny, pak se nesmi v zadnem pripade nasledujici
        /// polozky : opravit, smazat, tisk, tisk historie
        /// </summary>
        /// <param name="UID"></param>
        /// <param name="dr"></param>
        public override void Synchronize(String UID, DataRow dr)
        {
            // A row only re-enables items after a null row was seen; repeated rows change nothing.
            // The flag starts false, so the first row enables nothing.
            if (!firstSynchronize(UID, dr))
            {
                //naplneno
                if (dr != null)
                {
                    if (naposledyBylaDataRowNull(false) == true)
                    {
                        //PRIDEJ, OPRAV, SMAZ, TISK, TISK_HISTORIE, REFRESH, VYBER
                        SetEnableOnMenuItemMy("PRIDEJ", true);
                        SetEnableOnMenuItemMy("OPRAV", true);
                        SetEnableOnMenuItemMy("SMAZ", true);
                        SetEnableOnMenuItemMy("TISK", true);
                        // IDs here must match the created item IDs for the enable state to apply.
                        SetEnableOnMenuItemMy("TISKHISTORIE", true);
                        SetEnableOnMenuItemMy("REFRESH", true);
                        SetEnableOnMenuItemMy("VYBER", true);

                    }
                }
                //nenaplneno
                else
                {
                    // The state is recorded before items are disabled so the next row triggers
                    // re-enabling.
                    naposledyBylaDataRowNull(true);
                    SetEnableOnMenuItemMy("PRIDEJ", true);
                    SetEnableOnMenuItemMy("OPRAV", false);
                    SetEnableOnMenuItemMy("SMAZ", false);
                    SetEnableOnMenuItemMy("TISK", false);
                    SetEnableOnMenuItemMy("TISKHISTORIE", false);
                    SetEnableOnMenuItemMy("REFRESH", true);
                    SetEnableOnMenuItemMy("VYBER", true);
                }
            }
        }
    }
}
