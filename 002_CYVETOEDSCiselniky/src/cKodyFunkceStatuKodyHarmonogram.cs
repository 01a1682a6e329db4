/*
 * Stores one row of "_eKodyFunkceStatuKodyHarmonogram", pairing an eKodyFunkceStatu_id with an
 * eKodyHarmonogram_id and a povinny flag. ServerLoad fills the fields from the first row returned
 * by LoadDataset. ServerSave places the fields into the row from FillEmpty and hands it to
 * SaveDataSet. The properties guard each field with an access check named after its column.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.EDS;
using CYVETO.EDS.Base;
using CYVETO.Sys.Data;

namespace CYVETO.EDS.Ciselniky
{
    /// <summary>
    /// Kódy povinných/volitelných sekcí harmonogramu.
    /// </summary>
    [Serializable]
    public class cKodyFunkceStatuKodyHarmonogram : cIsprofinCommunication
    {
        private DBGuid eKodyFunkceStatu_id;
        private DBGuid eKodyHarmonogram_id;
        private DBBool povinny;
        public cKodyFunkceStatuKodyHarmonogram(DBGuid sId)
            : base(sId)
        { }

        #region  implementace abstraktních metod

        public override string SQLObjectName
        {
            get { return "_eKodyFunkceStatuKodyHarmonogram"; }
        }

        public override void ServerLoad(string Guid)
        {
            DataSet tmpData = LoadDataset(Guid);
            // Only the first row is read, and Rows[0] throws if there is none.
            ID = tmpData.Tables[0].Rows[0]["id"].ToString();
            eKodyFunkceStatu_id = tmpData.Tables[0].Rows[0]["eKodyFunkceStatu_id"].ToString();
            eKodyHarmonogram_id = tmpData.Tables[0].Rows[0]["eKodyHarmonogram_id"].ToString();
            // A boolean column reaches the DBBool conversion as the text "True" or "False", since
            // that is what Boolean.ToString returns.
            povinny = tmpData.Tables[0].Rows[0]["povinny"].ToString();
        }


        public override void ServerSave()
        {
            DataSetMain tmpData = FillEmpty();
            //Nahrani do schématu
            DataRow tmpR = tmpData.Tables[0].Rows[0];
            // Both Guid references are written as they were set; the id column is left unset here.
            tmpR["eKodyFunkceStatu_id"] = eKodyFunkceStatu_id.Value;
            tmpR["eKodyHarmonogram_id"] = eKodyHarmonogram_id.Value;
            tmpR["povinny"] = povinny.Value;
            SaveDataSet(tmpData);
        }

        #endregion

        public DBGuid EKodyFunkceStatu_id
        {
            get
            {
                if (IsAccessRead("eKodyFunkceStatu_id"))
                    return eKodyFunkceStatu_id;

                return (DBGuid)DBGuid.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("eKodyFunkceStatu_id"))
                    eKodyFunkceStatu_id = value;
            }
        }
        public DBGuid EKodyHarmonogram_id
        {
            get
            {
                if (IsAccessRead("eKodyHarmonogram_id"))
                    return eKodyHarmonogram_id;

                return (DBGuid)DBGuid.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("eKodyHarmonogram_id"))
                    eKodyHarmonogram_id = value;
            }
        }
        public DBBool Povinny
        {
            get
            {
                if (IsAccessRead("povinny"))
                    return povinny;

                // A denied read yields the AccessDeny marker, and a denied write below is silently
                // ignored.
                return (DBBool)DBBool.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("povinny"))
                    povinny = value;
            }
        }
    }
}
