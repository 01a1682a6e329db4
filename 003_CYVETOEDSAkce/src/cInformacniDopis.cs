/*
 * Maps one row of "_eInformacniDopis" to sixteen typed fields and back. It derives from
 * cIsprofinAkceCommunication rather than the base used by cCil and cHarmonogram. ServerLoad reads
 * every column of the first row that LoadDataset returns, including the id, into the fields.
 * ServerSave copies the same sixteen fields, without the id, into the row from FillEmpty and hands
 * it to SaveDataSet. Every public property guards its field with IsAccessRead or IsAccessWrite
 * under the column's name. Load and save use the fields directly, so they ignore those guards.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Akce
{
    [Serializable]
    public class cInformacniDopis : cIsprofinAkceCommunication
    {
		public cInformacniDopis(DBGuid sId) : base(sId) { }

		#region vlastnosti SQLObject
		override public string SQLObjectName
		{
			get { return "_eInformacniDopis"; }
		}

		// naplní všechny vlastnosti objektu
		override public void ServerLoad(string Guid)
		{
            // Unlike cCil and cHarmonogram there is no row-count check. An empty result makes
            // Rows[0] throw IndexOutOfRangeException, and extra rows are ignored.
            DataSet myDataSetOUT = LoadDataset(Guid);
			// Here ID comes from the "id" column, not from the Guid argument, because nothing
			// overwrites it afterwards.
			ID = myDataSetOUT.Tables[0].Rows[0]["id"].ToString();
			// ToString turns a DBNull cell into an empty string, so how each DB type converts
			// empty text determines what a missing value becomes.
			poskytovatel = myDataSetOUT.Tables[0].Rows[0]["poskytovatel"].ToString();
			datum = myDataSetOUT.Tables[0].Rows[0]["datum"].ToString();
			cisloJednaci = myDataSetOUT.Tables[0].Rows[0]["cisloJednaci"].ToString();
			rok = myDataSetOUT.Tables[0].Rows[0]["rok"].ToString();
			ucastnik = myDataSetOUT.Tables[0].Rows[0]["ucastnik"].ToString();
			titul = myDataSetOUT.Tables[0].Rows[0]["titul"].ToString();
			projekt = myDataSetOUT.Tables[0].Rows[0]["projekt"].ToString();
			identifikacniCislo = myDataSetOUT.Tables[0].Rows[0]["identifikacniCislo"].ToString();
			// castka reaches the DBDecimal field as the cell's text form, so the decimal passes
			// through a string before conversion.
			castka = myDataSetOUT.Tables[0].Rows[0]["castka"].ToString();
			datumPodkladu = myDataSetOUT.Tables[0].Rows[0]["datumPodkladu"].ToString();
			podpis = myDataSetOUT.Tables[0].Rows[0]["podpis"].ToString();
			eRidiciDokumentace_id = myDataSetOUT.Tables[0].Rows[0]["eRidiciDokumentace_id"].ToString();
			eKodyFunkceStatu_id_Titul = myDataSetOUT.Tables[0].Rows[0]["eKodyFunkceStatu_id_Titul"].ToString();
			eKodyFunkceStatu_id_Subtitul = myDataSetOUT.Tables[0].Rows[0]["eKodyFunkceStatu_id_Subtitul"].ToString();
			// eProjekt_id is a field of this class with its own guarded property, not the
			// inherited EProjekt_ID written by cCil and cHarmonogram.
			eProjekt_id = myDataSetOUT.Tables[0].Rows[0]["eProjekt_id"].ToString();
			eProjektUcastnik_id = myDataSetOUT.Tables[0].Rows[0]["eProjektUcastnik_id"].ToString();
		}

		// uloží do objektu všechny jeho vlastnosti
		override public void ServerSave()
		{
            // The save writes into row 0 of FillEmpty's data set and assumes that row exists; the
            // id column is not set here.
            DataSetMain myDataSetIN = FillEmpty();
            DataRow myDataRow = myDataSetIN.Tables[0].Rows[0];
			myDataRow["poskytovatel"] = poskytovatel.Value;
			myDataRow["datum"] = datum.Value;
			myDataRow["cisloJednaci"] = cisloJednaci.Value;
			myDataRow["rok"] = rok.Value;
			myDataRow["ucastnik"] = ucastnik.Value;
			myDataRow["titul"] = titul.Value;
			myDataRow["projekt"] = projekt.Value;
			myDataRow["identifikacniCislo"] = identifikacniCislo.Value;
			myDataRow["castka"] = castka.Value;
			myDataRow["datumPodkladu"] = datumPodkladu.Value;
			myDataRow["podpis"] = podpis.Value;
			myDataRow["eRidiciDokumentace_id"] = eRidiciDokumentace_id.Value;
			myDataRow["eKodyFunkceStatu_id_Titul"] = eKodyFunkceStatu_id_Titul.Value;
			myDataRow["eKodyFunkceStatu_id_Subtitul"] = eKodyFunkceStatu_id_Subtitul.Value;
			myDataRow["eProjekt_id"] = eProjekt_id.Value;
			myDataRow["eProjektUcastnik_id"] = eProjektUcastnik_id.Value;
            // SaveDataSet runs only after every column is filled, so a throwing Value access
            // leaves nothing saved.
            SaveDataSet(myDataSetIN);
		}
		#endregion
		#region Definice vlastností
		// vlastnost Poskytovatel
		public DBString Poskytovatel
		{
			// Example: if IsAccessRead("poskytovatel") is false, Poskytovatel returns
			// DBString.AccessDeny, yet ServerSave still writes the real stored value.
			get { return IsAccessRead("poskytovatel") ? poskytovatel : DBString.AccessDeny; }
			set { if (IsAccessWrite("poskytovatel")) poskytovatel = value; }
		}

		// vlastnost Datum
		public DBDateTime Datum
		{
			get { return IsAccessRead("datum") ? datum : DBDateTime.AccessDeny; }
			set { if (IsAccessWrite("datum")) datum = value; }
		}

		// vlastnost CisloJednaci
		public DBString CisloJednaci
		{
			get { return IsAccessRead("cisloJednaci") ? cisloJednaci : DBString.AccessDeny; }
			set { if (IsAccessWrite("cisloJednaci")) cisloJednaci = value; }
		}

		// vlastnost Rok
		public DBInt Rok
		{
			get { return IsAccessRead("rok") ? rok : DBInt.AccessDeny; }
			set { if (IsAccessWrite("rok")) rok = value; }
		}

		// vlastnost Ucastnik
		public DBString Ucastnik
		{
			get { return IsAccessRead("ucastnik") ? ucastnik : DBString.AccessDeny; }
			set { if (IsAccessWrite("ucastnik")) ucastnik = value; }
		}

		// vlastnost Titul
		public DBString Titul
		{
			get { return IsAccessRead("titul") ? titul : DBString.AccessDeny; }
			set { if (IsAccessWrite("titul")) titul = value; }
		}

		// vlastnost Projekt
		public DBString Projekt
		{
			get { return IsAccessRead("projekt") ? projekt : DBString.AccessDeny; }
			set { if (IsAccessWrite("projekt")) projekt = value; }
		}

		// vlastnost IdentifikacniCislo
		public DBString IdentifikacniCislo
		{
			get { return IsAccessRead("identifikacniCislo") ? identifikacniCislo : DBString.AccessDeny; }
			set { if (IsAccessWrite("identifikacniCislo")) identifikacniCislo = value; }
		}

		// vlastnost Castka
		public DBDecimal Castka
		{
			// When read access is missing the amount comes back as DBDecimal.AccessDeny, so
			// callers must tell that sentinel apart from a real number.
			get { return IsAccessRead("castka") ? castka : DBDecimal.AccessDeny; }
			set { if (IsAccessWrite("castka")) castka = value; }
		}

		// vlastnost DatumPodkladu
		public DBDateTime DatumPodkladu
		{
			get { return IsAccessRead("datumPodkladu") ? datumPodkladu : DBDateTime.AccessDeny; }
			set { if (IsAccessWrite("datumPodkladu")) datumPodkladu = value; }
		}

		// vlastnost Podpis
		public DBString Podpis
		{
			get { return IsAccessRead("podpis") ? podpis : DBString.AccessDeny; }
			set { if (IsAccessWrite("podpis")) podpis = value; }
		}

		// vlastnost ERidiciDokumentace_id
		public DBGuid ERidiciDokumentace_id
		{
			get { return IsAccessRead("eRidiciDokumentace_id") ? eRidiciDokumentace_id : DBGuid.AccessDeny; }
			set { if (IsAccessWrite("eRidiciDokumentace_id")) eRidiciDokumentace_id = value; }
		}

		// vlastnost EKodyFunkceStatu_id_Titul
		public DBGuid EKodyFunkceStatu_id_Titul
		{
			get { return IsAccessRead("eKodyFunkceStatu_id_Titul") ? eKodyFunkceStatu_id_Titul : DBGuid.AccessDeny; }
			set { if (IsAccessWrite("eKodyFunkceStatu_id_Titul")) eKodyFunkceStatu_id_Titul = value; }
		}

		// vlastnost EKodyFunkceStatu_id_Subtitul
		public DBGuid EKodyFunkceStatu_id_Subtitul
		{
			get { return IsAccessRead("eKodyFunkceStatu_id_Subtitul") ? eKodyFunkceStatu_id_Subtitul : DBGuid.AccessDeny; }
			set { if (IsAccessWrite("eKodyFunkceStatu_id_Subtitul")) eKodyFunkceStatu_id_Subtitul = value; }
		}

		// vlastnost EProjekt_id
		public DBGuid EProjekt_id
		{
			get { return IsAccessRead("eProjekt_id") ? eProjekt_id : DBGuid.AccessDeny; }
			set { if (IsAccessWrite("eProjekt_id")) eProjekt_id = value; }
		}

		// vlastnost EProjektUcastnik_id
		public DBGuid EProjektUcastnik_id
		{
			get { return IsAccessRead("eProjektUcastnik_id") ? eProjektUcastnik_id : DBGuid.AccessDeny; }
			set { if (IsAccessWrite("eProjektUcastnik_id")) eProjektUcastnik_id = value; }
		}
		#endregion
		#region Deklarace
		/// <summary>
		/// Each field name matches its column name and the string passed to the access checks;
		/// renaming one means updating all three places.
		/// </summary>
		private DBString poskytovatel;
		private DBDateTime datum;
		private DBString cisloJednaci;
		private DBInt rok;
		private DBString ucastnik;
		private DBString titul;
		private DBString projekt;
		private DBString identifikacniCislo;
		private DBDecimal castka;
		private DBDateTime datumPodkladu;
		private DBString podpis;
		private DBGuid eRidiciDokumentace_id;
		private DBGuid eKodyFunkceStatu_id_Titul;
		private DBGuid eKodyFunkceStatu_id_Subtitul;
		private DBGuid eProjekt_id;
		private DBGuid eProjektUcastnik_id;
		#endregion
    }

}
