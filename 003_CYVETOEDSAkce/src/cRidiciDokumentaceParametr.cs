/*
 * Maps one row of "_eRidiciDokumentaceParametr" to twelve typed fields and back, deriving from
 * cIsprofinCommunication. ServerLoad reads the id and all twelve values from the first row that
 * LoadDataset returns. ServerSave writes the twelve values, without the id, into the single row
 * from FillEmpty and passes it to SaveDataSet. Each property exposes its field only when
 * IsAccessRead or IsAccessWrite allows the matching column name. The load and save methods use the
 * fields directly and skip those checks.
 */
using System;
using System.Data;
using CYVETO.EDS.Base;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.EDS.Akce
{
    [Serializable]
    public class cRidiciDokumentaceParametr : cIsprofinCommunication
    {
		public cRidiciDokumentaceParametr(DBGuid sId) : base(sId) { }

		#region vlastnosti SQLObject
		override public string SQLObjectName
		{
			get { return "_eRidiciDokumentaceParametr"; }
		}

		// naplní všechny vlastnosti objektu
		override public void ServerLoad(string Guid)
		{
            // No row-count check is made: an empty result makes Rows[0] throw
            // IndexOutOfRangeException, and only the first of several rows is used.
            DataSet myDataSetOUT = LoadDataset(Guid);
			// ID is taken from the "id" column and kept, so it can differ from the Guid argument
			// if the row's id does.
			ID = myDataSetOUT.Tables[0].Rows[0]["id"].ToString();
			parametrNazev = myDataSetOUT.Tables[0].Rows[0]["parametrNazev"].ToString();
			mernaJednotka = myDataSetOUT.Tables[0].Rows[0]["mernaJednotka"].ToString();
			mernaJednotkaSkutecne = myDataSetOUT.Tables[0].Rows[0]["mernaJednotkaSkutecne"].ToString();
			// Decimal cells arrive through ToString, and a DBNull cell gives an empty string, so
			// conversion of empty text into DBDecimal decides what a missing value becomes.
			hodnota = myDataSetOUT.Tables[0].Rows[0]["hodnota"].ToString();
			hodnotaSkutecne = myDataSetOUT.Tables[0].Rows[0]["hodnotaSkutecne"].ToString();
			zavaznost = myDataSetOUT.Tables[0].Rows[0]["zavaznost"].ToString();
			// minHodnota and maxHodnota are loaded as independent values; this class never
			// compares hodnota or hodnotaSkutecne against them.
			minHodnota = myDataSetOUT.Tables[0].Rows[0]["minHodnota"].ToString();
			maxHodnota = myDataSetOUT.Tables[0].Rows[0]["maxHodnota"].ToString();
			// hodnotaVyhovuje and mernaJednotkaVyhovuje are stored strings; nothing here derives
			// them from the other values, so they change only through their setters or a reload.
			hodnotaVyhovuje = myDataSetOUT.Tables[0].Rows[0]["hodnotaVyhovuje"].ToString();
			mernaJednotkaVyhovuje = myDataSetOUT.Tables[0].Rows[0]["mernaJednotkaVyhovuje"].ToString();
			poradoveCislo = myDataSetOUT.Tables[0].Rows[0]["poradoveCislo"].ToString();
			eRidiciDokumentace_id = myDataSetOUT.Tables[0].Rows[0]["eRidiciDokumentace_id"].ToString();
		}

		// uloží do objektu všechny jeho vlastnosti
		override public void ServerSave()
		{
            // The save depends on FillEmpty returning a data set whose first table already holds
            // row 0 to fill.
            DataSetMain myDataSetIN = FillEmpty();
            DataRow myDataRow = myDataSetIN.Tables[0].Rows[0];
			myDataRow["parametrNazev"] = parametrNazev.Value;
			myDataRow["mernaJednotka"] = mernaJednotka.Value;
			myDataRow["mernaJednotkaSkutecne"] = mernaJednotkaSkutecne.Value;
			myDataRow["hodnota"] = hodnota.Value;
			myDataRow["hodnotaSkutecne"] = hodnotaSkutecne.Value;
			myDataRow["zavaznost"] = zavaznost.Value;
			myDataRow["minHodnota"] = minHodnota.Value;
			myDataRow["maxHodnota"] = maxHodnota.Value;
			myDataRow["hodnotaVyhovuje"] = hodnotaVyhovuje.Value;
			myDataRow["mernaJednotkaVyhovuje"] = mernaJednotkaVyhovuje.Value;
			myDataRow["poradoveCislo"] = poradoveCislo.Value;
			// eRidiciDokumentace_id is written without any check that it is set, so an empty Guid
			// field goes to the row as whatever its Value holds.
			myDataRow["eRidiciDokumentace_id"] = eRidiciDokumentace_id.Value;
            SaveDataSet(myDataSetIN);
		}
		#endregion
		#region Definice vlastností
		// vlastnost ParametrNazev
		public DBString ParametrNazev
		{
			// The getter returns DBString.AccessDeny when IsAccessRead("parametrNazev") is false,
			// and the setter ignores the value when IsAccessWrite is false, without raising any
			// error.
			get { return IsAccessRead("parametrNazev") ? parametrNazev : DBString.AccessDeny; }
			set { if (IsAccessWrite("parametrNazev")) parametrNazev = value; }
		}

		// vlastnost MernaJednotka
		public DBString MernaJednotka
		{
			get { return IsAccessRead("mernaJednotka") ? mernaJednotka : DBString.AccessDeny; }
			set { if (IsAccessWrite("mernaJednotka")) mernaJednotka = value; }
		}

		// vlastnost MernaJednotkaSkutecne
		public DBString MernaJednotkaSkutecne
		{
			get { return IsAccessRead("mernaJednotkaSkutecne") ? mernaJednotkaSkutecne : DBString.AccessDeny; }
			set { if (IsAccessWrite("mernaJednotkaSkutecne")) mernaJednotkaSkutecne = value; }
		}

		// vlastnost Hodnota
		public DBDecimal Hodnota
		{
			get { return IsAccessRead("hodnota") ? hodnota : DBDecimal.AccessDeny; }
			set { if (IsAccessWrite("hodnota")) hodnota = value; }
		}

		// vlastnost HodnotaSkutecne
		public DBDecimal HodnotaSkutecne
		{
			get { return IsAccessRead("hodnotaSkutecne") ? hodnotaSkutecne : DBDecimal.AccessDeny; }
			set { if (IsAccessWrite("hodnotaSkutecne")) hodnotaSkutecne = value; }
		}

		// vlastnost Zavaznost
		public DBString Zavaznost
		{
			get { return IsAccessRead("zavaznost") ? zavaznost : DBString.AccessDeny; }
			set { if (IsAccessWrite("zavaznost")) zavaznost = value; }
		}

		// vlastnost MinHodnota
		public DBDecimal MinHodnota
		{
			// Example: with read access denied, MinHodnota returns DBDecimal.AccessDeny while
			// ServerSave still writes the real stored minimum.
			get { return IsAccessRead("minHodnota") ? minHodnota : DBDecimal.AccessDeny; }
			set { if (IsAccessWrite("minHodnota")) minHodnota = value; }
		}

		// vlastnost MaxHodnota
		public DBDecimal MaxHodnota
		{
			get { return IsAccessRead("maxHodnota") ? maxHodnota : DBDecimal.AccessDeny; }
			set { if (IsAccessWrite("maxHodnota")) maxHodnota = value; }
		}

		// vlastnost HodnotaVyhovuje
		public DBString HodnotaVyhovuje
		{
			get { return IsAccessRead("hodnotaVyhovuje") ? hodnotaVyhovuje : DBString.AccessDeny; }
			set { if (IsAccessWrite("hodnotaVyhovuje")) hodnotaVyhovuje = value; }
		}

		// vlastnost MernaJednotkaVyhovuje
		public DBString MernaJednotkaVyhovuje
		{
			get { return IsAccessRead("mernaJednotkaVyhovuje") ? mernaJednotkaVyhovuje : DBString.AccessDeny; }
			set { if (IsAccessWrite("mernaJednotkaVyhovuje")) mernaJednotkaVyhovuje = value; }
		}

		// vlastnost ERidiciDokumentace_id
		public DBGuid ERidiciDokumentace_id
		{
			get { return IsAccessRead("eRidiciDokumentace_id") ? eRidiciDokumentace_id : DBGuid.AccessDeny; }
			set { if (IsAccessWrite("eRidiciDokumentace_id")) eRidiciDokumentace_id = value; }
		}

		// vlastnost PoradoveCislo
		public DBInt PoradoveCislo
		{
			get { return IsAccessRead("poradoveCislo") ? poradoveCislo : DBInt.AccessDeny; }
			set { if (IsAccessWrite("poradoveCislo")) poradoveCislo = value; }
		}
		#endregion
		#region Deklarace
		/// <summary>
		/// Field names match the column names and the access-check strings; keep all three in step
		/// when renaming.
		/// </summary>
		private DBString parametrNazev;
		private DBString mernaJednotka;
		private DBString mernaJednotkaSkutecne;
		private DBDecimal hodnota;
		private DBDecimal hodnotaSkutecne;
		private DBString zavaznost;
		private DBDecimal minHodnota;
		private DBDecimal maxHodnota;
		private DBString hodnotaVyhovuje;
		private DBString mernaJednotkaVyhovuje;
		private DBGuid eRidiciDokumentace_id;
        private DBInt poradoveCislo;
        #endregion
    }

}
