/*
 * Holds one středisko record (number, name and an address reference) as an object the framework
 * loads and saves: ServerLoad fills the private fields from the first row returned for an ID,
 * ServerSave copies them into the row from FillEmpty and passes it to SaveDataSet, and the public
 * properties sit between callers and the fields with per-column read and write checks. The column
 * name strings used in load, save and the access checks must agree with each other and with the
 * table.
 */
using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.LanbeVan.RegistrZamestnancu
{
	/// <summary>
	/// Středisko.
	/// </summary>
	[Serializable]
	public class cStredisko : SmallHistoricObject
	{
		#region Fields

		private DBString cislo;
		private DBString nazev;
		private DBGuid cAdresa_id;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sId"></param>
		public cStredisko(DBGuid sId):base(sId){}

		#endregion //Constructors

		#region CYVETOFramework

		/// <summary>
		/// Implement
		/// </summary>
		public override string SQLObjectName
		{
			get{return "cStredisko";}
		}


		/// <summary>
		/// Implement
		/// </summary>
		/// <param name="Guid">ID of instance to load</param>
		public override void ServerLoad(string Guid)
		{
			// Only row 0 of table 0 is read; if the ID matches no row, indexing Rows[0] throws
			// IndexOutOfRangeException before ID is assigned.
			DataSet ds = LoadDataset(Guid);
			ID = ds.Tables[0].Rows[0]["id"].ToString();
			cislo = (DBString)ds.Tables[0].Rows[0]["cislo"].ToString();
			nazev = (DBString)ds.Tables[0].Rows[0]["nazev"].ToString();
			// Each column is read through its string form and then converted by the DB type's
			// cast, so that cast has to accept the column's text.
			cAdresa_id = (DBGuid)ds.Tables[0].Rows[0]["cAdresa_id"].ToString();
		}


		/// <summary>
		/// Implement
		/// </summary>
		public override void ServerSave()
		{
			DataSetMain ds = FillEmpty();
			DataRow dr = ds.Tables[0].Rows[0];
			// The fields are written directly rather than through the properties, so saving skips
			// the write checks; the id column is not set here.
			dr["cislo"] = cislo.Value;
			dr["nazev"] = nazev.Value;
			dr["cAdresa_id"] = cAdresa_id.Value;
			SaveDataSet(ds);
		}

		#endregion  // CYVETOFramework

		#region Properties


		/// <summary>
		/// Číslo střediska
		/// </summary>
		public DBString Cislo
		{
			get 
			{ 
				// A denied read returns DBString.AccessDeny instead of throwing, and a denied
				// write below is dropped silently, leaving the old value.
				if (IsAccessRead("cislo"))
					return cislo; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("cislo")) 
				{
					cislo = value; 
				}
			}
		}


		/// <summary>
		/// Název střediska
		/// </summary>
		public DBString Nazev
		{
			get 
			{ 
				if (IsAccessRead("nazev"))
					return nazev; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("nazev")) 
				{
					nazev = value; 
				}
			}
		}


		/// <summary>
		/// Adresa střediska
		/// </summary>
		public DBGuid CAdresa_id
		{
			get 
			{ 
				if (IsAccessRead("cAdresa_id"))
					return cAdresa_id; 
				else
					return (DBGuid)DBGuid.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("cAdresa_id")) 
				{
					cAdresa_id = value; 
				}
			}
		}
		#endregion //  Properties
	}
}
