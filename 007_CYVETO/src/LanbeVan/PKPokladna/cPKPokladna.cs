/*
 * Holds one cash register record with six columns: code, description, organization name, currency
 * and cost-centre ids, and an automatic-close flag. ServerLoad fills the fields from the first row
 * that LoadDataset returns for an id. ServerSave copies the fields into the row from FillEmpty and
 * then calls SaveDataSet. Every public property checks per-column access under the column's own
 * name before touching its field.
 */
using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.LanbeVan.PKPokladna
{
	/// <summary>
	/// Pokladna (PK).
	/// </summary>
	[Serializable]
	public class cPKPokladna : SmallHistoricObject
	{
		#region Fields

		/// <summary>
		/// These fields are loaded and saved column by column in ServerLoad and ServerSave, so
		/// their names must match the table's columns.
		/// </summary>
		private DBString kodPokladny;
		private DBString popisPokladny;
		private DBString nazevOrganizace;
		private DBGuid cMena_id;
		private DBGuid cStredisko_id;
		private DBBool automatickaUzaverka;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sId"></param>
		public cPKPokladna(DBGuid sId):base(sId){}

		#endregion //Constructors

		#region CYVETOFramework

		/// <summary>
		/// Implement
		/// </summary>
		public override string SQLObjectName
		{
			get{return "cPKPokladna";}
		}


		/// <summary>
		/// Implement
		/// </summary>
		/// <param name="Guid">ID of instance to load</param>
		public override void ServerLoad(string Guid)
		{
			// Only row 0 of table 0 is read, so an id with no row makes Rows[0] throw instead of
			// leaving the fields empty.
			DataSet ds = LoadDataset(Guid);
			ID = ds.Tables[0].Rows[0]["id"].ToString();
			// Each value passes through ToString first, so a database null reaches the DB type
			// cast as an empty string.
			kodPokladny = (DBString)ds.Tables[0].Rows[0]["kodPokladny"].ToString();
			popisPokladny = (DBString)ds.Tables[0].Rows[0]["popisPokladny"].ToString();
			nazevOrganizace = (DBString)ds.Tables[0].Rows[0]["nazevOrganizace"].ToString();
			cMena_id = (DBGuid)ds.Tables[0].Rows[0]["cMena_id"].ToString();
			cStredisko_id = (DBGuid)ds.Tables[0].Rows[0]["cStredisko_id"].ToString();
			automatickaUzaverka = (DBBool)ds.Tables[0].Rows[0]["automatickaUzaverka"].ToString();
		}


		/// <summary>
		/// Implement
		/// </summary>
		public override void ServerSave()
		{
			// All six columns are written on every save, changed or not, so a new field needs a
			// line here and in ServerLoad.
			DataSetMain ds = FillEmpty();
			DataRow dr = ds.Tables[0].Rows[0];
			dr["kodPokladny"] = kodPokladny.Value;
			dr["popisPokladny"] = popisPokladny.Value;
			dr["nazevOrganizace"] = nazevOrganizace.Value;
			dr["cMena_id"] = cMena_id.Value;
			dr["cStredisko_id"] = cStredisko_id.Value;
			dr["automatickaUzaverka"] = automatickaUzaverka.Value;
			SaveDataSet(ds);
		}

		#endregion  // CYVETOFramework

		#region Properties


		/// <summary>
		/// Kód pokladny
		/// </summary>
		public DBString KodPokladny
		{
			get 
			{ 
				// The access key is the column name, so renaming a column means updating this
				// string as well as the field.
				if (IsAccessRead("kodPokladny"))
					return kodPokladny; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			// A denied read returns the AccessDeny value of the property's type instead of the
			// field or an exception.
			set 
			{ 
				// A denied write is dropped silently, so the field keeps its old value and the
				// next ServerSave stores that old value.
				if (IsAccessWrite("kodPokladny")) 
				{
					kodPokladny = value; 
				}
			}
		}


		/// <summary>
		/// Popis pokladny
		/// </summary>
		public DBString PopisPokladny
		{
			get 
			{ 
				if (IsAccessRead("popisPokladny"))
					return popisPokladny; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("popisPokladny")) 
				{
					popisPokladny = value; 
				}
			}
		}


		/// <summary>
		/// Název organizace tištěný na dokladech
		/// </summary>
		public DBString NazevOrganizace
		{
			get 
			{ 
				if (IsAccessRead("nazevOrganizace"))
					return nazevOrganizace; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("nazevOrganizace")) 
				{
					nazevOrganizace = value; 
				}
			}
		}


		/// <summary>
		/// Měna pokladny
		/// </summary>
		public DBGuid CMena_id
		{
			get 
			{ 
				if (IsAccessRead("cMena_id"))
					return cMena_id; 
				else
					return (DBGuid)DBGuid.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("cMena_id")) 
				{
					cMena_id = value; 
				}
			}
		}


		/// <summary>
		/// Středisko pokladny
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


		/// <summary>
		/// Automatická uzávěrka předchozího období při přihlášení
		/// </summary>
		public DBBool AutomatickaUzaverka
		{
			get 
			{ 
				// The automatic-close flag follows the same access rule, so a caller without read
				// access gets DBBool.AccessDeny instead of true or false.
				if (IsAccessRead("automatickaUzaverka"))
					return automatickaUzaverka; 
				else
					return (DBBool)DBBool.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("automatickaUzaverka")) 
				{
					automatickaUzaverka = value; 
				}
			}
		}
		#endregion //  Properties
	}
}
