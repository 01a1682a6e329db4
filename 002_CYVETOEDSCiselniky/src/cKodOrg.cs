/*
 * Holds one record of the _KodyOrg code list: an organisation code, a short and a full
 * description, and a validity range. ServerLoad reads the first returned row into the fields.
 * ServerSave writes the fields into the one-row dataset from FillEmpty and saves it. Every
 * property consults the base class's column access checks before it returns or stores a value.
 */
using System;
using System.Data;
using CYVETO.EDS.Base;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.CYVETOFramework.Runner;
using CYVETO.CYVETOFramework.Global;
namespace CYVETO.EDS.Ciselniky 
{
	/// <summary>
	/// Summary description for cKodOrg.
	/// </summary>
	[Serializable]
	public class cKodOrg : cIsprofinCommunication 
	{
		private DBString kod_org;
		private DBString popis;
		private DBString plny_popis;
		private DBDateTime platnostOd;
		private DBDateTime platnostDo;

		public cKodOrg(DBGuid sId):base(sId)
		{
		}

		#region (ПЕРЕ)ОПРЕДЕЛЕНИЕ МЕТОДОВ
		public override string SQLObjectName
		{
			get
			{
				return "_KodyOrg";
			}
		}
		/// <summary>
		/// Expects at least one row in the first table, since Rows[0] throws on an empty result.
		/// Null columns become empty strings through ToString before they are converted.
		/// </summary>
		public override void ServerLoad(string Guid)
		{
			DataSet ds = LoadDataset(Guid);

			this.kod_org = (DBString)ds.Tables[0].Rows[0]["kod_org"].ToString();
			this.popis = (DBString)ds.Tables[0].Rows[0]["popis"].ToString();
			this.plny_popis = (DBString)ds.Tables[0].Rows[0]["plny_popis"].ToString();
			this.ID=ds.Tables[0].Rows[0]["id"].ToString();
			this.platnostOd=(DBDateTime)ds.Tables[0].Rows[0]["platnostOd"].ToString();
			this.platnostDo=(DBDateTime)ds.Tables[0].Rows[0]["platnostDo"].ToString();
		}
		/// <summary>
		/// Fills every column except id from the current field values, then hands the dataset to
		/// SaveDataSet.
		/// </summary>
		public override void ServerSave()
		{
			DataSetMain ds=FillEmpty();
			DataRow r=ds.Tables[0].Rows[0];		
					
			r["kod_org"]=kod_org.Value;
			r["popis"]=popis.Value;
			r["plny_popis"]=plny_popis.Value;
			r["platnostOd"]=platnostOd.Value;
			r["platnostDo"]=platnostDo.Value;
			SaveDataSet(ds);
		}
		#endregion

		#region СВОЙСТВА	
		/// <summary>
		/// Kod Organizace.		
		/// </summary>
		public DBString Kod_org
		{
			get 
			{
				// Without read access the caller gets the DBString.AccessDeny marker rather than
				// the code.
				if (IsAccessRead("kod_org"))		
					return this.kod_org;
				else
					return DBString.AccessDeny;
			}
			set 
			{ 
				// Without write access the assignment is skipped silently, and the old value
				// stays.
				if (IsAccessWrite("kod_org"))
					this.kod_org=value;
			}
		}
		/// <summary>
		/// Zkraceny popis.
		/// </summary>
		public DBString Popis
		{
			get 
			{
				if (IsAccessRead("popis"))		
					return this.popis;
				else
					return DBString.AccessDeny;
			}
			set 
			{ 
				if (IsAccessWrite("popis"))
					this.popis=value;
			}
		}
		
		public DBString Plny_popis
		{
			get 
			{
				if (IsAccessRead("plny_popis"))		
					return this.plny_popis;
				else
					return DBString.AccessDeny;
			}
			set 
			{ 
				if (IsAccessWrite("plny_popis"))
					this.plny_popis=value;
			}
		}

		/// <summary>
		/// Datum pocatku platnosti.		
		/// </summary>
		public DBDateTime PlatnostOd
		{
			get 
			{
				if (IsAccessRead("platnostOd"))		
					return this.platnostOd;
				else
					return DBDateTime.AccessDeny;
			}
			set 
			{ 
				if (IsAccessWrite("platnostOd"))
					this.platnostOd=value;
			}
		}
		/// <summary>
		/// Datum konce platnosti.		
		/// </summary>
		public DBDateTime PlatnostDo
		{
			get 
			{
				if (IsAccessRead("platnostDo"))		
					return this.platnostDo;
				else
					return DBDateTime.AccessDeny;
			}
			set 
			{ 
				if (IsAccessWrite("platnostDo"))
					this.platnostDo=value;
			}
		}
		#endregion
	}
}
