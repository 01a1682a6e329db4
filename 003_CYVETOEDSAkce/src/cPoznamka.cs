/*
 * Keeps one note record of the _ePoznamka data object, with a sequence number, text and last
 * version, linked to a project through EProjekt_ID. ServerLoad copies one loaded row into typed
 * fields, and ServerSave writes those fields into a blank row and hands it to the base save. Every
 * public property checks read or write access before it touches its field.
 */
using System;
using CYVETO.EDS.Base;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;
using System.Data;


namespace CYVETO.EDS.Akce
{
    [Serializable()]
    public class cPoznamka : cIsprofinPodAkceCommunication
    {
        private DBInt poradoveCislo;
        private DBString poznamka;
        private DBInt lastVersion;

        public cPoznamka(DBGuid sId)
            : base(sId)
        {

        }

        public override string SQLObjectName
        {
            get { return "_ePoznamka"; }
        }

        public override void ServerLoad(string Guid)
        {
            DataSetMain ds = this.LoadDataset(Guid);
            // Fields are filled only when exactly one row comes back. With no rows or several rows
            // they keep their previous values.
            if (ds.Tables[0].Rows.Count == 1)
            {
                poradoveCislo = ds.Tables[0].Rows[0]["poradoveCislo"].ToString();
                poznamka = ds.Tables[0].Rows[0]["poznamka"].ToString();
                ID = ds.Tables[0].Rows[0]["id"].ToString();
                EProjekt_ID = ds.Tables[0].Rows[0]["eProjekt_ID"].ToString();
                lastVersion = ds.Tables[0].Rows[0]["lastVersion"].ToString();
            }
            // ID is set to the requested Guid even when no row was found, replacing the id just
            // read from the row.
            ID = Guid;
        }

        public override void ServerSave()
        {
            // Each save starts from a blank row, never from the stored record, so the only data
            // saved is what is written below.
            DataSetMain ds = this.FillEmpty();
            DataRow data = ds.Tables[0].Rows[0];
            data["poradoveCislo"] = poradoveCislo.Value;
            data["poznamka"] = poznamka.Value;
            data["eProjekt_ID"] = EProjekt_ID.Value;
            data["lastVersion"] = lastVersion.Value;
            base.SaveDataSet(ds);


        }
        protected override void of_DataVychozi()
        {
            base.of_DataVychozi();
            // After the base defaults, a new note starts with sequence number -1.
            poradoveCislo = -1;

        }

        public DBInt PoradoveCislo
        {
            get
            {
                // A denied read returns DBInt.AccessDeny instead of the field, and a denied write
                // leaves the field unchanged without raising an error.
                if (this.IsAccessRead("poradoveCislo"))
                    return poradoveCislo;
                else
                    return DBInt.AccessDeny;
            }
            set { if (this.IsAccessWrite("poradoveCislo")) poradoveCislo = value; }
        }

        public DBString Poznamka
        {
            get
            {
                if (this.IsAccessRead("poznamka"))
                    return poznamka;
                else
                    return DBString.AccessDeny;
            }
            set { if (this.IsAccessWrite("poznamka")) poznamka = value; }
        }

        public DBInt LastVersion
        {
            get
            {
                if (this.IsAccessRead("lastVersion"))
                    return lastVersion;
                else
                    return DBInt.AccessDeny;
            }
            set { if (this.IsAccessWrite("lastVersion")) lastVersion = value; }
        }
    }
}
