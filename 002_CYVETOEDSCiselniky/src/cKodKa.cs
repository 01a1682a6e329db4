/*
 * Maps one row of the _KodyKa table (kod_ka, popis, plny_popis and validity dates) to a business
 * object derived from cIsprofinCommunication. ServerLoad fills the private fields from the first
 * row loaded for an id. ServerSave writes them into the first row of the dataset from FillEmpty,
 * saves it, and then calls CiselnikCacheCislaVerzi_Proxy.ZmenVerzi. The properties expose each
 * field only through the base class access checks.
 */
namespace CYVETO.EDS.Ciselniky
{
    using System;
    using System.Data;
    using CYVETO.EDS.Base;
    using CYVETO.CYVETOFramework;
    using CYVETO.Sys.Data;

    /// <summary>
    /// Table: \[_KodyKa\]
    /// 
    /// </summary>
    [Serializable]
    public class cKodKa : cIsprofinCommunication
    {

        #region Members
        private DBString kod_ka;
        private DBString popis;
        private DBString plny_popis;
        private DBDateTime platnostOd;
        private DBDateTime platnostDo;
        #endregion


        public cKodKa(DBGuid sId) : base(sId) { }

        /// <summary>
        /// Method returns the tables name.
        /// </summary>
        /// <returns>Tables name</returns>
        public override string SQLObjectName
        {
            get { return "_KodyKa"; }
        }

        /// <summary>
        /// Method loads DB data to this business object.
        /// </summary>
        /// <param name="Guid">Identifier of the business object.</param>
        public override void ServerLoad(string Guid)
        {
            // Only row 0 of table 0 is read; the id goes to the inherited ID property and is not
            // written back on save.
            DataSet ObjDataset = this.LoadDataset(Guid);

            this.kod_ka = (DBString)ObjDataset.Tables[0].Rows[0]["kod_ka"].ToString();
            this.popis = (DBString)ObjDataset.Tables[0].Rows[0]["popis"].ToString();
            this.plny_popis = (DBString)ObjDataset.Tables[0].Rows[0]["plny_popis"].ToString();
            this.ID = ObjDataset.Tables[0].Rows[0]["id"].ToString();
            this.platnostOd = (DBDateTime)ObjDataset.Tables[0].Rows[0]["platnostOd"].ToString();
            this.platnostDo = (DBDateTime)ObjDataset.Tables[0].Rows[0]["platnostDo"].ToString();
        }

        /// <summary>
        /// Method saves this business objec to DB.
        /// </summary>
        public override void ServerSave()
        {
            DataSetMain ObjDataSet = this.FillEmpty();

            DataRow ObjRow = ObjDataSet.Tables[0].Rows[0];

            ObjRow["kod_ka"] = this.kod_ka.Value;
            ObjRow["popis"] = this.popis.Value;
            ObjRow["plny_popis"] = this.plny_popis.Value;
            ObjRow["platnostOd"] = this.platnostOd.Value;
            ObjRow["platnostDo"] = this.platnostDo.Value;

            this.SaveDataSet(ObjDataSet);

            // Runs only after SaveDataSet returns, so a save that throws skips it. The name passed
            // is "_eKodyKa", not the value of SQLObjectName, so changing one does not change the
            // other.
            CYVETO.CYVETOFramework.CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyKa");
        }

        #region Properties

        /// <summary>
        /// A denied read returns DBString.AccessDeny instead of the field, and a denied write is
        /// dropped without error; ServerLoad and ServerSave use the fields directly and skip these
        /// checks.
        /// </summary>
        public DBString Kod_ka { get { return this.IsAccessRead("kod_ka") ? this.kod_ka : (DBString)DBString.AccessDeny; } set { if (this.IsAccessWrite("kod_ka")) this.kod_ka = value; } }
        public DBString Popis { get { return this.IsAccessRead("popis") ? this.popis : (DBString)DBString.AccessDeny; } set { if (this.IsAccessWrite("popis")) this.popis = value; } }
        public DBString Plny_popis { get { return this.IsAccessRead("plny_popis") ? this.plny_popis : (DBString)DBString.AccessDeny; } set { if (this.IsAccessWrite("plny_popis")) this.plny_popis = value; } }
        public DBDateTime PlatnostOd { get { return this.IsAccessRead("platnostOd") ? this.platnostOd : (DBDateTime)DBDateTime.AccessDeny; } set { if (this.IsAccessWrite("platnostOd")) this.platnostOd = value; } }
        public DBDateTime PlatnostDo { get { return this.IsAccessRead("platnostDo") ? this.platnostDo : (DBDateTime)DBDateTime.AccessDeny; } set { if (this.IsAccessWrite("platnostDo")) this.platnostDo = value; } }

        #endregion


    }

}
