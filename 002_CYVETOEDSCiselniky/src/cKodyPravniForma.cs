/*
 * Maps one row of "_eKodyPravniForma" onto a serializable record: a code, a description, a
 * grouping value and a validity range. ServerLoad fills the fields and the ID from the first row
 * returned. ServerSave writes those five fields into the first row from FillEmpty and saves it.
 * SetReadonlyColumns adds the column "seskupeniLong" to the read-only columns the base sets. That
 * column is neither loaded nor saved here. Each property checks access for its column before
 * reading or writing.
 */
using System;
using System.Data;

using CYVETO.EDS.Base;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.Sys.Data;

namespace CYVETO.EDS.Ciselniky
{
    /// <summary>
    /// Summary description for cKodyPravniForma.
    /// </summary>
    ///
    [Serializable]
    public class cKodyPravniForma : cIsprofinCommunication
    {

        #region Private properties

        private DBString kodPravniForma = null;
        private DBString popis = null;
        private DBString seskupeni = null;
        private DBDateTime platnostOd = null;
        private DBDateTime platnostDo = null;

        #endregion

        #region Construction And Destruction

        public cKodyPravniForma(DBGuid sId) : base(sId)
        {
        }

        #endregion

        #region SmallBaseMethods

        public override string SQLObjectName
        {
            get { return ("_eKodyPravniForma"); }
        }

        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);

            // Every column is read as text and converted implicitly. DB null gives an empty
            // string, dates use the current culture's text format, and a result with no rows
            // throws at Rows[0].
            ID = ds.Tables[0].Rows[0]["id"].ToString();
            this.kodPravniForma = ds.Tables[0].Rows[0]["kodPravniForma"].ToString();
            this.popis = ds.Tables[0].Rows[0]["popis"].ToString();
            this.seskupeni = ds.Tables[0].Rows[0]["seskupeni"].ToString();
            this.platnostOd = ds.Tables[0].Rows[0]["platnostOd"].ToString();
            this.platnostDo = ds.Tables[0].Rows[0]["platnostDo"].ToString();
        }

        public override void ServerSave()
        {

            DataSetMain ds = FillEmpty();

            DataRow dr = ds.Tables[0].Rows[0];
            // All five fields must be non-null, since .Value is read from each one. Nothing is
            // written to seskupeniLong.
            dr["kodPravniForma"] = this.kodPravniForma.Value;
            dr["popis"] = this.popis.Value;
            dr["seskupeni"] = this.seskupeni.Value;
            dr["platnostOd"] = this.platnostOd.Value;
            dr["platnostDo"] = this.platnostDo.Value;

            SaveDataSet(ds);
        }


        protected override void SetReadonlyColumns(System.Data.DataSet ObjDataSet)
        {
            // The base marks its columns first. The table must then contain "seskupeniLong", or
            // the Columns lookup yields null and setting ReadOnly throws.
            base.SetReadonlyColumns(ObjDataSet);
            ObjDataSet.Tables[0].Columns["seskupeniLong"].ReadOnly = true;
        }

        #endregion

        #region Public properties

        public DBString KodPravniForma
        {
            // A denied read returns DBString.AccessDeny, and a denied write leaves the field as it
            // was.
            get { return IsAccessRead("kodPravniForma") ? this.kodPravniForma : DBString.AccessDeny; }
            set { if (IsAccessWrite("kodPravniForma")) this.kodPravniForma = value; }
        }

        public DBString Popis
        {
            get { return IsAccessRead("popis") ? this.popis : DBString.AccessDeny; }
            set { if (IsAccessWrite("popis")) this.popis = value; }
        }

        public DBString Seskupeni
        {
            get { return IsAccessRead("seskupeni") ? this.seskupeni : DBString.AccessDeny; }
            set { if (IsAccessWrite("seskupeni")) this.seskupeni = value; }
        }

        public DBDateTime PlatnostOd
        {
            get { return IsAccessRead("platnostOd") ? this.platnostOd : DBDateTime.AccessDeny; }
            set { if (IsAccessWrite("platnostOd")) this.platnostOd = value; }
        }

        public DBDateTime PlatnostDo
        {
            get { return IsAccessRead("platnostDo") ? this.platnostDo : DBDateTime.AccessDeny; }
            set { if (IsAccessWrite("platnostDo")) this.platnostDo = value; }
        }

        #endregion
    }
}
