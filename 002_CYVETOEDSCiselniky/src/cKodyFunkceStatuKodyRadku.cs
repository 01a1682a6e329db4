/*
 * Loads and saves a row with two DBGuid columns and one DBBool column besides id, through the
 * inherited cIsprofinCommunication helpers. ServerLoad fills ID and the three fields from the
 * first row returned by LoadDataset. ServerSave copies the three fields into the row from
 * FillEmpty and then calls SaveDataSet. Properties gate each field with IsAccessRead and
 * IsAccessWrite under its column name.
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
    public class cKodyFunkceStatuKodyRadku : CYVETO.EDS.Base.cIsprofinCommunication
    {
        public cKodyFunkceStatuKodyRadku(DBGuid sId) : base(sId) {}

        public override string SQLObjectName { 
            get { return "_eKodyFunkceStatuKodyRadku"; }
        }
        
        #region FIELD - DECLARACE
				
		private DBGuid eKodyFunkceStatu_id;
		        
		private DBGuid eKodyRadku_ID;
		        
		private DBBool povinny;
		        
		#endregion FIELD - DECLARACE
		
		#region FIELD - SERVER LOAD
				
        public override void ServerLoad(string Guid)
        {
            // Only the first row of the first table is read; an empty result throws at that index.
            DataSet dse = LoadDataset(Guid);

            this.ID = dse.Tables[0].Rows[0]["id"].ToString();

			this.eKodyFunkceStatu_id = dse.Tables[0].Rows[0]["eKodyFunkceStatu_id"].ToString();

			this.eKodyRadku_ID = dse.Tables[0].Rows[0]["eKodyRadku_ID"].ToString();

			// For a boolean column, ToString gives "True" or "False", or an empty string for a
			// null. That text is what DBBool's string conversion receives.
			this.povinny = dse.Tables[0].Rows[0]["povinny"].ToString();
        }
        #endregion FIELD - SERVER LOAD

		#region FIELD - SERVER SAVE
				
        public override void ServerSave()
        {
            // Three columns are written into the existing first row from FillEmpty; id is not
            // written here.
            DataSetMain dse = FillEmpty();

            DataRow newRow = dse.Tables[0].Rows[0];
	
			newRow["eKodyFunkceStatu_id"] = this.eKodyFunkceStatu_id.Value;

			newRow["eKodyRadku_ID"] = this.eKodyRadku_ID.Value;

			newRow["povinny"] = this.povinny.Value;
			        
            this.SaveDataSet(dse);
        }
        #endregion FIELD - SERVER SAVE

		#region FIELD - GET/SET PROPERTIES
				
		public DBGuid EKodyFunkceStatu_id
		{
		    get 
			{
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
		        		
		public DBGuid EKodyRadku_ID
		{
		    get 
			{
				if (IsAccessRead("eKodyRadku_ID")) 
				{
					return this.eKodyRadku_ID;
				} 
				else 
				{
					return (DBGuid)DBGuid.AccessDeny;
				}
			}
		
			set 
			{
		        if (IsAccessWrite("eKodyRadku_ID")) 
				{
		            this.eKodyRadku_ID = value;
		        }
			}
		}
		        		
		public DBBool Povinny
		{
		    get 
			{
				// A denied read returns DBBool.AccessDeny instead of the stored flag; a denied
				// write is skipped silently.
				if (IsAccessRead("povinny")) 
				{
					return this.povinny;
				} 
				else 
				{
					return (DBBool)DBBool.AccessDeny;
				}
			}
		
			set 
			{
		        if (IsAccessWrite("povinny")) 
				{
		            this.povinny = value;
		        }
			}
		}
		        		
		#endregion GET/SET PROPERTIES
    }
}
