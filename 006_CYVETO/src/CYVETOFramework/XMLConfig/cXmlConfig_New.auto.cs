/*
 * Persistent record mapped to SQL object "cXmlConfig" with a user guid, pcname, kod and hodnota.
 * ServerLoad reads row 0 of LoadDataset, converting each column through ToString into the wrapper
 * types. ServerSave fills the first row of an empty dataset from FillEmpty with the fields and
 * stores it through SaveDataSet. Each property checks access for its column; a denied read returns
 * the type's AccessDeny value and a denied write is silently ignored.
 */
namespace CYVETO.CYVETOFramework.XMLConfig{
using System.Data;
using System.Windows.Forms;
using System;
using CYVETO;
using CYVETO.Sys;
using CYVETO.CYVETOFramework;

    [Serializable]
    public  class cXmlConfig_New : SmallBaseObject                                                   
    {
        private DBGuid cUzivatel_id;
        private DBString pcname;
        private DBString kod;
        private DBString hodnota;
        public cXmlConfig_New(DBGuid sId) : base(sId){ }
        public override string SQLObjectName 
        {
            get { return "cXmlConfig";}
        }
		public override void ServerHardDelete(string guid)
        {										
            // The hard-delete entry runs the base class's ordinary ServerDelete.
            base.ServerDelete(guid);
        }
		public override void ServerLoad(string Guid)									
        {														
            System.Data.DataSet objDataSet = LoadDataset(Guid);				
            // Requires LoadDataset to return at least one row in table 0; an empty result throws
            // on Rows[0].
            ID = objDataSet.Tables[0].Rows[0]["id"].ToString();				                                                  
            cUzivatel_id = (DBGuid)objDataSet.Tables[0].Rows[0]["cUzivatel_id"].ToString();										   
            pcname = (DBString)objDataSet.Tables[0].Rows[0]["pcname"].ToString();										   
            kod = (DBString)objDataSet.Tables[0].Rows[0]["kod"].ToString();										   
            hodnota = (DBString)objDataSet.Tables[0].Rows[0]["hodnota"].ToString();										   
        }                                                                       
        public override void ServerSave(){     
            CYVETO.Sys.Data.DataSetMain ds = FillEmpty();
            DataRow dr = ds.Tables[0].Rows[0];				
            dr["cUzivatel_id"] = cUzivatel_id.Value;			
            dr["pcname"] = pcname.Value;			
            dr["kod"] = kod.Value;			
            dr["hodnota"] = hodnota.Value;			
            base.SaveDataSet(ds);										   
        }
         
        public DBGuid CUzivatel_id {
            get { if(IsAccessRead("cUzivatel_id")){return cUzivatel_id;} return (DBGuid)DBGuid.AccessDeny;}
            set { if(IsAccessWrite("cUzivatel_id")){cUzivatel_id = value;} }
        }
        public DBString Pcname {
            get { if(IsAccessRead("pcname")){return pcname;} return (DBString)DBString.AccessDeny;}
            set { if(IsAccessWrite("pcname")){pcname = value;} }
        }
        public DBString Kod {
            get { if(IsAccessRead("kod")){return kod;} return (DBString)DBString.AccessDeny;}
            set { if(IsAccessWrite("kod")){kod = value;} }
        }
        public DBString Hodnota {
            get { if(IsAccessRead("hodnota")){return hodnota;} return (DBString)DBString.AccessDeny;}
            set { if(IsAccessWrite("hodnota")){hodnota = value;} }
        }
    }
}
