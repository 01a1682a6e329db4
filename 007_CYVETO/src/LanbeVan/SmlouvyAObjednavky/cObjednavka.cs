/*
 * Holds one order record and moves it between a database row and typed fields. ServerLoad copies
 * the first row of the dataset found by ID into the fields, and ServerSave writes them back into
 * the row that FillEmpty returns. Every property passes reads and writes through an access check
 * on its column name. cObjednavkaSingl changes StavWf and PoznamkaWf through these setters before
 * it calls ClientSave.
 */
using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.LanbeVan.SmlouvyAObjednavky
{
	/// <summary>
	/// Objednávka.
	/// </summary>
	[Serializable]
	public class cObjednavka : SmallHistoricObject
	{
		#region Fields

		/// <summary>
		/// These fields are loaded and saved column by column in ServerLoad and ServerSave, so
		/// their names must match the table's columns.
		/// </summary>
		private DBString cislo;
		private DBGuid cPobocka_id;
		private DBGuid cZakazka_id;
		private DBGuid cZamestnanec_id;
		private DBString kodStavu;
		/// <summary>
		/// Holds the workflow state; cObjednavkaSingl writes "W", "S" or "U" here.
		/// </summary>
		private DBString stavWf;
		/// <summary>
		/// Holds the text of the last workflow action, e.g. "Schváleno ve WF (" + LoginName + ")",
		/// or the employee ID and an optional location for "U".
		/// </summary>
		private DBString poznamkaWf;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sId"></param>
		public cObjednavka(DBGuid sId):base(sId){}

		#endregion //Constructors

		#region CYVETOFramework

		/// <summary>
		/// Implement
		/// </summary>
		public override string SQLObjectName
		{
			get{return "cObjednavka";}
		}


		/// <summary>
		/// Implement
		/// </summary>
		/// <param name="Guid">ID of instance to load</param>
		public override void ServerLoad(string Guid)
		{
			DataSet ds = LoadDataset(Guid);
			// Only row 0 is read; an empty result throws IndexOutOfRangeException before any field
			// is set.
			ID = ds.Tables[0].Rows[0]["id"].ToString();
			// Each column goes through ToString before the cast, so DBNull arrives as an empty
			// string.
			cislo = (DBString)ds.Tables[0].Rows[0]["cislo"].ToString();
			cPobocka_id = (DBGuid)ds.Tables[0].Rows[0]["cPobocka_id"].ToString();
			cZakazka_id = (DBGuid)ds.Tables[0].Rows[0]["cZakazka_id"].ToString();
			cZamestnanec_id = (DBGuid)ds.Tables[0].Rows[0]["cZamestnanec_id"].ToString();
			kodStavu = (DBString)ds.Tables[0].Rows[0]["kodStavu"].ToString();
			stavWf = (DBString)ds.Tables[0].Rows[0]["stavWf"].ToString();
			poznamkaWf = (DBString)ds.Tables[0].Rows[0]["poznamkaWf"].ToString();
		}


		/// <summary>
		/// Implement
		/// </summary>
		public override void ServerSave()
		{
			// The row from FillEmpty is filled column by column; ID is not written here.
			DataSetMain ds = FillEmpty();
			DataRow dr = ds.Tables[0].Rows[0];
			dr["cislo"] = cislo.Value;
			dr["cPobocka_id"] = cPobocka_id.Value;
			dr["cZakazka_id"] = cZakazka_id.Value;
			dr["cZamestnanec_id"] = cZamestnanec_id.Value;
			dr["kodStavu"] = kodStavu.Value;
			dr["stavWf"] = stavWf.Value;
			dr["poznamkaWf"] = poznamkaWf.Value;
			// Nothing is persisted until this call, so a failure on an earlier line stores
			// nothing.
			SaveDataSet(ds);
		}

		#endregion  // CYVETOFramework

		#region Properties


		/// <summary>
		/// Číslo objednávky
		/// </summary>
		public DBString Cislo
		{
			get 
			{ 
				// A denied read returns the AccessDeny value instead of throwing, so callers
				// always get a DBString back.
				if (IsAccessRead("cislo"))
					return cislo; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				// A denied write is dropped without an exception, so a later save keeps the old
				// value.
				if (IsAccessWrite("cislo")) 
				{
					cislo = value; 
				}
			}
		}


		/// <summary>
		/// Pobočka
		/// </summary>
		public DBGuid CPobocka_id
		{
			get 
			{ 
				if (IsAccessRead("cPobocka_id"))
					return cPobocka_id; 
				else
					return (DBGuid)DBGuid.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("cPobocka_id")) 
				{
					cPobocka_id = value; 
				}
			}
		}


		/// <summary>
		/// Zakázka
		/// </summary>
		public DBGuid CZakazka_id
		{
			get 
			{ 
				if (IsAccessRead("cZakazka_id"))
					return cZakazka_id; 
				else
					return (DBGuid)DBGuid.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("cZakazka_id")) 
				{
					cZakazka_id = value; 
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
		/// Stav objednávky
		/// </summary>
		public DBString KodStavu
		{
			get 
			{ 
				if (IsAccessRead("kodStavu"))
					return kodStavu; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("kodStavu")) 
				{
					kodStavu = value; 
				}
			}
		}


		/// <summary>
		/// Stav ve workflow (W - čeká na zpracování)
		/// </summary>
		public DBString StavWf
		{
			get 
			{ 
				// Uses the same gate as the other properties; reading StavWf without the right
				// gives AccessDeny, not the stored state.
				if (IsAccessRead("stavWf"))
					return stavWf; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("stavWf")) 
				{
					stavWf = value; 
				}
			}
		}


		/// <summary>
		/// Poslední akce ve workflow
		/// </summary>
		public DBString PoznamkaWf
		{
			get 
			{ 
				if (IsAccessRead("poznamkaWf"))
					return poznamkaWf; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				// If this write is denied, ClientSave in cObjednavkaSingl stores the note that was
				// loaded.
				if (IsAccessWrite("poznamkaWf")) 
				{
					poznamkaWf = value; 
				}
			}
		}
		#endregion //  Properties
	}
}
