/*
 * Holds one cash voucher as typed database values mapped column for column to the cPoDoklad table.
 * ServerLoad fills every field from the first row of LoadDataset's first table. ServerSave writes
 * every field except the id into the first row of FillEmpty's dataset and hands it to SaveDataSet.
 * Each public property stands between callers and a field and is checked against that field's
 * column name. cPokladnaSingl.GetPoklInfo builds the register balances from the stored
 * castkaCelkem, castkaCelkemCM, datumKnihovani and cDruhPoDokladu_id columns of these records, so
 * those columns must be filled with that use in mind.
 */
using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.LanbeVan.Pokladna
{
	/// <summary>
	/// Pokladní doklad.
	/// </summary>
	[Serializable]
	public class cPoDoklad : SmallHistoricObject
	{
		#region Fields

		/// <summary>
		/// Links the voucher to its cash register; GetPoklInfo fetches a register's vouchers with
		/// this column as the query criterion.
		/// </summary>
		private DBGuid cPokladna_id;
		private DBGuid cPoObdobi_id;
		/// <summary>
		/// GetPoklInfo looks up the typDruhu of this voucher kind and counts the amounts negatively
		/// only when it is "V"; any other kind, or an id missing from the kinds table, adds them.
		/// Example: a "P" voucher of 100 and a "V" voucher of 30 give a balance of 70.
		/// </summary>
		private DBGuid cDruhPoDokladu_id;
		private DBGuid cUzivatel_id;
		private DBGuid cPoDoklad_storno_id;
		private DBString cisloDokladu;
		private DBString cisloPoDokladu;
		private DBDateTime datumVystaveni;
		/// <summary>
		/// When filled, GetPoklInfo also adds the voucher's signed amounts to the booked totals; a
		/// null date leaves them only in the overall totals.
		/// </summary>
		private DBDateTime datumKnihovani;
		private DBString ucelPlatby;
		/// <summary>
		/// castkaCelkem and castkaCelkemCM are summed separately by GetPoklInfo, and a null amount
		/// counts there as zero, so one can be filled without the other.
		/// </summary>
		private DBDecimal castkaCelkem;
		private DBDecimal castkaCelkemCM;
		/// <summary>
		/// The tisk_ values are stored on the voucher itself next to the employee reference;
		/// nothing in this class fills them from that reference.
		/// </summary>
		private DBGuid tisk_cZamestnanec_id;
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
		public cPoDoklad(DBGuid sId):base(sId){}

		#endregion //Constructors

		#region CYVETOFramework

		/// <summary>
		/// Implement
		/// </summary>
		public override string SQLObjectName
		{
			get{return "cPoDoklad";}
		}


		/// <summary>
		/// Implement
		/// </summary>
		/// <param name="Guid">ID of instance to load</param>
		public override void ServerLoad(string Guid)
		{
			DataSet ds = LoadDataset(Guid);
			// The first row of the first table must exist: on an empty result Rows[0] throws
			// IndexOutOfRangeException here, before any field is replaced, and a missing column
			// throws ArgumentException.
			ID = ds.Tables[0].Rows[0]["id"].ToString();
			// Each column passes through ToString and then through the explicit conversion of its
			// DB type, so a database null reaches that conversion as the string DBNull.ToString
			// returns.
			cPokladna_id = (DBGuid)ds.Tables[0].Rows[0]["cPokladna_id"].ToString();
			cPoObdobi_id = (DBGuid)ds.Tables[0].Rows[0]["cPoObdobi_id"].ToString();
			cDruhPoDokladu_id = (DBGuid)ds.Tables[0].Rows[0]["cDruhPoDokladu_id"].ToString();
			cUzivatel_id = (DBGuid)ds.Tables[0].Rows[0]["cUzivatel_id"].ToString();
			cPoDoklad_storno_id = (DBGuid)ds.Tables[0].Rows[0]["cPoDoklad_storno_id"].ToString();
			cisloDokladu = (DBString)ds.Tables[0].Rows[0]["cisloDokladu"].ToString();
			cisloPoDokladu = (DBString)ds.Tables[0].Rows[0]["cisloPoDokladu"].ToString();
			datumVystaveni = (DBDateTime)ds.Tables[0].Rows[0]["datumVystaveni"].ToString();
			datumKnihovani = (DBDateTime)ds.Tables[0].Rows[0]["datumKnihovani"].ToString();
			ucelPlatby = (DBString)ds.Tables[0].Rows[0]["ucelPlatby"].ToString();
			castkaCelkem = (DBDecimal)ds.Tables[0].Rows[0]["castkaCelkem"].ToString();
			castkaCelkemCM = (DBDecimal)ds.Tables[0].Rows[0]["castkaCelkemCM"].ToString();
			tisk_cZamestnanec_id = (DBGuid)ds.Tables[0].Rows[0]["tisk_cZamestnanec_id"].ToString();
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
			// Only the first row of FillEmpty's first table is filled; the id column is not
			// assigned in this method. The column names must stay identical to those in ServerLoad
			// and in the access checks.
			DataSetMain ds = FillEmpty();
			DataRow dr = ds.Tables[0].Rows[0];
			// Each field's Value goes into its own column of the same row, so the order of these
			// assignments does not matter before the single SaveDataSet call.
			dr["cPokladna_id"] = cPokladna_id.Value;
			dr["cPoObdobi_id"] = cPoObdobi_id.Value;
			dr["cDruhPoDokladu_id"] = cDruhPoDokladu_id.Value;
			dr["cUzivatel_id"] = cUzivatel_id.Value;
			dr["cPoDoklad_storno_id"] = cPoDoklad_storno_id.Value;
			dr["cisloDokladu"] = cisloDokladu.Value;
			dr["cisloPoDokladu"] = cisloPoDokladu.Value;
			dr["datumVystaveni"] = datumVystaveni.Value;
			dr["datumKnihovani"] = datumKnihovani.Value;
			dr["ucelPlatby"] = ucelPlatby.Value;
			dr["castkaCelkem"] = castkaCelkem.Value;
			dr["castkaCelkemCM"] = castkaCelkemCM.Value;
			dr["tisk_cZamestnanec_id"] = tisk_cZamestnanec_id.Value;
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
		public DBGuid CPokladna_id
		{
			// Every getter has this shape: it returns the field only when IsAccessRead allows the
			// named column, and otherwise returns the type's AccessDeny value instead of the
			// stored data. The name passed is the same column name used in ServerLoad and
			// ServerSave.
			get 
			{ 
				if (IsAccessRead("cPokladna_id"))
					return cPokladna_id; 
				else
					return (DBGuid)DBGuid.AccessDeny; 
			}
			// Every setter silently drops the assignment when IsAccessWrite refuses the column; no
			// exception is raised and the field keeps its previous value.
			set 
			{ 
				if (IsAccessWrite("cPokladna_id")) 
				{
					cPokladna_id = value; 
				}
			}
		}


		/// <summary>
		/// Pokladní období
		/// </summary>
		public DBGuid CPoObdobi_id
		{
			get 
			{ 
				if (IsAccessRead("cPoObdobi_id"))
					return cPoObdobi_id; 
				else
					return (DBGuid)DBGuid.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("cPoObdobi_id")) 
				{
					cPoObdobi_id = value; 
				}
			}
		}


		/// <summary>
		/// Druh dokladu
		/// </summary>
		public DBGuid CDruhPoDokladu_id
		{
			get 
			{ 
				if (IsAccessRead("cDruhPoDokladu_id"))
					return cDruhPoDokladu_id; 
				else
					return (DBGuid)DBGuid.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("cDruhPoDokladu_id")) 
				{
					cDruhPoDokladu_id = value; 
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
		public DBGuid CPoDoklad_storno_id
		{
			get 
			{ 
				if (IsAccessRead("cPoDoklad_storno_id"))
					return cPoDoklad_storno_id; 
				else
					return (DBGuid)DBGuid.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("cPoDoklad_storno_id")) 
				{
					cPoDoklad_storno_id = value; 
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
				// Setting this date moves the voucher's amounts into the booked totals the next
				// time GetPoklInfo computes them.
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
				// The amount is returned as stored; whether it raises or lowers the balance
				// depends on the sign that GetPoklInfo derives from the voucher kind.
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
		/// Zaměstnanec (pro tisk)
		/// </summary>
		public DBGuid Tisk_cZamestnanec_id
		{
			get 
			{ 
				if (IsAccessRead("tisk_cZamestnanec_id"))
					return tisk_cZamestnanec_id; 
				else
					return (DBGuid)DBGuid.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("tisk_cZamestnanec_id")) 
				{
					tisk_cZamestnanec_id = value; 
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
				// Like every tisk_ property, this one is checked by its own column name, so read
				// and write rights can differ for each detail.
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
