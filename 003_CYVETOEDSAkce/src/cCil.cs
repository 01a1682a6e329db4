/*
 * Maps one row of "_eCil" to typed fields and back. ServerLoad copies the row from LoadDataset
 * into private fields, and ServerSave writes those fields into the row from FillEmpty and passes
 * it to SaveDataSet. The public properties check each field by its column name through
 * IsAccessRead and IsAccessWrite, while load and save use the fields directly, so access rules
 * never block persistence.
 */
using System;
using System.Data;
using CYVETO.EDS.Base;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.EDS.Akce
{
    [Serializable]
    public class cCil : cIsprofinPodAkceCommunication
    {
		public cCil(DBGuid sId) : base (sId) { }
		#region vlastnosti SQLObject
		override public string SQLObjectName
		{
			get { return "_eCil"; }
		}

		// naplní všechny vlastnosti objektu
		override public void ServerLoad(string Guid)
		{
			DataSet myDataSetOUT = LoadDataset(Guid);
			// Fields are filled only when exactly one row comes back; zero or several rows leave
			// them untouched.
			if (myDataSetOUT.Tables[0].Rows.Count == 1)
			{
				poradoveCislo = myDataSetOUT.Tables[0].Rows[0]["poradoveCislo"].ToString();
				cil = myDataSetOUT.Tables[0].Rows[0]["cil"].ToString();
				ID = myDataSetOUT.Tables[0].Rows[0]["id"].ToString();
				EProjekt_ID = myDataSetOUT.Tables[0].Rows[0]["eProjekt_ID"].ToString();
				lastVersion = myDataSetOUT.Tables[0].Rows[0]["lastVersion"].ToString();
			}
            // This runs after the row check, so ID always ends as the passed Guid, even when no
            // row matched.
            ID = Guid;
        }

		// uloží do objektu všechny jeho vlastnosti
		override public void ServerSave()
		{
            // A null cil becomes an empty string before its Value goes into the row.
            if (cil.IsNull) { cil = ""; }
			DataSetMain myDataSetIN = FillEmpty();
            DataRow myDataRow = myDataSetIN.Tables[0].Rows[0];
			myDataRow["poradoveCislo"] = poradoveCislo.Value;
			myDataRow["cil"] = cil.Value;
			myDataRow["eProjekt_ID"] = EProjekt_ID.Value;
			myDataRow["lastVersion"] = lastVersion.Value;
            SaveDataSet(myDataSetIN);
		}
		#endregion
		#region Definice vlastností
		// vlastnost PoradoveCislo
		public DBInt PoradoveCislo
		{
			// Without read access the getter returns DBInt.AccessDeny instead of the stored
			// number; without write access the setter drops the value silently.
			get { return IsAccessRead("poradoveCislo") ? poradoveCislo : DBInt.AccessDeny; }
			set { if (IsAccessWrite("poradoveCislo")) poradoveCislo = value; }
		}

		// vlastnost Cil
		public DBString Cil
		{
			get { return IsAccessRead("cil") ? cil : DBString.AccessDeny; }
			set { if (IsAccessWrite("cil")) cil = value; }
		}

		// vlastnost LastVersion
		public DBInt LastVersion
		{
			get { return IsAccessRead("lastVersion") ? lastVersion : DBInt.AccessDeny; }
			set { if (IsAccessWrite("lastVersion")) lastVersion = value; }
		}
		#endregion
		#region Deklarace
		private DBInt poradoveCislo;
		private DBString cil;
		private DBInt lastVersion;
		#endregion
    }
}
