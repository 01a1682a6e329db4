/*
 * Saves a control-documentation record with its child rows and keeps the project's dependent data
 * in step with it: other documentation records' PlatnyProVyhodnoceni flags, per-year balance
 * amounts, balance and parameter zavaznost/min/max, and schedule completion dates. Both public
 * methods follow the same path. First the private helpers read project data and return freshly
 * loaded objects with new values, none of them saved yet. Then a transaction is opened on the main
 * documentation object, everything is saved in a fixed order, and the work is committed, or rolled
 * back and the exception rethrown. The class has no fields, so helpers share results only through
 * returned lists or lists passed in for filling.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;

using CYVETO.EDS.Base;

namespace CYVETO.EDS.Akce
{
    /// <summary>
    /// Server-side service; each call works only on the objects and session it is given.
    /// </summary>
    [ServerSide(ServerMode.Strict)]
    class cRidiciDokumentaceSingl : cIsprofinCommunicationSingle
    {
        #region metody fungujici nezavisle na objektech

        public cRidiciDokumentaceSingl()
        {

        }

        /// <summary>
        /// ulozeni jednotlivych objektu RidiciDokumentace v jedne transakci.
        /// </summary>
        /// <param name="_cProjekt">objekt cprojekt</param>
        /// <param name="_cRidiciDokumentace">objekt cridicidokumentace</param>
        /// <param name="_cRidiciDokumentaceIdentifikace">objekt cridicidokumentaceidentifikace</param>
        /// <param name="pole_Cil">pole objektu cridicidokumentacecil</param>
        /// <param name="pole_Identifikator">pole objektu cridicidokumentaceindikator</param>
        /// <param name="pole_Parametr">pole objektu cridicidokumentaceparametr</param>
        /// <param name="pole_Termin">pole objektu cridicidokumentaceterminy</param>
        /// <param name="pole_Bilance">pole objektu cridicidokumentacebilance</param>
        /// <param name="_cRidiciDokumentaceSouhlasMF">objekt cridicidokumentacesouhlasmf</param>
        /// <returns>cridicidokumentace id</returns>
        [MethodSingl]
        public string UlozRidiciDokumentaci(cProjekt _cProjekt,
            cRidiciDokumentace _cRidiciDokumentace,
            cRidiciDokumentaceIdentifikace _cRidiciDokumentaceIdentifikace, cRidiciDokumentaceCil[] pole_Cil, 
            cRidiciDokumentaceIndikator[] pole_Identifikator, cRidiciDokumentaceParametr[] pole_Parametr, 
            cRidiciDokumentaceTerminy[] pole_Termin, cRidiciDokumentaceBilance[] pole_Bilance, 
            cRidiciDokumentaceSouhlasMF _cRidiciDokumentaceSouhlasMF)
        {
            // Stays empty until the main record is saved; any failure after that is rethrown, so a
            // failed save never returns a value.
            string _id = "";
            
            // zmena datumu schvaleni - novy navrh
            ArrayList _list_cRidiciDokumentaceNovy = this.zmenaDatumuSchvaleni(_cRidiciDokumentace);

            // update bilance
            List<cBilanceRoky> _list_cBilanceRoky = new List<cBilanceRoky>();
            // Filled by updateBilanceRoky; passing pole_Bilance makes the yearly totals come from
            // the incoming rows rather than from the rows stored in the database.
            List<cBilance> _list_cBilance = new List<cBilance>();
            this.updateBilanceRoky(_list_cBilanceRoky, _list_cBilance, _cRidiciDokumentace, pole_Bilance);

            // All lookups and recalculations are already done, so only saves run inside the
            // transaction.
            _cRidiciDokumentace.BeginTransaction();

            try
            {
                // Saved first because every child row below takes its ERidiciDokumentace_id from
                // the ID this save yields.
                _cRidiciDokumentace.ServerSave();

                if (_cProjekt != null)
                {
                    _cProjekt.ServerSave();
                }
                if (_list_cRidiciDokumentaceNovy != null)
                {
                    foreach (cRidiciDokumentace _cRidiciDokumentaceNovy in _list_cRidiciDokumentaceNovy)
                    {
                        if (_cRidiciDokumentaceNovy != null)
                        {
                            _cRidiciDokumentaceNovy.ServerSave();
                        }
                    }
                }

                _id = _cRidiciDokumentace.ID;

                // No null check, so this argument is required; a null throws inside the try and
                // rolls everything back.
                _cRidiciDokumentaceIdentifikace.ERidiciDokumentace_id = _cRidiciDokumentace.ID;
                _cRidiciDokumentaceIdentifikace.ServerSave();

                // Each array must be non-null for the same reason; an empty array simply saves
                // nothing.
                foreach (cRidiciDokumentaceCil _cRidiciDokumentaceCil in pole_Cil)
                {
                    _cRidiciDokumentaceCil.ERidiciDokumentace_id = _cRidiciDokumentace.ID;
                    _cRidiciDokumentaceCil.ServerSave();
                }

                foreach (cRidiciDokumentaceIndikator _cRidiciDokumentaceIndikator in pole_Identifikator)
                {
                    _cRidiciDokumentaceIndikator.ERidiciDokumentace_id = _cRidiciDokumentace.ID;
                    _cRidiciDokumentaceIndikator.ServerSave();
                }

                foreach (cRidiciDokumentaceParametr _cRidiciDokumentaceParametr in pole_Parametr)
                {
                    _cRidiciDokumentaceParametr.ERidiciDokumentace_id = _cRidiciDokumentace.ID;
                    _cRidiciDokumentaceParametr.ServerSave();
                }

                foreach (cRidiciDokumentaceTerminy _cRidiciDokumentaceTerminy in pole_Termin)
                {
                    _cRidiciDokumentaceTerminy.ERidiciDokumentace_id = _cRidiciDokumentace.ID;
                    _cRidiciDokumentaceTerminy.ServerSave();
                }

                // bilance
                foreach (cRidiciDokumentaceBilance _cRidiciDokumentaceBilance in pole_Bilance)
                {
                    _cRidiciDokumentaceBilance.ERidiciDokumentace_id = _cRidiciDokumentace.ID;
                    _cRidiciDokumentaceBilance.ServerSave();
                }

                // Only this child row is optional.
                if (_cRidiciDokumentaceSouhlasMF != null)
                {
                    _cRidiciDokumentaceSouhlasMF.ERidiciDokumentace_id = _cRidiciDokumentace.ID;
                    _cRidiciDokumentaceSouhlasMF.ServerSave();
                }

                // The recalculated yearly balance and balance objects are saved last, after the
                // documentation and its rows.
                foreach (cBilanceRoky obj_cBilanceRoky in _list_cBilanceRoky)
                {
                    obj_cBilanceRoky.ServerSave();
                }
                foreach (cBilance obj_cBilance in _list_cBilance)
                {
                    obj_cBilance.ServerSave();
                }

                _cRidiciDokumentace.CommitTransaction();
            }
            catch (Exception)
            {
                // Rolling back before the bare throw keeps the original exception and stack trace
                // for the caller.
                _cRidiciDokumentace.RollbackTransaction();
                throw;
            }

            return _id;
        }

        /// <summary>
        /// zmena parametru, harmonogramu a bilance v ramci transakce
        /// </summary>
        /// <param name="_cRidiciDokumentace">objekt ridiciDokumentace</param>
        /// <param name="_cProjekt">objekt cProjekt, pokud je nutna zmena datumu vzniku prava na cerpani</param>
        [MethodSingl]
        public void OpravDatumSchvaleni(cRidiciDokumentace _cRidiciDokumentace, cProjekt _cProjekt)
        {
            // zmena datumu schvaleni - ostatni rad dokumentací
            ArrayList _list_cRidiciDokumentace = this.zmenaDatumuSchvaleni(_cRidiciDokumentace);
            // bilance
            List<cBilanceRoky> _list_cBilanceRoky = new List<cBilanceRoky>();
            List<cBilance> _list_cBilance = new List<cBilance>();
            // Null makes updateBilanceRoky read the balance rows already stored for this
            // documentation ID instead of in-memory rows.
            this.updateBilanceRoky(_list_cBilanceRoky, _list_cBilance, _cRidiciDokumentace, null);
            // datum ukonceni v harmonogramu
            List<cHarmonogram> _list_cHarmonogram = this.updateRidiciDokumentaceTerminy(_cRidiciDokumentace);
            // spravny min/max
            List<cParametr> _list_cParametr = this.updateParametry(_cRidiciDokumentace);


            // The transaction opens only after every helper has finished; an exception from a
            // helper, such as a bad poradoveCislo, aborts before anything is saved.
            _cRidiciDokumentace.BeginTransaction();
            try
            {
                // Save order: documentation, project, schedule, other documentation records,
                // yearly balances, balances, parameters.
                _cRidiciDokumentace.ServerSave();

                if (_cProjekt != null)
                {
                    _cProjekt.ServerSave();
                }
                foreach (cHarmonogram _cHarmonogram in _list_cHarmonogram)
                {
                    _cHarmonogram.ServerSave();
                }
                if (_list_cRidiciDokumentace != null)
                {
                    foreach (cRidiciDokumentace obj_cRidiciDokumentace in _list_cRidiciDokumentace)
                    {
                        if (obj_cRidiciDokumentace != null)
                        {
                            obj_cRidiciDokumentace.ServerSave();
                        }
                    }
                }
                foreach (cBilanceRoky obj_cBilanceRoky in _list_cBilanceRoky)
                {
                    obj_cBilanceRoky.ServerSave();
                }
                foreach (cBilance obj_cBilance in _list_cBilance)
                {
                    obj_cBilance.ServerSave();
                }
                foreach (cParametr obj_cParametr in _list_cParametr)
                {
                    obj_cParametr.ServerSave();
                }

                _cRidiciDokumentace.CommitTransaction();
            }
            catch (Exception)
            {
                _cRidiciDokumentace.RollbackTransaction();
                throw;
            }
        }

        // pokud je ridici dokumentace platna pro vyhodnoceni, u vsech ostatnich
        // ridicich dokumentaci projektu, ktere jsou dosud platne, nastaví platnost na neplatne
        private ArrayList zmenaDatumuSchvaleni(cRidiciDokumentace _cRidiciDokumentace)
        {
            // Returned empty when the record is not valid for evaluation, so callers save nothing
            // extra.
            ArrayList _list_cRidiciDokumentace = new ArrayList();
            if (_cRidiciDokumentace.PlatnyProVyhodnoceni.ToBoolean()) // a je tedy nutno updatovat ostatni priliz. RD
            {
                Hashtable _ht_Parametry = new Hashtable();
                // Selects the project's records that currently have the flag set (value 1).
                _ht_Parametry.Add("eProjekt_id", _cRidiciDokumentace.EProjekt_id.ToString());
                _ht_Parametry.Add("platnyProVyhodnoceni", 1);

                DataTable dt_ridiciDokumentace = cBaseDataCommunication.VratTabulkuZSQL("_eRidiciDokumentace", _cRidiciDokumentace.SessionId, null, _ht_Parametry);

                foreach (DataRow drRidiciDokumentace in dt_ridiciDokumentace.Rows)
                {
                    // Skips the record being saved; when its ID is still null, as for an unsaved
                    // record, no row is skipped.
                    if ((!(_cRidiciDokumentace.ID == null)) && (_cRidiciDokumentace.ID == drRidiciDokumentace["id"].ToString()))
                        continue;

                    // Each record is loaded fresh by ID and only its flag is changed; saving is
                    // left to the caller's transaction.
                    cRidiciDokumentace myCopy = new cRidiciDokumentace(_cRidiciDokumentace.SessionId);
                    myCopy.ServerLoad(drRidiciDokumentace["id"].ToString());
                    myCopy.PlatnyProVyhodnoceni = false;
                    _list_cRidiciDokumentace.Add(myCopy);
                }
            }
            return _list_cRidiciDokumentace;
        }

        // update terminu v harmonogramu pomoci cridicidokumentaceterminy
        // pokud je typ EA8, tak se neupdatuje
        private List<cHarmonogram> updateRidiciDokumentaceTerminy(cRidiciDokumentace _cRidiciDokumentace)
        {
            List<cHarmonogram> _list_cHarmonogram = new List<cHarmonogram>();
            // For type EA8 (compared case-insensitively), the schedule is not touched and an empty
            // list is returned.
            if (!_cRidiciDokumentace.TypRD.ToString().Equals("EA8", StringComparison.OrdinalIgnoreCase)) // EA8 pozastaveno
            {
                // The ID is put into the filter text with apostrophes doubled by textProSql.
                DataTable dt_Termin = cBaseDataCommunication.VratTabulkuZSQL("_eRidiciDokumentaceTerminy", _cRidiciDokumentace.SessionId,
                    "eRidiciDokumentace_id='" + textProSql(_cRidiciDokumentace.ID) + "'");

                Hashtable _ht_Parametry = new Hashtable();
                _ht_Parametry.Add("eProjekt_ID", "");

                foreach (DataRow dr_Termin in dt_Termin.Rows)
                {
                    // The project ID is the same on every pass; the hashtable is only reused
                    // between queries.
                    _ht_Parametry["eProjekt_ID"] = _cRidiciDokumentace.EProjekt_id.ToString();

                    // Finds the schedule row whose kodRadku equals this term's KodHarmonogram,
                    // with apostrophes doubled in the same way.
                    DataTable dt_Harmonogram = cBaseDataCommunication.VratTabulkuZSQL("_eHarmonogramGrid", _cRidiciDokumentace.SessionId,
                        "K.kodRadku='" + dr_Termin["KodHarmonogram"].ToString().Replace("'", "''") + "'",
                        _ht_Parametry);
                    // Only the first matching schedule row is updated; a term with no match is
                    // ignored.
                    if (dt_Harmonogram.Rows.Count > 0)
                    {
                        cHarmonogram myCopy = new cHarmonogram(_cRidiciDokumentace.SessionId);
                        myCopy.ServerLoad(dt_Harmonogram.Rows[0]["id"].ToString());
                        // Completion date and its zavaznost are copied as strings straight from
                        // the term row.
                        myCopy.DatumUkonceni = dr_Termin["Dokonceni"].ToString();
                        myCopy.ZavaznostDatumUkonceni = dr_Termin["DokonceniZavaznost"].ToString();

                        _list_cHarmonogram.Add(myCopy);
                    }
                }
            }
            return _list_cHarmonogram;
        }

        // update parametru pomoci cridicidokumentaceparametry
        private List<cParametr> updateParametry(cRidiciDokumentace _cRidiciDokumentace)
        {
            List<cParametr> _list_cParametr = new List<cParametr>();

            // Reset for each matched parameter below, so values never carry over between rows.
            decimal _min = 0;
            decimal _max = 0;
            decimal _minParametr = 0;
            decimal _maxParametr = 0;
            int _poradoveCislo = 0;

            // Parameter rows of this documentation; the view is used only for keyed lookups.
            DataView dv_ridiciDokumentaceParametr = new DataView(cBaseDataCommunication.VratTabulkuZSQL("_eRidiciDokumentaceParametr", _cRidiciDokumentace.SessionId,
                String.Format(" eRidiciDokumentace_id = '{0}' ", textProSql(_cRidiciDokumentace.ID.ToString()))));
            // FindRows searches by the Sort columns, so the key below must be given in this order:
            // name, then number.
            dv_ridiciDokumentaceParametr.Sort = "parametrNazev, poradoveCislo";

            Hashtable _ht_Parametry = new Hashtable();
            _ht_Parametry.Add("eProjekt_ID", _cRidiciDokumentace.EProjekt_id.ToString());
            DataTable dt_Parametr = cBaseDataCommunication.VratTabulkuZSQL("_eParametr", _cRidiciDokumentace.SessionId, null, _ht_Parametry);

            DataRowView[] rows;
            foreach (DataRow dr_Parametr in dt_Parametr.Rows)
            {
                // Every project parameter needs an integer poradoveCislo; one bad value throws and
                // stops the whole operation.
                if (int.TryParse(dr_Parametr["poradoveCislo"].ToString(), out _poradoveCislo))
                {
                    rows = dv_ridiciDokumentaceParametr.FindRows(new Object[] { dr_Parametr["parametr"].ToString(), _poradoveCislo });
                    // A project parameter with no matching documentation row is left unchanged.
                    if (rows.Length > 0)
                    {
                        _min = 0;
                        _max = 0;
                        _minParametr = 0;
                        _maxParametr = 0;
                        // TryParse leaves 0 when a value is empty or not a number, so a missing
                        // min or max compares as 0.
                        decimal.TryParse(dr_Parametr["minHodnota"].ToString(), out _minParametr);
                        decimal.TryParse(dr_Parametr["maxHodnota"].ToString(), out _maxParametr);
                        decimal.TryParse(rows[0]["minHodnota"].ToString(), out _min);
                        decimal.TryParse(rows[0]["maxHodnota"].ToString(), out _max);
                        // Updates when zavaznost differs, or when both are "int" and min or max
                        // differs. Example: project "int" 5–10 against documentation "int" 5–12
                        // updates, because the max differs. Differing ranges are ignored for any
                        // other equal zavaznost.
                        if ((dr_Parametr["zavaznost"].ToString() != rows[0]["zavaznost"].ToString()) ||
                            ((dr_Parametr["zavaznost"].ToString() == "int") && ((_min != _minParametr) || (_max != _maxParametr))))
                        {
                            // The project parameter is reloaded and takes the documentation row's
                            // zavaznost, min and max.
                            cParametr myCopy = new cParametr(_cRidiciDokumentace.SessionId);
                            myCopy.ServerLoad(dr_Parametr["id"].ToString());
                            myCopy.Zavaznost = rows[0]["zavaznost"].ToString();
                            myCopy.MinHodnota = _min;
                            myCopy.MaxHodnota = _max;

                            _list_cParametr.Add(myCopy);
                        }
                    }
                }
                else
                {
                    throw new Exception("Pořadové číslo není vyplněno nebo není typu integer.");
                }
            }

            return _list_cParametr;
        }

        private void updateBilanceRoky(List<cBilanceRoky> _list_cBilanceRoky, List<cBilance> _list_cBilance, cRidiciDokumentace _cRidiciDokumentace, cRidiciDokumentaceBilance[] _poleRidiciDokumentace)
        {
            // For type N2 (case-insensitive), every yearly balance row of the project with a
            // nonzero dokumentace amount is reset to 0, and no balances are changed.
            if (_cRidiciDokumentace.TypRD.ToString().ToUpper() == "N2")
            {
                DataTable _dtBilanceRoky = this.getTableBilanceRoky(_cRidiciDokumentace);
                foreach (DataRow dr in _dtBilanceRoky.Rows)
                {
                    decimal decDokumentace = Convert.ToDecimal(dr["dokumentace"]);
                    if (decDokumentace != 0 )
                    {
                        cBilanceRoky myCopy = new cBilanceRoky(_cRidiciDokumentace.SessionId);
                        myCopy.ServerLoad(dr["id"].ToString());
                        myCopy.Dokumentace = 0;
                        _list_cBilanceRoky.Add(myCopy);
                    }
                }
            }
            else if (_cRidiciDokumentace.PlatnyProVyhodnoceni.ToBoolean())
            {
                // Six running totals, one for the base year and one for each of the next five
                // years, keyed by the unique row key; zavaznost, min and max are keyed by balance
                // ID.
                Dictionary<string, decimal> dic_castkaRKoduradku = new Dictionary<string, decimal>();
                Dictionary<string, decimal> dic_castkaR1Koduradku = new Dictionary<string, decimal>();
                Dictionary<string, decimal> dic_castkaR2Koduradku = new Dictionary<string, decimal>();
                Dictionary<string, decimal> dic_castkaR3Koduradku = new Dictionary<string, decimal>();
                Dictionary<string, decimal> dic_castkaR4Koduradku = new Dictionary<string, decimal>();
                Dictionary<string, decimal> dic_castkaR5Koduradku = new Dictionary<string, decimal>();
                Dictionary<string, string> dic_zavaznostBilance = new Dictionary<string, string>();
                Dictionary<string, decimal> dic_minBilance = new Dictionary<string, decimal>();
                Dictionary<string, decimal> dic_maxBilance = new Dictionary<string, decimal>();

                decimal _minHodnota = 0;
                decimal _maxHodnota = 0;
                decimal _castkaR = 0;
                decimal _castkaR1 = 0;
                decimal _castkaR2 = 0;
                decimal _castkaR3 = 0;
                decimal _castkaR4 = 0;
                decimal _castkaR5 = 0;

                // Null means no incoming rows, so the stored balance rows of this documentation
                // are read instead.
                if (_poleRidiciDokumentace == null)
                {
                    DataTable dt_ridiciDokumentaceBilance = cBaseDataCommunication.VratTabulkuZSQL(
                       "_eRidiciDokumentaceBilance", _cRidiciDokumentace.SessionId,
                       String.Format(" eRidiciDokumentace_id = '{0}' ", textProSql(_cRidiciDokumentace.ID)));
                    foreach (DataRow dr_ridiciDokumentaceBilance in dt_ridiciDokumentaceBilance.Rows)
                    {
                        _minHodnota = 0;
                        _maxHodnota = 0;
                        _castkaR = 0;
                        _castkaR1 = 0;
                        _castkaR2 = 0;
                        _castkaR3 = 0;
                        _castkaR4 = 0;
                        _castkaR5 = 0;
                        // Unparsable or empty amounts become 0, so such rows add nothing to the
                        // totals.
                        decimal.TryParse(dr_ridiciDokumentaceBilance["minHodnota"].ToString(), out _minHodnota);
                        decimal.TryParse(dr_ridiciDokumentaceBilance["maxHodnota"].ToString(), out _maxHodnota);
                        decimal.TryParse(dr_ridiciDokumentaceBilance["castkaR"].ToString(), out _castkaR);
                        decimal.TryParse(dr_ridiciDokumentaceBilance["castkaR1"].ToString(), out _castkaR1);
                        decimal.TryParse(dr_ridiciDokumentaceBilance["castkaR2"].ToString(), out _castkaR2);
                        decimal.TryParse(dr_ridiciDokumentaceBilance["castkaR3"].ToString(), out _castkaR3);
                        decimal.TryParse(dr_ridiciDokumentaceBilance["castkaR4"].ToString(), out _castkaR4);
                        decimal.TryParse(dr_ridiciDokumentaceBilance["castkaR5"].ToString(), out _castkaR5);
                        this.nactiCastkuRKodyRadku(dr_ridiciDokumentaceBilance["kodRadku"].ToString(),
                            dic_castkaRKoduradku, dic_castkaR1Koduradku, dic_castkaR2Koduradku,
                            dic_castkaR3Koduradku, dic_castkaR4Koduradku, dic_castkaR5Koduradku,
                            dr_ridiciDokumentaceBilance["eKodyRadku_id"].ToString(),
                            dr_ridiciDokumentaceBilance["rpd"].ToString(),
                            dr_ridiciDokumentaceBilance["spolufinancovani"].ToString(),
                            _castkaR, _castkaR1, _castkaR2, _castkaR3, _castkaR4, _castkaR5,
                            dic_zavaznostBilance, dr_ridiciDokumentaceBilance["eBilance_id"].ToString(), dr_ridiciDokumentaceBilance["zavaznost"].ToString(),
                            dic_minBilance, dic_maxBilance, _minHodnota, _maxHodnota);
                    }
                }
                else
                    foreach (cRidiciDokumentaceBilance _cRidiciDokumentaceBilance in _poleRidiciDokumentace)
                    {
                        _minHodnota = 0;
                        _maxHodnota = 0;
                        // A null min or max counts as 0.
                        if (!_cRidiciDokumentaceBilance.MinHodnota.IsNull)
                            _minHodnota = _cRidiciDokumentaceBilance.MinHodnota.ToDecimal();
                        if (!_cRidiciDokumentaceBilance.MaxHodnota.IsNull)
                            _maxHodnota = _cRidiciDokumentaceBilance.MaxHodnota.ToDecimal();

                        this.nactiCastkuRKodyRadku(_cRidiciDokumentaceBilance.KodRadku.ToString(),
                            dic_castkaRKoduradku, dic_castkaR1Koduradku, dic_castkaR2Koduradku,
                            dic_castkaR3Koduradku, dic_castkaR4Koduradku, dic_castkaR5Koduradku,
                            _cRidiciDokumentaceBilance.EKodyRadku_id.ToString(),
                            _cRidiciDokumentaceBilance.Rpd.ToString(),
                            _cRidiciDokumentaceBilance.Spolufinancovani.ToString(),
                            _cRidiciDokumentaceBilance.CastkaR.ToDecimal(), _cRidiciDokumentaceBilance.CastkaR1.ToDecimal(),
                            _cRidiciDokumentaceBilance.CastkaR2.ToDecimal(), _cRidiciDokumentaceBilance.CastkaR3.ToDecimal(),
                            _cRidiciDokumentaceBilance.CastkaR4.ToDecimal(), _cRidiciDokumentaceBilance.CastkaR5.ToDecimal(),
                            dic_zavaznostBilance, _cRidiciDokumentaceBilance.EBilance_id.ToString(), _cRidiciDokumentaceBilance.Zavaznost.ToString(),
                            dic_minBilance, dic_maxBilance, _minHodnota, _maxHodnota);
                    }

                // Yearly balance rows of the whole project, matched against the totals built
                // above.
                DataTable dtSeznamRoku = this.getTableBilanceRoky(_cRidiciDokumentace);
                int _intRok;
                foreach (DataRow dr in dtSeznamRoku.Rows)
                {
                    // Built by the same function as the totals' keys, with kodPolozky in the place
                    // of rpd, so a year row matches only a documentation row with the same code,
                    // item and co-financing.
                    string strEKoduRadkuRadkuUnikatni = RDLUtils.VytvoreniKliceProUnikatnostRadkuRidiciDokumentace(dr["eKodyRadku_id"].ToString(), dr["kodPolozky"].ToString(), dr["spolufinancovani"].ToString());
                    _intRok = Convert.ToInt32(dr["rok"]);
                    // Years are counted from the base year returned by cIsprofinMain.VratRok.
                    // Example: a row two years after it has difference 2 and uses the R2 totals.
                    int Diference_Roky = _intRok - Convert.ToInt32(cIsprofinMain.VratRok(_cRidiciDokumentace.SessionId));
                    Dictionary<string, decimal> CastkaR = null;
                    switch (Diference_Roky)
                    {
                        case 0:
                            CastkaR = dic_castkaRKoduradku;
                            break;
                        case 1:
                            CastkaR = dic_castkaR1Koduradku;
                            break;
                        case 2:
                            CastkaR = dic_castkaR2Koduradku;
                            break;
                        case 3:
                            CastkaR = dic_castkaR3Koduradku;
                            break;
                        case 4:
                            CastkaR = dic_castkaR4Koduradku;
                            break;
                        case 5:
                            CastkaR = dic_castkaR5Koduradku;
                            break;
                    }
                    // A year before the base year, or more than five years after it, finds no
                    // totals and is left unchanged.
                    if (CastkaR != null)
                        this.opravBilanceRoky(ref _list_cBilanceRoky, _cRidiciDokumentace, CastkaR, dr, strEKoduRadkuRadkuUnikatni);
                }
                                
                // Only balances that some documentation row referenced are looked at.
                DataTable _dtBilance = this.getTableBilance(_cRidiciDokumentace);
                foreach (DataRow dr in _dtBilance.Rows)
                {
                    string _bilanceId = dr["id"].ToString();
                    if (dic_zavaznostBilance.ContainsKey(_bilanceId))
                    {
                        string _zavaznostObjekt = dic_zavaznostBilance[_bilanceId];
                        string _zavaznostBilance = dr["zavaznost"].ToString();
                        // Updates when zavaznost differs; a documentation zavaznost of "int"
                        // always updates, even if nothing else changed.
                        if ((_zavaznostObjekt != _zavaznostBilance) ||
                            ((_zavaznostObjekt == "int")))
                        {
                            cBilance myCopy = new cBilance(_cRidiciDokumentace.SessionId);
                            myCopy.ServerLoad(_bilanceId);
                            myCopy.Zavaznost = _zavaznostObjekt;

                            // Safe lookups: nactiCastkuRKodyRadku adds the zavaznost, min and max
                            // keys for a balance ID together.
                            myCopy.MinHodnota = dic_minBilance[_bilanceId];
                            myCopy.MaxHodnota = dic_maxBilance[_bilanceId];

                            _list_cBilance.Add(myCopy);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Queues one yearly balance row when its stored dokumentace amount differs from the
        /// documentation total for its key and year.
        /// </summary>
        private void opravBilanceRoky(ref List<cBilanceRoky> _list_cBilanceRoky, cRidiciDokumentace _cRidiciDokumentace, 
            Dictionary<string, decimal> _dic_castkaRxKoduradku, DataRow dr, string _eKodyRadku_id)
        {
            // Rows whose key has no documentation total are left alone.
            if (_dic_castkaRxKoduradku.ContainsKey(_eKodyRadku_id))
            {
                decimal decDokumentace = Convert.ToDecimal(dr["dokumentace"]);
                decimal decCastkaRxKodyRadku = _dic_castkaRxKoduradku[_eKodyRadku_id];
                // Example: stored 100 against a summed total of 150 gives a reloaded copy with
                // dokumentace 150; equal amounts add nothing.
                if (decDokumentace != decCastkaRxKodyRadku)
                {
                    cBilanceRoky myCopy = new cBilanceRoky(_cRidiciDokumentace.SessionId);
                    myCopy.ServerLoad(dr["id"].ToString());
                    myCopy.Dokumentace = decCastkaRxKodyRadku;
                    _list_cBilanceRoky.Add(myCopy);
                }
            }
        }

        /// <summary>
        /// All yearly balance rows of the documentation's project, found by project ID.
        /// </summary>
        private DataTable getTableBilanceRoky(cRidiciDokumentace _cRidiciDokumentace)
        {
            Hashtable _ht_Parametry = new Hashtable();
            _ht_Parametry.Add("eProjekt_ID", _cRidiciDokumentace.EProjekt_id.ToString());
            DataTable dtBilanceRoky = cBaseDataCommunication.VratTabulkuZSQL(
                "_eBilanceRokyRidiciDokumentace", _cRidiciDokumentace.SessionId, null, _ht_Parametry);
            return dtBilanceRoky;
        }

        /// <summary>
        /// All balance rows of the documentation's project, filtered by project ID.
        /// </summary>
        private DataTable getTableBilance(cRidiciDokumentace _cRidiciDokumentace)
        {            
            DataTable _dtBilance = cBaseDataCommunication.VratTabulkuZSQL(
                    "_eBilance", _cRidiciDokumentace.SessionId, String.Format(" eProjekt_ID = '{0}' ", textProSql(_cRidiciDokumentace.EProjekt_id.ToString())));
            return _dtBilance;
        }

        // zdvojeni apostrofu pro textovy literal v SQL filtru
        private static string textProSql(string _hodnota)
        {
            // A null value gives an empty literal; "a'b" becomes "a''b".
            return _hodnota == null ? "" : _hodnota.Replace("'", "''");
        }

        /// <summary>
        /// Adds one documentation balance row into the running totals and records its balance's
        /// zavaznost, min and max.
        /// </summary>
        private void nactiCastkuRKodyRadku(string _kodRadku,
                            Dictionary<string, decimal> _dic_castkaRKoduradku, Dictionary<string, decimal> _dic_castkaR1Koduradku,
                            Dictionary<string, decimal> _dic_castkaR2Koduradku, Dictionary<string, decimal> _dic_castkaR3Koduradku,
                            Dictionary<string, decimal> _dic_castkaR4Koduradku, Dictionary<string, decimal> _dic_castkaR5Koduradku,
                            string _eKodyRadku_id, string _rpd, string _spolufinancovani,
                            decimal _castka, decimal _castka1, decimal _castka2, decimal _castka3, decimal _castka4, decimal _castka5,
                            Dictionary<string, string> _dic_zavaznostBilance, string _eBilance_id, string _zavaznost,
                            Dictionary<string, decimal> _dic_minBilance, Dictionary<string, decimal> _dic_maxBilance, decimal _min, decimal _max)
        {
            // Rows whose kodRadku contains "S", in either case, are skipped entirely: they add to
            // no total and register no balance.
            if (_kodRadku.ToUpper().Contains("S") == false)
            {
                // Rows sharing code, rpd and co-financing fall under one key, so their amounts are
                // summed.
                string strKlicRadkuRD = RDLUtils.VytvoreniKliceProUnikatnostRadkuRidiciDokumentace(_eKodyRadku_id, _rpd, _spolufinancovani);
                // Example: two rows with the same key and castkaR 40 and 60 give a base-year total
                // of 100; the other five years add up the same way.
                if (_dic_castkaRKoduradku.ContainsKey(strKlicRadkuRD) == false)
                {
                    _dic_castkaRKoduradku.Add(strKlicRadkuRD, _castka);
                }
                else
                {
                    _dic_castkaRKoduradku[strKlicRadkuRD] += _castka;
                }
                if (_dic_castkaR1Koduradku.ContainsKey(strKlicRadkuRD) == false)
                {
                    _dic_castkaR1Koduradku.Add(strKlicRadkuRD, _castka1);
                }
                else
                {
                    _dic_castkaR1Koduradku[strKlicRadkuRD] += _castka1;
                }
                if (_dic_castkaR2Koduradku.ContainsKey(strKlicRadkuRD) == false)
                {
                    _dic_castkaR2Koduradku.Add(strKlicRadkuRD, _castka2);
                }
                else
                {
                    _dic_castkaR2Koduradku[strKlicRadkuRD] += _castka2;
                }
                if (_dic_castkaR3Koduradku.ContainsKey(strKlicRadkuRD) == false)
                {
                    _dic_castkaR3Koduradku.Add(strKlicRadkuRD, _castka3);
                }
                else
                {
                    _dic_castkaR3Koduradku[strKlicRadkuRD] += _castka3;
                }
                if (_dic_castkaR4Koduradku.ContainsKey(strKlicRadkuRD) == false)
                {
                    _dic_castkaR4Koduradku.Add(strKlicRadkuRD, _castka4);
                }
                else
                {
                    _dic_castkaR4Koduradku[strKlicRadkuRD] += _castka4;
                }
                if (_dic_castkaR5Koduradku.ContainsKey(strKlicRadkuRD) == false)
                {
                    _dic_castkaR5Koduradku.Add(strKlicRadkuRD, _castka5);
                }
                else
                {
                    _dic_castkaR5Koduradku[strKlicRadkuRD] += _castka5;
                }

                // The first row seen for a balance ID fixes its zavaznost, min and max; later rows
                // for the same balance do not change them.
                if (_dic_zavaznostBilance.ContainsKey(_eBilance_id) == false)
                {
                    _dic_zavaznostBilance.Add(_eBilance_id, _zavaznost);
                }
                if (_dic_minBilance.ContainsKey(_eBilance_id) == false)
                {
                    _dic_minBilance.Add(_eBilance_id, _min);
                }
                if (_dic_maxBilance.ContainsKey(_eBilance_id) == false)
                {
                    _dic_maxBilance.Add(_eBilance_id, _max);
                }
            }
        }
        #endregion metody fungujici nezavisle na objektech
    }
}
