/*
 * Keeps one store record with its code, its name and the id of its centre. ServerLoad reads these
 * from the first row of the loaded DataSet, and ServerSave writes them into the row from FillEmpty
 * before calling SaveDataSet. Both methods skip the per-column access checks that the public
 * properties apply. StrediskoObjekt builds on CStredisko_id and caches the related centre object
 * when it is first read.
 */
using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.LanbeVan.RegistrZamestnancu;

namespace CYVETO.WinControls.Forms
{
	/// <summary>
	/// Výstrojní sklad.
	/// </summary>
	[Serializable]
	public class cVsSklad : SmallHistoricObject
	{
		#region Fields

		private DBString kod;
		private DBString nazev;
		private DBGuid cStredisko_id;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sId"></param>
		public cVsSklad(DBGuid sId):base(sId){}

		#endregion //Constructors

		#region CYVETOFramework

		/// <summary>
		/// Implement
		/// </summary>
		public override string SQLObjectName
		{
			get{return "cVsSklad";}
		}


		/// <summary>
		/// Implement
		/// </summary>
		/// <param name="Guid">ID of instance to load</param>
		public override void ServerLoad(string Guid)
		{
			// Rows[0] throws if no row comes back for the id, before any field changes.
			DataSet ds = LoadDataset(Guid);
			ID = ds.Tables[0].Rows[0]["id"].ToString();
			kod = (DBString)ds.Tables[0].Rows[0]["kod"].ToString();
			nazev = (DBString)ds.Tables[0].Rows[0]["nazev"].ToString();
			cStredisko_id = (DBGuid)ds.Tables[0].Rows[0]["cStredisko_id"].ToString();
		}


		/// <summary>
		/// Implement
		/// </summary>
		public override void ServerSave()
		{
			DataSetMain ds = FillEmpty();
			DataRow dr = ds.Tables[0].Rows[0];
			dr["kod"] = kod.Value;
			dr["nazev"] = nazev.Value;
			dr["cStredisko_id"] = cStredisko_id.Value;
			SaveDataSet(ds);
		}

		#endregion  // CYVETOFramework

		#region Properties


		/// <summary>
		/// Kód skladu
		/// </summary>
		public DBString Kod
		{
			get 
			{ 
				if (IsAccessRead("kod"))
					return kod; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			// A write without rights is dropped without an error, so a later ServerSave stores the
			// previous code.
			set 
			{ 
				if (IsAccessWrite("kod")) 
				{
					kod = value; 
				}
			}
		}


		/// <summary>
		/// Název skladu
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
		/// Středisko skladu
		/// </summary>
		public DBGuid CStredisko_id
		{
			get 
			{ 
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

		#region Odvozene vlastnosti

		/// <summary>
		/// Středisko skladu (načte se při prvním čtení; prázdné středisko, když sklad žádné nemá).
		/// </summary>
		public cStredisko StrediskoObjekt
		{
			get
			{
				// The centre object is created once and then cached, so changing CStredisko_id
				// afterwards does not reload it until a new cVsSklad is used.
				if (strediskoObjekt == null)
				{
					strediskoObjekt = new cStredisko(SessionId);
					// The id is read through the property, so its read check applies; with no
					// centre id, the unloaded cStredisko built for the session is returned.
					if (!CStredisko_id.IsNull)
						strediskoObjekt = (cStredisko)strediskoObjekt.ClientLoad(CStredisko_id.ToString());
				}
				return strediskoObjekt;
			}
		}
		private cStredisko strediskoObjekt;

		#endregion // Odvozene vlastnosti
	}
}
