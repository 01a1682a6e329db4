using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.LanbeVan.PodvojneUcetnictvi
{
	/// <summary>
	/// Účetní období.
	/// </summary>
	[Serializable]
	public class cUcObdobi : SmallHistoricObject
	{
		#region Fields

		/// <summary>
		/// These fields are loaded and saved column by column in ServerLoad and ServerSave, so
		/// their names must match the table's columns.
		/// </summary>
		private DBString obdobi;
		private DBString stav;
		private DBDateTime uzavreno;
		private DBBool vracenaMesicniUzaverka;
		private DBGuid cUzivatel_id;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sId"></param>
		public cUcObdobi(DBGuid sId):base(sId){}

		#endregion //Constructors

		#region CYVETOFramework

		/// <summary>
		/// Implement
		/// </summary>
		public override string SQLObjectName
		{
			// Name of the database object that the base class loads from and saves to.
			get{return "cUcObdobi";}
		}


		/// <summary>
		/// Implement
		/// </summary>
		/// <param name="Guid">ID of instance to load</param>
		public override void ServerLoad(string Guid)
		{
			//GENERATED CODE STARTS HERE !!!! PLEASE DO NOT CHANGE ANY CODE MANUALY !!! (26.09.2008 12:57:21)
			DataSet ds = LoadDataset(Guid);
			// Reads the first row only, so it expects the dataset to hold exactly this record.
			// Each column is converted through its string form into the DB types.
			ID = ds.Tables[0].Rows[0]["id"].ToString();
			obdobi = (DBString)ds.Tables[0].Rows[0]["obdobi"].ToString();
			stav = (DBString)ds.Tables[0].Rows[0]["stav"].ToString();
			uzavreno = (DBDateTime)ds.Tables[0].Rows[0]["uzavreno"].ToString();
			vracenaMesicniUzaverka = (DBBool)ds.Tables[0].Rows[0]["vracenaMesicniUzaverka"].ToString();
			cUzivatel_id = (DBGuid)ds.Tables[0].Rows[0]["cUzivatel_id"].ToString();
			//GENERATED CODE ENDS HERE !!! PLEASE DO NOT CHANGE ANY CODE MANUALY !!!	
		}


		/// <summary>
		/// Implement
		/// </summary>
		public override void ServerSave()
		{
			//GENERATED CODE STARTS HERE !!!! PLEASE DO NOT CHANGE ANY CODE MANUALY !!! (26.09.2008 12:57:21)
			DataSetMain ds = (DataSetMain)FillEmpty();
			// FillEmpty provides the row to be saved. ID is not assigned here, which leaves it to
			// the base class.
			DataRow dr = ds.Tables[0].Rows[0];
			dr["obdobi"] = obdobi.Value;
			dr["stav"] = stav.Value;
			dr["uzavreno"] = uzavreno.Value;
			dr["vracenaMesicniUzaverka"] = vracenaMesicniUzaverka.Value;
			dr["cUzivatel_id"] = cUzivatel_id.Value;
			SaveDataSet(ds);		
			//GENERATED CODE ENDS HERE !!! PLEASE DO NOT CHANGE ANY CODE MANUALY !!!	
		}

		#endregion  // CYVETOFramework

		#region Properties

		/// <summary>
		/// Období
		/// </summary>
		public DBString Obdobi
		{
			get 
			{ 
				// When read access is denied, the getter returns the AccessDeny marker instead of
				// the stored value, so callers must not treat that marker as data.
				if (IsAccessRead("obdobi"))
					return obdobi; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				// When write access is denied, the new value is dropped without any error.
				if (IsAccessWrite("obdobi")) 
				{
					obdobi = value; 
				}
			}
		}


		/// <summary>
		/// Stav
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


		/// <summary>
		/// Vrácená měsíční uzávěrka
		/// </summary>
		public DBBool VracenaMesicniUzaverka
		{
			get 
			{ 
				if (IsAccessRead("vracenaMesicniUzaverka"))
					return vracenaMesicniUzaverka; 
				else
					return (DBBool)DBBool.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("vracenaMesicniUzaverka")) 
				{
					vracenaMesicniUzaverka = value; 
				}
			}
		}


		/// <summary>
		/// Uživatel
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
		#endregion //  Properties
	}
}
