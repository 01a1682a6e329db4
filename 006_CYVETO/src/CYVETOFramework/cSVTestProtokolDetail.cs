/*
 * Holds one detail row of a test protocol: the action description, note, result flag, start and
 * end times, data range, rating, duration text and the linked action IDs. NactiZDataRow fills the
 * fields from a DataRow the caller already has. ServerLoadMDA fetches the row by key with
 * LoadDataset and fills the same fields. ServerSaveMDA writes them into the row from FillEmpty and
 * passes it to SaveDataSet. Public properties gate each field with IsAccessRead and IsAccessWrite,
 * while the load and save methods bypass those checks.
 */
using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework.Exceptions;
using System.Windows.Forms;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    ///  Implementuje BusinessObject pro konceptuální typ "cSVTestProtokolDetail".
    /// </summary>
    [Serializable]
    public class cSVTestProtokolDetail : SmallBaseObject  {
        #region Atributy
        private DBGuid cSVTestProtokol_id;
        private DBString popisAkce;
        private DBString poznamka;
        /// <summary>
        /// Starts as false rather than unset, so a new object that is saved without loading or
        /// assigning Vysledek stores false.
        /// </summary>
        private DBBool vysledek = (DBBool)false;
        private DBDateTime trvaniOd;
        private DBDateTime trvaniDo;
        private DBInt rozsahDat;
        private DBGuid cSVTestAkce_id;
        private DBInt hodnoceni;
        /// <summary>
        /// Kept as text next to trvaniOd and trvaniDo. Nothing here derives it from those two
        /// times, so it is stored exactly as assigned or loaded.
        /// </summary>
        private DBString trvani;
        private DBGuid cSVDefiniceTestAkce_id;
        #endregion

        #region Construktor
        /// <summary>
        /// Konstruktor, kterým je objekt identifikován primárním klíčem.
        /// </summary>
        /// Primární klíč objektu.
        public cSVTestProtokolDetail(DBGuid sId) : base(sId) {
        }
        #endregion

        /// <summary>
        /// Fills the object from a row the caller already holds, without a server round trip. The
        /// row must contain every listed column, or the DataRow indexer throws. Apart from
        /// vysledek, each value passes through its string form before conversion, as in
        /// ServerLoadMDA.
        /// </summary>
        public override void NactiZDataRow(DataRow dr)
        {
            ID = dr["id"].ToString();
            this.cSVTestProtokol_id = (DBGuid)dr["cSVTestProtokol_id"].ToString();
            this.popisAkce = (DBString)dr["popisAkce"].ToString();
            this.poznamka = (DBString)dr["poznamka"].ToString();
            // Unlike ServerLoadMDA, the raw value goes through Convert.ToBoolean. A DBNull in
            // "vysledek" therefore throws InvalidCastException here instead of being converted
            // from an empty string.
            this.vysledek = (DBBool)System.Convert.ToBoolean(dr["vysledek"]);
            this.trvaniOd = (DBDateTime)dr["trvaniOd"].ToString();
            this.trvaniDo = (DBDateTime)dr["trvaniDo"].ToString();
            this.rozsahDat = (DBInt)dr["rozsahDat"].ToString();
            this.cSVTestAkce_id = (DBGuid)dr["cSVTestAkce_id"].ToString();
            this.hodnoceni = (DBInt)dr["hodnoceni"].ToString();
            this.trvani = (DBString)dr["trvani"].ToString();
            this.cSVDefiniceTestAkce_id = (DBGuid)dr["cSVDefiniceTestAkce_id"].ToString();
        }

        #region Implementace abstraktní třídy
        public override string SQLObjectName
        {
            get { return "cSVTestProtokolDetail"; }
        }

        /// <summary>
        /// Implementace funkce pro načtení objektu ze serveru.
        /// </summary>
        /// Primární klíč načítaného objektu.
        protected override void ServerLoadMDA(string Guid) {
            // Rows[0] is read without a count check. A key with no row makes the indexer throw
            // IndexOutOfRangeException instead of clearing the fields.
            DataSet objDataset = LoadDataset(Guid);
            ID = objDataset.Tables[0].Rows[0]["id"].ToString();
            this.cSVTestProtokol_id = (DBGuid)objDataset.Tables[0].Rows[0]["cSVTestProtokol_id"].ToString();
            this.popisAkce = (DBString)objDataset.Tables[0].Rows[0]["popisAkce"].ToString();
            this.poznamka = (DBString)objDataset.Tables[0].Rows[0]["poznamka"].ToString();
            // Here the flag is converted from the string form, for example "False", rather than
            // through Convert.ToBoolean as in NactiZDataRow.
            this.vysledek = (DBBool)objDataset.Tables[0].Rows[0]["vysledek"].ToString();
            this.trvaniOd = (DBDateTime)objDataset.Tables[0].Rows[0]["trvaniOd"].ToString();
            this.trvaniDo = (DBDateTime)objDataset.Tables[0].Rows[0]["trvaniDo"].ToString();
            this.rozsahDat = (DBInt)objDataset.Tables[0].Rows[0]["rozsahDat"].ToString();
            this.cSVTestAkce_id = (DBGuid)objDataset.Tables[0].Rows[0]["cSVTestAkce_id"].ToString();
            this.hodnoceni = (DBInt)objDataset.Tables[0].Rows[0]["hodnoceni"].ToString();
            this.trvani = (DBString)objDataset.Tables[0].Rows[0]["trvani"].ToString();
            this.cSVDefiniceTestAkce_id = (DBGuid)objDataset.Tables[0].Rows[0]["cSVDefiniceTestAkce_id"].ToString();
        }

        /// <summary>
        /// Implementace funkce pro uložení objektu na server.
        /// </summary>
        protected override void ServerSaveMDA() {
            // The ID is not written here. Only the eleven attribute columns are copied into the
            // row that FillEmpty provides. Each field's Value is read, so every field must have
            // been assigned, for example by a load, before saving.
            DataSetMain objDataset = FillEmpty();
            DataRow edRow = objDataset.Tables[0].Rows[0];
            edRow["cSVTestProtokol_id"] = this.cSVTestProtokol_id.Value;
            edRow["popisAkce"] = this.popisAkce.Value;
            edRow["poznamka"] = this.poznamka.Value;
            edRow["vysledek"] = this.vysledek.Value;
            edRow["trvaniOd"] = this.trvaniOd.Value;
            edRow["trvaniDo"] = this.trvaniDo.Value;
            edRow["rozsahDat"] = this.rozsahDat.Value;
            edRow["cSVTestAkce_id"] = this.cSVTestAkce_id.Value;
            edRow["hodnoceni"] = this.hodnoceni.Value;
            edRow["trvani"] = this.trvani.Value;
            edRow["cSVDefiniceTestAkce_id"] = this.cSVDefiniceTestAkce_id.Value;
            base.SaveDataSet(objDataset);
         }
        #endregion

        #region Element access

        #region Atributy cSVTestProtokol_id
        /// <summary>
        /// Each property below follows the same pattern. The setter drops the value without error
        /// when IsAccessWrite denies the column. The getter returns the type's AccessDeny marker
        /// when IsAccessRead denies it.
        /// </summary>
        public DBGuid CSVTestProtokol_id {
            set {
                if (IsAccessWrite("cSVTestProtokol_id"))
                    cSVTestProtokol_id = value;
            }
            get {
                if (IsAccessRead("cSVTestProtokol_id"))
                    return this.cSVTestProtokol_id;
                return (DBGuid)DBGuid.AccessDeny; 
            }
        }
        #endregion

        #region Atributy popisAkce
        public DBString PopisAkce {
            set {
                if (IsAccessWrite("popisAkce"))
                    popisAkce = value;
            }
            get {
                if (IsAccessRead("popisAkce"))
                    return this.popisAkce;
                return (DBString)DBString.AccessDeny; 
            }
        }
        #endregion

        #region Atributy poznamka
        public DBString Poznamka {
            set {
                if (IsAccessWrite("poznamka"))
                    poznamka = value;
            }
            get {
                if (IsAccessRead("poznamka"))
                    return this.poznamka;
                return (DBString)DBString.AccessDeny; 
            }
        }
        #endregion

        #region Atributy vysledek
        /// <summary>
        /// Without read access, callers get DBBool.AccessDeny rather than the stored flag. That
        /// includes the false the field starts with.
        /// </summary>
        public DBBool Vysledek {
            set {
                if (IsAccessWrite("vysledek"))
                    vysledek = value;
            }
            get {
                if (IsAccessRead("vysledek"))
                    return vysledek;
                return (DBBool)DBBool.AccessDeny; 
            }
        }
        #endregion

        #region Atributy trvaniOd
        public DBDateTime TrvaniOd {
            set {
                if (IsAccessWrite("trvaniOd"))
                    trvaniOd = value;
            }
            get {
                if (IsAccessRead("trvaniOd"))
                    return this.trvaniOd;
                return (DBDateTime)DBDateTime.AccessDeny; 
            }
        }
        #endregion

        #region Atributy trvaniDo
        public DBDateTime TrvaniDo {
            set {
                if (IsAccessWrite("trvaniDo"))
                    trvaniDo = value;
            }
            get {
                if (IsAccessRead("trvaniDo"))
                    return this.trvaniDo;
                return (DBDateTime)DBDateTime.AccessDeny; 
            }
        }
        #endregion

        #region Atributy rozsahDat
        public DBInt RozsahDat {
            set {
                if (IsAccessWrite("rozsahDat"))
                    rozsahDat = value;
            }
            get {
                if (IsAccessRead("rozsahDat"))
                    return this.rozsahDat;
                return (DBInt)DBInt.AccessDeny; 
            }
        }
        #endregion

        #region Atributy cSVTestAkce_id
        public DBGuid CSVTestAkce_id {
            set {
                if (IsAccessWrite("cSVTestAkce_id"))
                    cSVTestAkce_id = value;
            }
            get {
                if (IsAccessRead("cSVTestAkce_id"))
                    return this.cSVTestAkce_id;
                return (DBGuid)DBGuid.AccessDeny; 
            }
        }
        #endregion

        #region Atributy hodnoceni
        public DBInt Hodnoceni {
            set {
                if (IsAccessWrite("hodnoceni"))
                    hodnoceni = value;
            }
            get {
                if (IsAccessRead("hodnoceni"))
                    return this.hodnoceni;
                return (DBInt)DBInt.AccessDeny; 
            }
        }
        #endregion

        #region Atributy trvani
        public DBString Trvani {
            set {
                if (IsAccessWrite("trvani"))
                    trvani = value;
            }
            get {
                if (IsAccessRead("trvani"))
                    return this.trvani;
                return (DBString)DBString.AccessDeny; 
            }
        }
        #endregion

        #region Atributy cSVDefiniceTestAkce_id
        public DBGuid CSVDefiniceTestAkce_id {
            set {
                if (IsAccessWrite("cSVDefiniceTestAkce_id"))
                    cSVDefiniceTestAkce_id = value;
            }
            get {
                if (IsAccessRead("cSVDefiniceTestAkce_id"))
                    return this.cSVDefiniceTestAkce_id;
                return (DBGuid)DBGuid.AccessDeny; 
            }
        }
        #endregion

        #endregion
    }
}
