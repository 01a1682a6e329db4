using System;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;
using System.Data;


namespace CYVETO.EDS.Ciselniky
{
    /// <summary>
    /// Trida pro obsluhu tabulky isp_kapitolyUzivatel
    /// </summary>
    [Serializable]
    public class cKapitolyUzivatel : SmallBaseObject
    {
        /// <summary>
        /// Links a kodyka record to a user; any change to it bumps the cached version of
        /// _eProjektUcastnik.
        /// </summary>
        public cKapitolyUzivatel(DBGuid sId) : base(sId) { }
        private DBGuid kodyka_id;
        private DBGuid cUzivatel_id;

        /// <summary>
        /// SQL object name, vypln jen label,view nebo custom funkci pro SELECT!!!
        /// </summary>
        public override string SQLObjectName
        {
            get
            {
                return "isp_kapitolyUzivatel";
            }
        }


        /// <summary>
        /// Nacte vsechny polozky objektu ze serveru
        ///<para>Pouzijte v pipade, ze jste tridu vytvorili v konstruktoru</para>
        /// </summary>
        public override void ServerLoad(string Guid)
        {
            DataSet ObjDataSet;

            // Calls the overridable LoadDataset on this class, not base.
            ObjDataSet = LoadDataset(Guid);
            this.ID = ObjDataSet.Tables[0].Rows[0]["id"].ToString();

            this.kodyka_id = (DBGuid)ObjDataSet.Tables[0].Rows[0]["kodyka_id"].ToString();
            this.cUzivatel_id = (DBGuid)ObjDataSet.Tables[0].Rows[0]["cUzivatel_id"].ToString();
        }


        /// <summary>
        /// Ulozi vsechny polozky objektu na server
        /// </summary>
        /// <remarks>
        //////<para>Pouzijte v pipade, ze jste tridu vytvorili v konstruktoru</para>
        /// </remarks>
        public override void ServerSave()
        {
            DataSetMain dataSet = FillEmpty();
            DataRow dr = dataSet.Tables[0].Rows[0];
            dr["kodyka_id"] = kodyka_id.Value;
            dr["cUzivatel_id"] = cUzivatel_id.Value;
		
            base.SaveDataSet(dataSet);
            // The version is bumped only after SaveDataSet returns, so a failed save leaves the
            // cache version unchanged.
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eProjektUcastnik");
        }

        /// <summary>
        /// Delete bumps the same cache version so cached _eProjektUcastnik lists also drop the
        /// link.
        /// </summary>
        public override void ServerHardDelete(string guid)
        {
            base.ServerHardDelete(guid);
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eProjektUcastnik");
        }
        public DBGuid Kodyka_id
        {
            get
            {
                // A denied read returns the AccessDeny marker.
                if (IsAccessRead("kodyka_id"))
                    return kodyka_id;
                return (DBGuid)DBGuid.AccessDeny;
            }
            set
            {
                // A denied write is ignored silently.
                if (IsAccessWrite("kodyka_id"))
                    kodyka_id = value;
            }
        }

        public DBGuid CUzivatel_id
        {
            get
            {
                if (IsAccessRead("cUzivatel_id"))
                    return cUzivatel_id;
                return (DBGuid)DBGuid.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("cUzivatel_id"))
                    cUzivatel_id = value;
            }
        }
    }
}
