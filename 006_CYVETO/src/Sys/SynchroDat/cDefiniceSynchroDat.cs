/*
 * Holds one synchronization definition with four fields: objektProPrenos,
 * vynucenaProceduraProNacteni, typPrenosu and poradi. It is stored in the cDefiniceSynchroDat
 * object, with history in cDefiniceSynchroDatHistoryMDA. ServerLoadMDA reads the first loaded row
 * into the fields, and ServerSaveMDA copies them into an empty dataset and saves it. The public
 * properties gate every read and write through the base class access checks, and instances sort by
 * poradi.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls;
using CYVETO.WinControls.Custom;

namespace CYVETO.Sys.SynchroDat
{
    [Serializable]
    public class cDefiniceSynchroDat : SmallHistoricObject, IComparable
    {
        public cDefiniceSynchroDat(DBGuid sId)
            : base(sId)
        {
        }

        /// <summary>
        /// Both flags are fixed to true for every instance; their effect lies in the base class.
        /// </summary>
        public override bool NeukladatPokudNeniZjistenaZmena
        {
            get
            {
                return true;
            }
        }

        public override bool UseHistoryVratMaxPoradoveCisloZmeny
        {
            get
            {
                return true;
            }
        }

        public override string SQLObjectNameOfHistory
        {
            get
            {
                return "cDefiniceSynchroDatHistoryMDA";
            }
        }

        public override string SQLObjectName
        {
            get
            {
                return "cDefiniceSynchroDat";
            }
        }


        protected override void ServerLoadMDA(string Guid)
        {
            DataSet ds = LoadDataset(Guid);

            // Loading assigns the private fields directly and so bypasses the access checks of the
            // properties. The dataset must contain at least one row.
            ID = ds.Tables[0].Rows[0]["id"].ToString();
            objektProPrenos = (DBString)ds.Tables[0].Rows[0]["objektProPrenos"].ToString();
            vynucenaProceduraProNacteni = (DBString)ds.Tables[0].Rows[0]["vynucenaProceduraProNacteni"].ToString();
            typPrenosu = (DBString)ds.Tables[0].Rows[0]["typPrenosu"].ToString();
            poradi = (DBInt)ds.Tables[0].Rows[0]["poradi"].ToString();
        }

        protected override void ServerSaveMDA()
        {
            Data.DataSetMain ds = FillEmpty();
            DataRow dr = ds.Tables[0].Rows[0];

            // Saving also uses the private fields, so values are written whatever IsAccessRead
            // would return for them.
            dr["objektProPrenos"] = objektProPrenos.Value;
            dr["vynucenaProceduraProNacteni"] = vynucenaProceduraProNacteni.Value;
            dr["typPrenosu"] = typPrenosu.Value;
            dr["poradi"] = poradi.Value;

            SaveDataSet(ds);
        }

        private DBString objektProPrenos;
        public DBString ObjektProPrenos
        {
            get
            {
                // The same pattern holds for all four properties. A read without permission
                // returns AccessDeny instead of the value, and a write without permission is
                // dropped with no error.
                if (IsAccessRead("objektProPrenos"))
                    return objektProPrenos;
                else
                    return (DBString)DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("objektProPrenos"))
                    objektProPrenos = value;
            }
        }

        private DBString vynucenaProceduraProNacteni;
        public DBString VynucenaProceduraProNacteni
        {
            get
            {
                if (IsAccessRead("vynucenaProceduraProNacteni"))
                    return vynucenaProceduraProNacteni;
                else
                    return (DBString)DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("vynucenaProceduraProNacteni"))
                    vynucenaProceduraProNacteni = value;
            }
        }

        private DBString typPrenosu;
        public DBString TypPrenosu
        {
            get
            {
                if (IsAccessRead("typPrenosu"))
                    return typPrenosu;
                else
                    return (DBString)DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("typPrenosu"))
                    typPrenosu = value;
            }
        }


        private DBInt poradi;
        public DBInt Poradi
        {
            get
            {
                if (IsAccessRead("poradi"))
                    return poradi;
                else
                    return (DBInt)DBInt.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("poradi"))
                    poradi = value;
            }
        }


        #region IComparable ...

        /// <summary>
        /// The direct cast throws InvalidCastException for any other type. Comparison goes through
        /// the access-checked Poradi getter on both objects, so the order depends on read access to
        /// poradi.
        /// </summary>
        public int CompareTo(object obj)
        {
            cDefiniceSynchroDat cdsd = (cDefiniceSynchroDat)obj;


            int i = Poradi.ToInt32();
            return i.CompareTo(cdsd.Poradi.ToInt32());
        }


        #endregion
    }

}
