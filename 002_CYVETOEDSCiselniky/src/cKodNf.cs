/*
 * Loads and saves one row of a code table through the helpers inherited from
 * cIsprofinCommunication. ServerLoad reads the first row from LoadDataset into the inherited ID
 * and five private fields. ServerSave writes those fields back into the row from FillEmpty before
 * calling SaveDataSet. Properties in between gate every field with IsAccessRead and IsAccessWrite
 * under its column name.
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
    public class cKodNf : CYVETO.EDS.Base.cIsprofinCommunication
    {
        public cKodNf(DBGuid sId) : base(sId) {}

        /// <summary>
        /// Overrides the base member with a fixed name. No table name is given to LoadDataset,
        /// FillEmpty or SaveDataSet in this file.
        /// </summary>
        public override string SQLObjectName { 
            get { return "_KodyNf"; }
        }
        
        #region FIELD - DECLARACE
				
		private DBString kod_nf;
		        
		private DBString popis;
		        
		private DBString plny_popis;
		        
		private DBDateTime platnostOd;
		        
		private DBDateTime platnostDo;
		        
		#endregion FIELD - DECLARACE
		
		#region FIELD - SERVER LOAD
				
        /// <summary>
        /// Throws if the loaded set has no first table or no first row, because only index 0 is
        /// read. Each value passes through ToString, so a null column reaches the DB type as an
        /// empty string.
        /// </summary>
        public override void ServerLoad(string Guid)
        {
            DataSet dse = LoadDataset(Guid);

			this.kod_nf = dse.Tables[0].Rows[0]["kod_nf"].ToString();

			this.popis = dse.Tables[0].Rows[0]["popis"].ToString();

			this.plny_popis = dse.Tables[0].Rows[0]["plny_popis"].ToString();

            this.ID = dse.Tables[0].Rows[0]["id"].ToString();

			this.platnostOd = dse.Tables[0].Rows[0]["platnostOd"].ToString();

			this.platnostDo = dse.Tables[0].Rows[0]["platnostDo"].ToString();
        }
        #endregion FIELD - SERVER LOAD

		#region FIELD - SERVER SAVE
				
        /// <summary>
        /// Relies on FillEmpty returning a set whose first table already holds a row. Five columns
        /// are copied in and id is not.
        /// </summary>
        public override void ServerSave()
        {
            DataSetMain dse = FillEmpty();

            DataRow newRow = dse.Tables[0].Rows[0];
	
			newRow["kod_nf"] = this.kod_nf.Value;

			newRow["popis"] = this.popis.Value;

			newRow["plny_popis"] = this.plny_popis.Value;

			newRow["platnostOd"] = this.platnostOd.Value;

			newRow["platnostDo"] = this.platnostDo.Value;
			        
            this.SaveDataSet(dse);
        }
        #endregion FIELD - SERVER SAVE

		#region FIELD - GET/SET PROPERTIES
				
		public DBString Kod_nf
		{
		    get 
			{
				// Each property uses its column name as the access key. A denied read yields the
				// type's AccessDeny value, and a denied write changes nothing and raises nothing.
				if (IsAccessRead("kod_nf")) 
				{
					return this.kod_nf;
				} 
				else 
				{
					return (DBString)DBString.AccessDeny;
				}
			}
		
			set 
			{
		        if (IsAccessWrite("kod_nf")) 
				{
		            this.kod_nf = value;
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
