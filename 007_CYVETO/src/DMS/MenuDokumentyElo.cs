/*
 * Builds the Documents menu for the document agenda and carries out its commands. The constructor
 * chooses which items exist from the read-only flag, the sign, dispatch and send switches and the
 * user type. It then builds a rights-key prefix from the agenda's primary container or record and
 * caches three execute rights from it. OnSelect receives each clicked item id and either opens a
 * form built from agenda parameters or acts directly through DMS and server helpers, then
 * refreshes the lists. Synchronize is called with the selected row, or null, to enable and disable
 * items; the refresh helpers reload this list and the parent agenda's row.
 */
using System;
using CYVETO.CYVETOFramework;
using System.Data;
using CYVETO.WinControls.Interfaces;
using CYVETO.Sys;
using static CYVETO.CYVETOFramework.Enviroment;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.Prizpusobeni;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.LanbeVan.SpisovaSluzba;
using System.Windows.Forms;
using System.Collections.Generic;

namespace CYVETO.DMS
{

    /// <summary>
    /// Třída menu agendy AgendaDokumentyElo
    /// </summary>
    public class MenuDokumentyElo:AvSeznamMenu
    {
        /// <summary>
        /// Callback that runs after documents are signed, stamped, placed in dispatch and checked
        /// in. It is null until assigned through the property. The _doIt method invokes it
        /// directly, so it must be set before the send-to-dispatch item is used.
        /// </summary>
        AgendaDokumentyElo.PoPodepsaniOrazitkovaniZarazeniDoElVypAZacheckinDoElaDelegate poPodepsaniOrazitkovaniZarazeniDoElVypAZacheckinDoEla;
        /// <summary>
        /// Exposes the after-send callback; assigning it replaces any callback set earlier.
        /// </summary>
        public AgendaDokumentyElo.PoPodepsaniOrazitkovaniZarazeniDoElVypAZacheckinDoElaDelegate PoPodepsaniOrazitkovaniZarazeniDoElVypAZacheckinDoEla
        {
            get { return poPodepsaniOrazitkovaniZarazeniDoElVypAZacheckinDoEla; }
            set { poPodepsaniOrazitkovaniZarazeniDoElVypAZacheckinDoEla = value; }
        }

        const string pripoj = "Znovu připojit";
        const string odpoj = "Odpojit (smazat)";
        /// <summary>
        /// bSmazatVazbu, addFromMailVisible and addFromPrinterVisible are filled from user rights
        /// in the constructor. The other flags copy constructor arguments, and readOnly can also be
        /// changed later through ReadOnly.
        /// </summary>
        bool bSmazatVazbu, zobrazitMenuVypravit, addFromMailVisible, addFromPrinterVisible, kontrolovatPristup, zobrazitMenuOdeslatPisemnostDoElVypravny, readOnly;
        /// <summary>
        /// Read-only view of the dispatch switch passed to the constructor.
        /// </summary>
        public bool ZobrazitMenuVypravit { get { return zobrazitMenuVypravit; } }
        /// <summary>
        /// Prefix for rights keys. It is built once in the constructor and suffixed with
        /// _SmazVazbuNaDMS, _MailBox or _Printer before each rights lookup.
        /// </summary>
        string guidProPravo = "";

        /// <summary>
        /// Konstruktor
        /// </summary>
        public MenuDokumentyElo(PraAgenda ag,
            bool readOnly, bool zobrazitMenuPodepsatOrazitkovat, bool zobrazitMenuVypravit, bool kontrolovatPristup, bool zobrazitMenuOdeslatPisemnostDoElVypravny)
            : base(ag)
        {
            // ag must be an AgendaDokumentyElo, because the constructor casts it when building the
            // rights prefix. OnSelect and Synchronize cast Agenda the same way, so any other
            // agenda type fails with an invalid cast.
            this.readOnly = readOnly;
            Caption = "&Dokumenty";
            this.zobrazitMenuVypravit = zobrazitMenuVypravit;
            this.zobrazitMenuOdeslatPisemnostDoElVypravny = zobrazitMenuOdeslatPisemnostDoElVypravny;
                this.kontrolovatPristup = kontrolovatPristup;
            // Every item shares this base icon; each item then gets its own second icon through
            // IcoFileNad.
            string iko = @"\Images\zamestnanci\agenda_uzivatele.ico";

            // All items are created here regardless of the flags, but only those added to the list
            // further down appear in the menu. The id strings are the values OnSelect switches on
            // and Synchronize enables, so renaming an id means changing it in all three places.
            Item pridejDisk = new Item("PRIDEJ_DISK", "&Přidat hlavní dokument ze souboru",
                "Přidat hlavní dokument ze souboru", iko);
            pridejDisk.IcoFileNad = @"\Images\univerzalni\pridat.ico";
            Item pridejScanner = new Item("PRIDEJ_SCANNER", "Přidat hlavní dokument ze &scanneru",
                "Přidat hlavní dokument ze scanneru", iko);
            pridejScanner.IcoFileNad = @"\Images\univerzalni\pridat.ico";
            Item pridejMail = new Item("PRIDEJ_MAIL", "Přidat hlavní dokument ze z&ásobníku",
                "Přidat hlavní dokument ze zásobníku", iko);
            pridejMail.IcoFileNad = @"\Images\univerzalni\pridat.ico";
            Item pridejPrinter = new Item("PRIDEJ_PRINTER", "Přidat prostřednictvím štítku s čárovým &kódem",
                "Přidat hlavní dokument prostřednictvím štítku s čárovým &kódem", iko);
            pridejPrinter.IcoFileNad = @"\Images\univerzalni\pridat.ico";
            // The flag is ORed in, so any Group bits the item already carries are kept.
            pridejPrinter.Group |= Item.ItemLocation.NewGroup;

            Item pridejPrilohaDisk = new Item("PRIDEJ_PRILOHU_DISK", "&Přidat doplňující dokument ze souboru",
                "Přidat doplňující dokument ze souboru", iko);
            pridejPrilohaDisk.IcoFileNad = @"\Images\univerzalni\pridat.ico";
            Item pridejPrilohaScanner = new Item("PRIDEJ_PRILOHU_SCANNER", "&Přidat doplňující dokument ze scanneru",
                "Přidat doplňující dokument ze scanneru", iko);
            pridejPrilohaScanner.IcoFileNad = @"\Images\univerzalni\pridat.ico";
            Item pridejPrilohaMail = new Item("PRIDEJ_PRILOHU_MAIL", "&Přidat doplňující dokument ze zásobníku",
                "Přidat doplňující dokument ze zásobníku", iko);
            pridejPrilohaMail.IcoFileNad = @"\Images\univerzalni\pridat.ico";
            Item pridejPrilohaPrinter = new Item("PRIDEJ_PRILOHU_PRINTER", "&Přidat doplňující dokument prostřednictvím štítku s čárovým &kódem",
                "Přidat doplňující dokument prostřednictvím štítku s čárovým &kódem", iko);
            pridejPrilohaPrinter.IcoFileNad = @"\Images\univerzalni\pridat.ico";
            pridejPrilohaPrinter.Group |= Item.ItemLocation.NewGroup;

            Item prejmenovat = new Item("PREJMENOVAT", "&Přejmenovat",
                "Přejmenuje záznam o dokumentu", iko);
            prejmenovat.IcoFileNad = @"\Images\univerzalni\opravit.ico";
            Item opravDisk = new Item("OPRAV_DISK", "&Zaměnit dokument ze souboru",
                "Zaměnit dokument ze souboru", iko);
            opravDisk.IcoFileNad = @"\Images\univerzalni\opravit.ico";
            Item opravScanner = new Item("OPRAV_SCANNER", "Zaměnit dokument ze &scanneru",
                "Zaměnit dokument ze scanneru", iko);
            opravScanner.IcoFileNad = @"\Images\univerzalni\opravit.ico";
            Item opravMail = new Item("OPRAV_MAIL", "Zaměnit dokument ze &zásobníku",
                "Zaměnit dokument ze zásobníku", iko);
            opravMail.IcoFileNad = @"\Images\univerzalni\opravit.ico";
            Item opravPrinter = new Item("OPRAV_PRINTER", "Vytisknout znovu štítek s čárovým &kódem",
                "Vytisknout znovu štítek s čárovým kódem", iko);
            opravPrinter.IcoFileNad = @"\Images\univerzalni\opravit.ico";
            opravPrinter.Group |= Item.ItemLocation.NewGroup;
            Item smaz = new Item("SMAZ", "Odpojit(&Smazat)/Připojit",
                "Nastaví příznak \"smazáno\".", iko);
            smaz.IcoFileNad = @"\Images\univerzalni\smazat.ico";
            Item smazVazbu = new Item("SMAZVAZBU", "Smazat vazbu na DMS", "Dokument zůstane jen v DMS", iko);
            smazVazbu.IcoFileNad = @"\Images\univerzalni\smazat.ico";
            smazVazbu.Group |= Item.ItemLocation.NewGroup;

            Item podepsat = new Item("PODEPSAT", "Po&depsat/Zkonvertovat",
                "Elektronicky podepíše/zkonvertuje dokument.", iko);
            podepsat.IcoFileNad = @"\Images\univerzalni\zobrazit.ico";
            Item orazitkovat = new Item("ORAZITKOVAT", "Časo&vé razítko",
                "Vloží do elektronického podpisu časové razítko.", iko);
            orazitkovat.IcoFileNad = @"\Images\univerzalni\ulozit.ico";

            // Developer-only item; the constructor adds it only for developer users when signing
            // is switched on.
            Item zkontrolovatPodpis = new Item("CHECKSIGN", "Zkontrolovat el. podpis [DEV]",
                "Zkontroluje platnost elektronického podpisu a časového razítka - Developer only.", iko);
            zkontrolovatPodpis.IcoFileNad = @"\Images\univerzalni\ulozit.ico";

            Item vypravit = new Item("VYPRAVIT", "Vypravit/Nevypravit",
                "(Ne)označit dokument pro zpracování v elektronické výpravně.", iko);
            vypravit.IcoFileNad = @"\Images\univerzalni\ulozit.ico";
            vypravit.Group |= Item.ItemLocation.NewGroup;

            Item odeslatPisDoElVypravny = new Item("ODESLATPISDOELVYPRAVNY", "Odeslat písemnost do el. výpravny",
                "Odešle písemnost se zařazenými dokumenty do elektronické výpravny.", iko);
            odeslatPisDoElVypravny.IcoFileNad = @"\Images\univerzalni\ulozit.ico";
            odeslatPisDoElVypravny.Group |= Item.ItemLocation.NewGroup;

            Item zobraz = new Item("ZOBRAZ", "&Zobrazit", "Stáhne dokument, uloží na disk a zobrazí v přidružené aplikaci.", iko);
            zobraz.IcoFileNad = @"\Images\univerzalni\zobrazit.ico";
            Item uloz = new Item("ULOZ", "&Uložit jako", "Stáhne dokument a uloží ho na vybrané místo.", iko);
            uloz.IcoFileNad = @"\Images\univerzalni\ulozit.ico";
            uloz.Group |= Item.ItemLocation.NewGroup;

            Item refresh = new Item("REFRESH", "Ob&novit", "Znovu načte seznam.", iko);
            refresh.IcoFileNad = @"\Images\univerzalni\obnovit.ico";

            // The order of the Add calls is the order of the menu. Example: with readOnly true and
            // signing off, the menu holds exactly Zobrazit, Uložit jako and Obnovit.
            List<Item> items = new List<Item>();
            if (!readOnly)
            {
                items.Add(pridejDisk);
                items.Add(pridejScanner);
                items.Add(pridejMail);
                items.Add(pridejPrinter);
                items.Add(pridejPrilohaDisk);
                items.Add(pridejPrilohaScanner);
                items.Add(pridejPrilohaMail);
                items.Add(pridejPrilohaPrinter);
                items.Add(opravDisk);
                items.Add(opravScanner);
                items.Add(opravMail);
                items.Add(opravPrinter);
                if (zobrazitMenuPodepsatOrazitkovat)
                {
                    items.Add(podepsat);
                    items.Add(orazitkovat);
                }
            }
            // This check sits outside the read-only test, so a developer still gets the signature
            // check when the menu is read-only, as long as signing is switched on.
            if (zobrazitMenuPodepsatOrazitkovat && AvTrace.UserType == AvTrace.UserTypeEnum.Developer)
            {
                items.Add(zkontrolovatPodpis);
            }
            if (!readOnly)
            {
                if (zobrazitMenuVypravit)
                {
                    items.Add(vypravit);
                }
            }
            if (!readOnly)
            {
                if (zobrazitMenuOdeslatPisemnostDoElVypravny)
                {
                    items.Add(odeslatPisDoElVypravny);
                }
            }
            // Viewing, saving and refreshing are added in every mode; the write actions around
            // them depend on readOnly.
            items.Add(zobraz);
            if (!readOnly)
            {
                items.Add(prejmenovat);
            }
            items.Add(uloz);
            if (!readOnly)
            {
                items.Add(smaz);
                items.Add(smazVazbu);
            }
            items.Add(refresh);
            // The item set is fixed here. Later changes to ReadOnly only affect which items are
            // enabled, not which items exist.
            SetItems(items.ToArray());

            // The rights prefix comes from the primary container's DocumentType when a container
            // exists. Otherwise it comes from the primary record's Typ converted by
            // AbbrevAsDocumentType. If neither exists, the prefix stays empty.
            if (((AgendaDokumentyElo)ag).agendaPrimaryContainer != null)
            {
                guidProPravo = "cDokumentDMS" + ((AgendaDokumentyElo)ag).agendaPrimaryContainer.DocumentType;
            }
            else if (((AgendaDokumentyElo)ag).agendaPrimaryRecord != null)
            {
                guidProPravo = "cDokumentDMS" + BaseDocContainer.AbbrevAsDocumentType(((AgendaDokumentyElo)ag).agendaPrimaryRecord.Typ.ToString());
            }

            // These three rights are read once and cached for Synchronize. OnSelect checks the
            // mail, printer and unlink rights again at click time, so a right that changes during
            // the session still blocks the action.
            bSmazatVazbu = Session.Current.Rights.IsAccessExecute(guidProPravo + "_SmazVazbuNaDMS");
            addFromMailVisible = Session.Current.Rights.IsAccessExecute(guidProPravo + "_MailBox");
            addFromPrinterVisible = Session.Current.Rights.IsAccessExecute(guidProPravo + "_Printer");

            // Every click on a menu item reaches OnSelect with that item's id string.
            OnClick += new ClickDelegate(OnSelect);
        }

        /// <summary>
        /// Changing the flag affects only Synchronize's enable decisions and the later code paths
        /// that read readOnly. It does not rebuild the items chosen in the constructor.
        /// </summary>
        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; }
        }

        /// <summary>
        /// Each case either stores a form in r, which is shown after the switch, or performs its
        /// action directly and refreshes the lists. An early return skips showing any form. Any
        /// exception thrown inside the switch is handed to CYVETOErrors.UserErrors instead of
        /// propagating to the caller.
        /// </summary>
        public void OnSelect(string uid)
        {
            try
            {
                // Agenda and its list are cast to concrete types; the cases use the list as
                // ISeznamProMenu for the current row and for refreshing.
                AgendaDokumentyElo agenda = (AgendaDokumentyElo)Agenda;
                ISeznamSCudly seznam = (ISeznamSCudly)agenda.Seznam;

                frmDokumentyElo r = null;
                EloDocFrmParametr f;
                cDokumentDMS primaryDmsDoc = null;
                string nazev = string.Empty, mailSignedFile;
                switch (uid)
                {
                    case "PRIDEJ_DISK":
                        // Clears the agenda's primary record before the parameters for a new main
                        // document are built.
                        agenda.agendaPrimaryRecord = null;
                        r = new frmDokumentyEloFile(agenda.ParamProPridani());
                        break;

                    case "PRIDEJ_SCANNER":
                        // The scanner path creates a new DMS record for the session and obtains a
                        // file from EloUtils. It loads that file into a document for the primary
                        // container and checks it in, with a description made of a fixed text and
                        // the server time in UTC. The primary entity is linked to the new record
                        // and saved only after the check-in, so a failed check-in throws before
                        // the entity points at the record.
                        primaryDmsDoc = new cDokumentDMS(Session.Current.ID);
                        mailSignedFile = EloUtils.PodepsatAOrazitkovatDokument(primaryDmsDoc, ref nazev, false, false, true, false);
                        IObjectDMS primaryEntity = agenda.ParamProPridani().primaryEntity;
                        PrimaryDocContainer primaryContainer = agenda.ParamProPridani().primaryContainer;
                        EloDocument activeEloDoc = new EloDocument(primaryContainer);
                        activeEloDoc.InputDocFile(mailSignedFile);
                        EloUtilsServer.CheckinFileToELO(primaryDmsDoc, primaryContainer,
                            "Naskenovaný dokument, " + CYVETO.CYVETOFramework.Enviroment.ServerInfo.Now.ToUniversalTime(), mailSignedFile, null, true, CYVETO.CYVETOFramework.Session.Current.ID);
                        primaryEntity.CDokumentDMS_ID = (DBGuid)primaryDmsDoc.ID;
                        primaryEntity.ClientSave();
                        // Making the new record the agenda's primary record changes Synchronize's
                        // addPrimary result to false, so the main-document add items are disabled
                        // from then on.
                        agenda.SetPrimaryRecord(primaryDmsDoc);
                        break;

                    case "PRIDEJ_MAIL":
                        // The mail right is checked at click time. When it is denied, a message is
                        // shown and r stays null, so no form opens.
                        if (Session.Current.Rights.IsAccessExecute(guidProPravo + "_MailBox"))
                        {
                            r = new frmDokumentyEloMail(agenda.ParamProPridani());
                        }
                        else
                        {
                            AvMessageBox.Show("Přístup k funkci odmítnut.");
                        }
                        break;

                    case "PRIDEJ_PRINTER":
                        r = new frmDokumentyEloPrinter(agenda.ParamProPridani());
                        break;

                    case "PRIDEJ_PRILOHU_DISK":
                        // A null parameter object ends the action without opening a form; the same
                        // rule applies to every ParamProPridaniPrilohy and ParamProEdit call
                        // below.
                        f = agenda.ParamProPridaniPrilohy();
                        if (f == null)
                            return;
                        r = new frmDokumentyEloFile(f);
                        break;

                    case "PRIDEJ_PRILOHU_SCANNER":
                        f = agenda.ParamProPridaniPrilohy();
                        // Requires a selected row; a null CurrentDataRow throws here and the outer
                        // catch reports it. The row's id becomes the parent link of the scanned
                        // attachment.
                        string zrizImportDoElaId = ((ISeznamProMenu)seznam).CurrentDataRow["id"].ToString();
                        string primaryID = ((ISeznamProMenu)seznam).CurrentDataRow["cPisemnost_id"].ToString();
                        primaryDmsDoc = new cDokumentDMS(Session.Current.ID);
                        mailSignedFile = EloUtils.PodepsatAOrazitkovatDokument(primaryDmsDoc, ref nazev, false, false, true, false);
                        // The agenda's primary entity must be a cPisemnost, or this cast throws.
                        // The attachment is checked in under a container wrapping that entity.
                        cPisemnost pis = (cPisemnost)agenda.ParamProPridani().primaryEntity;
                        PisemnostDocContainer privatePis = new PisemnostDocContainer(pis);
                        EloDocument activePisemnostEloDoc = new EloDocument(privatePis);
                        activePisemnostEloDoc.InputDocFile(mailSignedFile);
                        // Setting CDokumentDMS_id before the check-in ties the new record to the
                        // selected document as its attachment.
                        primaryDmsDoc.CDokumentDMS_id = (DBGuid)zrizImportDoElaId;
                        EloUtilsServer.CheckinFileToELO(primaryDmsDoc, privatePis,
                            "Naskenovaný dokument, " + CYVETO.CYVETOFramework.Enviroment.ServerInfo.Now.ToUniversalTime(), mailSignedFile, null, true, CYVETO.CYVETOFramework.Session.Current.ID);
                        ((ISeznamProMenu)seznam).RefreshDataset();
                        break;

                    case "PRIDEJ_PRILOHU_MAIL":
                        if (Session.Current.Rights.IsAccessExecute(guidProPravo + "_MailBox"))
                        {
                            f = agenda.ParamProPridaniPrilohy();
                            if (f == null)
                                return;
                            r = new frmDokumentyEloMail(f);
                        }
                        else
                        {
                            AvMessageBox.Show("Přístup k funkci odmítnut.");
                        }
                        break;

                    case "PRIDEJ_PRILOHU_PRINTER":
                        if (Session.Current.Rights.IsAccessExecute(guidProPravo + "_Printer"))
                        {
                            f = agenda.ParamProPridaniPrilohy();
                            if (f == null)
                                return;
                            r = new frmDokumentyEloPrinter(f);
                        }
                        else
                        {
                            AvMessageBox.Show("Přístup k funkci odmítnut.");
                        }
                        break;

                    case "PREJMENOVAT":
                        // Opens the detail form for the selected row, passing both the row id and
                        // the row itself, and hands over the list as objektProRefresh.
                        frmDokumentyDetail frm = new frmDokumentyDetail();
                        frm.Nacti(((ISeznamProMenu)seznam).CurrentDataRow["id"].ToString(), ((ISeznamProMenu)seznam).CurrentDataRow);
                        frm.objektProRefresh = seznam;
                        frm.ShowAsForm(agenda);
                        break;

                    case "OPRAV_DISK":
                        f = agenda.ParamProEdit();
                        if (f == null)
                            return;
                        r = new frmDokumentyEloFile(f);
                        break;

                    case "OPRAV_SCANNER":
                        f = agenda.ParamProEdit();
                        if (f == null)
                            return;
                        r = new frmDokumentyEloScanner(f);
                        break;

                    case "OPRAV_MAIL":
                        if (Session.Current.Rights.IsAccessExecute(guidProPravo + "_MailBox"))
                        {
                            f = agenda.ParamProEdit();
                            if (f == null)
                                return;
                            r = new frmDokumentyEloMail(f);
                        }
                        else
                        {
                            AvMessageBox.Show("Přístup k funkci odmítnut.");
                        }
                        break;

                    case "OPRAV_PRINTER":
                        if (Session.Current.Rights.IsAccessExecute(guidProPravo + "_Printer"))
                        {
                            f = agenda.ParamProEdit();
                            if (f == null)
                                return;
                            // Uses the active container when the parameters carry one, otherwise
                            // the primary container.
                            BaseDocContainer pouziContainer = f.activeContainer;
                            if (pouziContainer == null)
                                pouziContainer = f.primaryContainer;
                            // Labels can be reprinted only while the container has no documents.
                            // Example: a container holding one document shows the message and ends
                            // the action.
                            if (pouziContainer.Documents.Count > 0)
                            {
                                AvMessageBox.Show("Štítky lze znovu tisknout jen pokud není žádný dokument k záznamu připojen.");
                                return;
                            }
                            r = new frmDokumentyEloPrinter(f);
                        }
                        else
                        {
                            AvMessageBox.Show("Přístup k funkci odmítnut.");
                        }
                        break;

                    case "SMAZVAZBU":
                        // Needs a selected row; without one the action ends silently.
                        if (((ISeznamProMenu)seznam).CurrentDataRow == null)
                            return;
                        if (Session.Current.Rights.IsAccessExecute(guidProPravo + "_SmazVazbuNaDMS"))
                        {
                            // Any answer other than Yes leaves the switch, and nothing is changed.
                            if (AvMessageBox.Show("Opravdu si přejete smazat vazbu na dokument v DMS?",
                                "Varování", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                                break;
                            primaryDmsDoc = new cDokumentDMS(Session.Current.ID);
                            // Loads the DMS record behind the selected row so its ID can be
                            // compared with the agenda entity's link before deletion.
                            primaryDmsDoc = (cDokumentDMS)primaryDmsDoc.ClientLoad(((ISeznamProMenu)seznam).CurrentDataRow["id"].ToString());
                            //zařízení stavu agendy, pokud dokument zrušený
                            IObjectDMS primaryEl = agenda.agendaPrimaryEntity;
                            // When the agenda's primary entity points at the record about to be
                            // deleted, the entity is reloaded, its link is cleared and saved, and
                            // the fresh copy is stored back in the agenda. This way the entity
                            // never references a hard-deleted record.
                            if (primaryEl != null && primaryEl.CDokumentDMS_ID == primaryDmsDoc.ID)
                            {
                                primaryEl = (IObjectDMS)primaryEl.ClientLoad(primaryEl.ID);
                                primaryEl.CDokumentDMS_ID = null;
                                primaryEl.ClientSave();
                                agenda.agendaPrimaryEntity = (IObjectDMS)primaryEl.ClientLoad(primaryEl.ID);
                            }

                            // The record is removed permanently, then only its row is refreshed in
                            // the list.
                            primaryDmsDoc.ClientHardDelete(primaryDmsDoc.ID);
                            ((IDataGridProAgendu)seznam).RefreshRow(primaryDmsDoc.ID);
                            // If no current row is left after the refresh, the primary record is
                            // cleared and both this list and the parent agenda's row are reloaded.
                            if (((ISeznamProMenu)seznam).CurrentDataRow == null)
                            {
                                agenda.agendaPrimaryRecord = null;
                                ((ISeznamProMenu)seznam).RefreshDataset();
                                RefreshAlfaAgend();
                            }
                        }
                        else
                        {
                            AvMessageBox.Show("Přístup k funkci odmítnut.");
                        }
                        break;

                    case "SMAZ":
                        if (((ISeznamProMenu)seznam).CurrentDataRow == null)
                            return;
                        // SMAZ toggles between deleting and restoring according to the record's
                        // Deleted value. Only deletion asks for confirmation.
                        cDokumentDMS dmsDoc = new cDokumentDMS(Session.Current.ID);
                        string primDokumentDMS_ID = ((ISeznamProMenu)seznam).CurrentDataRow["id"].ToString();
                        dmsDoc = (cDokumentDMS)dmsDoc.ClientLoad(primDokumentDMS_ID);

                        // Any value other than A counts as not deleted, so the first click on a
                        // record without the A mark deletes it.
                        if ("A".Equals(dmsDoc.Deleted.Value) == false)
                        {
                            if (AvMessageBox.Show("Opravdu si přejete smazat tento dokument?",
                                    "Varování", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                                break;
                            // The matching document is fetched by DmsID and checked in again with
                            // IsDeleted set. When it is not found, only the local Deleted mark is
                            // changed.
                            BaseDocContainer doc = EloClientSingle_Proxy.GetDocumentById(Session.Current.ID, dmsDoc.DmsID) as BaseDocContainer;
                            if (doc != null)
                            {
                                doc.IsDeleted = true;
                                EloClientSingle_Proxy.CheckInDocument(Session.Current.ID, doc);
                            }
                            dmsDoc.Deleted = "A";
                            dmsDoc.ClientSave();
                            ((ISeznamProMenu)seznam).RefreshDataset();

                            // After a deletion, the parent agenda is refreshed with the
                            // cPisemnost_id of the row that is current after the list reload.
                            agenda.RefreshNadrizenaAgenda(((ISeznamProMenu)seznam).CurrentDataRow["cPisemnost_id"].ToString());
                        }
                        else
                        {
                            // Restoring mirrors deletion: it clears IsDeleted on the stored
                            // document if it is found, sets the mark to N, saves and reloads the
                            // list.
                            BaseDocContainer doc = EloClientSingle_Proxy.GetDocumentById(Session.Current.ID, dmsDoc.DmsID) as BaseDocContainer;
                            if (doc != null)
                            {
                                doc.IsDeleted = false;
                                EloClientSingle_Proxy.CheckInDocument(Session.Current.ID, doc);
                            }
                            dmsDoc.Deleted = "N";
                            dmsDoc.ClientSave();
                            ((ISeznamProMenu)seznam).RefreshDataset();
                        }
                        break;

                    case "ULOZ":

                        if (((ISeznamProMenu)seznam).CurrentDataRow == null)
                            return;

                        cDokumentDMS iddoc = new cDokumentDMS(Session.Current.ID);
                        string idDoc = ((ISeznamProMenu)seznam).CurrentDataRow["id"].ToString();
                        // The record is loaded before the access check so its DMS data is ready
                        // for SaveEloDocToFile.
                        iddoc = (cDokumentDMS)iddoc.ClientLoad(idDoc); //vybere ID dokumentu



                        // With access checking on, the row must contain the
                        // cSSISDSdoVlastnichRukou, pristupKPisemnosti and cFunkcniMisto_id columns
                        // with values Convert.ToBoolean accepts. Otherwise the exception goes to
                        // the outer catch.
                        if (kontrolovatPristup == true)
                        {
                            bool doVlastnichRukou = Convert.ToBoolean(((ISeznamProMenu)seznam).CurrentDataRow["cSSISDSdoVlastnichRukou"]);
                            bool pristupKPisemnosti = Convert.ToBoolean(((ISeznamProMenu)seznam).CurrentDataRow["pristupKPisemnosti"]);
                            bool maFunkcniMisto = ((ISeznamProMenu)seznam).CurrentDataRow["cFunkcniMisto_id"].ToString() != System.Guid.Empty.ToString();
                            // Only rows marked for own hands are gated, and they pass only when
                            // the user has access to the item and a functional post. Example:
                            // marked, access true, no post gives the message and no save.
                            if (doVlastnichRukou)
                            {
                                if (!pristupKPisemnosti || !maFunkcniMisto)
                                {
                                    CYVETOAplication.MessageBox.Show("Nemáte přístup k této příloze písemnosti do valstních rukou.", "Info");
                                    return;
                                }
                            }
                        }

                        // A null path ends the action without the success message.
                        string locGetPath = EloUtils.SaveEloDocToFile(iddoc);
                        if (locGetPath == null)
                            return;

                        AvMessageBox.Show("Dokument byl úspěšně uložen.");


                        break;

                    case "ZOBRAZ":

                        // Viewing does nothing without a selected row and applies the same
                        // own-hands access gate as saving before showing the document by its row
                        // id.
                        if (((ISeznamProMenu)seznam).CurrentDataRow != null)
                        {
                            if (kontrolovatPristup == true)
                            {
                                bool doVlastnichRukou = Convert.ToBoolean(((ISeznamProMenu)seznam).CurrentDataRow["cSSISDSdoVlastnichRukou"]);
                                bool pristupKPisemnosti = Convert.ToBoolean(((ISeznamProMenu)seznam).CurrentDataRow["pristupKPisemnosti"]);
                                bool maFunkcniMisto = ((ISeznamProMenu)seznam).CurrentDataRow["cFunkcniMisto_id"].ToString() != System.Guid.Empty.ToString();
                                if (doVlastnichRukou)
                                {
                                    if (!pristupKPisemnosti || !maFunkcniMisto)
                                    {
                                        CYVETOAplication.MessageBox.Show("Nemáte přístup k této příloze písemnosti do valstních rukou.", "Info");
                                        return;
                                    }
                                }
                            }
                            EloUtils.ShowEloDoc(((ISeznamProMenu)seznam).CurrentDataRow["id"].ToString());
                        }


                        break;

                    case "PODEPSAT":

                        // Full signing and stamp-only both go through the shared helper; both pass
                        // novy as false.
                        podepsatNeboOrazitkovatDokumentZEla(false, agenda, seznam, false);
                        break;

                    case "ORAZITKOVAT":

                        podepsatNeboOrazitkovatDokumentZEla(true, agenda, seznam, false);
                        break;

                    case "CHECKSIGN":
                        // Needs a selected row; the edit parameters are passed straight to the
                        // signature check.
                        if (((ISeznamProMenu)seznam).CurrentDataRow == null)
                            return;
                        EloUtils.CheckSign(agenda.ParamProEdit());
                        break;

                    case "VYPRAVIT":
                        if (((ISeznamProMenu)seznam).CurrentDataRow == null)
                            return;
                        // The call toggles the document's dispatch state; true means the document
                        // is now placed in electronic dispatch. The list and the parent row are
                        // refreshed before the matching message is shown.
                        bool zarazeno = cSsElektronickaVypravnaSingl_Proxy.NastavitVypravitNevypravitDokument(
                            ((ISeznamProMenu)seznam).CurrentDataRow["id"].ToString(), null, Session.Current.ID);
                        ((ISeznamProMenu)seznam).RefreshDataset();
                        RefreshAlfaAgend();
                        if (zarazeno)
                        {
                            AvMessageBox.Show("Dokument byl úspěšně zařazen do elektronické výpravny.");
                        }
                        else
                        {
                            AvMessageBox.Show("Dokument byl úspěšně vyřazen z elektronické výpravny.");
                        }
                        break;

                    case "ODESLATPISDOELVYPRAVNY":
                        if (((ISeznamProMenu)seznam).CurrentDataRow == null)
                            return;
                        // The whole table of the list goes to ShowRegisteredDocumentsList, which
                        // receives _doIt as the callback to run the send.
                        System.Data.DataTable dt = ((ISeznamProMenu)seznam).GetDataTable();
                        AgendaDokumentyElo.ShowRegisteredDocumentsList(dt, new AgendaDokumentyElo.ShowRegisteredDocumentsListDelegate(
                            poPodepsaniOrazitkovaniZarazeniDoElVypAZacheckinDoEla_doIt));
                        break;

                    case "REFRESH":
                        ((ISeznamProMenu)seznam).RefreshDataset();
                        break;
                }
                // Only a file form is told whether to show the place-in-dispatch option, taken
                // from the dispatch switch. Every form is opened on this agenda.
                if (r != null)
                {
                    if (r is frmDokumentyEloFile)
                    {
                        ((frmDokumentyEloFile)r).ZaraditDoElVypravnyVisible = zobrazitMenuVypravit;
                    }
                    r.ShowAsForm(agenda);
                }
            }
            catch (Exception e)
            {
                // Errors from any case end up here and are reported to the user, so the menu click
                // itself never throws.
                CYVETOErrors.UserErrors(e);
            }
        }

        /// <summary>
        /// Runs the after-send callback with the parent agenda, the primary entity and null. On
        /// success it switches the menu to read-only so Synchronize disables the editing items.
        /// Both lists are refreshed whatever the result, and the result is returned to the caller.
        /// </summary>
        bool poPodepsaniOrazitkovaniZarazeniDoElVypAZacheckinDoEla_doIt()
        {
            bool ok = poPodepsaniOrazitkovaniZarazeniDoElVypAZacheckinDoEla(Agenda.NadAgenda, ((AgendaDokumentyElo)Agenda).agendaPrimaryEntity, null);
            if (ok)
            {
                ReadOnly = true;
            }
            RefreshAgend();
            RefreshAlfaAgend();
            return ok;
        }

        /// <summary>
        /// Reloads this agenda's list; Agenda.Seznam must implement both ISeznamSCudly and
        /// ISeznamProMenu.
        /// </summary>
        public void RefreshAgend()
        {
            ISeznamProMenu seznam = (ISeznamProMenu)((ISeznamSCudly)Agenda.Seznam);
            seznam.RefreshDataset();
        }

        public void RefreshAlfaAgend()
        {
            // Refreshes only the parent agenda row whose id equals the primary entity's ID. It
            // runs only when a parent agenda exists and its list supports row refresh, and in that
            // case agendaPrimaryEntity must be set.
            if (Agenda.NadAgenda != null && Agenda.NadAgenda.Seznam is ISeznamSCudlySeVsemaVlastnostma)
            {
                ((IDataGridProAgendu)((ISeznamSCudlySeVsemaVlastnostma)Agenda.NadAgenda.Seznam)).RefreshRow(((AgendaDokumentyElo)Agenda).agendaPrimaryEntity.ID);
            }
        }

        /// <summary>
        /// Signs and stamps, or only stamps, the selected document. It does nothing without a
        /// selected row, and it reports its own errors instead of passing them to OnSelect's catch.
        /// </summary>
        void podepsatNeboOrazitkovatDokumentZEla(bool pouzeRazitko, AgendaDokumentyElo agenda, ISeznamSCudly seznam, bool novy)
        {
            if (((ISeznamProMenu)seznam).CurrentDataRow != null)
            {
                // The value returned when the waiting window opens is kept for ShodOkno. The
                // finally block closes the window on every path, including a null parameter object
                // or an exception.
                string hodnotaCekaciOkno = CekaciOkno.NahodOkno("Navazování spojení s DMS databází...");

                try
                {
                    EloDocFrmParametr spisDoc;
                    spisDoc = agenda.ParamProEdit();

                    if (spisDoc != null)
                    {
                        string infoText = null;
                        if (pouzeRazitko)
                            infoText = "Probíhá elektronické orazítkování";
                        else
                        {
                            infoText = "Probíhá elektronické podepsání";
                            if (zobrazitMenuOdeslatPisemnostDoElVypravny)
                                infoText = infoText + ", orazítkování";
                        }
                        if (zobrazitMenuOdeslatPisemnostDoElVypravny)
                            infoText = infoText + " a zařazení dokumentu do elektronické výpravny...";
                        else
                            infoText = infoText + " dokumentu...";

                        // The waiting window's text is switched to the action being performed
                        // before the long call starts.
                        if (pouzeRazitko)
                            CekaciOkno.ZmenText("Probíhá elektronické orazítkování dokumentu...");
                        else
                            CekaciOkno.ZmenText("Probíhá elektronické podepsání dokumentu...");

                        // With the callers shown, novy is always false, so orazitkovatPrazdne ends
                        // up true for both signing and stamp-only.
                        bool orazitkovatPrazdne = pouzeRazitko;
                        if (!novy)  //pokud se EP ne, tak vždy jen razitko
                            orazitkovatPrazdne = true;

                        // The dispatch switch is passed as the flag for placing results in
                        // dispatch. The returned object reports separately whether the document
                        // was signed, stamped and placed in dispatch.
                        EloUtils.PodepsatNeboOrazitkovatDokumentZElaBack back =
                            EloUtils.PodepsatNeboOrazitkovatDokumentZEla(spisDoc, pouzeRazitko,  //pouzeRazitko
                            zobrazitMenuOdeslatPisemnostDoElVypravny, // zarazovatDoVysledku
                            orazitkovatPrazdne
                            );

                        // The list and parent row are refreshed only when Podepsano is true. A
                        // stamp-only run that returns Orazitkovano false shows a warning.
                        if (back.Podepsano)
                        {
                            ((ISeznamProMenu)seznam).RefreshDataset();
                            if (pouzeRazitko && (!back.Orazitkovano))
                            {
                                AvMessageBox.Show("Dokument nebyl elektronicky orazítkován.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                            else
                            {
                                infoText = "Dokument byl úspěšně elektronicky podepsán";
                                if (back.Orazitkovano)
                                    infoText = infoText + ", orazítkován";
                                if (back.Zarazeno)
                                    infoText = infoText + " a zařazen do elektronické výpravny.";
                            }
                            RefreshAlfaAgend();
                        }

                    }

                }
                catch (Exception e)
                {
                    CYVETOErrors.UserErrors(e);
                }
                finally
                {
                    CekaciOkno.ShodOkno(hodnotaCekaciOkno);
                }
            }
        }

        /// <summary>
        /// Synchronizuje se seznamem v agendě
        /// </summary>
        public void Synchronize(string UID, System.Data.DataRow dr)
        {
            // Enables items for the row dr; null means no row is selected. The with-row branch
            // returns early, so the defaults at the end apply only when nothing is selected.
            AgendaDokumentyElo agenda = (AgendaDokumentyElo)Agenda;
            string agendaId = agenda.ID;

            // Without the unlink right, the item is disabled here, and the with-row branch never
            // enables it again because it checks the same cached flag.
            if (bSmazatVazbu == false)
                SetEnableOnMenuItem(agendaId, "SMAZVAZBU", false);

            SetEnableOnMenuItem(agendaId, "SMAZ", (readOnly == false));
            //přidat hlavní
            bool addPrimary = (readOnly == false) && (agenda.jsemPodAgenda && agenda.agendaPrimaryRecord == null);
            SetEnableOnMenuItem(agendaId, "PRIDEJ_DISK", addPrimary);
            SetEnableOnMenuItem(agendaId, "PRIDEJ_SCANNER", addPrimary);
            // Adding from mail is possible only under the parent agenda SS_PISEMNOSTI_K_VYRIZENI,
            // and there it also needs the agenda's own mail flag.
            if (agenda.IDNadrizenaAgenda != null &&
                (agenda.IDNadrizenaAgenda.Equals("SS_PISEMNOSTI_K_VYRIZENI")))
                SetEnableOnMenuItem(agendaId, "PRIDEJ_MAIL", (addPrimary && agenda.addFromMailVisible));
            else
                SetEnableOnMenuItem(agendaId, "PRIDEJ_MAIL", (false));
            SetEnableOnMenuItem(agendaId, "PRIDEJ_PRINTER", (addPrimary && agenda.addFromPrinterVisible));

            if (dr != null)
            {
                //hlavní
                bool opravdu = (readOnly == false) && (!dr.Table.Columns.Contains("typDokumentu") || ((int)dr["typDokumentu"] == 0));
                SetEnableOnMenuItem(agendaId, "OPRAV_DISK", opravdu);
                SetEnableOnMenuItem(agendaId, "OPRAV_SCANNER", opravdu);
                // Mail and printer variants need both the agenda's flag and this menu's cached
                // right.
                SetEnableOnMenuItem(agendaId, "OPRAV_MAIL", (opravdu && agenda.addFromMailVisible && addFromMailVisible));
                SetEnableOnMenuItem(agendaId, "OPRAV_PRINTER", (opravdu && agenda.addFromPrinterVisible && addFromPrinterVisible));
                SetEnableOnMenuItem(agendaId, "PREJMENOVAT", opravdu);
                // SMAZ is enabled on any selected row outside read-only mode, because the same
                // item also restores a removed document.
                SetEnableOnMenuItem(agendaId, "SMAZ", (readOnly == false));
                if (bSmazatVazbu == true)
                    SetEnableOnMenuItem(agendaId, "SMAZVAZBU", (opravdu));
                // View and save are enabled only when the row's deleted value is N, compared
                // case-insensitively. A row marked A, or any other value, cannot be opened.
                bool prilohakPrid = string.Equals(dr["deleted"].ToString(), "N", StringComparison.OrdinalIgnoreCase);

                SetEnableOnMenuItem(agendaId, "ZOBRAZ", prilohakPrid);
                SetEnableOnMenuItem(agendaId, "ULOZ", prilohakPrid);
                SetEnableOnMenuItem(agendaId, "PODEPSAT", opravdu);
                SetEnableOnMenuItem(agendaId, "ORAZITKOVAT", opravdu);
                SetEnableOnMenuItem(agendaId, "VYPRAVIT", opravdu);
                //příloha
                bool addAdd = (readOnly == false) && (string.IsNullOrEmpty(dr["cDokumentDMS_ID"] + ""));
                SetEnableOnMenuItem(agendaId, "PRIDEJ_PRILOHU_DISK", addAdd);
                SetEnableOnMenuItem(agendaId, "PRIDEJ_PRILOHU_SCANNER", addAdd);
                SetEnableOnMenuItem(agendaId, "PRIDEJ_PRILOHU_MAIL", (addAdd && agenda.addFromMailVisible && addFromMailVisible));
                SetEnableOnMenuItem(agendaId, "PRIDEJ_PRILOHU_PRINTER", (addAdd && agenda.addFromPrinterVisible && addFromPrinterVisible));
                return;
            }
            // With no row selected, the disk, scanner and printer add items are enabled without
            // the addPrimary test, mail still follows it, and every row-dependent item is
            // disabled.
            SetEnableOnMenuItem(agendaId, "PRIDEJ_DISK", true);
            SetEnableOnMenuItem(agendaId, "PRIDEJ_SCANNER", true);
            if (agenda.IDNadrizenaAgenda != null &&
                (agenda.IDNadrizenaAgenda.Equals("SS_PISEMNOSTI_K_VYRIZENI")))
                SetEnableOnMenuItem(agendaId, "PRIDEJ_MAIL", (addPrimary && agenda.addFromMailVisible));
            else
                SetEnableOnMenuItem(agendaId, "PRIDEJ_MAIL", (false));
            SetEnableOnMenuItem(agendaId, "PRIDEJ_PRINTER", (true));
            SetEnableOnMenuItem(agendaId, "PRIDEJ_PRILOHU_DISK", false);
            SetEnableOnMenuItem(agendaId, "PRIDEJ_PRILOHU_SCANNER", false);
            SetEnableOnMenuItem(agendaId, "PRIDEJ_PRILOHU_MAIL", false);
            SetEnableOnMenuItem(agendaId, "PRIDEJ_PRILOHU_PRINTER", false);
            SetEnableOnMenuItem(agendaId, "OPRAV_DISK", false);
            SetEnableOnMenuItem(agendaId, "OPRAV_SCANNER", false);
            SetEnableOnMenuItem(agendaId, "OPRAV_MAIL", false);
            SetEnableOnMenuItem(agendaId, "OPRAV_PRINTER", false);
            SetEnableOnMenuItem(agendaId, "PREJMENOVAT", false);
            SetEnableOnMenuItem(agendaId, "SMAZVAZBU", false);
            SetEnableOnMenuItem(agendaId, "SMAZ", false);
            SetEnableOnMenuItem(agendaId, "ULOZ", false);
            SetEnableOnMenuItem(agendaId, "ZOBRAZ", false);
            SetEnableOnMenuItem(agendaId, "PODEPSAT", false);
            SetEnableOnMenuItem(agendaId, "ORAZITKOVAT", false);
            SetEnableOnMenuItem(agendaId, "VYPRAVIT", false);
        }

    }
}
