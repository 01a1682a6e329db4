/*
 * Record for one _KodyVp row whose code must be one or four characters long. This forms a
 * two-level hierarchy in which a four-character code belongs to the one-character code equal to
 * its first character. ServerSave refuses codes of other lengths and four-character codes that
 * have no existing parent. ServerHardDelete refuses to remove a one-character code that still has
 * four-character children. Both methods run their checks and the write inside one transaction,
 * which is rolled back and the exception rethrown on any failure, including the
 * OnlyMessageBoxException raised by the checks.
 */
using System;
using CYVETO.CYVETOFramework;

namespace CYVETO.EDS.Ciselniky
{
	[Serializable()]
	public class cKodVp : Base.cIsprofinCommunication		
	{
		#region Konstruktor - start
		/// <summary>
		/// Kontruktor interní
		/// </summary>
		/// <param name="sId"></param>		
		public cKodVp(CYVETOFramework.DBGuid sId) : base(sId)
		{ 
		}
		#endregion Konstruktor - end

		#region Private promenné - start
		private CYVETOFramework.DBString kod_vp;
		private CYVETOFramework.DBString popis;
		private CYVETOFramework.DBString plny_popis;
		private CYVETOFramework.DBDateTime platnostOd;
		private CYVETOFramework.DBDateTime platnostDo;
		#endregion Private promenné - start

		public override String SQLObjectName
		{			
   			get
			{
				return "_KodyVp";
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
		
			// Loads all fields, popis included.
			kod_vp = (DBString)ds.Tables[0].Rows[0]["kod_vp"].ToString();			plny_popis = (DBString)ds.Tables[0].Rows[0]["plny_popis"].ToString();			this.ID = ds.Tables[0].Rows[0]["id"].ToString();			platnostOd = (DBDateTime)ds.Tables[0].Rows[0]["platnostOd"].ToString();
			platnostDo = (DBDateTime)ds.Tables[0].Rows[0]["platnostDo"].ToString();
			popis = (DBString)ds.Tables[0].Rows[0]["popis"].ToString();

		}

		/// <summary>
		/// Uložení dat do DB
		/// </summary>
		public override void ServerSave()
		{	
			try
			{
				this.BeginTransaction();
				// Validation runs after BeginTransaction, so a rejected length also passes through
				// the catch and rolls back. Lengths 0, 2, 3 and five or more are all rejected.
				if (kod_vp.Length != 4 && kod_vp.Length != 1)
				{
					throw new CYVETOFramework.Exceptions.OnlyMessageBoxException("Kód muže být pouze 1 nebo 4 místný");
				}
				bool ulozit = true;
				if (kod_vp.Length == 4)
				{
					// Counts rows whose whole kod_vp equals the first character. Saving A123 needs
					// a row with code A; otherwise pocet is 0 and the save is refused.
					int pocet = CYVETOFramework.CYVETODataCommunication.GetResultRowCountFromDataStore(this.SQLObjectName, this.SessionId, " kod_vp='" + ((string)kod_vp.Value).ToString().Substring(0, 1).Replace("'", "''") + "' ", null);
					if (pocet == 0) //pro vlozeny kod nema nadrzeny
					{
						ulozit = false;
					}
				}
				if (ulozit)
				{
					// Vytvoří se Dataset
					CYVETO.Sys.Data.DataSetMain ds = FillEmpty();
					// Naplní se
					System.Data.DataRow dr = ds.Tables[0].Rows[0];	
					dr["kod_vp"] = kod_vp.Value;
					dr["popis"] = popis.Value;
					dr["plny_popis"] = plny_popis.Value;
					dr["platnostOd"] = platnostOd.Value;
					dr["platnostDo"] = platnostDo.Value;		
					this.SaveDataSet(ds);
				}
				else
				{
					throw new CYVETOFramework.Exceptions.OnlyMessageBoxException("Neexistuje nadřízený kód");
				}
				this.CommitTransaction();
			}
			catch (Exception)
			{				
				this.RollbackTransaction();
				throw;
			}
		}

		public override void ServerHardDelete(String guid)
		{
			// The record is loaded before the transaction opens and outside the try, so a failed
			// load throws without any rollback call.
			this.ServerLoad(guid);
			bool smazat = true;
			try
			{
				this.BeginTransaction();
				// Only one-character codes are checked for children; a four-character code is
				// deleted without any query.
				if (kod_vp.ToString().Trim().Length == 1)
				{
					//a to ted muzu smazat jen, kdyz nema podrizene
					int pocet_podrizenych = CYVETOFramework.CYVETODataCommunication.GetResultRowCountFromDataStore(this.SQLObjectName, this.SessionId, " len(kod_vp) = 4 and left(kod_vp, 1) = '" + ((string)kod_vp.Value).ToString().Trim().Replace("'", "''") + "' ", null);
					// The count matched four-character codes that start with this code. Deleting A
					// while A123 exists gives 1, so smazat becomes false and the delete is
					// refused.
					if (pocet_podrizenych != 0)
					{
						smazat = false;
					}
				}
				
				if (smazat)
				{
					base.ServerHardDelete(guid);
				}
				else
				{
					throw new CYVETOFramework.Exceptions.OnlyMessageBoxException("Existuje podřízený kód");
				}
				this.CommitTransaction();
			}
			catch (Exception)
			{
				
				this.RollbackTransaction();
				throw;
			}
		}

		#region PROPERTIES - start
		public CYVETOFramework.DBString Kod_vp
		{
			// Denied reads return DBString.AccessDeny and denied writes are ignored silently.
			// ServerSave and ServerHardDelete use the fields directly, so these checks do not
			// apply there.
			get			{				if (this.IsAccessRead("kod_vp"))				{					return kod_vp;				}				else				{					return CYVETOFramework.DBString.AccessDeny;				}
			}
			set
			{				if (this.IsAccessWrite("kod_vp"))				{					kod_vp = value;				}
			}
		}

		public CYVETOFramework.DBString Popis
		{
			get			{				if (this.IsAccessRead("popis"))				{					return popis;				}				else				{					return CYVETOFramework.DBString.AccessDeny;				}
			}
			set
			{				if (this.IsAccessWrite("popis"))				{					popis = value;				}
			}
		}

		public CYVETOFramework.DBString Plny_popis
		{
			get			{				if (this.IsAccessRead("plny_popis"))				{					return plny_popis;				}				else				{					return CYVETOFramework.DBString.AccessDeny;				}
			}
			set
			{				if (this.IsAccessWrite("plny_popis"))				{					plny_popis = value;				}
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

		#endregion PROPERTIES - end
	}
}
