/*
 * Maps one row of "_eKodyRadku" onto a serializable record. The row holds a row code, its
 * descriptive and flag strings, two reserve guids, a guid eKodyRadku_ID and a validity range.
 * ServerLoad reads the first returned row into the fields and the ID. ServerSave writes every
 * field into the first row from FillEmpty, saves it, then calls
 * cIsprofinMain.ZmenVerziCiselniku_KodyRadku. ServerHardDelete runs the base delete and then
 * changes the cache version of "_eKodyRaLimityDD". cKodyRadkuSingl loads these records as a tree,
 * finding the children of a record as rows whose eKodyRadku_ID equals that record's id. It then
 * saves the edited record and its children one by one through ServerSave.
 */
using System;
using System.Data;

using CYVETO.EDS.Base;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.Sys.Data;

namespace CYVETO.EDS.Ciselniky
{
    /// <summary>
    /// Ciselnik kodu radku (drivejsi ciselnik mezivysledku.)
    /// </summary>
    [Serializable]
    public class cKodyRadku : cIsprofinCommunication
    {
        #region Private attributes

        private DBString kodRadku = null;
        private DBString popis = null;
        private DBString charakter = null;
        private DBString rezerva = null;
        private DBString sr = null;
        private DBString zobrazovat = null;
        private DBString typRadku = null;

        private DBGuid rezerva_id = null;
        private DBGuid rezerva2_id = null;
        /// <summary>
        /// Holds the id of the record above this one. cKodyRadkuSingl selects rows by
        /// "eKodyRadku_ID = &lt;id&gt;" to find a record's children.
        /// </summary>
        private DBGuid eKodyRadku_ID = null;

        private DBDateTime platnostOd = null;
        private DBDateTime platnostDo = null;

        #endregion

        #region Contruct object

        public cKodyRadku(DBGuid sId) : base(sId)
        {
        }
        #endregion

        #region SmallBaseObject methods

        public override string SQLObjectName
        {
            get { return "_eKodyRadku"; }
        }


        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);

            // Each column is read as text and converted implicitly. DB null arrives as an empty
            // string, dates use the current culture's format, and a result with no rows throws at
            // Rows[0].
            ID = ds.Tables[0].Rows[0]["id"].ToString();
            this.kodRadku = ds.Tables[0].Rows[0]["kodRadku"].ToString();
            this.popis = ds.Tables[0].Rows[0]["popis"].ToString();
            this.charakter = ds.Tables[0].Rows[0]["charakter"].ToString();
            this.rezerva = ds.Tables[0].Rows[0]["rezerva"].ToString();
            this.sr = ds.Tables[0].Rows[0]["sr"].ToString();
            this.zobrazovat = ds.Tables[0].Rows[0]["zobrazovat"].ToString();
            this.typRadku = ds.Tables[0].Rows[0]["typRadku"].ToString();
            this.rezerva_id = ds.Tables[0].Rows[0]["rezerva_id"].ToString();
            this.rezerva2_id = ds.Tables[0].Rows[0]["rezerva2_id"].ToString();
            this.eKodyRadku_ID = ds.Tables[0].Rows[0]["eKodyRadku_ID"].ToString();
            this.platnostOd = ds.Tables[0].Rows[0]["platnostOd"].ToString();
            this.platnostDo = ds.Tables[0].Rows[0]["platnostDo"].ToString();
        }

        public override void ServerSave()
        {
            DataSetMain ds = FillEmpty();

            DataRow dr = ds.Tables[0].Rows[0];
            // All twelve fields must be set, since .Value is read from each. A record built only
            // from a guid and not loaded or filled throws here.
            dr["kodRadku"] = this.kodRadku.Value;
            dr["popis"] = this.popis.Value;
            dr["charakter"] = this.charakter.Value;
            dr["rezerva"] = this.rezerva.Value;
            dr["sr"] = this.sr.Value;
            dr["zobrazovat"] = this.zobrazovat.Value;
            dr["typRadku"] = this.typRadku.Value;
            dr["rezerva_id"] = this.rezerva_id.Value;
            dr["rezerva2_id"] = this.rezerva2_id.Value;
            dr["eKodyRadku_ID"] = this.eKodyRadku_ID.Value;
            dr["platnostOd"] = this.platnostOd.Value;
            dr["platnostDo"] = this.platnostDo.Value;

            SaveDataSet(ds);
            // This runs once per saved record. A tree save in cKodyRadkuSingl therefore calls it
            // once for the edited record and once for every child it changes.
            cIsprofinMain.ZmenVerziCiselniku_KodyRadku();
        }

		/// <summary>
		/// Smaže kód řádku z aplikační cache
		/// </summary>
		/// <param name="guid"></param>
		public override void ServerHardDelete(string guid)
        {
            // The version is changed only after the base delete returns, so a failed delete leaves
            // it unchanged.
            base.ServerHardDelete(guid);
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRaLimityDD");
        }
        #endregion

        #region Public properties

        public DBString KodRadku
        {
            // A denied read returns the type's AccessDeny value, and a denied write is dropped
            // without error.
            get { return IsAccessRead("kodRadku") ? this.kodRadku : DBString.AccessDeny; }
            set { if (IsAccessWrite("kodRadku")) this.kodRadku = value; }
        }

        public DBString Popis
        {
            get { return IsAccessRead("popis") ? this.popis : DBString.AccessDeny; }
            set { if (IsAccessWrite("popis")) this.popis = value; }
        }

        public DBString Charakter
        {
            get { return IsAccessRead("charakter") ? this.charakter : DBString.AccessDeny; }
            set { if (IsAccessWrite("charakter")) this.charakter = value; }
        }

        public DBString Rezerva
        {
            get { return IsAccessRead("rezerva") ? this.rezerva : DBString.AccessDeny; }
            set { if (IsAccessWrite("rezerva")) this.rezerva = value; }
        }

        public DBString Sr
        {
            get { return IsAccessRead("sr") ? this.sr : DBString.AccessDeny; }
            set { if (IsAccessWrite("sr")) this.sr = value; }
        }

        public DBString Zobrazovat
        {
            get { return IsAccessRead("zobrazovat") ? this.zobrazovat : DBString.AccessDeny; }
            set { if (IsAccessWrite("zobrazovat")) this.zobrazovat = value; }
        }

        public DBString TypRadku
        {
            get { return IsAccessRead("typRadku") ? this.typRadku : DBString.AccessDeny; }
            set { if (IsAccessWrite("typRadku")) this.typRadku = value; }
        }

        public DBGuid Rezerva_id
        {
            get { return IsAccessRead("rezerva_id") ? this.rezerva_id : DBGuid.AccessDeny; }
            set { if (IsAccessWrite("rezerva_id")) this.rezerva_id = value; }
        }

        public DBGuid Rezerva2_id
        {
            get { return IsAccessRead("rezerva2_id") ? this.rezerva2_id : DBGuid.AccessDeny; }
            set { if (IsAccessWrite("rezerva2_id")) this.rezerva2_id = value; }
        }

        /// <summary>
        /// cKodyRadkuSingl does not read this property to walk the tree. It passes each record's ID
        /// as the parent id instead.
        /// </summary>
        public DBGuid EKodyRadku_ID
        {
            get { return IsAccessRead("eKodyRadku_ID") ? this.eKodyRadku_ID : DBGuid.AccessDeny; }
            set { if (IsAccessWrite("eKodyRadku_ID")) this.eKodyRadku_ID = value; }
        }

        public DBDateTime PlatnostOd
        {
            get { return IsAccessRead("platnostOd") ? this.platnostOd : DBDateTime.AccessDeny; }
            set { if (IsAccessWrite("platnostOd")) this.platnostOd = value; }
        }

        public DBDateTime PlatnostDo
        {
            get { return IsAccessRead("platnostDo") ? this.platnostDo : DBDateTime.AccessDeny; }
            set { if (IsAccessWrite("platnostDo")) this.platnostDo = value; }
        }

        #endregion
    }
}
