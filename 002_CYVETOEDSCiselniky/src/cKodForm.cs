using System;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;
using System.Data;

using CYVETO.EDS.Base;

namespace CYVETO.EDS.Ciselniky
{
    /// <summary>
    /// Table: \[_KodyForm\]
    /// 
    /// </summary>
    [Serializable]
    public class cKodForm : cIsprofinCommunication
        {

            #region Members
            private DBString form;
            private DBString nazev;
        #endregion


        /// <summary>
        /// The identifier is passed straight to the base class.
        /// </summary>
        public cKodForm(DBGuid sId) : base(sId) { }

        /// <summary>
        /// Method returns the tables name.
        /// </summary>
        /// <returns>Tables name</returns>
        public override string SQLObjectName
        {
            get { return "_KodyForm"; }
        }

        /// <summary>
        /// Method loads DB data to this business object.
        /// </summary>
        /// <param name="Guid">Identifier of the business object.</param>
        public override void ServerLoad(string Guid)
        {
            // The dataset must contain at least one row, because row zero is read without a check.
            DataSet ObjDataset = this.LoadDataset(Guid);

            // ToString maps a null column to an empty string before the conversion.
            this.form = (DBString)ObjDataset.Tables[0].Rows[0]["form"].ToString();
            this.nazev = (DBString)ObjDataset.Tables[0].Rows[0]["nazev"].ToString();
            this.ID = ObjDataset.Tables[0].Rows[0]["id"].ToString();
        }

        /// <summary>
        /// Method saves this business objec to DB.
        /// </summary>
        public override void ServerSave()
        {
            DataSetMain ObjDataSet = this.FillEmpty();

            DataRow ObjRow = ObjDataSet.Tables[0].Rows[0];

            // Only form and nazev are written, and the id is left to the base save.
            ObjRow["form"] = this.form.Value;
            ObjRow["nazev"] = this.nazev.Value;

            this.SaveDataSet(ObjDataSet);
        }

        #region Properties

        /// <summary>
        /// A denied read yields AccessDeny, and a denied write leaves the field unchanged without
        /// any error.
        /// </summary>
        public DBString Form { get { return this.IsAccessRead("form") ? this.form : (DBString)DBString.AccessDeny; } set { if (this.IsAccessWrite("form")) this.form = value; } }
        public DBString Nazev { get { return this.IsAccessRead("nazev") ? this.nazev : (DBString)DBString.AccessDeny; } set { if (this.IsAccessWrite("nazev")) this.nazev = value; } }

        #endregion
    }
}
