/*
 * Runs server-side operations on a project: saving it with its child collections (schedule,
 * parameters, goals, indicators, notes, balances), reporting its state, checking whether it can be
 * invalidated, and returning data for file export. UlozDataZWebu fills missing defaults,
 * hard-deletes the stored project, saves it again through UlozData and reloads it. UlozData turns
 * each DataTable into an array of child objects through the pripravX helpers, which keep only
 * changed rows. It derives the start and end years from the balance rows and hands everything to
 * one ServerSave call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CYVETO.EDS.Base;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Ciselniky;
using System.Data;
using System.Collections;

namespace CYVETO.EDS.Akce
{
// ***** Object header ********
    [CYVETO.CYVETOFramework.Attribute.ServerSide(CYVETO.CYVETOFramework.Attribute.ServerMode.Singl)]
    internal class cProjektSingle : cIsprofinCommunicationSingle

    {
// ***** Parameterless constructor ********
        public cProjektSingle()
            : base()
        {
        }


        /// <summary>
        /// získá objekt pro ukládání dat ze záloveké databáze
        /// </summary>
        [MethodSingl]
        public NH_DataTable GetDataProUlozeniDoSouboru(cIsprofinAkceCommunication vzor)
        {
            // RetDataTable stays null unless the argument is a project participant or a project.
            // The two checks are independent, so if an object matched both types, the cProjekt
            // result would win.
            NH_DataTable r = new NH_DataTable();
            r.RetDataTable = null;
            if (vzor is cProjektUcastnik)
            {
                r.RetDataTable = ((cProjektUcastnik)vzor).GetDataProUlozeniDoSouboru(null);
            }
            if (vzor is cProjekt)
            {
                r.RetDataTable = ((cProjekt)vzor).GetDataProUlozeniDoSouboru(null);
            }

            return r;
        }


        [MethodSingl]
        public string TestSpojeni()
        {
            return "Server odpověděl";
        }

        [MethodSingl]
        public string DejStav(DBGuid SessionId, string ID, bool vratitPlnyText)
        {
            // When the project is absent, the result is null if only the code is requested, or a
            // not-stored message when full text is requested.
            string hod = null;
            if (vratitPlnyText)
            {
                hod = "Projekt není v centrální databázi uložen";
            }

            cProjekt myObject = new cProjekt(SessionId);
            // The procedure name is built from the object's SQL name. A non-empty first table is
            // taken as proof that the project exists before it is loaded.
            DataSet ds = cBaseDataCommunication.SpustSQLProceduru(ID, "dsp_" + myObject.SQLObjectName + "_select", SessionId);
            if ((ds != null) && (ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0))
            {
                myObject = (cProjekt)myObject.ClientLoad(ID);
                cKodyTypuProjektu kproj = new cKodyTypuProjektu(SessionId);
                // The project-type code record gives the state: either the bare KodTypProjektu, or
                // the code and description wrapped in a sentence when full text is requested.
                kproj = (cKodyTypuProjektu)kproj.ClientLoad(myObject.EKodyTypuProjektu_ID.ToString());
                if (vratitPlnyText)
                {
                    hod = "Projekt je ve stavu:\n\r" + kproj.KodTypProjektu.ToString() + " " + kproj.Popis.ToString() + ".";
                }
                else
                {
                    hod = kproj.KodTypProjektu.ToString();
                }
            }
            return hod;
        }

       [MethodSingl]
        public NH_Projekt UlozDataZWebu(DBGuid SessionId, DBGuid eProjekt_ID, cProjekt projekt, cProjektUcastnik ucastnik, DataTable investTable, DataTable neinvestTable, int ai_minRokI, int ai_maxRokI, int ai_minRokN, int ai_maxRokN, DataTable harmonogramTable, DataTable parametryTable, DataTable cileTable, DataTable indikatoryTable, DataTable poznamkyTable)
        {

            NH_Projekt resp = new NH_Projekt();           
        
            
            if (projekt != null)
            {
                projekt.SessionId = SessionId;
            }
            if (ucastnik != null)
            {
                ucastnik.SessionId = SessionId;
            }

          
            // An EDS number shorter than ten characters is cleared, so the save treats it as
            // absent.
            if (!projekt.CisloEDS.IsNull)
            {
                if (projekt.CisloEDS.Length < 10)
                {
                    projekt.CisloEDS = null; 
                }
            }

            // If no activity code is set, the ID of the first code-list row with kod 'V' is used.
            // When no such row exists, the field stays empty.
            if (String.IsNullOrEmpty(projekt.EKodyCinnosti_ID.Value.ToString()))
            {
               cVsKodyCinnost kcin = new cVsKodyCinnost(SessionId);
               DataSet ds = cBaseDataCommunication.SpustSQLProceduru("dsp_" + kcin.SQLObjectName + "_select", SessionId, "kod='V'");
               if ((ds != null) && (ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0))
               {
                   projekt.EKodyCinnosti_ID = ds.Tables[0].Rows[0]["ID"].ToString();
               }
            }

            // A missing cost centre is filled only when Kodyka_ID parses as a GUID and exactly one
            // cStredisko row references it. Zero or several matches leave it empty.
            if (String.IsNullOrEmpty(projekt.CStredisko_ID.Value.ToString()))
            {
                Guid kodykaId;
                if (Guid.TryParse(projekt.Kodyka_ID.ToString(), out kodykaId))
                {
                    DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("cStredisko", SessionId, "isp_kodyKa_id = '" + kodykaId.ToString("D") + "'");

                    if (dt.Rows.Count == 1)
                    {
                        projekt.CStredisko_ID = dt.Rows[0]["id"].ToString();
                    }
                }
            }


            // The project is reset, given the requested ID, and its stored copy is hard-deleted.
            // The following save, with ulozVsechno forced to true, then writes it and its children
            // again under the same ID.
            projekt.Reset();
            projekt.ID = eProjekt_ID.ToString();
            projekt.ServerHardDelete(projekt.ID);             
            resp.Hlaska = this.UlozData(SessionId, eProjekt_ID, projekt, ucastnik, investTable, neinvestTable, ai_minRokI, ai_maxRokI,ai_minRokN, ai_maxRokN, harmonogramTable, parametryTable, cileTable, indikatoryTable, poznamkyTable, true);
            // UlozData returns the string from ServerSave, which is used as the ID to reload the
            // project, so the response carries the stored state.
            projekt.ServerLoad(resp.Hlaska);
            resp.Projekt = projekt;

            return resp;
        }

        [MethodSingl]
        public string UlozData(DBGuid SessionId,DBGuid eProjekt_ID, cProjekt projekt, cProjektUcastnik ucastnik, DataTable investTable, DataTable neinvestTable, int ai_minRokI, int ai_maxRokI, int ai_minRokN, int ai_maxRokN, DataTable harmonogramTable, DataTable parametryTable, DataTable cileTable, DataTable indikatoryTable, DataTable poznamkyTable)
        {
            // Takes the save-everything flag from the project itself, so projekt must not be null
            // for this overload.
            return this.UlozData(SessionId, eProjekt_ID,projekt, ucastnik, investTable, neinvestTable, ai_minRokI, ai_maxRokI,
                                 ai_minRokN, ai_maxRokN, harmonogramTable, parametryTable, cileTable, indikatoryTable, poznamkyTable, projekt.UlozVsechno);
        }

        [MethodSingl]
        public string UlozData(DBGuid SessionId, DBGuid eProjekt_ID, cProjekt projekt, cProjektUcastnik ucastnik, DataTable investTable, DataTable neinvestTable, int ai_minRokI, int ai_maxRokI, int ai_minRokN, int ai_maxRokN, DataTable harmonogramTable, DataTable parametryTable, DataTable cileTable, DataTable indikatoryTable, DataTable poznamkyTable, bool ulozVsechno)
        {
            // Without a project object, an ID is required and only the project's base data is
            // loaded. With an object but no ID, the object's own ID is used for the children.
            if (projekt == null)
            {
                if (eProjekt_ID.IsNull) 
                {
                    throw new Exception("Projekt k uložení nebyl rozpoznán.");
                }
                
                projekt = new cProjekt(SessionId);
                projekt.ServerLoadZaklad(eProjekt_ID.ToString());
            }
            else if (eProjekt_ID.IsNull) {
                eProjekt_ID = projekt.ID;
            }

            // A null participant leaves whatever participant the project already holds.
            if (ucastnik != null)
            {
                projekt.Ucastnik = ucastnik;
            }
            // The flag is stored on the project and also passed to every child builder. There it
            // makes rows that are Added, not just Modified, load their stored record by ID first.
            projekt.UlozVsechno = ulozVsechno;

            // The range passed on is the union of both balance ranges. For example, investment
            // years 2019–2023 and non-investment years 2021–2026 give 2019 to 2026.
            this.nastavMinMaxRok(projekt, investTable, neinvestTable, ai_minRokI < ai_minRokN ? ai_minRokI : ai_minRokN, ai_maxRokI > ai_maxRokN ? ai_maxRokI : ai_maxRokN
                                
                                );

            // A null table skips that child collection entirely, giving a null array. An empty
            // table gives an empty array.
            cHarmonogram[] chArray = harmonogramTable == null ? null : pripravHarmonogramy(SessionId, eProjekt_ID, harmonogramTable, projekt.UlozVsechno);
            // A null table skips that child collection and yields a null array, while a table with
            // no changed rows yields an empty array.
            cParametr[] cArray = parametryTable == null ? null : pripravParametry(SessionId, eProjekt_ID, parametryTable, projekt.UlozVsechno);
            cCil[] cilArray = cileTable == null ? null : pripravCile(SessionId, eProjekt_ID, cileTable, projekt.UlozVsechno);
            cIndikator[] ciArray = indikatoryTable == null ? null : pripravIndikatory(SessionId, eProjekt_ID, indikatoryTable, projekt.UlozVsechno);
            // Balances are skipped only when both tables are null, so the builder may receive one
            // null table.
            cBilance[] biArray = investTable == null && neinvestTable == null ? null : pripravBilance(SessionId, eProjekt_ID, investTable, neinvestTable, ai_minRokI, ai_maxRokI, ai_minRokN, ai_maxRokN, projekt.UlozVsechno);
            cPoznamka[] poArray = poznamkyTable == null ? null : pripravPoznamky(SessionId, eProjekt_ID, poznamkyTable, projekt.UlozVsechno);

            // The project and all child arrays go to a single ServerSave call, whose string result
            // becomes the method's result.
            return projekt.ServerSave(chArray, cArray, cilArray, biArray, ciArray, poArray);
        }

        /// <summary>
        /// Sets Zacatek and Konec to the first and last year in minRok..maxRok in which any row
        /// with sr = 'A' has a nonzero R&lt;year&gt; value. It merges copies of both tables, so the
        /// caller's tables are not modified.
        /// </summary>
        private void nastavMinMaxRok(cProjekt projekt, DataTable investTable, DataTable neinvestTable, int minRok, int maxRok)
        {
            // These defaults apply when rows with sr = 'A' exist but every year is zero or null,
            // giving Zacatek 0 and Konec 5000. With no such rows or no tables, the project's years
            // are left unchanged.
            int ai_maxRok = 5000;
            int ai_minRok = 0;

            DataTable dt = null;
            if (investTable != null)
            {
                dt = investTable.Copy();
            }
            if (neinvestTable != null)
            {
                if (dt != null)
                {
                    dt.Merge(neinvestTable.Copy());
                }
                else
                {
                    dt = neinvestTable.Copy();
                }
            }
            if (dt != null)
            {
                DataView dv = new DataView(dt);
                dv.RowFilter = " sr = 'A' ";
                if (dv.Count != 0)
                {
                    decimal d = 0;
                    // Example: for the range 2020–2025 with R2021 = 0, R2022 = 100, R2024 = -50
                    // and R2025 null, this forward loop stops at 2022 and the reverse loop stops
                    // at 2024. Absolute values make negative amounts count.
                    for (int i = minRok; i < maxRok + 1; i++)
                    {
                        d = 0;
                        foreach (DataRowView drv in dv)
                        {
                            // A null cell leaves d at zero for that row. Each R<year> column in
                            // the range must exist in the merged table, or the indexer throws.
                            if (drv["R" + i.ToString()] != DBNull.Value)
                            {
                                d = Math.Abs(Convert.ToDecimal(drv["R" + i.ToString()]));
                            }
                            if (d != 0)
                            {
                                break;
                            }
                        }
                        if (d != 0)
                        {
                            ai_minRok = i;
                            break;
                        }
                    }
                    for (int i = maxRok; i > minRok - 1; i--)
                    {
                        d = 0;
                        foreach (DataRowView drv in dv)
                        {
                            if (drv["R" + i.ToString()] != DBNull.Value)
                            {
                                d = Math.Abs(Convert.ToDecimal(drv["R" + i.ToString()]));
                            }
                            if (d != 0)
                            {
                                break;
                            }
                        }
                        if (d != 0)
                        {
                            ai_maxRok = i;
                            break;
                        }
                    }
                    projekt.Zacatek = ai_minRok;
                    projekt.Konec = ai_maxRok;

                }
            }
        }

        // bílance
        private cBilance[] pripravBilance(DBGuid SessionId, DBGuid eProjekt_ID, DataTable investTable, DataTable neinvestTable, int ai_minRokI, int ai_maxRokI, int ai_minRokN, int ai_maxRokN, bool ulozVsechno)
        {

            // Building the balance rows is delegated entirely to cBilanceGridSingle, which
            // receives both tables, both separate year ranges and the save-everything flag.
            cBilanceGridSingle vm_cBilanceGridSingle = new cBilanceGridSingle();


            return vm_cBilanceGridSingle.PripravBilance(SessionId, eProjekt_ID, investTable, neinvestTable, ai_minRokI, ai_maxRokI, ai_minRokN, ai_maxRokN, ulozVsechno);
        }

        // Harmonogram
        private cHarmonogram[] pripravHarmonogramy(DBGuid SessionId, DBGuid eProjekt_ID, DataTable harmonogram, bool ulozVsechno)
        {
            // Builds one schedule object per row that is not Unchanged, so a table with no edits
            // gives an empty array. Modified rows, and any changed row when ulozVsechno is set,
            // first load their stored record by ID. Other Added rows start empty.
            List<cHarmonogram> arrayList = new List<cHarmonogram>();
            if ((harmonogram != null) && (harmonogram.Rows.Count > 0))
            {
                cHarmonogram hr;
                foreach (DataRow dr in harmonogram.Rows)
                {
                    if (dr.RowState != DataRowState.Unchanged)
                    {
                        hr = new cHarmonogram(SessionId);
                        if (dr.RowState == DataRowState.Modified || ulozVsechno)
                        {
                            hr.ServerLoad(dr["ID"].ToString());
                        }
                        // Rows flagged deleteRow are only marked Deleted and keep their loaded
                        // values. Convert.ToBoolean throws on DBNull, so every changed row needs a
                        // value in this column.
                        if (Convert.ToBoolean(dr["deleteRow"]))
                        {
                            hr.Deleted = (DBBool)true;
                        }
                        else
                        {
                            // Non-deleted rows are linked to the project ID passed in, not to any
                            // ID held in the row.
                            hr.EProjekt_ID = eProjekt_ID.ToString();
                            hr.EKodyHarmonogram_id = dr["eKodyHarmonogram_id"].ToString();
                            hr.PoradoveCislo = dr["poradoveCislo"].ToString();
                            hr.DatumZahajeni = dr["datumZahajeni"].ToString();
                            hr.DatumUkonceni = dr["datumUkonceni"].ToString();
                            hr.ZavaznostDatumZahajeni = dr["zavaznostDatumZahajeni"].ToString();
                            hr.ZavaznostDatumUkonceni = dr["zavaznostDatumUkonceni"].ToString();
                        }
                        arrayList.Add(hr);
                    }
                }
            }
            return arrayList.ToArray();
        }

        // Parametry
        private cParametr[] pripravParametry(DBGuid SessionId, DBGuid eProjekt_ID, DataTable parametry, bool ulozVsechno)
        {
            // Uses the same row selection, loading and delete handling as the schedule builder,
            // mapping the parameter columns instead.
            List<cParametr> arrayList = new List<cParametr>();
            if ((parametry != null) && (parametry.Rows.Count > 0))
            {
                cParametr pa;
                foreach (DataRow dr in parametry.Rows)
                {
                    if (dr.RowState != DataRowState.Unchanged)
                    {
                        pa = new cParametr(SessionId);
                        if (dr.RowState == DataRowState.Modified || ulozVsechno)
                        {
                            pa.ServerLoad(dr["ID"].ToString());
                        }
                        if (Convert.ToBoolean(dr["deleteRow"]))
                        {
                            pa.Deleted = (DBBool)true;
                        }
                        else
                        {
                            pa.EProjekt_ID = eProjekt_ID.ToString();
                            pa.PoradoveCislo = dr["poradoveCislo"].ToString();
                            pa.Parametr = dr["parametr"].ToString();
                            pa.Jednotka = dr["jednotka"].ToString();
                            pa.Hodnota = dr["hodnota"].ToString();
                            pa.Zavaznost = dr["zavaznost"].ToString();
                            pa.MinHodnota = dr["minHodnota"].ToString();
                            pa.MaxHodnota = dr["maxHodnota"].ToString();
                        }
                        arrayList.Add(pa);
                    }
                }
            }
            return arrayList.ToArray();
        }

        // Cíle
        private cCil[] pripravCile(DBGuid SessionId, DBGuid eProjekt_ID, DataTable cile, bool ulozVsechno)
        {
            // Uses the same row handling as the schedule builder, for goals.
            List<cCil> arrayList = new List<cCil>();
            if ((cile != null) && (cile.Rows.Count > 0))
            {
                cCil c;
                foreach (DataRow dr in cile.Rows)
                {
                    if (dr.RowState != DataRowState.Unchanged)
                    {
                        c = new cCil(SessionId);
                        if (dr.RowState == DataRowState.Modified || ulozVsechno)
                        {
                            c.ServerLoad(dr["ID"].ToString());
                        }
                        if (Convert.ToBoolean(dr["deleteRow"]))
                        {
                            c.Deleted = (DBBool)true;
                        }
                        else
                        {
                            c.EProjekt_ID = eProjekt_ID.ToString();
                            c.PoradoveCislo = dr["poradoveCislo"].ToString();
                            // An empty cil value is stored as a single space rather than an empty
                            // string.
                            c.Cil = String.IsNullOrEmpty(dr["cil"].ToString()) ? " " : dr["cil"].ToString();                            
                        }
                        arrayList.Add(c);
                    }
                }
            }
            return arrayList.ToArray();
        }

        // Indikátory
        private cIndikator[] pripravIndikatory(DBGuid SessionId, DBGuid eProjekt_ID, DataTable indikatory, bool ulozVsechno)
        {
            // Uses the same row handling as the schedule builder, for indicators.
            List<cIndikator> arrayList = new List<cIndikator>();
            if ((indikatory != null) && (indikatory.Rows.Count > 0))
            {
                cIndikator ci;
                foreach (DataRow dr in indikatory.Rows)
                {
                    if (dr.RowState != DataRowState.Unchanged)
                    {
                        ci = new cIndikator(SessionId);
                        if (dr.RowState == DataRowState.Modified || ulozVsechno)
                        {
                            ci.ServerLoad(dr["ID"].ToString());
                        }
                        if (Convert.ToBoolean(dr["deleteRow"]))
                        {
                            ci.Deleted = (DBBool)true;
                        }
                        else
                        {
                            ci.EProjekt_ID = eProjekt_ID.ToString();
                            ci.PoradoveCislo = dr["poradoveCislo"].ToString();
                            ci.Indikator = dr["indikator"].ToString();
                            ci.TypIndikatoru = dr["typIndikatoru"].ToString();
                            ci.Jednotka = dr["jednotka"].ToString();
                            ci.Zdroj = dr["zdroj"].ToString();
                            ci.VychoziHodnota = dr["vychoziHodnota"].ToString();
                            ci.CilovaHodnota = dr["cilovaHodnota"].ToString();
                            ci.DatumCile = dr["datumCile"].ToString();
                            ci.Zavaznost = dr["zavaznost"].ToString();
                            ci.MinHodnota = dr["minHodnota"].ToString();
                            ci.MaxHodnota = dr["maxHodnota"].ToString();
                            // JednotkovaCena is set to zero for every saved, non-deleted
                            // indicator, replacing any loaded value.
                            ci.JednotkovaCena = (DBDecimal)0;
                        }
                        arrayList.Add(ci);
                    }
                }
            }
            return arrayList.ToArray();
        }

        // Poznámky
        private cPoznamka[] pripravPoznamky(DBGuid SessionId, DBGuid eProjekt_ID, DataTable poznamky, bool ulozVsechno)
        {
            // Uses the same row handling as the schedule builder, for notes.
            List<cPoznamka> arrayList = new List<cPoznamka>();
            if ((poznamky != null) && (poznamky.Rows.Count > 0))
            {
                cPoznamka po;
                foreach (DataRow dr in poznamky.Rows)
                {
                    if (dr.RowState != DataRowState.Unchanged)
                    {
                        po = new cPoznamka(SessionId);
                        if (dr.RowState == DataRowState.Modified || ulozVsechno)
                        {
                            po.ServerLoad(dr["ID"].ToString());
                        }
                        if (Convert.ToBoolean(dr["deleteRow"]))
                        {
                            po.Deleted = (DBBool)true;
                        }
                        else
                        {
                            po.EProjekt_ID = eProjekt_ID.ToString();
                            po.PoradoveCislo = dr["poradoveCislo"].ToString();
                            po.Poznamka = dr["poznamka"].ToString();
                        }
                        arrayList.Add(po);
                    }
                }
            }
            return arrayList.ToArray();
        }
        

       

       

        [MethodSingl]
        public string MohuZneplatnit(DBGuid SessionId, DBGuid eProjektID)
        {
            // Returns an empty string when nothing blocks invalidation. Otherwise it returns text
            // listing the blocking entries.
            System.Text.StringBuilder sb = new StringBuilder();

            Hashtable parameters = new Hashtable();
            parameters.Add("eProjekt_id", eProjektID);

            // The first result table holds recorded actual amounts and the second holds valid
            // orders or unreset limits. Each non-empty table adds a heading, one line per row and
            // a blank line.
            DataSet ds = cBaseDataCommunication.VratDataSetZSQL("_eProjektKontrolaPredN", SessionId, null, parameters);
            if (ds.Tables.Count>0 && ds.Tables[0].Rows.Count > 0)
            {
                sb.AppendLine("Akce má vyplněnou skutečnost (Kód řádku, Rok, Skutečnost)");
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    sb.AppendFormat("{0}     {1}     {2}", dr["kodRadku"].ToString(), dr["rok"].ToString(),
                        dr["skutecnost"].ToString()).AppendLine();
                }  
                sb.AppendLine();
            }

            // Table counts are checked, so a result containing only the first table still works.
            if (ds.Tables.Count>1 && ds.Tables[1].Rows.Count > 0)
            {
                sb.AppendLine("Akce má platné příkazy nebo vydané nesnulované limitky (Doklad, Rok, Částka)");
                foreach (DataRow dr in ds.Tables[1].Rows)
                {
                    sb.AppendFormat("{0}    {1}     {2}", dr["limitLong"].ToString(), dr["rok"].ToString(), dr["castka"].ToString()).AppendLine();
                }                
                sb.AppendLine();
            }
            return sb.ToString();
        }
    }
}//namespace CYVETO.EDS.Akce
