namespace CYVETO.EDS.Ciselniky
{
using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.EDS.Base;
using CYVETO.CYVETOFramework;

	/// <summary>
	/// Models the physical table 'eKodyFunkceStatuSpravce'
	/// </summary>
	[Serializable]
	public class cKodyFunkceStatuSpravce : cIsprofinCommunication
	{
		#region Members
			/// <summary>
			/// Hold the value of the column 'eKodyFunkceStatu_id'
			/// </summary>
			private DBGuid eKodyFunkceStatu_id;
			/// <summary>
			/// Hold the value of the column 'cUzivatel_id'
			/// </summary>
			private DBGuid cUzivatel_id;
		#endregion
		/// <summary>
		/// Assigns a user to a state-function code as its administrator; the record holds only the
		/// two foreign keys.
		/// </summary>
		public cKodyFunkceStatuSpravce(DBGuid sId):base(sId)
		{
		}

        public override string SQLObjectName
        {
            get { return "_eKodyFunkceStatuSpravce";  }
        }

		#region Serializace
		/// <summary>
		/// Serialize na serveru
		/// </summary>
		public override void ServerLoad(string Guid)
		{
			// Expects at least one row for the Guid, because row zero is read without a check.
			DataSet ObjDataSet=LoadDataset(Guid);

            ID = ObjDataSet.Tables[0].Rows[0]["id"].ToString();
				eKodyFunkceStatu_id=ObjDataSet.Tables[0].Rows[0]["eKodyFunkceStatu_id"].ToString();
				cUzivatel_id=ObjDataSet.Tables[0].Rows[0]["cUzivatel_id"].ToString();
			
		}

		/// <summary>
		/// Serialize na serveru
		/// </summary>
		public override void ServerSave()
		{
			// Writes both keys into the single row prepared by FillEmpty.
			DataSetMain dataSet=FillEmpty();

            DataRow ObjRow = dataSet.Tables[0].Rows[0];

				ObjRow["eKodyFunkceStatu_id"]=eKodyFunkceStatu_id.Value;
				ObjRow["cUzivatel_id"]=cUzivatel_id.Value;
			
			SaveDataSet(dataSet);
		}
		#endregion
				/// <summary>
				/// Gets and sets the member 'eKodyFunkceStatu_id'
				/// </summary>
				public DBGuid EKodyFunkceStatu_id
				{
					get {return IsAccessRead("eKodyFunkceStatu_id")? eKodyFunkceStatu_id:DBGuid.AccessDeny;}
					set {if (IsAccessWrite("eKodyFunkceStatu_id")){eKodyFunkceStatu_id=value;}}
				}
				/// <summary>
				/// Gets and sets the member 'cUzivatel_id'
				/// </summary>
				public DBGuid CUzivatel_id
				{
					// The user key follows the same rule: a denied read returns AccessDeny and a
					// denied write changes nothing.
					get {return IsAccessRead("cUzivatel_id")? cUzivatel_id:DBGuid.AccessDeny;}
					set {if (IsAccessWrite("cUzivatel_id")){cUzivatel_id=value;}}
				}
	}
}
