/*
 * Loads and saves a row holding two DBGuid columns besides id, through the inherited
 * cIsprofinCommunication helpers. ServerLoad takes ID and both fields from the first row returned
 * by LoadDataset. ServerSave writes the two fields into the row from FillEmpty and calls
 * SaveDataSet. Access to each field goes through properties checked by IsAccessRead and
 * IsAccessWrite.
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
    public class cKodyFunkceStatuKodySKP : CYVETO.EDS.Base.cIsprofinCommunication
    {
        public cKodyFunkceStatuKodySKP(DBGuid sId) : base(sId) {}

        public override string SQLObjectName { 
            get { return "_eKodyFunkceStatuKodySkp"; }
        }
        
        #region FIELD - DECLARACE
				
		private DBGuid eKodyFunkceStatu_id;
		        
		private DBGuid eKodySkp_id;
		        
		#endregion FIELD - DECLARACE
		
		#region FIELD - SERVER LOAD
				
        public override void ServerLoad(string Guid)
        {
            // Reads only row 0, which must exist. GUIDs pass through ToString first, so a null
            // column becomes an empty string.
            DataSet dse = LoadDataset(Guid);

            this.ID = dse.Tables[0].Rows[0]["id"].ToString();

			this.eKodyFunkceStatu_id = dse.Tables[0].Rows[0]["eKodyFunkceStatu_id"].ToString();

			this.eKodySkp_id = dse.Tables[0].Rows[0]["eKodySkp_id"].ToString();
        }
        #endregion FIELD - SERVER LOAD

		#region FIELD - SERVER SAVE
				
        public override void ServerSave()
        {
            // Writes the two reference columns only; id is not assigned here.
            DataSetMain dse = FillEmpty();

            DataRow newRow = dse.Tables[0].Rows[0];
	
			newRow["eKodyFunkceStatu_id"] = this.eKodyFunkceStatu_id.Value;

			newRow["eKodySkp_id"] = this.eKodySkp_id.Value;
			        
            this.SaveDataSet(dse);
        }
        #endregion FIELD - SERVER SAVE

		#region FIELD - GET/SET PROPERTIES
				
		public DBGuid EKodyFunkceStatu_id
		{
		    get 
			{
				// Denied reads return DBGuid.AccessDeny; denied writes leave the field as it was,
				// without an error.
				if (IsAccessRead("eKodyFunkceStatu_id")) 
				{
					return this.eKodyFunkceStatu_id;
				} 
				else 
				{
					return (DBGuid)DBGuid.AccessDeny;
				}
			}
		
			set 
			{
		        if (IsAccessWrite("eKodyFunkceStatu_id")) 
				{
		            this.eKodyFunkceStatu_id = value;
		        }
			}
		}
		        		
		public DBGuid EKodySkp_id
		{
		    get 
			{
				if (IsAccessRead("eKodySkp_id")) 
				{
					return this.eKodySkp_id;
				} 
				else 
				{
					return (DBGuid)DBGuid.AccessDeny;
				}
			}
		
			set 
			{
		        if (IsAccessWrite("eKodySkp_id")) 
				{
		            this.eKodySkp_id = value;
		        }
			}
		}
		        		
		#endregion GET/SET PROPERTIES
    }
}
