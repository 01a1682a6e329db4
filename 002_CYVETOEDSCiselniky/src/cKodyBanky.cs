/*
 * Maps one row of _eKodyBanky to a business object with the columns kodBanky, swift, nazev,
 * zkratka, platnostOd, platnostDo, cStat_id and smvs. ServerLoad copies the first loaded row into
 * the fields. ServerSave writes the same eight columns into the first row of the FillEmpty dataset
 * and saves it. SetReadonlyColumns adds kodStatuZkraceny to the columns the base class marks
 * read-only, and the properties gate each field with the base class access checks.
 */
namespace CYVETO.EDS.Ciselniky
{
    using System;
    using System.Data;
    using CYVETO.EDS.Base;
    using CYVETO.CYVETOFramework;
    using CYVETO.Sys.Data;

    /// <summary>
    /// Třída pro vazbu _eKodyBanky do business objektu CYVETO Frameworku
    /// </summary>
    [Serializable]
    public class cKodyBanky : cIsprofinCommunication
        {

        #region Memebers
        private DBString kodBanky;
            private DBString swift;
            private DBString nazev;
            private DBString zkratka;
            private DBDateTime platnostOd;
            private DBDateTime platnostDo;
            /// <summary>
            /// Kept as the DBGuid read from the cStat_id column; this class does no lookup with it.
            /// </summary>
            private DBGuid cStat_id;
            private DBBool smvs;
        #endregion


        public cKodyBanky(DBGuid sId) : base(sId) { }

        /// <summary>
        /// Method returns the tables name.
        /// </summary>
        /// <returns>Tables name</returns>
        public override string SQLObjectName
        {
            get { return "_eKodyBanky"; }
        }

        /// <summary>
        /// Method loads DB data to this business object.
        /// </summary>
        /// <param name="Guid">Identifier of the business object.</param>
        public override void ServerLoad(string Guid)
        {
            // Only row 0 of table 0 is read, and each value passes through ToString before the
            // cast, including the guid and the bool.
            DataSet ObjDataset = LoadDataset(Guid);

            ID = ObjDataset.Tables[0].Rows[0]["id"].ToString();
            kodBanky = (DBString)ObjDataset.Tables[0].Rows[0]["kodBanky"].ToString();
            swift = (DBString)ObjDataset.Tables[0].Rows[0]["swift"].ToString();
            nazev = (DBString)ObjDataset.Tables[0].Rows[0]["nazev"].ToString();
            zkratka = (DBString)ObjDataset.Tables[0].Rows[0]["zkratka"].ToString();
            platnostOd = (DBDateTime)ObjDataset.Tables[0].Rows[0]["platnostOd"].ToString();
            platnostDo = (DBDateTime)ObjDataset.Tables[0].Rows[0]["platnostDo"].ToString();
            cStat_id = (DBGuid)ObjDataset.Tables[0].Rows[0]["cStat_id"].ToString();
            smvs = (DBBool)ObjDataset.Tables[0].Rows[0]["smvs"].ToString();
        }

        /// <summary>
        /// Method saves this business objec to DB.
        /// </summary>
        public override void ServerSave()
        {
            DataSetMain ObjDataSet = FillEmpty();

            DataRow ObjRow = ObjDataSet.Tables[0].Rows[0];

            // The id and kodStatuZkraceny are not written; the eight assigned columns match the
            // ones ServerLoad reads.
            ObjRow["kodBanky"] = kodBanky.Value;
            ObjRow["swift"] = swift.Value;
            ObjRow["nazev"] = nazev.Value;
            ObjRow["zkratka"] = zkratka.Value;
            ObjRow["platnostOd"] = platnostOd.Value;
            ObjRow["platnostDo"] = platnostDo.Value;
            ObjRow["cStat_id"] = cStat_id.Value;
            ObjRow["smvs"] = smvs.Value;

            
            SaveDataSet(ObjDataSet);
        }

        #region Properties

        /// <summary>
        /// Runs the base rules first, then also marks kodStatuZkraceny read-only in the first
        /// table. This column is neither loaded nor saved by this class. The column lookup by name
        /// returns null when the column is missing, so the ReadOnly assignment then throws.
        /// </summary>
        protected override void SetReadonlyColumns(DataSet ObjDataSet)
        {
            base.SetReadonlyColumns(ObjDataSet);
            ObjDataSet.Tables[0].Columns["kodStatuZkraceny"].ReadOnly = true;
            return;
        }    


        /// <summary>
        /// Denied reads return the AccessDeny value of the wrapper type and denied writes are
        /// ignored; ServerLoad and ServerSave bypass these checks by using the fields.
        /// </summary>
        public DBString KodBanky { get { return this.IsAccessRead("kodBanky") ? this.kodBanky : (DBString)DBString.AccessDeny; } set { if (this.IsAccessWrite("kodBanky")) this.kodBanky = value; } }
        public DBString Swift { get { return this.IsAccessRead("swift") ? this.swift : (DBString)DBString.AccessDeny; } set { if (this.IsAccessWrite("swift")) this.swift = value; } }
        public DBString Nazev { get { return this.IsAccessRead("nazev") ? this.nazev : (DBString)DBString.AccessDeny; } set { if (this.IsAccessWrite("nazev")) this.nazev = value; } }
        public DBString Zkratka { get { return this.IsAccessRead("zkratka") ? this.zkratka : (DBString)DBString.AccessDeny; } set { if (this.IsAccessWrite("zkratka")) this.zkratka = value; } }
        public DBDateTime PlatnostOd { get { return this.IsAccessRead("platnostOd") ? this.platnostOd : (DBDateTime)DBDateTime.AccessDeny; } set { if (this.IsAccessWrite("platnostOd")) this.platnostOd = value; } }
        public DBDateTime PlatnostDo { get { return this.IsAccessRead("platnostDo") ? this.platnostDo : (DBDateTime)DBDateTime.AccessDeny; } set { if (this.IsAccessWrite("platnostDo")) this.platnostDo = value; } }
        /// <summary>
        /// The same pattern applies to the guid field, with DBGuid.AccessDeny, and to the bool
        /// field, with DBBool.AccessDeny.
        /// </summary>
        public DBGuid CStat_id { get { return this.IsAccessRead("cStat_id") ? this.cStat_id : (DBGuid)DBGuid.AccessDeny; } set { if (this.IsAccessWrite("cStat_id")) this.cStat_id = value; } }
        public DBBool Smvs { get { return this.IsAccessRead("smvs") ? this.smvs : (DBBool)DBBool.AccessDeny; } set { if (this.IsAccessWrite("smvs")) this.smvs = value; } }

        #endregion



    }//cKodyBanky

}
