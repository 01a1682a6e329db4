/*
 * Maps one project record, the object the base helpers call "_eProjekt", onto typed fields and
 * persists it together with an optional participant and six kinds of child records. Loading runs
 * LoadDataset and then DataDoBussines, which copies row 0 into the fields. Saving runs
 * ProvazatSUcastnikem, then DataDoDT, which copies the fields back into row 0, then SaveDataSet,
 * then the participant and the children, all inside one transaction. The child-aware save then
 * collects the history items of the participant and the children, relabels them and stores them
 * under the change number set in UpravHistoryPredSave. Every data property is gated by
 * column-level read and write checks.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Base;
using CYVETO.EDS.Ciselniky;

namespace CYVETO.EDS.Akce
{
	/// <summary>
	/// One project row with its loaded values. Persistence goes through base helpers (LoadDataset,
	/// FillEmpty, SaveDataSet, BeginTransaction/CommitTransaction/RollbackTransaction) keyed by
	/// SQLObjectName. The parameterless ServerSave writes only the row and the participant. The
	/// internal overload also handles child arrays and history.
	/// </summary>
	[Serializable]
	public class cProjekt : cIsprofinAkceCommunication
	{
		/// <summary>
		/// Participant saved together with the project; null means no participant is written.
		/// ServerLoadKomplet always replaces it with a new instance, and ProvazatSUcastnikem links
		/// its ID into eProjektUcastnik_ID before the row is built.
		/// </summary>
		private cProjektUcastnik ucastnik = null;
        /// <summary>
        /// Change number stamped on every history item that serverSaveHistory writes. Only
        /// UpravHistoryPredSave assigns it, so until that runs on this instance the value is 0.
        /// </summary>
        private int poradoveCisloZmeny = 0;
        /// <summary>
        /// Read only by the child-aware ServerSave and passed on to the participant's save. False
        /// builds the row from an empty dataset. True starts from the stored row, so columns
        /// DataDoDT does not write keep their database values.
        /// </summary>
        private bool ulozVsechno = false;

		#region "DataMembers"
		/// <summary>
		/// Each field mirrors the column of the same name. DataDoBussines fills the fields
		/// directly, without access checks, and DataDoDT writes them back, except ptyp and
		/// lastVersion, which are only read.
		/// </summary>
		private DBGuid	kodyka_ID;
		private DBString	typ;
		private DBGuid	eKodyPrioritaProjektu_ID;
		private DBGuid	eKodyFunkceStatu1u_ID;
		private DBGuid	eKodyFunkceStatu_ID;
		private DBGuid	eKodyCinnosti_ID;
		/// <summary>
		/// DataDoDT writes this to the row only when it is not null, so a null leaves whatever the
		/// starting row already holds.
		/// </summary>
		private DBString	cisloZadosti;
		/// <summary>
		/// The CisloEDS setter keeps only 13-character values, but DataDoBussines assigns the field
		/// directly and so bypasses that rule.
		/// </summary>
		private DBString	cisloEDS;
		private DBString	strukturalniFond;
		private DBInt	rok;
		private DBString	priorita;
		private DBString	prioritaII;
		/// <summary>
		/// If still null when DataDoDT runs, it is filled from the Kodyka_ID property before the
		/// row is written.
		/// </summary>
		private DBGuid	trankap_ID;
		private DBGuid	tranStredisko_ID;
		private DBString	nazev;
		private DBString	typDokumentu;
		private DBString	ulice;
		private DBString	cisloEvidencni;
		private DBString	cisloPopisne;
		private DBString	cisloOrientacni;
		private DBString	obec;
		private DBString	dorucovaciPosta;
		private DBGuid	eKodyUzemi_ID;
		private DBString	linie;
		private DBString	psc;
		private DBGuid	cStat_id;
		private DBString	formaDotace;
		private DBGuid	eKodyOdvetvoveTrideni_ID;
		private DBDateTime	datumVypracovani;
		/// <summary>
		/// Overwritten with the server's current time on every DataDoDT call, so a value set
		/// through the property lasts only until the next save or export.
		/// </summary>
		private DBDateTime	datumZapisu;
		private DBString	vypracoval;
		private DBString	vstupNaZaklade;
		private DBString	individualni;
		private DBGuid	eKodySKP_ID;
		private DBInt	vychoziRokIndikatoru;
		private DBInt	cilovyRokIndikatoru;
		private DBGuid	cStredisko_ID;
		private DBGuid	cMena_id;
		private DBDecimal	kurzPrijeti;
		private DBDecimal	kurzPrislibu;
		private DBDecimal	kurzRozhodnuti;
		private DBDecimal	kurzVyhodnoceni;
		private DBString	dispBilance;
		private DBString	deMinimis;
		private DBGuid	eKodyTypuProjektu_ID;
		private DBInt	zacatek;
		private DBInt	konec;
		private DBString	projektEDS;
		/// <summary>
		/// Together with eNavrhRozpoctu_ID this is the proposal/lock pair that PridejDoNavrhu sets
		/// and VyradZNavrhu clears as a unit.
		/// </summary>
		private DBGuid	zamklUzivatel_ID;
		private DBString	evidCis;
		private DBGuid	rezervaUni1;
		private DBGuid	cRSPKodyUcel_id;
		private DBString	rezerva1;
		private DBString	rezerva2;
		/// <summary>
		/// Link to the participant row. ProvazatSUcastnikem fills it from the participant's ID only
		/// while it is null, and ServerLoadKomplet loads the participant only when it is set.
		/// </summary>
		private DBGuid	eProjektUcastnik_ID;
		private DBGuid	kamarad_ID;
		private DBGuid	eNavrhRozpoctu_ID;
		private DBString	stav;
		/// <summary>
		/// ptyp and lastVersion are loaded by DataDoBussines but never written by DataDoDT, and
		/// their properties have no setter. The ptyp column is also marked read-only in
		/// SetReadonlyColumns.
		/// </summary>
		private DBString	ptyp;
		private DBInt	lastVersion;
		#endregion

        /// <summary>
        /// Plain access with no column checks, unlike the data properties. Setting null makes both
        /// ServerSave variants skip the participant entirely.
        /// </summary>
        public cProjektUcastnik Ucastnik
        {
            get { return ucastnik; }
            set { ucastnik = value; }
        }

        /// <summary>
        /// The parameterless ServerSave ignores this and always starts from an empty dataset.
        /// </summary>
        public bool UlozVsechno
        {
            get { return ulozVsechno; }
            set { ulozVsechno = value; }
        }

        /// <summary>
        /// Neither constructor loads data; ServerLoad, ServerLoadKomplet or
        /// NastavPropertyDleSouboru must follow to fill the fields from a row.
        /// </summary>
        public cProjekt() : base()
        {}

        public cProjekt(DBGuid sId) : base(sId)
        { }

		/// <summary>
		/// Tries to attach the project to the proposal ENavrhRozpoctu_ID and lock it for
		/// ZamklUzivatel_ID, in memory only; a later ServerSave persists the result. The checks run
		/// in order. A project already in any proposal, even the same one, yields ErrVJinemNavrhu.
		/// Otherwise an existing lock yields ErrUzamcen. Otherwise both IDs are stored and OK is
		/// returned. For example, a project with no proposal but a lock owner returns ErrUzamcen
		/// and nothing changes.
		/// </summary>
		public VysledekNavrhuEnum PridejDoNavrhu(DBGuid ZamklUzivatel_ID, DBGuid ENavrhRozpoctu_ID)
		{
			VysledekNavrhuEnum v = VysledekNavrhuEnum.OK;
			// Tests the fields, not the properties, so column access rules do not influence the
			// outcome.
			if(!eNavrhRozpoctu_ID.IsNull)
			{
				v = VysledekNavrhuEnum.ErrVJinemNavrhu;
			}
			else if(!zamklUzivatel_ID.IsNull)
			{
				v = VysledekNavrhuEnum.ErrUzamcen;
			}
			else
			{
				this.eNavrhRozpoctu_ID = ENavrhRozpoctu_ID;
				this.zamklUzivatel_ID = ZamklUzivatel_ID;
			}
			return v;
		}

		/// <summary>
		/// Clears proposal and lock together, but only when a proposal is set; a lock with no
		/// proposal is left as it is. Like PridejDoNavrhu, this changes only memory.
		/// </summary>
		public void VyradZNavrhu()
		{
			if(!eNavrhRozpoctu_ID.IsNull)
			{
				// Casting null to string selects DBGuid's conversion from string, the same
				// conversion DataDoBussines uses when it loads values.
				this.eNavrhRozpoctu_ID = (string)null;
				this.zamklUzivatel_ID = (string)null;
			}
		}

		/// <summary>
		/// Returns the raw field, bypassing the access check that the ENavrhRozpoctu_ID property
		/// applies. A null value means the project belongs to no proposal.
		/// </summary>
		public DBGuid JsemVNavrhu()
		{
			return eNavrhRozpoctu_ID;
		}

		#region "SQLObjectName"
		/// <summary>
		/// Object name the base helpers use to load and save this record.
		/// GetDataProUlozeniDoSouboru also uses it as the exported table's name.
		/// </summary>
		public override string SQLObjectName
		{
			get	{return "_eProjekt";}
		}
		#endregion

        /// <summary>
        /// Loads only the project row and leaves ucastnik as it was; use ServerLoadKomplet when the
        /// participant must be loaded too.
        /// </summary>
        public override void ServerLoad(string Guid)
        {
            ServerLoadZaklad(Guid);
        }

        /// <summary>
        /// Loads the row and then always replaces the participant. When no participant is linked,
        /// the new instance stays unloaded, and a later ServerSave writes it as a new participant
        /// and links its ID.
        /// </summary>
        public void ServerLoadKomplet(string Guid)
        {
            ServerLoadZaklad(Guid);
        
            // Created unconditionally, so Ucastnik is not null after this call even for a project
            // without a participant.
            this.ucastnik = new CYVETO.EDS.Akce.cProjektUcastnik(this.SessionId);
            if (!this.eProjektUcastnik_ID.IsNull)
            {
                // The participant is loaded by the stored link ID, not looked up by project ID.
                this.ucastnik.ServerLoad(this.eProjektUcastnik_ID.ToString());
            }
        
        }

		/// <summary>
		/// Reads the dataset for the given ID and copies row 0 of its first table into the fields.
		/// A result with no rows makes the Rows[0] access in DataDoBussines throw.
		/// </summary>
		public void ServerLoadZaklad(string Guid)
		{

			DataSet data = LoadDataset(Guid);
			DataDoBussines(data.Tables[0]);
		}

        /// <summary>
        /// Returns the current values as a one-row table named after SQLObjectName;
        /// NastavPropertyDleSouboru reads such a table back. The values go into row 0 of vzor, or
        /// of a copy of an empty dataset's table when vzor is null. Because DataDoDT stamps
        /// datumZapisu and may fill trankap_ID, exporting also changes this object.
        /// </summary>
        public DataTable GetDataProUlozeniDoSouboru(DataTable vzor)
        {
            if (vzor == null)
            {
                DataSet prazdnaData = FillEmpty();
                // Copy yields a table detached from its dataset, which can be renamed and returned
                // on its own. DataDoDT still needs a row at index 0 in it.
                vzor = prazdnaData.Tables[0].Copy();
            }
            DataDoDT(vzor);
            vzor.TableName = SQLObjectName;            
            return vzor;
            
        }

        /// <summary>
        /// Fills the fields from a table shaped like DataDoBussines expects. ID is read from the
        /// table too, so a following save targets the ID that the table carries.
        /// </summary>
        public void NastavPropertyDleSouboru(DataTable data)
        {
            DataDoBussines(data);
        }

		/// <summary>
		/// Copies row 0 into the fields by turning each cell into a string and letting the DB
		/// wrapper types convert it. A DBNull cell becomes an empty string first. Fields are
		/// assigned directly, so access rules and the CisloEDS length rule are skipped. Every
		/// listed column must exist, or the indexer throws.
		/// </summary>
		private void DataDoBussines(DataTable data)
		{
			kodyka_ID = data.Rows[0]["kodyka_ID"].ToString();
			typ = data.Rows[0]["typ"].ToString();
			eKodyPrioritaProjektu_ID = data.Rows[0]["eKodyPrioritaProjektu_ID"].ToString();
			eKodyFunkceStatu1u_ID = data.Rows[0]["eKodyFunkceStatu1u_ID"].ToString();
			eKodyFunkceStatu_ID = data.Rows[0]["eKodyFunkceStatu_ID"].ToString();
			eKodyCinnosti_ID = data.Rows[0]["eKodyCinnosti_ID"].ToString();
			cisloZadosti = data.Rows[0]["cisloZadosti"].ToString();
			cisloEDS = data.Rows[0]["cisloEDS"].ToString();
			strukturalniFond = data.Rows[0]["strukturalniFond"].ToString();
			rok = data.Rows[0]["rok"].ToString();
			priorita = data.Rows[0]["priorita"].ToString();
			prioritaII = data.Rows[0]["prioritaII"].ToString();
			trankap_ID = data.Rows[0]["trankap_ID"].ToString();
			dispBilance = data.Rows[0]["dispBilance"].ToString();
			tranStredisko_ID = data.Rows[0]["tranStredisko_ID"].ToString();
			nazev = data.Rows[0]["nazev"].ToString();
			typDokumentu = data.Rows[0]["typDokumentu"].ToString();
			ulice = data.Rows[0]["ulice"].ToString();
			cisloEvidencni = data.Rows[0]["cisloEvidencni"].ToString();
			cisloPopisne = data.Rows[0]["cisloPopisne"].ToString();
			cisloOrientacni = data.Rows[0]["cisloOrientacni"].ToString();
			obec = data.Rows[0]["obec"].ToString();
			dorucovaciPosta = data.Rows[0]["dorucovaciPosta"].ToString();
			eKodyUzemi_ID = data.Rows[0]["eKodyUzemi_ID"].ToString();
			linie = data.Rows[0]["linie"].ToString();
			psc = data.Rows[0]["psc"].ToString();
			cStat_id = data.Rows[0]["cStat_id"].ToString();
			formaDotace = data.Rows[0]["formaDotace"].ToString();
			eKodyOdvetvoveTrideni_ID = data.Rows[0]["eKodyOdvetvoveTrideni_ID"].ToString();
			datumVypracovani = data.Rows[0]["datumVypracovani"].ToString();
			datumZapisu = data.Rows[0]["datumZapisu"].ToString();
			vypracoval = data.Rows[0]["vypracoval"].ToString();
			vstupNaZaklade = data.Rows[0]["vstupNaZaklade"].ToString();
			individualni = data.Rows[0]["individualni"].ToString();
			eKodySKP_ID = data.Rows[0]["eKodySKP_ID"].ToString();
			vychoziRokIndikatoru = data.Rows[0]["vychoziRokIndikatoru"].ToString();
			cilovyRokIndikatoru = data.Rows[0]["cilovyRokIndikatoru"].ToString();
			cStredisko_ID = data.Rows[0]["cStredisko_ID"].ToString();
			cMena_id = data.Rows[0]["cMena_id"].ToString();
			kurzPrijeti = data.Rows[0]["kurzPrijeti"].ToString();
			kurzPrislibu = data.Rows[0]["kurzPrislibu"].ToString();
			kurzRozhodnuti = data.Rows[0]["kurzRozhodnuti"].ToString();
			kurzVyhodnoceni = data.Rows[0]["kurzVyhodnoceni"].ToString();
			deMinimis = data.Rows[0]["deMinimis"].ToString();
			eKodyTypuProjektu_ID = data.Rows[0]["eKodyTypuProjektu_ID"].ToString();
			zacatek = data.Rows[0]["zacatek"].ToString();
			konec = data.Rows[0]["konec"].ToString();
			projektEDS = data.Rows[0]["projektEDS"].ToString();
			zamklUzivatel_ID = data.Rows[0]["zamklUzivatel_ID"].ToString();
			evidCis = data.Rows[0]["evidCis"].ToString();
			rezervaUni1 = data.Rows[0]["rezervaUni1"].ToString();
			cRSPKodyUcel_id = data.Rows[0]["cRSPKodyUcel_id"].ToString();
			rezerva1 = data.Rows[0]["rezerva1"].ToString();
			rezerva2 = data.Rows[0]["rezerva2"].ToString();
			// The record's ID is taken from the row as well, so loading from any table also
			// decides which record the next save writes.
			this.ID = data.Rows[0]["ID"].ToString();
			eProjektUcastnik_ID = data.Rows[0]["eProjektUcastnik_ID"].ToString();
			kamarad_ID = data.Rows[0]["kamarad_ID"].ToString();
			eNavrhRozpoctu_ID = data.Rows[0]["eNavrhRozpoctu_ID"].ToString();
			stav = data.Rows[0]["stav"].ToString();
			ptyp = data.Rows[0]["ptyp"].ToString();
			lastVersion = data.Rows[0]["lastVersion"].ToString();
		}

		/// <summary>
		/// Saves only the project row and the participant, without children and without the history
		/// step of the internal overload. An empty ID or Guid.Empty is first replaced by a new GUID
		/// so the row gets a fresh key.
		/// </summary>
		public override void ServerSave()
		{
            if (String.IsNullOrEmpty(this.ID) || this.ID == System.Guid.Empty.ToString())
            {
                this.ID = System.Guid.NewGuid().ToString();
            }
			// Must precede DataDoDT: it may set eProjektUcastnik_ID, which DataDoDT copies into
			// the row.
			this.ProvazatSUcastnikem();
			// Always starts from an empty dataset, so columns DataDoDT leaves alone (cisloZadosti
			// when null, ptyp, lastVersion) keep whatever the FillEmpty row holds.
			CYVETO.Sys.Data.DataSetMain data = FillEmpty();

			this.DataDoDT(data.Tables[0]);
			try
			{
				// Project row and participant share one transaction, so a failure in either rolls
				// back both.
				base.BeginTransaction();
				base.SaveDataSet(data);
				if (this.ucastnik != null)
				{
					this.ucastnik.ServerSave();
				}
				base.CommitTransaction();
			}
			catch (Exception)
			{
				// Reset runs before the rollback, and throw; rethrows the original exception with
				// its stack trace intact.
				this.Reset();
				base.RollbackTransaction();
				throw;
			}
		}

		/// <summary>
		/// poradoveCisloZmeny is taken from the first item, or is the next change number when only
		/// the children changed. It is reused for every item written later by serverSaveHistory.
		/// The properties removed here are not logged as project changes.
		/// </summary>
		public override void UpravHistoryPredSave(ref SmallHistoricItemCollection history)
		{
            poradoveCisloZmeny = history.Items != null ? history.Items[0].PoradoveCisloZmeny : SmallHistoricObjectUtils.GetPosledniZmena(this) + 1;
            history.RemoveItem("eProjekt_ID");
			history.RemoveItem("DatumZapisu");
			history.RemoveItem("Ucastnik");
			history.RemoveItem("TypDokumentu");
            history.RemoveItem("UlozVsechno");
            history.RemoveItem("CisloZadosti");
		
			// The base implementation runs after the removals, so it receives the trimmed
			// collection.
			base.UpravHistoryPredSave(ref history);
		}

        /// <summary>
        /// Saves the project, its participant and six child arrays in one transaction, then writes
        /// the combined history in a second one, and returns the project ID. Any array may be null
        /// or empty. Each child is pointed at this project, then hard-deleted if marked Deleted or
        /// saved otherwise. A SqlException whose message starts with "Snaha změnit hodnotu" is
        /// replaced by SnahaZmenitHodnotuException.
        /// </summary>
        internal string ServerSave(cHarmonogram[] harmonogramy, cParametr[] parametry, cCil[] cile, cBilance[] bilance, cIndikator[] indikatory, cPoznamka[] poznamky)
        {
            // Same key rule as the parameterless ServerSave; the ID must exist before the
            // participant and the children are pointed at it below.
            if (String.IsNullOrEmpty(this.ID) || this.ID == System.Guid.Empty.ToString())
            {
                this.ID = System.Guid.NewGuid().ToString();
            }

            // Runs before DataDoDT for the same reason as in the parameterless ServerSave.
            this.ProvazatSUcastnikem();

            // Deletion entries are built before any child is deleted or saved, from each deleted
            // child's GetRowString. They are held apart and written only by serverSaveHistory
            // after commit.
            CYVETO.CYVETOFramework.SmallHistoricItemCollection hICMazani = this.smazaneZaznamyDoHistorie(harmonogramy, parametry, cile, bilance, indikatory, poznamky);

            Sys.Data.DataSetMain data = null;
            // With UlozVsechno the stored row is the starting point, so columns DataDoDT does not
            // write keep their database values; otherwise the FillEmpty row is used.
            if (this.UlozVsechno == false)
            {
                data = this.FillEmpty();
            }
            else
            {
                data = this.LoadDataset(this.ID);
            }

            // A project not yet stored loads no row, so this falls back to FillEmpty to give
            // DataDoDT the row 0 it needs.
            if (data.Tables[0].Rows.Count == 0)
            {
                data = this.FillEmpty();
            }

            DataDoDT(data.Tables[0]);
    
            base.BeginTransaction();
            try
            {
                base.SaveDataSet(data);
     
                // Emptied right after the project row is saved. serverSaveHistory later refills it
                // only with participant, child and deletion entries.
                this.HistoricItemCollection.Clear();
                if (this.ucastnik != null)
                {
                    // The participant receives the same UlozVsechno choice as the project row.
                    this.ucastnik.ServerSave(this.UlozVsechno);
                }
                if (harmonogramy != null && harmonogramy.Length > 0)
                {
                    foreach (cHarmonogram h in harmonogramy)
                    {
                        // Each child gets this project's ID before its delete or save, so children
                        // of a brand-new project receive the ID generated at the top of this
                        // method.
                        h.EProjekt_ID = this.ID;
                        if (h.Deleted)
                        {
                            h.ServerHardDelete();
                        }
                        else
                        {
                            h.ServerSave();
                        }
                    }
                }
                // Parameters use two passes: every deletion first, then every save, so nothing is
                // inserted or updated while a deleted parameter is still stored. Schedules, goals,
                // balances and notes instead delete or save item by item in array order.
                if (parametry != null && parametry.Length > 0)
                {
                    foreach (cParametr prm in parametry)
                    {
                        prm.EProjekt_ID = this.ID;
                        if (prm.Deleted)
                        {
                            prm.ServerHardDelete();
                        }
                    }
                    foreach (cParametr prm in parametry)
                    {
                        if (!prm.Deleted)
                        {
                            prm.ServerSave();
                        }
                    }
                }
                if (cile != null && cile.Length > 0)
                {
                    foreach (cCil c in cile)
                    {
                        c.EProjekt_ID = this.ID;
                        if (c.Deleted)
                        {
                            c.ServerHardDelete();
                        }
                        else
                        {
                            c.ServerSave();
                        }
                    }
                }
                if (bilance != null && bilance.Length > 0)
                {
                    foreach (cBilance b in bilance)
                    {
                        b.EProjekt_ID = this.ID;
                        if (b.Deleted)
                        {
                            b.ServerHardDelete();
                        }
                        else
                        {
                            b.ServerSave();
                        }

                    }
                }
                // Indicators use the same delete-all-then-save-all order as parameters.
                if (indikatory != null && indikatory.Length > 0)
                {
                    foreach (cIndikator i in indikatory)
                    {
                        i.EProjekt_ID = this.ID;
                        if (i.Deleted)
                        {
                            i.ServerHardDelete();
                        }

                    }
                    foreach (cIndikator i in indikatory)
                    {
                        if (!i.Deleted)
                        {
                            i.ServerSave();
                        }
                    }

                }
                if (poznamky != null && poznamky.Length > 0)
                {
                    foreach (cPoznamka p in poznamky)
                    {
                        p.EProjekt_ID = this.ID;
                        if (p.Deleted)
                        {
                            p.ServerHardDelete();
                        }
                        else
                        {
                            p.ServerSave();
                        }

                    }
                }
                // History is written only after the data commit, in a transaction of its own, but
                // still inside this try, so an exception there also reaches the catch blocks
                // below.
                base.CommitTransaction();
                this.serverSaveHistory(hICMazani, harmonogramy, parametry, cile, bilance, indikatory, poznamky);
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                this.Reset();
                base.RollbackTransaction();
                // The prefix is compared literally, so a message in other wording or another
                // language passes through as the original SqlException.
                if (e.Message.StartsWith("Snaha změnit hodnotu"))
                {
                    throw new CYVETO.EDS.Base.SnahaZmenitHodnotuException();
                }
                else
                {
                    throw;
                }
            }
            catch
            {
                // Any non-SQL exception is handled like the parameterless ServerSave: reset, roll
                // back and rethrow unchanged.
                this.Reset();
                base.RollbackTransaction();
                throw;
            }

            // Returns the ID, which may have been generated above, so the caller of a new project
            // learns its key here.
            return this.ID;
        }

        /// <summary>
        /// Builds one list from the participant's items, each child's items and the deletion
        /// entries, then saves every item in one transaction. Each item's Property gets a section
        /// prefix, and code-list IDs are replaced by readable codes. Items are changed in place, so
        /// the children's own collections end up holding the prefixed, translated values. Running
        /// this twice over the same objects would prefix them twice.
        /// </summary>
        private void serverSaveHistory(CYVETO.CYVETOFramework.SmallHistoricItemCollection hICMazani, cHarmonogram[] harmonogramy, cParametr[] parametry, cCil[] cile, cBilance[] bilance, cIndikator[] indikatory, cPoznamka[] poznamky)
        {
            // Starts from empty so items left from an earlier save on this instance are not
            // written again.
            this.HistoricItemCollection.Clear();
            
            if (this.ucastnik != null && this.ucastnik.HistoricItemCollection != null && this.ucastnik.HistoricItemCollection.Items != null)
            {                
                foreach (CYVETO.CYVETOFramework.SmallHistoricItem hI in this.ucastnik.HistoricItemCollection.Items)
                {
                    switch (hI.Property)
                    {
                        // Old and new values hold code-list IDs. Each non-null value is loaded
                        // into one shared cKodyUzemi and replaced by its KodUzemi, so IDs whose
                        // rows carry codes A and B become A and B. Null values stay null.
                        case "EKodyUzemi_ID":
                            Ciselniky.cKodyUzemi ku = new Ciselniky.cKodyUzemi(this.SessionId);
                            if (hI.StaraHodnota != null)
                            {
                                ku.ServerLoad(hI.StaraHodnota.ToString());
                                hI.StaraHodnota = ku.KodUzemi;
                            }
                            if (hI.NovaHodnota != null)
                            {
                                ku.ServerLoad(hI.NovaHodnota.ToString());
                                hI.NovaHodnota = ku.KodUzemi;
                            }
                            break;
                        // Same translation for legal-form IDs, using KodPravniForma.
                        case "EKodyPravniForma_ID":
                            Ciselniky.cKodyPravniForma kpf = new Ciselniky.cKodyPravniForma(this.SessionId);
                            if (hI.StaraHodnota != null)
                            {
                                kpf.ServerLoad(hI.StaraHodnota.ToString());
                                hI.StaraHodnota = kpf.KodPravniForma;
                            }
                            if (hI.NovaHodnota != null)
                            {
                                kpf.ServerLoad(hI.NovaHodnota.ToString());
                                hI.NovaHodnota = kpf.KodPravniForma;
                            }
                            break;
                    }
                    // Every participant item, translated or not, is prefixed; e.g. EKodyUzemi_ID
                    // becomes "Účastník - EKodyUzemi_ID". The name keeps its ID suffix although
                    // the value is now a code.
                    hI.Property = "Účastník - " + hI.Property;
                    this.HistoricItemCollection.AddItem(hI);
                }
            }
            if (harmonogramy != null && harmonogramy.Length > 0)
            {
                foreach (cHarmonogram harm in harmonogramy)
                {
                    if (harm.HistoricItemCollection != null && harm.HistoricItemCollection.Items != null)
                    {
                        foreach (CYVETO.CYVETOFramework.SmallHistoricItem hI in harm.HistoricItemCollection.Items)
                        {
                            switch (hI.Property)
                            {
                                // Schedule items translate only their code-list ID, to KodRadku of
                                // cKodyHarmonogram. A new lookup object is created for each such
                                // item, and other properties are only prefixed.
                                case "EKodyHarmonogram_id":
                                    Ciselniky.cKodyHarmonogram kh = new Ciselniky.cKodyHarmonogram(this.SessionId);
                                    if (hI.StaraHodnota != null)
                                    {
                                        kh.ServerLoad(hI.StaraHodnota.ToString());
                                        hI.StaraHodnota = kh.KodRadku;
                                    }
                                    if (hI.NovaHodnota != null)
                                    {
                                        kh.ServerLoad(hI.NovaHodnota.ToString());
                                        hI.NovaHodnota = kh.KodRadku;
                                    }
                                    break;
                            }
                            hI.Property = "Harmonogram - " + hI.Property;
                            this.HistoricItemCollection.AddItem(hI);
                        }
                    }
                }
            }
            // Parameter, goal and indicator items are copied with a prefix only, with no code
            // translation.
            if (parametry != null && parametry.Length > 0)
            {
                foreach (cParametr prm in parametry)
                {
                    if (prm.HistoricItemCollection != null && prm.HistoricItemCollection.Items != null)
                    {
                        foreach (CYVETO.CYVETOFramework.SmallHistoricItem hI in prm.HistoricItemCollection.Items)
                        {
                            hI.Property = "Parametry - " + hI.Property;
                            this.HistoricItemCollection.AddItem(hI);
                        }
                    }
                }
            }
            if (cile != null && cile.Length > 0)
            {
                foreach (cCil c in cile)
                {
                    if (c.HistoricItemCollection != null && c.HistoricItemCollection.Items != null)
                    {
                        foreach (CYVETO.CYVETOFramework.SmallHistoricItem hI in c.HistoricItemCollection.Items)
                        {
                            hI.Property = "Cíl - " + hI.Property;
                            this.HistoricItemCollection.AddItem(hI);
                        }
                    }
                }
            }
            if (bilance != null && bilance.Length > 0)
            {
                // Balance items are labelled with the balance they belong to. The three lookup
                // objects are created only when the balance has history items.
                foreach (cBilance bil in bilance)
                {
                    SmallHistoricItemCollection hIC = bil.HistoricItemCollection;
                    String nazevPolozky = "";
                    if (hIC != null && hIC.Items != null)
                    {
                        // The lookup objects serve both the label and the item translation. The
                        // label must be built first, because the switch below reloads the same
                        // objects with the old and new IDs.
                        Ciselniky.cKodyRadku kr = new Ciselniky.cKodyRadku(this.SessionId);
                        Ciselniky.cKodyUcelovyZnak kuz = new Ciselniky.cKodyUcelovyZnak(this.SessionId);
                        Ciselniky.cKodyDruhoveTrideni kdt = new Ciselniky.cKodyDruhoveTrideni(this.SessionId);
                        // The label joins the balance's current codes with "~": row code, purpose
                        // code, classification item code, then Spolufinancovani, each skipped when
                        // null. If the row code is null, the label starts with "~".
                        if (bil.EKodyRadku_ID.IsNull == false)
                        {
                            kr.ServerLoad(bil.EKodyRadku_ID.ToString());
                            nazevPolozky = kr.KodRadku.ToString();
                        }
                        if (bil.EKodyUcelovyZnak_ID.IsNull == false)
                        {
                            kuz.ServerLoad(bil.EKodyUcelovyZnak_ID.ToString());
                            nazevPolozky = nazevPolozky + "~" + kuz.KodUcelovyZnak.ToString();
                        }
                        if (bil.EKodyDruhoveTrideni_ID.IsNull == false)
                        {
                            kdt.ServerLoad(bil.EKodyDruhoveTrideni_ID.ToString());
                            nazevPolozky = nazevPolozky + "~" + kdt.KodPolozky.ToString();
                        }
                        if (bil.Spolufinancovani.IsNull == false)
                        {
                            nazevPolozky = nazevPolozky + "~" + bil.Spolufinancovani.ToString();
                        }
                        foreach (CYVETO.CYVETOFramework.SmallHistoricItem hI in hIC.Items)
                        {
                            switch (hI.Property)
                            {
                                                      
                                case "EKodyRadku_ID":
                                    if (hI.StaraHodnota != null)
                                    {
                                        kr.ServerLoad(hI.StaraHodnota.ToString());
                                        hI.StaraHodnota = kr.KodRadku;
                                    }
                                    if (hI.NovaHodnota != null)
                                    {
                                        kr.ServerLoad(hI.NovaHodnota.ToString());
                                        hI.NovaHodnota = kr.KodRadku;
                                    }
                                    break;
                                case "EKodyUcelovyZnak_ID":
                                    if (hI.StaraHodnota != null)
                                    {
                                        kuz.ServerLoad(hI.StaraHodnota.ToString());
                                        hI.StaraHodnota = kuz.KodUcelovyZnak;
                                    }
                                    if (hI.NovaHodnota != null)
                                    {
                                        kuz.ServerLoad(hI.NovaHodnota.ToString());
                                        hI.NovaHodnota = kuz.KodUcelovyZnak;
                                    }
                                    break;
                                case "EKodyDruhoveTrideni_ID":
                                    if (hI.StaraHodnota != null)
                                    {
                                        kdt.ServerLoad(hI.StaraHodnota.ToString());
                                        hI.StaraHodnota = kdt.KodPolozky;
                                    }
                                    if (hI.NovaHodnota != null)
                                    {
                                        kdt.ServerLoad(hI.NovaHodnota.ToString());
                                        hI.NovaHodnota = kdt.KodPolozky;
                                    }
                                    break;
                            }
                            // With codes R, U, P and cofinancing 1, the label is "R~U~P~1" and a
                            // property X becomes "Bilance -R~U~P~1- X". A balance with none of
                            // these set gives "Bilance -- X".
                            hI.Property = "Bilance -" + nazevPolozky + "- " + hI.Property;
                            this.HistoricItemCollection.AddItem(hI);
                        }
                        // Clears only the local variable; the balance's own collection is
                        // untouched.
                        hIC = null;
                    }
                }
            }
            if (indikatory != null && indikatory.Length > 0)
            {
                foreach (cIndikator ind in indikatory)
                {
                    if (ind.HistoricItemCollection != null && ind.HistoricItemCollection.Items != null)
                    {
                        foreach (CYVETO.CYVETOFramework.SmallHistoricItem hI in ind.HistoricItemCollection.Items)
                        {
                            hI.Property = "Indikátory - " + hI.Property;
                            this.HistoricItemCollection.AddItem(hI);
                        }
                    }
                }
            }
            if (poznamky != null && poznamky.Length > 0)
            {
                foreach (cPoznamka pozn in poznamky)
                {
                    if (pozn.HistoricItemCollection != null && pozn.HistoricItemCollection.Items != null)
                    {
                        foreach (CYVETO.CYVETOFramework.SmallHistoricItem hI in pozn.HistoricItemCollection.Items)
                        {
                            // For notes only entries with a new value and no old value are logged,
                            // so newly filled properties appear while edits and clearings do not.
                            if (hI.NovaHodnota != null && hI.StaraHodnota == null)
                            {
                                hI.Property = "Poznámka - " + hI.Property;
                                this.HistoricItemCollection.AddItem(hI);
                            }
                        }
                    }
                }
            }
            // Deletion entries come last and already carry their own labels, so no prefix is
            // added.
            if (hICMazani.Items != null)
            {
                foreach (CYVETO.CYVETOFramework.SmallHistoricItem hI in hICMazani.Items)
                {
                    this.HistoricItemCollection.AddItem(hI);
                }
            }
            // All items, whatever their source, are reset and then stamped with the same change
            // number, this project's ID and table name "isp_eProjekt". The whole save is therefore
            // stored as one change of this project.
            base.BeginTransaction();
            try
            {
                if (this.HistoricItemCollection != null && this.HistoricItemCollection.Items != null)
                {
                    foreach (CYVETO.CYVETOFramework.SmallHistoricItem hI in this.HistoricItemCollection.Items)
                    {
                        hI.Reset();
                        hI.PoradoveCisloZmeny = this.poradoveCisloZmeny;
                        hI.IDObjektu = this.ID;
                        hI.TableName = "isp_eProjekt";
                        hI.ServerSave();
                    }
                }
                base.CommitTransaction();
            }
            catch
            {
                this.Reset();
                base.RollbackTransaction();
                throw;
            }
        }

        /// <summary>
        /// Turns one deleted child into a history entry. Its Property is the section text plus " -
        /// mazání záznamu.", and its values hold the child's GetRowString split across the two
        /// value fields.
        /// </summary>
        private void pridejDoHistorie(CYVETO.CYVETOFramework.SmallHistoricItemCollection hICMazani, string text, CYVETO.EDS.Base.cIsprofinCommunication mazanyObjekt)
        {
            string obsahRadku = mazanyObjekt.GetRowString();
            CYVETO.CYVETOFramework.SmallHistoricItem hI = this.CreateNewHistoricItem();
            hI.IDObjektu = this.ID;
            hI.Property = text + " - mazání záznamu.";
            // Rows up to 255 characters go whole into StaraHodnota. Rows of 256–510 put the first
            // 255 characters in StaraHodnota and the rest in NovaHodnota. Longer rows keep 255
            // plus 252 characters and append "...": a 600-character row keeps characters 0–254 and
            // 255–506 and drops the last 93.
            if (obsahRadku.Length > 510)
            {
                hI.NovaHodnota = obsahRadku.Substring(255, 252) + "...";
                hI.StaraHodnota = obsahRadku.Substring(0, 255);
            }
            else if (obsahRadku.Length > 255)
            {
                hI.NovaHodnota = obsahRadku.Substring(255, obsahRadku.Length - 255);
                hI.StaraHodnota = obsahRadku.Substring(0, 255);
            }
            else
            {
                hI.StaraHodnota = obsahRadku;
            }
            // serverSaveHistory replaces this number with poradoveCisloZmeny when it stamps each
            // item before saving.
            hI.PoradoveCisloZmeny = CYVETO.CYVETOFramework.SmallHistoricObjectUtils.GetPosledniZmena(this);
            hICMazani.AddItem(hI);
        }

        /// <summary>
        /// Adds one deletion entry for each child marked Deleted, in the order schedules,
        /// parameters, goals, balances, indicators, notes. Null or empty arrays add nothing. A new
        /// collection is returned even when nothing was deleted; serverSaveHistory checks its Items
        /// for null before using it.
        /// </summary>
        private CYVETO.CYVETOFramework.SmallHistoricItemCollection smazaneZaznamyDoHistorie(cHarmonogram[] harmonogramy, cParametr[] parametry, cCil[] cile, cBilance[] bilance, cIndikator[] indikatory, cPoznamka[] poznamky)
        {
            CYVETO.CYVETOFramework.SmallHistoricItemCollection hICMazani = new CYVETO.CYVETOFramework.SmallHistoricItemCollection();
            
            if (harmonogramy != null && harmonogramy.Length > 0)
            {
                foreach (cHarmonogram h in harmonogramy)
                {
                    if (h.Deleted == true)
                    {
                        this.pridejDoHistorie(hICMazani, "Harmonogram", h);
                    }
                }
            }
            if (parametry != null && parametry.Length > 0)
            {
                foreach (cParametr prm in parametry)
                {
                    if (prm.Deleted == true)
                    {
                        this.pridejDoHistorie(hICMazani, "Parametr", prm);
                    }
                }
            }
            if (cile != null && cile.Length > 0)
            {
                foreach (cCil c in cile)
                {
                    if (c.Deleted == true)
                    {
                        this.pridejDoHistorie(hICMazani, "Cíl", c);
                    }
                }

            }
            if (bilance != null && bilance.Length > 0)
            {
                foreach (cBilance b in bilance)
                {
                    if (b.Deleted == true)
                    {
                        this.pridejDoHistorie(hICMazani, "Bilance", b);
                    }
                }

            }
            if (indikatory != null && indikatory.Length > 0)
            {
                foreach (cIndikator i in indikatory)
                {
                    if (i.Deleted == true)
                    {
                        this.pridejDoHistorie(hICMazani, "Indikátor", i);
                    }
                }

            }
            if (poznamky != null && poznamky.Length > 0)
            {
                foreach (cPoznamka p in poznamky)
                {
                    if (p.Deleted == true)
                    {
                        this.pridejDoHistorie(hICMazani, "Poznámka", p);
                    }
                }
            }
            return hICMazani;
        }

		/// <summary>
		/// Does nothing without a participant. Otherwise each call points the participant at this
		/// project and copies Kodyka_ID to it. Only when the project has no participant link does
		/// it give the participant an ID (a new GUID if empty) and store that ID here. An existing
		/// link is kept even if the participant object carries a different ID.
		/// </summary>
		private void ProvazatSUcastnikem()
		{
			if (this.ucastnik != null)
			{
				this.ucastnik.EProjekt_ID = this.ID;
				if (this.eProjektUcastnik_ID.IsNull)
				{
                    if (String.IsNullOrEmpty(this.ucastnik.ID))
                    {
                        this.ucastnik.ID = System.Guid.NewGuid().ToString();
                    }
					this.eProjektUcastnik_ID = this.ucastnik.ID;
				}
				// Read through the Kodyka_ID property, so a denied read gives the participant
				// DBGuid.AccessDeny instead of the stored value.
				this.ucastnik.Kodyka_id = this.Kodyka_ID;
			}
		}

		/// <summary>
		/// Writes the fields into row 0 of dt, which must already contain a row, since none is
		/// added here. It also changes this object: datumZapisu becomes server time, and a null
		/// trankap_ID takes Kodyka_ID. ptyp and lastVersion are not written.
		/// </summary>
		private void DataDoDT(DataTable dt)
		{
			this.datumZapisu = CYVETO.CYVETOFramework.Enviroment.ServerInfo.Now;
			DataRow	row	=	dt.Rows[0];
			if(this.trankap_ID.IsNull)
			{
				// Goes through the property, so the read check on kodyka_ID applies to the copied
				// value.
				this.trankap_ID = Kodyka_ID;
			}
			row["kodyka_ID"] = this.kodyka_ID.Value;
			row["typ"] = this.typ.Value;
			row["eKodyPrioritaProjektu_ID"] = this.eKodyPrioritaProjektu_ID.Value;
			row["eKodyFunkceStatu1u_ID"] = this.eKodyFunkceStatu1u_ID.Value;
			row["eKodyFunkceStatu_ID"] = this.eKodyFunkceStatu_ID.Value;
			row["eKodyCinnosti_ID"] = this.eKodyCinnosti_ID.Value;
			//jen pokud není null, jinak by zde překryl triggerem nastavenou hodnotu na null
			if(!this.cisloZadosti.IsNull)
			{
				row["cisloZadosti"] = this.cisloZadosti.Value;
			}
			row["cisloEDS"] = this.cisloEDS.Value;
			row["strukturalniFond"] = this.strukturalniFond.Value;
			row["rok"] = this.rok.Value;
			row["priorita"] = this.priorita.Value;
			row["prioritaII"] = this.prioritaII.Value;
			row["trankap_ID"] = this.trankap_ID.Value;
			row["dispBilance"] = this.dispBilance.Value;
			row["tranStredisko_ID"] = this.tranStredisko_ID.Value;
			row["nazev"] = this.nazev.Value;
			row["typDokumentu"] = this.typDokumentu.Value;
			row["ulice"] = this.ulice.Value;
			row["cisloEvidencni"] = this.cisloEvidencni.Value;
			row["cisloPopisne"] = this.cisloPopisne.Value;
			row["cisloOrientacni"] = this.cisloOrientacni.Value;
			row["obec"] = this.obec.Value;
			row["dorucovaciPosta"] = this.dorucovaciPosta.Value;
			row["eKodyUzemi_ID"] = this.eKodyUzemi_ID.Value;
			row["linie"] = this.linie.Value;
			row["psc"] = this.psc.Value;
			row["cStat_id"] = this.cStat_id.Value;
			row["formaDotace"] = this.formaDotace.Value;
			row["eKodyOdvetvoveTrideni_ID"] = this.eKodyOdvetvoveTrideni_ID.Value;
			row["datumVypracovani"] = this.datumVypracovani.Value;
			row["datumZapisu"] = this.datumZapisu.Value;
			row["vypracoval"] = this.vypracoval.Value;
			row["vstupNaZaklade"] = this.vstupNaZaklade.Value;
			row["individualni"] = this.individualni.Value;
			row["eKodySKP_ID"] = this.eKodySKP_ID.Value;
			row["vychoziRokIndikatoru"] = this.vychoziRokIndikatoru.Value;
			row["cilovyRokIndikatoru"] = this.cilovyRokIndikatoru.Value;
			row["cStredisko_ID"] = this.cStredisko_ID.Value;
			row["cMena_id"] = this.cMena_id.Value;
			row["kurzPrijeti"] = this.kurzPrijeti.Value;
			row["kurzPrislibu"] = this.kurzPrislibu.Value;
			row["kurzRozhodnuti"] = this.kurzRozhodnuti.Value;
			row["kurzVyhodnoceni"] = this.kurzVyhodnoceni.Value;
			row["deMinimis"] = this.deMinimis.Value;
			row["eKodyTypuProjektu_ID"] = this.eKodyTypuProjektu_ID.Value;
			row["zacatek"] = this.zacatek.Value;
			row["konec"] = this.konec.Value;
			row["projektEDS"] = this.projektEDS.Value;
			row["zamklUzivatel_ID"] = this.zamklUzivatel_ID.Value;
			row["evidCis"] = this.evidCis.Value;
			row["rezervaUni1"] = this.rezervaUni1.Value;
			row["cRSPKodyUcel_id"] = this.cRSPKodyUcel_id.Value;
			row["rezerva1"] = this.rezerva1.Value;
			row["rezerva2"] = this.rezerva2.Value;
			row["eProjektUcastnik_ID"] = this.eProjektUcastnik_ID.Value;
			row["kamarad_ID"] = this.kamarad_ID.Value;
			row["eNavrhRozpoctu_ID"] = this.eNavrhRozpoctu_ID.Value;
			row["stav"] = this.stav.Value;
            // Both save paths assign a GUID before calling this, so the DBNull branch is reached
            // only when an unsaved project is exported. DataTable column lookup ignores case, so
            // "id" here and "ID" in DataDoBussines name the same column.
            if (String.IsNullOrEmpty(this.ID))
            {
                row["id"] = DBNull.Value;
            }
            else
            {
                row["id"] = this.ID;
            }
		}
		#region "Properties"
		/// <summary>
		/// All data properties share one pattern. The getter returns the field when IsAccessRead
		/// allows the quoted column, and otherwise the type's AccessDeny value. The setter stores
		/// the value only when IsAccessWrite allows it and silently ignores a denied write. The
		/// quoted string is the column name, so renaming a column means changing both strings.
		/// </summary>
		public DBGuid Kodyka_ID
		{
			get
			{
                if (this.IsAccessRead("kodyka_ID"))
                {
                    return kodyka_ID;
                }
                else
                {
                    return (DBGuid)DBGuid.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("kodyka_ID"))
			    {
				    kodyka_ID	= value;
			    }
			}
		}
		public DBString Typ
		{
			get
			{
                if (this.IsAccessRead("typ"))
                {
                    return typ;
                }
                else
                {
                    return (DBString)DBString.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("typ"))
			    {
				    typ	= value;
			    }
			}
		}
		public DBGuid EKodyPrioritaProjektu_ID
		{
			get
			{
                if (this.IsAccessRead("eKodyPrioritaProjektu_ID"))
                {
                    return eKodyPrioritaProjektu_ID;
                }
                else
                {
                    return (DBGuid)DBGuid.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("eKodyPrioritaProjektu_ID"))
			    {
				    eKodyPrioritaProjektu_ID	= value;
			    }
			}
		}
		public DBGuid EKodyFunkceStatu1u_ID
		{
			get
			{
                if (this.IsAccessRead("eKodyFunkceStatu1u_ID"))
                {
                    return eKodyFunkceStatu1u_ID;
                }
                else
                {
                    return (DBGuid)DBGuid.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("eKodyFunkceStatu1u_ID"))
			    {
				    eKodyFunkceStatu1u_ID	= value;
			    }
			}
		}
		public DBGuid EKodyFunkceStatu_ID
		{
			get
			{
                if (this.IsAccessRead("eKodyFunkceStatu_ID"))
                {
                    return eKodyFunkceStatu_ID;
                }
                else
                {
                    return (DBGuid)DBGuid.AccessDeny;
                }
			}
			set
			{
				if (this.IsAccessWrite("eKodyFunkceStatu_ID"))
				{
					eKodyFunkceStatu_ID	= value;
				}
			}
		}
		public DBGuid EKodyCinnosti_ID
		{
			get
			{
                if (this.IsAccessRead("eKodyCinnosti_ID"))
                {
                    return eKodyCinnosti_ID;
                }
                else
                {
                    return (DBGuid)DBGuid.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("eKodyCinnosti_ID"))
			    {
				    eKodyCinnosti_ID	= value;
			    }
			}
		}
		/// <summary>
		/// Whatever is set here, a null value is not copied into the row by DataDoDT.
		/// </summary>
		public DBString CisloZadosti
		{
			get
			{
                if (this.IsAccessRead("cisloZadosti"))
                {
                    return cisloZadosti;
                }
                else
                {
                    return (DBString)DBString.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("cisloZadosti"))
			    {
				    cisloZadosti	= value;
			    }
			}
		}
		public DBString CisloEDS
		{
			get
			{
                if (this.IsAccessRead("cisloEDS"))
                {
                    return cisloEDS;
                }
                else
                {
                    return (DBString)DBString.AccessDeny;
                }
			}
			// Accepts only values of exactly 13 characters. Any other length, such as 12, stores
			// null and so wipes the previous value instead of being rejected. A denied write
			// leaves the field unchanged.
			set
			{
                if (this.IsAccessWrite("cisloEDS"))
                {
                    if (value.Length == 13)
                    {
                        this.cisloEDS = value;
                    }
                    else
                    {
                        this.cisloEDS = (string)null;
                    }
                }
			}
		}
		public DBString StrukturalniFond
		{
			get
			{
                if (this.IsAccessRead("strukturalniFond"))
                {
                    return strukturalniFond;
                }
                else
                {
                    return (DBString)DBString.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("strukturalniFond"))
			    {
				    strukturalniFond	= value;
			    }
			}
		}
		/// <summary>
		/// of_DataVychozi copies this value into the four other year fields through this getter, so
		/// a denied read would give them the AccessDeny value.
		/// </summary>
		public DBInt Rok
		{
			get
			{
                if (this.IsAccessRead("rok"))
                {
                    return rok;
                }
                else
                {
                    return (DBInt)DBInt.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("rok"))
			    {
				    rok	= value;
			    }
			}
		}
		public DBString Priorita
		{
			get
			{
                if (this.IsAccessRead("priorita"))
                {
                    return priorita;
                }
                else
                {
                    return (DBString)DBString.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("priorita"))
			    {
				    priorita	= value;
			    }
			}
		}
		public DBString PrioritaII
		{
			get
			{
                if (this.IsAccessRead("prioritaII"))
                {
                    return prioritaII;
                }
                else
                {
                    return (DBString)DBString.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("prioritaII"))
			    {
				    prioritaII	= value;
			    }
			}
		}
		/// <summary>
		/// If left null, it takes Kodyka_ID's value at the next DataDoDT.
		/// </summary>
		public DBGuid Trankap_ID
		{
			get
			{
                if (this.IsAccessRead("trankap_ID"))
                {
                    return trankap_ID;
                }
                else
                {
                    return (DBGuid)DBGuid.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("trankap_ID"))
			    {
				    trankap_ID	= value;
			    }
			}
		}
		public DBGuid TranStredisko_ID
		{
			get
			{
                if (this.IsAccessRead("tranStredisko_ID"))
                {
                    return tranStredisko_ID;
                }
                else
                {
                    return (DBGuid)DBGuid.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("tranStredisko_ID"))
			    {
				    tranStredisko_ID	= value;
			    }
			}
		}
		public DBString Nazev
		{
			get
			{
                if (this.IsAccessRead("nazev"))
                {
                    return nazev;
                }
                else
                {
                    return (DBString)DBString.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("nazev"))
			    {
				    nazev	= value;
			    }
			}
		}
		public DBString TypDokumentu
		{
			get
			{
                if (this.IsAccessRead("typDokumentu"))
                {
                    return typDokumentu;
                }
                else
                {
                    return (DBString)DBString.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("typDokumentu"))
			    {
				    typDokumentu	= value;
			    }
			}
		}
		public DBString Ulice
		{
			get
			{
                if (this.IsAccessRead("ulice"))
                {
                    return ulice;
                }
                else
                {
                    return (DBString)DBString.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("ulice"))
			    {
				    ulice	= value;
			    }
			}
		}
		public DBString CisloEvidencni
		{
			get
			{
                if (this.IsAccessRead("cisloEvidencni"))
                {
                    return cisloEvidencni;
                }
                else
                {
                    return (DBString)DBString.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("cisloEvidencni"))
			    {
				    cisloEvidencni	= value;
			    }
			}
		}
		public DBString CisloPopisne
		{
			get
			{
                if (this.IsAccessRead("cisloPopisne"))
                {
                    return cisloPopisne;
                }
                else
                {
                    return (DBString)DBString.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("cisloPopisne"))
			    {
				    cisloPopisne	= value;
			    }
			}
		}
		public DBString CisloOrientacni
		{
			get
			{
                if (this.IsAccessRead("cisloOrientacni"))
                {
                    return cisloOrientacni;
                }
                else
                {
                    return (DBString)DBString.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("cisloOrientacni"))
			    {
				    cisloOrientacni	= value;
			    }
			}
		}
		public DBString Obec
		{
			get
			{
                if (this.IsAccessRead("obec"))
                {
                    return obec;
                }
                else
                {
                    return (DBString)DBString.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("obec"))
			    {
				    obec	= value;
			    }
			}
		}
		public DBString DorucovaciPosta
		{
			get
			{
                if (this.IsAccessRead("dorucovaciPosta"))
                {
                    return dorucovaciPosta;
                }
                else
                {
                    return (DBString)DBString.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("dorucovaciPosta"))
			    {
				    dorucovaciPosta	= value;
			    }
			}
		}
		public DBGuid EKodyUzemi_ID
		{
			get
			{
                if (this.IsAccessRead("eKodyUzemi_ID"))
                {
                    return eKodyUzemi_ID;
                }
                else
                {
                    return (DBGuid)DBGuid.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("eKodyUzemi_ID"))
			    {
				    eKodyUzemi_ID	= value;
			    }
			}
		}
		public DBString Linie
		{
			get
			{
                if (this.IsAccessRead("linie"))
                {
                    return linie;
                }
                else
                {
                    return (DBString)DBString.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("linie"))
			    {
				    linie	= value;
			    }
			}
		}
		public DBString Psc
		{
			get
			{
                if (this.IsAccessRead("psc"))
                {
                    return psc;
                }
                else
                {
                    return (DBString)DBString.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("psc"))
			    {
				    psc	= value;
			    }
			}
		}
		public DBGuid CStat_id
		{
			get
			{
                if (this.IsAccessRead("cStat_id"))
                {
                    return cStat_id;
                }
                else
                {
                    return (DBGuid)DBGuid.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("cStat_id"))
			    {
				    cStat_id	= value;
			    }
			}
		}
		public DBString FormaDotace
		{
			get
			{
                if (this.IsAccessRead("formaDotace"))
                {
                    return formaDotace;
                }
                else
                {
                    return (DBString)DBString.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("formaDotace"))
			    {
				    formaDotace	= value;
			    }
			}
		}
		public DBGuid EKodyOdvetvoveTrideni_ID
		{
			get
			{
                if (this.IsAccessRead("eKodyOdvetvoveTrideni_ID"))
                {
                    return eKodyOdvetvoveTrideni_ID;
                }
                else
                {
                    return (DBGuid)DBGuid.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("eKodyOdvetvoveTrideni_ID"))
			    {
				    eKodyOdvetvoveTrideni_ID	= value;
			    }
			}
		}
		public DBDateTime DatumVypracovani
		{
			get
			{
                if (this.IsAccessRead("datumVypracovani"))
                {
                    return datumVypracovani;
                }
                else
                {
                    return (DBDateTime)DBDateTime.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("datumVypracovani"))
			    {
				    datumVypracovani	= value;
			    }
			}
		}
		/// <summary>
		/// A value set here lasts only until the next DataDoDT, which overwrites the field with
		/// server time.
		/// </summary>
		public DBDateTime DatumZapisu
		{
			get
			{
                if (this.IsAccessRead("datumZapisu"))
                {
                    return datumZapisu;
                }
                else
                {
                    return (DBDateTime)DBDateTime.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("datumZapisu"))
			    {
				    datumZapisu	= value;
			    }
			}
		}
		public DBString Vypracoval
		{
			get
			{
                if (this.IsAccessRead("vypracoval"))
                {
                    return vypracoval;
                }
                else
                {
                    return (DBString)DBString.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("vypracoval"))
			    {
				    vypracoval	= value;
			    }
			}
		}
		public DBString VstupNaZaklade
		{
			get
			{
                if (this.IsAccessRead("vstupNaZaklade"))
                {
                    return vstupNaZaklade;
                }
                else
                {
                    return (DBString)DBString.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("vstupNaZaklade"))
			    {
				    vstupNaZaklade	= value;
			    }
			}
		}
		public DBString Individualni
		{
			get
			{
                if (this.IsAccessRead("individualni"))
                {
                    return individualni;
                }
                else
                {
                    return (DBString)DBString.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("individualni"))
			    {
				    individualni	= value;
			    }
			}
		}
		public DBGuid EKodySKP_ID
		{
			get
			{
                if (this.IsAccessRead("eKodySKP_ID"))
                {
                    return eKodySKP_ID;
                }
                else
                {
                    return (DBGuid)DBGuid.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("eKodySKP_ID"))
			    {
				    eKodySKP_ID	= value;
			    }
			}
		}
		public DBInt VychoziRokIndikatoru
		{
			get
			{
                if (this.IsAccessRead("vychoziRokIndikatoru"))
                {
                    return vychoziRokIndikatoru;
                }
                else
                {
                    return (DBInt)DBInt.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("vychoziRokIndikatoru"))
			    {
				    vychoziRokIndikatoru	= value;
			    }
			}
		}
		public DBInt CilovyRokIndikatoru
		{
			get
			{
                if (this.IsAccessRead("cilovyRokIndikatoru"))
                {
                    return cilovyRokIndikatoru;
                }
                else
                {
                    return (DBInt)DBInt.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("cilovyRokIndikatoru"))
			    {
				    cilovyRokIndikatoru	= value;
			    }
			}
		}
		public DBGuid CStredisko_ID
		{
			get
			{
                if (this.IsAccessRead("cStredisko_ID"))
                {
                    return cStredisko_ID;
                }
                else
                {
                    return (DBGuid)DBGuid.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("cStredisko_ID"))
			    {
				    cStredisko_ID	= value;
			    }
			}
		}
		/// <summary>
		/// Exposes the cMena_id field and checks access under "cMena_id", although the property
		/// name starts with E.
		/// </summary>
		public DBGuid EMena_id
		{
			get
			{
                if (this.IsAccessRead("cMena_id"))
                {
                    return cMena_id;
                }
                else
                {
                    return (DBGuid)DBGuid.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("cMena_id"))
			    {
				    cMena_id	= value;
			    }
			}
		}
		public DBDecimal KurzPrijeti
		{
			get
			{
                if (this.IsAccessRead("kurzPrijeti"))
                {
                    return kurzPrijeti;
                }
                else
                {
                    return (DBDecimal)DBDecimal.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("kurzPrijeti"))
			    {
				    kurzPrijeti	= value;
			    }
			}
		}
		public DBDecimal KurzPrislibu
		{
			get
			{
                if (this.IsAccessRead("kurzPrislibu"))
                {
                    return kurzPrislibu;
                }
                else
                {
                    return (DBDecimal)DBDecimal.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("kurzPrislibu"))
			    {
				    kurzPrislibu	= value;
			    }
			}
		}
		public DBDecimal KurzRozhodnuti
		{
			get
			{
                if (this.IsAccessRead("kurzRozhodnuti"))
                {
                    return kurzRozhodnuti;
                }
                else
                {
                    return (DBDecimal)DBDecimal.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("kurzRozhodnuti"))
			    {
				    kurzRozhodnuti	= value;
			    }
			}
		}
		public DBDecimal KurzVyhodnoceni
		{
			get
			{
                if (this.IsAccessRead("kurzVyhodnoceni"))
                {
                    return kurzVyhodnoceni;
                }
                else
                {
                    return (DBDecimal)DBDecimal.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("kurzVyhodnoceni"))
			    {
				    kurzVyhodnoceni	= value;
			    }
			}
		}

        public DBString DispBilance
        {
            get
            {
                if (this.IsAccessRead("dispBilance"))
                {
                    return dispBilance;
                }
                else
                {
                    return (DBString)DBString.AccessDeny;
                }
            }
            set
            {
                if (this.IsAccessWrite("dispBilance"))
                {
                    dispBilance = value;
                }
            }
        }

		public DBString DeMinimis
		{
			get
			{
                if (this.IsAccessRead("deMinimis"))
                {
                    return deMinimis;
                }
                else
                {
                    return (DBString)DBString.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("deMinimis"))
			    {
				    deMinimis	= value;
			    }
			}
		}
		public DBGuid EKodyTypuProjektu_ID
		{
			get
			{
                if (this.IsAccessRead("eKodyTypuProjektu_ID"))
                {
                    return eKodyTypuProjektu_ID;
                }
                else
                {
                    return (DBGuid)DBGuid.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("eKodyTypuProjektu_ID"))
			    {
				    eKodyTypuProjektu_ID	= value;
			    }
			}
		}
		public DBInt Zacatek
		{
			get
			{
                if (this.IsAccessRead("zacatek"))
                {
                    return zacatek;
                }
                else
                {
                    return (DBInt)DBInt.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("zacatek"))
			    {
				    zacatek	= value;
			    }
			}
		}
		public DBInt Konec
		{
			get
			{
                if (this.IsAccessRead("konec"))
                {
                    return konec;
                }
                else
                {
                    return (DBInt)DBInt.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("konec"))
			    {
				    konec	= value;
			    }
			}
		}
		public DBString ProjektEDS
		{
			get
			{
                if (this.IsAccessRead("projektEDS"))
                {
                    return projektEDS;
                }
                else
                {
                    return (DBString)DBString.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("projektEDS"))
			    {
				    projektEDS	= value;
			    }
			}
		}
		/// <summary>
		/// Writing here changes the lock directly, without the checks that PridejDoNavrhu applies.
		/// </summary>
		public DBGuid ZamklUzivatel_ID
		{
			get
			{
                if (this.IsAccessRead("zamklUzivatel_ID"))
                {
                    return zamklUzivatel_ID;
                }
                else
                {
                    return (DBGuid)DBGuid.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("zamklUzivatel_ID"))
			    {
				    zamklUzivatel_ID	= value;
			    }
			}
		}
		public DBString EvidCis
		{
			get
			{
                if (this.IsAccessRead("evidCis"))
                {
                    return evidCis;
                }
                else
                {
                    return (DBString)DBString.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("evidCis"))
			    {
				    evidCis	= value;
			    }
			}
		}
		public DBGuid RezervaUni1
		{
			get
			{
                if (this.IsAccessRead("rezervaUni1"))
                {
                    return rezervaUni1;
                }
                else
                {
                    return (DBGuid)DBGuid.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("rezervaUni1"))
			    {
				    rezervaUni1	= value;
			    }
			}
		}
		public DBGuid CRSPKodyUcel_id
		{
			get
			{
                if (this.IsAccessRead("cRSPKodyUcel_id"))
                {
                    return cRSPKodyUcel_id;
                }
                else
                {
                    return (DBGuid)DBGuid.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("cRSPKodyUcel_id"))
			    {
				    cRSPKodyUcel_id	= value;
			    }
			}
		}
		public DBString Rezerva1
		{
			get
			{
                if (this.IsAccessRead("rezerva1"))
                {
                    return rezerva1;
                }
                else
                {
                    return (DBString)DBString.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("rezerva1"))
			    {
				    rezerva1	= value;
			    }
			}
		}
		public DBString Rezerva2
		{
			get
			{
                if (this.IsAccessRead("rezerva2"))
                {
                    return rezerva2;
                }
                else
                {
                    return (DBString)DBString.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("rezerva2"))
			    {
				    rezerva2	= value;
			    }
			}
		}
		/// <summary>
		/// Setting this before a save stops ProvazatSUcastnikem from copying the participant's ID
		/// into it.
		/// </summary>
		public DBGuid EProjektUcastnik_ID
		{
			get
			{
                if (this.IsAccessRead("eProjektUcastnik_ID"))
                {
                    return eProjektUcastnik_ID;
                }
                else
                {
                    return (DBGuid)DBGuid.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("eProjektUcastnik_ID"))
			    {
				    eProjektUcastnik_ID	= value;
			    }
			}
		}
		public DBGuid Kamarad_ID
		{
			get
			{
                if (this.IsAccessRead("kamarad_ID"))
                {
                    return kamarad_ID;
                }
                else
                {
                    return (DBGuid)DBGuid.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("kamarad_ID"))
			    {
				    kamarad_ID	= value;
			    }
			}
		}
		/// <summary>
		/// Setting this directly skips PridejDoNavrhu's checks and leaves zamklUzivatel_ID
		/// unchanged.
		/// </summary>
		public DBGuid ENavrhRozpoctu_ID
		{
			get
			{
                if (this.IsAccessRead("eNavrhRozpoctu_ID"))
                {
                    return eNavrhRozpoctu_ID;
                }
                else
                {
                    return (DBGuid)DBGuid.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("eNavrhRozpoctu_ID"))
			    {
				    eNavrhRozpoctu_ID	= value;
			    }
			}
		}
		public DBString Stav
		{
			get
			{
				if (this.IsAccessRead("stav"))
                {
                    return this.stav;
                }
                else
                {
                    return (DBString)DBString.AccessDeny;
                }
			}
			set
			{
			    if (this.IsAccessWrite("stav"))
			    {
				    this.stav = value;
			    }
			}
		}
		/// <summary>
		/// Read-only: loaded from the row and never written back, and SetReadonlyColumns also locks
		/// its column.
		/// </summary>
		public DBString Ptyp
		{
			get
			{
                if (this.IsAccessRead("ptyp"))
                {
                    return ptyp;
                }
                else
                {
                    return (DBString)DBString.AccessDeny;
                }
			}
		}
		/// <summary>
		/// Read-only: loaded by DataDoBussines and not written by DataDoDT.
		/// </summary>
		public DBInt LastVersion
		{
			get
			{
                if (this.IsAccessRead("lastVersion"))
                {
                    return lastVersion;
                }
                else
                {
                    return (DBInt)DBInt.AccessDeny;
                }
			}
		}

		#endregion

        /// <summary>
        /// Adds ptyp to the read-only columns that the base marks. The first table must contain a
        /// ptyp column, or the name lookup returns null and the assignment throws.
        /// </summary>
        protected override void SetReadonlyColumns(System.Data.DataSet ObjDataSet)
        {
            base.SetReadonlyColumns(ObjDataSet);
            ObjDataSet.Tables[0].Columns["ptyp"].ReadOnly = true;
        }
		/// <summary>
		/// Fills defaults for a new project, unless the session equals CloneGuid, in which case
		/// nothing is set, base defaults included. The year fields start at the year from VratRok,
		/// the four rates at 1, and state, currency, dates and author get fixed or looked-up
		/// values. Every assignment goes through a property setter, so a denied write leaves that
		/// field as it was.
		/// </summary>
		protected override void of_DataVychozi() 
		{
			if (!(this.SessionId == cBaseDataCommunication.CloneGuid))
			{
				base.of_DataVychozi();
				// The following year fields read this value back through the Rok getter, so they
				// all start equal to it.
				this.Rok = cIsprofinMain.VratRok(base.SessionId);
				this.VychoziRokIndikatoru = this.Rok;
				this.CilovyRokIndikatoru = this.Rok;
				this.Zacatek = this.Rok;
				this.Konec = this.Rok;
				this.CStat_id = (DBGuid)cIsprofinMain.VratDefaultStat(base.SessionId);
				this.KurzPrijeti = 1;
				this.KurzPrislibu = 1;
				this.KurzRozhodnuti = 1;
				this.KurzVyhodnoceni = 1;
				this.TypDokumentu = (DBString)"N";
				this.ProjektEDS = (DBString)"E";
				this.Stav = (DBString)"N";
				// Set here as well, but DataDoDT replaces it with the time of saving.
				this.DatumZapisu = CYVETO.CYVETOFramework.Enviroment.ServerInfo.Now;
				this.EMena_id = (DBGuid)cIsprofinMain.VratDefaultMena(base.SessionId);
				this.Vypracoval = (DBString)(System.Environment.UserDomainName + "\\" + System.Environment.UserName);
			}
		}
	}
}
