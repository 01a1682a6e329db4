namespace CYVETO.EDS.Ciselniky
{
using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.EDS.Base;
using CYVETO.CYVETOFramework;

	/// <summary>
	/// Models the physical table 'eKodyRadkuKodyDruhoveTrideni'
	/// </summary>
	[Serializable]
	public class cKodyRadkuKodyDruhoveTrideni : cIsprofinCommunicationBezHistorie
	{
		#region Members
			/// <summary>
			/// Hold the value of the column 'eKodyRadku_id'
			/// </summary>
			private DBGuid eKodyRadku_id;
			/// <summary>
			/// Hold the value of the column 'eKodyDruhoveTrideni_id'
			/// </summary>
			private DBGuid eKodyDruhoveTrideni_id;
		#endregion
		/// <summary>
		/// A link record between a row code and a type classification code. Its base class is the
		/// variant without history.
		/// </summary>
		public cKodyRadkuKodyDruhoveTrideni(DBGuid sId):base(sId)
		{
		}
		
        public override string SQLObjectName
        {
            get { return "_eKodyRadkuKodyDruhoveTrideni";  }
        }

		#region Serializace
		/// <summary>
		/// Serialize na serveru
		/// </summary>
		public override void ServerLoad(string Guid)
		{
			// Only the first row is read; the id is taken before the two link columns.
			DataSet ObjDataSet=LoadDataset(Guid);

            ID = ObjDataSet.Tables[0].Rows[0]["id"].ToString();
				eKodyRadku_id=ObjDataSet.Tables[0].Rows[0]["eKodyRadku_id"].ToString();
				eKodyDruhoveTrideni_id=ObjDataSet.Tables[0].Rows[0]["eKodyDruhoveTrideni_id"].ToString();
			
		}

		/// <summary>
		/// Serialize na serveru
		/// </summary>
		public override void ServerSave()
		{
			// Only the two foreign keys are written; the row identity comes from FillEmpty.
			DataSetMain dataSet=FillEmpty();

            DataRow ObjRow = dataSet.Tables[0].Rows[0];

				ObjRow["eKodyRadku_id"]=eKodyRadku_id.Value;
				ObjRow["eKodyDruhoveTrideni_id"]=eKodyDruhoveTrideni_id.Value;
			
			SaveDataSet(dataSet);
		}
		#endregion
				/// <summary>
				/// Gets and sets the member 'eKodyRadku_id'
				/// </summary>
				public DBGuid EKodyRadku_id
				{
					// A denied read gives AccessDeny in place of the Guid, and a denied write is
					// ignored silently.
					get {return IsAccessRead("eKodyRadku_id")? eKodyRadku_id:DBGuid.AccessDeny;}
					set {if (IsAccessWrite("eKodyRadku_id")){eKodyRadku_id=value;}}
				}
				/// <summary>
				/// Gets and sets the member 'eKodyDruhoveTrideni_id'
				/// </summary>
				public DBGuid EKodyDruhoveTrideni_id
				{
					get {return IsAccessRead("eKodyDruhoveTrideni_id")? eKodyDruhoveTrideni_id:DBGuid.AccessDeny;}
					set {if (IsAccessWrite("eKodyDruhoveTrideni_id")){eKodyDruhoveTrideni_id=value;}}
				}
	}
}
