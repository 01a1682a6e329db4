/*
 * Holds one accounting period of a cash register as a database row: the register, the accounting
 * year, a YYMM period code, a state and a closing time. ServerLoad and ServerSave map the same
 * five columns in both directions, and every property checks per-column read and write rights.
 * cPKObdobiSingl and cPKPokladnaSingl drive the values. The current period is the open one with
 * the smallest code. Closing it sets state "U", stamps the closing time and creates the next code
 * as an open period.
 */
using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.LanbeVan.PKPokladna
{
	/// <summary>
	/// Pokladní období pokladny (PK) navázané na období globálního číselníku; obdobi má tvar RRMM.
	/// </summary>
	[Serializable]
	public class cPKObdobi : SmallHistoricObject
	{
		#region Fields

		private DBGuid cPKPokladna_id;
		/// <summary>
		/// Accounting year. The closing step copies it to the next period only when both codes
		/// share the same YY, so closing "2412" creates "2501" without one.
		/// </summary>
		private DBGuid cUcetniRok_id;
		/// <summary>
		/// Period code compared as text with CompareOrdinal, which follows time order for
		/// four-digit YYMM codes within one century. Example: "2403" sorts before "2412".
		/// </summary>
		private DBString obdobi;
		/// <summary>
		/// State code. Only the exact string "O" makes a period a candidate for current, and any
		/// other value, including empty, counts as not open.
		/// </summary>
		private DBString stav;
		/// <summary>
		/// Closing time, set to the current time by the closing step together with state "U".
		/// </summary>
		private DBDateTime uzavreno;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sId"></param>
		public cPKObdobi(DBGuid sId):base(sId){}

		#endregion //Constructors

		#region CYVETOFramework

		/// <summary>
		/// Implement
		/// </summary>
		public override string SQLObjectName
		{
			get{return "cPKObdobi";}
		}


		/// <summary>
		/// Implement
		/// </summary>
		/// <param name="Guid">ID of instance to load</param>
		public override void ServerLoad(string Guid)
		{
			DataSet ds = LoadDataset(Guid);
			ID = ds.Tables[0].Rows[0]["id"].ToString();
			cPKPokladna_id = (DBGuid)ds.Tables[0].Rows[0]["cPKPokladna_id"].ToString();
			cUcetniRok_id = (DBGuid)ds.Tables[0].Rows[0]["cUcetniRok_id"].ToString();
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
			dr["cPKPokladna_id"] = cPKPokladna_id.Value;
			dr["cUcetniRok_id"] = cUcetniRok_id.Value;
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
		public DBGuid CPKPokladna_id
		{
			get 
			{ 
				if (IsAccessRead("cPKPokladna_id"))
					return cPKPokladna_id; 
				else
					return (DBGuid)DBGuid.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("cPKPokladna_id")) 
				{
					cPKPokladna_id = value; 
				}
			}
		}


		/// <summary>
		/// Účetní rok
		/// </summary>
		public DBGuid CUcetniRok_id
		{
			get 
			{ 
				if (IsAccessRead("cUcetniRok_id"))
					return cUcetniRok_id; 
				else
					return (DBGuid)DBGuid.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("cUcetniRok_id")) 
				{
					cUcetniRok_id = value; 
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
