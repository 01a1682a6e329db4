/*
 * Holds one record of _kodyPravniForma: a code, a description and a validity range. ServerLoad and
 * ServerSave move these four fields and the ID between the object and the first data row. The
 * properties pass each read and write through the base class's per-column access checks.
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
	/// Summary description for cKodPravniForma.
	/// </summary>
	[Serializable]
	public class cKodPravniForma : cIsprofinCommunication 
	{
		private DBString kod_pravniForma;
		private DBString popis;	
		private DBDateTime platnostOd;
		private DBDateTime platnostDo;

		public cKodPravniForma(DBGuid sId):base(sId)
		{
		}

		#region (ПЕРЕ)ОПРЕДЕЛЕНИЕ МЕТОДОВ
		
		public override string SQLObjectName
		{
			get
			{
				return "_kodyPravniForma";
			}
		}
		
		/// <summary>
		/// Only row 0 of table 0 is used, so an empty result throws. ToString turns a database null
		/// into an empty string before each cast.
		/// </summary>
		public override void ServerLoad(string Guid)
		{
			DataSet ds = LoadDataset(Guid);

			this.kod_pravniForma = (DBString)ds.Tables[0].Rows[0]["kod_pravniForma"].ToString();
			this.popis = (DBString)ds.Tables[0].Rows[0]["popis"].ToString();
		
			this.ID=ds.Tables[0].Rows[0]["id"].ToString();
			
			this.platnostOd=(DBDateTime)ds.Tables[0].Rows[0]["platnostOd"].ToString();
			this.platnostDo=(DBDateTime)ds.Tables[0].Rows[0]["platnostDo"].ToString();
		}

		/// <summary>
		/// The id column is left as FillEmpty prepared it; only the four data columns are set from
		/// the fields.
		/// </summary>
		public override void ServerSave()
		{
			DataSetMain ds=FillEmpty();
			DataRow r=ds.Tables[0].Rows[0];		
					
			r["kod_pravniForma"]=kod_pravniForma.Value;
			r["popis"]=popis.Value;
		
			r["platnostOd"]=platnostOd.Value;
			r["platnostDo"]=platnostDo.Value;
			SaveDataSet(ds);
		}
		#endregion

		#region СВОЙСТВА
		public DBString Kod_pravniForma
		{
			get 
			{
				// A denied read returns DBString.AccessDeny, and a denied write in the setter
				// below is dropped without error.
				if (IsAccessRead("kod_pravniForma"))		
					return this.kod_pravniForma;
				else
					return DBString.AccessDeny;
			}
			set 
			{ 
				if (IsAccessWrite("kod_pravniForma"))
					this.kod_pravniForma=value;
			}
		}
		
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
