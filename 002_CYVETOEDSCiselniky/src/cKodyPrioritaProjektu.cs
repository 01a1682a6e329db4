/*
 * Maps one row of _eKodyPrioritaProjektu: a priority code, a description and a validity range.
 * ServerLoad copies the first row of the loaded data set into the fields. ServerSave writes them
 * into the row from FillEmpty and passes it to SaveDataSet. Each property checks read or write
 * access for its column first.
 */
using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Ciselniky
{


    [Serializable()]
    public class cKodyPrioritaProjektu : cIsprofinCommunication
    {
        private DBString kodPrioritaProjektu;
        private DBString popis;
        private DBDateTime platnostOd;
        private DBDateTime platnostDo;

        public cKodyPrioritaProjektu(DBGuid sId) : base(sId)
        {
        }

        public override string SQLObjectName
        {
            get
            {
                return "_eKodyPrioritaProjektu";
            }
        }

        public override void ServerLoad(string Guid)
        {
            DataSet ds = base.LoadDataset(Guid);
            // Only row 0 of table 0 is read, and each column goes through ToString and the field
            // type's conversion from string.
            this.ID = ds.Tables[0].Rows[0]["id"].ToString();
            kodPrioritaProjektu = ds.Tables[0].Rows[0]["kodPrioritaProjektu"].ToString();
            popis = ds.Tables[0].Rows[0]["popis"].ToString();
            platnostOd = ds.Tables[0].Rows[0]["platnostOd"].ToString();
            platnostDo = ds.Tables[0].Rows[0]["platnostDo"].ToString();
        }

        public override void ServerSave()
        {
            DataSetMain ds = FillEmpty();
            DataRow tbl = ds.Tables[0].Rows[0];

            // The ID is not written here, only the four data columns taken from the fields' Value.
            tbl["kodPrioritaProjektu"] = kodPrioritaProjektu.Value;
            tbl["popis"] = popis.Value;
            tbl["platnostOd"] = platnostOd.Value;
            tbl["platnostDo"] = platnostDo.Value;

            base.SaveDataSet(ds);
        }

        #region Properties

        /// <summary>
        /// Načte a uloží kód priority projektu
        /// </summary>
        public DBString KodPrioritaProjektu
        {
            get
            {
                // Access is checked by column name; a denied read returns DBString.AccessDeny in
                // place of the stored code.
                if (base.IsAccessRead("kodPrioritaProjektu"))
                {
                    return this.kodPrioritaProjektu;
                }
                else return (DBString.AccessDeny);
            }
            set
            {
                // A denied write is dropped without error, so the next ServerSave still writes the
                // old value.
                if (base.IsAccessWrite("kodPrioritaProjektu")) this.kodPrioritaProjektu = value;
            }
        }

        /// <summary>
        /// Načte a uloží popis
        /// </summary>
        public DBString Popis
        {
            get
            {
                if (base.IsAccessRead("popis"))
                {
                    return this.popis;
                }
                else return (DBString.AccessDeny);
            }
            set
            {
                if (base.IsAccessWrite("popis")) this.popis = value;
            }
        }

        /// <summary>
        /// Načte a uloží platnost od
        /// </summary>
        public DBDateTime PlatnostOd
        {
            get
            {
                // The date properties follow the same rule, returning DBDateTime.AccessDeny when
                // reading is denied.
                if (base.IsAccessRead("platnostOd"))
                {
                    return this.platnostOd;
                }
                else return (DBDateTime.AccessDeny);
            }
            set
            {
                // A denied date write likewise leaves the field unchanged.
                if (base.IsAccessWrite("platnostOd")) this.platnostOd = value;
            }
        }

        /// <summary>
        /// Načte a uloží platnost do
        /// </summary>
        public DBDateTime PlatnostDo
        {
            get
            {
                if (base.IsAccessRead("platnostDo"))
                {
                    return this.platnostDo;
                }
                else return (DBDateTime.AccessDeny);
            }
            set
            {
                if (base.IsAccessWrite("platnostDo")) this.platnostDo = value;
            }
        }

        #endregion

    }

}
