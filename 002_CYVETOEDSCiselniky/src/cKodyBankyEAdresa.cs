/*
 * Maps one link row of _eKodyBankyEAdresa between a bank code record and an address record.
 * ServerLoad copies the first loaded row's id, eKodyBanky_id and eAdresa_id into the fields.
 * ServerSave puts the two link IDs into the FillEmpty row and passes it to SaveDataSet.
 */
using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Ciselniky
{
    [Serializable]
    public class cKodyBankyEAdresa : cIsprofinCommunication
    {
        #region variables

        private DBGuid eKodyBanky_id;
        private DBGuid eAdresa_id;

        #endregion

        public cKodyBankyEAdresa(DBGuid sId) : base(sId)
        {
            // empty
        }

        public override string SQLObjectName => "_eKodyBankyEAdresa";

        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            ID = ds.Tables[0].Rows[0]["id"].ToString();
            eKodyBanky_id = ds.Tables[0].Rows[0]["eKodyBanky_id"].ToString();
            eAdresa_id = ds.Tables[0].Rows[0]["eAdresa_id"].ToString();
        }

        public override void ServerSave()
        {
            DataSetMain ds = FillEmpty();
            DataRow tbl = ds.Tables[0].Rows[0];

            // Only the two link columns are written; the row's ID is not set here.
            tbl["eKodyBanky_id"] = eKodyBanky_id.Value;
            tbl["eAdresa_id"] = eAdresa_id.Value;

            SaveDataSet(ds);
        }

        #region Properties

        public DBGuid EKodyBanky_id
        {
            // A denied read returns DBGuid.AccessDeny and a denied write is ignored; EAdresa_id
            // works the same way.
            get => IsAccessRead("eKodyBanky_id") ? eKodyBanky_id : DBGuid.AccessDeny;
            set { if (IsAccessWrite("eKodyBanky_id")) eKodyBanky_id = value; }
        }

        public DBGuid EAdresa_id
        {
            get => IsAccessRead("eAdresa_id") ? eAdresa_id : DBGuid.AccessDeny;
            set { if (IsAccessWrite("eAdresa_id")) eAdresa_id = value; }
        }

        #endregion
    }
}
