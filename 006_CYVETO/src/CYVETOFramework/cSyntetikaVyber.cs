/*
 * Holds one saved selection record with a number, a user id and a report string, loads and saves
 * it through the server object named cSyntetikaVyberObj, and puts each property behind per-field
 * read and write access checks.
 */
using System;
using CYVETO.CYVETOFramework;

namespace CYVETO.CYVETOFramework {
    [Serializable()]
    public class cSyntetikaVyber : SmallBaseObject {
        private DBString cislo;
        private DBGuid cUzivatel_id;
        private DBString sestava;

        ///<summary>Konstruktor</summary>
        public cSyntetikaVyber(DBGuid sId) : base(sId) { }

        /// <summary>Jméno serverového objektu</summary>
        public override String SQLObjectName {
            get {
                return "cSyntetikaVyberObj";
            }
        }

        public override void ServerLoad(string Guid) {
            // Reads only the first row of the first table, so a missing record makes Rows[0] throw
            // IndexOutOfRangeException; fields are set without the access checks.
            System.Data.DataSet ds = LoadDataset(Guid);
            ID = ds.Tables[0].Rows[0]["id"].ToString();
            cislo = (DBString) ds.Tables[0].Rows[0]["cislo"].ToString();
            cUzivatel_id = (DBGuid) ds.Tables[0].Rows[0]["cUzivatel_id"].ToString();
            sestava = (DBString) ds.Tables[0].Rows[0]["sestava"].ToString();
        }

        public override void ServerSave() {
            CYVETO.Sys.Data.DataSetMain ds = FillEmpty();
            System.Data.DataRow dr = ds.Tables[0].Rows[0];
            // Writes the Value of the raw fields, so a property write refused for lack of access
            // leaves the earlier value to be saved.
            dr["cislo"] = cislo.Value;
            dr["cUzivatel_id"] = cUzivatel_id.Value;
            dr["sestava"] = sestava.Value;


            base.SaveDataSet(ds);
        }


        ///<summary></summary>
        public DBString Cislo {
            get {
                // A denied read yields DBString.AccessDeny rather than the stored number; a denied
                // write keeps the old value without error.
                if (IsAccessRead("cislo")) return cislo;
                return DBString.AccessDeny;
            }

            set {
                if (IsAccessWrite("cislo")) cislo = value;
            }

        }

        ///<summary></summary>
        public DBGuid CUzivatel_id {
            get {
                if (IsAccessRead("cUzivatel_id")) return cUzivatel_id;
                return DBGuid.AccessDeny;
            }

            set {
                if (IsAccessWrite("cUzivatel_id")) cUzivatel_id = value;
            }

        }

        ///<summary></summary>
        public DBString Sestava {
            get {
                if (IsAccessRead("sestava")) return sestava;
                return DBString.AccessDeny;
            }

            set {
                if (IsAccessWrite("sestava")) sestava = value;
            }

        }


    }
}
