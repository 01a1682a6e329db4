/*
 * Maps one row of the "_eRidiciDokumentaceCil" object to three fields: two text values, cil and
 * splnen, and a Guid link, eRidiciDokumentace_id. ServerLoad reads the first returned row,
 * including its id, and ServerSave writes the three fields into the FillEmpty row and saves it.
 * Properties check access by column name.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.EDS;


namespace CYVETO.EDS.Akce
{
    /// <summary>
    /// Unlike cBilance and cLimitPrikazRadek, it overrides no ServerHardDelete and its ServerSave
    /// makes no ZmenVerzi call.
    /// </summary>
    [Serializable]
    public class cRidiciDokumentaceCil : CYVETO.EDS.Base.cIsprofinCommunication
    {
        #region Member variables

        private DBString cil;
        private DBString splnen;
        private DBGuid eRidiciDokumentace_id;

        #endregion

        #region Constructors

        /// <summary>
        /// Plný konstruktor nového objektu
        /// </summary>
        public cRidiciDokumentaceCil(DBGuid sId)
            : base(sId)
        {
        }
        #endregion

        #region Database accessors

        public override string SQLObjectName
        {
            get
            {
                return "_eRidiciDokumentaceCil";
            }
        }

        public override void ServerLoad(string Guid)
        {
            // An empty result throws at Rows[0]; any rows after the first are ignored.
            DataSet ds = LoadDataset(Guid);

            ID = ds.Tables[0].Rows[0]["id"].ToString();
            cil = ds.Tables[0].Rows[0]["cil"].ToString();
            splnen = ds.Tables[0].Rows[0]["splnen"].ToString();
            eRidiciDokumentace_id = ds.Tables[0].Rows[0]["eRidiciDokumentace_id"].ToString();
        }

        public override void ServerSave()
        {
            CYVETO.Sys.Data.DataSetMain ds = FillEmpty();

            DataRow dataRow = ds.Tables[0].Rows[0];

            // The id column is not written here, so it keeps the value FillEmpty gave it.
            dataRow["cil"] = cil.Value;
            dataRow["splnen"] = splnen.Value;
            dataRow["eRidiciDokumentace_id"] = eRidiciDokumentace_id.Value;

            SaveDataSet(ds);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Název cíle
        /// </summary>
        public DBString Cil
        {
            get
            {
                // Without read access the getter returns DBString.AccessDeny; without write access
                // the setter drops the value silently.
                if (!this.IsAccessRead("cil"))
                    return DBString.AccessDeny;
                return cil;
            }
            set
            {
                if (this.IsAccessWrite("cil"))
                    cil = value;
            }
        }

        /// <summary>
        /// Kritérium plnění
        /// </summary>
        public DBString Splnen
        {
            get
            {
                if (!this.IsAccessRead("splnen"))
                    return DBString.AccessDeny;
                return splnen;
            }
            set
            {
                if (this.IsAccessWrite("splnen"))
                    splnen = value;
            }
        }

        /// <summary>
        /// Vazba na řídící dokumentaci
        /// </summary>
        public DBGuid ERidiciDokumentace_id
        {
            // Saved as given; nothing here checks that the linked record exists.
            get
            {
                if (!this.IsAccessRead("eRidiciDokumentace_id"))
                    return DBGuid.AccessDeny;
                return eRidiciDokumentace_id;
            }
            set
            {
                if (this.IsAccessWrite("eRidiciDokumentace_id"))
                    eRidiciDokumentace_id = value;
            }
        }
        #endregion

	}
}
