/*
 * Persists an accounting warehouse: its number, name, accounting mode and validity range.
 * ServerLoad copies the first row of LoadDataset into the five fields. ServerSave writes them into
 * the FillEmpty row and calls SaveDataSet. Every property checks access under its column name
 * before reading or writing.
 */
using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.LanbeVan.UcetniSklad
{
	/// <summary>
	/// Účetní sklad.
	/// </summary>
	[Serializable]
	public class cUsSklad : SmallHistoricObject
	{
		#region Fields

		/// <summary>
		/// cisloSkladu and nazev are the two columns listed in frmPrihlaseniKUsSkladu. They are
		/// also joined into that dialog's "Přihlášen ke skladu" label.
		/// </summary>
		private DBString cisloSkladu;
		private DBString nazev;
		/// <summary>
		/// cUsObdobi.VratAktualniObdobi looks for periods only when this value is "A" after
		/// trimming and upper-casing. For example, " a " leads to a period lookup, while "N" or
		/// null gives null.
		/// </summary>
		private DBString uctovani;
		/// <summary>
		/// Validity start and end. They are loaded by converting the column text to DBDateTime, so
		/// a DBNull column arrives as an empty string.
		/// </summary>
		private DBDateTime platnostOd;
		private DBDateTime platnostDo;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sId"></param>
		public cUsSklad(DBGuid sId):base(sId){}

		#endregion //Constructors

		#region CYVETOFramework

		/// <summary>
		/// Implement
		/// </summary>
		public override string SQLObjectName
		{
			get{return "cUsSklad";}
		}


		/// <summary>
		/// Implement
		/// </summary>
		/// <param name="Guid">ID of instance to load</param>
		public override void ServerLoad(string Guid)
		{
			DataSet ds = LoadDataset(Guid);
			// Only row 0 is used, so a load with no row throws at Rows[0].
			ID = ds.Tables[0].Rows[0]["id"].ToString();
			cisloSkladu = (DBString)ds.Tables[0].Rows[0]["cisloSkladu"].ToString();
			nazev = (DBString)ds.Tables[0].Rows[0]["nazev"].ToString();
			uctovani = (DBString)ds.Tables[0].Rows[0]["uctovani"].ToString();
			platnostOd = (DBDateTime)ds.Tables[0].Rows[0]["platnostOd"].ToString();
			platnostDo = (DBDateTime)ds.Tables[0].Rows[0]["platnostDo"].ToString();
		}


		/// <summary>
		/// Implement
		/// </summary>
		public override void ServerSave()
		{
			// The id column is not written here; only the five data columns are copied.
			DataSetMain ds = FillEmpty();
			DataRow dr = ds.Tables[0].Rows[0];
			dr["cisloSkladu"] = cisloSkladu.Value;
			dr["nazev"] = nazev.Value;
			dr["uctovani"] = uctovani.Value;
			dr["platnostOd"] = platnostOd.Value;
			dr["platnostDo"] = platnostDo.Value;
			SaveDataSet(ds);
		}

		#endregion  // CYVETOFramework

		#region Properties


		/// <summary>
		/// Číslo skladu
		/// </summary>
		public DBString CisloSkladu
		{
			get 
			{ 
				if (IsAccessRead("cisloSkladu"))
					return cisloSkladu; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("cisloSkladu")) 
				{
					cisloSkladu = value; 
				}
			}
		}


		/// <summary>
		/// Název skladu
		/// </summary>
		public DBString Nazev
		{
			get 
			{ 
				if (IsAccessRead("nazev"))
					return nazev; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("nazev")) 
				{
					nazev = value; 
				}
			}
		}


		/// <summary>
		/// Účtování skladu (A - účtovaný sklad se skladovými obdobími)
		/// </summary>
		public DBString Uctovani
		{
			get 
			{ 
				if (IsAccessRead("uctovani"))
					return uctovani; 
				else
					return (DBString)DBString.AccessDeny; 
			}
			set 
			{ 
				// A denied write leaves the old value in place and raises no error.
				if (IsAccessWrite("uctovani")) 
				{
					uctovani = value; 
				}
			}
		}


		/// <summary>
		/// Platnost od
		/// </summary>
		public DBDateTime PlatnostOd
		{
			get 
			{ 
				if (IsAccessRead("platnostOd"))
					return platnostOd; 
				else
					return (DBDateTime)DBDateTime.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("platnostOd")) 
				{
					platnostOd = value; 
				}
			}
		}


		/// <summary>
		/// Platnost do
		/// </summary>
		public DBDateTime PlatnostDo
		{
			get 
			{ 
				// Read access is checked per column, so a user may be allowed to see platnostOd
				// but not platnostDo.
				if (IsAccessRead("platnostDo"))
					return platnostDo; 
				else
					return (DBDateTime)DBDateTime.AccessDeny; 
			}
			set 
			{ 
				if (IsAccessWrite("platnostDo")) 
				{
					platnostDo = value; 
				}
			}
		}
		#endregion //  Properties
	}
}
