using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.DMS
{
	/// <summary>
	/// Písemnost spisové služby s hlavním dokumentem v DMS.
	/// </summary>
	[Serializable]
	public class cPisemnost : SmallHistoricObject, IObjectDMS
	{
		#region Fields

		/// <summary>
		/// These fields are loaded and saved column by column in ServerLoad and ServerSave, so
		/// their names must match the table's columns.
		/// </summary>
		private DBString vec;
		private DBGuid cDokumentDMS_ID;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sId"></param>
		public cPisemnost(DBGuid sId):base(sId){}

		#endregion //Constructors

		#region CYVETOFramework

		/// <summary>
		/// Implement
		/// </summary>
		public override string SQLObjectName
		{
			get{return "cPisemnost";}
		}


		/// <summary>
		/// Implement
		/// </summary>
		/// <param name="Guid">ID of instance to load</param>
		public override void ServerLoad(string Guid)
		{
			DataSet ds = LoadDataset(Guid);
			ID = ds.Tables[0].Rows[0]["id"].ToString();
			vec = (DBString)ds.Tables[0].Rows[0]["vec"].ToString();
			cDokumentDMS_ID = (DBGuid)ds.Tables[0].Rows[0]["cDokumentDMS_ID"].ToString();
		}


		/// <summary>
		/// Implement
		/// </summary>
		public override void ServerSave()
		{
			DataSetMain ds = FillEmpty();
			DataRow dr = ds.Tables[0].Rows[0];
			dr["vec"] = vec.Value;
			dr["cDokumentDMS_ID"] = cDokumentDMS_ID.Value;
			SaveDataSet(ds);
		}

		#endregion  // CYVETOFramework

		#region Properties


		/// <summary>
		/// Věc
		/// </summary>
		public DBString Vec
		{
			get 
			{ 
				if (IsAccessRead("vec"))
					return vec; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("vec")) 
				{
					vec = value; 
				}
			}
		}


		/// <summary>
		/// Hlavní dokument v DMS
		/// </summary>
		public DBGuid CDokumentDMS_ID
		{
			get 
			{ 
				if (IsAccessRead("cDokumentDMS_ID"))
					return cDokumentDMS_ID; 
				else
					return (DBGuid)DBGuid.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("cDokumentDMS_ID")) 
				{
					cDokumentDMS_ID = value; 
				}
			}
		}
		#endregion //  Properties
	}
}
