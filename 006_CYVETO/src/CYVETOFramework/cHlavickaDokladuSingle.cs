/*
 * Saves a document header together with its line rows as one database transaction, and can
 * hard-delete all stored lines of a header. SaveAll first sorts the rows of a DataTable into
 * objects to update (ids that load from the database), to insert (no id, or an id that does not
 * load) and to delete (stored ids absent from the table); only then does it open the transaction,
 * save the header, delete, and save lines in one or more passes. Both steps iterate the table in
 * the same order, which is how queued inserts are matched back to table rows.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.Prizpusobeni;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.CYVETOFramework.Exceptions;


namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// Summary description for cHlavickaDokladuSingle.
	/// </summary>
	[ServerSide(ServerMode.Minimize)]
	internal class cHlavickaDokladuSingle : cBaseForSingl
	{

		public cHlavickaDokladuSingle()
		{
		}


        //***************************************
        //
        //   Ulozeni celeho okna najednou
        //
        //***************************************

        [MethodSinglAttribute()]
        public string SaveAll(cHlavickaDokladuSmall hlavicka, DataTable dt)
        {
            string id = hlavicka.ID;

            // Runs before any row is read and before the transaction is opened.
            hlavicka.BeforeTransactionSave();

            // A new header gets its GUID before the lines are prepared, because each line is
            // filled with hlavicka.ID and must point to the final id.
            if (hlavicka.JeToNovyObjekt && String.IsNullOrEmpty(hlavicka.ID))
            {
                hlavicka.ID = Guid.NewGuid().ToString();
            }


            Hashtable poleObjektuProInsert = null;
            Hashtable poleObjektuProUpdate = null;
            ArrayList poleObjektuProDelete = null;

            string[] poleIDzDB = hlavicka.VratPoleIDRadkuzDB();

            naplnHTProSaveRadku(hlavicka, dt, poleIDzDB, ref poleObjektuProInsert, ref poleObjektuProUpdate
              , ref poleObjektuProDelete);

		
			// Loading rows for classification happens above, outside the transaction; only saves
			// and deletes run inside it.
			hlavicka.BeginTransaction();

			try
			{
                hlavicka.ServerSave();
				if (dt != null)
				{
                    ulozRadkyZPole(hlavicka, dt, ref poleObjektuProInsert, ref poleObjektuProUpdate, ref poleObjektuProDelete);
				}

                hlavicka.BeforeTransactionCommit();
				hlavicka.CommitTransaction();
			}
			catch (SqlException ex)
			{
				hlavicka.RollbackTransaction();
                // A SQL error is rolled back first, then a duplicate header code becomes
                // DuplicitaHlavickyException and any other SQL error is rethrown; other exceptions
                // are rolled back and rethrown as they are.
                if (hlavicka.JeDuplicitaHlavicky(ex))
                {
                    throw new DuplicitaHlavickyException("Zadaný kód hlavičky již existuje.");
                }
                else
                {
                    throw ex;
                }
			}
			catch (Exception)
			{
				hlavicka.RollbackTransaction();
				throw;
            }

			return hlavicka.ID;
        }

        private void naplnHTProSaveRadku(cHlavickaDokladuSmall hlavicka, DataTable dt, string[] poleIDzDB
            , ref Hashtable poleObjektuProInsert, ref Hashtable poleObjektuProUpdate
            , ref ArrayList poleObjektuProDelete)
        {
            cRadekDokladuSmall radek = null;
            // With a null or empty table no insert or update objects are made, so every stored
            // line id ends up in the delete list below.
            if (dt != null && dt.Rows.Count > 0)
            {
                int cisloRadku = 1;
                string id = null;

                foreach (DataRow dr in dt.Rows)
                {
                    radek = null;
                    id = null;

                    // Each table row gets a fresh line object from the header's VratRadek, reset
                    // to defaults and linked to the header.
                    hlavicka.VratRadek(out radek);
                    radek.DataVychozi();
                    radek.Hlavicka = hlavicka;
                    bool vrrData = false;
                    if (dr["id"] != null && dr["id"] != DBNull.Value)
                    {
                        // Ids are trimmed and lowercased so they match the lowercased keys used
                        // later; two table rows with the same id make Hashtable.Add throw
                        // ArgumentException before any transaction starts.
                        id = dr["id"].ToString().Trim().ToLower();
                        if (!String.IsNullOrEmpty(id))
                        {
                            try
                            {
                                radek.ServerLoad(id);
                                radek.FillRadekzdRow(dr, hlavicka.ID, cisloRadku);
                                radek.BeforeTransactionSave();
                                if (poleObjektuProUpdate == null)
                                {
                                    poleObjektuProUpdate = new Hashtable();
                                }
                                poleObjektuProUpdate.Add(id, radek);

                            }
                            catch (IndexOutOfRangeException)
                            {
                                // A stored id that cannot be loaded throws
                                // IndexOutOfRangeException; the line is reset and treated as new,
                                // so it is inserted instead of updated.
                                vrrData = true;
                                radek.Reset();
                            }
                        }
                    }
                    if (String.IsNullOrEmpty(id) || vrrData) 
                    {
                        radek.FillRadekzdRow(dr, hlavicka.ID, cisloRadku);
                        radek.BeforeTransactionSave();
                        if (poleObjektuProInsert == null)
                        {
                            poleObjektuProInsert = new Hashtable();
                        }
                        // Insert keys are 0, 1, 2 in table order, which ulozRadkyZPole relies on
                        // when it takes them back with its adrInseRow counter.
                        poleObjektuProInsert.Add(poleObjektuProInsert.Count, radek);
                    }

                    radek = null;
                    // Line numbers start at 1 and step by IncCisloRadku; with a step of 10 the
                    // rows get 1, 11, 21.
                    cisloRadku = cisloRadku + hlavicka.IncCisloRadku;
                }

            }

            radek = null;

            if (poleIDzDB != null && poleIDzDB.Length > 0)
            {
                foreach (string idRadku in poleIDzDB)
                {
                    if (!String.IsNullOrEmpty(idRadku))
                    {
                        // A stored line whose lowercased id was not queued for update is loaded
                        // and queued for deletion.
                        if (poleObjektuProUpdate == null || !(poleObjektuProUpdate.ContainsKey(idRadku.ToLower())))
                        {
                            radek = null;
                            hlavicka.VratRadek(out radek);
                            radek.DataVychozi();
                            radek.Hlavicka = hlavicka;
                            radek.ServerLoad(idRadku);
                            if (poleObjektuProDelete == null)
                            {
                                poleObjektuProDelete = new ArrayList();
                            }
                            poleObjektuProDelete.Add(radek);
                            radek = null;
                        }
                    }
                }
            }
            radek = null;
        }

        private void ulozRadkyZPole(cHlavickaDokladuSmall hlavicka, DataTable dt
            , ref Hashtable poleObjektuProInsert, ref Hashtable poleObjektuProUpdate
            , ref ArrayList poleObjektuProDelete)
        {
            cRadekDokladuSmall radek = null;

            // Deletes run before any line is saved.
            if (poleObjektuProDelete != null && poleObjektuProDelete.Count > 0)
            {
                foreach (object obj in poleObjektuProDelete)
                {
                    radek = (cRadekDokladuSmall)obj;
                    radek.ServerHardDelete();
                }
                poleObjektuProDelete.Clear();
            }
            radek = null;
            poleObjektuProDelete = null;

            string id = null;
            int adrInseRow = 0;
            // At least one pass over the table is made even if PocetCykluVSaveAll is zero or
            // negative.
            int pocetCyklu = Math.Max(((cHlavickaDokladuSmall) hlavicka).PocetCykluVSaveAll, 1);
            for (int cyklus = 0; cyklus < pocetCyklu; cyklus++)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    radek = null;
                    if (dr["id"] != null && dr["id"] != DBNull.Value)
                    {
                        id = dr["id"].ToString().Trim().ToLower();
                        if (!String.IsNullOrEmpty(id) && poleObjektuProUpdate != null && poleObjektuProUpdate.ContainsKey(id))
                        {
                            radek = (cRadekDokladuSmall)poleObjektuProUpdate[id];
                            // The update object is dropped only on the last pass, so earlier
                            // passes can find it again.
                            if (cyklus == pocetCyklu - 1)
                            {
                                poleObjektuProUpdate.Remove(id.ToLower());
                            }
                        }
                    }
                    if (radek == null)
                    {
                        // A row with no matching update object takes the next queued insert; this
                        // expects the table rows to be the same and in the same order as when the
                        // queue was built.
                        radek = (cRadekDokladuSmall)poleObjektuProInsert[adrInseRow];
                        poleObjektuProInsert.Remove(adrInseRow);
                        if (poleObjektuProInsert.Count == 0)
                        {
                            poleObjektuProInsert = null;
                        }
                        adrInseRow++;
                    }
                    radek.AktualniCyklVSaveAll = cyklus;
                    radek.ServerSave();
                    // After the first of several passes, the new line's id is written back into
                    // the table row (the caller's table keeps it) and the object is queued under
                    // that id, so later passes update it. Example with two passes: an id-less row
                    // takes insert 0 in pass 0, gets its id, and in pass 1 is found in the update
                    // table and saved again with AktualniCyklVSaveAll 1.
                    if (cyklus == 0 && cyklus != pocetCyklu - 1)
                    {
                        id = radek.ID.Trim().ToLower();
                        dr["id"] = id;
                        if (poleObjektuProUpdate == null)
                        {
                            poleObjektuProUpdate = new Hashtable();
                        }

                        if (poleObjektuProUpdate.ContainsKey(id))
                        {
                            poleObjektuProUpdate[id] = radek;
                        }
                        else
                        {
                            poleObjektuProUpdate.Add(id, radek);
                        }
                    }
                }
            }

            radek = null;

            if (poleObjektuProUpdate != null && poleObjektuProUpdate.Count > 0)
            {
                poleObjektuProUpdate.Clear();
            }
            poleObjektuProUpdate = null;

            if (poleObjektuProInsert != null && poleObjektuProInsert.Count > 0)
            {
                poleObjektuProInsert.Clear();
            }
            poleObjektuProInsert = null;
            
        }

        [MethodSinglAttribute()]
        public void HardDeleteRadky(cHlavickaDokladuSmall hlavicka, string guid)
        {
            hlavicka.BeforeTransactionSave();

            string[] poleIDzDB = hlavicka.VratPoleIDRadkuzDB();

            if (poleIDzDB != null && poleIDzDB.Length > 0)
            {
                ArrayList poleObjektuProDelete = null;
                Hashtable dummy = null;

                // With a null table every stored line id goes to the delete list; the same dummy
                // variable serves as both insert and update table, and neither is filled.
                naplnHTProSaveRadku(hlavicka, null, poleIDzDB, ref dummy, ref dummy, ref poleObjektuProDelete);

                // The transaction is opened only when the header has stored lines; with none the
                // method returns after BeforeTransactionSave.
                hlavicka.BeginTransaction();
                try
                {
                    cRadekDokladuSmall radek = null;
                    foreach (object obj in poleObjektuProDelete)
                    {
                        radek = (cRadekDokladuSmall) obj;
                        radek.ServerHardDelete(radek.ID);
                    }
                    radek = null;
                    hlavicka.CommitTransaction();
                }
                catch (Exception)
                {
                    hlavicka.RollbackTransaction();
                    throw;
                }
            }
        }




	}
}
