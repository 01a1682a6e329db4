/*
 * Keeps one exchange-rate record in typed fields and moves it to and from the database. ServerLoad
 * fills every field from the first row of the loaded DataSet. ServerSave copies every field into
 * the single row from FillEmpty and passes it to SaveDataSet. Both methods use the fields
 * directly, so they skip the per-column access checks that the public properties apply. A property
 * read without rights returns the type's AccessDeny value, and a write without rights is dropped
 * without an error. The constructor only hands the session id to the base class, so stored values
 * appear only after a load.
 */
using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.Shared.Ciselniky
{
	/// <summary>
	/// Měnový kurz (kurzovní lístek) měny k datu.
	/// </summary>
	[Serializable]
	public class cMenovyKurz : SmallHistoricObject
	{
		#region Fields

		/// <summary>
		/// Each field name is also its column name in the row and the access-check key in its
		/// property, so renaming one means renaming all three uses.
		/// </summary>
		private DBGuid cMena_id;
		private DBGuid cBanka_id;
		private DBString typKurzu;
		private DBDateTime datumKurzu;
		private DBDecimal kurz;
		private DBDecimal devizyNakup;
		private DBDecimal devizyProdej;
		private DBDecimal devizyStred;
		private DBDecimal valutyNakup;
		private DBDecimal valutyProdej;
		private DBDecimal valutyStred;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sId"></param>
		public cMenovyKurz(DBGuid sId):base(sId){}

		#endregion //Constructors

		#region CYVETOFramework

		/// <summary>
		/// Implement
		/// </summary>
		public override string SQLObjectName
		{
			get{return "cMenovyKurz";}
		}


		/// <summary>
		/// Implement
		/// </summary>
		/// <param name="Guid">ID of instance to load</param>
		public override void ServerLoad(string Guid)
		{
			// Only the first row of the first table is read; if the id matches no row, Rows[0]
			// throws before ID or any field is assigned.
			DataSet ds = LoadDataset(Guid);
			ID = ds.Tables[0].Rows[0]["id"].ToString();
			// Each column reaches its explicit cast as text via ToString, with a DBNull column
			// arriving as an empty string, so dates and decimals pass through their text form.
			cMena_id = (DBGuid)ds.Tables[0].Rows[0]["cMena_id"].ToString();
			cBanka_id = (DBGuid)ds.Tables[0].Rows[0]["cBanka_id"].ToString();
			typKurzu = (DBString)ds.Tables[0].Rows[0]["typKurzu"].ToString();
			datumKurzu = (DBDateTime)ds.Tables[0].Rows[0]["datumKurzu"].ToString();
			kurz = (DBDecimal)ds.Tables[0].Rows[0]["kurz"].ToString();
			devizyNakup = (DBDecimal)ds.Tables[0].Rows[0]["devizyNakup"].ToString();
			devizyProdej = (DBDecimal)ds.Tables[0].Rows[0]["devizyProdej"].ToString();
			devizyStred = (DBDecimal)ds.Tables[0].Rows[0]["devizyStred"].ToString();
			valutyNakup = (DBDecimal)ds.Tables[0].Rows[0]["valutyNakup"].ToString();
			valutyProdej = (DBDecimal)ds.Tables[0].Rows[0]["valutyProdej"].ToString();
			valutyStred = (DBDecimal)ds.Tables[0].Rows[0]["valutyStred"].ToString();
		}


		/// <summary>
		/// Implement
		/// </summary>
		public override void ServerSave()
		{
			// All eleven columns are written on every save, not just changed ones, so an unloaded
			// or unassigned field is stored in whatever state it holds.
			DataSetMain ds = FillEmpty();
			DataRow dr = ds.Tables[0].Rows[0];
			dr["cMena_id"] = cMena_id.Value;
			dr["cBanka_id"] = cBanka_id.Value;
			dr["typKurzu"] = typKurzu.Value;
			dr["datumKurzu"] = datumKurzu.Value;
			dr["kurz"] = kurz.Value;
			dr["devizyNakup"] = devizyNakup.Value;
			dr["devizyProdej"] = devizyProdej.Value;
			dr["devizyStred"] = devizyStred.Value;
			dr["valutyNakup"] = valutyNakup.Value;
			dr["valutyProdej"] = valutyProdej.Value;
			dr["valutyStred"] = valutyStred.Value;
			// Nothing is persisted until every column is copied, so an exception while filling the
			// row leaves the database untouched by this call.
			SaveDataSet(ds);
		}

		#endregion  // CYVETOFramework

		#region Properties


		/// <summary>
		/// Měna
		/// </summary>
		public DBGuid CMena_id
		{
			get 
			{ 
				// Rights are checked on every read against the column name; a denied read yields
				// DBGuid.AccessDeny in place of the stored id.
				if (IsAccessRead("cMena_id"))
					return cMena_id; 
				else
					return (DBGuid)DBGuid.AccessDeny; 
			}
			set 
			{ 
				// A denied write is silently ignored, so the previous value stays and a later
				// ServerSave stores that previous value.
				if (IsAccessWrite("cMena_id")) 
				{
					cMena_id = value; 
				}
			}
		}


		/// <summary>
		/// Banka, která kurz vyhlásila
		/// </summary>
		public DBGuid CBanka_id
		{
			get 
			{ 
				if (IsAccessRead("cBanka_id"))
					return cBanka_id; 
				else
					return (DBGuid)DBGuid.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("cBanka_id")) 
				{
					cBanka_id = value; 
				}
			}
		}


		/// <summary>
		/// Typ kurzu
		/// </summary>
		public DBString TypKurzu
		{
			get 
			{ 
				if (IsAccessRead("typKurzu"))
					return typKurzu; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("typKurzu")) 
				{
					typKurzu = value; 
				}
			}
		}


		/// <summary>
		/// Datum kurzu
		/// </summary>
		public DBDateTime DatumKurzu
		{
			get 
			{ 
				if (IsAccessRead("datumKurzu"))
					return datumKurzu; 
				else
					return (DBDateTime)DBDateTime.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("datumKurzu")) 
				{
					datumKurzu = value; 
				}
			}
		}


		/// <summary>
		/// Kurz
		/// </summary>
		public DBDecimal Kurz
		{
			get 
			{ 
				// The same pattern covers all seven decimal rate properties; a denied read returns
				// DBDecimal.AccessDeny.
				if (IsAccessRead("kurz"))
					return kurz; 
				else
					return (DBDecimal)DBDecimal.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("kurz")) 
				{
					kurz = value; 
				}
			}
		}


		/// <summary>
		/// Devizy nákup
		/// </summary>
		public DBDecimal DevizyNakup
		{
			get 
			{ 
				if (IsAccessRead("devizyNakup"))
					return devizyNakup; 
				else
					return (DBDecimal)DBDecimal.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("devizyNakup")) 
				{
					devizyNakup = value; 
				}
			}
		}


		/// <summary>
		/// Devizy prodej
		/// </summary>
		public DBDecimal DevizyProdej
		{
			get 
			{ 
				if (IsAccessRead("devizyProdej"))
					return devizyProdej; 
				else
					return (DBDecimal)DBDecimal.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("devizyProdej")) 
				{
					devizyProdej = value; 
				}
			}
		}


		/// <summary>
		/// Devizy střed
		/// </summary>
		public DBDecimal DevizyStred
		{
			get 
			{ 
				if (IsAccessRead("devizyStred"))
					return devizyStred; 
				else
					return (DBDecimal)DBDecimal.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("devizyStred")) 
				{
					devizyStred = value; 
				}
			}
		}


		/// <summary>
		/// Valuty nákup
		/// </summary>
		public DBDecimal ValutyNakup
		{
			get 
			{ 
				if (IsAccessRead("valutyNakup"))
					return valutyNakup; 
				else
					return (DBDecimal)DBDecimal.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("valutyNakup")) 
				{
					valutyNakup = value; 
				}
			}
		}


		/// <summary>
		/// Valuty prodej
		/// </summary>
		public DBDecimal ValutyProdej
		{
			get 
			{ 
				if (IsAccessRead("valutyProdej"))
					return valutyProdej; 
				else
					return (DBDecimal)DBDecimal.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("valutyProdej")) 
				{
					valutyProdej = value; 
				}
			}
		}


		/// <summary>
		/// Valuty střed
		/// </summary>
		public DBDecimal ValutyStred
		{
			get 
			{ 
				if (IsAccessRead("valutyStred"))
					return valutyStred; 
				else
					return (DBDecimal)DBDecimal.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("valutyStred")) 
				{
					valutyStred = value; 
				}
			}
		}
		#endregion //  Properties
	}
}
