namespace CYVETO.EDS.Ciselniky
{
    using System;
    using System.Data;
    using CYVETO.Sys.Data;
    using CYVETO.EDS.Base;
    using CYVETO.CYVETOFramework;
    /// <summary>
    /// Models the physical table 'EBankovniUcet'
    /// </summary>
    [Serializable]
    public class cBankovniUcet : cIsprofinCommunication
    {
        #region Members

        /// <summary>
        /// Hold the value of the column 'Ucet'
        /// </summary>
        private DBString ucet;
        /// <summary>
        /// Hold the value of the column 'HlavniUcet'
        /// </summary>
        private DBBool hlavniUcet;
        /// <summary>
        /// Hold the value of the column 'Poznamka'
        /// </summary>
        private DBString poznamka;
        /// <summary>
        /// Hold the value of the column 'EKodyBanky_ID'
        /// </summary>
        private DBGuid eKodyBanky_ID;
        /// <summary>
        /// Hold the value of the column 'CMena_ID'
        /// </summary>
        private DBGuid cMena_ID;
        /// <summary>
        /// Hold the value of the column 'PlatnostOd'
        /// </summary>
        private DBDateTime platnostOd;
        /// <summary>
        /// Hold the value of the column 'PlatnostDo'
        /// </summary>
        private DBDateTime platnostDo;
        #endregion

        /// <summary>
        /// A new account defaults its currency to the home currency for this session's context;
        /// ServerLoad later overwrites it with the stored value.
        /// </summary>
        public cBankovniUcet(DBGuid sId)
            : base(sId)
        {

            // This runs after the base constructor, so the id passed in is already in place when
            // the default is looked up.
            cMena_ID = Enviroment.GetCDomaciMena_id(sId);
        }

        public override string SQLObjectName
        {
            get { return "_eBankovniUcet"; }
        }

        #region Serializace

        /// <summary>
        /// Serialize na serveru
        /// </summary>
        public override void ServerLoad(string Guid)
        {
            // Row zero of the loaded set is taken as the account; a missing row makes the load
            // fail.
            DataSet ObjDataSet=LoadDataset(Guid);

            ID = ObjDataSet.Tables[0].Rows[0]["id"].ToString();
            ucet = ObjDataSet.Tables[0].Rows[0]["ucet"].ToString();
            // The flag is read as text and converted implicitly to DBBool.
            hlavniUcet = ObjDataSet.Tables[0].Rows[0]["hlavniUcet"].ToString();
            poznamka = ObjDataSet.Tables[0].Rows[0]["poznamka"].ToString();
            eKodyBanky_ID = ObjDataSet.Tables[0].Rows[0]["eKodyBanky_ID"].ToString();
            cMena_ID = ObjDataSet.Tables[0].Rows[0]["cMena_ID"].ToString();
            platnostOd = ObjDataSet.Tables[0].Rows[0]["platnostOd"].ToString();
            platnostDo = ObjDataSet.Tables[0].Rows[0]["platnostDo"].ToString();
        }

        /// <summary>
        /// Serialize na serveru
        /// </summary>
        public override void ServerSave()
        {
            // All account columns including the currency are written back; the kod column is not
            // set here.
            DataSetMain dataSet=FillEmpty();

            DataRow ObjRow=dataSet.Tables[0].Rows[0];

            ObjRow["ucet"] = ucet.Value;
            // The stored flag is what ServerHardDelete checks later to block deletion.
            ObjRow["hlavniUcet"] = hlavniUcet.Value;
            ObjRow["poznamka"] = poznamka.Value;
            ObjRow["eKodyBanky_ID"] = eKodyBanky_ID.Value;
            ObjRow["cMena_ID"] = cMena_ID.Value;
            ObjRow["platnostOd"] = platnostOd.Value;
            ObjRow["platnostDo"] = platnostDo.Value;

            SaveDataSet(dataSet);
        }
        #endregion

        /// <summary>
        /// Gets and sets the member 'Ucet'
        /// </summary>
        public DBString Ucet
        {
            get {return IsAccessRead("ucet")? ucet:DBString.AccessDeny;}
            set {if (IsAccessWrite("ucet")){ucet=value;}}
        }

        /// <summary>
        /// Gets and sets the member 'HlavniUcet'
        /// </summary>
        public DBBool HlavniUcet
        {
            get {return IsAccessRead("hlavniUcet")? hlavniUcet:DBBool.AccessDeny;}
            set {if (IsAccessWrite("hlavniUcet")){hlavniUcet=value;}}
        }

        /// <summary>
        /// Gets and sets the member 'Poznamka'
        /// </summary>
        public DBString Poznamka
        {
            get {return IsAccessRead("poznamka")? poznamka:DBString.AccessDeny;}
            set {if (IsAccessWrite("poznamka")){poznamka=value;}}
        }

        /// <summary>
        /// Gets and sets the member 'EKodyBanky_ID'
        /// </summary>
        public DBGuid EKodyBanky_ID
        {
            get {return IsAccessRead("eKodyBanky_ID")? eKodyBanky_ID:DBGuid.AccessDeny;}
            set {if (IsAccessWrite("eKodyBanky_ID")){eKodyBanky_ID=value;}}
        }

        /// <summary>
        /// Gets and sets the member 'CMena_ID'
        /// </summary>
        public DBGuid CMena_ID
        {
            get {return IsAccessRead("cMena_ID")? cMena_ID:DBGuid.AccessDeny;}
            set {if (IsAccessWrite("cMena_ID")){cMena_ID=value;}}
        }

        /// <summary>
        /// Gets and sets the member 'PlatnostOd'
        /// </summary>
        public DBDateTime PlatnostOd
        {
            get {return IsAccessRead("platnostOd")? platnostOd:DBDateTime.AccessDeny;}
            set {if (IsAccessWrite("platnostOd")){platnostOd=value;}}
        }

        /// <summary>
        /// Gets and sets the member 'PlatnostDo'
        /// </summary>
        public DBDateTime PlatnostDo
        {
            get {return IsAccessRead("platnostDo")? platnostDo:DBDateTime.AccessDeny;}
            set {if (IsAccessWrite("platnostDo")){platnostDo=value;}}
        }



        /// <summary>
        /// Deleting the main account is refused. The row is read fresh from the database, not from
        /// this object's fields, so an unsaved change to HlavniUcet has no effect on the check.
        /// </summary>
        public override void ServerHardDelete(string guid)
        {
            DataTable tabulka = cBaseDataCommunication.VratTabulkuZSQL(guid, SQLObjectName, SessionId);
            // If no row is found, the check is skipped and the delete goes to the base class
            // unchanged.
            if (tabulka.Rows.Count > 0)
            {
                // Compares against "True", the string form of a boolean column; any other text,
                // including null, counts as not the main account.
                if (tabulka.Rows[0]["hlavniUcet"].ToString() == bool.TrueString)
                {
                    throw new Exception("Nelze smazat hlavní bankovní účet.");
                }
            }
            // The base delete runs only after the check passes; the exception above stops it.
            base.ServerHardDelete(guid);
        }

        /// <summary>
        /// Adds kod to the read-only columns set by the base class, so it cannot be edited through
        /// the data set.
        /// </summary>
        protected override void SetReadonlyColumns(DataSet ObjDataSet)
        {
            base.SetReadonlyColumns(ObjDataSet);
            ObjDataSet.Tables[0].Columns["kod"].ReadOnly = true;
        }
    }
}
