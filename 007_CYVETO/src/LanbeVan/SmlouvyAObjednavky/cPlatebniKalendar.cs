/*
 * Holds a payment calendar record that links a contract and a středisko. It is loaded from the
 * first row returned for an ID and saved through the row from FillEmpty, and its properties apply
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
	/// Platební kalendář smlouvy.
	/// </summary>
	[Serializable]
	public class cPlatebniKalendar : SmallHistoricObject
	{
		#region Fields

		private DBGuid cSmlouva_id;
		private DBGuid cStredisko_id;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sId"></param>
		public cPlatebniKalendar(DBGuid sId):base(sId){}

		#endregion //Constructors

		#region CYVETOFramework

		/// <summary>
		/// Implement
		/// </summary>
		public override string SQLObjectName
		{
			get{return "cPlatebniKalendar";}
		}


		/// <summary>
		/// Implement
		/// </summary>
		/// <param name="Guid">ID of instance to load</param>
		public override void ServerLoad(string Guid)
		{
			// If no row matches the ID, Rows[0] throws IndexOutOfRangeException before ID is set.
			DataSet ds = LoadDataset(Guid);
			ID = ds.Tables[0].Rows[0]["id"].ToString();
			cSmlouva_id = (DBGuid)ds.Tables[0].Rows[0]["cSmlouva_id"].ToString();
			// Both references arrive as text and are converted by the DBGuid cast; the contract
			// and the středisko themselves are not loaded.
			cStredisko_id = (DBGuid)ds.Tables[0].Rows[0]["cStredisko_id"].ToString();
		}


		/// <summary>
		/// Implement
		/// </summary>
		public override void ServerSave()
		{
			DataSetMain ds = FillEmpty();
			DataRow dr = ds.Tables[0].Rows[0];
			// The fields, not the guarded properties, are written, so saving skips the write
			// checks; the id column is not set here.
			dr["cSmlouva_id"] = cSmlouva_id.Value;
			dr["cStredisko_id"] = cStredisko_id.Value;
			SaveDataSet(ds);
		}

		#endregion  // CYVETOFramework

		#region Properties


		/// <summary>
		/// Smlouva
		/// </summary>
		public DBGuid CSmlouva_id
		{
			get 
			{ 
				if (IsAccessRead("cSmlouva_id"))
					return cSmlouva_id; 
				else
					return (DBGuid)DBGuid.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("cSmlouva_id")) 
				{
					cSmlouva_id = value; 
				}
			}
		}


		/// <summary>
		/// Středisko
		/// </summary>
		public DBGuid CStredisko_id
		{
			get 
			{ 
				// A denied read yields DBGuid.AccessDeny; a denied write is dropped silently and
				// the field keeps its value.
				if (IsAccessRead("cStredisko_id"))
					return cStredisko_id; 
				else
					return (DBGuid)DBGuid.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("cStredisko_id")) 
				{
					cStredisko_id = value; 
				}
			}
		}
		#endregion //  Properties
	}
}
