/*
 * Saves a territory and carries its changes down the territory tree. For a new object, UlozUzemi
 * saves it and bumps the _eKodyUzemi cache version. For an existing one, it compares the object's
 * values with the previous code and dates passed in and builds a SQL filter from the differences.
 * ProjdiKodyUzemi then walks the children that match the filter, level by level. It rewrites their
 * code prefix or validity bounds and collects them in a list. UlozUzemi saves the edited object
 * and that list in one transaction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;


namespace CYVETO.EDS.Ciselniky
{
    [ServerSide(ServerMode.Always)]
    internal class cKodyUzemiSingl : cBaseForSingl
    {
        public cKodyUzemiSingl()
            : base()
        {
        }

        /// <summary>
        /// Uloží objekt cKodyUzemi pokud je nový. V přípaě, že je objekt existující, dojde k jeho změně.
        /// Pokud se změni platnost v některém objektu změní se i pro všechny pod něj patřící objekty.
        /// </summary>
        /// <param name="cKodyUzemi">Objekt cKodyUzemi</param>
        /// <param name="kodUzemi"> Kod uzemi k porovnání objekt x param</param>
        /// <param name="platnostOd">platnostOd</param>
        /// <param name="platnostDo">platnostDo</param>
        /// <returns>Vrací guid nadřízeného konkrétního vztahu objektu (děda).</returns>
        [CYVETO.CYVETOFramework.MethodSingl()]
        public string UlozUzemi(cKodyUzemi cKodyUzemi, DBString kodUzemi, DBDateTime platnostOd, DBDateTime platnostDo)
        {
            // For a new object this ends as the id assigned by ServerSave; for an existing one it
            // is set in the save loop below.
            string rodic = "";
            if (cKodyUzemi.ID == null)
            {
                // A new territory is saved alone: there is no cascade and no explicit transaction
                // on this path.
                cKodyUzemi.ServerSave(); rodic = cKodyUzemi.ID;
                CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyUzemi");
            }
            else
            {
                //---------prvotni nadrizeny prvek updatu
                ArrayList zmenene = new ArrayList();
                // The edited object goes first, so it is saved before any of its descendants.
                zmenene.Add(cKodyUzemi);

                // The level is captured as a string before anything is saved, and the save loop
                // compares against it.
                string uroven = cKodyUzemi.Uroven.ToString();
                string where = "";

                bool zmenaKod = false;
                bool zmenaDatumOd = false;

                // The object carries the new start date and the platnostOd parameter carries the
                // previous one; they are compared by their text form.
                if (platnostOd.Value.ToString() != cKodyUzemi.PlatnostOd.Value.ToString())
                {
                    // If the new start is empty, the filter picks children whose start is on the
                    // same day as the previous start.
                    if (cKodyUzemi.PlatnostOd.IsNull)
                    {
                        DateTime datum = platnostOd.ToDateTime();

                        // Month.day.year text, e.g. 15 March 2020 becomes "3.15.2020", which is
                        // placed inside a SQL cast.
                        string sDatum = datum.Month.ToString() + "." + datum.Day.ToString() + "." + datum.Year.ToString();
                        where = string.Format("datediff(day, platnostOd, cast('{0}' as datetime)) = 0"
                            , sDatum);
                    }
                    else
                    {
                        // If the start moved later, or there was none before, the filter picks
                        // children that start before the new start; a child with no start counts
                        // as 1900-01-01. If the start moved earlier, nothing is added to the
                        // filter.
                        if (platnostOd.IsNull || platnostOd.ToDateTime() < cKodyUzemi.PlatnostOd.ToDateTime())
                        {
                            DateTime datum = cKodyUzemi.PlatnostOd.ToDateTime();
                            string _sDatum = datum.Month.ToString() + "." + datum.Day.ToString() + "." + datum.Year.ToString();

                            where = string.Format("datediff(day, isnull(platnostOd, cast('01.01.1900' as datetime)), cast('{0}' as datetime)) > 0"
                                , _sDatum);
                        }
                    }
                }

                // This mirrors the start-date check: the object's new end is compared with the
                // previous platnostDo.
                if (platnostDo.Value.ToString() != cKodyUzemi.PlatnostDo.Value.ToString())
                {
                    if (cKodyUzemi.PlatnostDo.IsNull)
                    {
                        DateTime _datum = platnostDo.ToDateTime();
                        string __sDatum = _datum.Month.ToString() + "." + _datum.Day.ToString() + "." + _datum.Year.ToString();

                        // Date conditions are combined with or, so a child matching either bound
                        // is selected.
                        if (where != "")
                            where += " or ";
                        where += string.Format("datediff(day, platnostDo, cast('{0}' as datetime)) = 0"
                        , __sDatum);
                    }
                    else
                    {
                        // If the end moved earlier, or there was none before, the filter picks
                        // children that end after the new end; a child with no end counts as
                        // 2999-12-31.
                        if (platnostDo.IsNull || platnostDo.ToDateTime() > cKodyUzemi.PlatnostDo.ToDateTime())
                        {
                            DateTime datum = cKodyUzemi.PlatnostDo.ToDateTime();
                            string sDatum = datum.Month.ToString() + "." + datum.Day.ToString() + "." + datum.Year.ToString();

                            if (where != "")
                                where += " or ";
                            where += string.Format("datediff(day, isnull(platnostDo, cast('12.31.2999' as datetime)), cast('{0}' as datetime)) < 0"
                                , sDatum);
                        }
                    }
                }

                if (where != "")
                {
                    where = "(" + where + ")";
                    // Set whenever any date filter was built; each selected descendant then takes
                    // the changed bound that reaches it.
                    zmenaDatumOd = true;
                }
                // A code change replaces the date filter with 1 = 1, so every child is walked. The
                // date flag set above stays on, so dates are still adjusted.
                if (kodUzemi != cKodyUzemi.KodUzemi)
                {
                    zmenaKod = true;
                    where = " 1 = 1 ";
                }

                if (where != "")
                {
                    // The object's new code and dates are passed as the values the children should
                    // take.
                    ProjdiKodyUzemi(cKodyUzemi.SessionId, cKodyUzemi.ID, zmenaKod, zmenaDatumOd, cKodyUzemi.KodUzemi.ToString(), cKodyUzemi.PlatnostOd, cKodyUzemi.PlatnostDo, where, ref zmenene);
                }
                ((SmallBaseObject)cKodyUzemi).BeginTransaction();
                try
                {
                    // The list is in walk order, with parents before their children, so each
                    // parent row is written before its descendants.
                    foreach (cKodyUzemi objekt in zmenene)
                    {
                        objekt.ServerSave();
                        // rodic becomes the id of the last saved object whose level text equals
                        // the edited object's level. The edited object is first in the list, so
                        // rodic is at least its id.
                        if (objekt.Uroven.ToString() == uroven)
                            rodic = objekt.ID;
                    }
                    ((SmallBaseObject)cKodyUzemi).CommitTransaction();
                }
                catch (Exception)
                {
                    ((SmallBaseObject)cKodyUzemi).RollbackTransaction();
                    // Any failed save rolls back the whole batch and rethrows, so the cache
                    // version below is not bumped.
                    throw;
                }
                // The cache version is bumped after every save of an existing territory.
                CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyUzemi");

            }
            // An empty string comes back only if no saved object matched the captured level.
            return rodic;
        }

        /// <summary>
        /// Depth-first walk: loads each child of the given parent that matches the filter, adjusts
        /// it, adds it to list and then recurses into it. The same filter text is used at every
        /// depth.
        /// </summary>
        private void ProjdiKodyUzemi(DBGuid sId, string ideckoNadrizeneho, bool zmenaKod, bool zmenaPlatnosti, string kod, DBDateTime platnostOd, DBDateTime platnostDo, string where, ref ArrayList list)
        {
            DataTable dt = null;
            // The parent id is quoted with single quotes doubled; a null parent id becomes an
            // empty string.
            dt = cBaseDataCommunication.VratTabulkuZSQL("_eKodyUzemi", sId, string.Format("{0} and eKodyUzemi_ID = '{1}' ", where, (ideckoNadrizeneho ?? "").Replace("'", "''")));
            cKodyUzemi puvodniNadrizeny = new cKodyUzemi(sId);
            // Loaded from the server before anything is saved, so this holds the parent's stored,
            // previous dates.
            if (zmenaPlatnosti) puvodniNadrizeny.ServerLoad(ideckoNadrizeneho);

            foreach (DataRow dr in dt.Rows)
            {
                cKodyUzemi cKodyUzemi;
                cKodyUzemi = new cKodyUzemi(sId);
                cKodyUzemi.ServerLoad(dr["id"].ToString());

                if (zmenaPlatnosti)
                {
                    // SmallBaseObjectUtils.ZmenitPlatnost gets the parent's previous bound, its
                    // new bound and the child's bound. The last argument is true for the start and
                    // false for the end.
                    if (SmallBaseObjectUtils.ZmenitPlatnost(puvodniNadrizeny.PlatnostOd, platnostOd, cKodyUzemi.PlatnostOd, true))
                        cKodyUzemi.PlatnostOd = platnostOd;
                    if (SmallBaseObjectUtils.ZmenitPlatnost(puvodniNadrizeny.PlatnostDo, platnostDo, cKodyUzemi.PlatnostDo, false))
                        cKodyUzemi.PlatnostDo = platnostDo;
                }
                if (zmenaKod)
                {
                    // Replaces the parent's stored (old) code prefix with the new prefix, e.g. prefix
                    // "CZ02" on "CZ0101" gives "CZ0201". A child code shorter than the old parent
                    // code throws.
                    cKodyUzemi nadrizeny = new cKodyUzemi(sId);
                    // Reloaded from the server for every child; its stored code gives the length
                    // of the prefix to cut.
                    nadrizeny.ServerLoad(ideckoNadrizeneho);
                    cKodyUzemi.KodUzemi = (DBString)(kod + cKodyUzemi.KodUzemi.ToString().Remove(0, nadrizeny.KodUzemi.ToString().Length));
                }
                list.Add(cKodyUzemi);
                // The child's updated code and dates become the new parent values for its own
                // children.
                ProjdiKodyUzemi(sId, cKodyUzemi.ID, zmenaKod, zmenaPlatnosti, cKodyUzemi.KodUzemi.ToString(), cKodyUzemi.PlatnostOd, cKodyUzemi.PlatnostDo, where, ref list);
            }
        }
    }
}
