using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.LanbeVan.Pokladna
{
	/// <summary>
	/// Stav zpracování, ve kterém se uživatel přihlašuje k pokladně.
	/// </summary>
	[Serializable]
	public class cStavZpracovani : SmallHistoricObject
	{
		#region Fields

		/// <summary>
		/// These fields are loaded and saved column by column in ServerLoad and ServerSave, so
		/// their names must match the table's columns.
		/// </summary>
		private DBInt stav;
		private DBString nazevStavu;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sId"></param>
		public cStavZpracovani(DBGuid sId):base(sId){}

		#endregion //Constructors

		#region CYVETOFramework

		/// <summary>
		/// Implement
		/// </summary>
		public override string SQLObjectName
		{
			get{return "cStavZpracovani";}
		}


		/// <summary>
		/// Implement
		/// </summary>
		/// <param name="Guid">ID of instance to load</param>
		public override void ServerLoad(string Guid)
		{
			DataSet ds = LoadDataset(Guid);
			ID = ds.Tables[0].Rows[0]["id"].ToString();
			stav = (DBInt)ds.Tables[0].Rows[0]["stav"].ToString();
			nazevStavu = (DBString)ds.Tables[0].Rows[0]["nazevStavu"].ToString();
		}


		/// <summary>
		/// Implement
		/// </summary>
		public override void ServerSave()
		{
			DataSetMain ds = FillEmpty();
			DataRow dr = ds.Tables[0].Rows[0];
			dr["stav"] = stav.Value;
			dr["nazevStavu"] = nazevStavu.Value;
			SaveDataSet(ds);
		}

		#endregion  // CYVETOFramework

		#region Properties


		/// <summary>
		/// Stav
		/// </summary>
		public DBInt Stav
		{
			get 
			{ 
				if (IsAccessRead("stav"))
					return stav; 
				else
					return (DBInt)DBInt.AccessDeny; 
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
		/// Název stavu
		/// </summary>
		public DBString NazevStavu
		{
			get 
			{ 
				if (IsAccessRead("nazevStavu"))
					return nazevStavu; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("nazevStavu")) 
				{
					nazevStavu = value; 
				}
			}
		}
		#endregion //  Properties
	}
}
