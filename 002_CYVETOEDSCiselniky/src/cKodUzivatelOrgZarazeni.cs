/*
 * Serializable record for one _uzivatelOrgZarazeni row, which pairs a cUzivatel_id guid with a
 * kodyOrgZarazeni_id guid. ServerLoad fills ID and the two fields from the first loaded row.
 * ServerSave writes the fields into the row from FillEmpty, and the properties gate access per
 * column.
 */
using System;
using CYVETO.CYVETOFramework;

namespace CYVETO.EDS.Ciselniky
{
	[Serializable()]
	public class cKodUzivatelOrgZarazeni : Base.cIsprofinCommunication		
	{
		#region Konstruktor - start
		/// <summary>
		/// Kontruktor interní
		/// </summary>
		/// <param name="sId"></param>		
		public cKodUzivatelOrgZarazeni(CYVETOFramework.DBGuid sId) : base(sId)
		{ 
		}
		#endregion Konstruktor - end

		#region Private promenné - start
		private CYVETOFramework.DBGuid kodyOrgZarazeni_id;
		private CYVETOFramework.DBGuid cUzivatel_id;
		#endregion Private promenné - start

		public override String SQLObjectName
		{			
   			get
			{
				return "_uzivatelOrgZarazeni";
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
		
			// Rows[0] requires the load to return a row. Each value is stringified before the
			// DBGuid conversion, so a DBNull arrives as an empty string.
			this.ID = ds.Tables[0].Rows[0]["id"].ToString();			cUzivatel_id = (DBGuid)ds.Tables[0].Rows[0]["cUzivatel_id"].ToString();
			kodyOrgZarazeni_id = (DBGuid)ds.Tables[0].Rows[0]["kodyOrgZarazeni_id"].ToString();
		}

		/// <summary>
		/// Uložení dat do DB
		/// </summary>
		public override void ServerSave()
		{			
			// Vytvoří se Dataset
			CYVETO.Sys.Data.DataSetMain ds = FillEmpty();
			
			// Naplní se
			System.Data.DataRow dr = ds.Tables[0].Rows[0];			dr["kodyOrgZarazeni_id"] = kodyOrgZarazeni_id.Value;
			dr["cUzivatel_id"] = cUzivatel_id.Value;
			// Only the two link columns are set on the row; the id column is left as FillEmpty
			// prepared it.
			this.SaveDataSet(ds);
   			
		}

		#region PROPERTIES - start
		public CYVETOFramework.DBGuid KodyOrgZarazeni_id
		{
			// Denied reads yield DBGuid.AccessDeny and denied writes are silently dropped, so a
			// refused set leaves the old guid in place.
			get			{				if (this.IsAccessRead("kodyOrgZarazeni_id"))				{					return kodyOrgZarazeni_id;				}				else				{					return CYVETOFramework.DBGuid.AccessDeny;				}
			}
			set
			{				if (this.IsAccessWrite("kodyOrgZarazeni_id"))				{					kodyOrgZarazeni_id = value;				}
			}
		}

		public CYVETOFramework.DBGuid CUzivatel_id
		{
			get			{				if (this.IsAccessRead("cUzivatel_id"))				{					return cUzivatel_id;				}				else				{					return CYVETOFramework.DBGuid.AccessDeny;				}
			}
			set
			{				if (this.IsAccessWrite("cUzivatel_id"))				{					cUzivatel_id = value;				}
			}
		}

		#endregion PROPERTIES - end

	}
}
