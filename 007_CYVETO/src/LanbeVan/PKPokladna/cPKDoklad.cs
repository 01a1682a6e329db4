/*
 * Holds one cash document's header: links to its register, period, document type, issuing user, a
 * cancelled document and an employee, plus its numbers, dates, purpose, three totals and printed
 * party details. It converts between a database row and typed fields. ServerLoad fills every field
 * from the first row of the loaded data set, and ServerSave writes the same fields back into a new
 * row, so both methods must list the same columns, whose names match the fields. Every property
 * checks a per-column read or write right before it touches its field. The balance code in
 * cPKPokladnaSingl reads the stored cPKPokladna_id, cPKDokladDruh_id, castkaCelkem, castkaCelkemCM
 * and datumKnihovani columns directly from the cPKDoklad table.
 */
using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.LanbeVan.PKPokladna
{
	/// <summary>
	/// Pokladní doklad (PK); řádky s DPH jsou v cPKDokladRadek.
	/// </summary>
	[Serializable]
	public class cPKDoklad : SmallHistoricObject
	{
		#region Fields

		/// <summary>
		/// Register reference. The balance query filters documents by this column, so a document
		/// with another value, or none, does not count toward that register's totals.
		/// </summary>
		private DBGuid cPKPokladna_id;
		private DBGuid cPKObdobi_id;
		/// <summary>
		/// Document type. The balance looks up this type's typDruhu: exactly "V" subtracts this
		/// document's totals, and any other value, or a type id missing from the lookup, adds them.
		/// </summary>
		private DBGuid cPKDokladDruh_id;
		private DBGuid cUzivatel_id;
		private DBGuid cPKDoklad_id_storno;
		private DBGuid cZamestnanec_id;
		private DBString cisloDokladu;
		private DBString cisloPoDokladu;
		private DBDateTime datumVystaveni;
		/// <summary>
		/// Booking date. The balance counts a document as booked only when this column is not DB
		/// null. A booked document adds to both sumaCelkem and sumaZaknihovano, and an unbooked one
		/// only to sumaCelkem.
		/// </summary>
		private DBDateTime datumKnihovani;
		private DBString ucelPlatby;
		/// <summary>
		/// Total that the balance sums with the type's sign, treating a DB null column as 0.
		/// Example: a booked receipt of 1000 and an unbooked expense of 300 give sumaCelkem 700 and
		/// sumaZaknihovano 1000.
		/// </summary>
		private DBDecimal castkaCelkem;
		/// <summary>
		/// Total in the register's currency, summed into sumaCelkemCM and sumaZaknihovanoCM under
		/// the same sign and booking rules as castkaCelkem, with DB null counted as 0.
		/// </summary>
		private DBDecimal castkaCelkemCM;
		/// <summary>
		/// Net total. It is stored and loaded like the other totals but does not enter any of the
		/// four balance sums.
		/// </summary>
		private DBDecimal castkaCelkemBezDph;
		/// <summary>
		/// Printed party details, like the four fields after this one. Load and save carry them as
		/// plain strings, and nothing in this class fills them from the linked records.
		/// </summary>
		private DBString tisk_jmenoPrijmeni;
		private DBString tisk_nazevFirmy;
		private DBString tisk_ICO;
		private DBString tisk_DIC;
		private DBString tisk_prilohy;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sId"></param>
		public cPKDoklad(DBGuid sId):base(sId){}

		#endregion //Constructors

		#region CYVETOFramework

		/// <summary>
		/// Implement
		/// </summary>
		public override string SQLObjectName
		{
			// Returns the same object name that the balance code queries directly, so object loads
			// and the balance read one table.
			get{return "cPKDoklad";}
		}


		/// <summary>
		/// Implement
		/// </summary>
		/// <param name="Guid">ID of instance to load</param>
		public override void ServerLoad(string Guid)
		{
			// Every following line reads row 0 of table 0. An id with no matching row therefore
			// throws IndexOutOfRangeException on the first access instead of leaving fields unset.
			DataSet ds = LoadDataset(Guid);
			// Each column goes through ToString before the cast, so a DB null column arrives as an
			// empty string, and the DB type's conversion from string decides its value.
			ID = ds.Tables[0].Rows[0]["id"].ToString();
			cPKPokladna_id = (DBGuid)ds.Tables[0].Rows[0]["cPKPokladna_id"].ToString();
			cPKObdobi_id = (DBGuid)ds.Tables[0].Rows[0]["cPKObdobi_id"].ToString();
			cPKDokladDruh_id = (DBGuid)ds.Tables[0].Rows[0]["cPKDokladDruh_id"].ToString();
			cUzivatel_id = (DBGuid)ds.Tables[0].Rows[0]["cUzivatel_id"].ToString();
			cPKDoklad_id_storno = (DBGuid)ds.Tables[0].Rows[0]["cPKDoklad_id_storno"].ToString();
			cZamestnanec_id = (DBGuid)ds.Tables[0].Rows[0]["cZamestnanec_id"].ToString();
			cisloDokladu = (DBString)ds.Tables[0].Rows[0]["cisloDokladu"].ToString();
			cisloPoDokladu = (DBString)ds.Tables[0].Rows[0]["cisloPoDokladu"].ToString();
			datumVystaveni = (DBDateTime)ds.Tables[0].Rows[0]["datumVystaveni"].ToString();
			datumKnihovani = (DBDateTime)ds.Tables[0].Rows[0]["datumKnihovani"].ToString();
			ucelPlatby = (DBString)ds.Tables[0].Rows[0]["ucelPlatby"].ToString();
			castkaCelkem = (DBDecimal)ds.Tables[0].Rows[0]["castkaCelkem"].ToString();
			castkaCelkemCM = (DBDecimal)ds.Tables[0].Rows[0]["castkaCelkemCM"].ToString();
			castkaCelkemBezDph = (DBDecimal)ds.Tables[0].Rows[0]["castkaCelkemBezDph"].ToString();
			tisk_jmenoPrijmeni = (DBString)ds.Tables[0].Rows[0]["tisk_jmenoPrijmeni"].ToString();
			tisk_nazevFirmy = (DBString)ds.Tables[0].Rows[0]["tisk_nazevFirmy"].ToString();
			tisk_ICO = (DBString)ds.Tables[0].Rows[0]["tisk_ICO"].ToString();
			tisk_DIC = (DBString)ds.Tables[0].Rows[0]["tisk_DIC"].ToString();
			tisk_prilohy = (DBString)ds.Tables[0].Rows[0]["tisk_prilohy"].ToString();
		}


		/// <summary>
		/// Implement
		/// </summary>
		public override void ServerSave()
		{
			// Writes each field's Value into the first row of the data set from FillEmpty, then
			// passes it to SaveDataSet. This column list mirrors ServerLoad, so a column added to
			// only one of the two methods will not round-trip.
			DataSetMain ds = FillEmpty();
			DataRow dr = ds.Tables[0].Rows[0];
			dr["cPKPokladna_id"] = cPKPokladna_id.Value;
			dr["cPKObdobi_id"] = cPKObdobi_id.Value;
			dr["cPKDokladDruh_id"] = cPKDokladDruh_id.Value;
			dr["cUzivatel_id"] = cUzivatel_id.Value;
			dr["cPKDoklad_id_storno"] = cPKDoklad_id_storno.Value;
			dr["cZamestnanec_id"] = cZamestnanec_id.Value;
			dr["cisloDokladu"] = cisloDokladu.Value;
			dr["cisloPoDokladu"] = cisloPoDokladu.Value;
			dr["datumVystaveni"] = datumVystaveni.Value;
			dr["datumKnihovani"] = datumKnihovani.Value;
			dr["ucelPlatby"] = ucelPlatby.Value;
			dr["castkaCelkem"] = castkaCelkem.Value;
			dr["castkaCelkemCM"] = castkaCelkemCM.Value;
			dr["castkaCelkemBezDph"] = castkaCelkemBezDph.Value;
			dr["tisk_jmenoPrijmeni"] = tisk_jmenoPrijmeni.Value;
			dr["tisk_nazevFirmy"] = tisk_nazevFirmy.Value;
			dr["tisk_ICO"] = tisk_ICO.Value;
			dr["tisk_DIC"] = tisk_DIC.Value;
			dr["tisk_prilohy"] = tisk_prilohy.Value;
			SaveDataSet(ds);
		}

		#endregion  // CYVETOFramework

		#region Properties


		/// <summary>
		/// Pokladna
		/// </summary>
		public DBGuid CPKPokladna_id
		{
			// Read pattern shared by every property: without the read right for the column, the
			// getter returns the type's AccessDeny value instead of the field, so callers can
			// receive that marker in place of real data.
			get 
			{ 
				if (IsAccessRead("cPKPokladna_id"))
					return cPKPokladna_id; 
				else
					return (DBGuid)DBGuid.AccessDeny; 
			}
			// Write pattern shared by every property: without the write right, the assignment is
			// dropped with no exception, and the field keeps its previous value.
			set 
			{ 
				if (IsAccessWrite("cPKPokladna_id")) 
				{
					cPKPokladna_id = value; 
				}
			}
		}


		/// <summary>
		/// Pokladní období
		/// </summary>
		public DBGuid CPKObdobi_id
		{
			get 
			{ 
				if (IsAccessRead("cPKObdobi_id"))
					return cPKObdobi_id; 
				else
					return (DBGuid)DBGuid.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("cPKObdobi_id")) 
				{
					cPKObdobi_id = value; 
				}
			}
		}


		/// <summary>
		/// Druh dokladu
		/// </summary>
		public DBGuid CPKDokladDruh_id
		{
			get 
			{ 
				if (IsAccessRead("cPKDokladDruh_id"))
					return cPKDokladDruh_id; 
				else
					return (DBGuid)DBGuid.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("cPKDokladDruh_id")) 
				{
					cPKDokladDruh_id = value; 
				}
			}
		}


		/// <summary>
		/// Vystavil
		/// </summary>
		public DBGuid CUzivatel_id
		{
			get 
			{ 
				if (IsAccessRead("cUzivatel_id"))
					return cUzivatel_id; 
				else
					return (DBGuid)DBGuid.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("cUzivatel_id")) 
				{
					cUzivatel_id = value; 
				}
			}
		}


		/// <summary>
		/// Stornovaný doklad
		/// </summary>
		public DBGuid CPKDoklad_id_storno
		{
			get 
			{ 
				if (IsAccessRead("cPKDoklad_id_storno"))
					return cPKDoklad_id_storno; 
				else
					return (DBGuid)DBGuid.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("cPKDoklad_id_storno")) 
				{
					cPKDoklad_id_storno = value; 
				}
			}
		}


		/// <summary>
		/// Zaměstnanec
		/// </summary>
		public DBGuid CZamestnanec_id
		{
			get 
			{ 
				if (IsAccessRead("cZamestnanec_id"))
					return cZamestnanec_id; 
				else
					return (DBGuid)DBGuid.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("cZamestnanec_id")) 
				{
					cZamestnanec_id = value; 
				}
			}
		}


		/// <summary>
		/// Číslo dokladu
		/// </summary>
		public DBString CisloDokladu
		{
			get 
			{ 
				if (IsAccessRead("cisloDokladu"))
					return cisloDokladu; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("cisloDokladu")) 
				{
					cisloDokladu = value; 
				}
			}
		}


		/// <summary>
		/// Pořadové číslo dokladu v pokladně
		/// </summary>
		public DBString CisloPoDokladu
		{
			get 
			{ 
				if (IsAccessRead("cisloPoDokladu"))
					return cisloPoDokladu; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("cisloPoDokladu")) 
				{
					cisloPoDokladu = value; 
				}
			}
		}


		/// <summary>
		/// Datum vystavení
		/// </summary>
		public DBDateTime DatumVystaveni
		{
			get 
			{ 
				if (IsAccessRead("datumVystaveni"))
					return datumVystaveni; 
				else
					return (DBDateTime)DBDateTime.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("datumVystaveni")) 
				{
					datumVystaveni = value; 
				}
			}
		}


		/// <summary>
		/// Datum knihování
		/// </summary>
		public DBDateTime DatumKnihovani
		{
			get 
			{ 
				if (IsAccessRead("datumKnihovani"))
					return datumKnihovani; 
				else
					return (DBDateTime)DBDateTime.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("datumKnihovani")) 
				{
					datumKnihovani = value; 
				}
			}
		}


		/// <summary>
		/// Účel platby
		/// </summary>
		public DBString UcelPlatby
		{
			get 
			{ 
				if (IsAccessRead("ucelPlatby"))
					return ucelPlatby; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("ucelPlatby")) 
				{
					ucelPlatby = value; 
				}
			}
		}


		/// <summary>
		/// Částka celkem
		/// </summary>
		public DBDecimal CastkaCelkem
		{
			get 
			{ 
				if (IsAccessRead("castkaCelkem"))
					return castkaCelkem; 
				else
					return (DBDecimal)DBDecimal.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("castkaCelkem")) 
				{
					castkaCelkem = value; 
				}
			}
		}


		/// <summary>
		/// Částka celkem v měně pokladny
		/// </summary>
		public DBDecimal CastkaCelkemCM
		{
			get 
			{ 
				if (IsAccessRead("castkaCelkemCM"))
					return castkaCelkemCM; 
				else
					return (DBDecimal)DBDecimal.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("castkaCelkemCM")) 
				{
					castkaCelkemCM = value; 
				}
			}
		}


		/// <summary>
		/// Částka celkem bez DPH
		/// </summary>
		public DBDecimal CastkaCelkemBezDph
		{
			get 
			{ 
				if (IsAccessRead("castkaCelkemBezDph"))
					return castkaCelkemBezDph; 
				else
					return (DBDecimal)DBDecimal.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("castkaCelkemBezDph")) 
				{
					castkaCelkemBezDph = value; 
				}
			}
		}


		/// <summary>
		/// Jméno a příjmení (pro tisk)
		/// </summary>
		public DBString Tisk_jmenoPrijmeni
		{
			get 
			{ 
				if (IsAccessRead("tisk_jmenoPrijmeni"))
					return tisk_jmenoPrijmeni; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("tisk_jmenoPrijmeni")) 
				{
					tisk_jmenoPrijmeni = value; 
				}
			}
		}


		/// <summary>
		/// Název firmy (pro tisk)
		/// </summary>
		public DBString Tisk_nazevFirmy
		{
			get 
			{ 
				if (IsAccessRead("tisk_nazevFirmy"))
					return tisk_nazevFirmy; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("tisk_nazevFirmy")) 
				{
					tisk_nazevFirmy = value; 
				}
			}
		}


		/// <summary>
		/// IČO (pro tisk)
		/// </summary>
		public DBString Tisk_ICO
		{
			get 
			{ 
				if (IsAccessRead("tisk_ICO"))
					return tisk_ICO; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("tisk_ICO")) 
				{
					tisk_ICO = value; 
				}
			}
		}


		/// <summary>
		/// DIČ (pro tisk)
		/// </summary>
		public DBString Tisk_DIC
		{
			get 
			{ 
				if (IsAccessRead("tisk_DIC"))
					return tisk_DIC; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("tisk_DIC")) 
				{
					tisk_DIC = value; 
				}
			}
		}


		/// <summary>
		/// Přílohy (pro tisk)
		/// </summary>
		public DBString Tisk_prilohy
		{
			get 
			{ 
				if (IsAccessRead("tisk_prilohy"))
					return tisk_prilohy; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("tisk_prilohy")) 
				{
					tisk_prilohy = value; 
				}
			}
		}
		#endregion //  Properties
	}
}
