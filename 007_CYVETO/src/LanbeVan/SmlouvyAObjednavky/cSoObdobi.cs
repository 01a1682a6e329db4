using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.LanbeVan.SmlouvyAObjednavky
{
	/// <summary>
	/// Období modulu smluv a objednávek; otevřené období nemá datum uzavření.
	/// </summary>
	[Serializable]
	public class cSoObdobi : SmallHistoricObject
	{
		#region Fields

		/// <summary>
		/// These fields are loaded and saved column by column in ServerLoad and ServerSave, so
		/// their names must match the table's columns.
		/// </summary>
		private DBString obdobi;
		private DBDateTime uzavreno;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sId"></param>
		public cSoObdobi(DBGuid sId):base(sId){}

		#endregion //Constructors

		#region CYVETOFramework

		/// <summary>
		/// Implement
		/// </summary>
		public override string SQLObjectName
		{
			get{return "cSoObdobi";}
		}


		/// <summary>
		/// Implement
		/// </summary>
		/// <param name="Guid">ID of instance to load</param>
		public override void ServerLoad(string Guid)
		{
			DataSet ds = LoadDataset(Guid);
			// A missing row is not an error: the object is left without an ID and with null
			// fields, so callers read a null Obdobi as "no such period".
			if (ds.Tables[0].Rows.Count == 0)
			{
				ID = null;
				obdobi = DBString.Null;
				uzavreno = DBDateTime.Null;
				return;
			}
			ID = ds.Tables[0].Rows[0]["id"].ToString();
			obdobi = (DBString)ds.Tables[0].Rows[0]["obdobi"].ToString();
			uzavreno = (DBDateTime)ds.Tables[0].Rows[0]["uzavreno"].ToString();
		}


		/// <summary>
		/// Implement
		/// </summary>
		public override void ServerSave()
		{
			DataSetMain ds = FillEmpty();
			DataRow dr = ds.Tables[0].Rows[0];
			dr["obdobi"] = obdobi.Value;
			dr["uzavreno"] = uzavreno.Value;
			SaveDataSet(ds);
		}

		#endregion  // CYVETOFramework

		#region Properties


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
