using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using System.Collections;

namespace CYVETO.LanbeVan.UcetniSklad
{
	/// <summary>
	/// Skladové období účetního skladu; obdobi má tvar RRMM.
	/// </summary>
	[Serializable]
	public class cUsObdobi : SmallHistoricObject
	{
		#region Fields

		/// <summary>
		/// These fields are loaded and saved column by column in ServerLoad and ServerSave, so
		/// their names must match the table's columns.
		/// </summary>
		private DBGuid cUsSklad_id;
		private DBString obdobi;
		private DBString stav;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sId"></param>
		public cUsObdobi(DBGuid sId):base(sId){}

		#endregion //Constructors

		#region CYVETOFramework

		/// <summary>
		/// Implement
		/// </summary>
		public override string SQLObjectName
		{
			get{return "cUsObdobi";}
		}


		/// <summary>
		/// Implement
		/// </summary>
		/// <param name="Guid">ID of instance to load</param>
		public override void ServerLoad(string Guid)
		{
			DataSet ds = LoadDataset(Guid);
			ID = ds.Tables[0].Rows[0]["id"].ToString();
			cUsSklad_id = (DBGuid)ds.Tables[0].Rows[0]["cUsSklad_id"].ToString();
			obdobi = (DBString)ds.Tables[0].Rows[0]["obdobi"].ToString();
			stav = (DBString)ds.Tables[0].Rows[0]["stav"].ToString();
		}


		/// <summary>
		/// Implement
		/// </summary>
		public override void ServerSave()
		{
			DataSetMain ds = FillEmpty();
			DataRow dr = ds.Tables[0].Rows[0];
			dr["cUsSklad_id"] = cUsSklad_id.Value;
			dr["obdobi"] = obdobi.Value;
			dr["stav"] = stav.Value;
			SaveDataSet(ds);
		}

		#endregion  // CYVETOFramework

		#region Properties


		/// <summary>
		/// Sklad
		/// </summary>
		public DBGuid CUsSklad_id
		{
			get 
			{ 
				if (IsAccessRead("cUsSklad_id"))
					return cUsSklad_id; 
				else
					return (DBGuid)DBGuid.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("cUsSklad_id")) 
				{
					cUsSklad_id = value; 
				}
			}
		}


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
		/// Stav období (O - otevřené, U - uzavřené)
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
		#endregion //  Properties

		#region Aktualni obdobi

		/// <summary>
		/// Aktuální skladové období skladu: nejstarší otevřené období, a když žádné otevřené není,
		/// poslední období skladu. Sklad, který se neúčtuje (uctovani jiné než "A"), období nemá.
		/// </summary>
		/// <param name="cUsSklad_id">Sklad</param>
		/// <param name="sId">Unikátní ID klienta</param>
		/// <param name="uctovani">Účtování skladu</param>
		/// <returns>Období nebo null</returns>
		public static cUsObdobi VratAktualniObdobi(string cUsSklad_id, DBGuid sId, string uctovani)
		{
			if (uctovani == null || uctovani.Trim().ToUpper() != "A")
				return null;
			Hashtable kriterium = new Hashtable();
			kriterium.Add("cUsSklad_id", cUsSklad_id);
			DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("cUsObdobi", sId, null, kriterium);
			string idOtevrene = null, otevrene = null, idPosledni = null, posledni = null;
			foreach (DataRow dr in dt.Rows)
			{
				if (dt.Columns.Contains("deleted") && dr["deleted"] != DBNull.Value && Convert.ToBoolean(dr["deleted"]))
					continue;
				string obd = dr["obdobi"].ToString();
				if (dr["stav"].ToString() == "O" && (otevrene == null || String.CompareOrdinal(obd, otevrene) < 0))
				{
					otevrene = obd;
					idOtevrene = dr["id"].ToString();
				}
				if (posledni == null || String.CompareOrdinal(obd, posledni) > 0)
				{
					posledni = obd;
					idPosledni = dr["id"].ToString();
				}
			}
			string id = (idOtevrene != null) ? idOtevrene : idPosledni;
			if (id == null)
				return null;
			cUsObdobi ret = new cUsObdobi(sId);
			return (cUsObdobi)ret.ClientLoad(id);
		}

		#endregion // Aktualni obdobi
	}
}
