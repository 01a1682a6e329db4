/*
 * Loads and saves one row of a code table through the helpers inherited from
 * cIsprofinCommunication. ServerLoad copies the first row returned by LoadDataset into the
 * inherited ID and six private fields. ServerSave writes those six fields into the row from
 * FillEmpty and hands the set to SaveDataSet. Reading and changing the fields in between goes
 * through properties, and each property checks IsAccessRead or IsAccessWrite with the field's
 * column name.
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
    public class cKodEvidence : CYVETO.EDS.Base.cIsprofinCommunication
    {
        public cKodEvidence(DBGuid sId) : base(sId) {}

        /// <summary>
        /// Overrides the base member with a fixed name. Nothing here passes a table name to the
        /// inherited load or save helpers.
        /// </summary>
        public override string SQLObjectName { 
            get { return "_kodyEvidence"; }
        }
        
        #region FIELD - DECLARACE
				
		private DBString kod_evidence;
		        
		private DBString popis;
		        
		private DBString textCisla;
		        
		private DBString formular;
		        
		private DBDateTime platnostOd;
		        
		private DBDateTime platnostDo;
		        
		#endregion FIELD - DECLARACE
		
		#region FIELD - SERVER LOAD
				
        public override void ServerLoad(string Guid)
        {
            // Everything below indexes Tables[0].Rows[0], so a result with no table or no row
            // throws. ToString turns a database null into an empty string before the DB type
            // conversion sees it.
            DataSet dse = LoadDataset(Guid);

			this.kod_evidence = dse.Tables[0].Rows[0]["kod_evidence"].ToString();

			this.popis = dse.Tables[0].Rows[0]["popis"].ToString();

            this.ID = dse.Tables[0].Rows[0]["id"].ToString();

			// textCisla and formular are read after ID, but the order has no effect: each line
			// fills its own field from the same row.
			this.textCisla = dse.Tables[0].Rows[0]["textCisla"].ToString();

			this.formular = dse.Tables[0].Rows[0]["formular"].ToString();

			this.platnostOd = dse.Tables[0].Rows[0]["platnostOd"].ToString();

			this.platnostDo = dse.Tables[0].Rows[0]["platnostDo"].ToString();
        }
        #endregion FIELD - SERVER LOAD

		#region FIELD - SERVER SAVE
				
        /// <summary>
        /// Six columns are written into the first row from FillEmpty, which must already exist; id
        /// is not written.
        /// </summary>
        public override void ServerSave()
        {
            DataSetMain dse = FillEmpty();

            DataRow newRow = dse.Tables[0].Rows[0];
	
			newRow["kod_evidence"] = this.kod_evidence.Value;

			newRow["popis"] = this.popis.Value;

			newRow["textCisla"] = this.textCisla.Value;

			newRow["formular"] = this.formular.Value;

			newRow["platnostOd"] = this.platnostOd.Value;

			newRow["platnostDo"] = this.platnostDo.Value;
			        
            this.SaveDataSet(dse);
        }
        #endregion FIELD - SERVER SAVE

		#region FIELD - GET/SET PROPERTIES
				
		public DBString Kod_evidence
		{
		    get 
			{
				// A caller without read rights gets DBString.AccessDeny cast back to DBString
				// instead of the stored field.
				if (IsAccessRead("kod_evidence")) 
				{
					return this.kod_evidence;
				} 
				else 
				{
					return (DBString)DBString.AccessDeny;
				}
			}
		
			set 
			{
		        // Without write rights the assignment is skipped silently, so the field keeps its
		        // previous value and no exception is raised.
		        if (IsAccessWrite("kod_evidence")) 
				{
		            this.kod_evidence = value;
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
		        		
		public DBString TextCisla
		{
		    get 
			{
				if (IsAccessRead("textCisla")) 
				{
					return this.textCisla;
				} 
				else 
				{
					return (DBString)DBString.AccessDeny;
				}
			}
		
			set 
			{
		        if (IsAccessWrite("textCisla")) 
				{
		            this.textCisla = value;
		        }
			}
		}
		        		
		public DBString Formular
		{
		    get 
			{
				if (IsAccessRead("formular")) 
				{
					return this.formular;
				} 
				else 
				{
					return (DBString)DBString.AccessDeny;
				}
			}
		
			set 
			{
		        if (IsAccessWrite("formular")) 
				{
		            this.formular = value;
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
