/*
 * Persists one link row between a form assignment and a row code in
 * _eFormularePrirazeniEKodyRadku. ServerLoad reads the first row of the loaded data set into the
 * two ID fields. ServerSave writes them into the row given by FillEmpty and calls SaveDataSet.
 * Saving and hard deleting both then raise the cached version of _eKodyRaLimityDD.
 */
using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Ciselniky
{
    [Serializable]
    public class cFormularePrirazeniEKodyRadku : cIsprofinCommunicationBezHistorie
    {
        #region variables

        private DBGuid eFormularePrirazeni_id;
        private DBGuid eKodyRadku_id;

        #endregion

        public cFormularePrirazeniEKodyRadku(DBGuid sId) : base(sId)
        {
            // empty
        }

        public override string SQLObjectName => "_eFormularePrirazeniEKodyRadku";

        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            ID = ds.Tables[0].Rows[0]["id"].ToString();
            eFormularePrirazeni_id = ds.Tables[0].Rows[0]["eFormularePrirazeni_id"].ToString();
            eKodyRadku_id = ds.Tables[0].Rows[0]["eKodyRadku_id"].ToString();
        }

        public override void ServerSave()
        {
            DataSetMain ds = FillEmpty();
            DataRow tbl = ds.Tables[0].Rows[0];

            tbl["eFormularePrirazeni_id"] = eFormularePrirazeni_id.Value;
            tbl["eKodyRadku_id"] = eKodyRadku_id.Value;

            // The version is raised only after SaveDataSet returns, so a save that throws leaves
            // it unchanged.
            SaveDataSet(ds);

            // Uložení objektu, úprava backend tabulky => je nutné navýšit verzi na FE
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRaLimityDD");
        }

        public override void ServerHardDelete(string guid)
        {
            // Same order as in ServerSave: the base delete runs first, and the version is raised
            // only if it does not throw.
            base.ServerHardDelete(guid);

            // Smazání objektu, úprava backend tabulky => je nutné navýšit verzi na FE
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRaLimityDD");
        }

        #region Properties

        public DBGuid EFormularePrirazeni_id
        {
            // Without read access the getter returns the DBGuid.AccessDeny marker, and without
            // write access the setter drops the value silently; EKodyRadku_id behaves the same
            // way.
            get => IsAccessRead("eFormularePrirazeni_id") ? eFormularePrirazeni_id : DBGuid.AccessDeny;
            set { if (IsAccessWrite("eFormularePrirazeni_id")) eFormularePrirazeni_id = value; }
        }

        public DBGuid EKodyRadku_id
        {
            get => IsAccessRead("eKodyRadku_id") ? eKodyRadku_id : DBGuid.AccessDeny;
            set { if (IsAccessWrite("eKodyRadku_id")) eKodyRadku_id = value; }
        }

        #endregion
    }
}
