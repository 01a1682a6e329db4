/*
 * Holds one stored parameter record (key, value, type, system flag and module id) and offers
 * static helpers to read and write parameter values. ServerLoad copies the first row of the loaded
 * DataSet into the fields. ServerSave writes them into the row from FillEmpty and passes it to
 * SaveDataSet, relying on implicit conversions from string to the DB types. The DejHodnotu and
 * UlozHodnotu overloads hold no logic and forward their arguments unchanged to
 * cParametrySingl_Proxy. The instance properties check field-level read and write access through
 * the base class before touching a field.
 */
namespace CYVETO.CYVETOFramework
{
    using System;
    using System.Data;

    [Serializable]
    public class cParametry : SmallHistoricObject
    {
        private DBString klic;
        private DBString hodnota;
        private DBString typ;
        private DBBool systemovy;
        private DBGuid cModul_id;

        public cParametry(DBGuid sId) : base(sId) { }

        /// <summary>
        /// Expects at least one row in the first table, since an empty result makes Rows[0] throw
        /// IndexOutOfRangeException. Every column goes through ToString, so a DBNull becomes an
        /// empty string before conversion.
        /// </summary>
        public override void ServerLoad(string Guid)
        {
            DataSet s = LoadDataset(Guid);
            this.ID = s.Tables[0].Rows[0]["id"].ToString();
            this.klic = s.Tables[0].Rows[0]["klic"].ToString();
            this.hodnota = s.Tables[0].Rows[0]["hodnota"].ToString();
            this.typ = s.Tables[0].Rows[0]["typ"].ToString();
            this.systemovy = s.Tables[0].Rows[0]["systemovy"].ToString();
            this.cModul_id = s.Tables[0].Rows[0]["cModul_id"].ToString();
        }

        /// <summary>
        /// Only the five data columns are set. The row itself, and how the id is handled, come from
        /// FillEmpty and SaveDataSet.
        /// </summary>
        public override void ServerSave()
        {
            CYVETO.Sys.Data.DataSetMain dsMain = FillEmpty();
            DataRow row = dsMain.Tables[0].Rows[0];
            row["klic"] = this.klic.Value;
            row["hodnota"] = this.hodnota.Value;
            row["typ"] = this.typ.Value;
            row["systemovy"] = this.systemovy.Value;
            row["cModul_id"] = this.cModul_id.Value;
            SaveDataSet(dsMain);
        }

        /// <summary>
        /// The eight DejHodnotu overloads differ only in which of decrypt, dejDefault and
        /// idStrediska they supply. Each one returns whatever the proxy returns.
        /// </summary>
        public static string DejHodnotu(string klic, DBGuid sId, bool dejDefault)
        {
            return cParametrySingl_Proxy.DejHodnotu(klic, sId, dejDefault);
        }
        
        public static string DejHodnotu(string klic, DBGuid sId, string idStrediska)
        {
            return cParametrySingl_Proxy.DejHodnotu(klic, sId, idStrediska);
        }
        
        public static string DejHodnotu(string klic, DBGuid sId)
        {
            return cParametrySingl_Proxy.DejHodnotu(klic, sId);
        }

        public static string DejHodnotu(string klic, DBGuid sId, bool dejDefault, string idStrediska)
        {
            return cParametrySingl_Proxy.DejHodnotu(klic, sId, dejDefault, idStrediska);
        }

        public static string DejHodnotu(bool decrypt, string klic, DBGuid sId, bool dejDefault)
        {
            return cParametrySingl_Proxy.DejHodnotu(decrypt, klic, sId, dejDefault);
        }
        
        public static string DejHodnotu(bool decrypt, string klic, DBGuid sId, string idStrediska)
        {
            return cParametrySingl_Proxy.DejHodnotu(decrypt, klic, sId, idStrediska);
        }

        public static string DejHodnotu(bool decrypt, string klic, DBGuid sId)
        {
            return cParametrySingl_Proxy.DejHodnotu(decrypt, klic, sId);
        }

        public static string DejHodnotu(bool decrypt, string klic, DBGuid sId, bool dejDefault, string idStrediska)
        {
            return cParametrySingl_Proxy.DejHodnotu(decrypt, klic, sId, dejDefault, idStrediska);
        }
        
        /// <summary>
        /// The six UlozHodnotu overloads mirror DejHodnotu, with crypt, idStrediska and
        /// ulozDoDefault as the optional arguments.
        /// </summary>
        public static void UlozHodnotu(string klic, DBGuid sId, string novaHodnota)
        {
            cParametrySingl_Proxy.UlozHodnotu(klic, sId, novaHodnota);
        }

        public static void UlozHodnotu(string klic, DBGuid sId, string novaHodnota, string idStrediska, bool ulozDoDefault)
        {
            cParametrySingl_Proxy.UlozHodnotu(klic, sId, novaHodnota, idStrediska, ulozDoDefault);
        }

        public static void UlozHodnotu(string klic, DBGuid sId, string novaHodnota, string idStrediska)
        {
            cParametrySingl_Proxy.UlozHodnotu(klic, sId, novaHodnota, idStrediska);
        }
        
        public static void UlozHodnotu(bool crypt, string klic, DBGuid sId, string novaHodnota)
        {
            cParametrySingl_Proxy.UlozHodnotu(crypt, klic, sId, novaHodnota);
        }

        public static void UlozHodnotu(bool crypt, string klic, DBGuid sId, string novaHodnota, string idStrediska, bool ulozDoDefault)
        {
            cParametrySingl_Proxy.UlozHodnotu(crypt, klic, sId, novaHodnota, idStrediska, ulozDoDefault);
        }

        public static void UlozHodnotu(bool crypt, string klic, DBGuid sId, string novaHodnota, string idStrediska)
        {
            cParametrySingl_Proxy.UlozHodnotu(crypt, klic, sId, novaHodnota, idStrediska);
        }


        /// <summary>
        /// Denied read access returns the AccessDeny value instead of throwing. Denied write access
        /// leaves the field unchanged without any error, so the setter gives the caller no sign
        /// that nothing was stored. Every property below follows the same pattern.
        /// </summary>
        public DBString Klic
        {
            get
            {
                if (IsAccessRead("klic") == false) return DBString.AccessDeny;

                return this.klic;
            }
            set
            {
                if (IsAccessWrite("klic"))
                {
                    this.klic = value;
                }
            }
        }

        public DBString Hodnota
        {
            get
            {
                if (IsAccessRead("hodnota") == false) return DBString.AccessDeny;

                return this.hodnota;
            }
            set
            {
                if (IsAccessWrite("hodnota"))
                {
                    this.hodnota = value;
                }
            }
        }

        public DBString Typ
        {
            get
            {
                if (IsAccessRead("typ") == false) return DBString.AccessDeny;

                return this.typ;
            }
            set
            {
                if (IsAccessWrite("typ"))
                {
                    this.typ = value;
                }
            }
        }

        public DBBool Systemovy
        {
            get
            {
                if (IsAccessRead("systemovy") == false) return DBBool.AccessDeny;

                return this.systemovy;
            }
            set
            {
                if (IsAccessWrite("systemovy"))
                {
                    this.systemovy = value;
                }
            }
        }

        public DBGuid CModul_id
        {
            get
            {
                if (IsAccessRead("cModul_id") == false) return DBGuid.AccessDeny;

                return this.cModul_id;
            }
            set
            {
                if (IsAccessWrite("cModul_id"))
                {
                    this.cModul_id = value;
                }
            }
        }

        public override string SQLObjectName
        {
            get { return "cParametry"; }
        }
    }
}
