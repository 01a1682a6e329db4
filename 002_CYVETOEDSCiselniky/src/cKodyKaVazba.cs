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
    public class cKodyKaVazba : CYVETO.EDS.Base.cIsprofinCommunicationBezHistorie
    {
        /// <summary>
        /// Link between a kodyka record and a cStredisko record, stored in _kodykaVazba.
        /// </summary>
        public cKodyKaVazba(DBGuid sId) : base(sId) { }
        private DBGuid kodyka_id;
        private DBGuid cStredisko_id;
        /// <summary>
        /// SQL object name, vypln jen label,view nebo custom funkci pro SELECT!!!
        /// </summary>
        public override string SQLObjectName
        {
            get
            {
                return "_kodykaVazba";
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
            // Only the first row is read; loading a missing guid throws.
            this.kodyka_id = (DBGuid)ObjDataSet.Tables[0].Rows[0]["kodyka_id"].ToString();
            this.cStredisko_id = (DBGuid)ObjDataSet.Tables[0].Rows[0]["cStredisko_id"].ToString();
            this.ID = ObjDataSet.Tables[0].Rows[0]["id"].ToString();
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
            // Both foreign keys are written on every save.
            dr["kodyka_id"] = kodyka_id.Value;
            dr["cStredisko_id"] = cStredisko_id.Value;

            base.SaveDataSet(dataSet);
		
        }

        public DBGuid Kodyka_id
        {
            get
            {
                // A denied read yields the AccessDeny marker.
                if (IsAccessRead("kodyka_id"))
                    return kodyka_id;
                return (DBGuid)DBGuid.AccessDeny;
            }
            set
            {
                // A denied write silently keeps the previous value.
                if (IsAccessWrite("kodyka_id"))
                    kodyka_id = value;
            }
        }

        public DBGuid CStredisko_id
        {
            get
            {
                if (IsAccessRead("cStredisko_id"))
                    return cStredisko_id;
                return (DBGuid)DBGuid.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("cStredisko_id"))
                    cStredisko_id = value;
            }
        }

    }
}
