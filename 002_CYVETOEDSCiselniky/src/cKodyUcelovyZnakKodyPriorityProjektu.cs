using System;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;
using System.Data;


namespace CYVETO.EDS.Ciselniky
{
    /// <summary>
    /// K-vazba
    /// </summary>
    [Serializable]
    public class cKodyUcelovyZnakKodyPriorityProjektu : CYVETO.EDS.Base.cIsprofinCommunicationBezHistorie
    {
        /// <summary>
        /// Link row between a purpose code and a project priority, stored through
        /// _eKodyUcelovyZnakKodyPriorityProjektu.
        /// </summary>
        public cKodyUcelovyZnakKodyPriorityProjektu(DBGuid sId) : base(sId) { }
        private DBGuid eKodyUcelovyZnak_ID;
        private DBGuid eKodyPrioritaProjektu_ID;

        /// <summary>
        /// SQL object name, vypln jen label,view nebo custom funkci pro SELECT!!!
        /// </summary>
        public override string SQLObjectName
        {
            get
            {
                return "_eKodyUcelovyZnakKodyPriorityProjektu";
            }
        }


        /// <summary>
        /// Nacte vsechny polozky objektu ze serveru
        ///<para>Pouzijte v pipade, ze jste tridu vytvorili v konstruktoru</para>
        /// </summary>
        public override void ServerLoad(string Guid)
        {
            DataSet ObjDataSet;

            ObjDataSet = base.LoadDataset(Guid);
            // Reads only the first row, so the guid must exist; an empty result throws.
            this.ID = ObjDataSet.Tables[0].Rows[0]["id"].ToString();

            this.eKodyUcelovyZnak_ID = (DBGuid)ObjDataSet.Tables[0].Rows[0]["eKodyUcelovyZnak_ID"].ToString();
            this.eKodyPrioritaProjektu_ID = (DBGuid)ObjDataSet.Tables[0].Rows[0]["eKodyPrioritaProjektu_ID"].ToString();
        }


        /// <summary>
        /// Ulozi vsechny polozky objektu na server
        /// </summary>
        /// <remarks>
        //////<para>Pouzijte v pipade, ze jste tridu vytvorili v konstruktoru</para>
        /// </remarks>
        public override void ServerSave()
        {
            DataSetMain dataSet = FillEmpty();
            DataRow dr = dataSet.Tables[0].Rows[0];
            // Both ids are written as they are; nothing here checks that the link is unique.
            dr["eKodyUcelovyZnak_ID"] = eKodyUcelovyZnak_ID.Value;
            dr["eKodyPrioritaProjektu_ID"] = eKodyPrioritaProjektu_ID.Value;
		
            base.SaveDataSet(dataSet);
        }

        public DBGuid EKodyUcelovyZnak_ID
        {
            get
            {
                // A denied read returns the AccessDeny marker, not the stored id.
                if (IsAccessRead("eKodyUcelovyZnak_ID"))
                    return eKodyUcelovyZnak_ID;
                return (DBGuid)DBGuid.AccessDeny;
            }
            set
            {
                // A denied write is dropped silently without an exception.
                if (IsAccessWrite("eKodyUcelovyZnak_ID"))
                    eKodyUcelovyZnak_ID = value;
            }
        }

        public DBGuid EKodyPrioritaProjektu_ID
        {
            get
            {
                if (IsAccessRead("eKodyPrioritaProjektu_ID"))
                    return eKodyPrioritaProjektu_ID;
                return (DBGuid)DBGuid.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("eKodyPrioritaProjektu_ID"))
                    eKodyPrioritaProjektu_ID = value;
            }
        }
    }
}
