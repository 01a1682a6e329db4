/*
 * Stores one link from a preceding to a following action-state code in _kodyStavAkceVazba. Inside
 * a transaction, ServerSave refuses a pair that points to itself, a pair that already exists, and
 * a pair whose reverse exists; any failure rolls back and rethrows. UpravHistoryPredSave rewrites
 * history entries for the two ID properties so that they record codes instead of IDs.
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
	[Serializable]
	public class cKodStavAkcePod : cIsprofinCommunication 
	{
		private DBString kodyStavAkce_pred_ID;
		private DBString kodyStavAkce_post_ID;

		public cKodStavAkcePod(DBGuid sId):base(sId)
		{
		}

		#region (ПЕРЕ)ОПРЕДЕЛЕНИЕ МЕТОДОВ
		public override string SQLObjectName
		{
			get
			{
				return "_kodyStavAkceVazba";
			}
		}
		
		public override void ServerLoad(string Guid)
		{
			DataSet ds = LoadDataset(Guid);

			this.kodyStavAkce_pred_ID = (DBString)ds.Tables[0].Rows[0]["kodyStavAkce_pred_ID"].ToString();
			this.kodyStavAkce_post_ID = (DBString)ds.Tables[0].Rows[0]["kodyStavAkce_post_ID"].ToString();		
			this.ID=ds.Tables[0].Rows[0]["id"].ToString();
		}

		/// <summary>
		/// Handles each history item on either ID property. It loads cKodStavAkce once for the old
		/// ID and once for the new ID, then replaces both values with Kod_stavAkce. The old code is
		/// read before the second load replaces it. All other items pass to the base unchanged.
		/// </summary>
		public override void UpravHistoryPredSave(ref SmallHistoricItemCollection history)
		{
			//Запись идентификаторов заменим на коды кодов акций.
			foreach (SmallHistoricItem sh in history.Items)
			{
				if (sh.Property.ToString()=="KodyStavAkce_post_ID" || sh.Property.ToString()=="KodyStavAkce_pred_ID")
				{
					cKodStavAkce kodStavAkce=new cKodStavAkce(SessionId);
					kodStavAkce.ServerLoad(sh.StaraHodnota.ToString());
					DBString kodStare=kodStavAkce.Kod_stavAkce;

					kodStavAkce.ServerLoad(sh.NovaHodnota.ToString());
					DBString kodNove=kodStavAkce.Kod_stavAkce;

				    sh.StaraHodnota = kodStare;
				    sh.NovaHodnota = kodNove;
				}
			}
			base.UpravHistoryPredSave(ref history);
		}

		public override void ServerSave()
		{
			try
			{
				BeginTransaction();
				
				// If no predecessor is set, pred becomes a newly generated GUID string and
				// predIsNULL stays true. The pair query below is then joined by a separate query
				// for rows whose predecessor is null.
				string pred = Guid.NewGuid().ToString();
				bool predIsNULL=true;
				//Инициализация.
				if (kodyStavAkce_pred_ID.Value.ToString()!="")
				{
					pred=kodyStavAkce_pred_ID.Value.ToString();
					predIsNULL=false;
				}

				//Пара не может иметь ссылку сама на себя.
				if ((DBString)pred == kodyStavAkce_post_ID)
				{
					throw new OnlyMessageBoxException("Předcházející a následující kód nemohou být stejné.");
				}

				// Single quotes in the values are doubled before they are placed in the filter
				// text. Example: a stored row has a null predecessor and successor B; saving an
				// empty predecessor with B finds it through countOldPredNULL, and the save is
				// refused as not unique.
				int countOld=CYVETODataCommunication.GetResultRowCountFromDataStore(SQLObjectName
							, SessionId," kodyStavAkce_pred_ID='"+pred.Replace("'", "''")+"' AND kodyStavAkce_post_ID='"+kodyStavAkce_post_ID.Value.ToString().Replace("'", "''")+"'", null);
						
				int countOldPredNULL = 0;
				if (predIsNULL)
				{
					countOldPredNULL = CYVETODataCommunication.GetResultRowCountFromDataStore(SQLObjectName
						, SessionId," kodyStavAkce_pred_ID is null AND kodyStavAkce_post_ID='"+kodyStavAkce_post_ID.Value.ToString().Replace("'", "''")+"'", null);
				}

				if (countOld!=0 || countOldPredNULL !=0)
				{
					throw new OnlyMessageBoxException("Kombinace kódů musí být unikátní.");
				}

				//Проверка в обратном направлении.
				int countBC=CYVETODataCommunication.GetResultRowCountFromDataStore(SQLObjectName
							, SessionId," kodyStavAkce_pred_ID='"+kodyStavAkce_post_ID.Value.ToString().Replace("'", "''")+"' AND kodyStavAkce_post_ID='"+pred.Replace("'", "''")+"'", null);
				// Example: with A→B stored, saving B→A finds the reversed row, so countBC is 1 and
				// the save is refused.
				if (countBC!=0)
				{
					throw new OnlyMessageBoxException("Cyklická reference není přípustná.");
				}
				
				DataSetMain ds=FillEmpty();
				DataRow r=ds.Tables[0].Rows[0];
				ds.Tables[0].Columns["kod1"].ReadOnly=true;
				ds.Tables[0].Columns["kod2"].ReadOnly=true;
				ds.Tables[0].Columns["popis1"].ReadOnly=true;
				ds.Tables[0].Columns["popis2"].ReadOnly=true;
				ds.Tables[0].Columns["DUMMY"].ReadOnly=true;
				
				// The raw predecessor Value is written here, not pred, so an empty predecessor is
				// stored as entered and not as the generated GUID.
				r["kodyStavAkce_pred_ID"]=kodyStavAkce_pred_ID.Value;
				r["kodyStavAkce_post_ID"]=kodyStavAkce_post_ID.Value;
				SaveDataSet(ds);
				
				CommitTransaction();
			}
			catch (System.Exception)
			{
				RollbackTransaction();
				throw;
			}
		}
		#endregion
		#region ПРОЧИЕ МЕТОДЫ
		#endregion

		#region СВОЙСТВА
	public DBString KodyStavAkce_pred_ID
	{
		get 
		{
			if (IsAccessRead("kodyStavAkce_pred_ID"))		
				return this.kodyStavAkce_pred_ID;
			else
				return DBString.AccessDeny;
		}
		set 
		{ 
			if (IsAccessWrite("kodyStavAkce_pred_ID"))
				this.kodyStavAkce_pred_ID=value;
		}
	}
	
	public DBString KodyStavAkce_post_ID
	{
		get 
		{
			if (IsAccessRead("kodyStavAkce_post_ID"))		
				return this.kodyStavAkce_post_ID;
			else
				return DBString.AccessDeny;
		}
		set 
		{ 
			if (IsAccessWrite("kodyStavAkce_post_ID"))
				this.kodyStavAkce_post_ID=value;
		}
	}
	#endregion
	}
}
