/*
 * Maps one territory row of _eKodyUzemi: its code, name, numeric level, validity range and the
 * eKodyUzemi_ID of its parent. ServerLoad fills the fields from the first returned row, and
 * ServerSave writes them into the FillEmpty row and passes that to SaveDataSet.
 * cKodyUzemiSingl.UlozUzemi builds on these calls to carry code and validity changes down the
 * tree. Each property checks the base's per-column rights.
 */
using System;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;
using System.Data;


namespace CYVETO.EDS.Ciselniky
{
    [Serializable]
    public class cKodyUzemi : CYVETO.EDS.Base.cIsprofinCommunication
    {
        /// <summary>
        /// The id is passed on to the base; the fields stay unset until ServerLoad or a setter
        /// runs.
        /// </summary>
        public cKodyUzemi(DBGuid sId) : base(sId) { }
        private DBString kodUzemi;
        private DBString nazev;
        /// <summary>
        /// UlozUzemi compares this level by its string form to choose the id it returns.
        /// </summary>
        private DBInt uroven;
        /// <summary>
        /// cKodyUzemiSingl.ProjdiKodyUzemi finds children by matching this column against a
        /// parent's id, so this link forms the territory tree.
        /// </summary>
        private DBGuid eKodyUzemi_ID;
        private DBDateTime platnostOd;
        private DBDateTime platnostDo;
		

        /// <summary>
        /// SQL object name, vypln jen label,view nebo custom funkci pro SELECT!!!
        /// </summary>
        public override string SQLObjectName
        {
            get
            {
                return "_eKodyUzemi";
            }
        }


        /// <summary>
        /// Nacte vsechny polozky objektu ze serveru
        ///<para>Pouzijte v pipade, ze jste tridu vytvorili v konstruktoru</para>
        /// </summary>
        public override void ServerLoad(string Guid)
        {
            DataSet ObjDataSet;

            // Only row 0 of table 0 is used; an id with no row makes Rows[0] throw. Each value is
            // converted through its text form.
            ObjDataSet = this.LoadDataset(Guid);
            this.ID = ObjDataSet.Tables[0].Rows[0]["id"].ToString();

            this.kodUzemi = (DBString)ObjDataSet.Tables[0].Rows[0]["kodUzemi"].ToString();
            this.nazev = (DBString)ObjDataSet.Tables[0].Rows[0]["nazev"].ToString();
            this.uroven = (DBInt)ObjDataSet.Tables[0].Rows[0]["uroven"].ToString();
            this.eKodyUzemi_ID = (DBGuid)ObjDataSet.Tables[0].Rows[0]["eKodyUzemi_ID"].ToString();
            this.platnostOd = (DBDateTime)ObjDataSet.Tables[0].Rows[0]["platnostOd"].ToString();
            this.platnostDo = (DBDateTime)ObjDataSet.Tables[0].Rows[0]["platnostDo"].ToString();
        }


        /// <summary>
        /// Ulozi vsechny polozky objektu na server
        /// </summary>
        /// <remarks>
        //////<para>Pouzijte v pipade, ze jste tridu vytvorili v konstruktoru</para>
        /// </remarks>
        public override void ServerSave()
        {
            // The code relies on FillEmpty giving one row in the first table. The fields are
            // written without the setters' access checks.
            DataSetMain dataSet = this.FillEmpty();
            DataRow dr = dataSet.Tables[0].Rows[0];
            dr["kodUzemi"] = kodUzemi.Value;
            dr["nazev"] = nazev.Value;
            dr["uroven"] = uroven.Value;
            dr["eKodyUzemi_ID"] = eKodyUzemi_ID.Value;
            dr["platnostOd"] = platnostOd.Value;
            dr["platnostDo"] = platnostDo.Value;

            base.SaveDataSet(dataSet);
        }

        /// <summary>
        /// ProjdiKodyUzemi treats the start of a child's code as its parent's code and replaces
        /// that prefix when the parent's code changes.
        /// </summary>
        public DBString KodUzemi
        {
            get
            {
                if (IsAccessRead("kodUzemi"))
                    return kodUzemi;
                return (DBString)DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("kodUzemi"))
                    kodUzemi = value;
            }
        }

        public DBString Nazev
        {
            get
            {
                if (IsAccessRead("nazev"))
                    return nazev;
                return (DBString)DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("nazev"))
                    nazev = value;
            }
        }

        public DBInt Uroven
        {
            get
            {
                if (IsAccessRead("uroven"))
                    return uroven;
                return (DBInt)DBInt.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("uroven"))
                    uroven = value;
            }
        }

        /// <summary>
        /// Every property here returns the AccessDeny marker when read right is missing, and drops
        /// the write without an error when write right is missing.
        /// </summary>
        public DBGuid EKodyUzemi_ID
        {
            get
            {
                if (IsAccessRead("eKodyUzemi_ID"))
                    return eKodyUzemi_ID;
                return (DBGuid)DBGuid.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("eKodyUzemi_ID"))
                    eKodyUzemi_ID = value;
            }
        }

        /// <summary>
        /// The two bounds are separate fields; UlozUzemi compares them against the previous values
        /// to decide which children to update.
        /// </summary>
        public DBDateTime PlatnostOd
        {
            get
            {
                if (IsAccessRead("platnostOd"))
                    return platnostOd;
                return (DBDateTime)DBDateTime.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("platnostOd"))
                    platnostOd = value;
            }
        }

        public DBDateTime PlatnostDo
        {
            get
            {
                if (IsAccessRead("platnostDo"))
                    return platnostDo;
                return (DBDateTime)DBDateTime.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("platnostDo"))
                    platnostDo = value;
            }
        }
    }
}
