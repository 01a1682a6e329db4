/*
 * Loads and saves a row holding a DBDecimal amount and two DBGuid columns besides id, through the
 * inherited cIsprofinCommunication helpers. ServerLoad fills ID and the three fields from the
 * first row returned by LoadDataset. ServerSave copies the three fields into the row from
 * FillEmpty and calls SaveDataSet. Each field is reached through a property checked by
 * IsAccessRead or IsAccessWrite with its column name.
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
    public class cTitulVydajovyLimit : CYVETO.EDS.Base.cIsprofinCommunication
    {
        public cTitulVydajovyLimit(DBGuid sId) : base(sId) {}

        public override string SQLObjectName { 
            get { return "_eTitulVydajovyLimit"; }
        }
        
        #region FIELD - DECLARACE
				
		private DBDecimal castka;
		        
		private DBGuid eKodyFunkceStatu_id;
		        
		private DBGuid eKodySystemovyRok_id;
		        
		#endregion FIELD - DECLARACE
		
		#region FIELD - SERVER LOAD
				
        public override void ServerLoad(string Guid)
        {
            DataSet dse = LoadDataset(Guid);

            // Only the first row is read, and an empty result throws at this index.
            this.ID = dse.Tables[0].Rows[0]["id"].ToString();

			// decimal.ToString follows the current culture: 1500.5 becomes "1500,5" where the
			// decimal separator is a comma. That text, or an empty string for a null, is what
			// DBDecimal's conversion receives.
			this.castka = dse.Tables[0].Rows[0]["castka"].ToString();

			this.eKodyFunkceStatu_id = dse.Tables[0].Rows[0]["eKodyFunkceStatu_id"].ToString();

			this.eKodySystemovyRok_id = dse.Tables[0].Rows[0]["eKodySystemovyRok_id"].ToString();
        }
        #endregion FIELD - SERVER LOAD

		#region FIELD - SERVER SAVE
				
        public override void ServerSave()
        {
            // Writes the three data columns into the existing first row from FillEmpty; id is not
            // set here.
            DataSetMain dse = FillEmpty();

            DataRow newRow = dse.Tables[0].Rows[0];
	
			newRow["castka"] = this.castka.Value;

			newRow["eKodyFunkceStatu_id"] = this.eKodyFunkceStatu_id.Value;

			newRow["eKodySystemovyRok_id"] = this.eKodySystemovyRok_id.Value;
			        
            this.SaveDataSet(dse);
        }
        #endregion FIELD - SERVER SAVE

		#region FIELD - GET/SET PROPERTIES
				
		public DBDecimal Castka
		{
		    get 
			{
				// A denied read returns DBDecimal.AccessDeny instead of the amount; a denied write
				// is dropped silently.
				if (IsAccessRead("castka")) 
				{
					return this.castka;
				} 
				else 
				{
					return (DBDecimal)DBDecimal.AccessDeny;
				}
			}
		
			set 
			{
		        if (IsAccessWrite("castka")) 
				{
		            this.castka = value;
		        }
			}
		}
		        		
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
		        		
		public DBGuid EKodySystemovyRok_id
		{
		    get 
			{
				if (IsAccessRead("eKodySystemovyRok_id")) 
				{
					return this.eKodySystemovyRok_id;
				} 
				else 
				{
					return (DBGuid)DBGuid.AccessDeny;
				}
			}
		
			set 
			{
		        if (IsAccessWrite("eKodySystemovyRok_id")) 
				{
		            this.eKodySystemovyRok_id = value;
		        }
			}
		}
		        		
		#endregion GET/SET PROPERTIES
    }
}
