/*
 * Holds one cBankovniUcet record as DB-typed fields, each read and written through a property that
 * asks the base class for access by column name. ServerLoad copies the first row returned for an
 * id into the fields, or clears every field when no row comes back. ServerSave copies the fields
 * into the row of an empty data set and saves it, and SetReadonlyColumns locks columns this class
 * never writes. ExistHeadAccount is a static count query against the same object name that
 * SQLObjectName returns.
 */
using System;

namespace CYVETO.CYVETOFramework
{
	[Serializable]
	public class cBankovniUcty : SmallHistoricObject 
	{
		#region MemberVariables
		
		private DBString ucet;
		private DBString ucetIBAN;
		private DBString specSymbol;
		private DBString varSymbol;
		private DBBool   hlavniUcet;
		private DBString poznamka;
		private DBString cObjectName;

		private DBGuid cBanka_id;
		private DBGuid idObjektu;
		private DBGuid cMena_id;

		private DBDateTime platnostOd;
		private DBDateTime platnostDo;

		#endregion
		#region Constructors
		/// <summary>
		/// The constructor assigns no field; ServerLoad is what fills them before ServerSave reads
		/// their values.
		/// </summary>
		public cBankovniUcty(DBGuid sId) : base(sId)
		{

		}


		#endregion

		#region Public Properties
		/// <summary>
		/// Every property below follows one pattern. A read the base class refuses for that field
		/// name returns the type's AccessDeny value instead of the field. A refused write is
		/// dropped without an error, so the old value stays and is what ServerSave later writes.
		/// </summary>
		public DBString Ucet
		{
			get 
			{
				return IsAccessRead("ucet") ? ucet : (DBString)DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("ucet"))
				{
					ucet = value;
				}
			}
		}

		public DBString UcetIBAN
		{
			get 
			{
				return IsAccessRead("ucetIBAN") ? ucetIBAN : (DBString)DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("ucetIBAN"))
				{
					ucetIBAN = value;
				}
			}
		}

		public DBString SpecSymbol
		{
			get 
			{
				return IsAccessRead("specSymbol") ? specSymbol : (DBString)DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("specSymbol"))
				{
					specSymbol = value;
				}
			}
		}
		public DBString VarSymbol
		{
			get 
			{
				return IsAccessRead("varSymbol") ? varSymbol : (DBString)DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("varSymbol"))
				{
					varSymbol = value;
				}
			}
		}
		public DBBool HlavniUcet
		{
			get 
			{
				return IsAccessRead("hlavniUcet") ? hlavniUcet : (DBBool)DBBool.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("hlavniUcet"))
				{
					hlavniUcet = value;
				}
			}
		}
		public DBString Poznamka
		{
			get 
			{
				return IsAccessRead("poznamka") ? poznamka : (DBString)DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("poznamka"))
				{
					poznamka = value;
				}
			}
		}
		public DBString CObjectName
		{
			get 
			{
				return IsAccessRead("cObjectName") ? cObjectName : (DBString)DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("cObjectName"))
				{
					cObjectName = value;
				}
			}
		}

		public DBGuid CBanka_id
		{
			get 
			{
				return IsAccessRead("cBanka_id") ? cBanka_id : (DBGuid)DBGuid.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("cBanka_id"))
				{
					cBanka_id = value;
				}
			}
		}

		public DBGuid IdObjektu
		{
			get 
			{
				return IsAccessRead("idObjektu") ? idObjektu : (DBGuid)DBGuid.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("idObjektu"))
				{
					idObjektu = value;
				}
			}
		}

		public DBGuid CMena_id
		{
			get 
			{
				return IsAccessRead("cMena_id") ? cMena_id : (DBGuid)DBGuid.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("cMena_id"))
				{
					cMena_id = value;
				}
			}
		}

		public DBDateTime PlatnostOd
		{
			get 
			{
				return IsAccessRead("platnostOd") ? platnostOd : (DBDateTime)DBDateTime.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("platnostOd"))
				{
					platnostOd = value;
				}
			}
		}

		public DBDateTime PlatnostDo
		{
			get 
			{
				return IsAccessRead("platnostDo") ? platnostDo : (DBDateTime)DBDateTime.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("platnostDo"))
				{
					platnostDo = value;
				}
			}
		}
		#endregion

		#region  Overrided
		/// <summary>
		/// ExistHeadAccount queries the same name as a literal, so the two must change together.
		/// </summary>
		public override string SQLObjectName 
		{
			get 
			{
				return "cBankovniUcet";
			}
		}

		/// <summary>
		/// Every column goes through ToString() before its explicit cast, so flag, ids and dates
		/// are all built from text. Only Rows[0] is read, even if the data set holds more rows.
		/// </summary>
		public override void ServerLoad(string Guid)
		{		
			System.Data.DataSet ds = this.LoadDataset(Guid);

			if(ds.Tables[0].Rows.Count > 0)
			{
				ID = ds.Tables[0].Rows[0]["id"].ToString();

				ucet = (DBString) ds.Tables[0].Rows[0]["ucet"].ToString();
				ucetIBAN = (DBString) ds.Tables[0].Rows[0]["ucetIBAN"].ToString();
				specSymbol = (DBString) ds.Tables[0].Rows[0]["specSymbol"].ToString();
				varSymbol = (DBString) ds.Tables[0].Rows[0]["varSymbol"].ToString();
				hlavniUcet = (DBBool) ds.Tables[0].Rows[0]["hlavniUcet"].ToString();
				poznamka = (DBString) ds.Tables[0].Rows[0]["poznamka"].ToString();

				cBanka_id = (DBGuid) ds.Tables[0].Rows[0]["cBanka_id"].ToString();
				idObjektu = (DBGuid) ds.Tables[0].Rows[0]["idObjektu"].ToString();
				cObjectName = (DBString) ds.Tables[0].Rows[0]["cObjectName"].ToString();

				platnostOd = (DBDateTime) ds.Tables[0].Rows[0]["platnostOd"].ToString();
				platnostDo = (DBDateTime) ds.Tables[0].Rows[0]["platnostDo"].ToString();
				cMena_id = (DBGuid) ds.Tables[0].Rows[0]["cMena_id"].ToString();

			}
			else
			{
				// No row for the id: ID and every field are reset from a null string, so values
				// from an earlier load do not survive.
				ID = null;

				ucet = (DBString)(string)null;
				ucetIBAN = (DBString)(string)null;
				specSymbol = (DBString)(string)null;
				varSymbol = (DBString)(string)null;
				hlavniUcet = (DBBool)(string)null;
				poznamka = (DBString)(string)null;

				cBanka_id = (DBGuid)(string)null;
				idObjektu = (DBGuid)(string)null;
				cObjectName = (DBString)(string)null;

				platnostOd = (DBDateTime)(string)null;
				platnostDo = (DBDateTime)(string)null;
				cMena_id = (DBGuid)(string)null;

			}
		}


		//Kontrola na existenci hlavniho bankovniho ucstu
		public static bool ExistHeadAccount(string cPartner_id, DBGuid session)
		{
			// A null partner id returns false without querying. Single quotes are doubled before
			// the id is put into the filter text, so a'b becomes a''b. The result is true when at
			// least one row has hlavniUcet=1 for that idObjektu.
			if(cPartner_id == null)
				return false;

			return CYVETODataCommunication.GetResultRowCountFromDataStore("cBankovniUcet", session, "[hlavniUcet]=1 and [idObjektu]='"+cPartner_id.Replace("'", "''")+"'",null) > 0;
            
		}	
          
		public override void ServerSave()
		{
			CYVETO.Sys.Data.DataSetMain ObjDataSet = this.FillEmpty();
			System.Data.DataRow dr = ObjDataSet.Tables[0].Rows[0];

			dr["ucet"] = ucet.Value;
			dr["ucetIBAN"] = ucetIBAN.Value;
			dr["specSymbol"] = specSymbol.Value;
			dr["varSymbol"] = varSymbol.Value;
			dr["hlavniUcet"] = hlavniUcet.Value;
			dr["poznamka"] = poznamka.Value;
			dr["cBanka_id"] = cBanka_id.Value;
			dr["platnostOd"] = platnostOd.Value;
			dr["platnostDo"] = platnostDo.Value;
			dr["idObjektu"] = idObjektu.Value;
			dr["cObjectName"] = cObjectName.Value;
			dr["cMena_id"] = cMena_id.Value;
            
			// A null Deleted is set to false on the object itself before it is copied, so the
			// deleted column is written as false rather than null.
			if(this.Deleted.IsNull)
				this.Deleted = (DBBool)false;
			
			dr["deleted"] = this.Deleted.Value;

			this.SaveDataSet(ObjDataSet);
		}
		protected override void SetReadonlyColumns(System.Data.DataSet ObjDataSet)
		{			
			// Base columns are handled first. The columns then marked read-only come with the
			// loaded data set, and ServerSave assigns none of them, so writing to one of them
			// fails instead of being saved.
			base.SetReadonlyColumns(ObjDataSet);

			//Readonly Fieldy
			ObjDataSet.Tables[0].Columns["kodBanky"].ReadOnly = true;
			ObjDataSet.Tables[0].Columns["nazev"].ReadOnly = true;
			ObjDataSet.Tables[0].Columns["akce_ID"].ReadOnly = true;
			ObjDataSet.Tables[0].Columns["kodMena"].ReadOnly = true;
			ObjDataSet.Tables[0].Columns["sidloBanky"].ReadOnly = true;
			ObjDataSet.Tables[0].Columns["zahranicniBanka"].ReadOnly = true;
			ObjDataSet.Tables[0].Columns["kodSWIFTBIC"].ReadOnly = true;
			ObjDataSet.Tables[0].Columns["adresaBanky"].ReadOnly = true;
}
		
		#endregion
	}
}
