/*
 * Maps one row of the _kodyFinancovani table to a business object derived from
 * cIsprofinCommunication. ServerLoad fetches the dataset for an id and copies the first row's
 * kod_financovani, popis and validity dates into private fields. ServerSave takes an empty dataset
 * from FillEmpty, writes those fields into its first row and passes it to SaveDataSet. Public
 * properties wrap each field behind per-column read and write checks.
 */
namespace CYVETO.EDS.Ciselniky
{
    using System;
    using System.Data;
    using CYVETO.EDS.Base;
    using CYVETO.CYVETOFramework;
    using CYVETO.Sys.Data;

    /// <summary>
    /// Table: _kodyFinancovani
    /// </summary>
    [Serializable]
    public class cKodFinancovani : cIsprofinCommunication
    {
        #region Members

        private DBString kod_financovani;
        private DBString popis;
        private DBDateTime platnostOd;
        private DBDateTime platnostDo;

        #endregion

        public cKodFinancovani(DBGuid sId) : base(sId)
        {
        }

        /// <summary>
        /// Method returns the tables name.
        /// </summary>
        /// <returns>Tables name</returns>
        public override string SQLObjectName
        {
            get { return "_kodyFinancovani"; }
        }

        /// <summary>
        /// Method loads DB data to this business object.
        /// </summary>
        /// <param name="Guid">Identifier of the business object.</param>
        public override void ServerLoad(string Guid)
        {
            // Only row 0 of table 0 is used, so the loaded dataset must contain at least one row;
            // each column goes through its string form before the cast to the wrapper type.
            DataSet ObjDataset = this.LoadDataset(Guid);

            this.kod_financovani = (DBString) ObjDataset.Tables[0].Rows[0]["kod_financovani"].ToString();
            this.popis = (DBString) ObjDataset.Tables[0].Rows[0]["popis"].ToString();
            // The id is kept in the inherited ID property and is not written back in ServerSave.
            this.ID = ObjDataset.Tables[0].Rows[0]["id"].ToString();
            this.platnostOd = (DBDateTime) ObjDataset.Tables[0].Rows[0]["platnostOd"].ToString();
            this.platnostDo = (DBDateTime) ObjDataset.Tables[0].Rows[0]["platnostDo"].ToString();
        }

        /// <summary>
        /// Method saves this business objec to DB.
        /// </summary>
        public override void ServerSave()
        {
            DataSetMain ObjDataSet = this.FillEmpty();

            DataRow ObjRow = ObjDataSet.Tables[0].Rows[0];

            // The fields are read directly here, so a write refused by a property setter leaves
            // the earlier value to be saved.
            ObjRow["kod_financovani"] = this.kod_financovani.Value;
            ObjRow["popis"] = this.popis.Value;
            ObjRow["platnostOd"] = this.platnostOd.Value;
            ObjRow["platnostDo"] = this.platnostDo.Value;

            this.SaveDataSet(ObjDataSet);
        }

        #region Properties

        public DBString Kod_financovani
        {
            // A denied read yields DBString.AccessDeny instead of the field; a denied write in the
            // setter is dropped without an error.
            get { return this.IsAccessRead("kod_financovani") ? this.kod_financovani : (DBString) DBString.AccessDeny; }
            set
            {
                if (this.IsAccessWrite("kod_financovani"))
                    this.kod_financovani = value;
            }
        }

        public DBString Popis
        {
            get { return this.IsAccessRead("popis") ? this.popis : (DBString) DBString.AccessDeny; }
            set
            {
                if (this.IsAccessWrite("popis"))
                    this.popis = value;
            }
        }

        public DBDateTime PlatnostOd
        {
            get { return this.IsAccessRead("platnostOd") ? this.platnostOd : (DBDateTime) DBDateTime.AccessDeny; }
            set
            {
                if (this.IsAccessWrite("platnostOd"))
                    this.platnostOd = value;
            }
        }

        public DBDateTime PlatnostDo
        {
            get { return this.IsAccessRead("platnostDo") ? this.platnostDo : (DBDateTime) DBDateTime.AccessDeny; }
            // Nothing here checks that platnostDo is later than platnostOd.
            set
            {
                if (this.IsAccessWrite("platnostDo"))
                    this.platnostDo = value;
            }
        }


        #endregion
    }
}
