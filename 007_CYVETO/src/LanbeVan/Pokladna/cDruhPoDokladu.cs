/*
 * Maps a cash document type (code, description and receipt/expense type) to a database row,
 * loading and saving the three columns under per-column access rights. cPKDokladDruh inherits all
 * of this and overrides only the object name, so the same columns are read and written for a
 * second table.
 */
using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.LanbeVan.Pokladna
{
	/// <summary>
	/// Druh pokladního dokladu (příjem/výdej).
	/// </summary>
	[Serializable]
	public class cDruhPoDokladu : SmallHistoricObject
	{
		#region Fields

		private DBString kodDruhu;
		private DBString popisDruhu;
		/// <summary>
		/// The balance code reads this column directly from the cPKDokladDruh table. Exactly "V"
		/// makes a document's totals subtract, and any other value, including "P", empty or
		/// unexpected text, adds them.
		/// </summary>
		private DBString typDruhu;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sId"></param>
		public cDruhPoDokladu(DBGuid sId):base(sId){}

		#endregion //Constructors

		#region CYVETOFramework

		/// <summary>
		/// Implement
		/// </summary>
		public override string SQLObjectName
		{
			// A subclass that returns another name here reuses ServerLoad and ServerSave
			// unchanged, so its table must have the same three columns.
			get{return "cDruhPoDokladu";}
		}


		/// <summary>
		/// Implement
		/// </summary>
		/// <param name="Guid">ID of instance to load</param>
		public override void ServerLoad(string Guid)
		{
			// An id with no matching row throws IndexOutOfRangeException at the Rows[0] access.
			DataSet ds = LoadDataset(Guid);
			ID = ds.Tables[0].Rows[0]["id"].ToString();
			kodDruhu = (DBString)ds.Tables[0].Rows[0]["kodDruhu"].ToString();
			popisDruhu = (DBString)ds.Tables[0].Rows[0]["popisDruhu"].ToString();
			typDruhu = (DBString)ds.Tables[0].Rows[0]["typDruhu"].ToString();
		}


		/// <summary>
		/// Implement
		/// </summary>
		public override void ServerSave()
		{
			DataSetMain ds = FillEmpty();
			DataRow dr = ds.Tables[0].Rows[0];
			dr["kodDruhu"] = kodDruhu.Value;
			dr["popisDruhu"] = popisDruhu.Value;
			dr["typDruhu"] = typDruhu.Value;
			SaveDataSet(ds);
		}

		#endregion  // CYVETOFramework

		#region Properties


		/// <summary>
		/// Kód druhu
		/// </summary>
		public DBString KodDruhu
		{
			get 
			{ 
				if (IsAccessRead("kodDruhu"))
					return kodDruhu; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("kodDruhu")) 
				{
					kodDruhu = value; 
				}
			}
		}


		/// <summary>
		/// Popis druhu
		/// </summary>
		public DBString PopisDruhu
		{
			get 
			{ 
				if (IsAccessRead("popisDruhu"))
					return popisDruhu; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("popisDruhu")) 
				{
					popisDruhu = value; 
				}
			}
		}


		/// <summary>
		/// Typ druhu (P - příjem, V - výdej)
		/// </summary>
		public DBString TypDruhu
		{
			get 
			{ 
				if (IsAccessRead("typDruhu"))
					return typDruhu; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("typDruhu")) 
				{
					typDruhu = value; 
				}
			}
		}
		#endregion //  Properties
	}
}
