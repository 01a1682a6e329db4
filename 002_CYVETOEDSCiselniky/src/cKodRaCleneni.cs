/*
 * Maps one row of "_KodyRaCleneni": a code, a description, a charakter value, two Guid references
 * and a validity range, plus the base ID. ServerLoad fills every field from the first row that
 * LoadDataset returns. ServerSave writes the fields back into a row from FillEmpty before calling
 * SaveDataSet. cKodRaSeskupeni wraps an instance of this class, saves it before its companion
 * record and then links that record to this object's ID. Each property checks access by its column
 * name, returning AccessDeny on a denied read and ignoring a denied write.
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
    [Serializable]
    public class cKodRaCleneni : cIsprofinCommunication
    {
        private DBString kod_raCleneni;
        private DBString popis;
        private DBString charakter;

        /// <summary>
        /// Both Guid fields are plain columns of this row; they are loaded and saved like the text
        /// fields, and the rows they point to are not looked up.
        /// </summary>
        private DBGuid kodyRaCleneni_ID;
        private DBGuid kodyra_ID;
        private DBDateTime platnostOd;
        private DBDateTime platnostDo;


        public cKodRaCleneni(DBGuid sId)
            : base(sId)
        { }

        #region  implementace abstraktních metod

        public override string SQLObjectName
        {
            get { return "_KodyRaCleneni"; }
        }

        public override void ServerLoad(string Guid)
        {
            // Values pass through ToString, so Guid columns arrive as text and are turned back
            // into DBGuid by the field type's implicit conversion. If the result has no rows,
            // Rows[0] throws before any field changes.
            DataSet tmpData = LoadDataset(Guid);
            kod_raCleneni = tmpData.Tables[0].Rows[0]["kod_raCleneni"].ToString();
            popis = tmpData.Tables[0].Rows[0]["popis"].ToString();
            charakter = tmpData.Tables[0].Rows[0]["charakter"].ToString();
            kodyRaCleneni_ID = tmpData.Tables[0].Rows[0]["kodyRaCleneni_ID"].ToString();
            kodyra_ID = tmpData.Tables[0].Rows[0]["kodyra_ID"].ToString();
            // The id column feeds the base ID, which cKodRaSeskupeni reads after saving this
            // object to link its year record.
            ID = tmpData.Tables[0].Rows[0]["id"].ToString();
            platnostOd = tmpData.Tables[0].Rows[0]["platnostOd"].ToString();
            platnostDo = tmpData.Tables[0].Rows[0]["platnostDo"].ToString();
            
        }


        public override void ServerSave()
        {
            DataSetMain tmpData = FillEmpty();
            //Nahrani do schématu
            DataRow tmpR = tmpData.Tables[0].Rows[0];
            // Only data columns are set; the id column is left as FillEmpty prepared it.
            tmpR["kod_raCleneni"] = kod_raCleneni.Value;
            tmpR["popis"] = popis.Value;
            tmpR["charakter"] = charakter.Value;
            tmpR["kodyRaCleneni_ID"] = kodyRaCleneni_ID.Value;
            tmpR["kodyra_ID"] = kodyra_ID.Value;
            tmpR["platnostOd"] = platnostOd.Value;
            tmpR["platnostDo"] = platnostDo.Value;
            SaveDataSet(tmpData);
        }

        #endregion

        public DBString Kod_raCleneni
        {
            get
            {
                // A denied read returns the AccessDeny marker rather than throwing.
                if (IsAccessRead("kod_raCleneni")) return kod_raCleneni;

                return (DBString)DBString.AccessDeny;
            }
            set
            {
                // A denied write is dropped without error, so the setter gives the caller no sign
                // of whether the value was stored.
                if (IsAccessWrite("kod_raCleneni"))
                    kod_raCleneni = value;
            }
        }
        /// <summary>
        /// Název kód rozpočtové skupiny.
        /// </summary>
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
        public DBString Charakter
        {
            get
            {
                if (IsAccessRead("charakter"))
                    return charakter;

                return (DBString)DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("charakter"))
                    charakter = value;
            }
        }

        public DBGuid KodyRaCleneni_ID
        {
            get
            {
                if (IsAccessRead("kodyRaCleneni_ID"))
                    return kodyRaCleneni_ID;

                return (DBGuid)DBGuid.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("kodyRaCleneni_ID"))
                    kodyRaCleneni_ID = value;
            }
        }
        public DBGuid KodyRa_ID
        {
            get
            {
                // The access key follows the lowercase column name kodyra_ID, not the property's
                // casing KodyRa_ID.
                if (IsAccessRead("kodyra_ID"))
                    return kodyra_ID;

                return (DBGuid)DBGuid.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("kodyra_ID"))
                    kodyra_ID = value;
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
