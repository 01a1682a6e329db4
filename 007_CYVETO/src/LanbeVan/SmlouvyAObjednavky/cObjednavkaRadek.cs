/*
 * Stores one order line (a reference to its order and an amount), loading it from the first row
 * returned for an ID and saving it by filling the row from FillEmpty, with the properties applying
 * per-column read and write checks.
 */
using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.LanbeVan.SmlouvyAObjednavky
{
	/// <summary>
	/// Řádek objednávky.
	/// </summary>
	[Serializable]
	public class cObjednavkaRadek : SmallHistoricObject
	{
		#region Fields

		private DBGuid cObjednavka_id;
		private DBDecimal castka;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sId"></param>
		public cObjednavkaRadek(DBGuid sId):base(sId){}

		#endregion //Constructors

		#region CYVETOFramework

		/// <summary>
		/// Implement
		/// </summary>
		public override string SQLObjectName
		{
			get{return "cObjednavkaRadek";}
		}


		/// <summary>
		/// Implement
		/// </summary>
		/// <param name="Guid">ID of instance to load</param>
		public override void ServerLoad(string Guid)
		{
			// If no row matches the ID, Rows[0] throws IndexOutOfRangeException.
			DataSet ds = LoadDataset(Guid);
			ID = ds.Tables[0].Rows[0]["id"].ToString();
			cObjednavka_id = (DBGuid)ds.Tables[0].Rows[0]["cObjednavka_id"].ToString();
			// The amount is taken through its string form and converted by the DBDecimal cast, so
			// the text must be in a form that cast accepts.
			castka = (DBDecimal)ds.Tables[0].Rows[0]["castka"].ToString();
		}


		/// <summary>
		/// Implement
		/// </summary>
		public override void ServerSave()
		{
			DataSetMain ds = FillEmpty();
			DataRow dr = ds.Tables[0].Rows[0];
			// The fields are written directly, so saving does not pass through the write checks;
			// id is not set here.
			dr["cObjednavka_id"] = cObjednavka_id.Value;
			dr["castka"] = castka.Value;
			SaveDataSet(ds);
		}

		#endregion  // CYVETOFramework

		#region Properties


		/// <summary>
		/// Objednávka
		/// </summary>
		public DBGuid CObjednavka_id
		{
			get 
			{ 
				if (IsAccessRead("cObjednavka_id"))
					return cObjednavka_id; 
				else
					return (DBGuid)DBGuid.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("cObjednavka_id")) 
				{
					cObjednavka_id = value; 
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
				// A denied read returns DBDecimal.AccessDeny instead of the amount; a denied write
				// leaves castka unchanged without an error.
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
