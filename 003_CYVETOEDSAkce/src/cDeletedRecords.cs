/*
 * Holds one row of deleted-record data as typed fields and moves it between the database and the
 * object. ServerLoad fills every field from the first row that the base class's LoadDataset
 * returns. ServerSave copies the fields into the empty row supplied by FillEmpty and passes that
 * data set to SaveDataSet. The public properties guard each field with a read or write check keyed
 * by its column name. Load and save use the fields directly, so those checks apply only to callers
 * that go through the properties.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using System.Resources;
using CYVETO.CYVETOCommunication.XMLSerialization;
using CYVETO.CYVETOAccess;


namespace CYVETO.EDS.Akce
{
    /// <summary>
    /// [Serializable] lets runtime formatters serialize instances, which also requires every field
    /// type, including the DB wrapper types declared below, to be serializable.
    /// </summary>
    [Serializable()]
    public class cDeletedRecords : CYVETO.EDS.Base.cIsprofinCommunicationBezHistorie
    {
        private DBDateTime datum;
        private DBString loginName;
        private DBString sqlObjectName;
        private DBString columnsString;
        /// <summary>
        /// lastVersion is loaded and saved like any other column; nothing in this class increments
        /// or compares it.
        /// </summary>
        private DBInt lastVersion;

        public cDeletedRecords(DBGuid sId)
            : base(sId) { }
	
        public override string SQLObjectName
        {
            get { return "cDeletedRecords"; }
        }

        /// <summary>
        /// Reads row 0 of table 0 without checking the row count, so a Guid with no matching row
        /// makes Rows[0] throw IndexOutOfRangeException before any field is set. Each column value
        /// is turned into text with ToString and then assigned, which relies on each wrapper type
        /// converting implicitly from string.
        /// </summary>
        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            this.ID = ds.Tables[0].Rows[0]["id"].ToString();
            datum = ds.Tables[0].Rows[0]["datum"].ToString();
            loginName = ds.Tables[0].Rows[0]["loginName"].ToString();
            sqlObjectName = ds.Tables[0].Rows[0]["sqlObjectName"].ToString();
            columnsString = ds.Tables[0].Rows[0]["columnsString"].ToString();
            lastVersion = ds.Tables[0].Rows[0]["lastVersion"].ToString();
        }

        /// <summary>
        /// Only the five data columns are written into the row; the id column is not assigned in
        /// this method.
        /// </summary>
        public override void ServerSave()
        {
            CYVETO.Sys.Data.DataSetMain erc = FillEmpty();
            DataRow row = erc.Tables[0].Rows[0];
            row["datum"] = this.datum.Value;
            row["loginName"] = this.loginName.Value;
            row["sqlObjectName"] = this.sqlObjectName.Value;
            row["columnsString"] = this.columnsString.Value;
            row["lastVersion"] = this.lastVersion.Value;
            SaveDataSet(erc);
        }

        //vlastnosti Objektu Smazané záznamy
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce [datum]
        ///</summary>
        public DBDateTime Datum
        {
            get
            {
                // A denied read does not throw; the caller receives the DBDateTime.AccessDeny
                // marker in place of the stored value.
                if (IsAccessRead("datum"))
                    return datum;
                else
                    return DBDateTime.AccessDeny;
            }
            set
            {
                // A denied write is dropped without notice, so the field keeps its old value and
                // the next ServerSave stores that old value.
                if (IsAccessWrite("datum"))
                    datum = value;
            }
        }
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce [loginName]
        ///</summary>
        public DBString LoginName
        {
            get
            {
                if (IsAccessRead("loginName"))
                    return loginName;
                else
                    return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("loginName"))
                    loginName = value;
            }
        }
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce [sqlObjectName]
        ///</summary>
        public DBString SqlObjectName
        {
            get
            {
                if (IsAccessRead("sqlObjectName"))
                    return sqlObjectName;
                else
                    return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("sqlObjectName"))
                    sqlObjectName = value;
            }
        }
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce [columnsString]
        ///</summary>
        public DBString ColumnsString
        {
            get
            {
                if (IsAccessRead("columnsString"))
                    return columnsString;
                else
                    return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("columnsString"))
                    columnsString = value;
            }
        }
        ///<summary>
        ///Vlastnost obsahující hodnotu sloupce [lastVersion]
        ///</summary>
        public DBInt LastVersion
        {
            get
            {
                if (IsAccessRead("lastVersion"))
                    return lastVersion;
                else
                    return DBInt.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("lastVersion"))
                    lastVersion = value;
            }
        }
    }
}
