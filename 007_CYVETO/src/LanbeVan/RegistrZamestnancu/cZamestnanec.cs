/*
 * Keeps one employee record (personal number, name parts with titles before and after, and a
 * středisko reference) that the framework loads from and saves to its table, with each column
 * guarded by read and write checks in its property. ServerLoad fills the fields from the first row
 * for an ID, and ServerSave copies them into the row from FillEmpty. TitulPrijmeniJmenoTitul
 * builds one display string from the guarded name properties.
 */
using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.LanbeVan.RegistrZamestnancu
{
	/// <summary>
	/// Zaměstnanec (registr zaměstnanců).
	/// </summary>
	[Serializable]
	public class cZamestnanec : SmallHistoricObject
	{
		#region Fields

		private DBString osobniCislo;
		private DBString titulPred;
		private DBString prijmeni;
		private DBString jmeno;
		private DBString titulZa;
		private DBGuid cStredisko_id;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sId"></param>
		public cZamestnanec(DBGuid sId):base(sId){}

		#endregion //Constructors

		#region CYVETOFramework

		/// <summary>
		/// Implement
		/// </summary>
		public override string SQLObjectName
		{
			get{return "cZamestnanec";}
		}


		/// <summary>
		/// Implement
		/// </summary>
		/// <param name="Guid">ID of instance to load</param>
		public override void ServerLoad(string Guid)
		{
			// If the ID matches no row, Rows[0] on the next line throws IndexOutOfRangeException
			// before any field is assigned.
			DataSet ds = LoadDataset(Guid);
			ID = ds.Tables[0].Rows[0]["id"].ToString();
			osobniCislo = (DBString)ds.Tables[0].Rows[0]["osobniCislo"].ToString();
			titulPred = (DBString)ds.Tables[0].Rows[0]["titulPred"].ToString();
			prijmeni = (DBString)ds.Tables[0].Rows[0]["prijmeni"].ToString();
			jmeno = (DBString)ds.Tables[0].Rows[0]["jmeno"].ToString();
			titulZa = (DBString)ds.Tables[0].Rows[0]["titulZa"].ToString();
			// The středisko reference arrives as text and is converted by the DBGuid cast; the
			// středisko record itself is not loaded here.
			cStredisko_id = (DBGuid)ds.Tables[0].Rows[0]["cStredisko_id"].ToString();
		}


		/// <summary>
		/// Implement
		/// </summary>
		public override void ServerSave()
		{
			DataSetMain ds = FillEmpty();
			DataRow dr = ds.Tables[0].Rows[0];
			// The fields are written directly, bypassing IsAccessWrite; the id column is not set
			// here and stays as FillEmpty supplied it.
			dr["osobniCislo"] = osobniCislo.Value;
			dr["titulPred"] = titulPred.Value;
			dr["prijmeni"] = prijmeni.Value;
			dr["jmeno"] = jmeno.Value;
			dr["titulZa"] = titulZa.Value;
			dr["cStredisko_id"] = cStredisko_id.Value;
			SaveDataSet(ds);
		}

		#endregion  // CYVETOFramework

		#region Properties


		/// <summary>
		/// Osobní číslo
		/// </summary>
		public DBString OsobniCislo
		{
			get 
			{ 
				// A denied read returns DBString.AccessDeny; a denied write is ignored without an
				// error, so the caller cannot tell from the setter that nothing changed.
				if (IsAccessRead("osobniCislo"))
					return osobniCislo; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("osobniCislo")) 
				{
					osobniCislo = value; 
				}
			}
		}


		/// <summary>
		/// Titul před jménem
		/// </summary>
		public DBString TitulPred
		{
			get 
			{ 
				if (IsAccessRead("titulPred"))
					return titulPred; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("titulPred")) 
				{
					titulPred = value; 
				}
			}
		}


		/// <summary>
		/// Příjmení
		/// </summary>
		public DBString Prijmeni
		{
			get 
			{ 
				if (IsAccessRead("prijmeni"))
					return prijmeni; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("prijmeni")) 
				{
					prijmeni = value; 
				}
			}
		}


		/// <summary>
		/// Jméno
		/// </summary>
		public DBString Jmeno
		{
			get 
			{ 
				if (IsAccessRead("jmeno"))
					return jmeno; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("jmeno")) 
				{
					jmeno = value; 
				}
			}
		}


		/// <summary>
		/// Titul za jménem
		/// </summary>
		public DBString TitulZa
		{
			get 
			{ 
				if (IsAccessRead("titulZa"))
					return titulZa; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("titulZa")) 
				{
					titulZa = value; 
				}
			}
		}


		/// <summary>
		/// Středisko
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
		/// Titul, příjmení, jméno a titul za jménem v jednom řetězci (prázdné části se vynechají).
		/// </summary>
		public string TitulPrijmeniJmenoTitul
		{
			get
			{
				string ret = "";
				// Parts are read through the properties in the order title before, surname, first
				// name, title after, so the read check applies to each part.
				foreach (DBString cast in new DBString[] { TitulPred, Prijmeni, Jmeno, TitulZa })
				{
					// Null and empty parts are skipped, and a space goes only before a part that
					// follows one already written, so there are no leading, trailing or double
					// spaces; e.g. "Ing.", "P", "J" and an empty title after give "Ing. P J", and
					// four empty parts give "".
					if (!cast.IsNull && cast.ToString().Length > 0)
						ret += (ret.Length > 0 ? " " : "") + cast.ToString();
				}
				return ret;
			}
		}

		#endregion // Odvozene vlastnosti
	}
}
