/*
 * Binds one row of the _kodyFormaUcasti table to a business object holding kod_formaUcasti, popis,
 * plny_popis and a validity range. ServerLoad copies row 0 of the dataset loaded for an id into
 * the private fields. ServerSave writes them into the first row of the empty dataset from
 * FillEmpty and passes it to SaveDataSet. The properties gate each field with the read and write
 * checks of the base class.
 */
using System;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;
using System.Data;

using CYVETO.EDS.Base;

namespace CYVETO.EDS.Ciselniky
{
    /// <summary>
    /// Table: \[_kodyFormaUcasti\]
    /// 
    /// </summary>
    [Serializable]
    public class cKodFormaUcasti : cIsprofinCommunication
        {

            #region Members
            private DBString kod_formaUcasti;
            private DBString popis;
            private DBString plny_popis;
            private DBDateTime platnostOd;
            private DBDateTime platnostDo;
            #endregion


        public cKodFormaUcasti(DBGuid sId) : base(sId) { }

        /// <summary>
        /// Method returns the tables name.
        /// </summary>
        /// <returns>Tables name</returns>
        public override string SQLObjectName
        {
            get { return "_kodyFormaUcasti"; }
        }

        /// <summary>
        /// Method loads DB data to this business object.
        /// </summary>
        /// <param name="Guid">Identifier of the business object.</param>
        public override void ServerLoad(string Guid)
        {
            // Reads only the first row of the first table, so a lookup that returns no row fails
            // on the row index; each value goes through ToString before the cast into its wrapper
            // type.
            DataSet ObjDataset = this.LoadDataset(Guid);

            this.kod_formaUcasti = (DBString)ObjDataset.Tables[0].Rows[0]["kod_formaUcasti"].ToString();
            this.popis = (DBString)ObjDataset.Tables[0].Rows[0]["popis"].ToString();
            this.plny_popis = (DBString)ObjDataset.Tables[0].Rows[0]["plny_popis"].ToString();
            // The id is stored in the inherited ID property; ServerSave does not put it into the
            // row.
            this.ID = ObjDataset.Tables[0].Rows[0]["id"].ToString();
            this.platnostOd = (DBDateTime)ObjDataset.Tables[0].Rows[0]["platnostOd"].ToString();
            this.platnostDo = (DBDateTime)ObjDataset.Tables[0].Rows[0]["platnostDo"].ToString();
        }

        /// <summary>
        /// Method saves this business objec to DB.
        /// </summary>
        public override void ServerSave()
        {
            // FillEmpty supplies the dataset, and row 0 of its first table is the row that gets
            // saved.
            DataSetMain ObjDataSet = this.FillEmpty();

            DataRow ObjRow = ObjDataSet.Tables[0].Rows[0];

            // Only these five columns are written.
            ObjRow["kod_formaUcasti"] = this.kod_formaUcasti.Value;
            ObjRow["popis"] = this.popis.Value;
            ObjRow["plny_popis"] = this.plny_popis.Value;
            ObjRow["platnostOd"] = this.platnostOd.Value;
            ObjRow["platnostDo"] = this.platnostDo.Value;

            this.SaveDataSet(ObjDataSet);
        }

        #region Properties

        /// <summary>
        /// Each property passes its column name to IsAccessRead or IsAccessWrite; a denied read
        /// returns DBString.AccessDeny and a denied write is ignored silently. The key strings are
        /// the same as the column names used in ServerLoad and ServerSave.
        /// </summary>
        public DBString Kod_formaUcasti { get { return this.IsAccessRead("kod_formaUcasti") ? this.kod_formaUcasti : (DBString)DBString.AccessDeny; } set { if (this.IsAccessWrite("kod_formaUcasti")) this.kod_formaUcasti = value; } }
        public DBString Popis { get { return this.IsAccessRead("popis") ? this.popis : (DBString)DBString.AccessDeny; } set { if (this.IsAccessWrite("popis")) this.popis = value; } }
        /// <summary>
        /// ServerLoad sets this field from the loaded row.
        /// </summary>
        public DBString Plny_popis { get { return this.IsAccessRead("plny_popis") ? this.plny_popis : (DBString)DBString.AccessDeny; } set { if (this.IsAccessWrite("plny_popis")) this.plny_popis = value; } }
        /// <summary>
        /// The date properties follow the same pattern, with DBDateTime.AccessDeny as the denied
        /// value.
        /// </summary>
        public DBDateTime PlatnostOd { get { return this.IsAccessRead("platnostOd") ? this.platnostOd : (DBDateTime)DBDateTime.AccessDeny; } set { if (this.IsAccessWrite("platnostOd")) this.platnostOd = value; } }
        public DBDateTime PlatnostDo { get { return this.IsAccessRead("platnostDo") ? this.platnostDo : (DBDateTime)DBDateTime.AccessDeny; } set { if (this.IsAccessWrite("platnostDo")) this.platnostDo = value; } }

        #endregion


    }

}
