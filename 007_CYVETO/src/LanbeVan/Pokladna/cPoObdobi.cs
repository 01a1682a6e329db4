/*
 * Stores one month of a cash register: the register link, a yyMM period string, a state letter and
 * a closing time, loaded from and saved to the cPoObdobi table through the first row of the
 * dataset. Each property is checked by its column name. cPoObdobiSingl treats the open period with
 * the ordinally smallest string as the register's current one. cPokladnaSingl.UdelejUzaverku
 * closes that period and then creates the next one.
 */
using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.LanbeVan.Pokladna
{
	/// <summary>
	/// Pokladní období (měsíc) jedné pokladny; obdobi má tvar RRMM.
	/// </summary>
	[Serializable]
	public class cPoObdobi : SmallHistoricObject
	{
		#region Fields

		private DBGuid cPokladna_id;
		/// <summary>
		/// Periods are compared as plain strings, so the two-digit year must come first for the
		/// order to follow time: "2403" sorts before "2404", and DalsiObdobi turns "2412" into
		/// "2501".
		/// </summary>
		private DBString obdobi;
		/// <summary>
		/// Only "O" counts as open when the current period is searched; any other value, including
		/// "U", keeps the period out of that search.
		/// </summary>
		private DBString stav;
		/// <summary>
		/// UdelejUzaverku fills this with the closing time while setting stav to "U"; the next
		/// period it creates is saved without a value here.
		/// </summary>
		private DBDateTime uzavreno;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sId"></param>
		public cPoObdobi(DBGuid sId):base(sId){}

		#endregion //Constructors

		#region CYVETOFramework

		/// <summary>
		/// Implement
		/// </summary>
		public override string SQLObjectName
		{
			get{return "cPoObdobi";}
		}


		/// <summary>
		/// Implement
		/// </summary>
		/// <param name="Guid">ID of instance to load</param>
		public override void ServerLoad(string Guid)
		{
			DataSet ds = LoadDataset(Guid);
			ID = ds.Tables[0].Rows[0]["id"].ToString();
			cPokladna_id = (DBGuid)ds.Tables[0].Rows[0]["cPokladna_id"].ToString();
			obdobi = (DBString)ds.Tables[0].Rows[0]["obdobi"].ToString();
			stav = (DBString)ds.Tables[0].Rows[0]["stav"].ToString();
			uzavreno = (DBDateTime)ds.Tables[0].Rows[0]["uzavreno"].ToString();
		}


		/// <summary>
		/// Implement
		/// </summary>
		public override void ServerSave()
		{
			DataSetMain ds = FillEmpty();
			DataRow dr = ds.Tables[0].Rows[0];
			dr["cPokladna_id"] = cPokladna_id.Value;
			dr["obdobi"] = obdobi.Value;
			dr["stav"] = stav.Value;
			dr["uzavreno"] = uzavreno.Value;
			SaveDataSet(ds);
		}

		#endregion  // CYVETOFramework

		#region Properties


		/// <summary>
		/// Pokladna
		/// </summary>
		public DBGuid CPokladna_id
		{
			get 
			{ 
				if (IsAccessRead("cPokladna_id"))
					return cPokladna_id; 
				else
					return (DBGuid)DBGuid.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("cPokladna_id")) 
				{
					cPokladna_id = value; 
				}
			}
		}


		/// <summary>
		/// Období (RRMM)
		/// </summary>
		public DBString Obdobi
		{
			get 
			{ 
				if (IsAccessRead("obdobi"))
					return obdobi; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("obdobi")) 
				{
					obdobi = value; 
				}
			}
		}


		/// <summary>
		/// Stav období (O - otevřené, U - uzavřené)
		/// </summary>
		public DBString Stav
		{
			get 
			{ 
				if (IsAccessRead("stav"))
					return stav; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("stav")) 
				{
					stav = value; 
				}
			}
		}


		/// <summary>
		/// Uzavřeno
		/// </summary>
		public DBDateTime Uzavreno
		{
			get 
			{ 
				if (IsAccessRead("uzavreno"))
					return uzavreno; 
				else
					return (DBDateTime)DBDateTime.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("uzavreno")) 
				{
					uzavreno = value; 
				}
			}
		}
		#endregion //  Properties
	}
}
