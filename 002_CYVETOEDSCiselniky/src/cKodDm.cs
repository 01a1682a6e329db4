/*
 * Loads and saves one row of a code table through the helpers inherited from
 * cIsprofinCommunication. ServerLoad copies the first row returned by LoadDataset into the
 * inherited ID and five private fields. ServerSave copies those fields into the row that FillEmpty
 * supplies and passes the set to SaveDataSet. In between, callers reach the fields only through
 * properties that check IsAccessRead and IsAccessWrite for each column.
 */
using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Collections;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.EDS.Ciselniky
{

    [Serializable]
    public class cKodDm : CYVETO.EDS.Base.cIsprofinCommunication
    {
        public cKodDm(DBGuid sId) : base(sId) {}

        /// <summary>
        /// Overrides the base member with a fixed name. No call in this file passes a table name to
        /// LoadDataset, FillEmpty or SaveDataSet.
        /// </summary>
        public override string SQLObjectName { 
            get { return "_KodyDm"; }
        }
        
        #region FIELD - DECLARACE
				
		private DBString kod_dm;
		        
		private DBString popis;
		        
		private DBString plny_popis;
		        
		private DBDateTime platnostOd;
		        
		private DBDateTime platnostDo;
		        
		#endregion FIELD - DECLARACE
		
		#region FIELD - SERVER LOAD
				
        /// <summary>
        /// Only Tables[0].Rows[0] is read, so an empty result throws at that index. Every value
        /// goes through ToString, so a database null arrives as an empty string at the DB type's
        /// string conversion.
        /// </summary>
        public override void ServerLoad(string Guid)
        {
            DataSet dse = LoadDataset(Guid);

			this.kod_dm = dse.Tables[0].Rows[0]["kod_dm"].ToString();

			this.popis = dse.Tables[0].Rows[0]["popis"].ToString();

			this.plny_popis = dse.Tables[0].Rows[0]["plny_popis"].ToString();

            this.ID = dse.Tables[0].Rows[0]["id"].ToString();

			this.platnostOd = dse.Tables[0].Rows[0]["platnostOd"].ToString();

			this.platnostDo = dse.Tables[0].Rows[0]["platnostDo"].ToString();
        }
        #endregion FIELD - SERVER LOAD

		#region FIELD - SERVER SAVE
				
        /// <summary>
        /// Expects the first table from FillEmpty to already hold a row. Five columns are written
        /// into it; the id column is not written here.
        /// </summary>
        public override void ServerSave()
        {
            DataSetMain dse = FillEmpty();

            DataRow newRow = dse.Tables[0].Rows[0];
	
			newRow["kod_dm"] = this.kod_dm.Value;

			newRow["popis"] = this.popis.Value;

			newRow["plny_popis"] = this.plny_popis.Value;

			newRow["platnostOd"] = this.platnostOd.Value;

			newRow["platnostDo"] = this.platnostDo.Value;
			        
            this.SaveDataSet(dse);
        }
        #endregion FIELD - SERVER SAVE

		#region FIELD - GET/SET PROPERTIES
				
		public DBString Kod_dm
		{
		    get 
			{
				// The access key is the same string as the column name used in load and save, and
				// each property below repeats this. A denied write in a setter is dropped without
				// an exception.
				if (IsAccessRead("kod_dm")) 
				{
					return this.kod_dm;
				} 
				else 
				{
					return (DBString)DBString.AccessDeny;
				}
			}
		
			set 
			{
		        if (IsAccessWrite("kod_dm")) 
				{
		            this.kod_dm = value;
		        }
			}
		}
		        		
		public DBString Popis
		{
		    get 
			{
				if (IsAccessRead("popis")) 
				{
					return this.popis;
				} 
				else 
				{
					return (DBString)DBString.AccessDeny;
				}
			}
		
			set 
			{
		        if (IsAccessWrite("popis")) 
				{
		            this.popis = value;
		        }
			}
		}
		        		
		public DBString Plny_popis
		{
		    get 
			{
				if (IsAccessRead("plny_popis")) 
				{
					return this.plny_popis;
				} 
				else 
				{
					return (DBString)DBString.AccessDeny;
				}
			}
		
			set 
			{
		        if (IsAccessWrite("plny_popis")) 
				{
		            this.plny_popis = value;
		        }
			}
		}
		        		
		public DBDateTime PlatnostOd
		{
		    get 
			{
				if (IsAccessRead("platnostOd")) 
				{
					return this.platnostOd;
				} 
				else 
				{
					return (DBDateTime)DBDateTime.AccessDeny;
				}
			}
		
			set 
			{
		        if (IsAccessWrite("platnostOd")) 
				{
		            this.platnostOd = value;
		        }
			}
		}
		        		
		public DBDateTime PlatnostDo
		{
		    get 
			{
				if (IsAccessRead("platnostDo")) 
				{
					return this.platnostDo;
				} 
				else 
				{
					return (DBDateTime)DBDateTime.AccessDeny;
				}
			}
		
			set 
			{
		        if (IsAccessWrite("platnostDo")) 
				{
		            this.platnostDo = value;
		        }
			}
		}
		        		
		#endregion GET/SET PROPERTIES
    }
}
