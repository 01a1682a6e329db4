using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.SpisovaSluzba
{
	/// <summary>
	/// Parametry klienta spisové služby (jeden záznam): ovladače tiskárny PostScript podle verze
	/// Windows.
	/// </summary>
	[Serializable]
	public class cParamClient : SmallHistoricObject
	{
		#region Fields

		/// <summary>
		/// These fields are loaded and saved column by column in ServerLoad and ServerSave, so
		/// their names must match the table's columns.
		/// </summary>
		private DBString windows2000PS;
		private DBString winXPPS;
		private DBString win7PS;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sId"></param>
		public cParamClient(DBGuid sId):base(sId){}

		#endregion //Constructors

		#region CYVETOFramework

		/// <summary>
		/// Implement
		/// </summary>
		public override string SQLObjectName
		{
			get{return "cParamClient";}
		}


		/// <summary>
		/// Implement. Parametry jsou jen v jednom záznamu, takže bez ID (null) se načte první záznam.
		/// </summary>
		/// <param name="Guid">ID of instance to load or null</param>
		public override void ServerLoad(string Guid)
		{
			DataRow dr;
			if (Guid == null)
			{
				DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("cParamClient", SessionId);
				dr = dt.Rows[0];
			}
			else
			{
				dr = LoadDataset(Guid).Tables[0].Rows[0];
			}
			ID = dr["id"].ToString();
			windows2000PS = (DBString)dr["windows2000PS"].ToString();
			winXPPS = (DBString)dr["winXPPS"].ToString();
			win7PS = (DBString)dr["win7PS"].ToString();
		}


		/// <summary>
		/// Implement
		/// </summary>
		public override void ServerSave()
		{
			DataSetMain ds = FillEmpty();
			DataRow dr = ds.Tables[0].Rows[0];
			dr["windows2000PS"] = windows2000PS.Value;
			dr["winXPPS"] = winXPPS.Value;
			dr["win7PS"] = win7PS.Value;
			SaveDataSet(ds);
		}

		#endregion  // CYVETOFramework

		#region Properties

		/// <summary>
		/// Model ovladače tiskárny PostScript pro Windows 2000
		/// </summary>
		public string Windows2000PS
		{
			get { return IsAccessRead("windows2000PS") ? windows2000PS.ToString() : DBString.AccessDeny; }
			set { if (IsAccessWrite("windows2000PS")) windows2000PS = value; }
		}

		/// <summary>
		/// Model ovladače tiskárny PostScript pro Windows XP
		/// </summary>
		public string WinXPPS
		{
			get { return IsAccessRead("winXPPS") ? winXPPS.ToString() : DBString.AccessDeny; }
			set { if (IsAccessWrite("winXPPS")) winXPPS = value; }
		}

		/// <summary>
		/// Model ovladače tiskárny PostScript pro Windows Vista a 7
		/// </summary>
		public string Win7PS
		{
			get { return IsAccessRead("win7PS") ? win7PS.ToString() : DBString.AccessDeny; }
			set { if (IsAccessWrite("win7PS")) win7PS = value; }
		}

		#endregion //  Properties
	}
}
