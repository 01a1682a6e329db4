/*
 * Holds one row of "_KodyRpd": a code, a short and a full description and a validity range, plus
 * the base ID. ServerLoad reads the first row of the dataset from LoadDataset into the fields.
 * ServerSave fills the row from FillEmpty with the same fields and passes it to SaveDataSet. Each
 * public property checks IsAccessRead or IsAccessWrite with its column name, whereas load and save
 * use the fields directly.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.Sys.Data;
using CYVETO.EDS;
using CYVETO.EDS.Base;


namespace CYVETO.EDS.Ciselniky
{
    /// <summary>
    /// Číselník RPD.
    /// </summary>
    [Serializable]
    public class cKodRpd : cIsprofinCommunication
    {
        /// <summary>
        /// Each field holds the column of the same name. ServerLoad and ServerSave use these names
        /// as column keys, and the properties use them as access keys.
        /// </summary>
        private DBString kod_rpd;
        private DBString popis;
        private DBString plny_popis;
        private DBDateTime platnostOd;
        private DBDateTime platnostDo;


        public cKodRpd(DBGuid sId)
            : base(sId)
        { }

        #region  implementace abstraktních metod

        public override string SQLObjectName
        {
            get { return "_KodyRpd"; }
        }

        public override void ServerLoad(string Guid)
        {
            // Every column goes through ToString and the field type's implicit conversion from
            // string, and an empty result set makes Rows[0] throw.
            DataSet tmpData = LoadDataset(Guid);
            kod_rpd = tmpData.Tables[0].Rows[0]["kod_rpd"].ToString();
            popis = tmpData.Tables[0].Rows[0]["popis"].ToString();
            plny_popis = tmpData.Tables[0].Rows[0]["plny_popis"].ToString();
            ID = tmpData.Tables[0].Rows[0]["id"].ToString();
            platnostOd = tmpData.Tables[0].Rows[0]["platnostOd"].ToString();
            platnostDo = tmpData.Tables[0].Rows[0]["platnostDo"].ToString();

        }


        public override void ServerSave()
        {
            DataSetMain tmpData = FillEmpty();
            //Nahrani do schématu
            DataRow tmpR = tmpData.Tables[0].Rows[0];
            // The id column is not written here, so the key of the saved row comes from FillEmpty
            // and SaveDataSet.
            tmpR["kod_rpd"] = kod_rpd.Value;
            tmpR["popis"] = popis.Value;
            tmpR["plny_popis"] = plny_popis.Value;
            tmpR["platnostOd"] = platnostOd.Value;
            tmpR["platnostDo"] = platnostDo.Value;
            SaveDataSet(tmpData);
        }

        #endregion

        public DBString Kod_rpd
        {
            get
            {
                // A denied read returns the DBString AccessDeny marker instead of the stored
                // value.
                if (IsAccessRead("kod_rpd"))
                    return kod_rpd;

                return (DBString)DBString.AccessDeny;
            }
            set
            {
                // A denied write leaves the field as it was and raises no error.
                if (IsAccessWrite("kod_rpd"))
                    kod_rpd = value;
            }
        }
        public DBString Popis
        {
            get
            {
                if (IsAccessRead("popis"))
                    return popis;

                return (DBString)DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("popis"))
                    popis = value;
            }
        }
        public DBString Plny_popis
        {
            get
            {
                // The full description is checked under its own key, separately from popis.
                if (IsAccessRead("plny_popis"))
                    return plny_popis;

                return (DBString)DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("plny_popis"))
                    plny_popis = value;
            }
        }
        public DBDateTime PlatnostOd
        {
            get
            {
                if (IsAccessRead("platnostOd"))
                    return platnostOd;

                return (DBDateTime)DBDateTime.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("platnostOd"))
                    platnostOd = value;
            }
        }
        public DBDateTime PlatnostDo
        {
            get
            {
                if (IsAccessRead("platnostDo"))
                    return platnostDo;

                return (DBDateTime)DBDateTime.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("platnostDo"))
                    platnostDo = value;
            }
        }
    }
}
