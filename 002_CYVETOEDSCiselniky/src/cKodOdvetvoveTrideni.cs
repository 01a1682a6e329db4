/*
 * Maps one record of the cRozOdvetvi object to typed fields and back. ServerLoad copies the first
 * row of the loaded dataset into the fields. ServerSave writes the editable fields into a fresh
 * row from FillEmpty and hands it to SaveDataSet. ServerHardDelete removes a record together with
 * every record whose cRozOdvetvi_id points to it, level by level. Each property guards its field
 * with the base class's per-column access checks.
 */
using System;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Summary description for KodOdvetvoveTrideni.
	/// </summary>
	[System.Serializable]
	public class cKodOdvetvoveTrideni : cIsprofinCommunication
	{
		#region Declarations

		private DBString kod;
		private DBString popis;
		private DBString typ;
		private DBDateTime platnostOd;
		private DBDateTime platnostDo;
		private DBGuid cRozOdvetvi_id;
		private DBGuid cUcetniRok_id;

        /// <summary>
        /// Filled only from the kodNad and popisNad columns on load. They have no setters,
        /// ServerSave never writes them, and it marks those columns read-only.
        /// </summary>
        private DBString kodNad;
        private DBString popisNad;

		#endregion Declarations

        #region Overrides

        public override string is_SQLTablePrefix
        {
            get
            {
                return "";
                
            }
        }

        #endregion

		#region Constructors

		public cKodOdvetvoveTrideni(DBGuid sId) 
			: base(sId)
		{
			
		}

		#endregion Constructors

		#region Overrides

		public override string SQLObjectName
		{
			get
			{
				return ("cRozOdvetvi");
			}
		}

		public override void ServerLoad(string Guid)
		{
			//Nacteni dat ze serveru
			System.Data.DataSet ds = LoadDataset(Guid);
			
			// Only row 0 of table 0 is read, so a dataset that comes back with no rows makes this
			// line throw. Each string is converted to the field's DB type on assignment.
			this.ID = ds.Tables[0].Rows[0]["id"].ToString();
			this.kod = ds.Tables[0].Rows[0]["kod"].ToString();
			this.popis = ds.Tables[0].Rows[0]["popis"].ToString();
			this.typ = ds.Tables[0].Rows[0]["typ"].ToString();
			this.platnostOd = ds.Tables[0].Rows[0]["platnostOd"].ToString() ; 
			this.platnostDo = ds.Tables[0].Rows[0]["platnostDo"].ToString() ;
			this.cRozOdvetvi_id = ds.Tables[0].Rows[0]["cRozOdvetvi_id"].ToString();
			this.cUcetniRok_id = ds.Tables[0].Rows[0]["cUcetniRok_id"].ToString();
            this.kodNad = ds.Tables[0].Rows[0]["kodNad"].ToString();
            this.popisNad = ds.Tables[0].Rows[0]["popisNad"].ToString();
		}
 
		public override void ServerSave()
		{
			DataSetMain ds = FillEmpty();
			System.Data.DataRow row = ds.Tables[0].Rows[0];
            // Four columns (popisProTree here, kodNad, popisNad and celyKod below) are flagged
            // ReadOnly on the fresh dataset before it is saved, and the row gets no values for
            // them from this object.
            ds.Tables[0].Columns["popisProTree"].ReadOnly = true;
			row["kod"] = this.kod.Value;
			row["popis"] = this.popis.Value;
			row["typ"] = this.typ.Value;
			row["platnostOd"] = this.platnostOd.Value;
			row["platnostDo"] = this.platnostDo.Value;
			row["cRozOdvetvi_id"] = this.cRozOdvetvi_id.Value;
			row["cUcetniRok_id"] = this.cUcetniRok_id.Value;
            ds.Tables[0].Columns["kodNad"].ReadOnly = true;
            ds.Tables[0].Columns["popisNad"].ReadOnly = true;
            ds.Tables[0].Columns["celyKod"].ReadOnly = true;
			SaveDataSet(ds);

		}

		protected override void SaveDataSet(CYVETO.Sys.Data.DataSetMain objDataSet)
		{
			base.SaveDataSet(objDataSet);
		}

		public override void ServerHardDelete(string guid)
		{
            // Loading first sets this.ID, which the child query needs. It runs before the
            // transaction opens, so a failed load has nothing to roll back.
            ServerLoad(guid);
			try
			{
                BeginTransaction();
                
				//Smazani potomku
				System.Data.DataTable potomci = cBaseDataCommunication.VratTabulkuZSQL(SQLObjectName, SessionId, " O.cRozOdvetvi_id = '" + this.ID.ToString().Trim().Replace("'", "''") +"' ", null);

				
				// Deletion is depth first: a child's own children go before the child, and the
				// parent goes last. Example: A is the parent of B, and B of C. Deleting A loads A
				// and finds B; the recursion loads B and finds C; C is deleted, then B, then A.
				// Each recursive call reloads this same object, so after the loop its fields hold
				// a descendant's values. That is why the parent is deleted by the guid argument
				// and not by this.ID.
				foreach (System.Data.DataRow r in potomci.Rows)
				{
					this.ServerHardDelete(r["id"].ToString());
				}

				//Smazani nadrizeneho kódu
				base.ServerHardDelete(guid);
                
                CommitTransaction();

            }				
			catch (Exception)
			{
				// Rolls back and rethrows with the original stack trace, so the caller sees a
				// failure from any level of the recursion.
				RollbackTransaction();
				throw;
			}
			
        }
        #endregion Overrides

		#region Propersties
		/// <summary>
		/// Every property uses the same pattern. The getter returns the AccessDeny value when the
		/// column isn't readable. The setter silently drops the value when the column isn't
		/// writable, with no exception.
		/// </summary>
		public DBString Kod
		{
			get
			{
				if(IsAccessRead("kod"))
				{
					return kod;
				}
				else
				{
					return(DBString.AccessDeny);
				}
			} 
			set
			{
				if(IsAccessWrite("kod"))
				{
					kod = value;
				}
			} 

		}

		public DBString Popis
		{
			get
			{
				if(IsAccessRead("popis"))
				{
					return popis;
				}
				else
				{
					return(DBString.AccessDeny);
				}
			} 
			set
			{
				if(IsAccessWrite("popis"))
				{
					popis = value;
				}
			} 

		}

		public DBString Typ
		{
			get
			{
				if(IsAccessRead("typ"))
				{
					return typ;
				}
				else
				{
					return(DBString.AccessDeny);
				}
			} 
			set
			{
				if(IsAccessWrite("typ"))
				{
					typ = value;
				}
			} 

		}

		public DBDateTime PlatnostOd
		{
			get
			{
				if(IsAccessRead("platnostOd"))
				{
					return platnostOd;
				}
				else
				{
					return(DBDateTime.AccessDeny);
				}
			} 
			set
			{
				if(IsAccessWrite("platnostOd"))
				{
					platnostOd = value;
				}
			} 

		}

		public DBDateTime PlatnostDo
		{
			get
			{
				if(IsAccessRead("platnostDo"))
				{
					return platnostDo;
				}
				else
				{
					return(DBDateTime.AccessDeny);
				}
			} 
			set
			{
				if(IsAccessWrite("platnostDo"))
				{
					platnostDo = value;
				}
			} 

		}

		public DBGuid CRozOdvetvi_id
		{
			get
			{
				if(IsAccessRead("cRozOdvetvi_id"))
				{
					return cRozOdvetvi_id;
				}
				else
				{
					return(DBGuid.AccessDeny);
				}
			} 
			set
			{
				if(IsAccessWrite("cRozOdvetvi_id"))
				{
					cRozOdvetvi_id = value;
				}
			} 

		}

		public DBGuid CUcetniRok_id
		{
			get
			{
				if(IsAccessRead("cUcetniRok_id"))
				{
					return cUcetniRok_id;
				}
				else
				{
					return(DBGuid.AccessDeny);
				}
			} 
			set
			{
				if(IsAccessWrite("cUcetniRok_id"))
				{
					cUcetniRok_id = value;
				}
			} 

		}

        /// <summary>
        /// Getter only; the value comes solely from ServerLoad.
        /// </summary>
        public DBString KodNad
        {
            get
            {
                if (IsAccessRead("kodNad"))
                {
                    return kodNad;
                }
                else
                {
                    return (DBString.AccessDeny);
                }
            }
        }

        public DBString PopisNad
        {
            get
            {
                if (IsAccessRead("popisNad"))
                {
                    return popisNad;
                }
                else
                {
                    return (DBString.AccessDeny);
                }
            }
        }

        #endregion Propersties

	}
}
