/*
 * Saves a cKodyDruhoveTrideni record and, for an existing one, pushes a changed code or validity
 * range down to its descendant records. UlozDruhoveTrideni compares the passed prior values with
 * the edited object to build a SQL filter. ProjdiKodyDruhoveTrideni walks the children recursively
 * by eKodyDruhoveTrideni_id and appends adjusted objects to a shared list. The whole list is then
 * saved in one transaction.
 */
using System;
using System.Collections;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.EDS.Ciselniky
{
    /// <summary>
    /// Třída pro práci s kódy druhového třídění
    /// </summary>
    [CYVETO.CYVETOFramework.Attribute.ServerSide(CYVETO.CYVETOFramework.Attribute.ServerMode.Server)]
    class cKodyDruhoveTrideniSingl : cBaseForSingl
    {
        public cKodyDruhoveTrideniSingl()
        {

        }

        [MethodSingl()]
        public string UlozDruhoveTrideni(cKodyDruhoveTrideni cKodyDruhoveTrideni, DBString kod, DBDateTime platnostOd, DBDateTime platnostDo)
        {
            string result = "";
            // A null ID means the record was never stored: it is saved alone, with no descendant
            // walk and no transaction, and its new ID is returned.
            if (cKodyDruhoveTrideni.ID == null)
            {
                // jedná se o nový záznam
                cKodyDruhoveTrideni.ServerSave();
                result = cKodyDruhoveTrideni.ID;
                CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyDruhoveTrideni");
            }
            else
            {
                // The list starts with the edited item, and the walk appends descendants depth
                // first, so the saves below run parent before child.
                ArrayList list = new ArrayList();
                list.Add(cKodyDruhoveTrideni);

                string uroven = cKodyDruhoveTrideni.Uroven.ToString();
                string where = "";
                bool kodUzZpracovan = false;
                bool zmenaPlatnosti = false;

                // Kontrola platnosti
                if (platnostOd.Value.ToString() != cKodyDruhoveTrideni.PlatnostOd.Value.ToString())
                {
                    if (cKodyDruhoveTrideni.PlatnostOd.IsNull)
                    {
                        DateTime date = platnostOd.ToDateTime();
                        // The date text is month, day and year joined by dots with no zero
                        // padding, the same order as the literal dates in the cast expressions.
                        string dateString = date.Month.ToString() + "." + date.Day.ToString() + "." + date.Year.ToString();
                        where = string.Format("datediff(day, platnostOd, cast('{0}' as datetime)) = 0", dateString);
                    }
                    else
                    {
                        // When the start moved later, or the passed one was empty, children
                        // starting before the item's new start are picked; a null child start
                        // falls back to the early literal and is picked too.
                        if (platnostOd.IsNull || platnostOd.ToDateTime() < cKodyDruhoveTrideni.PlatnostOd.ToDateTime())
                        {
                            DateTime date = cKodyDruhoveTrideni.PlatnostOd.ToDateTime();
                            string dateString = date.Month.ToString() + "." + date.Day.ToString() + "." + date.Year.ToString();
                            where = string.Format("datediff(day, isnull(platnostOd, cast('01.01.1900' as datetime)), cast('{0}' as datetime)) > 0",
                                dateString);
                        }
                    }
                }

                if (platnostDo.Value.ToString() != cKodyDruhoveTrideni.PlatnostDo.Value.ToString())
                {
                    if (cKodyDruhoveTrideni.PlatnostDo.IsNull)
                    {
                        DateTime date = platnostDo.ToDateTime();
                        string dateString = date.Month.ToString() + "." + date.Day.ToString() + "." + date.Year.ToString();
                        if (where != "") where += " or ";
                        where += string.Format("datediff(day, platnostDo, cast('{0}' as datetime)) = 0", dateString);
                    }
                    else
                    {
                        // A moved-earlier or newly set end picks children ending after the item's
                        // new end; a null child end falls back to the far-future literal and is
                        // picked too.
                        if (platnostDo.IsNull || platnostDo.ToDateTime() > cKodyDruhoveTrideni.PlatnostDo.ToDateTime())
                        {
                            DateTime date = cKodyDruhoveTrideni.PlatnostDo.ToDateTime();
                            string dateString = date.Month.ToString() + "." + date.Day.ToString() + "." + date.Year.ToString();
                            if (where != "") where += " or ";
                            where += string.Format("datediff(day, isnull(platnostDo, cast('12.31.2999' as datetime)), cast('{0}' as datetime)) < 0", dateString);
                        }
                    }
                }

                if (where != "")
                {
                    where = "(" + where + ")";
                    zmenaPlatnosti = true;
                }

                // Kontrola kódu
                if (kod != cKodyDruhoveTrideni.KodPolozky)
                {
                    // A changed code replaces any validity filter with 1 = 1, so every child is
                    // visited and recoded; zmenaPlatnosti keeps its value, so dates are still
                    // adjusted.
                    kodUzZpracovan = true;
                    where = " 1 = 1 ";
                }

                if (where != "")
                {
                    this.ProjdiKodyDruhoveTrideni(cKodyDruhoveTrideni.SessionId, cKodyDruhoveTrideni.ID,
                        kodUzZpracovan, zmenaPlatnosti, cKodyDruhoveTrideni.KodPolozky.ToString(),
                        cKodyDruhoveTrideni.PlatnostOd, cKodyDruhoveTrideni.PlatnostDo, where, ref list);
                }

                cKodyDruhoveTrideni.BeginTransaction();

                try
                {
                    // procházím seznam zaktualizovaných kódů a ukládám je do db
                    foreach (cKodyDruhoveTrideni item in list)
                    {
                        // All items use the transaction begun on the edited item; if any save
                        // throws, the rollback runs and the exception is rethrown before the cache
                        // version is raised.
                        item.ServerSave();

                        // result ends as the ID of the last saved item whose Uroven equals the
                        // edited item's, which is the edited item unless a descendant shares that
                        // level.
                        if (item.Uroven.ToString() == uroven) result = item.ID;
                    }

                    cKodyDruhoveTrideni.CommitTransaction();
                }
                catch (Exception)
                {
                    cKodyDruhoveTrideni.RollbackTransaction();
                    throw;
                }

                // The cache version is raised after every save of an existing item.
                CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyDruhoveTrideni");
            }

            return result;
        }

        private void ProjdiKodyDruhoveTrideni(DBGuid sId, string ideckoNadrizeneho, bool zmenaKod, bool zmenaPlatnosti, string kod, DBDateTime platnostOd, DBDateTime platnostDo, string where, ref ArrayList list)
        {
            DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("_eKodyDruhoveTrideni", sId,
                string.Format("{0} and eKodyDruhoveTrideni_id = '{1}' ", where, ideckoNadrizeneho.Replace("'", "''")));

            cKodyDruhoveTrideni puvodniNadrizeny = new cKodyDruhoveTrideni(sId);
            // The parent is reloaded from the database before anything is saved, so
            // puvodniNadrizeny holds its stored code and dates, while kod, platnostOd and
            // platnostDo carry the new ones.
            if (zmenaPlatnosti || zmenaKod) puvodniNadrizeny.ServerLoad(ideckoNadrizeneho);

            cKodyDruhoveTrideni cKodyDruhoveTrideni;
            foreach (DataRow row in dt.Rows)
            {
                cKodyDruhoveTrideni = new cKodyDruhoveTrideni(sId);
                cKodyDruhoveTrideni.ServerLoad(row["id"].ToString());

                if (zmenaPlatnosti)
                {
                    // SmallBaseObjectUtils.ZmenitPlatnost decides from the parent's stored date,
                    // its new date and the child's date; the last argument is true for the start
                    // and false for the end.
                    if (SmallBaseObjectUtils.ZmenitPlatnost(puvodniNadrizeny.PlatnostOd, platnostOd, cKodyDruhoveTrideni.PlatnostOd, true))
                        cKodyDruhoveTrideni.PlatnostOd = platnostOd;
                    if (SmallBaseObjectUtils.ZmenitPlatnost(puvodniNadrizeny.PlatnostDo, platnostDo, cKodyDruhoveTrideni.PlatnostDo, false))
                        cKodyDruhoveTrideni.PlatnostDo = platnostDo;
                }

                if (zmenaKod)
                {
                    // Replaces the parent's stored code, its length of leading characters, with the
                    // parent's new code, e.g. parent 12 becoming 125 turns child 1203 into 12503.
                    cKodyDruhoveTrideni.KodPolozky = kod + cKodyDruhoveTrideni.KodPolozky.ToString().Remove(0, puvodniNadrizeny.KodPolozky.ToString().Length);
                }

                list.Add(cKodyDruhoveTrideni);

                // The child's updated code and dates become the new values for its own children,
                // with the same filter, so the change cascades through every level below.
                ProjdiKodyDruhoveTrideni(sId, cKodyDruhoveTrideni.ID, zmenaKod, zmenaPlatnosti, cKodyDruhoveTrideni.KodPolozky.ToString(),
                    cKodyDruhoveTrideni.PlatnostOd, cKodyDruhoveTrideni.PlatnostDo, where, ref list);
            }
        }
    }
}
