/*
 * Persists one line of a request: a link to the request (cZadanka_id) and an amount. ServerLoad
 * copies the first row from LoadDataset into the fields. ServerSave writes the fields into the row
 * from FillEmpty and then calls SaveDataSet. Every property checks IsAccessRead or IsAccessWrite
 * under its column name first.
 */
using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.LanbeVan.SmlouvyAObjednavky
{
	/// <summary>
	/// Řádek žádanky.
	/// </summary>
	[Serializable]
	public class cZadankaRadek : SmallHistoricObject
	{
		#region Fields

		private DBGuid cZadanka_id;
		private DBDecimal castka;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sId"></param>
		public cZadankaRadek(DBGuid sId):base(sId){}

		#endregion //Constructors

		#region CYVETOFramework

		/// <summary>
		/// Implement
		/// </summary>
		public override string SQLObjectName
		{
			get{return "cZadankaRadek";}
		}


		/// <summary>
		/// Implement
		/// </summary>
		/// <param name="Guid">ID of instance to load</param>
		public override void ServerLoad(string Guid)
		{
			DataSet ds = LoadDataset(Guid);
			// Only row 0 is read, so a load that returns no row throws at Rows[0].
			ID = ds.Tables[0].Rows[0]["id"].ToString();
			cZadanka_id = (DBGuid)ds.Tables[0].Rows[0]["cZadanka_id"].ToString();
			castka = (DBDecimal)ds.Tables[0].Rows[0]["castka"].ToString();
		}


		/// <summary>
		/// Implement
		/// </summary>
		public override void ServerSave()
		{
			DataSetMain ds = FillEmpty();
			DataRow dr = ds.Tables[0].Rows[0];
			dr["cZadanka_id"] = cZadanka_id.Value;
			dr["castka"] = castka.Value;
			SaveDataSet(ds);
		}

		#endregion  // CYVETOFramework

		#region Properties


		/// <summary>
		/// Žádanka
		/// </summary>
		public DBGuid CZadanka_id
		{
			get 
			{ 
				// The access key is the column name, so renaming the column means changing it
				// here, in ServerLoad and in ServerSave.
				if (IsAccessRead("cZadanka_id"))
					return cZadanka_id; 
				else
					return (DBGuid)DBGuid.AccessDeny; 
			}
			set 
			{ 
				// A denied write is dropped without an error, and the field keeps its old value.
				if (IsAccessWrite("cZadanka_id")) 
				{
					cZadanka_id = value; 
				}
			}
		}


		/// <summary>
		/// Částka
		/// </summary>
		public DBDecimal Castka
		{
			get 
			{ 
				if (IsAccessRead("castka"))
					return castka; 
				else
					return (DBDecimal)DBDecimal.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("castka")) 
				{
					castka = value; 
				}
			}
		}
		#endregion //  Properties
	}
}
