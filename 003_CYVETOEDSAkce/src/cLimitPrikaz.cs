/*
 * Maps one row of the _eLimitPrikaz data object onto typed DB fields and back, and guards every
 * field with per-field access checks. ServerLoad copies the first row that LoadDataset returns
 * into the private fields by column name. ServerSave copies the fields into the first row of the
 * set from FillEmpty and passes that set to SaveDataSet. Both saving and hard deletion then call
 * ZmenVerzi with the same key. The public properties are the outside view of the fields: each read
 * and write is gated by IsAccessRead or IsAccessWrite, keyed by the field's own name. DataVychozi
 * sets defaults for a fresh instance, including stavZablokovani as false.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;


namespace CYVETO.EDS.Akce
{
	/// <summary>
	/// The Serializable attribute makes the runtime formatters capture every private field below,
	/// so any field added later is serialized too unless it is marked NonSerialized.
	/// </summary>
	[Serializable()]
	public class cLimitPrikaz : CYVETO.EDS.Base.cIsprofinAkceCommunication
	{
		#region ***** Privatní DBProměnné *****
		/// <summary>
		/// Each field holds one column of the same name, and that same lower-case name is also the
		/// access key in its property. A rename must therefore change the ServerLoad read, the
		/// ServerSave write and both IsAccess calls together, or the column lookup fails or the
		/// access check asks about a name that no longer exists.
		/// </summary>
		private DBString cisloJednaci;
		/// <summary>
		/// poradi and rok are typed DBInt, but ServerLoad fills them from the column's ToString
		/// text, so they depend on the implicit conversion from string that the DBInt type
		/// supplies.
		/// </summary>
		private DBInt poradi;
		private DBInt rok;
		private DBString cisloEDS;
		private DBString nazevProjektu;
		/// <summary>
		/// The naVrub fields and the prijemce fields below have the same shape (bank code, bank
		/// name, account). They are separate columns, and nothing here copies one group into the
		/// other.
		/// </summary>
		private DBString naVrubKodBanky;
		private DBString naVrubNazevBanky;
		private DBString naVrubBankovniUcet;
		private DBString obchodniJmeno;
		private DBString ic;
		private DBString dic;
		private DBString jmeno;
		private DBString prijmeni;
		private DBString ucastnikTitulPred;
		private DBString ucastnikTitulZa;
		private DBString rodneCislo;
		private DBString icZahranici;
		private DBString prijemceKodBanky;
		private DBString prijemceNazevBanky;
		private DBString prijemceBankovniUcet;
		private DBString prijemceIban;
		private DBString prijemceSwift;
		/// <summary>
		/// The three symbol fields are plain strings, so any leading zeros in the stored text stay
		/// as they are through load and save.
		/// </summary>
		private DBString variabilniSymbol;
		private DBString konstantniSymbol;
		private DBString specifickySymbol;
		/// <summary>
		/// The only field with a default here: DataVychozi sets it to false after the base
		/// defaults.
		/// </summary>
		private DBBool stavZablokovani;
		/// <summary>
		/// Address parts are kept as separate string columns. No formatting or joining of them
		/// happens in this class.
		/// </summary>
		private DBString ulice;
		private DBString cisloPopisne;
		private DBString cisloEvidencni;
		private DBString cisloOrientacni;
		private DBString obec;
		private DBString dorucovaciPosta;
		private DBString psc;
		private DBString stat;
		private DBString kontaktUcastnika;
		private DBString telefonUcastnika;
		private DBString emailUcastnika;
		private DBString statutarUcastnika;
		private DBString vypracoval;
		private DBString vypracovalTelefon;
		private DBString vypracovalEmail;
		private DBString utvar;
		private DBString poskytovatel;
		private DBString schvalil;
		private DBString schvalilFunkce;
		/// <summary>
		/// The three date fields are DBDateTime. On load they receive the column's ToString text,
		/// which for a DateTime value is formatted with the current thread culture.
		/// </summary>
		private DBDateTime datumSchvaleniRD;
		private DBDateTime datumUlozeni;
		private DBDateTime datumSchvaleni;
		private DBString poznamkaPokynySpravce;
		/// <summary>
		/// limit is a DBBool loaded from text, like stavZablokovani.
		/// </summary>
		private DBBool limit;
		/// <summary>
		/// Both id links are DBGuid and are filled from the column's string form on load. They are
		/// written back through Value on save.
		/// </summary>
		private DBGuid eProjekt_id;
		private DBGuid eKodyFunkceStatu_id;
		#endregion

		#region ***** Constructors *****

		/// <summary>
		/// Konstruktor
		/// </summary>
		public cLimitPrikaz(DBGuid sId)
			:base(sId)
		{}

		#endregion

		#region ***** Objekt Prop *****
		/// <summary>
		/// Název objektu ve slovníku
		/// </summary>
		override public string SQLObjectName { 
			// Returns a constant, so every instance reports the same object name whatever its ID
			// is.
			get { return "_eLimitPrikaz";} 
		}
		#endregion

		#region ***** Override Metody *****
		/// <summary>
		/// Metoda nastavuje defaultní hodnoty
		/// </summary>
		public override void DataVychozi()
		{
			// The base defaults run first, so the assignment after this call is the value that
			// remains for stavZablokovani when the method returns.
			base.DataVychozi();
			// Assigns a plain bool to the DBBool field, which relies on the type's implicit
			// conversion from bool.
			stavZablokovani = false;
		}

		/// <summary>
		/// Metoda načítá data do proměnných objektu ze serveru
		/// </summary>
		/// <param name="Guid">PK objektu v databázi</param>
		public override void ServerLoad(string Guid)
		{
			// All reads below take Tables[0].Rows[0]. If LoadDataset returns no row, the first
			// indexer throws IndexOutOfRangeException before any field changes. A missing column
			// name makes the DataRow indexer throw ArgumentException, leaving the fields before it
			// already assigned.
			DataSet dsLoad = this.LoadDataset(Guid);

			// The key comes back as text from the id column and is stored through the ID property
			// rather than a private field.
			this.ID = dsLoad.Tables[0].Rows[0]["id"].ToString();
			// Fields are assigned directly, not through the properties, so the IsAccessWrite
			// checks do not apply while loading. A DBNull column's ToString yields an empty
			// string, which is then what gets converted.
			cisloJednaci = dsLoad.Tables[0].Rows[0]["cisloJednaci"].ToString();
			// The integer column is turned into text and converted back by the DBInt assignment.
			// For example, a stored 3 arrives as "3".
			poradi = dsLoad.Tables[0].Rows[0]["poradi"].ToString();
			rok = dsLoad.Tables[0].Rows[0]["rok"].ToString();
			cisloEDS = dsLoad.Tables[0].Rows[0]["cisloEDS"].ToString();
			nazevProjektu = dsLoad.Tables[0].Rows[0]["nazevProjektu"].ToString();
			naVrubKodBanky = dsLoad.Tables[0].Rows[0]["naVrubKodBanky"].ToString();
			naVrubNazevBanky = dsLoad.Tables[0].Rows[0]["naVrubNazevBanky"].ToString();
			naVrubBankovniUcet = dsLoad.Tables[0].Rows[0]["naVrubBankovniUcet"].ToString();
			obchodniJmeno = dsLoad.Tables[0].Rows[0]["obchodniJmeno"].ToString();
			ic = dsLoad.Tables[0].Rows[0]["ic"].ToString();
			dic = dsLoad.Tables[0].Rows[0]["dic"].ToString();
			jmeno = dsLoad.Tables[0].Rows[0]["jmeno"].ToString();
			prijmeni = dsLoad.Tables[0].Rows[0]["prijmeni"].ToString();
			ucastnikTitulPred = dsLoad.Tables[0].Rows[0]["ucastnikTitulPred"].ToString();
			ucastnikTitulZa = dsLoad.Tables[0].Rows[0]["ucastnikTitulZa"].ToString();
			rodneCislo = dsLoad.Tables[0].Rows[0]["rodneCislo"].ToString();
			icZahranici = dsLoad.Tables[0].Rows[0]["icZahranici"].ToString();
			prijemceKodBanky = dsLoad.Tables[0].Rows[0]["prijemceKodBanky"].ToString();
			prijemceNazevBanky = dsLoad.Tables[0].Rows[0]["prijemceNazevBanky"].ToString();
			prijemceBankovniUcet = dsLoad.Tables[0].Rows[0]["prijemceBankovniUcet"].ToString();
			prijemceIban = dsLoad.Tables[0].Rows[0]["prijemceIban"].ToString();
			prijemceSwift = dsLoad.Tables[0].Rows[0]["prijemceSwift"].ToString();
			variabilniSymbol = dsLoad.Tables[0].Rows[0]["variabilniSymbol"].ToString();
			konstantniSymbol = dsLoad.Tables[0].Rows[0]["konstantniSymbol"].ToString();
			specifickySymbol = dsLoad.Tables[0].Rows[0]["specifickySymbol"].ToString();
			// Boolean.ToString gives "True" or "False", and that text is what the DBBool
			// conversion receives.
			stavZablokovani = dsLoad.Tables[0].Rows[0]["stavZablokovani"].ToString();
			ulice = dsLoad.Tables[0].Rows[0]["ulice"].ToString();
			cisloPopisne = dsLoad.Tables[0].Rows[0]["cisloPopisne"].ToString();
			cisloEvidencni = dsLoad.Tables[0].Rows[0]["cisloEvidencni"].ToString();
			cisloOrientacni = dsLoad.Tables[0].Rows[0]["cisloOrientacni"].ToString();
			obec = dsLoad.Tables[0].Rows[0]["obec"].ToString();
			dorucovaciPosta = dsLoad.Tables[0].Rows[0]["dorucovaciPosta"].ToString();
			psc = dsLoad.Tables[0].Rows[0]["psc"].ToString();
			stat = dsLoad.Tables[0].Rows[0]["stat"].ToString();
			kontaktUcastnika = dsLoad.Tables[0].Rows[0]["kontaktUcastnika"].ToString();
			telefonUcastnika = dsLoad.Tables[0].Rows[0]["telefonUcastnika"].ToString();
			emailUcastnika = dsLoad.Tables[0].Rows[0]["emailUcastnika"].ToString();
			statutarUcastnika = dsLoad.Tables[0].Rows[0]["statutarUcastnika"].ToString();
			vypracoval = dsLoad.Tables[0].Rows[0]["vypracoval"].ToString();
			vypracovalTelefon = dsLoad.Tables[0].Rows[0]["vypracovalTelefon"].ToString();
			vypracovalEmail = dsLoad.Tables[0].Rows[0]["vypracovalEmail"].ToString();
			utvar = dsLoad.Tables[0].Rows[0]["utvar"].ToString();
			poskytovatel = dsLoad.Tables[0].Rows[0]["poskytovatel"].ToString();
			schvalil = dsLoad.Tables[0].Rows[0]["schvalil"].ToString();
			schvalilFunkce = dsLoad.Tables[0].Rows[0]["schvalilFunkce"].ToString();
			// With a DateTime column the text depends on the current culture's date format.
			// Loading and converting under a different culture can change how the same value is
			// read.
			datumSchvaleniRD = dsLoad.Tables[0].Rows[0]["datumSchvaleniRD"].ToString();
			datumUlozeni = dsLoad.Tables[0].Rows[0]["datumUlozeni"].ToString();
			datumSchvaleni = dsLoad.Tables[0].Rows[0]["datumSchvaleni"].ToString();
			poznamkaPokynySpravce = dsLoad.Tables[0].Rows[0]["poznamkaPokynySpravce"].ToString();
			// The column name limit is used here in the same way as the others. It shares its name
			// with the public Limit property.
			limit = dsLoad.Tables[0].Rows[0]["limit"].ToString();
			// Guid.ToString gives the hyphenated 32-digit form, which the DBGuid assignment
			// receives as text.
			eProjekt_id = dsLoad.Tables[0].Rows[0]["eProjekt_id"].ToString();
			eKodyFunkceStatu_id = dsLoad.Tables[0].Rows[0]["eKodyFunkceStatu_id"].ToString();
		}
		/// <summary>
		/// Metoda ukládá data do DB
		/// </summary>
		public override void ServerSave()
		{
			// FillEmpty must supply a set whose first table already has one row, because the
			// writes below go straight into Rows[0] without adding a row.
			DataSetMain dsSave = this.FillEmpty();

			// All column writes below target this single row, and nothing here sets the id column,
			// so the row's key is whatever FillEmpty put there.
			DataRow drSave;
			//############################################################################
			drSave = dsSave.Tables[0].Rows[0];
			// Writes use the private fields' Value, not the properties, so a value saved this way
			// bypasses both IsAccessRead and IsAccessWrite.
			drSave["cisloJednaci"] = cisloJednaci.Value;
			drSave["poradi"] = poradi.Value;
			drSave["rok"] = rok.Value;
			drSave["cisloEDS"] = cisloEDS.Value;
			drSave["nazevProjektu"] = nazevProjektu.Value;
			drSave["naVrubKodBanky"] = naVrubKodBanky.Value;
			drSave["naVrubNazevBanky"] = naVrubNazevBanky.Value;
			drSave["naVrubBankovniUcet"] = naVrubBankovniUcet.Value;
			drSave["obchodniJmeno"] = obchodniJmeno.Value;
			drSave["ic"] = ic.Value;
			drSave["dic"] = dic.Value;
			drSave["jmeno"] = jmeno.Value;
			drSave["prijmeni"] = prijmeni.Value;
			drSave["ucastnikTitulPred"] = ucastnikTitulPred.Value;
			drSave["ucastnikTitulZa"] = ucastnikTitulZa.Value;
			drSave["rodneCislo"] = rodneCislo.Value;
			drSave["icZahranici"] = icZahranici.Value;
			drSave["prijemceKodBanky"] = prijemceKodBanky.Value;
			drSave["prijemceNazevBanky"] = prijemceNazevBanky.Value;
			drSave["prijemceBankovniUcet"] = prijemceBankovniUcet.Value;
			drSave["prijemceIban"] = prijemceIban.Value;
			drSave["prijemceSwift"] = prijemceSwift.Value;
			drSave["variabilniSymbol"] = variabilniSymbol.Value;
			drSave["konstantniSymbol"] = konstantniSymbol.Value;
			drSave["specifickySymbol"] = specifickySymbol.Value;
			// The DBBool Value goes into the row as is. A fresh instance has false here because of
			// DataVychozi.
			drSave["stavZablokovani"] = stavZablokovani.Value;
			drSave["ulice"] = ulice.Value;
			drSave["cisloPopisne"] = cisloPopisne.Value;
			drSave["cisloEvidencni"] = cisloEvidencni.Value;
			drSave["cisloOrientacni"] = cisloOrientacni.Value;
			drSave["obec"] = obec.Value;
			drSave["dorucovaciPosta"] = dorucovaciPosta.Value;
			drSave["psc"] = psc.Value;
			drSave["stat"] = stat.Value;
			drSave["kontaktUcastnika"] = kontaktUcastnika.Value;
			drSave["telefonUcastnika"] = telefonUcastnika.Value;
			drSave["emailUcastnika"] = emailUcastnika.Value;
			drSave["statutarUcastnika"] = statutarUcastnika.Value;
			drSave["vypracoval"] = vypracoval.Value;
			drSave["vypracovalTelefon"] = vypracovalTelefon.Value;
			drSave["vypracovalEmail"] = vypracovalEmail.Value;
			drSave["utvar"] = utvar.Value;
			drSave["poskytovatel"] = poskytovatel.Value;
			drSave["schvalil"] = schvalil.Value;
			drSave["schvalilFunkce"] = schvalilFunkce.Value;
			// The date Value objects are put in the row directly, with no string round trip like
			// the one ServerLoad uses.
			drSave["datumSchvaleniRD"] = datumSchvaleniRD.Value;
			drSave["datumUlozeni"] = datumUlozeni.Value;
			drSave["datumSchvaleni"] = datumSchvaleni.Value;
			drSave["poznamkaPokynySpravce"] = poznamkaPokynySpravce.Value;
			drSave["limit"] = limit.Value;
			// The id links are written like the other fields. Any checking of whether they point
			// to real rows is not done in this method.
			drSave["eProjekt_id"] = eProjekt_id.Value;
			drSave["eKodyFunkceStatu_id"] = eKodyFunkceStatu_id.Value;
			//############################################################################

			SaveDataSet(dsSave);
			// Runs only after SaveDataSet returns without throwing, so a failed save does not
			// change the version. The key differs from SQLObjectName, and ServerHardDelete uses
			// the same key, so both paths signal the same entry.
			CYVETO.CYVETOFramework.CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRaLimityDD");
		}

		//############################################################################
		/// <summary>
		/// Metoda provede hard delete objektu.
		/// </summary>
		/// <param name="guid">Guid provadeneho objektu</param>
		public override void ServerHardDelete(string guid)
		{
			// The base class performs the actual delete of the row identified by guid.
			base.ServerHardDelete(guid);

			// Called after the base delete returns, so an exception from the delete skips the
			// version change, just as a failed save does in ServerSave.
			CYVETO.CYVETOFramework.CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRaLimityDD");
		}
		//############################################################################
		#endregion
	
	
		#region ***** Public Properties *****

		/// <summary>
		/// CisloJednaci
		/// </summary>
		public DBString CisloJednaci
		{
			// Every getter follows this shape: it checks read access by the field name and returns
			// either the stored object or the type's AccessDeny value. A caller therefore never
			// gets null for a denied read, but must compare against AccessDeny to tell it apart.
			get
			{
				if(this.IsAccessRead("cisloJednaci"))
					return cisloJednaci;
				else
					return DBString.AccessDeny;
			}
			// Every setter follows this shape: a write without permission is dropped silently,
			// with no exception and no change to the field, so a caller cannot detect the refusal
			// from the setter itself.
			set
			{
				if(this.IsAccessWrite("cisloJednaci"))
					cisloJednaci = value;
			}
		}
		/// <summary>
		/// Poradi
		/// </summary>
		public DBInt Poradi
		{
			// Denied reads of integer fields return DBInt.AccessDeny instead of
			// DBString.AccessDeny, matching the property type.
			get
			{
				if(this.IsAccessRead("poradi"))
					return poradi;
				else
					return DBInt.AccessDeny;
			}
			set
			{
				// The access key is the lower-case field name, not the property name Poradi.
				if(this.IsAccessWrite("poradi"))
					poradi = value;
			}
		}
		/// <summary>
		/// Rok
		/// </summary>
		public DBInt Rok
		{
			get
			{
				// Like Poradi, this returns DBInt.AccessDeny on a denied read.
				if(this.IsAccessRead("rok"))
					return rok;
				else
					return DBInt.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("rok"))
					rok = value;
			}
		}
		/// <summary>
		/// CisloEDS
		/// </summary>
		public DBString CisloEDS
		{
			get
			{
				// The access key and the column name in load and save are the same string,
				// cisloEDS.
				if(this.IsAccessRead("cisloEDS"))
					return cisloEDS;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("cisloEDS"))
					cisloEDS = value;
			}
		}
		/// <summary>
		/// NazevProjektu
		/// </summary>
		public DBString NazevProjektu
		{
			get
			{
				if(this.IsAccessRead("nazevProjektu"))
					return nazevProjektu;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("nazevProjektu"))
					nazevProjektu = value;
			}
		}
		/// <summary>
		/// NaVrubKodBanky
		/// </summary>
		public DBString NaVrubKodBanky
		{
			get
			{
				// naVrubKodBanky and prijemceKodBanky are checked under separate keys, so read
				// access to one does not grant access to the other.
				if(this.IsAccessRead("naVrubKodBanky"))
					return naVrubKodBanky;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("naVrubKodBanky"))
					naVrubKodBanky = value;
			}
		}
		/// <summary>
		/// NaVrubNazevBanky
		/// </summary>
		public DBString NaVrubNazevBanky
		{
			get
			{
				if(this.IsAccessRead("naVrubNazevBanky"))
					return naVrubNazevBanky;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("naVrubNazevBanky"))
					naVrubNazevBanky = value;
			}
		}
		/// <summary>
		/// NaVrubBankovniUcet
		/// </summary>
		public DBString NaVrubBankovniUcet
		{
			get
			{
				if(this.IsAccessRead("naVrubBankovniUcet"))
					return naVrubBankovniUcet;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("naVrubBankovniUcet"))
					naVrubBankovniUcet = value;
			}
		}
		/// <summary>
		/// ObchodniJmeno
		/// </summary>
		public DBString ObchodniJmeno
		{
			get
			{
				// Gated by its own key, obchodniJmeno, independent of jmeno and prijmeni.
				if(this.IsAccessRead("obchodniJmeno"))
					return obchodniJmeno;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("obchodniJmeno"))
					obchodniJmeno = value;
			}
		}
		/// <summary>
		/// Ic
		/// </summary>
		public DBString Ic
		{
			get
			{
				// ic and icZahranici are separate fields with separate keys.
				if(this.IsAccessRead("ic"))
					return ic;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("ic"))
					ic = value;
			}
		}
		/// <summary>
		/// Dic
		/// </summary>
		public DBString Dic
		{
			get
			{
				if(this.IsAccessRead("dic"))
					return dic;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("dic"))
					dic = value;
			}
		}
		/// <summary>
		/// Jmeno
		/// </summary>
		public DBString Jmeno
		{
			get
			{
				// jmeno and prijmeni are checked one at a time, so a caller may be allowed to read
				// one and get AccessDeny for the other.
				if(this.IsAccessRead("jmeno"))
					return jmeno;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("jmeno"))
					jmeno = value;
			}
		}
		/// <summary>
		/// Prijmeni
		/// </summary>
		public DBString Prijmeni
		{
			get
			{
				if(this.IsAccessRead("prijmeni"))
					return prijmeni;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("prijmeni"))
					prijmeni = value;
			}
		}
		/// <summary>
		/// UcastnikTitulPred
		/// </summary>
		public DBString UcastnikTitulPred
		{
			get
			{
				if(this.IsAccessRead("ucastnikTitulPred"))
					return ucastnikTitulPred;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("ucastnikTitulPred"))
					ucastnikTitulPred = value;
			}
		}
		/// <summary>
		/// UcastnikTitulZa
		/// </summary>
		public DBString UcastnikTitulZa
		{
			get
			{
				if(this.IsAccessRead("ucastnikTitulZa"))
					return ucastnikTitulZa;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("ucastnikTitulZa"))
					ucastnikTitulZa = value;
			}
		}
		/// <summary>
		/// RodneCislo
		/// </summary>
		public DBString RodneCislo
		{
			get
			{
				// Gated by the key rodneCislo, like every other field here.
				if(this.IsAccessRead("rodneCislo"))
					return rodneCislo;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("rodneCislo"))
					rodneCislo = value;
			}
		}
		/// <summary>
		/// IcZahranici
		/// </summary>
		public DBString IcZahranici
		{
			get
			{
				if(this.IsAccessRead("icZahranici"))
					return icZahranici;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("icZahranici"))
					icZahranici = value;
			}
		}
		/// <summary>
		/// PrijemceKodBanky
		/// </summary>
		public DBString PrijemceKodBanky
		{
			get
			{
				if(this.IsAccessRead("prijemceKodBanky"))
					return prijemceKodBanky;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("prijemceKodBanky"))
					prijemceKodBanky = value;
			}
		}
		/// <summary>
		/// PrijemceNazevBanky
		/// </summary>
		public DBString PrijemceNazevBanky
		{
			get
			{
				// Each prijemce field has its own key, so access can differ between the bank name,
				// account, IBAN and SWIFT.
				if(this.IsAccessRead("prijemceNazevBanky"))
					return prijemceNazevBanky;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("prijemceNazevBanky"))
					prijemceNazevBanky = value;
			}
		}
		/// <summary>
		/// PrijemceBankovniUcet
		/// </summary>
		public DBString PrijemceBankovniUcet
		{
			get
			{
				if(this.IsAccessRead("prijemceBankovniUcet"))
					return prijemceBankovniUcet;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("prijemceBankovniUcet"))
					prijemceBankovniUcet = value;
			}
		}
		/// <summary>
		/// PrijemceIban
		/// </summary>
		public DBString PrijemceIban
		{
			get
			{
				// Denied reads return DBString.AccessDeny instead of the stored IBAN text.
				if(this.IsAccessRead("prijemceIban"))
					return prijemceIban;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("prijemceIban"))
					prijemceIban = value;
			}
		}
		/// <summary>
		/// PrijemceSwift
		/// </summary>
		public DBString PrijemceSwift
		{
			get
			{
				if(this.IsAccessRead("prijemceSwift"))
					return prijemceSwift;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("prijemceSwift"))
					prijemceSwift = value;
			}
		}
		/// <summary>
		/// VariabilniSymbol
		/// </summary>
		public DBString VariabilniSymbol
		{
			get
			{
				// The three symbol properties check three different keys.
				if(this.IsAccessRead("variabilniSymbol"))
					return variabilniSymbol;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("variabilniSymbol"))
					variabilniSymbol = value;
			}
		}
		/// <summary>
		/// KonstantniSymbol
		/// </summary>
		public DBString KonstantniSymbol
		{
			get
			{
				if(this.IsAccessRead("konstantniSymbol"))
					return konstantniSymbol;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("konstantniSymbol"))
					konstantniSymbol = value;
			}
		}
		/// <summary>
		/// SpecifickySymbol
		/// </summary>
		public DBString SpecifickySymbol
		{
			get
			{
				if(this.IsAccessRead("specifickySymbol"))
					return specifickySymbol;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("specifickySymbol"))
					specifickySymbol = value;
			}
		}
		/// <summary>
		/// StavZablokovani
		/// </summary>
		public DBBool StavZablokovani
		{
			get
			{
				// Denied reads of a bool field return DBBool.AccessDeny, which is a distinct value
				// and not simply false.
				if(this.IsAccessRead("stavZablokovani"))
					return stavZablokovani;
				else
					return DBBool.AccessDeny;
			}
			set
			{
				// When write access is denied, the field keeps its earlier value, for example the
				// false set in DataVychozi.
				if(this.IsAccessWrite("stavZablokovani"))
					stavZablokovani = value;
			}
		}
		/// <summary>
		/// Ulice
		/// </summary>
		public DBString Ulice
		{
			get
			{
				// The address properties from ulice to stat each check their own key, so partial
				// access to an address is possible.
				if(this.IsAccessRead("ulice"))
					return ulice;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("ulice"))
					ulice = value;
			}
		}
		/// <summary>
		/// CisloPopisne
		/// </summary>
		public DBString CisloPopisne
		{
			get
			{
				if(this.IsAccessRead("cisloPopisne"))
					return cisloPopisne;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("cisloPopisne"))
					cisloPopisne = value;
			}
		}
		/// <summary>
		/// CisloEvidencni
		/// </summary>
		public DBString CisloEvidencni
		{
			get
			{
				if(this.IsAccessRead("cisloEvidencni"))
					return cisloEvidencni;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("cisloEvidencni"))
					cisloEvidencni = value;
			}
		}
		/// <summary>
		/// CisloOrientacni
		/// </summary>
		public DBString CisloOrientacni
		{
			get
			{
				if(this.IsAccessRead("cisloOrientacni"))
					return cisloOrientacni;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("cisloOrientacni"))
					cisloOrientacni = value;
			}
		}
		/// <summary>
		/// Obec
		/// </summary>
		public DBString Obec
		{
			get
			{
				// Gated by obec, the same string as its column in ServerLoad and ServerSave.
				if(this.IsAccessRead("obec"))
					return obec;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("obec"))
					obec = value;
			}
		}
		/// <summary>
		/// DorucovaciPosta
		/// </summary>
		public DBString DorucovaciPosta
		{
			get
			{
				if(this.IsAccessRead("dorucovaciPosta"))
					return dorucovaciPosta;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("dorucovaciPosta"))
					dorucovaciPosta = value;
			}
		}
		/// <summary>
		/// Psc
		/// </summary>
		public DBString Psc
		{
			get
			{
				// Gated by psc, the same string as its column in ServerLoad and ServerSave.
				if(this.IsAccessRead("psc"))
					return psc;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("psc"))
					psc = value;
			}
		}
		/// <summary>
		/// Stat
		/// </summary>
		public DBString Stat
		{
			get
			{
				if(this.IsAccessRead("stat"))
					return stat;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("stat"))
					stat = value;
			}
		}
		/// <summary>
		/// KontaktUcastnika
		/// </summary>
		public DBString KontaktUcastnika
		{
			get
			{
				// The contact properties from kontaktUcastnika to statutarUcastnika use keys that
				// match their field names exactly.
				if(this.IsAccessRead("kontaktUcastnika"))
					return kontaktUcastnika;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("kontaktUcastnika"))
					kontaktUcastnika = value;
			}
		}
		/// <summary>
		/// TelefonUcastnika
		/// </summary>
		public DBString TelefonUcastnika
		{
			get
			{
				if(this.IsAccessRead("telefonUcastnika"))
					return telefonUcastnika;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("telefonUcastnika"))
					telefonUcastnika = value;
			}
		}
		/// <summary>
		/// EmailUcastnika
		/// </summary>
		public DBString EmailUcastnika
		{
			get
			{
				if(this.IsAccessRead("emailUcastnika"))
					return emailUcastnika;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("emailUcastnika"))
					emailUcastnika = value;
			}
		}
		/// <summary>
		/// StatutarUcastnika
		/// </summary>
		public DBString StatutarUcastnika
		{
			get
			{
				if(this.IsAccessRead("statutarUcastnika"))
					return statutarUcastnika;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("statutarUcastnika"))
					statutarUcastnika = value;
			}
		}
		/// <summary>
		/// Vypracoval
		/// </summary>
		public DBString Vypracoval
		{
			get
			{
				// vypracoval, vypracovalTelefon and vypracovalEmail are checked one at a time.
				if(this.IsAccessRead("vypracoval"))
					return vypracoval;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("vypracoval"))
					vypracoval = value;
			}
		}
		/// <summary>
		/// VypracovalTelefon
		/// </summary>
		public DBString VypracovalTelefon
		{
			get
			{
				if(this.IsAccessRead("vypracovalTelefon"))
					return vypracovalTelefon;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("vypracovalTelefon"))
					vypracovalTelefon = value;
			}
		}
		/// <summary>
		/// VypracovalEmail
		/// </summary>
		public DBString VypracovalEmail
		{
			get
			{
				if(this.IsAccessRead("vypracovalEmail"))
					return vypracovalEmail;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("vypracovalEmail"))
					vypracovalEmail = value;
			}
		}
		/// <summary>
		/// Utvar
		/// </summary>
		public DBString Utvar
		{
			get
			{
				// Gated by utvar, with the same string as its column name.
				if(this.IsAccessRead("utvar"))
					return utvar;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("utvar"))
					utvar = value;
			}
		}
		/// <summary>
		/// Poskytovatel
		/// </summary>
		public DBString Poskytovatel
		{
			get
			{
				if(this.IsAccessRead("poskytovatel"))
					return poskytovatel;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("poskytovatel"))
					poskytovatel = value;
			}
		}
		/// <summary>
		/// Schvalil
		/// </summary>
		public DBString Schvalil
		{
			get
			{
				// schvalil and schvalilFunkce use separate keys.
				if(this.IsAccessRead("schvalil"))
					return schvalil;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("schvalil"))
					schvalil = value;
			}
		}
		/// <summary>
		/// SchvalilFunkce
		/// </summary>
		public DBString SchvalilFunkce
		{
			get
			{
				if(this.IsAccessRead("schvalilFunkce"))
					return schvalilFunkce;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("schvalilFunkce"))
					schvalilFunkce = value;
			}
		}
		/// <summary>
		/// DatumSchvaleniRD
		/// </summary>
		public DBDateTime DatumSchvaleniRD
		{
			get
			{
				// Denied reads of date fields return DBDateTime.AccessDeny, matching the property
				// type.
				if(this.IsAccessRead("datumSchvaleniRD"))
					return datumSchvaleniRD;
				else
					return DBDateTime.AccessDeny;
			}
			set
			{
				// The setter stores the DBDateTime object passed in, and ServerSave later writes
				// its Value to the row.
				if(this.IsAccessWrite("datumSchvaleniRD"))
					datumSchvaleniRD = value;
			}
		}
		/// <summary>
		/// DatumUlozeni
		/// </summary>
		public DBDateTime DatumUlozeni
		{
			get
			{
				// Gated by datumUlozeni. This class only sets the field from the loaded row or
				// from a caller, and nothing here fills it automatically on save.
				if(this.IsAccessRead("datumUlozeni"))
					return datumUlozeni;
				else
					return DBDateTime.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("datumUlozeni"))
					datumUlozeni = value;
			}
		}
		/// <summary>
		/// DatumSchvaleni
		/// </summary>
		public DBDateTime DatumSchvaleni
		{
			get
			{
				if(this.IsAccessRead("datumSchvaleni"))
					return datumSchvaleni;
				else
					return DBDateTime.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("datumSchvaleni"))
					datumSchvaleni = value;
			}
		}
		/// <summary>
		/// PoznamkaPokynySpravce
		/// </summary>
		public DBString PoznamkaPokynySpravce
		{
			get
			{
				// Gated by poznamkaPokynySpravce, the same string as its column.
				if(this.IsAccessRead("poznamkaPokynySpravce"))
					return poznamkaPokynySpravce;
				else
					return DBString.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("poznamkaPokynySpravce"))
					poznamkaPokynySpravce = value;
			}
		}
		/// <summary>
		/// Limit
		/// </summary>
		public DBBool Limit
		{
			get
			{
				// The property Limit reads the field limit under the key limit, and returns
				// DBBool.AccessDeny on refusal.
				if(this.IsAccessRead("limit"))
					return limit;
				else
					return DBBool.AccessDeny;
			}
			set
			{
				if(this.IsAccessWrite("limit"))
					limit = value;
			}
		}
		/// <summary>
		/// EProjekt_id
		/// </summary>
		public DBGuid EProjekt_id
		{
			get
			{
				// Denied reads of id links return DBGuid.AccessDeny, matching the property type.
				if(this.IsAccessRead("eProjekt_id"))
					return eProjekt_id;
				else
					return DBGuid.AccessDeny;
			}
			set
			{
				// A denied write leaves the link unchanged, and ServerSave then stores the old
				// value.
				if(this.IsAccessWrite("eProjekt_id"))
					eProjekt_id = value;
			}
		}
		/// <summary>
		/// EKodyFunkceStatu_id
		/// </summary>
		public DBGuid EKodyFunkceStatu_id
		{
			get
			{
				// Gated by eKodyFunkceStatu_id, with the same string as its column in ServerLoad
				// and ServerSave.
				if(this.IsAccessRead("eKodyFunkceStatu_id"))
					return eKodyFunkceStatu_id;
				else
					return DBGuid.AccessDeny;
			}
			set
			{
				// Like every setter here, a refused write is silent, and the last loaded or
				// assigned link is what gets saved.
				if(this.IsAccessWrite("eKodyFunkceStatu_id"))
					eKodyFunkceStatu_id = value;
			}
		}
		#endregion

	}
}
