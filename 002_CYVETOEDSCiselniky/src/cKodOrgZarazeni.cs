/*
 * Holds one row of the "_kodyOrgZarazeni" SQL object: a code, a description and a validity range,
 * plus the ID kept by the base class. ServerLoad copies the first row returned by LoadDataset into
 * the fields. ServerSave copies the fields into the row from FillEmpty and passes that row to
 * SaveDataSet. The public properties gate every read and write with IsAccessRead or IsAccessWrite,
 * keyed by the column name. ServerLoad and ServerSave use the fields directly and so bypass those
 * checks.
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
    public class cKodOrgZarazeni : cIsprofinCommunication
    {
        private DBString kod_orgZarazeni;
        private DBString popis;
        private DBDateTime platnostOd;
        private DBDateTime platnostDo;


        public cKodOrgZarazeni(DBGuid sId)
            : base(sId)
        { }

        #region  implementace abstraktních metod

        public override string SQLObjectName
        {
            get {return "_kodyOrgZarazeni"; }
        }

        public override void ServerLoad(string Guid)
        {
            // Only the first row of the first table is read, and a result with no rows makes
            // Rows[0] throw. Each column goes through ToString and then the field type's implicit
            // conversion, so date columns arrive as text formatted by the current culture.
            DataSet tmpData = LoadDataset(Guid);
            kod_orgZarazeni  = tmpData.Tables[0].Rows[0]["kod_orgZarazeni"].ToString();
            popis            = tmpData.Tables[0].Rows[0]["popis"].ToString();
            ID               = tmpData.Tables[0].Rows[0]["id"].ToString();
            platnostOd       = tmpData.Tables[0].Rows[0]["platnostOd"].ToString();
            platnostDo       = tmpData.Tables[0].Rows[0]["platnostDo"].ToString();

        }


        public override void ServerSave()
        {
            DataSetMain tmpData = FillEmpty();    
            //Nahrani do schématu
            DataRow tmpR = tmpData.Tables[0].Rows[0];
            // No id column is written; the record key is left to FillEmpty and SaveDataSet.
            tmpR["kod_orgZarazeni"]       = kod_orgZarazeni.Value;
            tmpR["popis"]                 = popis.Value;
            tmpR["platnostOd"]            = platnostOd.Value;
            tmpR["platnostDo"]            = platnostDo.Value;
            SaveDataSet(tmpData);
        }

        #endregion

        public DBString Kod_orgZarazeni
        {
            get
            {
                // A denied read does not throw but returns the AccessDeny marker, so callers must
                // check for it before using the value.
                if (IsAccessRead("kod_orgZarazeni"))
                    return kod_orgZarazeni;

                return (DBString)DBString.AccessDeny;
            }
            set
            {
                // A denied write is silently dropped and the field keeps its old value.
                if (IsAccessWrite("kod_orgZarazeni"))
                    kod_orgZarazeni = value;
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
