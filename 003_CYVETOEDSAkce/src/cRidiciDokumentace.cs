/*
 * Moves one documentation record with 23 data columns, four of them Guid references, between the
 * database and typed fields. ServerLoad takes the first row returned by the base class's
 * LoadDataset and sets ID and every field from it. ServerSave writes the fields into the empty row
 * from FillEmpty, saves it, and then calls ZmenVerzi on the codebook cache version proxy. Each
 * property wraps its field in a per-column read or write access check. Load and save work on the
 * fields directly, so the access checks apply only to callers that use the properties.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using System.Resources;
using CYVETO.CYVETOCommunication.XMLSerialization;
using CYVETO.CYVETOAccess;


namespace CYVETO.EDS.Akce
{
    /// <summary>
    /// Třída reprezentující objekt Řídicí dokumentace
    /// </summary>
    [Serializable()]
    public class cRidiciDokumentace : CYVETO.EDS.Base.cIsprofinAkceCommunication
    {
        //definice typovaných lokálních proměnných
        private DBString cisloJednaci;
        /// <summary>
        /// A DateTime column's ToString text follows the current thread culture, and DBDateTime
        /// must read back that layout for both dates.
        /// </summary>
        private DBDateTime datumSchvaleni;
        private DBDateTime datumUlozeni;
        private DBString podminky;
        /// <summary>
        /// Integer columns such as poradi and rok are loaded through their text form, for example
        /// "2024" for a year value, before the DBInt conversion.
        /// </summary>
        private DBInt poradi;
        private DBString poskytovatel;
        private DBInt rok;
        private DBString rozhodnutiHodnoceni;
        private DBString schvalil;
        private DBString schvalilFunkce;
        private DBString typRD;
        private DBString typRDNazev;
        private DBString vypracovalUtvar;
        private DBString vypracoval;
        /// <summary>
        /// The e-mail and phone values are kept as plain strings; no format is checked on load, on
        /// set or on save.
        /// </summary>
        private DBString vypracovalEmail;
        private DBString vypracovalTelefon;
        /// <summary>
        /// When the column is boolean, Boolean.ToString yields "True" or "False", and that text is
        /// what the DBBool conversion receives. The same applies to tiskPodminky.
        /// </summary>
        private DBBool platnyProVyhodnoceni;
        private DBString typFinancovani;
        private DBBool tiskPodminky;
        /// <summary>
        /// A Guid column's ToString gives the 36-character hyphenated form, which is what each
        /// DBGuid reference field is built from.
        /// </summary>
        private DBGuid cStredisko_id;
        private DBGuid eKodyPoskytovatel_id;
        private DBGuid eKodyTypuProjektu_id;
        /// <summary>
        /// Unlike the indicator class, which uses an inherited EProjekt_ID, this class keeps the
        /// project reference in its own field and loads and saves it with the other columns.
        /// </summary>
        private DBGuid eProjekt_id;
        //konec definice lokálních proměnných

        //konstruktor třídy
        public cRidiciDokumentace(DBGuid sId)
            : base(sId)
        {

        }
        public override string SQLObjectName
        {
            get { return "_eRidiciDokumentace"; }
        }

        /// <summary>
        /// There is no row-count check. An empty result makes Rows[0] throw
        /// IndexOutOfRangeException before ID or any field is set, and when several rows come back
        /// only the first is used.
        /// </summary>
        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            // ID is taken only from the row's id column, not from the Guid argument, so after the
            // call ID matches the stored key.
            this.ID = ds.Tables[0].Rows[0]["id"].ToString();
            cisloJednaci = ds.Tables[0].Rows[0]["cisloJednaci"].ToString();
            datumSchvaleni = ds.Tables[0].Rows[0]["datumSchvaleni"].ToString();
            datumUlozeni = ds.Tables[0].Rows[0]["datumUlozeni"].ToString();
            podminky = ds.Tables[0].Rows[0]["podminky"].ToString();
            poradi = ds.Tables[0].Rows[0]["poradi"].ToString();
            poskytovatel = ds.Tables[0].Rows[0]["poskytovatel"].ToString();
            rok = ds.Tables[0].Rows[0]["rok"].ToString();
            rozhodnutiHodnoceni = ds.Tables[0].Rows[0]["rozhodnutiHodnoceni"].ToString();
            schvalil = ds.Tables[0].Rows[0]["schvalil"].ToString();
            schvalilFunkce = ds.Tables[0].Rows[0]["schvalilFunkce"].ToString();
            typRD = ds.Tables[0].Rows[0]["typRD"].ToString();
            typRDNazev = ds.Tables[0].Rows[0]["typRDNazev"].ToString();
            vypracovalUtvar = ds.Tables[0].Rows[0]["vypracovalUtvar"].ToString();
            vypracoval = ds.Tables[0].Rows[0]["vypracoval"].ToString();
            vypracovalEmail = ds.Tables[0].Rows[0]["vypracovalEmail"].ToString();
            vypracovalTelefon = ds.Tables[0].Rows[0]["vypracovalTelefon"].ToString();
            // Both boolean columns depend on the text produced by ToString being accepted by the
            // DBBool conversion.
            platnyProVyhodnoceni = ds.Tables[0].Rows[0]["platnyProVyhodnoceni"].ToString();
            typFinancovani = ds.Tables[0].Rows[0]["typFinancovani"].ToString();
            tiskPodminky = ds.Tables[0].Rows[0]["tiskPodminky"].ToString();
            // The four reference columns are copied as text in the same way as the data columns,
            // with no check that the referenced records exist.
            cStredisko_id = ds.Tables[0].Rows[0]["cStredisko_id"].ToString();
            eKodyPoskytovatel_id = ds.Tables[0].Rows[0]["eKodyPoskytovatel_id"].ToString();
            eKodyTypuProjektu_id = ds.Tables[0].Rows[0]["eKodyTypuProjektu_id"].ToString();
            eProjekt_id = ds.Tables[0].Rows[0]["eProjekt_id"].ToString();
        }

        /// <summary>
        /// All 23 fields are copied into row 0 of the FillEmpty data set; the id column is not
        /// written in this method.
        /// </summary>
        public override void ServerSave()
        {
            CYVETO.Sys.Data.DataSetMain erc = FillEmpty();
            DataRow row = erc.Tables[0].Rows[0];
            row["cisloJednaci"] = this.cisloJednaci.Value;
            row["datumSchvaleni"] = this.datumSchvaleni.Value;
            row["datumUlozeni"] = this.datumUlozeni.Value;
            row["podminky"] = this.podminky.Value;
            row["poradi"] = this.poradi.Value;
            row["poskytovatel"] = this.poskytovatel.Value;
            row["rok"] = this.rok.Value;
            row["rozhodnutiHodnoceni"] = this.rozhodnutiHodnoceni.Value;
            row["schvalil"] = this.schvalil.Value;
            row["schvalilFunkce"] = this.schvalilFunkce.Value;
            row["typRD"] = this.typRD.Value;
            row["typRDNazev"] = this.typRDNazev.Value;
            row["vypracovalUtvar"] = this.vypracovalUtvar.Value;
            row["vypracoval"] = this.vypracoval.Value;
            row["vypracovalEmail"] = this.vypracovalEmail.Value;
            row["vypracovalTelefon"] = this.vypracovalTelefon.Value;
            row["platnyProVyhodnoceni"] = this.platnyProVyhodnoceni.Value;
            row["typFinancovani"] = this.typFinancovani.Value;
            row["tiskPodminky"] = this.tiskPodminky.Value;
            row["cStredisko_id"] = this.cStredisko_id.Value;
            row["eKodyPoskytovatel_id"] = this.eKodyPoskytovatel_id.Value;
            row["eKodyTypuProjektu_id"] = this.eKodyTypuProjektu_id.Value;
            row["eProjekt_id"] = this.eProjekt_id.Value;
            // The cache version call comes after SaveDataSet returns, so a save that throws leaves
            // the version unchanged. It runs on every successful save, whichever columns actually
            // changed.
            SaveDataSet(erc);
            // obnova verze ciselníkové cache DD a LIMŮ
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRaLimityDD");

        }

        //vlastnosti Objektu Ridici dokumentace
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce [cisloJednaci]
        ///</summary>
        public DBString CisloJednaci
        {
            get
            {
                // Reads go through IsAccessRead with the column name. On denial the caller
                // receives DBString.AccessDeny, not an exception.
                if (IsAccessRead("cisloJednaci"))
                    return cisloJednaci;
                else
                    return DBString.AccessDeny;
            }
            set
            {
                // A write without permission is silently ignored, so the field and the next
                // ServerSave keep the old value.
                if (IsAccessWrite("cisloJednaci"))
                    cisloJednaci = value;
            }
        }
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce [datumSchvaleni]
        ///</summary>
        public DBDateTime DatumSchvaleni
        {
            get
            {
                // A denied read returns DBDateTime.AccessDeny rather than the approval date.
                if (IsAccessRead("datumSchvaleni"))
                    return datumSchvaleni;
                else
                    return DBDateTime.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("datumSchvaleni"))
                    datumSchvaleni = value;
            }
        }
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce [datumUlozeni]
        ///</summary>
        public DBDateTime DatumUlozeni
        {
            get
            {
                if (IsAccessRead("datumUlozeni"))
                    return datumUlozeni;
                else
                    return DBDateTime.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("datumUlozeni"))
                    datumUlozeni = value;
            }
        }
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce [podminky]
        ///</summary>
        public DBString Podminky
        {
            get
            {
                if (IsAccessRead("podminky"))
                    return podminky;
                else
                    return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("podminky"))
                    podminky = value;
            }
        }
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce [poradi]
        ///</summary>
        public DBInt Poradi
        {
            get
            {
                // A denied read returns DBInt.AccessDeny, so the return type is DBInt in both
                // branches.
                if (IsAccessRead("poradi"))
                    return poradi;
                else
                    return DBInt.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("poradi"))
                    poradi = value;
            }
        }
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce [poskytovatel]
        ///</summary>
        public DBString Poskytovatel
        {
            get
            {
                if (IsAccessRead("poskytovatel"))
                    return poskytovatel;
                else
                    return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("poskytovatel"))
                    poskytovatel = value;
            }
        }
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce [rok]
        ///</summary>
        public DBInt Rok
        {
            get
            {
                if (IsAccessRead("rok"))
                    return rok;
                else
                    return DBInt.AccessDeny;
            }
            set
            {
                // Any integer is accepted when write access is granted; no range is enforced for
                // the year.
                if (IsAccessWrite("rok"))
                    rok = value;
            }
        }
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce [rozhodnutiHodnoceni]
        ///</summary>
        public DBString RozhodnutiHodnoceni
        {
            get
            {
                if (IsAccessRead("rozhodnutiHodnoceni"))
                    return rozhodnutiHodnoceni;
                else
                    return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("rozhodnutiHodnoceni"))
                    rozhodnutiHodnoceni = value;
            }
        }
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce [schvalil]
        ///</summary>
        public DBString Schvalil
        {
            get
            {
                if (IsAccessRead("schvalil"))
                    return schvalil;
                else
                    return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("schvalil"))
                    schvalil = value;
            }
        }
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce [schvalilFunkce]
        ///</summary>
        public DBString SchvalilFunkce
        {
            get
            {
                if (IsAccessRead("schvalilFunkce"))
                    return schvalilFunkce;
                else
                    return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("schvalilFunkce"))
                    schvalilFunkce = value;
            }
        }
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce [typRD]
        ///</summary>
        public DBString TypRD
        {
            get
            {
                // typRD and typRDNazev are separate fields with separate checks, so setting one
                // does not update the other.
                if (IsAccessRead("typRD"))
                    return typRD;
                else
                    return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("typRD"))
                    typRD = value;
            }
        }
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce [typRDNazev]
        ///</summary>
        public DBString TypRDNazev
        {
            get
            {
                if (IsAccessRead("typRDNazev"))
                    return typRDNazev;
                else
                    return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("typRDNazev"))
                    typRDNazev = value;
            }
        }
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce [vypracovalUtvar]
        ///</summary>
        public DBString VypracovalUtvar
        {
            get
            {
                if (IsAccessRead("vypracovalUtvar"))
                    return vypracovalUtvar;
                else
                    return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("vypracovalUtvar"))
                    vypracovalUtvar = value;
            }
        }
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce [vypracoval]
        ///</summary>
        public DBString Vypracoval
        {
            get
            {
                if (IsAccessRead("vypracoval"))
                    return vypracoval;
                else
                    return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("vypracoval"))
                    vypracoval = value;
            }
        }
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce [vypracovalEmail]
        ///</summary>
        public DBString VypracovalEmail
        {
            get
            {
                // A denied read returns the DBString.AccessDeny marker rather than the stored
                // address.
                if (IsAccessRead("vypracovalEmail"))
                    return vypracovalEmail;
                else
                    return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("vypracovalEmail"))
                    vypracovalEmail = value;
            }
        }
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce [vypracovalTelefon]
        ///</summary>
        public DBString VypracovalTelefon
        {
            get
            {
                if (IsAccessRead("vypracovalTelefon"))
                    return vypracovalTelefon;
                else
                    return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("vypracovalTelefon"))
                    vypracovalTelefon = value;
            }
        }
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce [platnyProVyhodnoceni]
        ///</summary>
        public DBBool PlatnyProVyhodnoceni
        {
            get
            {
                // A denied read returns DBBool.AccessDeny, which a caller should not treat as a
                // plain true or false.
                if (IsAccessRead("platnyProVyhodnoceni"))
                    return platnyProVyhodnoceni;
                else
                    return DBBool.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("platnyProVyhodnoceni"))
                    platnyProVyhodnoceni = value;
            }
        }
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce [typFinancovani]
        ///</summary>
        public DBString TypFinancovani
        {
            get
            {
                if (IsAccessRead("typFinancovani"))
                    return typFinancovani;
                else
                    return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("typFinancovani"))
                    typFinancovani = value;
            }
        }
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce [tiskPodminky]
        ///</summary>
        public DBBool TiskPodminky
        {
            get
            {
                if (IsAccessRead("tiskPodminky"))
                    return tiskPodminky;
                else
                    return DBBool.AccessDeny;
            }
            set
            {
                // A denied write keeps the previous flag, and ServerSave stores that previous
                // flag.
                if (IsAccessWrite("tiskPodminky"))
                    tiskPodminky = value;
            }
        }
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce [cStredisko_id]
        ///</summary>
        public DBGuid CStredisko_id
        {
            get
            {
                // A denied read of a reference returns DBGuid.AccessDeny instead of the stored
                // Guid.
                if (IsAccessRead("cStredisko_id"))
                    return cStredisko_id;
                else
                    return DBGuid.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("cStredisko_id"))
                    cStredisko_id = value;
            }
        }
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce [eKodyPoskytovatel_id]
        ///</summary>
        public DBGuid EKodyPoskytovatel_id
        {
            get
            {
                if (IsAccessRead("eKodyPoskytovatel_id"))
                    return eKodyPoskytovatel_id;
                else
                    return DBGuid.AccessDeny;
            }
            set
            {
                // Write checks are made per column, so the provider reference and the project-type
                // reference can be changed independently or refused independently.
                if (IsAccessWrite("eKodyPoskytovatel_id"))
                    eKodyPoskytovatel_id = value;
            }
        }
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce [eKodyTypuProjektu_id]
        ///</summary>
        public DBGuid EKodyTypuProjektu_id
        {
            get
            {
                if (IsAccessRead("eKodyTypuProjektu_id"))
                    return eKodyTypuProjektu_id;
                else
                    return DBGuid.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("eKodyTypuProjektu_id"))
                    eKodyTypuProjektu_id = value;
            }
        }
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce [eProjekt_id]
        ///</summary>
        public DBGuid EProjekt_id
        {
            get
            {
                // Read access to the project reference is checked separately from the other Guid
                // columns.
                if (IsAccessRead("eProjekt_id"))
                    return eProjekt_id;
                else
                    return DBGuid.AccessDeny;
            }
            set
            {
                // A denied write leaves eProjekt_id as it was, so ServerSave keeps the record's
                // existing project reference.
                if (IsAccessWrite("eProjekt_id"))
                    eProjekt_id = value;
            }
        }
    }
}
