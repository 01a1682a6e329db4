/*
 * Maps one row of the "_eLimitPrikazRadek" object to typed fields: text codes and names, decimal
 * amounts, a date, an integer order and three Guid links. ServerLoad reads the first returned row,
 * including its id. ServerSave writes every field except id into the row from FillEmpty and saves
 * it. ServerSave and ServerHardDelete then call ZmenVerzi with "_eKodyRaLimityDD", the same key
 * cBilance uses. Public properties gate reads and writes by column name.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.EDS;


namespace CYVETO.EDS.Akce
{
    /// <summary>
    /// Unlike cBilance it keeps no child list, so each row is loaded and saved on its own.
    /// </summary>
    [Serializable]
    public class cLimitPrikazRadek : CYVETO.EDS.Base.cIsprofinAkceCommunication
    {
        #region Member variables

        /// <summary>
        /// Every field maps to the column with exactly its name. ServerLoad and ServerSave use the
        /// fields directly, so the property access checks do not limit what they load or save.
        /// </summary>
        private DBString kodRadku;
        private DBString nazevRadku;
        private DBString kodZdrojFin;
        private DBString nazevZdrojFin;
        private DBString formRadku;
        /// <summary>
        /// rpd, spolufinancovani and eKodyRadku_id match the parameters of
        /// RDLUtils.VytvoreniKliceProUnikatnostRadkuRidiciDokumentace by name; nothing in this
        /// class builds that key.
        /// </summary>
        private DBString rpd;
        private DBString spolufinancovani;
        private DBString ucelovyZnak;
        /// <summary>
        /// Nothing here enforces a relation between castka, uvolneno, celkem and
        /// uvolnenoLimitPrikaz; each is stored as given.
        /// </summary>
        private DBDecimal castka;
        private DBDateTime cerpatDo;
        private DBDecimal uvolneno;
        private DBDecimal celkem;
        private DBDecimal uvolnenoLimitPrikaz;
        private DBString poznamka;
        /// <summary>
        /// Integer order; it is not checked for uniqueness here.
        /// </summary>
        private DBInt poradiCerpani;
        /// <summary>
        /// Three Guid links, saved as given; nothing here checks that the referenced records exist.
        /// </summary>
        private DBGuid eLimitPrikaz_id;
        private DBGuid eKodyRadku_id;
        private DBGuid eRidiciDokumentaceBilance_id;

        #endregion

        #region Constructors

        /// <summary>
        /// Plný konstruktor nového objektu
        /// </summary>
        public cLimitPrikazRadek(DBGuid sId)
            : base(sId)
        {
        }
        #endregion

        #region Database accessors

        public override string SQLObjectName
        {
            get
            {
                return "_eLimitPrikazRadek";
            }
        }

        /// <summary>
        /// Assumes at least one row: an empty result throws at Rows[0], and with several rows only
        /// the first is used.
        /// </summary>
        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);

            // Unlike cBilance.ServerLoad, ID comes from the row rather than from the Guid
            // argument.
            ID = ds.Tables[0].Rows[0]["id"].ToString();
            // Database nulls become empty strings through ToString before the implicit conversion
            // to each wrapper type.
            kodRadku = ds.Tables[0].Rows[0]["kodRadku"].ToString();
            nazevRadku = ds.Tables[0].Rows[0]["nazevRadku"].ToString();
            kodZdrojFin = ds.Tables[0].Rows[0]["kodZdrojFin"].ToString();
            nazevZdrojFin = ds.Tables[0].Rows[0]["nazevZdrojFin"].ToString();
            formRadku = ds.Tables[0].Rows[0]["formRadku"].ToString();
            rpd = ds.Tables[0].Rows[0]["rpd"].ToString();
            spolufinancovani = ds.Tables[0].Rows[0]["spolufinancovani"].ToString();
            ucelovyZnak = ds.Tables[0].Rows[0]["ucelovyZnak"].ToString();
            castka = ds.Tables[0].Rows[0]["castka"].ToString();
            cerpatDo = ds.Tables[0].Rows[0]["cerpatDo"].ToString();
            uvolneno = ds.Tables[0].Rows[0]["uvolneno"].ToString();
            celkem = ds.Tables[0].Rows[0]["celkem"].ToString();
            uvolnenoLimitPrikaz = ds.Tables[0].Rows[0]["uvolnenoLimitPrikaz"].ToString();
            poznamka = ds.Tables[0].Rows[0]["poznamka"].ToString();
            poradiCerpani = ds.Tables[0].Rows[0]["poradiCerpani"].ToString();   
            eLimitPrikaz_id = ds.Tables[0].Rows[0]["eLimitPrikaz_id"].ToString();
            eKodyRadku_id = ds.Tables[0].Rows[0]["eKodyRadku_id"].ToString();
            eRidiciDokumentaceBilance_id = ds.Tables[0].Rows[0]["eRidiciDokumentaceBilance_id"].ToString();
        }

        /// <summary>
        /// Fills the FillEmpty row from the fields and saves it. The id column is never written
        /// here, so the row keeps whatever FillEmpty set.
        /// </summary>
        public override void ServerSave()
        {
            CYVETO.Sys.Data.DataSetMain ds = FillEmpty();

            DataRow dataRow = ds.Tables[0].Rows[0];

            dataRow["kodRadku"] = kodRadku.Value;
            dataRow["nazevRadku"] = nazevRadku.Value;
            dataRow["kodZdrojFin"] = kodZdrojFin.Value;
            dataRow["nazevZdrojFin"] = nazevZdrojFin.Value;
            dataRow["formRadku"] = formRadku.Value;
            dataRow["rpd"] = rpd.Value;
            dataRow["spolufinancovani"] = spolufinancovani.Value;
            dataRow["ucelovyZnak"] = ucelovyZnak.Value;
            dataRow["castka"] = castka.Value;
            dataRow["cerpatDo"] = cerpatDo.Value;
            dataRow["uvolneno"] = uvolneno.Value;
            dataRow["celkem"] = celkem.Value;
            dataRow["uvolnenoLimitPrikaz"] = uvolnenoLimitPrikaz.Value;
            dataRow["poznamka"] = poznamka.Value;
            dataRow["poradiCerpani"] = poradiCerpani.Value;
            dataRow["eLimitPrikaz_id"] = eLimitPrikaz_id.Value;
            dataRow["eKodyRadku_id"] = eKodyRadku_id.Value;
            dataRow["eRidiciDokumentaceBilance_id"] = eRidiciDokumentaceBilance_id.Value;

            SaveDataSet(ds);
            // Runs only after SaveDataSet returns, so an exception during the save skips it.
            CYVETO.CYVETOFramework.CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRaLimityDD");
        }

        /// <summary>
        /// Deletes through the base class first, then makes the same ZmenVerzi call as ServerSave.
        /// </summary>
        public override void ServerHardDelete(string guid)
        {
            base.ServerHardDelete(guid);
            CYVETO.CYVETOFramework.CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRaLimityDD");
        }
        #endregion

        #region Properties

        /// <summary>
        /// Kód řádku
        /// </summary>
        public DBString KodRadku
        {
            get
            {
                // Missing read access yields the wrapper type's AccessDeny value, and missing
                // write access drops the assignment without an error. Every property here follows
                // this pattern under its column name.
                if (!this.IsAccessRead("kodRadku"))
                    return DBString.AccessDeny;
                return kodRadku;
            }
            set
            {
                if (this.IsAccessWrite("kodRadku"))
                    kodRadku = value;
            }
        }

        /// <summary>
        /// Název řádku
        /// </summary>
        public DBString NazevRadku
        {
            get
            {
                if (!this.IsAccessRead("nazevRadku"))
                    return DBString.AccessDeny;
                return nazevRadku;
            }
            set
            {
                if (this.IsAccessWrite("nazevRadku"))
                    nazevRadku = value;
            }
        }

        /// <summary>
        /// Kód zdroje financování
        /// </summary>
        public DBString KodZdrojFin
        {
            get
            {
                if (!this.IsAccessRead("kodZdrojFin"))
                    return DBString.AccessDeny;
                return kodZdrojFin;
            }
            set
            {
                if (this.IsAccessWrite("kodZdrojFin"))
                    kodZdrojFin = value;
            }
        }

        /// <summary>
        /// Název zdroje financování
        /// </summary>
        public DBString NazevZdrojFin
        {
            get
            {
                if (!this.IsAccessRead("nazevZdrojFin"))
                    return DBString.AccessDeny;
                return nazevZdrojFin;
            }
            set
            {
                if (this.IsAccessWrite("nazevZdrojFin"))
                    nazevZdrojFin = value;
            }
        }

        /// <summary>
        /// Forma řádku
        /// </summary>
        public DBString FormRadku
        {
            get
            {
                if (!this.IsAccessRead("formRadku"))
                    return DBString.AccessDeny;
                return formRadku;
            }
            set
            {
                if (this.IsAccessWrite("formRadku"))
                    formRadku = value;
            }
        }

        /// <summary>
        /// Poskytovatel dotace
        /// </summary>
        public DBString Rpd
        {
            get
            {
                if (!this.IsAccessRead("rpd"))
                    return DBString.AccessDeny;
                return rpd;
            }
            set
            {
                if (this.IsAccessWrite("rpd"))
                    rpd = value;
            }
        }

        /// <summary>
        /// Poměr zdrojů
        /// </summary>
        public DBString Spolufinancovani
        {
            get
            {
                if (!this.IsAccessRead("spolufinancovani"))
                    return DBString.AccessDeny;
                return spolufinancovani;
            }
            set
            {
                if (this.IsAccessWrite("spolufinancovani"))
                    spolufinancovani = value;
            }
        }

        /// <summary>
        /// Účelový znak
        /// </summary>
        public DBString UcelovyZnak
        {
            get
            {
                if (!this.IsAccessRead("ucelovyZnak"))
                    return DBString.AccessDeny;
                return ucelovyZnak;
            }
            set
            {
                if (this.IsAccessWrite("ucelovyZnak"))
                    ucelovyZnak = value;
            }
        }

        /// <summary>
        /// částka
        /// </summary>
        public DBDecimal Castka
        {
            get
            {
                if (!this.IsAccessRead("castka"))
                    return DBDecimal.AccessDeny;
                return castka;
            }
            set
            {
                if (this.IsAccessWrite("castka"))
                    castka = value;
            }
        }

        /// <summary>
        /// Čerpat do
        /// </summary>
        public DBDateTime CerpatDo
        {
            get
            {
                if (!this.IsAccessRead("cerpatDo"))
                    return DBDateTime.AccessDeny;
                return cerpatDo;
            }
            set
            {
                if (this.IsAccessWrite("cerpatDo"))
                    cerpatDo = value;
            }
        }

        /// <summary>
        /// Uvolněno
        /// </summary>
        public DBDecimal Uvolneno
        {
            get
            {
                if (!this.IsAccessRead("uvolneno"))
                    return DBDecimal.AccessDeny;
                return uvolneno;
            }
            set
            {
                if (this.IsAccessWrite("uvolneno"))
                    uvolneno = value;
            }
        }

        /// <summary>
        /// Celkem
        /// </summary>
        public DBDecimal Celkem
        {
            get
            {
                if (!this.IsAccessRead("celkem"))
                    return DBDecimal.AccessDeny;
                return celkem;
            }
            set
            {
                if (this.IsAccessWrite("celkem"))
                    celkem = value;
            }
        }

        /// <summary>
        /// Uvolněno
        /// </summary>
        public DBDecimal UvolnenoLimitPrikaz
        {
            // Shares the summary of Uvolneno but is a separate field with its own column,
            // uvolnenoLimitPrikaz.
            get
            {
                if (!this.IsAccessRead("uvolnenoLimitPrikaz"))
                    return DBDecimal.AccessDeny;
                return uvolnenoLimitPrikaz;
            }
            set
            {
                if (this.IsAccessWrite("uvolnenoLimitPrikaz"))
                    uvolnenoLimitPrikaz = value;
            }
        }

        /// <summary>
        /// Poznámka
        /// </summary>
        public DBString Poznamka
        {
            get
            {
                if (!this.IsAccessRead("poznamka"))
                    return DBString.AccessDeny;
                return poznamka;
            }
            set
            {
                if (this.IsAccessWrite("poznamka"))
                    poznamka = value;
            }
        }

        /// <summary>
        /// Pořadí čerpání
        /// </summary>
        public DBInt PoradiCerpani
        {
            get
            {
                if (!this.IsAccessRead("poradiCerpani"))
                    return DBInt.AccessDeny;
                return poradiCerpani;
            }
            // ServerSave writes this integer's Value as is; no range is checked.
            set
            {
                if (this.IsAccessWrite("poradiCerpani"))
                    poradiCerpani = value;
            }
        }

        /// <summary>
        /// Vazba na řádek limitu příkazu
        /// </summary>
        public DBGuid ELimitPrikaz_id
        {
            get
            {
                if (!this.IsAccessRead("eLimitPrikaz_id"))
                    return DBGuid.AccessDeny;
                return eLimitPrikaz_id;
            }
            set
            {
                if (this.IsAccessWrite("eLimitPrikaz_id"))
                    eLimitPrikaz_id = value;
            }
        }

        /// <summary>
        /// Vazba na řádek řídící dokumentace
        /// </summary>
        public DBGuid EKodyRadku_id
        {
            // Stored in column eKodyRadku_id and saved without checking that the Guid is set.
            get
            {
                if (!this.IsAccessRead("eKodyRadku_id"))
                    return DBGuid.AccessDeny;
                return eKodyRadku_id;
            }
            set
            {
                if (this.IsAccessWrite("eKodyRadku_id"))
                    eKodyRadku_id = value;
            }
        }

        /// <summary>
        /// Vazba na bilanci RD - ŘD
        /// </summary>
        public DBGuid ERidiciDokumentaceBilance_id
        {
            // Access is checked under eRidiciDokumentaceBilance_id, the same string used as the
            // column name.
            get
            {
                if (!this.IsAccessRead("eRidiciDokumentaceBilance_id"))
                    return DBGuid.AccessDeny;
                return eRidiciDokumentaceBilance_id;
            }
            set
            {
                if (this.IsAccessWrite("eRidiciDokumentaceBilance_id"))
                    eRidiciDokumentaceBilance_id = value;
            }
        }
        #endregion

	}
}
