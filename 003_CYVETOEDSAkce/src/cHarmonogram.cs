/*
 * Maps one row of "_eHarmonogram" to typed fields and back, in the same way as cCil. ServerLoad
 * fills the private fields plus the inherited EProjekt_ID and Kamarad_id from the row that
 * LoadDataset returns. ServerSave copies the same set into the single row from FillEmpty and hands
 * it to SaveDataSet. Each property reads or writes its field only when IsAccessRead or
 * IsAccessWrite allows that column name. The load and save paths bypass those checks by using the
 * fields directly.
 */
using System;
using System.Data;
using CYVETO.EDS.Base;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.EDS.Akce
{
    [Serializable]
    public class cHarmonogram : cIsprofinPodAkceCommunication
    {
		public cHarmonogram(DBGuid sId) : base (sId) { }
		
		#region vlastnosti SQLObject
		override public string SQLObjectName
		{
			get { return "_eHarmonogram"; }
		}

		// naplní všechny vlastnosti objektu
		override public void ServerLoad(string Guid)
		{
			DataSet myDataSetOUT = LoadDataset(Guid);
			// The fields change only when exactly one row is returned; for an empty or ambiguous
			// result they keep their earlier values.
			if (myDataSetOUT.Tables[0].Rows.Count == 1)
			{
				// EProjekt_ID and Kamarad_id are not declared in this class, so loading sets
				// inherited state, and ServerSave reads it back from there.
				EProjekt_ID = myDataSetOUT.Tables[0].Rows[0]["eProjekt_id"].ToString();
				eKodyHarmonogram_id = myDataSetOUT.Tables[0].Rows[0]["eKodyHarmonogram_id"].ToString();
				poradoveCislo = myDataSetOUT.Tables[0].Rows[0]["poradoveCislo"].ToString();
				// A DBNull cell's ToString gives an empty string, so the conversion of empty text
				// into each DB type decides what a missing date or number becomes.
				datumZahajeni = myDataSetOUT.Tables[0].Rows[0]["datumZahajeni"].ToString();
				datumUkonceni = myDataSetOUT.Tables[0].Rows[0]["datumUkonceni"].ToString();
				zavaznostDatumZahajeni = myDataSetOUT.Tables[0].Rows[0]["zavaznostDatumZahajeni"].ToString();
				zavaznostDatumUkonceni = myDataSetOUT.Tables[0].Rows[0]["zavaznostDatumUkonceni"].ToString();
				poznamka = myDataSetOUT.Tables[0].Rows[0]["poznamka"].ToString();
				Kamarad_id = myDataSetOUT.Tables[0].Rows[0]["kamarad_id"].ToString();	
				lastVersion = myDataSetOUT.Tables[0].Rows[0]["lastVersion"].ToString();
				// The next line overwrites this value, so the caller's Guid, not the "ID" column,
				// decides ID.
				ID = myDataSetOUT.Tables[0].Rows[0]["ID"].ToString();
			}
            ID = Guid;
		}

		// uloží do objektu všechny jeho vlastnosti
		override public void ServerSave()
		{
			// ServerSave relies on FillEmpty supplying a data set whose first table already holds
			// row 0; no id column is written here.
			DataSetMain myDataSetIN = FillEmpty();
			DataRow myDataRow = myDataSetIN.Tables[0].Rows[0];
			myDataRow["eProjekt_id"] = EProjekt_ID.Value;
			myDataRow["eKodyHarmonogram_id"] = eKodyHarmonogram_id.Value;
			myDataRow["poradoveCislo"] = poradoveCislo.Value;
			myDataRow["datumZahajeni"] = datumZahajeni.Value;
			myDataRow["datumUkonceni"] = datumUkonceni.Value;
			myDataRow["zavaznostDatumZahajeni"] = zavaznostDatumZahajeni.Value;
			myDataRow["zavaznostDatumUkonceni"] = zavaznostDatumUkonceni.Value;
			// poznamka is written as it stands, with no null-to-empty substitution like the one
			// cCil applies to cil.
			myDataRow["poznamka"] = poznamka.Value;
			myDataRow["kamarad_id"] = Kamarad_id.Value;
			myDataRow["lastVersion"] = lastVersion.Value;
            SaveDataSet(myDataSetIN);
		}
		#endregion
        #region Definice vlastností
		// vlastnost EKodyHarmonogram_id
		public DBGuid EKodyHarmonogram_id
		{
			// With read access the getter returns the stored Guid; otherwise it returns
			// DBGuid.AccessDeny. The setter stores only with write access and gives no signal when
			// the value is refused.
			get { return IsAccessRead("eKodyHarmonogram_id") ? eKodyHarmonogram_id : DBGuid.AccessDeny; }
			set { if (IsAccessWrite("eKodyHarmonogram_id")) eKodyHarmonogram_id = value; }
		}

		// vlastnost PoradoveCislo
		public DBInt PoradoveCislo
		{
			get { return IsAccessRead("poradoveCislo") ? poradoveCislo : DBInt.AccessDeny; }
			set { if (IsAccessWrite("poradoveCislo")) poradoveCislo = value; }
		}

		// vlastnost DatumZahajeni
		public DBDateTime DatumZahajeni
		{
			get { return IsAccessRead("datumZahajeni") ? datumZahajeni : DBDateTime.AccessDeny; }
			set { if (IsAccessWrite("datumZahajeni")) datumZahajeni = value; }
		}

		// vlastnost DatumUkonceni
		public DBDateTime DatumUkonceni
		{
			get { return IsAccessRead("datumUkonceni") ? datumUkonceni : DBDateTime.AccessDeny; }
			set { if (IsAccessWrite("datumUkonceni")) datumUkonceni = value; }
		}

		// vlastnost ZavaznostDatumZahajeni
		public DBString ZavaznostDatumZahajeni
		{
			get { return IsAccessRead("zavaznostDatumZahajeni") ? zavaznostDatumZahajeni : DBString.AccessDeny; }
			set { if (IsAccessWrite("zavaznostDatumZahajeni")) zavaznostDatumZahajeni = value; }
		}

		// vlastnost ZavaznostDatumUkonceni
		public DBString ZavaznostDatumUkonceni
		{
			get { return IsAccessRead("zavaznostDatumUkonceni") ? zavaznostDatumUkonceni : DBString.AccessDeny; }
			set { if (IsAccessWrite("zavaznostDatumUkonceni")) zavaznostDatumUkonceni = value; }
		}

		// vlastnost Poznamka
		public DBString Poznamka
		{
			get { return IsAccessRead("poznamka") ? poznamka : DBString.AccessDeny; }
			set { if (IsAccessWrite("poznamka")) poznamka = value; }
		}

		// vlastnost LastVersion
		public DBInt LastVersion
		{
			get { return IsAccessRead("lastVersion") ? lastVersion : DBInt.AccessDeny; }
			set { if (IsAccessWrite("lastVersion")) lastVersion = value; }
        }
		#endregion
        #region Deklarace
        /// <summary>
        /// These backing fields are touched only by ServerLoad, ServerSave and the access-checked
        /// properties below.
        /// </summary>
        private DBGuid eKodyHarmonogram_id;
		private DBInt poradoveCislo;
		private DBDateTime datumZahajeni;
		private DBDateTime datumUkonceni;
		private DBString zavaznostDatumZahajeni;
		private DBString zavaznostDatumUkonceni;
		private DBString poznamka;
		private DBInt lastVersion;
		#endregion
    }

}
