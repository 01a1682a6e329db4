using System;
using System.Data;
using System.Collections;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.CYVETODataProviders;

namespace CYVETO.WinControls.Agendy
{
    /// <summary>
    /// objekt, ktery stahuje data pro Seznamy pomoci DataProvidru
    /// </summary>
    public class DataProSeznam : IDataSource
    {
        /// <summary>
        /// nazev SQL objektu v databazi, ktery vraci data do seznamu
        /// </summary>
        protected string sqlObjectName = null;
        /// <summary>
        /// where podminka, kterou je mozne nastavit v IDE
        /// </summary>
        protected string where = null;
        /// <summary>
        /// session id
        /// </summary>
        protected DBGuid sessionId;
        /// <summary>
        /// promenna, kterou je mozne pouzit pro nacitani jednoho odkazu(objektu), pokud procedura s timto ID umi pracovat
        /// </summary>
        protected string id = null;
        /// <summary>
        /// hashtabulka na parametry
        /// </summary>
        protected Hashtable additionalParms = new Hashtable();
        /// <summary>
        /// klonovani objektu - vhodne kdyz mame u sebe base objekt, ktery pouzivame v datechSeznamu na ruzne automaticke naplnovani maleho datagridu
        /// </summary>
        /// <returns></returns>
        public DataProSeznam Clone()
        {
            // The where text, the parameter copy and the connection flag are carried over; id,
            // schema caching and AfterLoadTable handlers are not.
            DataProSeznam tmp = new DataProSeznam(this.sqlObjectName, this.sessionId);
            tmp.Where = this.where;
            // Hashtable.Clone is shallow, so parameter values that are reference objects are
            // shared with the original.
            tmp.AdditionalParms = (Hashtable)this.additionalParms.Clone();
            tmp.PermanentConnection = this.permanentConnection;
            return tmp;
        }
        /// <summary>
        /// odebere hodnotu z hashtable addidionalParms
        /// </summary>
        /// <param name="key"></param>
        public void RemoveKeyFromHashTable(string key)
        {
            if (this.additionalParms == null)
                return;
            if (!this.additionalParms.Contains(key))
                return;

            this.additionalParms.Remove(key);
            // Reassigning the same table has no effect; removal already happened in place.
            this.additionalParms = additionalParms;
        }
        /// <summary>
        /// pro upresneni nastavi AdditionalParms
        /// </summary>
        /// <param name="klic"></param>
        /// <param name="val"></param>
        public void PridejAdditionalParms(string klic, object val)
        {
            // Empty or null keys are ignored silently; an existing key is overwritten rather than
            // duplicated.
            if (klic == null || klic == "")
                return;

            if (this.additionalParms == null)
                this.additionalParms = new Hashtable();

            if (this.additionalParms.ContainsKey(klic))
            {
                this.additionalParms[klic] = val;
                return;
            }
            this.additionalParms.Add(klic, val);
        }
        /// <summary>
        /// konstruktor
        /// </summary>
        public DataProSeznam()
            : base()
        {

        }
        /// <summary>
        /// konstruktor
        /// </summary>
        public DataProSeznam(string jmenoProcedury, DBGuid sId)
        {
            this.sqlObjectName = jmenoProcedury;
            this.sessionId = sId;
        }


        /// <summary>
        /// jmeno procedury s tabelou, kterou chceme naplnit v LightGridu
        /// </summary>
        public virtual string SQLObjectName
        {
            get { return sqlObjectName; }
            set { sqlObjectName = value; }
        }
        /// <summary>
        /// Where condition of the SQL query on the database server
        /// </summary>
        /// <remarks>
        /// For security reasons use please WHERE condition in the database server and not
        /// on the client machine
        /// </remarks>
        public virtual string Where
        {
            get { return where; }
            set { where = value; }
        }
        /// <summary>
        /// HashTable of AdditionalParms
        /// </summary>
        public Hashtable AdditionalParms
        {
            get { return additionalParms; }
            set { additionalParms = value; }
        }
        /// <summary>
        /// SessionId - which is used in DataReader class
        /// </summary>
        public DBGuid SessionId
        {
            get { return sessionId; }
            set { sessionId = value; }
        }
        /// <summary>
        /// ID value for accesing individual instance of the sqlObject
        /// in WinControlu System Container class is used
        /// </summary>
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// pri instanciaci DataReaderu jestli se ma DataTable schema cachovat SessionContextu na Clientu (default = true)
        /// </summary>
        private bool cacheDataTableSchema = true;
        /// <summary>
        /// pri instanciaci DataReaderu jestli se ma DataTable schema cachovat SessionContextu na Clientu
        /// </summary>
        public bool CacheDataTableSchema
        {
            get { return this.cacheDataTableSchema; }
            set { this.cacheDataTableSchema = value; }
        }




        /// <summary>
        /// provede refresh dat
        /// </summary>
        /// <returns></returns>
        public virtual System.Data.DataTable LoadTable()
        {
            System.Data.DataTable retVal = this.LoadTable(null);
            return retVal;
        }
        /// <summary>
        /// provede refresh dat
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public virtual System.Data.DataTable LoadTable(string guid)
        {
            // An explicit guid wins; id is used only when the caller passes null.
            if (this.id != null && guid == null)
                guid = this.id;
            System.Data.DataTable retVal;
            retVal = CYVETO.CYVETOFramework.CYVETODataCommunication.GetDataTableFromDataStore(this.sqlObjectName, this.sessionId, guid, this.where, CYVETODataCommunication.GetCYVETODataProviderParametersFromHashTable(this.additionalParms));
            // Handlers receive the table by ref and may replace what LoadTable returns.
            this.vyvolejAfterLoadTableEvent(ref retVal);
            return retVal;
        }
        /// <summary>
        /// jestli se ma provadet vse na serveru a spojeni je stale, spolu s load dat, take default
        /// </summary>
        protected bool permanentConnection = true;
        /// <summary>
        /// jestli se ma provadet vse na serveru a spojeni je stale, spolu s load dat, take default
        /// </summary>
        public virtual bool PermanentConnection
        {
            get { return permanentConnection; }
            set { permanentConnection = value; }
        }

        #region AfterLoadTable delegate + event
        /// <summary>
        /// delegat dedikovany udalosti AfterLoadTable
        /// </summary>
        /// <param name="tabulka"></param>
        public delegate void AfterLoadDelegate(ref System.Data.DataTable tabulka);
        /// <summary>
        /// udalost vyvolana po Load dat do datatable
        /// </summary>
        public event AfterLoadDelegate AfterLoadTable;
        /// <summary>
        /// vola udalost AfterLoadTable
        /// </summary>
        protected void vyvolejAfterLoadTableEvent(ref System.Data.DataTable data)
        {
            // Handlers run in subscription order, each seeing the table left by the previous one.
            if (this.AfterLoadTable != null)
                this.AfterLoadTable(ref data);
        }
        #endregion
    }
}
