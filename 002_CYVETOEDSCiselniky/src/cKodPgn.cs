/*
 * Maps one row of the "_KodyPgn" SQL object onto DB-typed fields. ServerLoad takes the first row
 * of the first table from LoadDataset and copies each column into a field. ServerSave fills the
 * row that FillEmpty returns from those fields and passes the dataset to SaveDataSet. The public
 * properties sit in front of the fields and check per-column rights through IsAccessRead and
 * IsAccessWrite.
 */
namespace CYVETO.EDS.Ciselniky
{
    using System;
    using System.Data;
    using CYVETO.Sys.Data;
    using CYVETO.CYVETOFramework;
    using CYVETO.EDS.Base;
    [Serializable]
    public class cKodPgn : cIsprofinCommunication
    {
        #region Members

        /// <summary>
        /// Fields declared with no access modifier are private by default, the same as the two that
        /// say so.
        /// </summary>
        DBString kod_ka;
        DBString kod_pg;
        DBString popis;
        DBString plny_popis;
        private DBDateTime platnostOd;
        private DBDateTime platnostDo;

        #endregion

        public cKodPgn(DBGuid sId): base(sId)
        {
        }

        public override string SQLObjectName
        {
            get { return "_KodyPgn"; }
        }

        #region Serializace

        /// <summary>
        /// Serialize na serveru
        /// </summary>
        public override void ServerLoad(string Guid)
        {
            DataSet ObjDataSet = LoadDataset(Guid);

            // Each column is converted with ToString and then assigned to a DB-typed field, so a
            // DBNull arrives as an empty string. If the table has no rows, Rows[0] throws.
            kod_ka = ObjDataSet.Tables[0].Rows[0]["kod_ka"].ToString();
            kod_pg = ObjDataSet.Tables[0].Rows[0]["kod_pg"].ToString();
            popis = ObjDataSet.Tables[0].Rows[0]["popis"].ToString();
            plny_popis = ObjDataSet.Tables[0].Rows[0]["plny_popis"].ToString();

            ID = ObjDataSet.Tables[0].Rows[0]["id"].ToString();
			platnostOd = ObjDataSet.Tables[0].Rows[0]["platnostOd"].ToString();
			platnostDo = ObjDataSet.Tables[0].Rows[0]["platnostDo"].ToString();



        }

        /// <summary>
        /// Serialize na serveru
        /// </summary>
        public override void ServerSave()
        {
            // Only the six field columns are written here. A column added to the class must be
            // added both here and in ServerLoad, or it will not round-trip.
            DataSetMain dataSet = FillEmpty();

            DataRow ObjRow = dataSet.Tables[0].Rows[0];

            ObjRow["kod_ka"] = kod_ka.Value;
            ObjRow["kod_pg"] = kod_pg.Value;
            ObjRow["popis"] = popis.Value;
            ObjRow["plny_popis"] = plny_popis.Value;

            ObjRow["platnostOd"] = platnostOd.Value;
            ObjRow["platnostDo"] = platnostDo.Value;

            SaveDataSet(dataSet);
        }

        #endregion

        public DBString Kod_ka
        {
            // A denied read returns the AccessDeny value instead of the stored field. A denied
            // write is dropped without an error. Every property below works this way.
            get { return IsAccessRead("kod_ka") ? kod_ka : DBString.AccessDeny; }
            set { if (IsAccessWrite("kod_ka")) { kod_ka = value; } }
        }
        public DBString Kod_pg
        {
            get { return IsAccessRead("kod_pg") ? kod_pg : DBString.AccessDeny; }
            set { if (IsAccessWrite("kod_pg")) { kod_pg = value; } }
        }
        public DBString Popis
        {
            get { return IsAccessRead("popis") ? popis : DBString.AccessDeny; }
            set { if (IsAccessWrite("popis")) { popis = value; } }
        }
        public DBString Plny_popis
        {
            get { return IsAccessRead("plny_popis") ? plny_popis : DBString.AccessDeny; }
            set { if (IsAccessWrite("plny_popis")) { plny_popis = value; } }
        }

        #region Platnost od do
 
        public DBDateTime PlatnostOd
        {
            get { return IsAccessRead("platnostOd") ? platnostOd : DBDateTime.AccessDeny; }
            set { if (IsAccessWrite("platnostOd")) { platnostOd = value; } }
        }

        public DBDateTime PlatnostDo
        {
            get { return IsAccessRead("platnostDo") ? platnostDo : DBDateTime.AccessDeny; }
            set { if (IsAccessWrite("platnostDo")) { platnostDo = value; } }
        }

        #endregion
    }
}
