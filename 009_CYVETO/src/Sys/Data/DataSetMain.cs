using System;
using System.Data;//DataSet
using System.ComponentModel;//ISupportInitialize
using System.Runtime.Serialization;//Serializable

namespace CYVETO.Sys.Data
{
    /// <summary>
    /// Summary description for DataSetMain.
    /// </summary>
    [Serializable()]
    public class DataSetMain : DataSet
    {
        /// <summary>
        /// V remotově volaných metodách je nutné konvertovat datasety do binářního formátu (nastavit RemotingFormat) a 
        /// datové položky nenastavovat pole DataTimeMode (z důvodu výkonu).
        /// </summary>
        public static void SetDataSetRemotingFormatToBinary(DataSet ds)
        {
            // https://docs.microsoft.com/en-us/dotnet/api/system.data.dataset.remotingformat?view=netframework-4.8
            // Within a .NET remoting session, the DataSet and DataTable objects use XML serialization so as to pass between server and client. This serialization mechanism has some inefficiencies, especially when you use .NET remoting to pass objects through a firewall or across process boundaries.

            if (ds != null)
            {
                // Binary remoting format must be set on the data set itself; it applies to all
                // tables it contains when serialized.
                ds.RemotingFormat = System.Data.SerializationFormat.Binary;    // https://stackoverflow.com/questions/3637637/dataset-remotingformat-property-binary-and-performance

                // Empty data sets or tables skip the column loop; null input does nothing at all.
                if (ds.Tables.Count > 0)
                {
                    foreach (System.Data.DataTable item in ds.Tables)
                    {
                        if (item.Columns.Count > 0)
                        {
                            foreach (System.Data.DataColumn column in item.Columns)
                            {
                                // https://docs.microsoft.com/en-us/dotnet/api/system.data.datacolumn.datetimemode?view=netframework-4.8
                                // Affects binary serialization performance (DataSet.RemotingFormat = SerializationFormat.Binary) if changed after the DataTable contains data.
                                // Attempts to set this property after the table has data (rows) will throw an ArgumentException with the message:
                                // Cannot change DateTimeMode from '<old value>' to '<new value>' once the table has data.
                                if (column.DataType == typeof(System.DateTime))
                                { // https://stackoverflow.com/questions/6643092/datatable-column-datetimemode-change-on-datatable-size
                                    // DataSetDateTime.Unspecified = The Kind property will be unspecified for all DateTime values in the Value sequence.
                                    // https://docs.microsoft.com/en-us/dotnet/api/system.data.datasetdatetime?view=netframework-4.8
                                    column.DateTimeMode = DataSetDateTime.Unspecified;
                                }
                            }
                        }
                    }
                }
            }
        }

        public DataSetMain()
        {
        }

        protected DataSetMain(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        private void InitializeComponent()
        {
            ((ISupportInitialize)(this)).BeginInit();
            // 
            // dsMain
            // 
            Locale = new System.Globalization.CultureInfo("cs-CZ");
            ((ISupportInitialize)(this)).EndInit();
        }

        /// <summary>
        /// Bere 1 tabulku v datasetu a vraci jeji 1 radek
        /// </summary>
        /// <param name="cisloRadku">cislo radku (-1 - pole musi byt prazdne)</param>
        /// <returns></returns>
        public DataRow GiveMeDataRow(int cisloRadku)
        {
            // Returns null when the data set has no tables or the first table has too few rows.
            DataRow r = null;
            if (cisloRadku >= 0 && Tables.Count > 0 && Tables[0].Rows.Count > cisloRadku)
            {
                // A negative index returns null without touching Rows[].
                r = Tables[0].Rows[cisloRadku];
            }
            return r;
        }

        /// <summary>
        /// Vraci DataRow polozku. V pripade ze se jedna o novou polozku 
        /// tak ji do tabulky i prida a nastavi hodnotu ID.
        /// </summary>
        /// <param name="TableName">Nazev tabulky</param>
        /// <param name="UID">UID polozky</param>
        /// <returns>DataRow hledant polozky</returns>
        public DataRow GetDataRow(string TableName, string UID)
        {
            DataRow r;
            DataTable tabulka = this.Tables[TableName];
            // A detached new row is created up front and only added to the table when no existing
            // row matches.
            r = tabulka.NewRow();
            //convert na lower - kvuli porovnavani v DB
            UID = UID.ToLower();
            foreach (DataRow rr in tabulka.Rows)
            {
                rr["ID"].ToString();
                // The first matching row wins; duplicates later in the table are never returned.
                if (rr["ID"].ToString().ToLower() == UID)
                {
                    r = rr;
                    break;
                }
            }
            //pokud nebyl ID nalezen a tak jej prirazej a pripoj uplne na konec.....
            if (!r["ID"].ToString().ToLower().Equals(UID))
            {
                // The row is added before ID is set, so constraints on ID are checked when the
                // value is assigned to an attached row.
                tabulka.Rows.Add(r);
                r["ID"] = UID;
            }
            return r;
        }

        /// <summary>
        /// Inkrementuje verzi pri zmene polozky
        /// </summary>
        /// <param name="TableName"></param>
        public void IncVersion(string TableName)
        {
            int hodnota = 0;
            // The count is taken once so rows appended during the loop are not visited.
            int numRows = Tables[TableName].Rows.Count;
            int i = 0;
            //protoze se bude pouzivat tabulka, kde pridavam radek
            //nelze pouzit foreach, aby se v ni nebloudilo. 
            for (i = 0; i < numRows; i++)
            {
                if (Tables[TableName].Rows[i].RowState == DataRowState.Modified)
                {
                    // A row whose lastVersion is DBNull starts at version 1; otherwise the stored
                    // value is parsed and raised by one, e.g. 4 becomes 5.
                    if (Tables[TableName].Rows[i]["lastVersion"] == Convert.DBNull)
                    {
                        hodnota = 1;
                    }
                    else
                    {
                        // A lastVersion that is not an integer string makes int.Parse throw and
                        // stops the loop part way.
                        hodnota = int.Parse(Tables[TableName].Rows[i]["lastVersion"].ToString())
                            + 1;
                    }
                    Tables[TableName].Rows[i]["lastVersion"] = hodnota;
                }
            }
        }

        /// <summary>
        /// Nastavuje Guid, v situace, kdy je novy a GUID neni vyplnen..rozhodnuto 
        /// o STATU z datasetu
        /// </summary>
        /// <param name="TableName"></param>
        public void SetGuid(string TableName)
        {
            int numRows = Tables[TableName].Rows.Count;
            int i = 0;
            //protoze se bude pouzivat tabulka, kde pridavam radek
            //nelze pouzit foreach, aby se v ni nebloudilo.
            for (i = 0; i < numRows; i++)
            {
                // Only rows in Added state get an ID and version; modified or unchanged rows keep
                // theirs.
                if (Tables[TableName].Rows[i].RowState == DataRowState.Added)
                {
                    //nastaveni verze
                    if (Tables[TableName].Rows[i]["id"] == DBNull.Value)
                    {
                        // An existing non-null id is kept; only empty ones get a new Guid.
                        Tables[TableName].Rows[i]["id"] = Guid.NewGuid();
                    }
                    // Every added row is reset to version 1, even if it already held another
                    // value.
                    Tables[TableName].Rows[i]["lastVersion"] = 1;
                }
            }
        }
    }
}
