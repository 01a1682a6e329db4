/*
 * Loads and saves one row of a code table through the inherited cIsprofinCommunication helpers.
 * ServerLoad fills the inherited ID and five private fields from the first row returned by
 * LoadDataset. ServerSave writes the same five fields into the row from FillEmpty and calls
 * SaveDataSet. The public properties hide each field behind IsAccessRead and IsAccessWrite, keyed
 * by its column name.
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
    public class cKodFp : CYVETO.EDS.Base.cIsprofinCommunication
    {
        public cKodFp(DBGuid sId) : base(sId) {}

        /// <summary>
        /// Overrides the base member with a fixed name. The load and save calls below pass no table
        /// name of their own.
        /// </summary>
        public override string SQLObjectName { 
            get { return "_KodyFp"; }
        }
        
        #region FIELD - DECLARACE
				
		private DBString kod_fp;
		        
		private DBString popis;
		        
		private DBString plny_popis;
		        
		private DBDateTime platnostOd;
		        
		private DBDateTime platnostDo;
		        
		#endregion FIELD - DECLARACE
		
		#region FIELD - SERVER LOAD
				
        /// <summary>
        /// Reads only the first row of the first table; if that row is missing the index throws.
        /// Values are turned into text by ToString, so a database null becomes an empty string.
        /// </summary>
        public override void ServerLoad(string Guid)
        {
            DataSet dse = LoadDataset(Guid);

			this.kod_fp = dse.Tables[0].Rows[0]["kod_fp"].ToString();

			this.popis = dse.Tables[0].Rows[0]["popis"].ToString();

			this.plny_popis = dse.Tables[0].Rows[0]["plny_popis"].ToString();

            this.ID = dse.Tables[0].Rows[0]["id"].ToString();

			this.platnostOd = dse.Tables[0].Rows[0]["platnostOd"].ToString();

			this.platnostDo = dse.Tables[0].Rows[0]["platnostDo"].ToString();
        }
        #endregion FIELD - SERVER LOAD

		#region FIELD - SERVER SAVE
				
        /// <summary>
        /// Writes five columns into the first row of the set from FillEmpty; the id column is left
        /// as FillEmpty built it.
        /// </summary>
        public override void ServerSave()
        {
            DataSetMain dse = FillEmpty();

            DataRow newRow = dse.Tables[0].Rows[0];
	
			newRow["kod_fp"] = this.kod_fp.Value;

			newRow["popis"] = this.popis.Value;

			newRow["plny_popis"] = this.plny_popis.Value;

			newRow["platnostOd"] = this.platnostOd.Value;

			newRow["platnostDo"] = this.platnostDo.Value;
			        
            this.SaveDataSet(dse);
        }
        #endregion FIELD - SERVER SAVE

		#region FIELD - GET/SET PROPERTIES
				
		public DBString Kod_fp
		{
		    get 
			{
				// The key matches the column name in load and save, so renaming a column means
				// changing it in all three places. A denied read returns DBString.AccessDeny, and
				// a denied write is ignored without an error.
				if (IsAccessRead("kod_fp")) 
				{
					return this.kod_fp;
				} 
				else 
				{
					return (DBString)DBString.AccessDeny;
				}
			}
		
			set 
			{
		        if (IsAccessWrite("kod_fp")) 
				{
		            this.kod_fp = value;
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
