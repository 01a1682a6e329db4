namespace CYVETO.EDS.Ciselniky
{
    using System;
    using System.Data;
    using CYVETO.EDS.Base;
    using CYVETO.CYVETOFramework;
    using CYVETO.Sys.Data;

    /// <summary>
    /// Parouje cBanka na merlin a uschova guid vazby na banku.
    /// </summary>
    [Serializable]
    public class cBankaISPROFIN : cIsprofinCommunication
    {
        #region Members
        
        private DBGuid cBanka_id;
        #endregion

        public cBankaISPROFIN(DBGuid sId) : base(sId) { }

        /// <summary>
        /// Method returns the tables name.
        /// </summary>
        /// <returns>Tables name</returns>
        public override string SQLObjectName
        {
            get { return "_bankaISPROFIN"; }
        }

        /// <summary>
        /// Method loads DB data to this business object.
        /// </summary>
        /// <param name="Guid">Identifier of the business object.</param>
        public override void ServerLoad(string Guid)
        {
            // The row at index zero must exist, because the indexer is not guarded.
            DataSet ObjDataset = this.LoadDataset(Guid);

            // This class reads the key column as "ID", while the other classes use "id".
            ID = ObjDataset.Tables[0].Rows[0]["ID"].ToString();
            // A null link column becomes an empty string before the conversion to DBGuid.
            this.cBanka_id = (DBGuid)ObjDataset.Tables[0].Rows[0]["cBanka_id"].ToString();
           

        }

        /// <summary>
        /// Method saves this business objec to DB.
        /// </summary>
        public override void ServerSave()
        {
            DataSetMain ObjDataSet = this.FillEmpty();

            DataRow ObjRow = ObjDataSet.Tables[0].Rows[0];


            // Only the bank link is written here, and the id is left to the base save.
            ObjRow["cBanka_id"] = cBanka_id.Value;
            

            this.SaveDataSet(ObjDataSet);
        }

        #region Properties

      
        /// <summary>
        /// A denied read returns AccessDeny, and a denied write is ignored.
        /// </summary>
        public DBGuid CBanka_id { get { return this.IsAccessRead("cBanka_id") ? this.cBanka_id : (DBGuid)DBGuid.AccessDeny; } set { if (this.IsAccessWrite("cBanka_id")) this.cBanka_id = value; } }
       #endregion

    }//cBankaISPROFIN
}
