/*
 * Persists the columns shared by received and issued invoicing documents and lets subclasses add
 * their own columns to the same row. ServerLoad reads row 0 of the loaded dataset into the private
 * fields and then calls NactiDalsiSloupce with that row. ServerSave copies the fields into a row
 * from FillEmpty, calls UlozDalsiSloupce on it and only then calls SaveDataSet. Every property
 * checks per-column read or write access. CastkaPlatby exposes Uhrada through
 * IDokladProVytvoreniPlateb, so payment code can read the amount to pay without knowing the
 * concrete document type.
 */
using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.LanbeVan.Fakturace
{
	/// <summary>
	/// Společný základ přijatých a vydaných dokladů fakturace.
	/// </summary>
	[Serializable]
	public class cFaDoklad : SmallHistoricObject, IDokladProVytvoreniPlateb
	{
		#region Fields

		/// <summary>
		/// Fields map one-to-one to columns of the shared row; a column added here needs matching
		/// lines in ServerLoad and ServerSave, while subclass-only columns belong in the two hooks
		/// instead.
		/// </summary>
		private DBString cislo;
		private DBString kodRealDokladu;
		private DBGuid cMena_id;
		private DBGuid cPobocka_id;
		private DBDateTime datumVystaveni;
		private DBDateTime datumSplatnosti;
		private DBDateTime datumKurzu;
		/// <summary>
		/// Kurz, Uhrada and UhradaCM are stored as given; nothing in this class converts one amount
		/// into another using the rate.
		/// </summary>
		private DBDecimal kurz;
		private DBDecimal uhrada;
		private DBDecimal uhradaCM;
		private DBString poznamka;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sId"></param>
		public cFaDoklad(DBGuid sId):base(sId){}

		#endregion //Constructors

		#region CYVETOFramework

		/// <summary>
		/// Implement
		/// </summary>
		public override string SQLObjectName
		{
			get{return "cFaDoklad";}
		}


		/// <summary>
		/// Implement
		/// </summary>
		/// <param name="Guid">ID of instance to load</param>
		public override void ServerLoad(string Guid)
		{
			// Only Rows[0] of Tables[0] is read; an empty result makes Rows[0] throw
			// IndexOutOfRangeException before any field is set.
			DataSet ds = LoadDataset(Guid);
			ID = ds.Tables[0].Rows[0]["id"].ToString();
			// ToString before each cast turns a database NULL into an empty string, and the DB
			// type's string conversion decides what that becomes.
			cislo = (DBString)ds.Tables[0].Rows[0]["cislo"].ToString();
			kodRealDokladu = (DBString)ds.Tables[0].Rows[0]["kodRealDokladu"].ToString();
			cMena_id = (DBGuid)ds.Tables[0].Rows[0]["cMena_id"].ToString();
			cPobocka_id = (DBGuid)ds.Tables[0].Rows[0]["cPobocka_id"].ToString();
			datumVystaveni = (DBDateTime)ds.Tables[0].Rows[0]["datumVystaveni"].ToString();
			datumSplatnosti = (DBDateTime)ds.Tables[0].Rows[0]["datumSplatnosti"].ToString();
			datumKurzu = (DBDateTime)ds.Tables[0].Rows[0]["datumKurzu"].ToString();
			kurz = (DBDecimal)ds.Tables[0].Rows[0]["kurz"].ToString();
			uhrada = (DBDecimal)ds.Tables[0].Rows[0]["uhrada"].ToString();
			uhradaCM = (DBDecimal)ds.Tables[0].Rows[0]["uhradaCM"].ToString();
			poznamka = (DBString)ds.Tables[0].Rows[0]["poznamka"].ToString();
			// The hook runs after all shared fields are filled, so an override can rely on them;
			// the base version does nothing.
			NactiDalsiSloupce(ds.Tables[0].Rows[0]);
		}


		/// <summary>
		/// Implement
		/// </summary>
		public override void ServerSave()
		{
			// The id column is not set here; FillEmpty supplies the row.
			DataSetMain ds = FillEmpty();
			DataRow dr = ds.Tables[0].Rows[0];
			dr["cislo"] = cislo.Value;
			dr["kodRealDokladu"] = kodRealDokladu.Value;
			dr["cMena_id"] = cMena_id.Value;
			dr["cPobocka_id"] = cPobocka_id.Value;
			dr["datumVystaveni"] = datumVystaveni.Value;
			dr["datumSplatnosti"] = datumSplatnosti.Value;
			dr["datumKurzu"] = datumKurzu.Value;
			dr["kurz"] = kurz.Value;
			dr["uhrada"] = uhrada.Value;
			dr["uhradaCM"] = uhradaCM.Value;
			dr["poznamka"] = poznamka.Value;
			// The hook must run before SaveDataSet so subclass columns are written in the same
			// save; calling it afterwards would leave them out of the saved row.
			UlozDalsiSloupce(dr);
			SaveDataSet(ds);
		}

		/// <summary>
		/// Sloupce odvozených dokladů, čtené ze stejného řádku jako společné sloupce.
		/// </summary>
		protected virtual void NactiDalsiSloupce(DataRow dr)
		{
		}


		/// <summary>
		/// Sloupce odvozených dokladů, ukládané do stejného řádku jako společné sloupce.
		/// </summary>
		protected virtual void UlozDalsiSloupce(DataRow dr)
		{
		}


		#endregion  // CYVETOFramework

		#region Properties


		/// <summary>
		/// Číslo dokladu
		/// </summary>
		public DBString Cislo
		{
			get 
			{ 
				// Without read permission the getter returns the type's AccessDeny value; every
				// getter in this class does the same.
				if (IsAccessRead("cislo"))
					return cislo; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				// A write without permission is ignored silently, and the old value is what
				// ServerSave stores; every setter in this class follows this rule.
				if (IsAccessWrite("cislo")) 
				{
					cislo = value; 
				}
			}
		}


		/// <summary>
		/// Kód řady dokladu
		/// </summary>
		public DBString KodRealDokladu
		{
			get 
			{ 
				if (IsAccessRead("kodRealDokladu"))
					return kodRealDokladu; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("kodRealDokladu")) 
				{
					kodRealDokladu = value; 
				}
			}
		}


		/// <summary>
		/// Měna
		/// </summary>
		public DBGuid CMena_id
		{
			get 
			{ 
				if (IsAccessRead("cMena_id"))
					return cMena_id; 
				else
					return (DBGuid)DBGuid.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("cMena_id")) 
				{
					cMena_id = value; 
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
		/// Datum splatnosti
		/// </summary>
		public DBDateTime DatumSplatnosti
		{
			get 
			{ 
				if (IsAccessRead("datumSplatnosti"))
					return datumSplatnosti; 
				else
					return (DBDateTime)DBDateTime.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("datumSplatnosti")) 
				{
					datumSplatnosti = value; 
				}
			}
		}


		/// <summary>
		/// Datum kurzu
		/// </summary>
		public DBDateTime DatumKurzu
		{
			get 
			{ 
				if (IsAccessRead("datumKurzu"))
					return datumKurzu; 
				else
					return (DBDateTime)DBDateTime.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("datumKurzu")) 
				{
					datumKurzu = value; 
				}
			}
		}


		/// <summary>
		/// Kurz
		/// </summary>
		public DBDecimal Kurz
		{
			get 
			{ 
				if (IsAccessRead("kurz"))
					return kurz; 
				else
					return (DBDecimal)DBDecimal.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("kurz")) 
				{
					kurz = value; 
				}
			}
		}


		/// <summary>
		/// Částka k úhradě
		/// </summary>
		public DBDecimal Uhrada
		{
			get 
			{ 
				// CastkaPlatby reads through this getter, so a user without read access on uhrada
				// also gets AccessDeny from CastkaPlatby.
				if (IsAccessRead("uhrada"))
					return uhrada; 
				else
					return (DBDecimal)DBDecimal.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("uhrada")) 
				{
					uhrada = value; 
				}
			}
		}


		/// <summary>
		/// Částka k úhradě v cizí měně
		/// </summary>
		public DBDecimal UhradaCM
		{
			get 
			{ 
				if (IsAccessRead("uhradaCM"))
					return uhradaCM; 
				else
					return (DBDecimal)DBDecimal.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("uhradaCM")) 
				{
					uhradaCM = value; 
				}
			}
		}


		/// <summary>
		/// Poznámka
		/// </summary>
		public DBString Poznamka
		{
			get 
			{ 
				if (IsAccessRead("poznamka"))
					return poznamka; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("poznamka")) 
				{
					poznamka = value; 
				}
			}
		}
		#endregion //  Properties

		#region IDokladProVytvoreniPlateb

		/// <summary>
		/// Částka, na kterou se vytváří platba: částka k úhradě.
		/// </summary>
		public DBDecimal CastkaPlatby
		{
			// Goes through the Uhrada property rather than the field, which keeps the access
			// check; for example, a document with uhrada 1210.50 read with access reports 1210.50
			// as the payment amount.
			get { return Uhrada; }
		}

		#endregion // IDokladProVytvoreniPlateb
	}
}
