/*
 * Maps one row of "_KodyVazba" onto a serializable record that links two records by guid,
 * kodyRa_ID and form_ID, for a validity range. ServerLoad copies the first returned row into the
 * fields and the ID. ServerSave writes the four fields into the first row of the FillEmpty dataset
 * and saves it. After the save it calls cIsprofinMain.ZmenVerziCiselniku_Limitky. The properties
 * check column access before returning or storing a value.
 */
using System;
using System.Data;

using CYVETO.EDS.Base;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.Sys.Data;

namespace CYVETO.EDS.Ciselniky {
    /// <summary>
    /// Summary description for cKodVazba.
    /// </summary>
    ///

    [Serializable]
    public class cKodVazba : cIsprofinCommunication {
        // Private properties /////////////////////////////////////////////////////
        private DBGuid kodyRa_ID = null;
        private DBGuid form_ID = null;

        private DBDateTime platnostOd = null;
        private DBDateTime platnostDo = null;

        #region Construction And Destruction

        public cKodVazba(DBGuid sId) : base(sId) {
        }

        #endregion

        #region SmallBaseMethods

        public override string SQLObjectName {
            get { return ("_KodyVazba"); }
        }

        /// <summary>
        /// Nacte tabulku z SQL
        /// </summary>
        /// <param name="Guid">Id radku s daty</param>
        public override void ServerLoad(string Guid) {
            DataSet ds = LoadDataset(Guid);
            // Guid columns are read as text and converted implicitly to DBGuid. A DB null gives an
            // empty string, and an empty result throws at Rows[0].
            this.kodyRa_ID = ds.Tables[0].Rows[0]["kodyRa_ID"].ToString();
            this.form_ID = ds.Tables[0].Rows[0]["form_ID"].ToString();
            this.ID = ds.Tables[0].Rows[0]["id"].ToString();
            this.platnostOd = ds.Tables[0].Rows[0]["platnostOd"].ToString();
            this.platnostDo = ds.Tables[0].Rows[0]["platnostDo"].ToString();
        }

        /// <summary>
        /// Ulozi tabulku do SQL.
        /// </summary>
        public override void ServerSave() {
            DataSetMain ds = FillEmpty();

            DataRow dr = ds.Tables[0].Rows[0];
            // Both links and both dates must be set, since .Value is read from each one.
            dr["kodyRa_ID"] = this.kodyRa_ID.Value;
            dr["form_ID"] = this.form_ID.Value;
            dr["platnostOd"] = this.platnostOd.Value;
            dr["platnostDo"] = this.platnostDo.Value;

            SaveDataSet(ds);
            // The version call runs only after SaveDataSet returns. A failing save skips it.
            cIsprofinMain.ZmenVerziCiselniku_Limitky();
        }

        #endregion

        #region Public properties

        public DBGuid KodyRa_ID {
            // The denied value is DBString.AccessDeny cast to DBGuid, because the getter must
            // return a DBGuid.
            get { return IsAccessRead("kodyRa_ID") ? this.kodyRa_ID : (DBGuid)DBString.AccessDeny; }
            set { if (IsAccessWrite("kodyRa_ID")) this.kodyRa_ID = value; }
        }

        public DBGuid Form_ID {
            get { return IsAccessRead("form_ID") ? this.form_ID : (DBGuid)DBString.AccessDeny; }
            set { if (IsAccessWrite("form_ID")) this.form_ID = value; }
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
