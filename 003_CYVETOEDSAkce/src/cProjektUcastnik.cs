/*
 * Keeps one project participant record of the _eProjektUcastnik data object in typed DB wrapper
 * fields and moves it to and from row 0 of a DataTable. DataDoBussines copies a row into the
 * fields and DataDoDT copies the fields back, so database loading, saving, file export
 * (GetDataProUlozeniDoSouboru) and file import (NastavPropertyDleSouboru) all share the same two
 * column mappings. A save starts either from a blank row or from the stored record. After saving,
 * a participant with no project changes the cache version of the _eProjektUcastnik code list.
 * Every public property checks read or write access under its field name before it touches the
 * field.
 */
using System;
using CYVETO.EDS.Base;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;
using System.Data;
using CYVETO.EDS.Ciselniky;

namespace CYVETO.EDS.Akce
{
    /// <summary>
    /// Serializable, so whole instances with all their private fields can be serialized.
    /// SaveDataSet and the defaulting and history hooks overridden below belong to the base class.
    /// </summary>
    [Serializable()]
    public class cProjektUcastnik : cIsprofinAkceCommunication
    {
        /// <summary>
        /// The private fields match the table columns one to one. DataDoBussines and DataDoDT read
        /// and write them directly and so bypass the access checks that the public properties
        /// apply.
        /// </summary>
        private DBString obchodniJmeno;
        private DBGuid eKodyPravniForma_ID;
        private DBString ulice;
        private DBString cisloEvidencni;
        private DBString cisloPopisne;
        private DBString cisloOrientacni;
        private DBString psc;
        private DBString obec;
        private DBString dorucovaciPosta;
        private DBGuid eKodyUzemi_ID;
        private DBGuid cStat_id;
        private DBString iC;
        private DBString dIC;
        private DBString iCZahranici;
        private DBString rodneCislo;
        private DBString prijmeni;
        private DBString jmeno;
        private DBString titulPred;
        private DBString titulZa;
        private DBGuid cStredisko_ID;
        private DBString ucet;
        private DBString kodBanky;
        private DBString iban;
        private DBString swift;
        private DBString kontakt;
        private DBString kontaktTelefon;
        private DBString kontaktFax;
        private DBString kontaktEmail;
        private DBString statutar;
        private DBString statutarFunkce;
        private DBString statutarTelefon;
        private DBString statutarFax;
        private DBString statutarEmail;
        /// <summary>
        /// For a new record, of_DataVychozi sets this to the server time. Loading from the database
        /// or importing from a table replaces it with the stored column value.
        /// </summary>
        private DBDateTime datumZapisu;
        private DBGuid eProjekt_ID;
        private DBGuid kodyka_id;
        private DBGuid rezervaUni1;
        private DBGuid rezervaUni2;
        private DBString rezerva1;
        private DBString rezerva2;
        private DBDateTime platnostOd;
        private DBDateTime platnostDo;
        private DBGuid kamarad_ID;

        /// <summary>
        /// Also becomes the TableName of exported tables. ServerSave passes the same literal to the
        /// cache version change.
        /// </summary>
        public override string SQLObjectName
        {
            get { return "_eProjektUcastnik"; }
        }

        public cProjektUcastnik()
            : base()
        {
        }
        public cProjektUcastnik(DBGuid sId)
            : base(sId)
        {
        }
        /// <summary>
        /// Nacte/Vytvori data dle predaneho sablony v DS
        /// </summary>
        /// <param name="vzor"></param>
        /// <returns></returns>

        public System.Data.DataTable GetDataProUlozeniDoSouboru(System.Data.DataTable vzor)
        {
            // Without a template, the structure comes from a freshly filled empty dataset. Copy
            // returns a separate DataTable with the same columns and rows, which matters because a
            // DataTable can belong to only one DataSet and the result is handed back on its own.
            if (vzor == null)
            {
                DataSetMain nc = this.FillEmpty();
                vzor = nc.Tables[0].Copy();
            }
            // Row 0 is filled whichever table is used, so a passed template must already hold at
            // least one row and every mapped column. A table supplied by the caller is changed in
            // place, and that same instance is returned.
            DataDoDT(vzor);
            // Whatever name the table had before, it leaves here named _eProjektUcastnik.
            vzor.TableName = SQLObjectName;
            return vzor;
        }

        /// <summary>
        /// Reverse of GetDataProUlozeniDoSouboru: reads row 0 of the given table into every mapped
        /// field and into ID, with no access checks. A table produced by the export therefore turns
        /// back into the same field values.
        /// </summary>
        public void NastavPropertyDleSouboru(System.Data.DataTable data)
        {
            DataDoBussines(data);
        }

        /// <summary>
        /// Nacteni instance z datove vrstvy
        /// </summary>
        /// <param name="Guid"></param>
        public override void ServerLoad(string Guid)
        {
            // After a successful load, datumZapisu holds the stored column value, because
            // DataDoBussines assigns it again from the row.
            datumZapisu = Enviroment.ServerInfo.Now;
            DataSetMain ds = this.LoadDataset(Guid);
            DataTable data = ds.Tables[0];
            // DataDoBussines reads Rows[0] without checking the row count, so a Guid with no
            // stored record makes the load throw IndexOutOfRangeException instead of keeping
            // defaults.
            DataDoBussines(data);
        }

        /// <summary>
        /// Each column is read through ToString and then converted by the wrapper type's conversion
        /// from string. DBNull.ToString gives an empty string, so a null column reaches the wrapper
        /// as "" and the wrapper decides whether the field counts as null. A column name missing
        /// from the table throws ArgumentException.
        /// </summary>
        private void DataDoBussines(DataTable data)
        {
            obchodniJmeno = data.Rows[0]["obchodniJmeno"].ToString();
            eKodyPravniForma_ID = data.Rows[0]["eKodyPravniForma_ID"].ToString();
            ulice = data.Rows[0]["ulice"].ToString();
            cisloEvidencni = data.Rows[0]["cisloEvidencni"].ToString();
            cisloPopisne = data.Rows[0]["cisloPopisne"].ToString();
            cisloOrientacni = data.Rows[0]["cisloOrientacni"].ToString();
            psc = data.Rows[0]["psc"].ToString();
            obec = data.Rows[0]["obec"].ToString();
            dorucovaciPosta = data.Rows[0]["dorucovaciPosta"].ToString();
            eKodyUzemi_ID = data.Rows[0]["eKodyUzemi_ID"].ToString();
            cStat_id = data.Rows[0]["cStat_id"].ToString();
            // The columns are IC, DIC and ICZahranici, while the fields and their access keys are
            // spelled iC, dIC and iCZahranici. DataRow lookup by name falls back to a
            // case-insensitive match, but the access rules must use the field spelling.
            iC = data.Rows[0]["IC"].ToString();
            dIC = data.Rows[0]["DIC"].ToString();
            iCZahranici = data.Rows[0]["ICZahranici"].ToString();
            rodneCislo = data.Rows[0]["rodneCislo"].ToString();
            prijmeni = data.Rows[0]["prijmeni"].ToString();
            jmeno = data.Rows[0]["jmeno"].ToString();
            titulPred = data.Rows[0]["titulPred"].ToString();
            titulZa = data.Rows[0]["titulZa"].ToString();
            cStredisko_ID = data.Rows[0]["cStredisko_ID"].ToString();
            ucet = data.Rows[0]["ucet"].ToString();
            kodBanky = data.Rows[0]["kodBanky"].ToString();
            iban = data.Rows[0]["iban"].ToString();
            swift = data.Rows[0]["swift"].ToString();
            kontakt = data.Rows[0]["kontakt"].ToString();
            kontaktTelefon = data.Rows[0]["kontaktTelefon"].ToString();
            kontaktFax = data.Rows[0]["kontaktFax"].ToString();
            kontaktEmail = data.Rows[0]["kontaktEmail"].ToString();
            statutar = data.Rows[0]["statutar"].ToString();
            statutarFunkce = data.Rows[0]["statutarFunkce"].ToString();
            statutarTelefon = data.Rows[0]["statutarTelefon"].ToString();
            statutarFax = data.Rows[0]["statutarFax"].ToString();
            statutarEmail = data.Rows[0]["statutarEmail"].ToString();
            // Date columns also pass through ToString, so the value goes through its
            // culture-formatted text before the DBDateTime conversion reads it.
            datumZapisu = data.Rows[0]["datumZapisu"].ToString();
            eProjekt_ID = data.Rows[0]["eProjekt_ID"].ToString();
            kodyka_id = data.Rows[0]["kodyka_id"].ToString();
            rezervaUni1 = data.Rows[0]["rezervaUni1"].ToString();
            rezervaUni2 = data.Rows[0]["rezervaUni2"].ToString();
            rezerva1 = data.Rows[0]["rezerva1"].ToString();
            rezerva2 = data.Rows[0]["rezerva2"].ToString();
            // ID is taken from the row as well. Importing a table through NastavPropertyDleSouboru
            // therefore replaces this instance's identity with the one in the file.
            this.ID = data.Rows[0]["ID"].ToString();
            kamarad_ID = data.Rows[0]["kamarad_ID"].ToString();
        }
        /// <summary>
        /// Provede hodnotu vlastnosti dle datovych prvku do Datatable
        /// </summary>
        /// <param name="dt"></param>
        private void DataDoDT(DataTable dt)
        {
            // Writes each field's Value into row 0 of dt, column for column the same as
            // DataDoBussines. A column added to one mapping must be added to the other, or
            // loading, saving and file export fall out of step.
            DataRow data = dt.Rows[0];
            data["obchodniJmeno"] = obchodniJmeno.Value;
            data["eKodyPravniForma_ID"] = eKodyPravniForma_ID.Value;
            data["ulice"] = ulice.Value;
            data["cisloEvidencni"] = cisloEvidencni.Value;
            data["cisloPopisne"] = cisloPopisne.Value;
            data["cisloOrientacni"] = cisloOrientacni.Value;
            data["psc"] = psc.Value;
            data["obec"] = obec.Value;
            data["dorucovaciPosta"] = dorucovaciPosta.Value;
            data["eKodyUzemi_ID"] = eKodyUzemi_ID.Value;
            data["cStat_id"] = cStat_id.Value;
            data["IC"] = iC.Value;
            data["DIC"] = dIC.Value;
            data["ICZahranici"] = iCZahranici.Value;
            data["rodneCislo"] = rodneCislo.Value;
            data["prijmeni"] = prijmeni.Value;
            data["jmeno"] = jmeno.Value;
            data["titulPred"] = titulPred.Value;
            data["titulZa"] = titulZa.Value;
            data["cStredisko_ID"] = cStredisko_ID.Value;
            data["ucet"] = ucet.Value;
            data["kodBanky"] = kodBanky.Value;
            data["iban"] = iban.Value;
            data["swift"] = swift.Value;
            data["kontakt"] = kontakt.Value;
            data["kontaktTelefon"] = kontaktTelefon.Value;
            data["kontaktFax"] = kontaktFax.Value;
            data["kontaktEmail"] = kontaktEmail.Value;
            data["statutar"] = statutar.Value;
            data["statutarFunkce"] = statutarFunkce.Value;
            data["statutarTelefon"] = statutarTelefon.Value;
            data["statutarFax"] = statutarFax.Value;
            data["statutarEmail"] = statutarEmail.Value;
            data["datumZapisu"] = datumZapisu.Value;
            data["eProjekt_ID"] = eProjekt_ID.Value;
            data["kodyka_id"] = kodyka_id.Value;
            data["rezervaUni1"] = rezervaUni1.Value;
            data["rezervaUni2"] = rezervaUni2.Value;
            data["rezerva1"] = rezerva1.Value;
            data["rezerva2"] = rezerva2.Value;
            data["kamarad_ID"] = kamarad_ID.Value;
            // A null or empty ID is written as DBNull rather than an empty string. For example, a
            // participant created in memory with no ID sends id = DBNull, while a loaded one sends
            // its stored id.
            if (string.IsNullOrEmpty(this.ID)) data["id"] = System.DBNull.Value;
            else data["id"] = this.ID;
        }

        public override void ServerSave()
        {
            // The parameterless save required by the base class always takes the blank-row path,
            // ulozVsechno = false.
            ServerSave(false);
        }

        public void ServerSave(bool ulozVsechno)
        {
            // ulozVsechno chooses the starting row. With false a blank row is filled. With true
            // the stored record for this.ID is loaded, so any columns in that row that DataDoDT
            // does not write keep their loaded values, while every mapped column is overwritten.
            DataSetMain ds = null;
            if (!ulozVsechno)
            {
                ds = this.FillEmpty();
            }
            else
            {
                ds = this.LoadDataset(this.ID); 
            }

            // An empty result, for example ulozVsechno true for an ID with no stored row, falls
            // back to a blank row so that DataDoDT always has a Rows[0] to write into. This
            // fallback relies on FillEmpty supplying that row.
            if (ds.Tables[0].Rows.Count == 0)
            {
                ds = this.FillEmpty();
            }
            DataDoDT(ds.Tables[0]);
            // The data is saved before the cache version call below. If SaveDataSet throws, no
            // version change happens. The version change runs only when eProjekt_ID is null: a
            // participant not tied to a project changes the version recorded for
            // _eProjektUcastnik, and a project-bound participant leaves it unchanged.
            base.SaveDataSet(ds);
            //zmena verze ciselniku 
            if (eProjekt_ID.IsNull) CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eProjektUcastnik");
        }

        protected override void of_DataVychozi()
        {
            // New-record defaults run the base defaults first. Then the session's default state
            // and the current server time are assigned, so these two win over anything the base
            // set for the same fields.
            base.of_DataVychozi();
            cStat_id = cIsprofinMain.VratDefaultStat(SessionId);
            datumZapisu = Enviroment.ServerInfo.Now;
        }

        public override void UpravHistoryPredSave(ref CYVETO.CYVETOFramework.SmallHistoricItemCollection history)
        {
            // The history item named Kodyka_id is removed only when Items is not null, and this
            // happens before base processing, so changes to that property do not reach the history
            // passed on.
            if (history.Items != null)
            {
                history.RemoveItem("Kodyka_id");
            }
            base.UpravHistoryPredSave(ref history);
        }

        /// <summary>
        /// Every property below follows the same pattern. A read without access returns the type's
        /// AccessDeny value instead of the field, and a write without access leaves the field
        /// unchanged without raising an error. The access key is always the private field's name.
        /// </summary>
        public DBString ObchodniJmeno
        {
            get
            {
                if (this.IsAccessRead("obchodniJmeno"))
                    return obchodniJmeno;
                else
                    return DBString.AccessDeny;
            }
            set { if (this.IsAccessWrite("obchodniJmeno")) obchodniJmeno = value; }
        }

        public DBGuid EKodyPravniForma_ID
        {
            get
            {
                if (this.IsAccessRead("eKodyPravniForma_ID"))
                    return eKodyPravniForma_ID;
                else
                    return DBGuid.AccessDeny;
            }
            set { if (this.IsAccessWrite("eKodyPravniForma_ID")) eKodyPravniForma_ID = value; }
        }

        public DBString Ulice
        {
            get
            {
                if (this.IsAccessRead("ulice"))
                    return ulice;
                else
                    return DBString.AccessDeny;
            }
            set { if (this.IsAccessWrite("ulice")) ulice = value; }
        }

        public DBString CisloEvidencni
        {
            get
            {
                if (this.IsAccessRead("cisloEvidencni"))
                    return cisloEvidencni;
                else
                    return DBString.AccessDeny;
            }
            set { if (this.IsAccessWrite("cisloEvidencni")) cisloEvidencni = value; }
        }

        public DBString CisloPopisne
        {
            get
            {
                if (this.IsAccessRead("cisloPopisne"))
                    return cisloPopisne;
                else
                    return DBString.AccessDeny;
            }
            set { if (this.IsAccessWrite("cisloPopisne")) cisloPopisne = value; }
        }

        public DBString CisloOrientacni
        {
            get
            {
                if (this.IsAccessRead("cisloOrientacni"))
                    return cisloOrientacni;
                else
                    return DBString.AccessDeny;
            }
            set { if (this.IsAccessWrite("cisloOrientacni")) cisloOrientacni = value; }
        }

        public DBString Psc
        {
            get
            {
                if (this.IsAccessRead("psc"))
                    return psc;
                else
                    return DBString.AccessDeny;
            }
            set { if (this.IsAccessWrite("psc")) psc = value; }
        }

        public DBString Obec
        {
            get
            {
                if (this.IsAccessRead("obec"))
                    return obec;
                else
                    return DBString.AccessDeny;
            }
            set { if (this.IsAccessWrite("obec")) obec = value; }
        }

        public DBString DorucovaciPosta
        {
            get
            {
                if (this.IsAccessRead("dorucovaciPosta"))
                    return dorucovaciPosta;
                else
                    return DBString.AccessDeny;
            }
            set { if (this.IsAccessWrite("dorucovaciPosta")) dorucovaciPosta = value; }
        }

        public DBGuid EKodyUzemi_ID
        {
            get
            {
                if (this.IsAccessRead("eKodyUzemi_ID"))
                    return eKodyUzemi_ID;
                else
                    return DBGuid.AccessDeny;
            }
            set { if (this.IsAccessWrite("eKodyUzemi_ID")) eKodyUzemi_ID = value; }
        }

        /// <summary>
        /// For a new record this starts as the session's default state from
        /// cIsprofinMain.VratDefaultStat. Loading or importing replaces it with the stored value.
        /// </summary>
        public DBGuid CStat_id
        {
            get
            {
                if (this.IsAccessRead("cStat_id"))
                    return cStat_id;
                else
                    return DBGuid.AccessDeny;
            }
            set { if (this.IsAccessWrite("cStat_id")) cStat_id = value; }
        }

        /// <summary>
        /// The access key here is iC, while the column DataDoDT writes is IC.
        /// </summary>
        public DBString IC
        {
            get
            {
                if (this.IsAccessRead("iC"))
                    return iC;
                else
                    return DBString.AccessDeny;
            }
            set { if (this.IsAccessWrite("iC")) iC = value; }
        }

        public DBString DIC
        {
            get
            {
                if (this.IsAccessRead("dIC"))
                    return dIC;
                else
                    return DBString.AccessDeny;
            }
            set { if (this.IsAccessWrite("dIC")) dIC = value; }
        }

        public DBString ICZahranici
        {
            get
            {
                if (this.IsAccessRead("iCZahranici"))
                    return iCZahranici;
                else
                    return DBString.AccessDeny;
            }
            set { if (this.IsAccessWrite("iCZahranici")) iCZahranici = value; }
        }

        public DBString RodneCislo
        {
            get
            {
                if (this.IsAccessRead("rodneCislo"))
                    return rodneCislo;
                else
                    return DBString.AccessDeny;
            }
            set { if (this.IsAccessWrite("rodneCislo")) rodneCislo = value; }
        }

        public DBString Prijmeni
        {
            get
            {
                if (this.IsAccessRead("prijmeni"))
                    return prijmeni;
                else
                    return DBString.AccessDeny;
            }
            set { if (this.IsAccessWrite("prijmeni")) prijmeni = value; }
        }

        public DBString Jmeno
        {
            get
            {
                if (this.IsAccessRead("jmeno"))
                    return jmeno;
                else
                    return DBString.AccessDeny;
            }
            set { if (this.IsAccessWrite("jmeno")) jmeno = value; }
        }

        public DBString TitulPred
        {
            get
            {
                if (this.IsAccessRead("titulPred"))
                    return titulPred;
                else
                    return DBString.AccessDeny;
            }
            set { if (this.IsAccessWrite("titulPred")) titulPred = value; }
        }

        public DBString TitulZa
        {
            get
            {
                if (this.IsAccessRead("titulZa"))
                    return titulZa;
                else
                    return DBString.AccessDeny;
            }
            set { if (this.IsAccessWrite("titulZa")) titulZa = value; }
        }

        public DBGuid CStredisko_ID
        {
            get
            {
                if (this.IsAccessRead("cStredisko_ID"))
                    return cStredisko_ID;
                else
                    return DBGuid.AccessDeny;
            }
            set { if (this.IsAccessWrite("cStredisko_ID")) cStredisko_ID = value; }
        }

        public DBString Ucet
        {
            get
            {
                if (this.IsAccessRead("ucet"))
                    return ucet;
                else
                    return DBString.AccessDeny;
            }
            set { if (this.IsAccessWrite("ucet")) ucet = value; }
        }

        public DBString KodBanky
        {
            get
            {
                if (this.IsAccessRead("kodBanky"))
                    return kodBanky;
                else
                    return DBString.AccessDeny;
            }
            set { if (this.IsAccessWrite("kodBanky")) kodBanky = value; }
        }

        public DBString Iban
        {
            get
            {
                if (this.IsAccessRead("iban"))
                    return iban;
                else
                    return DBString.AccessDeny;
            }
            set { if (this.IsAccessWrite("iban")) iban = value; }
        }

        public DBString Swift
        {
            get
            {
                if (this.IsAccessRead("swift"))
                    return swift;
                else
                    return DBString.AccessDeny;
            }
            set { if (this.IsAccessWrite("swift")) swift = value; }
        }

        public DBString Kontakt
        {
            get
            {
                if (this.IsAccessRead("kontakt"))
                    return kontakt;
                else
                    return DBString.AccessDeny;
            }
            set { if (this.IsAccessWrite("kontakt")) kontakt = value; }
        }

        public DBString KontaktTelefon
        {
            get
            {
                if (this.IsAccessRead("kontaktTelefon"))
                    return kontaktTelefon;
                else
                    return DBString.AccessDeny;
            }
            set { if (this.IsAccessWrite("kontaktTelefon")) kontaktTelefon = value; }
        }

        public DBString KontaktFax
        {
            get
            {
                if (this.IsAccessRead("kontaktFax"))
                    return kontaktFax;
                else
                    return DBString.AccessDeny;
            }
            set { if (this.IsAccessWrite("kontaktFax")) kontaktFax = value; }
        }

        public DBString KontaktEmail
        {
            get
            {
                if (this.IsAccessRead("kontaktEmail"))
                    return kontaktEmail;
                else
                    return DBString.AccessDeny;
            }
            set { if (this.IsAccessWrite("kontaktEmail")) kontaktEmail = value; }
        }

        public DBString Statutar
        {
            get
            {
                if (this.IsAccessRead("statutar"))
                    return statutar;
                else
                    return DBString.AccessDeny;
            }
            set { if (this.IsAccessWrite("statutar")) statutar = value; }
        }

        public DBString StatutarFunkce
        {
            get
            {
                if (this.IsAccessRead("statutarFunkce"))
                    return statutarFunkce;
                else
                    return DBString.AccessDeny;
            }
            set { if (this.IsAccessWrite("statutarFunkce")) statutarFunkce = value; }
        }

        public DBString StatutarTelefon
        {
            get
            {
                if (this.IsAccessRead("statutarTelefon"))
                    return statutarTelefon;
                else
                    return DBString.AccessDeny;
            }
            set { if (this.IsAccessWrite("statutarTelefon")) statutarTelefon = value; }
        }

        public DBString StatutarFax
        {
            get
            {
                if (this.IsAccessRead("statutarFax"))
                    return statutarFax;
                else
                    return DBString.AccessDeny;
            }
            set { if (this.IsAccessWrite("statutarFax")) statutarFax = value; }
        }

        public DBString StatutarEmail
        {
            get
            {
                if (this.IsAccessRead("statutarEmail"))
                    return statutarEmail;
                else
                    return DBString.AccessDeny;
            }
            set { if (this.IsAccessWrite("statutarEmail")) statutarEmail = value; }
        }

        public DBDateTime DatumZapisu
        {
            get
            {
                if (this.IsAccessRead("datumZapisu"))
                    return datumZapisu;
                else
                    return DBDateTime.AccessDeny;
            }
            set { if (this.IsAccessWrite("datumZapisu")) datumZapisu = value; }
        }

        /// <summary>
        /// Whether this is null when ServerSave finishes decides whether the _eProjektUcastnik
        /// cache version is changed.
        /// </summary>
        public DBGuid EProjekt_ID
        {
            get
            {
                if (this.IsAccessRead("eProjekt_ID"))
                    return eProjekt_ID;
                else
                    return DBGuid.AccessDeny;
            }
            set { if (this.IsAccessWrite("eProjekt_ID")) eProjekt_ID = value; }
        }

        /// <summary>
        /// Loaded, saved and exported like the other columns, but UpravHistoryPredSave drops it
        /// from the save history. The history key is spelled Kodyka_id and the access key
        /// kodyka_id.
        /// </summary>
        public DBGuid Kodyka_id
        {
            get
            {
                if (this.IsAccessRead("kodyka_id"))
                    return kodyka_id;
                else
                    return DBGuid.AccessDeny;
            }
            set { if (this.IsAccessWrite("kodyka_id")) kodyka_id = value; }
        }

        public DBGuid RezervaUni1
        {
            get
            {
                if (this.IsAccessRead("rezervaUni1"))
                    return rezervaUni1;
                else
                    return DBGuid.AccessDeny;
            }
            set { if (this.IsAccessWrite("rezervaUni1")) rezervaUni1 = value; }
        }

        public DBGuid RezervaUni2
        {
            get
            {
                if (this.IsAccessRead("rezervaUni2"))
                    return rezervaUni2;
                else
                    return DBGuid.AccessDeny;
            }
            set { if (this.IsAccessWrite("rezervaUni2")) rezervaUni2 = value; }
        }

        public DBString Rezerva1
        {
            get
            {
                if (this.IsAccessRead("rezerva1"))
                    return rezerva1;
                else
                    return DBString.AccessDeny;
            }
            set { if (this.IsAccessWrite("rezerva1")) rezerva1 = value; }
        }

        public DBString Rezerva2
        {
            get
            {
                if (this.IsAccessRead("rezerva2"))
                    return rezerva2;
                else
                    return DBString.AccessDeny;
            }
            set { if (this.IsAccessWrite("rezerva2")) rezerva2 = value; }
        }

        public DBDateTime PlatnostOd
        {
            get
            {
                if (this.IsAccessRead("platnostOd"))
                    return platnostOd;
                else
                    return DBDateTime.AccessDeny;
            }
            set { if (this.IsAccessWrite("platnostOd")) platnostOd = value; }
        }

        public DBDateTime PlatnostDo
        {
            get
            {
                if (this.IsAccessRead("platnostDo"))
                    return platnostDo;
                else
                    return DBDateTime.AccessDeny;
            }
            set { if (this.IsAccessWrite("platnostDo")) platnostDo = value; }
        }

        /// <summary>
        /// Last of the mapped columns in DataDoBussines and DataDoDT. Like the rest, those methods
        /// read and write it without access checks, so only callers that go through this property
        /// are restricted.
        /// </summary>
        public DBGuid Kamarad_ID
        {
            get
            {
                if (this.IsAccessRead("kamarad_ID"))
                    return kamarad_ID;
                else
                    return DBGuid.AccessDeny;
            }
            set { if (this.IsAccessWrite("kamarad_ID")) kamarad_ID = value; }
        }
    }
}
