/*
 * Persists a bank payment: its state, its amount and the record being paid. ServerLoad fills the
 * four fields from the first row of LoadDataset. ServerSave copies each field's Value into the
 * FillEmpty row and passes that row to SaveDataSet. Each property checks read or write access
 * under its column name first.
 */
using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.LanbeVan.StykSBankou
{
	/// <summary>
	/// Platba (styk s bankou).
	/// </summary>
	[Serializable]
	public class cPlatba : SmallHistoricObject
	{
		#region Fields

		/// <summary>
		/// Holds the id of a cPlatbaStav row; cPlatbaSingl.GetCPlatbaStavZPismenka turns a state
		/// letter such as "U" into this id.
		/// </summary>
		private DBGuid cPlatbaStav_id;
		private DBDecimal castka;
		private DBGuid cObject_id;
		/// <summary>
		/// cObject_id alone does not say which table the paid record is in, so cObject_name holds
		/// that table name and the two belong together.
		/// </summary>
		private DBString cObject_name;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sId"></param>
		public cPlatba(DBGuid sId):base(sId){}

		#endregion //Constructors

		#region CYVETOFramework

		/// <summary>
		/// Implement
		/// </summary>
		public override string SQLObjectName
		{
			get{return "cPlatba";}
		}


		/// <summary>
		/// Implement
		/// </summary>
		/// <param name="Guid">ID of instance to load</param>
		public override void ServerLoad(string Guid)
		{
			DataSet ds = LoadDataset(Guid);
			// Only row 0 is used, so a load with no row throws at Rows[0].
			ID = ds.Tables[0].Rows[0]["id"].ToString();
			cPlatbaStav_id = (DBGuid)ds.Tables[0].Rows[0]["cPlatbaStav_id"].ToString();
			castka = (DBDecimal)ds.Tables[0].Rows[0]["castka"].ToString();
			cObject_id = (DBGuid)ds.Tables[0].Rows[0]["cObject_id"].ToString();
			cObject_name = (DBString)ds.Tables[0].Rows[0]["cObject_name"].ToString();
		}


		/// <summary>
		/// Implement
		/// </summary>
		public override void ServerSave()
		{
			// The id column is not written here; only the four data columns are copied into the
			// prepared row.
			DataSetMain ds = FillEmpty();
			DataRow dr = ds.Tables[0].Rows[0];
			dr["cPlatbaStav_id"] = cPlatbaStav_id.Value;
			dr["castka"] = castka.Value;
			dr["cObject_id"] = cObject_id.Value;
			dr["cObject_name"] = cObject_name.Value;
			SaveDataSet(ds);
		}

		#endregion  // CYVETOFramework

		#region Properties


		/// <summary>
		/// Stav platby
		/// </summary>
		public DBGuid CPlatbaStav_id
		{
			get 
			{ 
				// A denied read returns DBGuid.AccessDeny rather than throwing.
				if (IsAccessRead("cPlatbaStav_id"))
					return cPlatbaStav_id; 
				else
					return (DBGuid)DBGuid.AccessDeny; 
			}
			set 
			{ 
				// A denied write is skipped without an error.
				if (IsAccessWrite("cPlatbaStav_id")) 
				{
					cPlatbaStav_id = value; 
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


		/// <summary>
		/// Placený doklad
		/// </summary>
		public DBGuid CObject_id
		{
			get 
			{ 
				if (IsAccessRead("cObject_id"))
					return cObject_id; 
				else
					return (DBGuid)DBGuid.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("cObject_id")) 
				{
					cObject_id = value; 
				}
			}
		}


		/// <summary>
		/// Tabulka placeného dokladu
		/// </summary>
		public DBString CObject_name
		{
			get 
			{ 
				if (IsAccessRead("cObject_name"))
					return cObject_name; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("cObject_name")) 
				{
					cObject_name = value; 
				}
			}
		}
		#endregion //  Properties
	}
}
