/*
 * Records employee activity in cZamestnanecLog and keeps an automatic attendance record
 * (cVisOfficeDochazka) in step with it. PrihodZamestnanceDoLogu creates or updates the current
 * day's log row. When exactly one cVisOfficeDochazkaAutomatAgenda row is valid at that moment, it
 * also creates or extends the day's attendance. UkonciZamestnanceVLogu stamps the logout and
 * closes that attendance. Both methods take the employee id from the client session or from
 * ServerSession by sId, return at once unless Enviroment.JsemNaProseku() is true, and catch every
 * exception. The static posledniUlozeni dictionary, guarded by a lock, holds each employee's last
 * log update time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CYVETO.CYVETOFramework.Attribute;
using System.Data;
using CYVETO.VIS;
using CYVETO.LanbeVan.Vis;

namespace CYVETO.CYVETOFramework
{
  /// <summary>
  /// objekt log zaměstnanců
  /// </summary>
  [ServerSide(ServerMode.ServerOnly)]
  internal class cZamestnanecLogSingl : cBaseForSingl
  {
    /// <summary>
    /// metoda se volá jak při přihlášení tak ne každý request
    /// </summary>
    internal static void PrihodZamestnanceDoLogu(DBGuid sId, string domain , string computer)
    {
      try
      {
        // Outside JsemNaProseku the method returns before reading the session or the database.
        if (Enviroment.JsemNaProseku() == false) return;

        DBGuid cZamestnanecId = null;
        // On the client the id comes from the current session; on the server it is looked up by
        // sId.
        if (Session.IsClient == true)
        {
          //stáhnu 
          cZamestnanecId =  Session.Current.CZamestnanec_id;
        }
        else
        {
          cZamestnanecId = ServerSession.GetCZamestnanec_id(sId);
        }

        bool nezname;   // pokud je to nezname položí se tru aby se rychlé requesty volně nezvolnovaly - jako kdyby se začlarovaly
        nezname = false;

        // An employee id that IsNull skips both the log and the attendance work.
        if (cZamestnanecId.IsNull == false)
        {
          // If this employee's log was updated less than 60 seconds ago (e.g. updated 10:00:00,
          // now 10:00:45 gives 45 s), nezname becomes true and the log query and save below are
          // skipped.
          lock (posledniUlozeni)
          {
            if (posledniUlozeni.ContainsKey(cZamestnanecId) == true)
            {
              TimeSpan rozdil  = DateTime.Now - posledniUlozeni[cZamestnanecId];
              if (rozdil.TotalSeconds < 60)
                nezname = true;
            }
          }

          cZamestnanecLog log = null;

          // One server timestamp is taken here and used for every date filter and every time field
          // set below.
          DateTime hnedTeda = Enviroment.ServerInfo.Now;
          if ((nezname == false))
          {
            Hashtable x = new Hashtable();
            x.Add("cZamestnanec_id", cZamestnanecId.ToString());
            // The filter compares prvniPrihlaseni and hnedTeda after dbo.fnc_getDateFromDateTime
            // is applied to both; the employee id is passed separately in the Hashtable.
            string s = string.Format(" dbo.fnc_getDateFromDateTime(prvniPrihlaseni) = dbo.fnc_getDateFromDateTime('{0}')", hnedTeda.ToString("yyyy-MM-dd HH:mm:ss"));
            //načtu
            DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("cZamestnanecLog", sId, s , x);

            
            log = new cZamestnanecLog(sId);
            // With no row for the day, a new log gets first login, domain and computer name;
            // otherwise the existing row is loaded, PosledniAktivita is moved to now and
            // CasOdhlaseni is cleared.
            if (dt.Rows.Count == 0)
            {
              log.CZamestnanec_id = cZamestnanecId;
              log.PrvniPrihlaseni = hnedTeda;
              log.Domena = domain;
              log.NazevPocitace = computer;
            }
            else
            {
              log.ServerLoad(dt.Rows[0]["id"].ToString());
              log.PosledniAktivita = hnedTeda;
              // Clearing CasOdhlaseni reopens a row that UkonciZamestnanceVLogu closed earlier the
              // same day.
              log.CasOdhlaseni = null;
              // Only updates of an existing row refresh posledniUlozeni; creating the day's first
              // row does not start the 60-second window.
              lock (posledniUlozeni)
              {
                if (posledniUlozeni.ContainsKey(cZamestnanecId) == false)
                  posledniUlozeni.Add(cZamestnanecId, hnedTeda);

                posledniUlozeni[cZamestnanecId] = hnedTeda;
              }
            }

            // Saved both for a new row and for a reloaded one.
            log.ServerSave();
          }


          // Looks for an automatic attendance definition with platnostOd <= now <= platnostDo;
          // only exactly one match leads into the attendance handling.
          string sx = string.Format("cZamestnanec_id = '{0}' and [HL].platnostOd <= '{1}' and [HL].platnostDo >= '{1}'", cZamestnanecId, hnedTeda.ToString("yyyy-MM-dd HH:mm:ss"));
          DataTable dr = CYVETODataCommunication.GetDataTableFromDataStore("cVisOfficeDochazkaAutomatAgenda", sId, null, sx);
            
          // pokud je zamestnanec zaskocen do automatické práce - tak se mu automaticky musí plnit data
          if (dr.Rows.Count == 1)
          {
            string x2 = string.Format("HL.cZamestnanec_id = '{0}' AND dbo.fnc_getDateFromDateTime(datumOd) = dbo.fnc_getDateFromDateTime('{1}')", cZamestnanecId, hnedTeda.ToString("yyyy-MM-dd HH:mm:ss"));

            DataTable sveDochazky = CYVETODataCommunication.GetDataTableFromDataStore("cVisOfficeDochazkaAgenda", sId, null, x2);
            // Keeps today's attendance rows whose cinnost equals the configured one; single quotes
            // are doubled for the DataTable.Select expression.
            DataRow[] ozkouseneDochazky = sveDochazky.Select(string.Format("cinnost = '{0}'", dr.Rows[0]["cinnost"].ToString().Replace("'", "''")));

            bool ulozOk = true;
            bool ukonceniAutomaticky = true;
            // If the text does not parse, TryParse sets ukonceniAutomaticky to false, not to its
            // initial true.
            bool.TryParse(dr.Rows[0]["ukonceniAutomaticky"].ToString(), out ukonceniAutomaticky);

            cVisOfficeDochazka o = new cVisOfficeDochazka(sId);
            // Three cases: with no attendance today, a new one starts at the log's first login
            // rounded to minutes and ends CasPosunu.o8_5h later; with a matching one, it is loaded
            // and may be extended; with only non-matching ones, nothing is saved.
            if (sveDochazky.Rows.Count == 0)
            {
              //vivnorím

              o.CZamestnanec_id = cZamestnanecId;
              o.DatumOd = cVisOfficeUtils.ZaokrouhliNaMinuty((DateTime)log.PrvniPrihlaseni);
              o.DatumDo = cVisOfficeUtils.ProdluzDatumOCas((DateTime)o.DatumOd, cVisOfficeUtils.CasPosunu.o8_5h);
              o.Pracovni = true;
              // atributy automatické činnosti které jsem konfiguroval
              o.CVisOfficeDochazkaMisto_id = dr.Rows[0]["cVisOfficeDochazkaMisto_id"].ToString();
              o.CVisOfficeDochazkaCinnost_id = dr.Rows[0]["cVisOfficeDochazkaCinnost_id"].ToString();
              o.CProjekt_id = dr.Rows[0]["cProjekt_id"].ToString();
            }
            else if (ozkouseneDochazky.Length > 0)
            {
               // máme aspoň jednu dochazku, která dodržuje pravidla
              o.ServerLoad(ozkouseneDochazky[0]["id"].ToString());


              // Records with ZmenaData true are left as they are. Otherwise, with automatic
              // ending, DatumDo is set to DatumOd + o8_5h while that point still lies after now.
              // Once it has passed, DatumDo is pushed to now + o1h, but only when DatumDo is
              // already before now.
              if (o.ZmenaData.IsTrue == false)
              {
                if (ukonceniAutomaticky == true)
                {
                  if (cVisOfficeUtils.ProdluzDatumOCas((DateTime)o.DatumOd, cVisOfficeUtils.CasPosunu.o8_5h).CompareTo(hnedTeda) > 0)
                  {
                    o.DatumDo = cVisOfficeUtils.ProdluzDatumOCas((DateTime)o.DatumOd, cVisOfficeUtils.CasPosunu.o8_5h);
                  }
                  else
                  {
                    if (((DateTime)o.DatumDo).CompareTo(hnedTeda) < 0)
                      o.DatumDo = cVisOfficeUtils.ProdluzDatumOCas(hnedTeda, cVisOfficeUtils.CasPosunu.o1h);
                  }
                }
              }
            }
            else
            {
              // máme docházky, které neodpovídají automatické činnosti - nic se neukládá
              ulozOk = false;
            }


            // Both a new record and a loaded one are saved, even when no field changed.
            if (ulozOk == true)
              o.ServerSave();
          }
        }
      }
      catch( Exception ex)
      {
        // Every exception ends here, so a logging failure never reaches the caller.
        if (Enviroment.JsemNaProseku() == true)
        {
          new CYVETO.CYVETOFramework.Exceptions.OnlyInformationException("Nastala chyba při logování uživatele (cZamestnanecLogSingl.PrihodZamestnanceDoLogu)");
        }
        else
        {
          CYVETOError.ZalogujExceptionANikdyNespadni(ex);
        }
      }
    }

    /// <summary>
    /// ukončí záznam zaměstnance v logu a jeho automatickou docházku
    /// </summary>
    internal static void UkonciZamestnanceVLogu(DBGuid sId , bool nasilne)
    {
      try
      {
        // Outside JsemNaProseku nothing is closed or saved.
        if (Enviroment.JsemNaProseku() == false) return;

        DBGuid cZamestnanecId = null;
        if (Session.IsClient == true)
        {
          //stáhnu 
          cZamestnanecId = Session.Current.CZamestnanec_id;
        }
        else
        {
          cZamestnanecId = ServerSession.GetCZamestnanec_id(sId);
        }

        // An employee id that IsNull skips the whole logout.
        if (cZamestnanecId.IsNull == false)
        {
            DateTime hnedTeda = Enviroment.ServerInfo.Now;

            Hashtable x = new Hashtable();
            x.Add("cZamestnanec_id", cZamestnanecId.ToString());
            string s = string.Format(" dbo.fnc_getDateFromDateTime(prvniPrihlaseni) = dbo.fnc_getDateFromDateTime('{0}')" , hnedTeda.ToString("yyyy-MM-dd HH:mm:ss"));
            //načtu
            DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("cZamestnanecLog", sId,s, x);

            cZamestnanecLog log = new cZamestnanecLog(sId);
            // With no log row for the day, a new one is created with Domena "UKONCOVANI", so the
            // logout is still stored.
            if (dt.Rows.Count == 0)
            {
              log.CZamestnanec_id = cZamestnanecId;
              log.PrvniPrihlaseni = hnedTeda;
              log.Domena = "UKONCOVANI";
            }
            else
            {
              log.ServerLoad(dt.Rows[0]["id"].ToString());
            }

            // A normal end stamps both activity and logout at hnedTeda.
            log.PosledniAktivita = hnedTeda;
            log.CasOdhlaseni = hnedTeda;
            // A forced end (nasilne) moves both times back by AvTrace.DeleteUserMinutes; e.g. with
            // 20 at 12:00, both become 11:40.
            if (nasilne == true)
            {
              log.PosledniAktivita = (hnedTeda).AddMinutes(-CYVETO.Sys.AvTrace.DeleteUserMinutes );
              log.CasOdhlaseni = (hnedTeda).AddMinutes(-CYVETO.Sys.AvTrace.DeleteUserMinutes );

              // za den to může proběhnout vícekrát - text se v poznámce nechává jen jednou
              if (log.Poznamka.IsNull == false)
              {
                log.Poznamka = log.Poznamka.Replace( "Ukončeno na timeOut",  "");
              }

              log.Poznamka += "Ukončeno na timeOut";
            }
            // The log is saved before the attendance work, so it stays stored even if the
            // attendance part throws.
            log.ServerSave();


            // ukončení aktuální dochazky
            string sx = string.Format("cZamestnanec_id = '{0}' and [HL].platnostOd <= '{1}' and [HL].platnostDo >= '{1}'", cZamestnanecId, hnedTeda.ToString("yyyy-MM-dd HH:mm:ss"));
            // Same lookup of the automatic definition valid at now; only exactly one match
            // continues.
            DataTable dr = CYVETODataCommunication.GetDataTableFromDataStore("cVisOfficeDochazkaAutomatAgenda", sId, null, sx);

            // pokud je zamestnanec zaskocen do automatické práce - tak se mu automaticky musí plnit data
            if (dr.Rows.Count == 1)
            {
              string x2 = string.Format("HL.cZamestnanec_id = '{0}' and dbo.fnc_getDateFromDateTime(datumOd) = dbo.fnc_getDateFromDateTime('{1}')", cZamestnanecId, hnedTeda.ToString("yyyy-MM-dd HH:mm:ss"));

                DataTable sveDochazky = CYVETODataCommunication.GetDataTableFromDataStore("cVisOfficeDochazkaAgenda", sId, null, x2);
                DataRow[] ozkouseneDochazky = sveDochazky.Select(string.Format("cinnost = '{0}'" , dr.Rows[0]["cinnost"].ToString().Replace("'", "''")));

                bool ulozOk = true;


                // zjisteni zda dochazka ukoncovana automaticky
                bool ukonceniAutomaticky = true;
                // A value that does not parse leaves ukonceniAutomaticky false.
                bool.TryParse(dr.Rows[0]["ukonceniAutomaticky"].ToString(), out ukonceniAutomaticky);

                cVisOfficeDochazka o = new cVisOfficeDochazka(sId);
                // Same three cases as in PrihodZamestnanceDoLogu, but a loaded matching record is
                // not extended here; new and loaded records are both closed below.
                if (sveDochazky.Rows.Count == 0)
                {
                  //vivnorím
                  o.CZamestnanec_id = cZamestnanecId;
                  o.DatumOd = cVisOfficeUtils.ZaokrouhliNaMinuty((DateTime)log.PrvniPrihlaseni);
                  o.DatumDo = cVisOfficeUtils.ProdluzDatumOCas((DateTime)o.DatumOd, cVisOfficeUtils.CasPosunu.o8_5h);
                  o.Pracovni = true;
                  // atributy automatické činnosti které jsem konfiguroval
                  o.CVisOfficeDochazkaMisto_id = dr.Rows[0]["cVisOfficeDochazkaMisto_id"].ToString();
                  o.CVisOfficeDochazkaCinnost_id = dr.Rows[0]["cVisOfficeDochazkaCinnost_id"].ToString();
                  o.CProjekt_id = dr.Rows[0]["cProjekt_id"].ToString();
                }
                else if (ozkouseneDochazky.Length > 0)
                {
                  // máme aspoň jednu dochazku, která dodržuje pravidla
                  o.ServerLoad(ozkouseneDochazky[0]["id"].ToString());
                }
                else
                {
                  // máme docházky, které neodpovídají automatické činnosti - nic se neukládá
                  ulozOk = false;
                }

                if (ulozOk == true)
                {
                  // Nothing is saved unless the definition ends attendance automatically, so a
                  // newly built record is dropped when ukonceniAutomaticky is false.
                  if (ukonceniAutomaticky == true)
                  {
                    // DatumDo becomes now rounded to minutes unless the record has ZmenaData set.
                    if (o.ZmenaData.IsTrue == false)
                    {
                      o.DatumDo = cVisOfficeUtils.ZaokrouhliNaMinuty(hnedTeda);
                    }

                    // A forced end overrides that, even for ZmenaData records. DatumDo becomes now
                    // − DeleteUserMinutes if that still lies after DatumOd, otherwise now. E.g.
                    // with DatumOd 11:50, now 12:00 and 20 minutes, 11:40 is not after 11:50, so
                    // DatumDo is 12:00.
                    if (nasilne == true)
                    {
                      if ((hnedTeda).AddMinutes(-CYVETO.Sys.AvTrace.DeleteUserMinutes).CompareTo(o.DatumOd) > 0)
                      {
                        o.DatumDo = (hnedTeda).AddMinutes(-CYVETO.Sys.AvTrace.DeleteUserMinutes);
                      }
                      else
                      {
                        o.DatumDo = (hnedTeda);
                      }
                    }

                    o.ServerSave();
                  }
              }
            }
        }

      }
      catch(Exception ex)
      {
        if (Enviroment.JsemNaProseku() == true)
        {
          new CYVETO.CYVETOFramework.Exceptions.OnlyInformationException("Nastala chyba při odlogování uživatele (cZamestnanecLogSingl.UkonciZamestnanceVLogu)");
        }
        else
        {
          CYVETOError.ZalogujExceptionANikdyNespadni(ex);
        }
      }
    }

    /// <summary>
    /// odchazeni se zaznamenava  pouze jednou za den pro jednoho uzivatele
    /// </summary>
    private static Dictionary<DBGuid, DateTime> posledniUlozeni = new Dictionary<DBGuid,DateTime>();
  }
}
