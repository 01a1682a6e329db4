/*
 * Stores a pairing of an eKodyFunkceStatu ID with an eKodyPrioritaProjektu ID in
 * _eKodyFunkceStatuKodyPrioritaProjektu. ServerLoad reads the record ID and both GUIDs from the
 * first returned row. ServerSave writes the two GUIDs into the FillEmpty row. Both properties
 * apply the per-column access checks.
 */
using System;
using System.Data;
using CYVETO.EDS.Base;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.CYVETOFramework.Runner;

namespace CYVETO.EDS.Ciselniky 
{
	/// <summary>
	/// Summary description for cKodyFunkceStatuKodyPrioritaProjektu.
	/// </summary>
	[Serializable]
	public class cKodyFunkceStatuKodyPrioritaProjektu : cIsprofinCommunication 
	{
		private DBGuid eKodyFunkceStatu_id;
		private DBGuid eKodyPrioritaProjektu_id;

		public cKodyFunkceStatuKodyPrioritaProjektu(DBGuid sId):base(sId)
		{
		}

		#region (ПЕРЕ)ОПРЕДЕЛЕНИЕ МЕТОДОВ
		
		public override string SQLObjectName
		{
			get
			{
				return "_eKodyFunkceStatuKodyPrioritaProjektu";
			}
		}
		
		public override void ServerLoad(string Guid)
		{
			// Expects at least one row; null columns become empty strings through ToString before
			// the DBGuid cast.
			DataSet ds = LoadDataset(Guid);
			
			this.ID=ds.Tables[0].Rows[0]["id"].ToString();
			this.eKodyFunkceStatu_id = (DBGuid)ds.Tables[0].Rows[0]["eKodyFunkceStatu_id"].ToString();
			this.eKodyPrioritaProjektu_id = (DBGuid)ds.Tables[0].Rows[0]["eKodyPrioritaProjektu_id"].ToString();
		}

		public override void ServerSave()
		{
			DataSetMain ds=FillEmpty();
			DataRow r=ds.Tables[0].Rows[0];		
					
			// Only the two GUID columns are filled; the record ID is not written by this method.
			r["eKodyFunkceStatu_id"]=eKodyFunkceStatu_id.Value;			
			r["eKodyPrioritaProjektu_id"]=eKodyPrioritaProjektu_id.Value;

			SaveDataSet(ds);
		}
		#endregion

		#region ПРОЧИЕ МЕТОДЫ
		#endregion

		#region СВОЙСТВА
	/// <summary>
	/// Kod eKodyFunkceStatu_id.		
	/// </summary>
	public DBGuid EKodyFunkceStatu_id
	{
		get 
		{
			// A denied read returns DBGuid.AccessDeny, and a denied write in the setter is ignored
			// without error.
			if (IsAccessRead("eKodyFunkceStatu_id"))		
				return this.eKodyFunkceStatu_id;
			else
				return DBGuid.AccessDeny;
		}
		set 
		{ 
			if (IsAccessWrite("eKodyFunkceStatu_id"))
				this.eKodyFunkceStatu_id=value;
		}
	}
	
	public DBGuid EKodyPrioritaProjektu_id
	{
		get 
		{
			if (IsAccessRead("eKodyPrioritaProjektu_id"))		
				return this.eKodyPrioritaProjektu_id;
			else
				return DBGuid.AccessDeny;
		}
		set 
		{ 
			if (IsAccessWrite("eKodyPrioritaProjektu_id"))
				this.eKodyPrioritaProjektu_id=value;
		}
	}
	#endregion
	}
}
