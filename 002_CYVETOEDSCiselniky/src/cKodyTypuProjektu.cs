/*
 * Maps one row of _eKodyTypuProjektu to a business object with nine columns: kodTypProjektu,
 * popis, dotace, statniRozpocet, the flags uzivatelsky, limitka and prikaz, and the validity
 * dates. ServerLoad copies the first row loaded for an id into the fields. ServerSave writes all
 * nine into the first row of the FillEmpty dataset before SaveDataSet. The properties gate each
 * field by column name with the base class read and write checks.
 */
namespace CYVETO.EDS.Ciselniky
{
    using System;
    using System.Data;
    using CYVETO.EDS.Base;
    using CYVETO.CYVETOFramework;
    using CYVETO.Sys.Data;

    /// <summary>
    /// Table: _eKodyTypuProjektu
    /// </summary>
    [Serializable]
    public class cKodyTypuProjektu : cIsprofinCommunication
    {
        #region Memebers

        /// <summary>
        /// Each field mirrors the column of the same name. The DBBool fields are uzivatelsky,
        /// limitka and prikaz; the other non-date fields, dotace and statniRozpocet included, are
        /// DBString.
        /// </summary>
        private DBString kodTypProjektu;
        private DBString popis;
        private DBString dotace;
        private DBBool uzivatelsky;
        private DBBool limitka;
        private DBBool prikaz;
        private DBString statniRozpocet;
        private DBDateTime platnostOd;
        private DBDateTime platnostDo;

        #endregion

        public cKodyTypuProjektu(DBGuid sId) : base(sId)
        {
        }

        /// <summary>
        /// Method returns the tables name.
        /// </summary>
        /// <returns>Tables name</returns>
        public override string SQLObjectName
        {
            get { return "_eKodyTypuProjektu"; }
        }

        /// <summary>
        /// Method loads DB data to this business object.
        /// </summary>
        /// <param name="Guid">Identifier of the business object.</param>
        public override void ServerLoad(string Guid)
        {
            // Reads only row 0 of table 0, so the dataset must hold a row for the id; every value,
            // the three flags included, is passed as a string to the wrapper cast.
            DataSet ObjDataset = this.LoadDataset(Guid);

            // The id goes to the inherited ID property; ServerSave does not write it.
            this.ID = ObjDataset.Tables[0].Rows[0]["id"].ToString();
            this.kodTypProjektu = (DBString) ObjDataset.Tables[0].Rows[0]["kodTypProjektu"].ToString();
            this.popis = (DBString) ObjDataset.Tables[0].Rows[0]["popis"].ToString();
            this.dotace = (DBString) ObjDataset.Tables[0].Rows[0]["dotace"].ToString();
            this.uzivatelsky = (DBBool) ObjDataset.Tables[0].Rows[0]["uzivatelsky"].ToString();
            this.limitka = (DBBool) ObjDataset.Tables[0].Rows[0]["limitka"].ToString();
            this.prikaz = (DBBool) ObjDataset.Tables[0].Rows[0]["prikaz"].ToString();
            this.statniRozpocet = (DBString) ObjDataset.Tables[0].Rows[0]["statniRozpocet"].ToString();
            this.platnostOd = (DBDateTime) ObjDataset.Tables[0].Rows[0]["platnostOd"].ToString();
            this.platnostDo = (DBDateTime) ObjDataset.Tables[0].Rows[0]["platnostDo"].ToString();
        }

        /// <summary>
        /// Method saves this business objec to DB.
        /// </summary>
        public override void ServerSave()
        {
            // FillEmpty gives the dataset whose first row is filled and saved; the fields are read
            // directly, so the access checks of the properties do not apply.
            DataSetMain ObjDataSet = this.FillEmpty();

            DataRow ObjRow = ObjDataSet.Tables[0].Rows[0];

            ObjRow["kodTypProjektu"] = this.kodTypProjektu.Value;
            ObjRow["popis"] = this.popis.Value;
            ObjRow["dotace"] = this.dotace.Value;
            ObjRow["uzivatelsky"] = this.uzivatelsky.Value;
            ObjRow["limitka"] = this.limitka.Value;
            ObjRow["prikaz"] = this.prikaz.Value;
            ObjRow["statniRozpocet"] = this.statniRozpocet.Value;
            ObjRow["platnostOd"] = this.platnostOd.Value;
            ObjRow["platnostDo"] = this.platnostDo.Value;

            this.SaveDataSet(ObjDataSet);
        }

        #region Properties

        /// <summary>
        /// A denied read returns the AccessDeny value of the wrapper type, and a denied write is
        /// dropped silently, so a caller cannot tell a refused assignment from a successful one.
        /// </summary>
        public DBString KodTypProjektu { get { return this.IsAccessRead("kodTypProjektu") ? this.kodTypProjektu : (DBString)DBString.AccessDeny; } set { if (this.IsAccessWrite("kodTypProjektu")) this.kodTypProjektu = value; } }
        public DBString Popis { get { return this.IsAccessRead("popis") ? (DBString)this.popis : (DBString) DBString.AccessDeny; } set { if (this.IsAccessWrite("popis")) this.popis = value; } }
        public DBString Dotace { get { return this.IsAccessRead("dotace") ? this.dotace : (DBString) DBString.AccessDeny; } set { if (this.IsAccessWrite("dotace")) this.dotace = value; } }
        /// <summary>
        /// The flag properties use DBBool.AccessDeny as the denied value.
        /// </summary>
        public DBBool Uzivatelsky { get { return this.IsAccessRead("uzivatelsky") ? this.uzivatelsky : (DBBool) DBBool.AccessDeny; } set { if (this.IsAccessWrite("uzivatelsky")) this.uzivatelsky = value; } }
        public DBBool Limitka { get { return this.IsAccessRead("limitka") ? this.limitka : (DBBool) DBBool.AccessDeny; } set { if (this.IsAccessWrite("limitka")) this.limitka = value; } }
        public DBBool Prikaz { get { return this.IsAccessRead("prikaz") ? this.prikaz : (DBBool)DBBool.AccessDeny; } set { if (this.IsAccessWrite("prikaz")) this.prikaz = value; } }
        public DBString StatniRozpocet { get { return this.IsAccessRead("statniRozpocet") ? this.statniRozpocet : (DBString)DBString.AccessDeny; } set { if (this.IsAccessWrite("statniRozpocet")) this.statniRozpocet = value; } }
        /// <summary>
        /// The date properties follow the same pattern, with DBDateTime.AccessDeny.
        /// </summary>
        public DBDateTime PlatnostOd { get { return this.IsAccessRead("platnostOd") ? this.platnostOd : (DBDateTime)DBDateTime.AccessDeny; } set { if (this.IsAccessWrite("platnostOd")) this.platnostOd = value; } }
        public DBDateTime PlatnostDo { get { return this.IsAccessRead("platnostDo") ? this.platnostDo : (DBDateTime)DBDateTime.AccessDeny; } set { if (this.IsAccessWrite("platnostDo")) this.platnostDo = value; } }

        #endregion
    }
}
