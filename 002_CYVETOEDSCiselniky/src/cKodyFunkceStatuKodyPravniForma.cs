/*
 * Maps one row of _eKodyFunkceStatuKodyPravniForma, which holds the two guid columns
 * eKodyFunkceStatu_id and eKodyPravniForma_id, to a business object. ServerLoad reads both from
 * the first row loaded for an id. ServerSave writes both into the first row of the FillEmpty
 * dataset and saves it. The two properties wrap them in the base class access checks.
 */
using System;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;
using System.Data;

using CYVETO.EDS.Base;

namespace CYVETO.EDS.Ciselniky
{
    /// <summary>
    /// Table: \[_eKodyFunkceStatuKodyPravniForma\]
    /// 
    /// </summary>
    [Serializable]
    public class cKodyFunkceStatuKodyPravniForma : cIsprofinCommunication
        {

            #region Members
            private DBGuid eKodyFunkceStatu_id;
            private DBGuid eKodyPravniForma_id;
        #endregion


        public cKodyFunkceStatuKodyPravniForma(DBGuid sId) : base(sId) { }

        /// <summary>
        /// Method returns the tables name.
        /// </summary>
        /// <returns>Tables name</returns>
        public override string SQLObjectName
        {
            get { return "_eKodyFunkceStatuKodyPravniForma"; }
        }

        /// <summary>
        /// Method loads DB data to this business object.
        /// </summary>
        /// <param name="Guid">Identifier of the business object.</param>
        public override void ServerLoad(string Guid)
        {
            // Needs at least one row in the first table; the guids go through ToString before the
            // cast to DBGuid.
            DataSet ObjDataset = this.LoadDataset(Guid);

            this.ID = ObjDataset.Tables[0].Rows[0]["id"].ToString();
            this.eKodyFunkceStatu_id = (DBGuid)ObjDataset.Tables[0].Rows[0]["eKodyFunkceStatu_id"].ToString();
            this.eKodyPravniForma_id = (DBGuid)ObjDataset.Tables[0].Rows[0]["eKodyPravniForma_id"].ToString();
        }

        /// <summary>
        /// Method saves this business objec to DB.
        /// </summary>
        public override void ServerSave()
        {
            DataSetMain ObjDataSet = this.FillEmpty();

            DataRow ObjRow = ObjDataSet.Tables[0].Rows[0];

            // Only the two guid columns are written; the id set in ServerLoad is not put into the
            // row here.
            ObjRow["eKodyFunkceStatu_id"] = this.eKodyFunkceStatu_id.Value;
            ObjRow["eKodyPravniForma_id"] = this.eKodyPravniForma_id.Value;

            this.SaveDataSet(ObjDataSet);
        }

        #region Properties

        /// <summary>
        /// A denied read returns DBGuid.AccessDeny and a denied write is ignored without an error,
        /// for both properties.
        /// </summary>
        public DBGuid EKodyFunkceStatu_id { get { return this.IsAccessRead("eKodyFunkceStatu_id") ? this.eKodyFunkceStatu_id : (DBGuid)DBGuid.AccessDeny; } set { if (this.IsAccessWrite("eKodyFunkceStatu_id")) this.eKodyFunkceStatu_id = value; } }
        public DBGuid EKodyPravniForma_id { get { return this.IsAccessRead("eKodyPravniForma_id") ? this.eKodyPravniForma_id : (DBGuid)DBGuid.AccessDeny; } set { if (this.IsAccessWrite("eKodyPravniForma_id")) this.eKodyPravniForma_id = value; } }

        #endregion


    }

}
