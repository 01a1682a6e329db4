/*
 * Maps one row of _ePSC, with the columns psc, obec, posta and two validity dates, to a business
 * object. ServerLoad copies the first row loaded for an id into the fields. ServerSave writes them
 * into the first row of the dataset from FillEmpty before SaveDataSet, and both methods use the
 * fields directly. Each property passes its column name to IsAccessRead or IsAccessWrite before
 * touching its field.
 */
namespace CYVETO.EDS.Ciselniky
{
    using System;
    using System.Data;
    using CYVETO.EDS.Base;
    using CYVETO.CYVETOFramework;
    using CYVETO.Sys.Data;

    /// <summary>
    /// Table: _ePSC
    /// </summary>
    [Serializable]
    public class cPSC : cIsprofinCommunication
    {
        #region Members

        private DBString psc;
        private DBString obec;
        private DBString posta;
        private DBDateTime platnostOd;
        private DBDateTime platnostDo;

        #endregion

        public cPSC(DBGuid sId) : base(sId) { }

        /// <summary>
        /// Method returns the tables name.
        /// </summary>
        /// <returns>Tables name</returns>
        public override string SQLObjectName
        {
            get { return "_ePSC"; }
        }

        /// <summary>
        /// Method loads DB data to this business object.
        /// </summary>
        /// <param name="Guid">Identifier of the business object.</param>
        public override void ServerLoad(string Guid)
        {
            // Only row 0 of table 0 is read, so the lookup must return a row; values go through
            // ToString before the wrapper cast.
            DataSet ObjDataset = LoadDataset(Guid);

            // The id lands in the inherited ID property and is not written by ServerSave.
            ID = ObjDataset.Tables[0].Rows[0]["id"].ToString();
            this.psc = (DBString)ObjDataset.Tables[0].Rows[0]["psc"].ToString();
            this.obec = (DBString)ObjDataset.Tables[0].Rows[0]["obec"].ToString();
            this.posta = (DBString)ObjDataset.Tables[0].Rows[0]["posta"].ToString();
            this.platnostOd = (DBDateTime)ObjDataset.Tables[0].Rows[0]["platnostOd"].ToString();
            this.platnostDo = (DBDateTime)ObjDataset.Tables[0].Rows[0]["platnostDo"].ToString();
        }

        /// <summary>
        /// Method saves this business objec to DB.
        /// </summary>
        public override void ServerSave()
        {
            DataSetMain ObjDataSet = FillEmpty();

            DataRow ObjRow = ObjDataSet.Tables[0].Rows[0];

            // The five columns written here are the same ones ServerLoad reads; the id is not
            // among them.
            ObjRow["psc"] = this.psc.Value;
            ObjRow["obec"] = this.obec.Value;
            ObjRow["posta"] = this.posta.Value;
            ObjRow["platnostOd"] = this.platnostOd.Value;
            ObjRow["platnostDo"] = this.platnostDo.Value;

            SaveDataSet(ObjDataSet);
        }

        #region Properties

        public DBString Psc
        {
            // A denied read returns DBString.AccessDeny rather than the stored value.
            get { return this.IsAccessRead("psc") ? this.psc : (DBString)DBString.AccessDeny; }
            set
            {
                // A denied write is ignored without an exception, leaving the old value to be
                // saved.
                if (this.IsAccessWrite("psc"))
                    this.psc = value;
            }
        }

        public DBString Obec
        {
            get { return this.IsAccessRead("obec") ? this.obec : (DBString)DBString.AccessDeny; }
            set
            {
                if (this.IsAccessWrite("obec"))
                    this.obec = value;
            }
        }

        public DBString Posta
        {
            get { return this.IsAccessRead("posta") ? this.posta : (DBString)DBString.AccessDeny; }
            set
            {
                if (this.IsAccessWrite("posta"))
                    this.posta = value;
            }
        }

        public DBDateTime PlatnostOd
        {
            // Dates use DBDateTime.AccessDeny as the denied value.
            get { return this.IsAccessRead("platnostOd") ? this.platnostOd : (DBDateTime)DBDateTime.AccessDeny; }
            set
            {
                if (this.IsAccessWrite("platnostOd"))
                    this.platnostOd = value;
            }
        }

        public DBDateTime PlatnostDo
        {
            // The checks here are keyed by platnostDo; nothing compares it with platnostOd.
            get { return this.IsAccessRead("platnostDo") ? this.platnostDo : (DBDateTime)DBDateTime.AccessDeny; }
            set
            {
                if (this.IsAccessWrite("platnostDo"))
                    this.platnostDo = value;
            }
        }


        #endregion
    }
}
