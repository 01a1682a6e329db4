/*
 * Maps one row of the _eHodnoticiKriteriumTitul database object onto a serializable record with a
 * weight, a validity range and two guid links. ServerLoad copies the first row of the loaded
 * dataset into the private fields. ServerSave copies those fields into the row that FillEmpty
 * prepares and then calls SaveDataSet. The public properties wrap the same fields behind
 * per-column read and write permission checks, but load and save use the fields directly and so
 * bypass those checks.
 */
using System;
using CYVETO.CYVETOFramework;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Přiřazení titulu k hodnotícímu kritériu.
	/// </summary>
	[Serializable()]
	public class cHodnoticiKriteriumTitul : Base.cIsprofinCommunication		
	{
		#region Konstruktor - start
		/// <summary>
		/// Kontruktor interní
		/// </summary>
		/// <param name="sId"></param>		
		public cHodnoticiKriteriumTitul(CYVETOFramework.DBGuid sId) : base(sId)
		{ 
		}
		#endregion Konstruktor - end

		#region Private promenné - start
		private CYVETOFramework.DBInt vaha;
		private CYVETOFramework.DBDateTime platnostOd;
		private CYVETOFramework.DBDateTime platnostDo;
        private CYVETOFramework.DBGuid eKodyHodnoticiKriterium_id;
        private CYVETOFramework.DBGuid eKodyFunkceStatu_id;
		#endregion Private promenné - start

		public override String SQLObjectName
		{			
   			get
			{
				return "_eHodnoticiKriteriumTitul";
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
		
			// Rows[0] requires the load to return at least one row, because an empty table throws
			// here. Every column goes through ToString before the explicit conversion, so a DBNull
			// column reaches the conversion as an empty string.
			this.ID = ds.Tables[0].Rows[0]["id"].ToString();			vaha = (DBInt)ds.Tables[0].Rows[0]["vaha"].ToString();
			platnostOd = (DBDateTime)ds.Tables[0].Rows[0]["platnostOd"].ToString();
			platnostDo = (DBDateTime)ds.Tables[0].Rows[0]["platnostDo"].ToString();
			eKodyHodnoticiKriterium_id = (DBGuid)ds.Tables[0].Rows[0]["eKodyHodnoticiKriterium_id"].ToString();
			eKodyFunkceStatu_id = (DBGuid)ds.Tables[0].Rows[0]["eKodyFunkceStatu_id"].ToString();
		}

		/// <summary>
		/// Uložení dat do DB
		/// </summary>
		public override void ServerSave()
		{			
			// Vytvoří se Dataset
			CYVETO.Sys.Data.DataSetMain ds = FillEmpty();
			
			// Naplní se
			System.Data.DataRow dr = ds.Tables[0].Rows[0];			dr["vaha"] = vaha.Value;
			dr["platnostOd"] = platnostOd.Value;
			dr["platnostDo"] = platnostDo.Value;
			dr["eKodyHodnoticiKriterium_id"] = eKodyHodnoticiKriterium_id.Value;
			dr["eKodyFunkceStatu_id"] = eKodyFunkceStatu_id.Value;
			// Marks the nazev column read-only after the row is filled. This method never assigns
			// nazev, so the five columns above are the only values it sets.
			ds.Tables[0].Columns["nazev"].ReadOnly = true;
			this.SaveDataSet(ds);
   			
		}

		#region PROPERTIES - start
		public CYVETOFramework.DBInt Vaha
		{
			// A denied read returns the DBInt.AccessDeny sentinel instead of throwing, so callers
			// must check for it before using the value.
			get			{				if (this.IsAccessRead("vaha"))				{					return vaha;				}				else				{					return CYVETOFramework.DBInt.AccessDeny;				}
			}
			// A denied write is ignored without error, and the field keeps its previous value.
			set
			{				if (this.IsAccessWrite("vaha"))				{					vaha = value;				}
			}
		}

		public CYVETOFramework.DBDateTime PlatnostOd
		{
			get			{				if (this.IsAccessRead("platnostOd"))				{					return platnostOd;				}				else				{					return CYVETOFramework.DBDateTime.AccessDeny;				}
			}
			set
			{				if (this.IsAccessWrite("platnostOd"))				{					platnostOd = value;				}
			}
		}

		public CYVETOFramework.DBDateTime PlatnostDo
		{
			get			{				if (this.IsAccessRead("platnostDo"))				{					return platnostDo;				}				else				{					return CYVETOFramework.DBDateTime.AccessDeny;				}
			}
			set
			{				if (this.IsAccessWrite("platnostDo"))				{					platnostDo = value;				}
			}
		}

		public CYVETOFramework.DBGuid EKodyHodnoticiKriterium_id
		{
			get			{				if (this.IsAccessRead("eKodyHodnoticiKriterium_id"))				{					return eKodyHodnoticiKriterium_id;				}				else				{					return CYVETOFramework.DBGuid.AccessDeny;				}
			}
			set
			{				if (this.IsAccessWrite("eKodyHodnoticiKriterium_id"))				{					eKodyHodnoticiKriterium_id = value;				}
			}
		}

		public CYVETOFramework.DBGuid EKodyFunkceStatu_id
		{
			get			{				if (this.IsAccessRead("eKodyFunkceStatu_id"))				{					return eKodyFunkceStatu_id;				}				else				{					return CYVETOFramework.DBGuid.AccessDeny;				}
			}
			set
			{				if (this.IsAccessWrite("eKodyFunkceStatu_id"))				{					eKodyFunkceStatu_id = value;				}
			}
		}

		#endregion PROPERTIES - end

	}
}
