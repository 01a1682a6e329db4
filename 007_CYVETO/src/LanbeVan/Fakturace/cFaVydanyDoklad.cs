using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.LanbeVan.Fakturace
{
	/// <summary>
	/// Vydaný doklad fakturace (vydaná faktura, záloha, zálohový list, ostatní příjem).
	/// </summary>
	[Serializable]
	public class cFaVydanyDoklad : cFaDoklad
	{
		#region Fields

		/// <summary>
		/// These fields are loaded and saved column by column in ServerLoad and ServerSave, so
		/// their names must match the table's columns.
		/// </summary>
		private DBGuid cFaVydanyDokladStav_id;
		private DBGuid cZamestnanec_id;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sId"></param>
		public cFaVydanyDoklad(DBGuid sId):base(sId){}

		#endregion //Constructors

		#region CYVETOFramework

		/// <summary>
		/// Implement
		/// </summary>
		public override string SQLObjectName
		{
			get{return "cFaVydanyDoklad";}
		}


		/// <summary>
		/// Sloupce, které má jen tento druh dokladu (načtení)
		/// </summary>
		protected override void NactiDalsiSloupce(DataRow dr)
		{
			base.NactiDalsiSloupce(dr);
			cFaVydanyDokladStav_id = (DBGuid)dr["cFaVydanyDokladStav_id"].ToString();
			cZamestnanec_id = (DBGuid)dr["cZamestnanec_id"].ToString();
		}


		/// <summary>
		/// Sloupce, které má jen tento druh dokladu (uložení)
		/// </summary>
		protected override void UlozDalsiSloupce(DataRow dr)
		{
			base.UlozDalsiSloupce(dr);
			dr["cFaVydanyDokladStav_id"] = cFaVydanyDokladStav_id.Value;
			dr["cZamestnanec_id"] = cZamestnanec_id.Value;
		}

		#endregion  // CYVETOFramework

		#region Properties


		/// <summary>
		/// Stav dokladu
		/// </summary>
		public DBGuid CFaVydanyDokladStav_id
		{
			get 
			{ 
				if (IsAccessRead("cFaVydanyDokladStav_id"))
					return cFaVydanyDokladStav_id; 
				else
					return (DBGuid)DBGuid.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("cFaVydanyDokladStav_id")) 
				{
					cFaVydanyDokladStav_id = value; 
				}
			}
		}


		/// <summary>
		/// Zaměstnanec
		/// </summary>
		public DBGuid CZamestnanec_id
		{
			get 
			{ 
				if (IsAccessRead("cZamestnanec_id"))
					return cZamestnanec_id; 
				else
					return (DBGuid)DBGuid.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("cZamestnanec_id")) 
				{
					cZamestnanec_id = value; 
				}
			}
		}
		#endregion //  Properties
	}
}
