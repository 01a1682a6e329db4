using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.LanbeVan.SmlouvyAObjednavky
{
	/// <summary>
	/// Řádek platebního kalendáře.
	/// </summary>
	[Serializable]
	public class cPlatebniKalendarRadek : SmallHistoricObject
	{
		#region Fields

		/// <summary>
		/// These fields are loaded and saved column by column in ServerLoad and ServerSave, so
		/// their names must match the table's columns.
		/// </summary>
		private DBGuid cPlatebniKalendar_id;
		private DBDecimal castka;
		private DBDateTime datumSplatnosti;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sId"></param>
		public cPlatebniKalendarRadek(DBGuid sId):base(sId){}

		#endregion //Constructors

		#region CYVETOFramework

		/// <summary>
		/// Implement
		/// </summary>
		public override string SQLObjectName
		{
			get{return "cPlatebniKalendarRadek";}
		}


		/// <summary>
		/// Implement
		/// </summary>
		/// <param name="Guid">ID of instance to load</param>
		public override void ServerLoad(string Guid)
		{
			DataSet ds = LoadDataset(Guid);
			ID = ds.Tables[0].Rows[0]["id"].ToString();
			cPlatebniKalendar_id = (DBGuid)ds.Tables[0].Rows[0]["cPlatebniKalendar_id"].ToString();
			castka = (DBDecimal)ds.Tables[0].Rows[0]["castka"].ToString();
			datumSplatnosti = (DBDateTime)ds.Tables[0].Rows[0]["datumSplatnosti"].ToString();
		}


		/// <summary>
		/// Implement
		/// </summary>
		public override void ServerSave()
		{
			DataSetMain ds = FillEmpty();
			DataRow dr = ds.Tables[0].Rows[0];
			dr["cPlatebniKalendar_id"] = cPlatebniKalendar_id.Value;
			dr["castka"] = castka.Value;
			dr["datumSplatnosti"] = datumSplatnosti.Value;
			SaveDataSet(ds);
		}

		#endregion  // CYVETOFramework

		#region Properties


		/// <summary>
		/// Platební kalendář
		/// </summary>
		public DBGuid CPlatebniKalendar_id
		{
			get 
			{ 
				if (IsAccessRead("cPlatebniKalendar_id"))
					return cPlatebniKalendar_id; 
				else
					return (DBGuid)DBGuid.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("cPlatebniKalendar_id")) 
				{
					cPlatebniKalendar_id = value; 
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


		/// <summary>
		/// Datum splatnosti
		/// </summary>
		public DBDateTime DatumSplatnosti
		{
			get 
			{ 
				if (IsAccessRead("datumSplatnosti"))
					return datumSplatnosti; 
				else
					return (DBDateTime)DBDateTime.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("datumSplatnosti")) 
				{
					datumSplatnosti = value; 
				}
			}
		}
		#endregion //  Properties

		#region Ucetni rok

		/// <summary>
		/// Účetní rok, ve kterém se s řádkem pracuje.
		/// </summary>
		private DBGuid cUcetniRok_id;

		/// <summary>
		/// Constructor pro práci s řádkem v zadaném účetním roce
		/// </summary>
		public cPlatebniKalendarRadek(DBGuid sId, DBGuid cUcetniRok_id) : this(sId)
		{
			this.cUcetniRok_id = cUcetniRok_id;
		}

		#endregion // Ucetni rok
	}
}
