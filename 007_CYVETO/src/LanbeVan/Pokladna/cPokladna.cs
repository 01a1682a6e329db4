/*
 * Holds one cash register record: its texts, its currency and cost-centre references, two switches
 * and the settings for transfers to accounting, mapped to the cPokladna table. ServerLoad copies
 * the first row into the fields. ServerSave copies the fields, without the id, into FillEmpty's
 * first row before calling SaveDataSet. Each property checks access by column name. cPokladnaSingl
 * reads the interval and the last transfer date to decide whether a transfer is due, and stamps
 * that date when a transfer runs.
 */
using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.LanbeVan.Pokladna
{
	/// <summary>
	/// Pokladna (hlavní nebo vedlejší) s vlastnostmi pro aktuální účetní rok.
	/// </summary>
	[Serializable]
	public class cPokladna : SmallHistoricObject
	{
		#region Fields

		private DBString kodPokladny;
		private DBString popisPokladny;
		private DBString nazevOrganizace;
		private DBString typPokladny;
		private DBGuid cMena_id;
		private DBGuid cStredisko_id;
		private DBBool automatickyZauctovat;
		private DBBool ptatSePoLimitu;
		/// <summary>
		/// Interval in days; while it is null, VyprselIntervalProPrenosDoPU returns false, so the
		/// register never becomes due for a transfer.
		/// </summary>
		private DBInt intervalPrenosuDoPU;
		/// <summary>
		/// The interval is counted from here. A null date makes a transfer due at once; otherwise
		/// it is due when this date plus the interval is not later than now. Example: day 1 at
		/// 10:00 with an interval of 30 is due from day 31 at 10:00. UdelejPrenosDoUcta replaces
		/// the value with the current time.
		/// </summary>
		private DBDateTime datumPrenosuDoPU;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sId"></param>
		public cPokladna(DBGuid sId):base(sId){}

		#endregion //Constructors

		#region CYVETOFramework

		/// <summary>
		/// Implement
		/// </summary>
		public override string SQLObjectName
		{
			get{return "cPokladna";}
		}


		/// <summary>
		/// Implement
		/// </summary>
		/// <param name="Guid">ID of instance to load</param>
		public override void ServerLoad(string Guid)
		{
			DataSet ds = LoadDataset(Guid);
			// The first row must exist: an empty result makes Rows[0] throw
			// IndexOutOfRangeException before any field is replaced.
			ID = ds.Tables[0].Rows[0]["id"].ToString();
			kodPokladny = (DBString)ds.Tables[0].Rows[0]["kodPokladny"].ToString();
			popisPokladny = (DBString)ds.Tables[0].Rows[0]["popisPokladny"].ToString();
			nazevOrganizace = (DBString)ds.Tables[0].Rows[0]["nazevOrganizace"].ToString();
			typPokladny = (DBString)ds.Tables[0].Rows[0]["typPokladny"].ToString();
			cMena_id = (DBGuid)ds.Tables[0].Rows[0]["cMena_id"].ToString();
			cStredisko_id = (DBGuid)ds.Tables[0].Rows[0]["cStredisko_id"].ToString();
			automatickyZauctovat = (DBBool)ds.Tables[0].Rows[0]["automatickyZauctovat"].ToString();
			ptatSePoLimitu = (DBBool)ds.Tables[0].Rows[0]["ptatSePoLimitu"].ToString();
			intervalPrenosuDoPU = (DBInt)ds.Tables[0].Rows[0]["intervalPrenosuDoPU"].ToString();
			datumPrenosuDoPU = (DBDateTime)ds.Tables[0].Rows[0]["datumPrenosuDoPU"].ToString();
		}


		/// <summary>
		/// Implement
		/// </summary>
		public override void ServerSave()
		{
			// The id column is not assigned here; the column names must match those in ServerLoad
			// and in the access checks.
			DataSetMain ds = FillEmpty();
			DataRow dr = ds.Tables[0].Rows[0];
			dr["kodPokladny"] = kodPokladny.Value;
			dr["popisPokladny"] = popisPokladny.Value;
			dr["nazevOrganizace"] = nazevOrganizace.Value;
			dr["typPokladny"] = typPokladny.Value;
			dr["cMena_id"] = cMena_id.Value;
			dr["cStredisko_id"] = cStredisko_id.Value;
			dr["automatickyZauctovat"] = automatickyZauctovat.Value;
			dr["ptatSePoLimitu"] = ptatSePoLimitu.Value;
			dr["intervalPrenosuDoPU"] = intervalPrenosuDoPU.Value;
			dr["datumPrenosuDoPU"] = datumPrenosuDoPU.Value;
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
				if (IsAccessRead("kodPokladny"))
					return kodPokladny; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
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
		/// Typ pokladny v aktuálním účetním roce (hlavní/vedlejší)
		/// </summary>
		public DBString TypPokladny
		{
			get 
			{ 
				if (IsAccessRead("typPokladny"))
					return typPokladny; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("typPokladny")) 
				{
					typPokladny = value; 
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
		/// Automatická závěrka období při přihlášení
		/// </summary>
		public DBBool AutomatickyZauctovat
		{
			get 
			{ 
				if (IsAccessRead("automatickyZauctovat"))
					return automatickyZauctovat; 
				else
					return (DBBool)DBBool.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("automatickyZauctovat")) 
				{
					automatickyZauctovat = value; 
				}
			}
		}


		/// <summary>
		/// Ptát se před přenosem do účetnictví po vypršení limitu
		/// </summary>
		public DBBool PtatSePoLimitu
		{
			get 
			{ 
				if (IsAccessRead("ptatSePoLimitu"))
					return ptatSePoLimitu; 
				else
					return (DBBool)DBBool.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("ptatSePoLimitu")) 
				{
					ptatSePoLimitu = value; 
				}
			}
		}


		/// <summary>
		/// Počet dní mezi přenosy do účetnictví
		/// </summary>
		public DBInt IntervalPrenosuDoPU
		{
			// VyprselIntervalProPrenosDoPU reads the interval through this property, so its result
			// also depends on read access to this column.
			get 
			{ 
				if (IsAccessRead("intervalPrenosuDoPU"))
					return intervalPrenosuDoPU; 
				else
					return (DBInt)DBInt.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("intervalPrenosuDoPU")) 
				{
					intervalPrenosuDoPU = value; 
				}
			}
		}


		/// <summary>
		/// Datum posledního přenosu do účetnictví
		/// </summary>
		public DBDateTime DatumPrenosuDoPU
		{
			get 
			{ 
				if (IsAccessRead("datumPrenosuDoPU"))
					return datumPrenosuDoPU; 
				else
					return (DBDateTime)DBDateTime.AccessDeny; 
			}
			// UdelejPrenosDoUcta sets this property on a freshly loaded copy and then copies it
			// onto the passed register; if write access is refused, each assignment is dropped
			// silently.
			set 
			{ 
				if (IsAccessWrite("datumPrenosuDoPU")) 
				{
					datumPrenosuDoPU = value; 
				}
			}
		}
		#endregion //  Properties
	}
}
