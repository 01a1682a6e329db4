/*
 * Bank entry of the global code list, with two text columns. ServerLoad fills the fields from the
 * first loaded row, and ServerSave writes them into the row from FillEmpty. Each property checks
 * access under its column name.
 */
using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.LanbeVan.GlobalniCiselniky
{
	/// <summary>
	/// Banka (globální číselník).
	/// </summary>
	[Serializable]
	public class cBanka : SmallHistoricObject
	{
		#region Fields

		/// <summary>
		/// Kept as text, so a code such as 0710 keeps its leading zero.
		/// </summary>
		private DBString kodBanky;
		private DBString nazev;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sId"></param>
		public cBanka(DBGuid sId):base(sId){}

		#endregion //Constructors

		#region CYVETOFramework

		/// <summary>
		/// Implement
		/// </summary>
		public override string SQLObjectName
		{
			get{return "cBanka";}
		}


		/// <summary>
		/// Implement
		/// </summary>
		/// <param name="Guid">ID of instance to load</param>
		public override void ServerLoad(string Guid)
		{
			DataSet ds = LoadDataset(Guid);
			// Only row 0 of table 0 is read; if the dataset has no row, the Rows[0] indexer
			// throws.
			ID = ds.Tables[0].Rows[0]["id"].ToString();
			// A DBNull column turns into an empty string through ToString before the conversion to
			// DBString.
			kodBanky = (DBString)ds.Tables[0].Rows[0]["kodBanky"].ToString();
			nazev = (DBString)ds.Tables[0].Rows[0]["nazev"].ToString();
		}


		/// <summary>
		/// Implement
		/// </summary>
		public override void ServerSave()
		{
			DataSetMain ds = FillEmpty();
			DataRow dr = ds.Tables[0].Rows[0];
			dr["kodBanky"] = kodBanky.Value;
			dr["nazev"] = nazev.Value;
			SaveDataSet(ds);
		}

		#endregion  // CYVETOFramework

		#region Properties


		/// <summary>
		/// Kód banky (např. 0710 - ČNB)
		/// </summary>
		public DBString KodBanky
		{
			get 
			{ 
				// Without read access, the getter returns the AccessDeny marker instead of the
				// stored value.
				if (IsAccessRead("kodBanky"))
					return kodBanky; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				// Without write access, the new value is dropped silently and no exception is
				// raised.
				if (IsAccessWrite("kodBanky")) 
				{
					kodBanky = value; 
				}
			}
		}


		/// <summary>
		/// Název banky
		/// </summary>
		public DBString Nazev
		{
			get 
			{ 
				if (IsAccessRead("nazev"))
					return nazev; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("nazev")) 
				{
					nazev = value; 
				}
			}
		}
		#endregion //  Properties
	}
}
