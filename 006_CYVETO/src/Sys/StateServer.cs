using System;
using System.Data;
using System.IO;
using System.Text;
using CYVETO.CYVETOFramework;
using CYVETO.Prizpusobeni;

namespace CYVETO.Sys
{
    /// <summary>
    /// Statický přístup ke sdíleným tabulkám a semaforům state serveru (innerStateServerSingl).
    /// Řádky putují mezi klientem a serverem jako DataSet s jedním řádkem.
    /// Instance se registruje v CYVETOAplication jako IStateServer.
    /// </summary>
    public class StateServer : IStateServer
    {
        #region Semafor
        /// <summary>
        /// Klíče semaforů; každý musí být zaregistrován v innerStateServerSingl.keyAndId.
        /// </summary>
        public enum SemaforKey
        {
            EDS_Import,
            EDS_OdlozenyImport,
            Semafor_test,
            IISSP_Import,
            EDS_PrenosBanka,
            SynchroDat,
            VS_MesicniPridaniNaroku,
            Prenosy
        }

        /// <summary>
        /// Stav semaforu; hodnota je znak uložený ve sloupci cSemafor.state.
        /// </summary>
        public enum SemaforState
        {
            Neznamy = 'N',
            Locked = 'L',
            Unlocked = 'U',
            Down = 'D'
        }

        /// <summary>
        /// Výsledek dotazu na semafor.
        /// </summary>
        [Serializable]
        public class SemaforResult
        {
            public SemaforState State;
            public string Note;
        }

        public static bool NastavSemafor(SemaforKey key, SemaforState state, SemaforState currenState, TimeSpan lifetime)
        {
            return NastavSemafor(key, state, currenState, lifetime, null);
        }

        public static bool NastavSemafor(SemaforKey key, SemaforState state, SemaforState currenState, TimeSpan lifetime, string note)
        {
            return innerStateServerSingl_Proxy.NastavSemafor(key, state, currenState, lifetime, note);
        }

        public static SemaforState NastavSemaforVizPuvodni(SemaforKey key, SemaforState state, SemaforState currenState, TimeSpan lifetime)
        {
            return NastavSemaforVizPuvodni(key, state, currenState, lifetime, null);
        }

        public static SemaforState NastavSemaforVizPuvodni(SemaforKey key, SemaforState state, SemaforState currenState, TimeSpan lifetime, string note)
        {
            return innerStateServerSingl_Proxy.NastavSemaforVizPuvodni(key, state, currenState, lifetime, note);
        }

        public static SemaforResult ZjistiSemafor(SemaforKey key)
        {
            return innerStateServerSingl_Proxy.ZjistiSemafor(key);
        }
        #endregion

        #region Tabulky
        public static void InitializeTable(string tableName)
        {
            innerStateServerSingl_Proxy.InitializeTable(tableName);
        }

        /// <summary>
        /// Vrátí kopii řádku tabulky podle klíče (id), nebo null.
        /// </summary>
        public static DataRow GetDataRow(string tableName, object klic)
        {
            return getDataRowFromDataSet(innerStateServerSingl_Proxy.GetDataRow(tableName, klic));
        }

        /// <summary>
        /// Vrátí kopii řádku tabulky podle klíče (id); když řádek není a new_row je true, vrátí nový prázdný řádek.
        /// </summary>
        public static DataRow GetDataRow(string tableName, object klic, bool new_row)
        {
            return getDataRowFromDataSet(innerStateServerSingl_Proxy.GetDataRow(tableName, klic, new_row));
        }

        DataRow IStateServer.GetDataRow(string tableName, object klic)
        {
            return GetDataRow(tableName, klic);
        }

        public static void SetValue(string tableName, string columnName, object klic, object value)
        {
            innerStateServerSingl_Proxy.SetValue(tableName, columnName, klic, value);
        }

        /// <summary>
        /// Zapíše řádek do tabulky (podle sloupce id vloží nebo přepíše).
        /// </summary>
        public static void InsertUpdateDataRow(string tableName, DataRow dr)
        {
            innerStateServerSingl_Proxy.InsertUpdateDataRow(tableName, getDataSetFromDataRow(dr));
        }

        public static void DeleteDataRow(string tableName, object _id)
        {
            innerStateServerSingl_Proxy.DeleteDataRow(tableName, _id);
        }

        public static DataTable GetDataTableCopy(string tableName)
        {
            DataSet ds = innerStateServerSingl_Proxy.GetDataTableCopy(tableName);
            return ds.Tables[0];
        }

        /// <summary>
        /// Zapíše obsah tabulky do odhlasovani.txt, když je zapnuto logování odhlašování.
        /// </summary>
        public static void TempZalogujTabulku(DataTable tbl, string kde)
        {
            if (CYVETO.CYVETOFramework.Enviroment.LogujOdhlasovani && tbl != null)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("{0} now: {1} | table: {2} | rows: {3}\r\n", kde, DateTime.Now, tbl.TableName, tbl.Rows.Count);
                foreach (DataRow dr in tbl.Rows)
                {
                    if (dr.RowState == DataRowState.Deleted) continue;
                    sb.Append("    ");
                    sb.Append(String.Join(" | ", Array.ConvertAll(dr.ItemArray, delegate(object o) { return Convert.ToString(o); })));
                    sb.Append("\r\n");
                }
                try
                {
                    File.AppendAllText(Path.Combine(CYVETO.CYVETOFramework.Enviroment.GetAppPath(), "odhlasovani.txt"), sb.ToString());
                }
                catch { }
            }
        }
        #endregion

        #region Převody řádek <-> DataSet
        /// <summary>
        /// Zabalí řádek do DataSetu s jednou tabulkou stejného schématu (null pro null).
        /// </summary>
        public static DataSet getDataSetFromDataRow(DataRow dr)
        {
            if (dr == null) return null;
            // Kopie slouží jen k přenosu: bez klíče a omezení, aby šel přenést i nový řádek bez id.
            DataTable dt = dr.Table.Clone();
            dt.PrimaryKey = null;
            dt.Constraints.Clear();
            foreach (DataColumn dc in dt.Columns)
            {
                dc.AllowDBNull = true;
                dc.ReadOnly = false;
            }
            DataRow drNew = dt.NewRow();
            drNew.ItemArray = dr.ItemArray;
            dt.Rows.Add(drNew);
            DataSet ds = new DataSet();
            ds.Tables.Add(dt);
            return ds;
        }

        /// <summary>
        /// Vrátí první řádek první tabulky, nebo null.
        /// </summary>
        public static DataRow getDataRowFromDataSet(DataSet ds)
        {
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0) return null;
            return ds.Tables[0].Rows[0];
        }
        #endregion
    }
}
