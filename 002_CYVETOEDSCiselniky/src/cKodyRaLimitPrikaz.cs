/*
 * Loads and saves one row with three DBGuid columns and a validity range of two dates, through the
 * inherited cIsprofinCommunication helpers. ServerLoad fills ID and five fields from the first row
 * returned by LoadDataset. ServerSave writes the five fields into the row from FillEmpty, calls
 * SaveDataSet, and then calls cIsprofinMain.ZmenVerziCiselniku_Limitky. The properties gate every
 * field with IsAccessRead and IsAccessWrite under its column name.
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
    public class cKodyRaLimitPrikaz : CYVETO.EDS.Base.cIsprofinCommunication
    {
        public cKodyRaLimitPrikaz(DBGuid sId) : base(sId) {}

        public override string SQLObjectName { 
            get { return "_kodyRaLimitPrikaz"; }
        }
        
        #region FIELD - DECLARACE
				
		private DBGuid kodyRa_ID;
		        
		private DBGuid bankaISPROFIN_id;
		        
		private DBGuid kodRadkuBanky;
		        
		private DBDateTime platnostOd;
		        
		private DBDateTime platnostDo;
		        
		#endregion FIELD - DECLARACE
		
		#region FIELD - SERVER LOAD
				
        public override void ServerLoad(string Guid)
        {
            DataSet dse = LoadDataset(Guid);

            // Takes the first row once into a local instead of indexing Tables[0].Rows[0] for
            // every column. An empty result still throws here.
            DataRow row = dse.Tables[0].Rows[0];
            
			this.kodyRa_ID = row["kodyRa_ID"].ToString();

			this.bankaISPROFIN_id = row["bankaISPROFIN_id"].ToString();

			this.ID = row["id"].ToString();

			this.kodRadkuBanky = row["kodRadkuBanky"].ToString();

			// Date columns pass through DateTime.ToString, which formats by the current culture,
			// so DBDateTime's conversion receives text in that culture's format.
			this.platnostOd = row["platnostOd"].ToString();

			this.platnostDo = row["platnostDo"].ToString();
        }
        #endregion FIELD - SERVER LOAD

		#region FIELD - SERVER SAVE
				
        public override void ServerSave()
        {
            // Five columns are written into the existing first row from FillEmpty; id is not
            // written.
            DataSetMain dse = FillEmpty();

            DataRow newRow = dse.Tables[0].Rows[0];
	
			newRow["kodyRa_ID"] = this.kodyRa_ID.Value;

			newRow["bankaISPROFIN_id"] = this.bankaISPROFIN_id.Value;

			newRow["kodRadkuBanky"] = this.kodRadkuBanky.Value;

			newRow["platnostOd"] = this.platnostOd.Value;

			newRow["platnostDo"] = this.platnostDo.Value;
			        
            this.SaveDataSet(dse);
			// Runs only after SaveDataSet returns, so if the save throws, this static call is
			// skipped.
			CYVETO.EDS.Base.cIsprofinMain.ZmenVerziCiselniku_Limitky();
        }
        #endregion FIELD - SERVER SAVE

		#region FIELD - GET/SET PROPERTIES
				
		public DBGuid KodyRa_ID
		{
		    get 
			{
				// The access key equals the column name. A denied read yields DBGuid.AccessDeny,
				// and a denied write in the setter is ignored without an exception.
				if (IsAccessRead("kodyRa_ID")) 
				{
					return this.kodyRa_ID;
				} 
				else 
				{
					return (DBGuid)DBGuid.AccessDeny;
				}
			}
		
			set 
			{
		        if (IsAccessWrite("kodyRa_ID")) 
				{
		            this.kodyRa_ID = value;
		        }
			}
		}
		        		
		public DBGuid BankaISPROFIN_id
		{
		    get 
			{
				if (IsAccessRead("bankaISPROFIN_id")) 
				{
					return this.bankaISPROFIN_id;
				} 
				else 
				{
					return (DBGuid)DBGuid.AccessDeny;
				}
			}
		
			set 
			{
		        if (IsAccessWrite("bankaISPROFIN_id")) 
				{
		            this.bankaISPROFIN_id = value;
		        }
			}
		}
		        		
		public DBGuid KodRadkuBanky
		{
		    get 
			{
				if (IsAccessRead("kodRadkuBanky")) 
				{
					return this.kodRadkuBanky;
				} 
				else 
				{
					return (DBGuid)DBGuid.AccessDeny;
				}
			}
		
			set 
			{
		        if (IsAccessWrite("kodRadkuBanky")) 
				{
		            this.kodRadkuBanky = value;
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
