/*
 * Maps one row of the "_eBilance" object to typed fields and keeps a list of cBilanceRoky year
 * records attached to it. ServerLoad fills the fields from a single loaded row. ServerSave writes
 * them back, then saves each attached year record with this object's ID as its parent link, and
 * finally calls ZmenVerzi with "_eKodyRaLimityDD"; ServerHardDelete makes the same call. The
 * HistoricItemCollection getter merges the base history with the year records' history once and
 * caches the result. Every public property checks read or write access by column name before it
 * touches its field.
 */
using System;
using System.Data;
using System.Collections.Generic;
using CYVETO.CYVETOFramework;
using CYVETO.EDS;


namespace CYVETO.EDS.Akce
{
    /// <summary>
    /// Attach year records with AddRok before ServerSave and before the first read of
    /// HistoricItemCollection. Both look only at the list as it stands at that moment, and the
    /// history is not rebuilt afterwards.
    /// </summary>
    [Serializable]
    public class cBilance : CYVETO.EDS.Base.cIsprofinPodAkceCommunication
    {
        #region Member variables        

        /// <summary>
        /// Cached merged history. It is null until the first get of HistoricItemCollection, and
        /// nothing in this class resets it, so that instance is returned from then on.
        /// </summary>
        private SmallHistoricItemCollection hIC;

        /// <summary>
        /// Each field below is stored in the column with exactly its name. ServerLoad and
        /// ServerSave use the fields directly, so the access checks in the properties do not limit
        /// what is loaded or saved.
        /// </summary>
        private DBGuid eKodyRadku_ID;
        private DBGuid eKodyUcelovyZnak_ID;
        private DBGuid eKodyDruhoveTrideni_ID;
        private DBString spolufinancovani;
        private DBString nnpv;
        private DBDecimal skutecnostProjektu;
        private DBDecimal prevodDoAgregace;
        private DBDecimal odvodDoSR;
        private DBString zavaznost;
        private DBDecimal minHodnota;
        private DBDecimal maxHodnota;
        /// <summary>
        /// min and max are integers, separate from the decimal minHodnota and maxHodnota; each of
        /// the four has its own column.
        /// </summary>
        private DBInt min;
        private DBInt max;
        private DBDateTime datzap;
        private DBString poznamka;
        /// <summary>
        /// Loaded and saved as is; nothing in this class changes it.
        /// </summary>
        private DBInt lastVersion;

        #endregion

        #region Constructors


        /// <summary>
        /// Plný konstruktor nového objektu
        /// </summary>
        public cBilance(DBGuid sId)
            : base(sId)
        {
        }
        #endregion

        /// <summary>
        /// Builds the merged history lazily on first access. It starts from the base collection, or
        /// from a new empty one when the base has no Items, then appends every item from each year
        /// record's history, relabelled with that record's year.
        /// </summary>
        public override SmallHistoricItemCollection HistoricItemCollection
        {
            get
            {
                // Built only once, so year records added with AddRok after the first read do not
                // appear in the result.
                if (hIC == null)
                {
                    hIC = base.HistoricItemCollection;
                    // When the base history has no Items, a new empty collection takes its place,
                    // and only year-record items end up in the result.
                    if (hIC.Items == null)
                    {
                         hIC = new SmallHistoricItemCollection();
                    }

                    if (listBilanceRoky.Count > 0)
                    {

                        foreach (cBilanceRoky cR in listBilanceRoky)
                        {
                            // Year records whose history has no Items contribute nothing.
                            if (cR.HistoricItemCollection.Items != null)
                            {
                                foreach (SmallHistoricItem item in cR.HistoricItemCollection.Items)
                                {
                                    // Items that record a new entry also get the value that was
                                    // set: Skutecnost when it is non-zero, otherwise Castka.
                                    if (item.Property.StartsWith("Nový záznam"))
                                    {
                                        if (cR.Skutecnost != 0)
                                        {
                                            item.Property = item.Property + " Skutečnost ";
                                            item.NovaHodnota = cR.Skutecnost.ToDecimal();
                                        }
                                        else
                                        {
                                            item.Property = item.Property + " Částka ";
                                            item.NovaHodnota = cR.Castka.ToDecimal();
                                        }
                                    }
                                    // Every item, new or not, gets the year appended. Example:
                                    // "Nový záznam" on year 2020 with Skutecnost 500 becomes "Nový
                                    // záznam Skutečnost  2020", with two spaces because the label
                                    // already ends in one, and NovaHodnota 500.
                                    item.Property = item.Property + " " + cR.Rok.ToString();
                                    hIC.AddItem(item);
                                }
                            }
                        }
                    }

                }
                return hIC;
            }
        }

        #region List

        /// <summary>
        /// Filled only through AddRok and never loaded from the database here, so after ServerLoad
        /// it stays empty until AddRok is called.
        /// </summary>
        private List<cBilanceRoky> listBilanceRoky = new List<cBilanceRoky>();

        /// <summary>
        /// Duplicates are not checked: adding the same record twice saves it twice and repeats its
        /// history items.
        /// </summary>
        public void AddRok(cBilanceRoky cR)
        {
            listBilanceRoky.Add(cR);
        }
        #endregion


        #region Database accessors

        /// <summary>
        /// Database object name for this type.
        /// </summary>
        public override string SQLObjectName
        {
            get
            {
                return "_eBilance";
            }
        }

        /// <summary>
        /// Each column value goes through ToString before it is assigned to its wrapper field, so a
        /// database null arrives as an empty string.
        /// </summary>
        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);

            // The fields are filled only when exactly one row comes back; with zero or several
            // rows they keep their previous values.
            if(ds.Tables[0].Rows.Count == 1)
            {
                eKodyRadku_ID = ds.Tables[0].Rows[0]["eKodyRadku_ID"].ToString();
                eKodyUcelovyZnak_ID = ds.Tables[0].Rows[0]["eKodyUcelovyZnak_ID"].ToString();
                eKodyDruhoveTrideni_ID = ds.Tables[0].Rows[0]["eKodyDruhoveTrideni_ID"].ToString();
                nnpv = ds.Tables[0].Rows[0]["nnpv"].ToString();
                spolufinancovani = ds.Tables[0].Rows[0]["spolufinancovani"].ToString();
                skutecnostProjektu = ds.Tables[0].Rows[0]["skutecnostProjektu"].ToString();
                prevodDoAgregace = ds.Tables[0].Rows[0]["prevodDoAgregace"].ToString();
                odvodDoSR = ds.Tables[0].Rows[0]["odvodDoSR"].ToString();
                zavaznost = ds.Tables[0].Rows[0]["zavaznost"].ToString();
                minHodnota = ds.Tables[0].Rows[0]["minHodnota"].ToString();
                maxHodnota = ds.Tables[0].Rows[0]["maxHodnota"].ToString();
                min = ds.Tables[0].Rows[0]["min"].ToString();
                max = ds.Tables[0].Rows[0]["max"].ToString();
                datzap = ds.Tables[0].Rows[0]["datzap"].ToString();
                // EProjekt_ID and Kamarad_id are inherited members, filled from the same row.
                EProjekt_ID = ds.Tables[0].Rows[0]["eProjekt_ID"].ToString();
                poznamka = ds.Tables[0].Rows[0]["poznamka"].ToString();
                this.Kamarad_id = ds.Tables[0].Rows[0]["kamarad_id"].ToString();
                lastVersion = ds.Tables[0].Rows[0]["lastVersion"].ToString();
                // This assignment is overwritten just below by the argument.
                this.ID = ds.Tables[0].Rows[0]["id"].ToString();
            }
            // ID always ends up as the requested Guid, even when no row was found.
            this.ID = Guid;
        }

        /// <summary>
        /// Writes all fields into the single row prepared by FillEmpty and saves it, then saves the
        /// attached year records.
        /// </summary>
        public override void ServerSave()
        {
            CYVETO.Sys.Data.DataSetMain ds = FillEmpty();

            DataRow dataRow = ds.Tables[0].Rows[0];

            dataRow["eKodyRadku_ID"] = eKodyRadku_ID.Value;
            dataRow["eKodyUcelovyZnak_ID"] = eKodyUcelovyZnak_ID.Value;
            dataRow["eKodyDruhoveTrideni_ID"] = eKodyDruhoveTrideni_ID.Value;
            dataRow["spolufinancovani"] = spolufinancovani.Value;
            dataRow["nnpv"] = nnpv.Value;
            dataRow["skutecnostProjektu"] = skutecnostProjektu.Value;
            dataRow["prevodDoAgregace"] = prevodDoAgregace.Value;
            dataRow["odvodDoSR"] = odvodDoSR.Value;
            dataRow["zavaznost"] = zavaznost.Value;
            dataRow["minHodnota"] = minHodnota.Value;
            dataRow["maxHodnota"] = maxHodnota.Value;
            dataRow["min"] = min.Value;
            dataRow["max"] = max.Value;
            dataRow["datzap"] = datzap.Value;
            dataRow["eProjekt_ID"] = EProjekt_ID.Value;
            dataRow["poznamka"] = poznamka.Value;
            dataRow["kamarad_id"] = this.Kamarad_id.Value;
            dataRow["lastVersion"] = lastVersion.Value;
            // The id column is set only when ID is non-empty; otherwise the row keeps what
            // FillEmpty put there.
            if (!string.IsNullOrEmpty(ID))
            {
                dataRow["id"] = ID;
            }
            SaveDataSet(ds);

            // Year records are saved after the parent row. Each receives this.ID as EBilance_ID,
            // so they point at the ID as it stands after SaveDataSet.
            if (listBilanceRoky.Count > 0)
            {
                foreach (cBilanceRoky cR in listBilanceRoky)
                {
                    cR.EBilance_ID = this.ID;
                    cR.ServerSave();
                }
            }

            // Runs only after the year records are saved, so an exception in any earlier save
            // skips it.
            CYVETO.CYVETOFramework.CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRaLimityDD");
        }

        /// <summary>
        /// Deletes through the base class, then makes the same ZmenVerzi call as ServerSave;
        /// attached year records are not touched here.
        /// </summary>
        public override void ServerHardDelete(string guid)
        {
            base.ServerHardDelete(guid);
            CYVETO.CYVETOFramework.CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRaLimityDD");
        }
        #endregion

        #region Properties

        /// <summary>
        /// Odkaz na řádek rozpočtu
        /// </summary>
        public DBGuid EKodyRadku_ID
        {
            get
            {
                // Without read access the getter returns the wrapper type's AccessDeny value
                // instead of the field. The same pattern holds for every property below, each
                // under its own column name.
                if (!this.IsAccessRead("eKodyRadku_ID"))
                    return DBGuid.AccessDeny;
                return eKodyRadku_ID;
            }
            set
            {
                // Without write access the value is dropped silently and the old one stays, so the
                // caller cannot tell the assignment failed.
                if (this.IsAccessWrite("eKodyRadku_ID"))
                    eKodyRadku_ID = value;
            }
        }

        /// <summary>
        /// Odkaz na účel. znak
        /// </summary>
        public DBGuid EKodyUcelovyZnak_ID
        {
            get
            {
                if (!this.IsAccessRead("eKodyUcelovyZnak_ID"))
                    return DBGuid.AccessDeny;
                return eKodyUcelovyZnak_ID;
            }
            set
            {
                if (this.IsAccessWrite("eKodyUcelovyZnak_ID"))
                    eKodyUcelovyZnak_ID = value;
            }
        }

        /// <summary>
        /// Odkaz na Druhov. tříd.
        /// </summary>
        public DBGuid EKodyDruhoveTrideni_ID
        {
            get
            {
                if (!this.IsAccessRead("eKodyDruhoveTrideni_ID"))
                    return DBGuid.AccessDeny;
                return eKodyDruhoveTrideni_ID;
            }
            set
            {
                if (this.IsAccessWrite("eKodyDruhoveTrideni_ID"))
                    eKodyDruhoveTrideni_ID = value;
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
        /// NNPV
        /// </summary>
        public DBString Nnpv
        {
            get
            {
                if (!this.IsAccessRead("nnpv"))
                    return DBString.AccessDeny;
                return nnpv;
            }
            set
            {
                if (this.IsAccessWrite("nnpv"))
                    nnpv = value;
            }
        }

        /// <summary>
        /// Skutečnost projektu
        /// </summary>
        public DBDecimal SkutecnostProjektu
        {
            get
            {
                if (!this.IsAccessRead("skutecnostProjektu"))
                    return DBDecimal.AccessDeny;
                return skutecnostProjektu;
            }
            set
            {
                if (this.IsAccessWrite("skutecnostProjektu"))
                    skutecnostProjektu = value;
            }
        }

        /// <summary>
        /// Převod do agregace
        /// </summary>
        public DBDecimal PrevodDoAgregace
        {
            get
            {
                if (!this.IsAccessRead("prevodDoAgregace"))
                    return DBDecimal.AccessDeny;
                return prevodDoAgregace;
            }
            set
            {
                if (this.IsAccessWrite("prevodDoAgregace"))
                    prevodDoAgregace = value;
            }
        }

        /// <summary>
        /// Odvod do SR
        /// </summary>
        public DBDecimal OdvodDoSR
        {
            get
            {
                if (!this.IsAccessRead("odvodDoSR"))
                    return DBDecimal.AccessDeny;
                return odvodDoSR;
            }
            set
            {
                if (this.IsAccessWrite("odvodDoSR"))
                    odvodDoSR = value;
            }
        }

        /// <summary>
        /// Závažnost
        /// </summary>
        public DBString Zavaznost
        {
            get
            {
                if (!this.IsAccessRead("zavaznost"))
                    return DBString.AccessDeny;
                return zavaznost;
            }
            set
            {
                if (this.IsAccessWrite("zavaznost"))
                    zavaznost = value;
            }
        }

        /// <summary>
        /// Minimální hodnota
        /// </summary>
        public DBDecimal MinHodnota
        {
            get
            {
                if (!this.IsAccessRead("minHodnota"))
                    return DBDecimal.AccessDeny;
                return minHodnota;
            }
            set
            {
                if (this.IsAccessWrite("minHodnota"))
                    minHodnota = value;
            }
        }

        /// <summary>
        /// Maximální hodnota
        /// </summary>
        public DBDecimal MaxHodnota
        {
            get
            {
                if (!this.IsAccessRead("maxHodnota"))
                    return DBDecimal.AccessDeny;
                return maxHodnota;
            }
            set
            {
                if (this.IsAccessWrite("maxHodnota"))
                    maxHodnota = value;
            }
        }

        /// <summary>
        /// Has no summary; it is the integer field saved to column "min", apart from MinHodnota.
        /// </summary>
        public DBInt Min
        {
            get
            {
                if (!this.IsAccessRead("min"))
                    return DBInt.AccessDeny;
                return min;
            }
            set
            {
                if (this.IsAccessWrite("min"))
                    min = value;
            }
        }

        /// <summary>
        /// Integer field saved to column "max", apart from MaxHodnota.
        /// </summary>
        public DBInt Max
        {
            get
            {
                if (!this.IsAccessRead("max"))
                    return DBInt.AccessDeny;
                return max;
            }
            set
            {
                if (this.IsAccessWrite("max"))
                    max = value;
            }
        }

        /// <summary>
        /// Datum změny
        /// </summary>
        public DBDateTime Datzap
        {
            get
            {
                if (!this.IsAccessRead("datzap"))
                    return DBDateTime.AccessDeny;
                return datzap;
            }
            // Nothing in this class sets the date itself; ServerSave writes whatever was loaded or
            // assigned here.
            set
            {
                if (this.IsAccessWrite("datzap"))
                    datzap = value;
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
        /// Poslední verze
        /// </summary>
        public DBInt LastVersion
        {
            get
            {
                if (!this.IsAccessRead("lastVersion"))
                    return DBInt.AccessDeny;
                return lastVersion;
            }
            // ServerSave writes the field directly, so a value set here is saved only if write
            // access let the assignment through.
            set
            {
                if (this.IsAccessWrite("lastVersion"))
                    lastVersion = value;
            }
        }
        #endregion

	}
}
