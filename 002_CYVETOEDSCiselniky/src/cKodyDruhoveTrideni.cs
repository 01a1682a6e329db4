/*
 * Serializable record for one _eKodyDruhoveTrideni row. It holds an item code and name, a level
 * string, a numeric year, a guid to a year record, a parent-item guid and a validity range.
 * ServerLoad copies the first row of the loaded dataset into the eight private fields. ServerSave
 * writes the same eight fields into the row that FillEmpty prepares and then calls SaveDataSet.
 * The properties expose each field behind IsAccessRead and IsAccessWrite checks for the matching
 * column name, which load and save bypass by using the fields directly.
 */
using System;
using CYVETO.CYVETOFramework;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Druhové (základní) třídění
	/// </summary>
	[Serializable()]
	public class cKodyDruhoveTrideni : Base.cIsprofinCommunication		
	{
		#region Konstruktor - start
		/// <summary>
		/// Kontruktor interní
		/// </summary>
		/// <param name="sId"></param>		
		public cKodyDruhoveTrideni(CYVETOFramework.DBGuid sId) : base(sId)
		{ 
		}
		#endregion Konstruktor - end

		#region Private promenné - start
		/// <summary>
		/// Each field's column name appears as a literal in ServerLoad, ServerSave and its
		/// property's permission checks, so adding or renaming a column means updating all three
		/// places.
		/// </summary>
		private CYVETOFramework.DBString kodPolozky;
		private CYVETOFramework.DBString nazevPolozky;
		/// <summary>
		/// The level is kept as a string, not a number, and is copied through unchanged on load and
		/// save.
		/// </summary>
		private CYVETOFramework.DBString uroven;
		private CYVETOFramework.DBInt rok;
		private CYVETOFramework.DBGuid eKodyDruhoveTrideni_id;
		private CYVETOFramework.DBGuid eKodySystemovyRok_id;
		private CYVETOFramework.DBDateTime platnostOd;
		private CYVETOFramework.DBDateTime platnostDo;
		#endregion Private promenné - start

		public override String SQLObjectName
		{			
   			get
			{
				return "_eKodyDruhoveTrideni";
			}
		}

		/// <summary>
		/// Načtení dat z DB
		/// </summary>
		/// <param name="Guid"></param>
		public override void ServerLoad(String Guid)
		{
			// Načte data
			System.Data.DataSet ds = this.LoadDataset(Guid); 
		
			// Rows[0] requires at least one row. Each column is stringified before conversion, so
			// DBNull columns reach the DBString, DBInt, DBGuid and DBDateTime conversions as empty
			// strings.
			this.ID = ds.Tables[0].Rows[0]["id"].ToString();			kodPolozky = (DBString)ds.Tables[0].Rows[0]["kodPolozky"].ToString();
			nazevPolozky = (DBString)ds.Tables[0].Rows[0]["nazevPolozky"].ToString();
			uroven = (DBString)ds.Tables[0].Rows[0]["uroven"].ToString();
			rok = (DBInt)ds.Tables[0].Rows[0]["rok"].ToString();
			eKodyDruhoveTrideni_id = (DBGuid)ds.Tables[0].Rows[0]["eKodyDruhoveTrideni_id"].ToString();
			eKodySystemovyRok_id = (DBGuid)ds.Tables[0].Rows[0]["eKodySystemovyRok_id"].ToString();
			platnostOd = (DBDateTime)ds.Tables[0].Rows[0]["platnostOd"].ToString();
			platnostDo = (DBDateTime)ds.Tables[0].Rows[0]["platnostDo"].ToString();
		}

		/// <summary>
		/// Uložení dat do DB
		/// </summary>
		public override void ServerSave()
		{			
			// Vytvoří se Dataset
			CYVETO.Sys.Data.DataSetMain ds = FillEmpty();
			
			// Naplní se
			System.Data.DataRow dr = ds.Tables[0].Rows[0];			dr["kodPolozky"] = kodPolozky.Value;
			dr["nazevPolozky"] = nazevPolozky.Value;
			dr["uroven"] = uroven.Value;
			dr["rok"] = rok.Value;
			dr["eKodyDruhoveTrideni_id"] = eKodyDruhoveTrideni_id.Value;
			// The two validity dates are written on this line after the guid links. This method
			// never writes the id column.
			dr["eKodySystemovyRok_id"] = eKodySystemovyRok_id.Value;			dr["platnostOd"] = platnostOd.Value;			dr["platnostDo"] = platnostDo.Value;
			this.SaveDataSet(ds);
   			
		}

		#region PROPERTIES - start
		/// <summary>
		/// Kod položky
		/// </summary>
		public CYVETOFramework.DBString KodPolozky
		{
			// A denied read returns the DBString.AccessDeny sentinel instead of the stored code.
			get			{				if (this.IsAccessRead("kodPolozky"))				{					return kodPolozky;				}				else				{					return CYVETOFramework.DBString.AccessDeny;				}
			}
			// A denied write is dropped without error, so the caller cannot tell it apart from a
			// successful set.
			set
			{				if (this.IsAccessWrite("kodPolozky"))				{					kodPolozky = value;				}
			}
		}

		/// <summary>
		/// Název položky
		/// </summary>
		public CYVETOFramework.DBString NazevPolozky
		{
			get			{				if (this.IsAccessRead("nazevPolozky"))				{					return nazevPolozky;				}				else				{					return CYVETOFramework.DBString.AccessDeny;				}
			}
			set
			{				if (this.IsAccessWrite("nazevPolozky"))				{					nazevPolozky = value;				}
			}
		}

		/// <summary>
		/// Úroveň položky ( znak - podrobnost )
		/// </summary>
		public CYVETOFramework.DBString Uroven
		{
			get			{				if (this.IsAccessRead("uroven"))				{					return uroven;				}				else				{					return CYVETOFramework.DBString.AccessDeny;				}
			}
			set
			{				if (this.IsAccessWrite("uroven"))				{					uroven = value;				}
			}
		}

		/// <summary>
		/// Rok platnosti položky
		/// </summary>
		public CYVETOFramework.DBInt Rok
		{
			// The numeric year uses the same gate, and nothing here checks it against the year
			// guid link.
			get			{				if (this.IsAccessRead("rok"))				{					return rok;				}				else				{					return CYVETOFramework.DBInt.AccessDeny;				}
			}
			set
			{				if (this.IsAccessWrite("rok"))				{					rok = value;				}
			}
		}

		/// <summary>
		/// Guid nadřízené položky
		/// </summary>
		public CYVETOFramework.DBGuid EKodyDruhoveTrideni_id
		{
			get			{				if (this.IsAccessRead("eKodyDruhoveTrideni_id"))				{					return eKodyDruhoveTrideni_id;				}				else				{					return CYVETOFramework.DBGuid.AccessDeny;				}
			}
			set
			{				if (this.IsAccessWrite("eKodyDruhoveTrideni_id"))				{					eKodyDruhoveTrideni_id = value;				}
			}
		}

		/// <summary>
		/// Guid roku, systémový číselník
		/// </summary>
		public CYVETOFramework.DBGuid EKodySystemovyRok_id
		{
			get			{				if (this.IsAccessRead("eKodySystemovyRok_id"))				{					return eKodySystemovyRok_id;				}				else				{					return CYVETOFramework.DBGuid.AccessDeny;				}
			}
			set
			{				if (this.IsAccessWrite("eKodySystemovyRok_id"))				{					eKodySystemovyRok_id = value;				}
			}
		}

		/// <summary>
		/// Datum počátku platnosti
		/// </summary>
		public CYVETOFramework.DBDateTime PlatnostOd
		{
			// Denied reads of either validity date return DBDateTime.AccessDeny rather than a null
			// date, so callers that compare dates must handle the sentinel first.
			get			{				if (this.IsAccessRead("platnostOd"))				{					return platnostOd;				}				else				{					return CYVETOFramework.DBDateTime.AccessDeny;				}
			}
			set
			{				if (this.IsAccessWrite("platnostOd"))				{					platnostOd = value;				}
			}
		}

		/// <summary>
		/// Datum konce platnosti
		/// </summary>
		public CYVETOFramework.DBDateTime PlatnostDo
		{
			get			{				if (this.IsAccessRead("platnostDo"))				{					return platnostDo;				}				else				{					return CYVETOFramework.DBDateTime.AccessDeny;				}
			}
			set
			{				if (this.IsAccessWrite("platnostDo"))				{					platnostDo = value;				}
			}
		}

		#endregion PROPERTIES - end

	}
}
