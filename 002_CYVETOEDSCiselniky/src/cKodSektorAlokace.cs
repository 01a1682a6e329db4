/*
 * Maps one row of the SQL object "_kodySektorAlokace" onto a serializable record: a code, a
 * description and a validity range. ServerLoad reads the first row returned for the id into the
 * fields and the ID. ServerSave writes the four fields into the first row from FillEmpty and saves
 * that dataset, with no cache version change. The properties gate each field on read and write
 * access for its column name.
 */
using System;
using System.Data;

using CYVETO.EDS.Base;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.Sys.Data;

namespace CYVETO.EDS.Ciselniky {
    /// <summary>
    /// Summary description for cKodSektorAlokace.
    /// </summary>
    ///

    [Serializable]
    public class cKodSektorAlokace : cIsprofinCommunication {
        // Private properties /////////////////////////////////////////////////////
        private DBString kod_sektorAlokace = null;
        private DBString popis = null;
        private DBDateTime platnostOd = null;
        private DBDateTime platnostDo = null;

        #region Construction And Destruction

        public cKodSektorAlokace(DBGuid sId) : base(sId) {
        }

        #endregion

        #region SmallBaseMethods

        public override string SQLObjectName {
            get { return ("_kodySektorAlokace"); }
        }

        public override void ServerLoad(string Guid) {
            DataSet ds = LoadDataset(Guid);

            // Columns are read as text. DB null arrives as an empty string, and a result without
            // rows throws at Rows[0].
            this.kod_sektorAlokace = ds.Tables[0].Rows[0]["kod_sektorAlokace"].ToString();
            this.popis = ds.Tables[0].Rows[0]["popis"].ToString();
            this.ID = ds.Tables[0].Rows[0]["id"].ToString();
            // Dates pass through culture-formatted text before being converted to DBDateTime.
            this.platnostOd = ds.Tables[0].Rows[0]["platnostOd"].ToString();
            this.platnostDo = ds.Tables[0].Rows[0]["platnostDo"].ToString();
        }

        public override void ServerSave() {
            DataSetMain ds = FillEmpty();

            DataRow dr = ds.Tables[0].Rows[0];
            // Each field must have been loaded or set, since .Value is read from every one.
            dr["kod_sektorAlokace"] = this.kod_sektorAlokace.Value;
            dr["popis"] = this.popis.Value;
            dr["platnostOd"] = this.platnostOd.Value;
            dr["platnostDo"] = this.platnostDo.Value;

            SaveDataSet(ds);
        }

        #endregion

        #region Public properties

        public DBString Kod_sektorAlokace {
            // Without access, reads give DBString.AccessDeny and writes leave the field unchanged.
            get { return IsAccessRead("kod_sektorAlokace") ? this.kod_sektorAlokace : DBString.AccessDeny; }
            set { if (IsAccessWrite("kod_sektorAlokace")) this.kod_sektorAlokace = value; }
        }

        public DBString Popis {
            get { return IsAccessRead("popis") ? this.popis : DBString.AccessDeny; }
            set { if (IsAccessWrite("popis")) this.popis = value; }
        }

        public DBDateTime PlatnostOd {
            get { return IsAccessRead("platnostOd") ? this.platnostOd : DBDateTime.AccessDeny; }
            set { if (IsAccessWrite("platnostOd")) this.platnostOd = value; }
        }

        public DBDateTime PlatnostDo {
            get { return IsAccessRead("platnostDo") ? this.platnostDo : DBDateTime.AccessDeny; }
            set { if (IsAccessWrite("platnostDo")) this.platnostDo = value; }
        }

        #endregion
    }
}
