/*
 * Saves an edited row-code record and, when its validity range changed, the child records it
 * affects. UlozKodyRadku saves a record without an ID on its own. For an existing record, it
 * compares the passed code and dates with the record's current ones and builds a SQL filter from
 * the changed bounds. ProjdiKodyRadku then collects the matching descendants depth-first into one
 * list. Their dates are adjusted against the stored state of each parent, which has not been saved
 * yet at that point. The edited record and the collected descendants are saved in list order
 * inside a transaction begun on the edited record. The cache version of "_eKodyRadku" changes
 * after a new save or a change of code or dates.
 */
using System;
using System.Collections;
using System.Data;

using CYVETO.EDS.Base;
using CYVETO.CYVETOFramework;

using CYVETO.CYVETOFramework.Attribute;
using CYVETO.CYVETOFramework.Types;
using CYVETO.Sys.Data;

namespace CYVETO.EDS.Ciselniky
{
    /// <summary>
    /// Singl pro ciselnik kodu radku.
    /// </summary>
    [CYVETO.CYVETOFramework.Attribute.ServerSideAttribute(CYVETO.CYVETOFramework.Attribute.ServerMode.Launch)]
    class cKodyRadkuSingl : cBaseForSingl
    {
        #region Contruction

        /// <summary>
        /// Defaultni konstruktor.
        /// </summary>
        public cKodyRadkuSingl()
        {
        }

        #endregion

        #region Singl methods

        [MethodSinglAttribute]
        public string UlozKodyRadku(cKodyRadku cKodyRadku, DBString kod, DBDateTime platnostOd, DBDateTime platnostDo)
        {
            string koderadkuId = "";

            // A null ID takes this branch, where the record is saved alone with no child walk.
            if (cKodyRadku.ID == null)
            {
                cKodyRadku.ServerSave();
                koderadkuId = cKodyRadku.ID;

                CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRadku");
            }
            else
            {
                // The edited record goes first, so it is saved before any descendant.
                System.Collections.ArrayList newList = new System.Collections.ArrayList();
                newList.Add(cKodyRadku);

                //Priprava where parametru
                string where = "";

                // Compares the text forms, so the code counts as changed even when only a date
                // differs.
                bool zmenaKod = Convert.ToString(kod) != Convert.ToString(cKodyRadku.KodRadku)
                    || platnostOd.Value.ToString() != cKodyRadku.PlatnostOd.Value.ToString()
                    || platnostDo.Value.ToString() != cKodyRadku.PlatnostDo.Value.ToString();
                bool zmenaPlatnosti = false;

                if (platnostOd.Value.ToString() != cKodyRadku.PlatnostOd.Value.ToString())
                {
                    // When the record's start is empty, children whose start falls on the passed
                    // start's day match. The date is written month.day.year, so day 1 of month 6
                    // becomes "6.1.<year>".
                    if (cKodyRadku.PlatnostOd.IsNull)
                    {
                        DateTime dtime = platnostOd.ToDateTime();
                        string datum = dtime.Month + "." + dtime.Day + "." + dtime.Year;
                        where = String.Format("datediff(day, platnostOd, cast('{0}' as datetime)) = 0", datum);
                    }
                    else
                    {
                        // When the passed start is empty or earlier than the record's, children
                        // starting before the record's start match, with an empty child start
                        // counted as 1900. A passed start later than the record's adds nothing.
                        if (platnostOd.IsNull || (platnostOd.ToDateTime() < ((DBDateTime)cKodyRadku.PlatnostOd).ToDateTime()))
                        {
                            DateTime dtime = ((DBDateTime)cKodyRadku.PlatnostOd).ToDateTime();
                            string datum = dtime.Month + "." + dtime.Day + "." + dtime.Year;
                            where = String.Format("datediff(day, isnull(platnostOd, cast('01.01.1900' as datetime)), cast('{0}' as datetime)) > 0", datum);
                        }
                    }
                }

                if (platnostDo.Value.ToString() != cKodyRadku.PlatnostDo.Value.ToString())
                {
                    // Mirrors the start logic. The passed end's day is matched when the record's
                    // end is empty. Otherwise, when the passed end is empty or later, children
                    // ending after the record's end match, with an empty end counted as 2999.
                    if (cKodyRadku.PlatnostDo.IsNull)
                    {
                        DateTime dtime = platnostDo.ToDateTime();
                        string datum = dtime.Month + "." + dtime.Day + "." + dtime.Year;
                        if (where != "") { where = where + " or "; }
                        where = where + String.Format("datediff(day, platnostDo, cast('{0}' as datetime)) = 0", datum);

                    }
                    else
                    {
                        if (platnostDo.IsNull || (platnostDo.ToDateTime() > ((DBDateTime)cKodyRadku.PlatnostDo).ToDateTime()))
                        {
                            DateTime dtime = ((DBDateTime)cKodyRadku.PlatnostDo).ToDateTime();
                            string datum = dtime.Month + "." + dtime.Day + "." + dtime.Year;
                            if (where != "") { where = where + " or "; }
                            where = where + String.Format("datediff(day, isnull(platnostDo, cast('12.31.2999' as datetime)), cast('{0}' as datetime)) < 0", datum);
                        }
                    }
                }

                // The parentheses keep the OR group together when ProjdiKodyRadku appends "and
                // eKodyRadku_ID = ...". zmenaPlatnosti is true exactly when a date condition
                // exists.
                if (where != "")
                {
                    where = "(" + where + ")";
                    zmenaPlatnosti = true;
                };

                if (where != "")
                {
                    ProjdiKodyRadku(cKodyRadku.SessionId, cKodyRadku.ID, zmenaKod, zmenaPlatnosti,
                        cKodyRadku.KodRadku.ToString(), cKodyRadku.PlatnostOd, cKodyRadku.PlatnostDo, where, ref newList);
                }

                // If any save throws, the rollback runs and the exception is rethrown, so no
                // version change follows.
                cKodyRadku.BeginTransaction();
                try
                {
                    foreach (cKodyRadku cKod in newList)
                    {
                        cKod.ServerSave();
                    }
                    // The edited code's id, not that of a child saved after it.
                    koderadkuId = cKodyRadku.ID;
                    cKodyRadku.CommitTransaction();
                }
                catch (Exception)
                {
                    cKodyRadku.RollbackTransaction();
                    throw;
                }
                // Each ServerSave has already changed the row-code version. This adds the
                // "_eKodyRadku" version change.
                if (zmenaKod)
                {
                    CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRadku");
                }
            }

            return koderadkuId;
        }

        /// <summary>
        /// Walks the tree depth-first, parent before its children. The same where clause is used at
        /// every level. When zmenaPlatnosti is true, a matching child takes its parent's new start or
        /// end only where that bound's change reaches it.
        /// </summary>
        private void ProjdiKodyRadku(DBGuid sId, string ideckoNadrizeneho, bool zmenaKod, bool zmenaPlatnosti,
            string kod, DBDateTime platnostOd, DBDateTime platnostDo, string where, ref System.Collections.ArrayList list)
        {
            // Doubles single quotes so the id stays one SQL string literal.
            string idNadrizenehoSql = ideckoNadrizeneho == null ? null : ideckoNadrizeneho.Replace("'", "''");
            System.Data.DataTable tabRadek = cBaseDataCommunication.VratTabulkuZSQL("_eKodyRadku", sId, String.Format("{0} and eKodyRadku_ID = '{1}' ", where, idNadrizenehoSql));
            // Loaded from storage, so it holds the parent's values from before this edit, because
            // no save has run yet.
            cKodyRadku puvodniNadrizeny = new cKodyRadku(sId);
            if (zmenaPlatnosti) puvodniNadrizeny.ServerLoad(ideckoNadrizeneho);
            cKodyRadku cKodyR;
            foreach (DataRow dr in tabRadek.Rows)
            {
                cKodyR = new cKodyRadku(sId);
                cKodyR.ServerLoad(dr["id"].ToString());
                if (zmenaPlatnosti)
                {
                    // The final argument picks the start bound (true) or the end bound (false).
                    if (SmallBaseObjectUtils.ZmenitPlatnost(puvodniNadrizeny.PlatnostOd, platnostOd, cKodyR.PlatnostOd, true))
                        cKodyR.PlatnostOd = platnostOd;
                    if (SmallBaseObjectUtils.ZmenitPlatnost(puvodniNadrizeny.PlatnostDo, platnostDo, cKodyR.PlatnostDo, false))
                        cKodyR.PlatnostDo = platnostDo;
                }
                list.Add(cKodyR);

                // Recurses with the child's possibly adjusted dates, which become the parent
                // values at the next level.
                ProjdiKodyRadku(sId, cKodyR.ID, zmenaKod, zmenaPlatnosti,
                    cKodyR.KodRadku.ToString(), cKodyR.PlatnostOd, cKodyR.PlatnostDo, where, ref list);
            }

        }
        #endregion
    }
}
