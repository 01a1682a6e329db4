/*
 * Represents one per-session row of the cTemp table: five access-checked string fields saved as a
 * single record, plus helpers that bulk-fill or purge cTemp records. Filling goes through the
 * NaplnTempTabulku overload chain, which supplies defaults and hands everything, with the session
 * id, to cTempTabulkaSingl_Proxy. Purging by mark runs the dsp_cTemp_delete procedure. Saving is
 * refused inside a session transaction, and deleting is retried when SQL Server asks for the
 * transaction to be rerun.
 */
using System;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework.CYVETODataProviders;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.CYVETOFramework
{
	[Serializable]
	public class cTempTabulka : SmallBaseObject
	{

	
		#region fields

		private DBString idselected;
		private DBString idselectedString;
		private DBString znacka;
		private DBString parString;
		private DBString fillCol;

		#endregion


		#region properties

		/// <summary>
		/// Each property follows the same pattern. A read without access returns
		/// DBString.AccessDeny instead of the field, and a write without access is dropped
		/// silently, so the setter gives no sign of whether the value was stored.
		/// </summary>
		public DBString IDselected
		{
			get
			{
				if (IsAccessRead("idselected")) return this.idselected;
				else return (DBString)DBString.AccessDeny;
			}
			set { if (IsAccessWrite("idselected")) { idselected = value; } }
		}

        public DBString IDselectedString
        {
            get
            {
                if (IsAccessRead("idselectedString")) return this.idselectedString;
                else return (DBString)DBString.AccessDeny;
            }
            set { if (IsAccessWrite("idselectedString")) { idselectedString = value; } }
        }

		public DBString Znacka
		{
			get
			{
				if (IsAccessRead("znacka")) return this.znacka;
				else return (DBString)DBString.AccessDeny;
			}
			set { if (IsAccessWrite("znacka")) { znacka = value; } }
		}

		public DBString ParString
		{
			get
			{
				if (IsAccessRead("parString")) return this.parString;
				else return (DBString)DBString.AccessDeny;
			}
			set { if (IsAccessWrite("parString")) { parString = value; } }
		}

		public DBString FillCol
		{
			get
			{
				if (IsAccessRead("fillCol")) return this.fillCol;
				else return (DBString)DBString.AccessDeny;
			}
			set { if (IsAccessWrite("fillCol")) { fillCol = value; } }
		}

		#endregion


		#region constructors

		public cTempTabulka(DBGuid sId)
			: base(sId)
        {
            this.WriteDeletedRecordToDB = false;		
		}

		#endregion


		#region overrides

		public override string SQLObjectName
		{
			get { return "cTemp"; }
		}

		public override void ServerLoad(string Guid)
		{
			// The data set is loaded under a freshly generated GUID, not the requested one; only
			// afterwards is the caller's id assigned to ID, so the object carries that identity.
			this.LoadDataset(System.Guid.NewGuid().ToString());
			this.ID = Guid;
		}

        /// <summary>
        /// smaze zaznamy v DB
        /// </summary>
        /// <param name="guid"></param>
        public override void ServerDelete(string guid)
        {
            // Allows up to four attempts: i counts the tries and is forced to 4 on success to
            // leave the loop. For example, tries 1 to 3 that fail with "Rerun the transaction" are
            // logged and repeated; on try 4, i is no longer below 4, so that failure is rethrown.
            // Any other SqlException is rethrown at once.
            int i = 0;
            while (i < 4)
            {
                try
                {
                    i += 1;

                    base.ServerDelete(guid);

                    i = 4;
                }
                catch (System.Data.SqlClient.SqlException ex)
                {
                    // pokud detek na zablokovany radek, sql server proces rerun -> neshazuju ale nerunnu 3x bez vynatku - jen chyba
                    if (i < 4 && ex.Message.IndexOf("Rerun the transaction") != -1)
                    {
                        // do error logu napisu neco jako - Informace
                        OnlyErrorLogException exX = new OnlyErrorLogException("Nepodařilo se smazat cTemp, pokus číslo " + i.ToString());
                        DateTime Now = DateTime.Now;
                        CYVETOError.ErrorLog(exX, null, Now, "cTemp", "", "cTempDelete", exX.GetType().ToString(), exX.Message, null, "-", "cTempDelete", SessionId, "-", "-");
                    }
                    else
                        throw;
                }


            }
        }

        public override void ServerSave()
        {

            // The transaction check runs only when Enviroment.JsemNaProseku() is true. The
            // exception is built beforehand but thrown only if the server cache holds a data
            // provider in a transaction for this session.
            if (Enviroment.JsemNaProseku())
            {
                CYVETO.CYVETOFramework.Exceptions.SpatnePouzitiSessionException exception = new CYVETO.CYVETOFramework.Exceptions.SpatnePouzitiSessionException("Použítí tabulky cTemp v transakci není žádoucí! Kontaktujte Vašeho oblíbeného programátora.");
                
                if (CYVETODataProviderServerOnlyCache.Instance.ExistsCYVETODataProviderInTransactionInCollection(SessionId.ToGuid(), true))
                {
                    throw exception;
                }

            }

			// FillEmpty supplies the table layout; when it has no rows a new one is added, so the
			// five fields are always written into row 0 and saved as a single record.
			DataSetMain dsM = FillEmpty();
			if (dsM.Tables[0].Rows.Count == 0)
			{
				dsM.Tables[0].Rows.Add(dsM.Tables[0].NewRow());
			}

			DataRow row = dsM.Tables[0].Rows[0];
			row["IDselected"] = this.idselected.Value;
            row["IDselectedString"] = this.idselectedString.Value;
			row["znacka"] = this.znacka.Value;
			row["parString"] = this.parString.Value;
			row["fillCol"] = this.fillCol.Value;

			base.SaveDataSet(dsM);
		}

		#endregion


		#region public method

		public void NaplnTempTabulku(string[] sData)
		{
            // The overloads fill in defaults one step at a time: field IDselected, clearing before
            // filling on, no mark, and clearing not limited to the mark. The last overload passes
            // all of them with this session's id to the proxy.
            NaplnTempTabulku(sData, "IDselected");
		}

        public void NaplnTempTabulku(string[] sData, string sField)
        {
            NaplnTempTabulku(sData, sField, true);
        }

        public void NaplnTempTabulku(string[] sData, string sField, bool vymazatPredNaplnenim)
        {
            NaplnTempTabulku(sData, sField, vymazatPredNaplnenim,null);
        }
		public void NaplnTempTabulku(string[] sData, string sField, bool vymazatPredNaplnenim,string znacka)
		{
			NaplnTempTabulku(sData, sField, vymazatPredNaplnenim, znacka,false);
		}
		public void NaplnTempTabulku(string[] sData,string sField,bool vymazatPredNaplnenim ,string znacka, bool vymazatJenZnacku)
        {
			cTempTabulkaSingl_Proxy.NaplnTempTabulku(this.SessionId, sData, sField, vymazatPredNaplnenim, znacka, vymazatJenZnacku);
        }
		

        public void DeleteZnacka(string znacka)
        {
            DeleteZnacka(znacka, false);
        }
		
		public void DeleteZnacka(string znacka,bool like)
		{
			// With like false the mark is sent under the parameter name znacka, otherwise under
			// znackaLike; the procedure receives exactly one of the two.
			System.Collections.Hashtable ht = new System.Collections.Hashtable();
			if (like==false)
			   ht.Add("znacka", znacka);
			else
				ht.Add("znackaLike", znacka);

			cBaseDataCommunication.SpustSQLProceduru("dsp_cTemp_delete", this.SessionId, null,ht);
		} 

		#endregion

	}
}
