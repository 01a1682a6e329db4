using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.LanbeVan.Fakturace
{
	/// <summary>
	/// Přijatý doklad fakturace (přijatá faktura, záloha, zálohový list, ostatní platba).
	/// </summary>
	[Serializable]
	public class cFaPrijatyDoklad : cFaDoklad
	{
		#region Fields

		/// <summary>
		/// These fields are loaded and saved column by column in ServerLoad and ServerSave, so
		/// their names must match the table's columns.
		/// </summary>
		private DBGuid cFaPrijatyDokladStav_id;
		private DBString ucelPlatby;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sId"></param>
		public cFaPrijatyDoklad(DBGuid sId):base(sId){}

		#endregion //Constructors

		#region CYVETOFramework

		/// <summary>
		/// Implement
		/// </summary>
		public override string SQLObjectName
		{
			get{return "cFaPrijatyDoklad";}
		}


		/// <summary>
		/// Sloupce, které má jen tento druh dokladu (načtení)
		/// </summary>
		protected override void NactiDalsiSloupce(DataRow dr)
		{
			base.NactiDalsiSloupce(dr);
			cFaPrijatyDokladStav_id = (DBGuid)dr["cFaPrijatyDokladStav_id"].ToString();
			ucelPlatby = (DBString)dr["ucelPlatby"].ToString();
		}


		/// <summary>
		/// Sloupce, které má jen tento druh dokladu (uložení)
		/// </summary>
		protected override void UlozDalsiSloupce(DataRow dr)
		{
			base.UlozDalsiSloupce(dr);
			dr["cFaPrijatyDokladStav_id"] = cFaPrijatyDokladStav_id.Value;
			dr["ucelPlatby"] = ucelPlatby.Value;
		}

		#endregion  // CYVETOFramework

		#region Properties


		/// <summary>
		/// Stav dokladu
		/// </summary>
		public DBGuid CFaPrijatyDokladStav_id
		{
			get 
			{ 
				if (IsAccessRead("cFaPrijatyDokladStav_id"))
					return cFaPrijatyDokladStav_id; 
				else
					return (DBGuid)DBGuid.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("cFaPrijatyDokladStav_id")) 
				{
					cFaPrijatyDokladStav_id = value; 
				}
			}
		}


		/// <summary>
		/// Účel platby
		/// </summary>
		public DBString UcelPlatby
		{
			get 
			{ 
				if (IsAccessRead("ucelPlatby"))
					return ucelPlatby; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("ucelPlatby")) 
				{
					ucelPlatby = value; 
				}
			}
		}
		#endregion //  Properties
	}
}
