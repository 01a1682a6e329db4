/*
 * Stores one link between a cash operation and a document type as a row holding two ids. Both
 * columns are loaded and saved under per-column access rights.
 * cPKOperacePKDokladDruhSingl.UlozG2G_2 creates links by setting the two properties and calling
 * ClientSave, and removes them by row id with ClientHardDelete.
 */
using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.LanbeVan.PKPokladna
{
	/// <summary>
	/// Přiřazení pokladní operace k druhu pokladního dokladu (PK).
	/// </summary>
	[Serializable]
	public class cPKOperacePKDokladDruh : SmallHistoricObject
	{
		#region Fields

		/// <summary>
		/// Operation id. UlozG2G_2 fills it from the cPKOperace_id column of each inserted grid
		/// row.
		/// </summary>
		private DBGuid cPKOperace_id;
		private DBGuid cPKDokladDruh_id;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sId"></param>
		public cPKOperacePKDokladDruh(DBGuid sId):base(sId){}

		#endregion //Constructors

		#region CYVETOFramework

		/// <summary>
		/// Implement
		/// </summary>
		public override string SQLObjectName
		{
			get{return "cPKOperacePKDokladDruh";}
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
			cPKOperace_id = (DBGuid)ds.Tables[0].Rows[0]["cPKOperace_id"].ToString();
			cPKDokladDruh_id = (DBGuid)ds.Tables[0].Rows[0]["cPKDokladDruh_id"].ToString();
		}


		/// <summary>
		/// Implement
		/// </summary>
		public override void ServerSave()
		{
			DataSetMain ds = FillEmpty();
			DataRow dr = ds.Tables[0].Rows[0];
			dr["cPKOperace_id"] = cPKOperace_id.Value;
			dr["cPKDokladDruh_id"] = cPKDokladDruh_id.Value;
			SaveDataSet(ds);
		}

		#endregion  // CYVETOFramework

		#region Properties


		/// <summary>
		/// Pokladní operace
		/// </summary>
		public DBGuid CPKOperace_id
		{
			get 
			{ 
				if (IsAccessRead("cPKOperace_id"))
					return cPKOperace_id; 
				else
					return (DBGuid)DBGuid.AccessDeny; 
			}
			set 
			{ 
				// Without the write right, the value is ignored without error, and the field keeps
				// whatever it held before.
				if (IsAccessWrite("cPKOperace_id")) 
				{
					cPKOperace_id = value; 
				}
			}
		}


		/// <summary>
		/// Druh dokladu
		/// </summary>
		public DBGuid CPKDokladDruh_id
		{
			get 
			{ 
				if (IsAccessRead("cPKDokladDruh_id"))
					return cPKDokladDruh_id; 
				else
					return (DBGuid)DBGuid.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("cPKDokladDruh_id")) 
				{
					cPKDokladDruh_id = value; 
				}
			}
		}
		#endregion //  Properties
	}
}
