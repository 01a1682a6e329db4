/*
 * Holds one record of a user transaction: the transaction name, login and user name, save time,
 * duration and call count. ServerLoadMDA fetches the row by key and converts each column from its
 * string form into the field's DB type. ServerSaveMDA copies the fields into the row from
 * FillEmpty and passes it to SaveDataSet. Public properties gate each field with IsAccessRead and
 * IsAccessWrite.
 */
using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework.Exceptions;
using System.Windows.Forms;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    ///  Implementuje BusinessObject pro konceptuální typ "cUserTransactions".
    /// </summary>
    [Serializable]
    public class cUserTransactions : SmallBaseObject  {
        #region Atributy
        private DBString userTransaction;
        private DBString loginName;
        private DBString userName;
        private DBDateTime saved;
        /// <summary>
        /// Stored as DBDecimal. When loaded, it is parsed from the column's string form.
        /// </summary>
        private DBDecimal duration;
        private DBInt callsCount;
        #endregion

        #region Construktor
        /// <summary>
        /// Konstruktor, kterým je objekt identifikován primárním klíčem.
        /// </summary>
        /// Primární klíč objektu.
        public cUserTransactions(DBGuid sId)
            : base(sId) {
        }
        #endregion

        #region Implementace abstraktní třídy
        public override string SQLObjectName
        {
            get { return "cUserTransactions"; }
        }

        /// <summary>
        /// Implementace funkce pro načtení objektu ze serveru.
        /// </summary>
        /// Primární klíč načítaného objektu.
        protected override void ServerLoadMDA(string Guid) {
            // Reads Rows[0] of table 0 without a count check. A key with no matching row throws
            // IndexOutOfRangeException, and the fields keep their earlier values.
            DataSet objDataset = LoadDataset(Guid);
            ID = objDataset.Tables[0].Rows[0]["id"].ToString();
            this.userTransaction = (DBString)objDataset.Tables[0].Rows[0]["userTransaction"].ToString();
            this.loginName = (DBString)objDataset.Tables[0].Rows[0]["loginName"].ToString();
            this.userName = (DBString)objDataset.Tables[0].Rows[0]["userName"].ToString();
            this.saved = (DBDateTime)objDataset.Tables[0].Rows[0]["saved"].ToString();
            // Both numeric columns are converted from text. How DBDecimal and DBInt handle an
            // empty string, which is what a DBNull column gives, decides what the fields hold.
            this.duration = (DBDecimal)objDataset.Tables[0].Rows[0]["duration"].ToString();
            this.callsCount = (DBInt)objDataset.Tables[0].Rows[0]["callsCount"].ToString();
        }

        /// <summary>
        /// Implementace funkce pro uložení objektu na server.
        /// </summary>
        protected override void ServerSaveMDA() {
            // The ID is not written. Only the six attribute columns go into the first row from
            // FillEmpty, and each field's Value is read, so every field must be assigned before
            // saving.
            DataSetMain objDataset = FillEmpty();
            DataRow edRow = objDataset.Tables[0].Rows[0];
            edRow["userTransaction"] = this.userTransaction.Value;
            edRow["loginName"] = this.loginName.Value;
            edRow["userName"] = this.userName.Value;
            edRow["saved"] = this.saved.Value;
            edRow["duration"] = this.duration.Value;
            edRow["callsCount"] = this.callsCount.Value;
            base.SaveDataSet(objDataset);
         }
        #endregion

        #region Element access

        #region Atributy userTransaction
        /// <summary>
        /// Every property below drops writes silently when IsAccessWrite denies the column. When
        /// IsAccessRead denies it, the getter returns the type's AccessDeny marker instead of the
        /// stored value.
        /// </summary>
        public DBString UserTransaction {
            set {
                if (IsAccessWrite("userTransaction"))
                    userTransaction = value;
            }
            get {
                if (IsAccessRead("userTransaction"))
                    return this.userTransaction;
                return (DBString)DBString.AccessDeny; 
            }
        }
        #endregion

        #region Atributy loginName
        public DBString LoginName {
            set {
                if (IsAccessWrite("loginName"))
                    loginName = value;
            }
            get {
                if (IsAccessRead("loginName"))
                    return this.loginName;
                return (DBString)DBString.AccessDeny; 
            }
        }
        #endregion

        #region Atributy userName
        public DBString UserName {
            set {
                if (IsAccessWrite("userName"))
                    userName = value;
            }
            get {
                if (IsAccessRead("userName"))
                    return this.userName;
                return (DBString)DBString.AccessDeny; 
            }
        }
        #endregion

        #region Atributy saved
        public DBDateTime Saved {
            set {
                if (IsAccessWrite("saved"))
                    saved = value;
            }
            get {
                if (IsAccessRead("saved"))
                    return this.saved;
                return (DBDateTime)DBDateTime.AccessDeny; 
            }
        }
        #endregion

        #region Atributy duration
        public DBDecimal Duration {
            set {
                if (IsAccessWrite("duration"))
                    duration = value;
            }
            get {
                if (IsAccessRead("duration"))
                    return this.duration;
                return (DBDecimal)DBDecimal.AccessDeny; 
            }
        }
        #endregion

        #region Atributy callsCount
        public DBInt CallsCount {
            set {
                if (IsAccessWrite("callsCount"))
                    callsCount = value;
            }
            get {
                if (IsAccessRead("callsCount"))
                    return this.callsCount;
                return (DBInt)DBInt.AccessDeny; 
            }
        }
        #endregion

        #endregion
    }
}
