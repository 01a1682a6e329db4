/*
 * Holds one record of _kodyVstupniData: a code, a description, a link to an action-state code, a
 * lhuta value, a default flag and a validity range. ServerLoad reads the first returned row into
 * the fields. ServerSave writes them back through FillEmpty and SaveDataSet. Every property is
 * gated by the base class's column access checks.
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
	/// Summary description for cKodVstupniData.
	/// </summary>
	[Serializable]
	public class cKodVstupniData : cIsprofinCommunication 
	{
		private DBString kod_vstupniData;
		private DBString popis;
		private DBGuid kodyStavAkce_ID;
		private DBInt lhuta;		
		/// <summary>
		/// Starts as False, so a new record has a defined flag before anything is assigned.
		/// </summary>
		private DBBool implicitni =(DBBool)DBBool.False;
		private DBDateTime platnostOd;
		private DBDateTime platnostDo;

		public cKodVstupniData(DBGuid sId):base(sId)
		{
		}

		#region (ПЕРЕ)ОПРЕДЕЛЕНИЕ МЕТОДОВ
		
		public override string SQLObjectName
		{
			get
			{
				return "_kodyVstupniData";
			}
		}
		
		public override void ServerLoad(string Guid)
		{
			DataSet ds = LoadDataset(Guid);

			this.kod_vstupniData = (DBString)ds.Tables[0].Rows[0]["kod_vstupniData"].ToString();
			this.popis = (DBString)ds.Tables[0].Rows[0]["popis"].ToString();
			this.ID=ds.Tables[0].Rows[0]["id"].ToString();
			// Unlike the other columns, KodyStavAkce_ID and Implicitni are set through their
			// properties. Without write access to those columns the loaded values are dropped and
			// the fields keep what they held, which is False for implicitni on a fresh object.
			this.KodyStavAkce_ID=(DBGuid)ds.Tables[0].Rows[0]["kodyStavAkce_ID"].ToString();			
			this.Implicitni=(DBBool)ds.Tables[0].Rows[0]["implicitni"].ToString();
			// Converts the text form of lhuta to DBInt; a null column has already become an empty
			// string through ToString.
			this.lhuta=(DBInt)ds.Tables[0].Rows[0]["lhuta"].ToString();
			this.platnostOd=(DBDateTime)ds.Tables[0].Rows[0]["platnostOd"].ToString();
			this.platnostDo=(DBDateTime)ds.Tables[0].Rows[0]["platnostDo"].ToString();
		}

		public override void ServerSave()
		{
			DataSetMain ds=FillEmpty();
			DataRow r=ds.Tables[0].Rows[0];		
					
			r["kod_vstupniData"]=kod_vstupniData.Value;			
			r["kodyStavAkce_ID"]=kodyStavAkce_ID.Value;
			r["implicitni"]=implicitni.Value;
			r["lhuta"]=lhuta.Value;
			r["popis"]=popis.Value;
			r["platnostOd"]=platnostOd.Value;
			r["platnostDo"]=platnostDo.Value;
			// kod_StavAkce is marked read-only after the row is filled and before SaveDataSet; no
			// field is assigned to it.
			ds.Tables[0].Columns["kod_StavAkce"].ReadOnly=true;
			SaveDataSet(ds);
		}
		#endregion

		#region ПРОЧИЕ МЕТОДЫ
		#endregion

		#region СВОЙСТВА
		public DBString Kod_vstupniData
		{
			get 
			{
				if (IsAccessRead("kod_vstupniData"))		
					return this.kod_vstupniData;
				else
					return DBString.AccessDeny;
			}
			set 
			{ 
				if (IsAccessWrite("kod_vstupniData"))
					this.kod_vstupniData=value;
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
		
		public DBGuid KodyStavAkce_ID
		{
			get 
			{
				// On a denied read, the DBString.AccessDeny marker is cast to DBGuid; Implicitni
				// does the same cast to DBBool.
				if (IsAccessRead("kodyStavAkce_ID"))		
					return this.kodyStavAkce_ID;
				else
					return (DBGuid)DBString.AccessDeny;
			}
			set 
			{ 
				if (IsAccessWrite("kodyStavAkce_ID"))
					this.kodyStavAkce_ID=value;
			}
		}
		
		public DBInt Lhuta
		{
			get 
			{
				if (IsAccessRead("lhuta"))		
					return this.lhuta;
				else
					return DBInt.AccessDeny;
			}
			set 
			{ 
				if (IsAccessWrite("lhuta"))
					this.lhuta=value;
			}
		}
		public DBBool Implicitni
		{
			get 
			{
				if (IsAccessRead("implicitni"))		
					return this.implicitni;
				else
					return (DBBool)DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("implicitni"))		
					this.implicitni=value;			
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
