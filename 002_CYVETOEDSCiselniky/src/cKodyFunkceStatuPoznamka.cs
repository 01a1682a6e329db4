/*
 * Keeps one numbered note row of "_eKodyFunkceStatuPoznamka" tied to an eKodyFunkceStatu_ID.
 * ServerLoad fills the order number, the text and the reference from the first row returned by
 * LoadDataset. ServerSave writes those three values into the row from FillEmpty and calls
 * SaveDataSet. The properties return AccessDeny on a denied read and drop a denied write.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.Sys.Data;
using CYVETO.EDS;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Ciselniky
{/// <summary>
/// Vztah high-level kódů funkce státu na poznámky.
/// </summary>
    [Serializable]
    public class cKodyFunkceStatuPoznamka : cIsprofinCommunication
    {
         /// <summary>
         /// The order number is kept as a DBInt set from column text, so a stored 3 arrives as "3"
         /// and goes through the DBInt conversion from string.
         /// </summary>
         private DBInt poradoveCislo;
        private DBString poznamka;
        private DBGuid eKodyFunkceStatu_ID;

        public cKodyFunkceStatuPoznamka(DBGuid sId)
            : base(sId)
        { }

        #region  implementace abstraktních metod

        public override string SQLObjectName
        {
            get { return "_eKodyFunkceStatuPoznamka"; }
        }

        public override void ServerLoad(string Guid)
        {
            DataSet tmpData = LoadDataset(Guid);
            // An empty result makes Rows[0] throw before the first field is set.
            ID = tmpData.Tables[0].Rows[0]["id"].ToString();
            poradoveCislo = tmpData.Tables[0].Rows[0]["poradoveCislo"].ToString();
            poznamka = tmpData.Tables[0].Rows[0]["poznamka"].ToString();
            eKodyFunkceStatu_ID = tmpData.Tables[0].Rows[0]["eKodyFunkceStatu_ID"].ToString();
        }


        public override void ServerSave()
        {
            DataSetMain tmpData = FillEmpty();
            //Nahrani do schématu
            DataRow tmpR = tmpData.Tables[0].Rows[0];
            // The id column is not written; only the three data columns are copied from the
            // fields.
            tmpR["poradoveCislo"] = poradoveCislo.Value;
            tmpR["poznamka"] = poznamka.Value;
            tmpR["eKodyFunkceStatu_ID"] = eKodyFunkceStatu_ID.Value;
            SaveDataSet(tmpData);
        }

        #endregion


        /// <summary>
        /// Pořadí poznámek.
        /// </summary>
        public DBInt PoradoveCislo
        {
            get
            {
                if (IsAccessRead("poradoveCislo"))
                    return poradoveCislo;

                // The DBInt AccessDeny marker stands in for the number when reading is not
                // permitted, so callers comparing order numbers should check for it first.
                return (DBInt)DBInt.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("poradoveCislo"))
                    poradoveCislo = value;
            }
        }
        /// <summary>
        /// Vlastní text poznámky.
        /// </summary>
        public DBString Poznamka
        {
            get
            {
                if (IsAccessRead("poznamka"))
                    return poznamka;

                return (DBString)DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("poznamka"))
                    poznamka = value;
            }
        }
        /// <summary>
        /// Identifikátor kódu funkce státu.
        /// </summary>
        public DBGuid EKodyFunkceStatu_ID
        {
            get
            {
                if (IsAccessRead("eKodyFunkceStatu_ID"))
                    return eKodyFunkceStatu_ID;

                return (DBGuid)DBGuid.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("eKodyFunkceStatu_ID"))
                    eKodyFunkceStatu_ID = value;
            }
        }

    }

}
