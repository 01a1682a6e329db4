/*
 * Maps one row of _KodyRaCleneniRok, which holds three referenced IDs (kodyRaCleneni_ID,
 * cRozSeskupeni_id and cUcetniRok_id) together with a validity range from platnostOd to
 * platnostDo. ServerLoad fills the fields from the first row of the loaded data set. ServerSave
 * copies them back into the FillEmpty row before SaveDataSet. The properties gate each field
 * through IsAccessRead and IsAccessWrite.
 */
using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Ciselniky
{
    [Serializable]
    public class cKodRaCleneniRok : cIsprofinCommunication
    {
        #region variables

        private DBGuid kodyRaCleneni_ID;
        private DBGuid cRozSeskupeni_id;
        private DBGuid cUcetniRok_id;
        private DBDateTime platnostOd;
        private DBDateTime platnostDo;

        #endregion variables
        public cKodRaCleneniRok(DBGuid sId) : base(sId)
        {
            // empty
        }

        public override string SQLObjectName => "_KodyRaCleneniRok";

        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            // Only row 0 of table 0 is used, and every column, dates included, is taken through
            // ToString and converted by the field's type.
            DataRow tbl = ds.Tables[0].Rows[0];

            kodyRaCleneni_ID = tbl["kodyRaCleneni_ID"].ToString();
            cRozSeskupeni_id = tbl["cRozSeskupeni_id"].ToString();
            cUcetniRok_id = tbl["cUcetniRok_id"].ToString();
            ID = tbl["id"].ToString();
            platnostOd = tbl["platnostOd"].ToString();
            platnostDo = tbl["platnostDo"].ToString();
        }

        public override void ServerSave()
        {
            DataSetMain ds = FillEmpty();
            DataRow tbl = ds.Tables[0].Rows[0];

            // The ID is not written here; only the five data columns are copied, each from its
            // field's Value.
            tbl["kodyRaCleneni_ID"] = kodyRaCleneni_ID.Value;
            tbl["cRozSeskupeni_id"] = cRozSeskupeni_id.Value;
            tbl["cUcetniRok_id"] = cUcetniRok_id.Value;
            tbl["platnostOd"] = platnostOd.Value;
            tbl["platnostDo"] = platnostDo.Value;

            SaveDataSet(ds);
        }

        #region Properties

        public DBGuid KodyRaCleneni_ID
        {
            // A denied read yields the AccessDeny marker rather than the stored ID, and a denied
            // write is ignored without error; the other four properties follow the same rule.
            get => IsAccessRead("kodyRaCleneni_ID") ? kodyRaCleneni_ID : DBGuid.AccessDeny;
            set { if (IsAccessWrite("kodyRaCleneni_ID")) kodyRaCleneni_ID = value; }
        }

        public DBGuid CRozSeskupeni_id
        {
            get => IsAccessRead("cRozSeskupeni_id") ? cRozSeskupeni_id : DBGuid.AccessDeny;
            set { if (IsAccessWrite("cRozSeskupeni_id")) cRozSeskupeni_id = value; }
        }

        public DBGuid CUcetniRok_id
        {
            get => IsAccessRead("cUcetniRok_id") ? cUcetniRok_id : DBGuid.AccessDeny;
            set { if (IsAccessWrite("cUcetniRok_id")) cUcetniRok_id = value; }
        }

        public DBDateTime PlatnostOd
        {
            get => IsAccessRead("platnostOd") ? platnostOd : DBDateTime.AccessDeny;
            set { if (IsAccessWrite("platnostOd")) platnostOd = value; }
        }

        public DBDateTime PlatnostDo
        {
            get => IsAccessRead("platnostDo") ? platnostDo : DBDateTime.AccessDeny;
            set { if (IsAccessWrite("platnostDo")) platnostDo = value; }
        }

        #endregion
    }
}
