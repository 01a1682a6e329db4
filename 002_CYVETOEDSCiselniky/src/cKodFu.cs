/*
 * Maps one row of the SQL object "_KodyFu" onto a serializable record: a code, a short and a full
 * description, and a start and end date. ServerLoad copies the first row returned for the given id
 * into the fields and the ID. ServerSave writes the five fields into the first row of the dataset
 * FillEmpty returns and hands it to SaveDataSet. Each public property checks read or write access
 * by column name before it touches its field.
 */
using System;
using System.Data;

using CYVETO.EDS.Base;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.Sys.Data;

namespace CYVETO.EDS.Ciselniky {
    /// <summary>
    /// Summary description for cKodFu.
    /// </summary>
    ///

    [Serializable]
    public class cKodFu : cIsprofinCommunication {
        // Private properties /////////////////////////////////////////////////////
        private DBString kod_fu = null;
        private DBString popis = null;
        private DBString plny_popis = null;

        private DBDateTime platnostOd = null;
        private DBDateTime platnostDo = null;

        #region Construction And Destruction

        public cKodFu(DBGuid sId) : base(sId) {
        }

        #endregion

        #region SmallBaseMethods

        public override string SQLObjectName {
            get { return ("_KodyFu"); }
        }

        /// <summary>
        /// Nacte tabulku z SQL
        /// </summary>
        /// <param name="Guid">Id radku s daty</param>
        public override void ServerLoad(string Guid) {
            DataSet ds = LoadDataset(Guid);

            // Every column goes through ToString and an implicit conversion. A DB null becomes an
            // empty string first, and a missing row makes Rows[0] throw.
            this.kod_fu = ds.Tables[0].Rows[0]["kod_fu"].ToString();
            this.popis = ds.Tables[0].Rows[0]["popis"].ToString();
            this.plny_popis = ds.Tables[0].Rows[0]["plny_popis"].ToString();
            this.ID = ds.Tables[0].Rows[0]["id"].ToString();
            // The date is turned into text in the current culture's format before the implicit
            // conversion to DBDateTime, so a load relies on that conversion reading the same
            // format back.
            this.platnostOd = ds.Tables[0].Rows[0]["platnostOd"].ToString();
            this.platnostDo = ds.Tables[0].Rows[0]["platnostDo"].ToString();
        }

        /// <summary>
        /// Ulozi tabulku do SQL.
        /// </summary>
        public override void ServerSave() {
            DataSetMain ds = FillEmpty();

            DataRow dr = ds.Tables[0].Rows[0];
            // All five fields must be non-null here, because .Value is read from each one.
            dr["kod_fu"] = this.kod_fu.Value;
            dr["popis"] = this.popis.Value;
            dr["plny_popis"] = this.plny_popis.Value;
            dr["platnostOd"] = this.platnostOd.Value;
            dr["platnostDo"] = this.platnostDo.Value;

            // Unlike the other record classes shown, this save changes no cache version.
            SaveDataSet(ds);
        }

        #endregion

        #region Public properties

        public DBString Kod_fu {
            // A denied read returns DBString.AccessDeny, and a denied write is silently dropped.
            get { return IsAccessRead("kod_fu") ? this.kod_fu : DBString.AccessDeny; }
            set { if (IsAccessWrite("kod_fu")) this.kod_fu = value; }
        }

        public DBString Popis {
            get { return IsAccessRead("popis") ? this.popis : DBString.AccessDeny; }
            set { if (IsAccessWrite("popis")) this.popis = value; }
        }

        public DBString Plny_popis {
            get { return IsAccessRead("plny_popis") ? this.plny_popis : DBString.AccessDeny; }
            set { if (IsAccessWrite("plny_popis")) this.plny_popis = value; }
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
