/*
 * Maps one row of the "_eBilanceRoky" table to an object with access-checked properties, and adds
 * three small serializable holder classes. ServerLoad fills the private fields from a dataset by
 * column name. ServerSave copies them back into a row from FillEmpty and writes it. Both saving
 * and hard deletion then call ZmenVerzi with the same key. Every public property passes the
 * matching column name to IsAccessRead or IsAccessWrite before touching its field, so loading,
 * saving and access checks all depend on the same column-name strings.
 */
using System;
using System.Data;
using System.Timers;

using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Zuzie.Core;
using CYVETO.CYVETOFramework.CNI;
using CYVETO.Sys.Core;
using CYVETO.Sys.Data;

using CYVETO.EDS.Base;
using CYVETO.EDS.Base.Services;
using CYVETO.EDS.Administrace;
using CYVETO.EDS.Base.Services.Base;
using CYVETO.EDS.Cards;
using CYVETO.EDS.Kody;
using CYVETO.EDS.Cards.Guide;


namespace CYVETO.EDS.Akce
{
    /// <summary>
    /// Serializable entity whose storage name comes from SQLObjectName; reading and writing go
    /// through LoadDataset, FillEmpty and SaveDataSet with that name.
    /// </summary>
    [Serializable]
    public class cBilanceRoky : cIsprofinCommunication
    {
        /// <summary>
        /// Each field below holds the value of the table column with the same name, and ServerLoad
        /// and ServerSave use exactly that name.
        /// </summary>
        private DBInt rok;
        private DBDecimal schvaleny;
        private DBDecimal upraveny;
        private DBDecimal dokumentace;
        private DBDecimal castka;
        private DBDecimal skutecnost;
        private DBDecimal rezerva1;
        private DBDecimal rezerva2;
        #region navazane objekty
        /// <summary>
        /// Guid of the linked eBilance record, stored in the eBilance_ID column.
        /// </summary>
        private DBGuid eBilance_ID;
        #endregion
        #region Technologicske
        /// <summary>
        /// Stored in the lastVersion column and round-tripped with the other fields by ServerLoad
        /// and ServerSave.
        /// </summary>
        private DBInt lastVersion;
        #endregion

        /// <summary>
        /// The id is handed to the base class only; no field is read here.
        /// </summary>
        public cBilanceRoky(DBGuid sId)
            : base(sId)
        {
        }

        /// <summary>
        /// Table or view name that the base class's dataset helpers work against.
        /// </summary>
        public override string SQLObjectName { get { return "_eBilanceRoky"; } }

        /// <summary>
        /// Each column value is turned into a string with ToString and assigned, so the DB types'
        /// conversion from string parses it.
        /// </summary>
        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            // Fields are filled only when exactly one row comes back; with zero or several rows
            // every field keeps its previous value.
            if (ds.Tables[0].Rows.Count == 1)
            {
                ID = ds.Tables[0].Rows[0]["id"].ToString();
                rok = ds.Tables[0].Rows[0]["rok"].ToString();
                schvaleny = ds.Tables[0].Rows[0]["schvaleny"].ToString();
                upraveny = ds.Tables[0].Rows[0]["upraveny"].ToString();
                dokumentace = ds.Tables[0].Rows[0]["dokumentace"].ToString();
                castka = ds.Tables[0].Rows[0]["castka"].ToString();
                skutecnost = ds.Tables[0].Rows[0]["skutecnost"].ToString();
                rezerva1 = ds.Tables[0].Rows[0]["rezerva1"].ToString();
                rezerva2 = ds.Tables[0].Rows[0]["rezerva2"].ToString();
                eBilance_ID = ds.Tables[0].Rows[0]["eBilance_ID"].ToString();
                // Kamarad_id is a base-class member but is loaded and saved together with this
                // row's own columns.
                Kamarad_id = ds.Tables[0].Rows[0]["kamarad_id"].ToString();
                lastVersion = ds.Tables[0].Rows[0]["lastVersion"].ToString();
                lastVersion = ds.Tables[0].Rows[0]["lastVersion"].ToString();
            }
            // ID ends up as the requested Guid even when no row was found, overwriting the id read
            // above.
            ID = Guid;
        }

        /// <summary>
        /// Copies each field's Value into a blank row and saves it, then calls ZmenVerzi for the
        /// "_eKodyRaLimityDD" key.
        /// </summary>
        public override void ServerSave()
        {
            // FillEmpty supplies a dataset whose first table already has one row; only the columns
            // set below are filled in.
            DataSetMain ds = FillEmpty();
            DataRow dr = ds.Tables[0].Rows[0];
            dr["rok"] = rok.Value;

            dr["schvaleny"] = schvaleny.Value;
            dr["upraveny"] = upraveny.Value;
            dr["dokumentace"] = dokumentace.Value;
            dr["castka"] = castka.Value;
            dr["skutecnost"] = skutecnost.Value;
            dr["rezerva1"] = rezerva1.Value;
            dr["rezerva2"] = rezerva2.Value;
            dr["eBilance_ID"] = eBilance_ID.Value;
            dr["kamarad_id"] = Kamarad_id.Value;
            dr["lastVersion"] = lastVersion.Value;
            // The id column is written only when ID is non-empty; with an empty ID the row's id is
            // left as FillEmpty made it.
            if (!string.IsNullOrEmpty(ID))
            {
                dr["id"] = ID;
            }
            SaveDataSet(ds);
            // Runs after every successful SaveDataSet and also after hard delete, so both kinds of
            // row change reach the same key.
            CYVETOFramework.CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRaLimityDD");
        }

        /// <summary>
        /// Sets the seven decimal fields to 0 after the base defaults; rok, eBilance_ID and
        /// lastVersion are not set here.
        /// </summary>
        protected override void of_DataVychozi()
        {
            base.of_DataVychozi();
            castka = (DBDecimal)0;
            schvaleny = (DBDecimal)0;
            // Goes through the Skutecnost property rather than the field, so the 0 is stored only
            // if IsAccessWrite("skutecnost") allows it.
            Skutecnost = (DBDecimal)0;
            dokumentace = (DBDecimal)0;
            upraveny = (DBDecimal)0;
            rezerva1 = (DBDecimal)0;
            rezerva2 = (DBDecimal)0;
        }

        /// <summary>
        /// Deletes through the base class first, then calls ZmenVerzi for the same key as
        /// ServerSave.
        /// </summary>
        public override void ServerHardDelete(string guid)
        {
            base.ServerHardDelete(guid);
            CYVETOFramework.CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRaLimityDD");
        }

        /// <summary>
        /// If read access to "rok" is denied, the getter returns the DBInt.AccessDeny value instead
        /// of the field. A denied write is dropped without an error, so the field keeps its old
        /// value.
        /// </summary>
        public DBInt Rok
        {
            get
            {
                if (IsAccessRead("rok"))
                {
                    return rok;
                }
                else
                {
                    return DBInt.AccessDeny;
                }
            }
            set
            {
                if (IsAccessWrite("rok"))
                {
                    rok = value;
                }
            }
        }
        /// <summary>
        /// Same read and write access pattern as Rok, keyed on "schvaleny" and returning
        /// DBDecimal.AccessDeny when reading is denied.
        /// </summary>
        public DBDecimal Schvaleny
        {
            get
            {
                if (IsAccessRead("schvaleny"))
                {
                    return schvaleny;
                }
                else
                {
                    return DBDecimal.AccessDeny;
                }
            }
            set
            {
                if (IsAccessWrite("schvaleny"))
                {
                    schvaleny = value;
                }
            }
        }
        public DBDecimal Upraveny
        {
            get
            {
                if (IsAccessRead("upraveny"))
                {
                    return upraveny;
                }
                else
                {
                    return DBDecimal.AccessDeny;
                }
            }
            set
            {
                if (IsAccessWrite("upraveny"))
                {
                    upraveny = value;
                }
            }
        }
        public DBDecimal Dokumentace
        {
            get
            {
                if (IsAccessRead("dokumentace"))
                {
                    return dokumentace;
                }
                else
                {
                    return DBDecimal.AccessDeny;
                }
            }
            set
            {
                if (IsAccessWrite("dokumentace"))
                {
                    dokumentace = value;
                }
            }
        }
        public DBDecimal Castka
        {
            get
            {
                if (IsAccessRead("castka"))
                {
                    return castka;
                }
                else
                {
                    return DBDecimal.AccessDeny;
                }
            }
            set
            {
                if (IsAccessWrite("castka"))
                {
                    castka = value;
                }
            }
        }
        /// <summary>
        /// of_DataVychozi also writes through this setter, so its default of 0 depends on the write
        /// check here.
        /// </summary>
        public DBDecimal Skutecnost
        {
            get
            {
                if (IsAccessRead("skutecnost"))
                {
                    return skutecnost;
                }
                else
                {
                    return DBDecimal.AccessDeny;
                }
            }
            set
            {
                if (IsAccessWrite("skutecnost"))
                {
                    skutecnost = value;
                }
            }
        }
        public DBDecimal Rezerva1
        {
            get
            {
                if (IsAccessRead("rezerva1"))
                {
                    return rezerva1;
                }
                else
                {
                    return DBDecimal.AccessDeny;
                }
            }
            set
            {
                if (IsAccessWrite("rezerva1"))
                {
                    rezerva1 = value;
                }
            }
        }
        public DBDecimal Rezerva2
        {
            get
            {
                if (IsAccessRead("rezerva2"))
                {
                    return rezerva2;
                }
                else
                {
                    return DBDecimal.AccessDeny;
                }
            }
            set
            {
                if (IsAccessWrite("rezerva2"))
                {
                    rezerva2 = value;
                }
            }
        }
        #region navazane objekty
        /// <summary>
        /// Same access pattern as the other properties, keyed on "eBilance_ID" and returning
        /// DBGuid.AccessDeny when reading is denied.
        /// </summary>
        public DBGuid EBilance_ID
        {
            get
            {
                if (IsAccessRead("eBilance_ID"))
                {
                    return eBilance_ID;
                }
                else
                {
                    return DBGuid.AccessDeny;
                }
            }
            set
            {
                if (IsAccessWrite("eBilance_ID"))
                {
                    eBilance_ID = value;
                }
            }
        }
        #endregion
        #region Technologicske
        /// <summary>
        /// Version value with the same access checks, keyed on "lastVersion".
        /// </summary>
        public DBInt LastVersion
        {
            get
            {
                if (IsAccessRead("lastVersion"))
                {
                    return lastVersion;
                }
                else
                {
                    return DBInt.AccessDeny;
                }
            }
            set
            {
                if (IsAccessWrite("lastVersion"))
                {
                    lastVersion = value;
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Serializable pair of a cProjekt and a string, with no logic of its own.
    /// </summary>
    [Serializable]
    public class NH_Projekt
    {
        private cProjekt projekt;
        private string hlaska;
        public cProjekt Projekt
        {
            get { return projekt; }
            set { projekt = value; }
        }
        public string Hlaska
        {
            get { return hlaska; }
            set { hlaska = value; }
        }
    };
    /// <summary>
    /// Serializable wrapper that lets a single DataTable be passed as one object.
    /// </summary>
    [Serializable]
    public class NH_DataTable
    {
        private DataTable retDataTable;
        public DataTable RetDataTable
        {
            get { return retDataTable; }
            set { retDataTable = value; }
        }
    }
    /// <summary>
    /// Serializable container that carries two DataTables and four int values together as one
    /// object; nothing here relates the ints to the tables.
    /// </summary>
    [Serializable]
    public class NH_DT_DT_Int_Int_Int_Int
    {
        private int minRokNeInvest;
        private int maxRokNeInvest;
        private int minRokInvest;
        private int maxRokInvest;
        private DataTable retDataTableI;
        private DataTable retDataTableN;
        public int MinRokNeInvest
        {
            get { return minRokNeInvest; }
            set { minRokNeInvest = value; }
        }
        public int MaxRokNeInvest
        {
            get { return maxRokNeInvest; }
            set { maxRokNeInvest = value; }
        }
        public int MinRokInvest
        {
            get { return minRokInvest; }
            set { minRokInvest = value; }
        }
        public int MaxRokInvest
        {
            get { return maxRokInvest; }
            set { maxRokInvest = value; }
        }
        public DataTable RetDataTableI
        {
            get { return retDataTableI; }
            set { retDataTableI = value; }
        }
        public DataTable RetDataTableN
        {
            get { return retDataTableN; }
            set { retDataTableN = value; }
        }
    }


}
