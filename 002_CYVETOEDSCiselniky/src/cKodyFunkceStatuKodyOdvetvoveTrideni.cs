/*
 * Loads and saves a row that holds two DBGuid columns besides id, through the inherited
 * cIsprofinCommunication helpers. ServerLoad fills ID and both fields from the first row returned
 * by LoadDataset. ServerSave copies the two fields into the row from FillEmpty and calls
 * SaveDataSet. Both properties are gated per column by IsAccessRead and IsAccessWrite.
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
    public class cKodyFunkceStatuKodyOdvetvoveTrideni : CYVETO.EDS.Base.cIsprofinCommunication
    {
        public cKodyFunkceStatuKodyOdvetvoveTrideni(DBGuid sId) : base(sId) {}

        public override string SQLObjectName { 
            get { return "_eKodyFunkceStatuKodyOdvetvoveTrideni"; }
        }
        
        #region FIELD - DECLARACE
				
		private DBGuid eKodyFunkceStatu_id;
		        
		private DBGuid eKodyOdvetvoveTrideni_id;
		        
		#endregion FIELD - DECLARACE
		
		#region FIELD - SERVER LOAD
				
        public override void ServerLoad(string Guid)
        {
            // Reads only the first row. GUID columns become text through ToString before the
            // DBGuid conversion, and a null column becomes an empty string.
            DataSet dse = LoadDataset(Guid);

            this.ID = dse.Tables[0].Rows[0]["id"].ToString();

			this.eKodyFunkceStatu_id = dse.Tables[0].Rows[0]["eKodyFunkceStatu_id"].ToString();

			this.eKodyOdvetvoveTrideni_id = dse.Tables[0].Rows[0]["eKodyOdvetvoveTrideni_id"].ToString();
        }
        #endregion FIELD - SERVER LOAD

		#region FIELD - SERVER SAVE
				
        public override void ServerSave()
        {
            // Only the two reference columns are written; id is not set here.
            DataSetMain dse = FillEmpty();

            DataRow newRow = dse.Tables[0].Rows[0];
	
			newRow["eKodyFunkceStatu_id"] = this.eKodyFunkceStatu_id.Value;

			newRow["eKodyOdvetvoveTrideni_id"] = this.eKodyOdvetvoveTrideni_id.Value;
			        
            this.SaveDataSet(dse);
        }
        #endregion FIELD - SERVER SAVE

		#region FIELD - GET/SET PROPERTIES
				
		public DBGuid EKodyFunkceStatu_id
		{
		    get 
			{
				// A denied read returns DBGuid.AccessDeny; a denied write in the setter leaves the
				// field unchanged without an exception.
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
		        		
		public DBGuid EKodyOdvetvoveTrideni_id
		{
		    get 
			{
				if (IsAccessRead("eKodyOdvetvoveTrideni_id")) 
				{
					return this.eKodyOdvetvoveTrideni_id;
				} 
				else 
				{
					return (DBGuid)DBGuid.AccessDeny;
				}
			}
		
			set 
			{
		        if (IsAccessWrite("eKodyOdvetvoveTrideni_id")) 
				{
		            this.eKodyOdvetvoveTrideni_id = value;
		        }
			}
		}
		        		
		#endregion GET/SET PROPERTIES
    }
}
