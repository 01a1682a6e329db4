/*
 * Server-side attendance logic with three jobs: an overlap check run before a save, a builder for
 * the monthly attendance workbook, and a saver that splits multi-day records. SestavaDochazka
 * loads the month's records merged with the regular weekly presence and sorts them. It then writes
 * a title, a header from vratHlavickuTabulky, a banner row for each cisloStrediska, one row for
 * each employee from vratRadekTabulky, and a totals block from vratSouhrnneHodnoty. The dictionary
 * from getCinnosti is the shared contract: its sorted key order fixes the activity columns in the
 * header, the COUNTIF formulas in each row and the SUM formulas in the totals. UlozDochazku saves
 * one record per calendar day inside a single transaction.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using CYVETO.CYVETOFramework.Excel;
using System.Data;
using CYVETO.LanbeVan.Vis;
using System.Windows.Forms;
using CYVETO.CYVETOFramework.Attribute;

namespace CYVETO.CYVETOFramework
{
    [ServerSide(ServerMode.Server)]
	internal class cVisOfficeDochazkaSingl: cBaseForSingl
	{

        /// <summary>
        /// Prekryv casu docházkového záznamu je povolený pouze pro záznamy s různými kódy činností
        /// např.: 
        /// cZamestnanec_id = '84134cf1-ea8f-44dd-ad83-1b25ebb6b7a3' and 
        ///((HL.datumOd between '2013-06-13 12:00:00' and '2013-06-14 00:00:00') or 
        ///(HL.datumDo between '2013-06-13 12:00:00' and '2013-06-14 00:00:00') or 
        ///(HL.datumOd < '2013-06-13 12:00:00' and HL.datumDo > '2013-06-14 00:00:00'))
        /// 
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="datumOd"></param>
        /// <param name="datumDo"></param>
        /// <param name="zamestnanec_id"></param>
        /// <param name="pracovni"></param>
        /// <param name="idZaznamu"></param>
        /// <param name="jeDovolenka"></param>
        /// <returns></returns>
        [MethodSinglAttribute]
        public bool KontrolaPrekryvaniCasu(DBGuid sessionId, DateTime datumOd, DateTime datumDo
            , DBGuid zamestnanec_id, bool pracovni, DBGuid idZaznamu, bool jeDovolenka)
        {
            // The result starts as refused and becomes true in only two places: when nothing
            // matches, or when every match merely touches the new range.
            bool povolit_ulozeni = false;
            // An overlap can be allowed only for presence, meaning the record is pracovni and
            // cVisOfficeDochazka.IsNepritomnost is false.
            bool pritomnost = !cVisOfficeDochazka.IsNepritomnost && pracovni;

            if (jeDovolenka)
            {
                pritomnost = true; //dovolena je povolena v libovolnem kodu
            }

            // The same fixed format is used in the store filter and in the DataTable.Select
            // comparisons below, so the exact boundary matching relies on both strings being
            // formatted identically.
            string sFrom = datumOd.ToString("yyyy-MM-dd HH:mm:ss");
            string sTo = datumDo.ToString("yyyy-MM-dd HH:mm:ss");
            // The three conditions catch an existing start inside the new range, an existing end
            // inside it, or an existing record that spans it. Because between is inclusive, a
            // record ending exactly at the new start, or starting exactly at the new end, also
            // matches. Only records with the same pracovni value are considered.
            string where = "cZamestnanec_id = '{0}' and ((HL.datumOd between '{1}' and '{2}') or " +
                "(HL.datumDo between '{1}' and '{2}') or (HL.datumOd < '{1}' and HL.datumDo > '{2}')) " +
                "and pracovni = '{3}'";
            where = string.Format(where, zamestnanec_id, sFrom, sTo, pracovni);
            // When an existing record is edited, its own id is excluded so it does not clash with
            // itself. A null idZaznamu means a new record, and nothing is excluded.
            if ((DBBool)(idZaznamu != (DBGuid)null))
                where += string.Format(" and id <> '{0}'", idZaznamu);
            
            int result_count = CYVETODataCommunication.GetResultRowCountFromDataStore(
                "cVisOfficeDochazka", sessionId, where, null
                );

            // No matching record at all means the save is allowed without loading any rows.
            if (result_count <= 0)
            {
                povolit_ulozeni = true;
                return povolit_ulozeni;                
            }

            DataTable data_table = CYVETODataCommunication.GetDataTableFromDataStore(
                "cVisOfficeDochazka", sessionId, null, where, null
                );

            // Counts the matches that only touch the new range, ending exactly at its start or
            // starting exactly at its end.
            int pocet_na_zacatku = data_table.Select(string.Format("datumDo = '{0}'", sFrom)).Length;
            int pocet_na_konci = data_table.Select(string.Format("datumOd = '{0}'", sTo)).Length;

            // j.  Uloha zcela v tabulce
            // s.  0 zacatek
            // e.  0 konec
            // |( 1 povoleni prekryvu )
            // => MUZE

            if (pritomnost &&
                (pocet_na_zacatku > 0 || pocet_na_konci > 0) &&
                pocet_na_zacatku + pocet_na_konci == result_count
                )
                povolit_ulozeni = true;

            // Example: an existing 08:00–12:00 record and a new 12:00–16:00 one give result_count
            // 1 and pocet_na_zacatku 1, so a presence record is allowed. An existing 08:00–13:00
            // record also gives a count of 1 but no touching row, so the method returns false. Any
            // real overlap among the matches keeps the touching sum below result_count, and the
            // save is refused.
            return povolit_ulozeni;
        }

        /// <summary>
        /// vrátí typ činnosti pro preps v dochazkovce
        /// </summary>
        /// <param name="typDochazky"></param>
        /// <returns></returns>
        private SortedDictionary<string, string> getCinnosti(cVisOfficeDochazka.TypSestavy typDochazky)
        {
            // SortedDictionary orders the keys with the default string comparer, not in the order
            // they are added. That sorted order becomes the column order everywhere the report
            // uses it. A TypSestavy value with no case here gives an empty dictionary, and the
            // sheet then has no activity columns.
            SortedDictionary<string, string> cinnosti = new SortedDictionary<string, string>();

            switch (typDochazky)
            {
                case cVisOfficeDochazka.TypSestavy.CYVETO:
                    cinnosti.Add("+", "Práce (+)");
                    cinnosti.Add("D", "Dovolená (D)");
                    cinnosti.Add("N", "Pracovní neschopnost (N)");
                    cinnosti.Add("O", "Ošetřování člena rodiny (O)");
                    cinnosti.Add("NEV", "Neplacené volno (NEV)");
                    cinnosti.Add("S", "Státní svátek (S)");
                    cinnosti.Add("ZV", "Zákonné volno (ZV)");
                    cinnosti.Add("NV", "Náhradní volno (NV)");
                    cinnosti.Add("SV", "Studijní volno (SV)");
                    cinnosti.Add("NL", "Nevolnost (NL)");
                    cinnosti.Add("M", "Mateřská dovolená (M)");
                    cinnosti.Add("VVF", "Volno vyhlášené firmou (VVF)");
                    break;

                // This set has no NV, NL or VVF. In this report type vratRadekTabulky therefore
                // shows those codes as + or as blank instead of giving them columns.
                case cVisOfficeDochazka.TypSestavy.VALMETIX:
                    cinnosti.Add("+", "Práce (+)");
                    cinnosti.Add("D", "Dovolená (D)");
                    cinnosti.Add("N", "Pracovní neschopnost (N)");
                    cinnosti.Add("O", "Ošetřování člena rodiny (O)");
                    cinnosti.Add("NEV", "Neplacené volno (NEV)");
                    cinnosti.Add("SV", "Studijní volno (SV)");
                    cinnosti.Add("S", "Státní svátek (S)");
                    cinnosti.Add("ZV", "Zákonné volno (ZV)");
                    cinnosti.Add("M", "Mateřská dovolená (M)");
                    break;
            }

            return cinnosti;
        }



        /// <summary>
        /// vratí sestavu pomocí datové části Codu (aby zůstala datová rozhranní)
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="workbook"></param>
        /// <param name="mesicString"></param>
        /// <param name="rokString"></param>
        /// <param name="typSestavy"></param>
        /// <returns></returns>
        [MethodSinglAttribute]
        public CYVETO.CYVETOFramework.Excel.CYVETOWorkbook SestavaDochazka(DBGuid sessionId, CYVETOWorkbook workbook, String mesicString, String rokString, cVisOfficeDochazka.TypSestavy typSestavy)
        {
            SortedDictionary<string, string> cinnosti = getCinnosti(typSestavy);

            int rok = 2010;
            Int32.TryParse(rokString, out rok);
            // The month name is turned into a number by cVisOfficeUtils. The report covers that
            // month's first through last day, and the last day's Day value sets the number of day
            // columns, for example 30 for a 30-day month.
            int mesic = cVisOfficeUtils.VratCisloMesice(mesicString);

            DateTime prvniDenMesice = cVisOfficeUtils.VratPrvniDenMesice(mesic, rok);
            DateTime posledniDenMesice = cVisOfficeUtils.VratPosledniDenMesice(mesic, rok);
            int pocetDnuVMes = posledniDenMesice.Day;
            

            // ulozeni dat do macro z konkretniho mesice
            string filtr = string.Format("datumOd >= '{0}' and datumDo <= '{1}'", prvniDenMesice.ToString("yyyy-MM-dd HH:mm:ss"), posledniDenMesice.ToString("yyyy-MM-dd HH:mm:ss"));
            // Only records whose datumOd and datumDo both fall inside the month bounds, compared
            // as formatted strings, are loaded here.
            DataTable dataTable = CYVETODataCommunication.GetDataTableFromDataStore("cVisOfficeDochazkaAgenda", sessionId, null, filtr, null, null);

            // vzetí dat z pravidelné docházky
            DataTable dataTablePravidelnaPritomnost = CYVETODataCommunication.GetDataTableFromDataStore("cVisOfficeDochazkaPravidelnaAgenda", sessionId, null, null, null);

            // nactení do jedné datové tabulky
            if (dataTablePravidelnaPritomnost.Rows.Count > 0)
                dataTable.Merge(dataTablePravidelnaPritomnost);

            // The sort groups rows by cisloStrediska first, so each banner row appears once, and
            // then by name, so each employee's rows sit together. The loop below detects a new
            // employee only by a change in cZamestnanec_id between consecutive rows. Rows merged
            // from the regular attendance table take part in this sort too.
            dataTable.DefaultView.Sort = "cisloStrediska asc, prijmeni asc, jmeno asc, datumOd asc";




            // nastaveni prvni bunky    Docházka Calvidor software s. r. o. za období 16.2.2010 až 15.3.2010
            workbook.Worksheets[0].CellCollection["A1"].Value = @"Docházka Calvidor software s.r.o. za období " + prvniDenMesice.ToString("dd.MM.yyyy") + @" až " + posledniDenMesice.ToString("dd.MM.yyyy");
            // The QF label is built as its own cell so it can be set bold and size 14 before it is
            // placed at AM1.
            CYVETOCell cellQFzaznam = new CYVETOCell("QF 05-29");
            cellQFzaznam.Font.Bold = true;
            cellQFzaznam.Font.Size = 14;
            workbook.Worksheets[0].CellCollection["AM1"] = cellQFzaznam;



            // nastaveni velikosti matice, je potreba volat pri vykreslovani, protoze muze byt ruzna
            string end = CYVETOExcelTool.ExcelPositionFromRowAndColumn(3, pocetDnuVMes + cinnosti.Count + 3);
            // The header starts on row 3 and is pocetDnuVMes + cinnosti.Count + 3 cells wide: the
            // name, one cell per day, one per activity, then Celkem and Podpis. Example: 31 days
            // and 12 activities give 46 cells.
            workbook.Worksheets[0].CellCollection["A3", end] = vratHlavickuTabulky(pocetDnuVMes, cinnosti);

            string actualLogin = "";            // pokud nalezne jineho zamestnance v datove tabulce, zmeni login
            // Data rows start on row 4, right under the header. vratFormuliSuma also assumes row 4
            // is the first row it sums.
            int actualRow = 4;
            string actualZS = "";

            // endCell is pocetDnuVMes + cinnosti.Count + 2, the column of an employee row's total.
            // A banner row reaches one column further so that it also covers Podpis.
            int endCell = pocetDnuVMes + cinnosti.Count + 2;
            foreach (DataRowView dataRowView in dataTable.DefaultView)
            {
                string zs = dataRowView["cisloStrediska"].ToString();
                // A new cisloStrediska value inserts a banner row before that employee's row,
                // which moves every later row down by one.
                if (!zs.Equals(actualZS))
                {
                    workbook.Worksheets[0].CellCollection["A" + actualRow.ToString(), CYVETOExcelTool.ExcelPositionFromRowAndColumn(actualRow, endCell + 1)]
                        = vratRadekStrediska(zs, dataRowView["nazevStrediska"].ToString(), endCell + 1);
                    actualZS = zs;
                    actualRow++;
                }

                // Output happens only on the first row of each employee. Select then fetches all
                // of that employee's rows from the whole table, so one spreadsheet row covers
                // every record in the month.
                if (!actualLogin.Equals(dataRowView["cZamestnanec_id"].ToString()))
                {
                    actualLogin = dataRowView["cZamestnanec_id"].ToString();
                    DataRow[] dataRows = dataTable.Select(string.Format("cZamestnanec_id = '{0}'", actualLogin));
                    workbook.Worksheets[0].CellCollection["A" + actualRow.ToString(), CYVETOExcelTool.ExcelPositionFromRowAndColumn(actualRow, endCell)]
                        = vratRadekTabulky(sessionId, dataRows, pocetDnuVMes, mesic, rok, actualRow, cinnosti, typSestavy);
                    actualRow++;
                }
            }

            // akumulace dat do poslednich sloupcu
            workbook.Worksheets[0].CellCollection[
                "A" + (actualRow + 2).ToString(),
                "C" + (actualRow + cinnosti.Count + 2).ToString()
                ] = vratSouhrnneHodnoty(actualRow, pocetDnuVMes, cinnosti);

            // The totals block was written two rows below the last data row, in columns A to C. It
            // passes actualRow so that its sums stop at the last row actually written.
            return workbook;
        }


        /// <summary>
        /// vratí sumu za daný typ činnosti/ přítomnosti
        /// </summary>
        /// <param name="pocetRadku"></param>
        /// <param name="pocetDnuVMesici"></param>
        /// <param name="cinnosti"></param>
        /// <returns></returns>
        private CYVETOCellCollection vratSouhrnneHodnoty(int pocetRadku, int pocetDnuVMesici, SortedDictionary<string, string> cinnosti)
        {
            // Builds cinnosti.Count + 1 rows by three columns: a caption row, then for each
            // activity its description, the total days and the hours.
            CYVETOCellCollection cells = new CYVETOCellCollection();

            CYVETOCell cell = new CYVETOCell("Celkem");
            cell.Font.Bold = true;
            cells[0, 0] = cell;
            cells[0, 1] = new CYVETOCell("Dny");
            cells[0, 2] = new CYVETOCell("Hodiny");

            // The column starts at pocetDnuVMesici + 2, the first activity column, and moves
            // forward in dictionary order, so each row sums its own activity's column.
            int cislo_sloupce = pocetDnuVMesici + 2;
            int index = 1;
            foreach (KeyValuePair<string, string> item in cinnosti)
            {
                cells[index, 0] = new CYVETOCell(item.Value);
                string vzorecSum = this.vratFormuliSuma(pocetRadku, cislo_sloupce);
                CYVETOCell cellDny = new CYVETOCell(vzorecSum);
                cellDny.Formula = vzorecSum;
                cells[index, 1] = cellDny;

                // Hours assume 8 for each counted day, so a half day that COUNTIF counts as 0.5
                // yields 4 hours.
                CYVETOCell cellHodiny = new CYVETOCell(vzorecSum + "*8");
                cellHodiny.Formula = vzorecSum + "*8";
                cells[index, 2] = cellHodiny;

                index++;
                cislo_sloupce++;
            }

            return cells;
        }

        /// <summary>
        /// vráti function sum do daného sloupce
        /// </summary>
        /// <param name="pocetRadku"></param>
        /// <param name="cisloSloupce"></param>
        /// <returns></returns>
        private string vratFormuliSuma(int pocetRadku, int cisloSloupce)
        {
            // Sums one column from row 4 down to pocetRadku - 1. The caller passes the next free
            // row, so for data in rows 4 to 20 it receives 21 and sums rows 4 through 20. Banner
            // cells in that range have no value set.
            string vzorec = "=SUM(";

            string columnLetter = CYVETOExcelTool.ExcelColumnFromNumber(cisloSloupce);
            vzorec += columnLetter + "4:" + columnLetter + (pocetRadku - 1).ToString();


            vzorec += ")";

            return vzorec;
        }

        /// <summary>
        /// vratí funkci countIf do daného sloupce
        /// </summary>
        /// <param name="cisloRadku"></param>
        /// <param name="cisloSloupcePocatek"></param>
        /// <param name="cisloSloupceKonec"></param>
        /// <param name="cinnost"></param>
        /// <returns></returns>
        private string vratFormuliCountIf(int cisloRadku, int cisloSloupcePocatek, int cisloSloupceKonec, string cinnost)
        {
            // Counts how often one activity code appears in the day cells of a single row. For +
            // and for D it also adds half of each D/+ and +/D cell, so a half-day vacation counts
            // 0.5 toward work and 0.5 toward vacation. Every key that getCinnosti produces has a
            // case; any other code returns an empty string.
            string vzorec = "=COUNTIF(";
            string columnLetterPocatek = CYVETOExcelTool.ExcelColumnFromNumber(cisloSloupcePocatek);
            string columnLetterKonec = CYVETOExcelTool.ExcelColumnFromNumber(cisloSloupceKonec);

            // The range is a single row, taken from the first to the last column passed in.
            string rozsah = columnLetterPocatek + cisloRadku + ":" + columnLetterKonec + cisloRadku;
            vzorec += rozsah;

            switch (cinnost)
            {
                case "+":
                    vzorec += ",\"+\")";
                    vzorec += " + ";
                    vzorec += "COUNTIF(" + rozsah + ", \"D/+\")/2";
                    vzorec += " + ";
                    vzorec += "COUNTIF(" + rozsah + ", \"+/D\")/2";
                    break;
                case "D":
                    vzorec += ",\"D\")";
                    vzorec += " + ";
                    vzorec += "COUNTIF(" + rozsah + ", \"D/+\")/2";
                    vzorec += " + ";
                    vzorec += "COUNTIF(" + rozsah + ", \"+/D\")/2";
                    break;
                case "N":
                    vzorec += ",\"N\")";
                    break;
                case "O":
                    vzorec += ",\"O\")";
                    break;
                case "M":
                    vzorec += ",\"M\")";
                    break;
                case "NEV":
                    vzorec += ",\"NEV\")";
                    break;
                case "S":
                    vzorec += ",\"S\")";
                    break;
                case "ZV":
                    vzorec += ",\"ZV\")";
                    break;
                case "NV":
                    vzorec += ",\"NV\")";
                    break;
                case "SV":
                    vzorec += ",\"SV\")";
                    break;
                case "VVF":
                    vzorec += ",\"VVF\")";
                    break;
                case "NL":
                    vzorec += ",\"NL\")";
                    break;
                default:
                    vzorec = "";
                    break;
            }

            return vzorec;
        }

        /// <summary>
        /// vratí radek tanulky ve tvaru strediskoNazev (strediskoId), delka sloupcu musí nastala správně
        /// </summary>
        /// <param name="cisloStrediska"></param>
        /// <param name="nazevStrediska"></param>
        /// <param name="pocetSloupcu"></param>
        /// <returns></returns>
        private CYVETOCellCollection vratRadekStrediska(string cisloStrediska, string nazevStrediska, int pocetSloupcu)
        {
            // Fills pocetSloupcu cells. The first holds the text "(" + number + ") - " + name, for
            // example "(12) - Sklad", and the others carry only the PaleBlue background.
            CYVETOCellCollection cells = new CYVETOCellCollection();

            CYVETOColor.ColorPallete barva = CYVETOColor.ColorPallete.PaleBlue;

            CYVETOCell cellZS = new CYVETOCell();
            cellZS.BackgroundColor = barva;
            cellZS.Value = "(" + cisloStrediska + ") - " + nazevStrediska;
            cells[0, 0] = cellZS;

            CYVETOCell cellGray = new CYVETOCell();
            cellGray.BackgroundColor = barva;

            for (int i = 1; i < pocetSloupcu; i++)
                cells[0, i] = cellGray;

            return cells;
        }

        /// <summary>
        /// Vratí radek docházkovky pro jeden záznam
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="dataRows"></param>
        /// <param name="pocetDnuVMesici"></param>
        /// <param name="cisloMesice"></param>
        /// <param name="rok"></param>
        /// <param name="cisloRadku"></param>
        /// <param name="cinnosti"></param>
        /// <param name="typSestavy"></param>
        /// <returns></returns>
        private CYVETOCellCollection vratRadekTabulky(DBGuid sessionId, DataRow[] dataRows, int pocetDnuVMesici, int cisloMesice, int rok, int cisloRadku, SortedDictionary<string, string> cinnosti, cVisOfficeDochazka.TypSestavy typSestavy)
        {
            // Builds one employee row in three passes: a default presence for each weekday from
            // the regular attendance, then overlays from the month's records, then the formula
            // cells. Index 0 holds the name, 1 to pocetDnuVMesici hold the days, the next
            // cinnosti.Count cells hold COUNTIF totals in dictionary order, and the last cell
            // holds their sum.
            CYVETOCellCollection cells = new CYVETOCellCollection();

            int actualCell = 0;
            // The name is taken from dataRows[0], so dataRows must not be empty. The caller's
            // Select always includes the row it is currently on.
            cells[0, actualCell] = new CYVETOCell(dataRows[0]["prijmeni"].ToString() + " " + dataRows[0]["jmeno"].ToString());

            // vzeti pritomnosti daného zamestnance
            DataTable jedenZamestnanecPritomnost = CYVETODataCommunication.GetDataTableFromDataStore("cVisOfficeDochazkaPravidelnaAgenda", sessionId, null, string.Format("cZamestnanec_id = '{0}'", dataRows[0]["cZamestnanec_id"].ToString()), null);
            int pocetRadku = jedenZamestnanecPritomnost.Rows.Count;
            bool pritomPondeli = false, pritomUtery = false, pritomStreda = false, pritomCtvrtek = false, pritomPatek = false;
            // Only the first regular-attendance row is read. If there is none, no day gets a
            // default +.
            if (pocetRadku != 0)
            {
                pritomPondeli = (bool)jedenZamestnanecPritomnost.Rows[0]["pondeli"];
                pritomUtery = (bool)jedenZamestnanecPritomnost.Rows[0]["utery"];
                pritomStreda = (bool)jedenZamestnanecPritomnost.Rows[0]["streda"];
                pritomCtvrtek = (bool)jedenZamestnanecPritomnost.Rows[0]["ctvrtek"];
                pritomPatek = (bool)jedenZamestnanecPritomnost.Rows[0]["patek"];
            }

            // vyplni ostatní bunky dne
            for (int i = 1; i <= pocetDnuVMesici; i++)
            {
                CYVETOCell den = new CYVETOCell();

                // Each day is checked on its own, as a one-day range, for holidays and weekends.
                DateTime aktuDen = new DateTime(rok, cisloMesice, i);

                int pocetSvatkuDnu = cVisOfficeUtils.PocetSvatkuDnu(aktuDen, aktuDen, sessionId);
                int pocetVikendDnu = cVisOfficeUtils.PocetVikendDnu(aktuDen, aktuDen);
                

                if (pocetRadku != 0)
                {
                    // prida do aktualniho radku defaultní pritomnost
                    switch (aktuDen.ToString("dddd"))
                    {
                        // The cases match Czech day names, so the defaults apply only when the
                        // current culture formats dddd in Czech. Saturday and Sunday have no case
                        // and stay empty.
                        case "pondělí":
                            if (pritomPondeli)
                            {
                                den.Value = "+";
                            }
                            break;
                        case "úterý":
                            if (pritomUtery)
                            {
                                den.Value = "+";
                            }
                            break;
                        case "středa":
                            if (pritomStreda)
                            {
                                den.Value = "+";
                            }
                            break;
                        case "čtvrtek":
                            if (pritomCtvrtek)
                            {
                                den.Value = "+";
                            }
                            break;
                        case "pátek":
                            if (pritomPatek)
                            {
                                den.Value = "+";
                            }
                            break;
                    }
                }

                // pokud je svatek, nebo vikend, obarvi den zlute
                if (pocetVikendDnu == 1 || pocetSvatkuDnu == 1)
                    den.BackgroundColor = CYVETOColor.ColorPallete.Yellow;

                // A holiday replaces any default + with S. Both holidays and weekends are painted
                // yellow.
                if (pocetSvatkuDnu == 1)
                    den.Value = "S";
                
                cells[0, i] = den;
            }

            // potřebuju si zapamatovat naposled editovaný oddělující den, abych ho mohl přepsat při akumulaci do sloupců
            int naposledEditovano = 0;

            // Second pass: each record writes only into the cell of its start day, which relies on
            // records being stored one per day by UlozDochazku. A later record replaces an earlier
            // one unless the day holds a half-day marker or is the day locked by the latest
            // absence. Only one locked day is remembered at a time.
            foreach (DataRow dataRow in dataRows)
            {
                // Rows with an empty datumDo are skipped entirely and never reach a day cell.
                if (!String.IsNullOrEmpty(dataRow["datumDo"].ToString()))
                {
                    bool pritomnost = (bool)dataRow["pracovni"];
                    DateTime datumDo = DateTime.Parse(dataRow["datumDo"].ToString());
                    DateTime datumOd = DateTime.Parse(dataRow["datumOd"].ToString());
                    int den = datumOd.Day;

                    int pocetSvatkuDnu = cVisOfficeUtils.PocetSvatkuDnu(datumOd, datumDo, sessionId);
                    int pocetVikendDnu = cVisOfficeUtils.PocetVikendDnu(datumOd, datumDo);
                    string kod = dataRow["kod"].ToString();
                    

                    // A working record shows + whatever its code is; any other record shows its
                    // code.
                    string text = kod;
                    if (pritomnost)
                    {
                        text = "+";
                    }

                    if (den != naposledEditovano)
                    {
                        if (!"D/+".Equals(cells[0, den].Value) &&
                            !"+/D".Equals(cells[0, den].Value))
                        {
                            // In the CYVETO report, NL, NV and VVF on an ordinary weekday count as
                            // work.
                            if (typSestavy == cVisOfficeDochazka.TypSestavy.CYVETO && pocetSvatkuDnu == 0 && pocetVikendDnu == 0)
                            {
                                if (kod.Equals("NL") || kod.Equals("NV") || kod.Equals("VVF"))
                                    text = "+";
                            }
                            if (typSestavy == cVisOfficeDochazka.TypSestavy.CYVETO)
                            {
                                // In the CYVETO report, presence on a weekend is blanked.
                                if (pritomnost == true && pocetVikendDnu != 0)
                                    text = "";
                            }

                            // The vacation codes D, RD, MD and ZD are blanked on holidays and
                            // weekends. Otherwise they become D, or a half-day marker based on
                            // time: 00:00 to 12:00 gives D/+, and 12:00 to at least 23:59 gives
                            // +/D.
                            if (kod.Equals("D")|| kod.Equals("RD") || kod.Equals("MD") || kod.Equals("ZD"))
                            {
                                if (pocetSvatkuDnu == 1 || pocetVikendDnu == 1)
                                    text = "";
                                else
                                {
                                    text = "D";
                                    if (datumOd.TimeOfDay.CompareTo(new TimeSpan(0, 0, 0)) == 0 && datumDo.TimeOfDay.CompareTo(new TimeSpan(12, 0, 0)) == 0)
                                    {
                                        text = "D/+";
                                    }

                                    if (datumOd.TimeOfDay.CompareTo(new TimeSpan(12, 0, 0)) == 0 && datumDo.TimeOfDay.CompareTo(new TimeSpan(23, 59, 0)) >= 0)
                                    {
                                        text = "+/D";
                                    }
                                }
                            }

                            // Any text without its own column, apart from the two half-day
                            // markers, falls back to + for work or to empty. This way every value
                            // left in a day cell is one a COUNTIF formula can count.
                            if (!cinnosti.ContainsKey(text) && !text.Equals("D/+") && !text.Equals("+/D"))
                                text = pritomnost ? "+" : "";

                            cells[0, den].Value = text;
                            // Code M also gets a SkyBlue background.
                            if (kod.Equals("M"))
                                cells[0, den].BackgroundColor = CYVETOColor.ColorPallete.SkyBlue;
                           
                        }
                    }

                    // aby nepřepisoval prac. den při nepřítomnosti
                    if (pritomnost == false && !kod.Equals("NL") &&
                        !kod.Equals("NV") && !kod.Equals("VVF"))
                        naposledEditovano = den;
                }
            }


            // Third pass: one COUNTIF per activity over columns 2 to pocetDnuVMesici + 1, placed
            // right after the last day cell. cisloRadku must be the row the caller writes to,
            // otherwise the formulas point at a different row.
            int j = 1;
            foreach (KeyValuePair<string, string> item in cinnosti)
            {
                string formula = this.vratFormuliCountIf(cisloRadku, 2, pocetDnuVMesici + 1, item.Key);
                CYVETOCell cell = new CYVETOCell(formula);
                cell.Formula = formula;
                cells[0, pocetDnuVMesici + j] = cell;
                j++;
            }

            // prida sumu za bunky cinnosti
            string formula2 = "=SUM(" + CYVETOExcelTool.ExcelPositionFromRowAndColumn(cisloRadku, pocetDnuVMesici + 2) + ":" + CYVETOExcelTool.ExcelPositionFromRowAndColumn(cisloRadku, pocetDnuVMesici + cinnosti.Count + 1) + ")"; //=SUM(AE15:AJ15)
            CYVETOCell cell2 = new CYVETOCell(formula2);
            cell2.Formula = formula2;
            // The total sits at index pocetDnuVMesici + cinnosti.Count + 1 and sums exactly the
            // activity columns written just above.
            cells[0, pocetDnuVMesici + cinnosti.Count + 1] = cell2;

            return cells;
        }

        /// <summary>
        /// vratí hlavičku docházkové tabulky
        /// </summary>
        /// <param name="pocetDnu"></param>
        /// <param name="cinnosti"></param>
        /// <returns></returns>
        private CYVETOCellCollection vratHlavickuTabulky(int pocetDnu, SortedDictionary<string, string> cinnosti)
        {
            // Produces pocetDnu + cinnosti.Count + 3 cells, which must equal the width
            // SestavaDochazka uses for the header range.
            CYVETOCellCollection cells = new CYVETOCellCollection();

            cells[0, 0] = new CYVETOCell("Zaměstnanec");

            for (int i = 1; i <= pocetDnu; i++)
            {
                cells[0, i] = new CYVETOCell(i.ToString() + ".");
            }

            int cislo = 1;
            foreach (KeyValuePair<string, string> item in cinnosti)
            {
                // Activity keys, not their descriptions, head the columns, in sorted order.
                cells[0, pocetDnu + cislo] = new CYVETOCell(item.Key);
                cislo++;
            }

            CYVETOCell celkem = new CYVETOCell("Celkem");
            celkem.Font.Bold = true;
            cells[0, pocetDnu + cislo] = new CYVETOCell("Celkem");
            cells[0, pocetDnu + cislo + 1] = new CYVETOCell("Podpis");

            return cells;
        }

        /// <summary>
        /// 
        /// Při vkládání nového záznamu se kontroluje konec a začátek dnu -> pokud je větší než konec obzena, tak se vytoří další záznam,
        /// který splňuje podmínky, a provedeí se ServerSave právě na partii vytvořených objektů.
        /// 
        /// Při editování záznamu je situace komplikovanější -> obdželi je záznam hned do dalšího dne, musí se vytvořit hned dva záznamy.
        /// 
        /// 
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="busObject"></param>
        /// <param name="isEdit"></param>
        [MethodSinglAttribute]
        public void UlozDochazku(DBGuid sessionId, cVisOfficeDochazka busObject, bool isEdit)
        {
            // A record that starts and ends on the same date is saved unchanged. Otherwise one
            // record is built for each calendar day, running from the original start time on that
            // day to end's hour and minute on that day, with seconds dropped.
            bool first = true;
            DateTime firstAct = (DateTime)busObject.DatumOd;
            DateTime actual = (DateTime)busObject.DatumOd;
            DateTime end = (DateTime)busObject.DatumDo;


            cVisOfficeDochazka data = new cVisOfficeDochazka(sessionId);
            List<cVisOfficeDochazka> list = new List<cVisOfficeDochazka>();

            // pokud je datum aktualni i nasledujici tak se jeden zaznam ulozi bez přidavání
            if (firstAct.Date == end.Date)
            {
                list.Add(busObject);
            }
            else
            {
                int i = 0;
                // Example: Mon 08:00 to Wed 16:30 gives records for Mon, Tue and Wed, each
                // 08:00–16:30. Because actual is advanced after the loop test, the end date still
                // gets its own record. If DatumDo's date comes before DatumOd's, the loop never
                // runs and nothing is saved.
                while (actual.Date < end.Date)
                {
                    if (first)
                    {
                        // When editing, the first day reuses busObject itself, so the edited
                        // record becomes the first-day piece. New records and all later days get
                        // copies from vratBusObject.
                        data = isEdit ? busObject : this.vratBusObject(sessionId, busObject);
                    }
                    else
                    {
                        data = this.vratBusObject(sessionId, busObject);
                    }

                    first = false;
                    actual = firstAct.AddDays(i);
                    data.DatumOd = (DBDateTime)firstAct.AddDays(i);
                    data.DatumDo = (DBDateTime)new DateTime(actual.Year, actual.Month, actual.Day, end.Hour, end.Minute, 0);
                    i++;
                    list.Add(data);
                }

            }

            // begin transaction               
            data.BeginTransaction();
            // The transaction is begun and ended through data, which is the last object built, or
            // a fresh cVisOfficeDochazka on the single-day path. All saves run between begin and
            // commit, and any exception triggers a rollback and is then rethrown.
            try
            {
                foreach (cVisOfficeDochazka item in list)
                {
                    item.ServerSave();
                }

                // commit transaction   
                data.CommitTransaction();
            }
            catch (Exception)
            {
                // rollback transaction
                data.RollbackTransaction();
                throw;
            }
        }

        private cVisOfficeDochazka vratBusObject(DBGuid sessionId, cVisOfficeDochazka busObject)
        {
            // Copies the six fields a split day shares with the original record. The caller sets
            // the dates afterwards, and the new object is built for the sessionId passed in.
            cVisOfficeDochazka data = new cVisOfficeDochazka(sessionId);

            data.CProjekt_id = busObject.CProjekt_id;
            data.CVisOfficeDochazkaCinnost_id = busObject.CVisOfficeDochazkaCinnost_id;
            data.CVisOfficeDochazkaMisto_id = busObject.CVisOfficeDochazkaMisto_id;
            data.CZamestnanec_id = busObject.CZamestnanec_id;
            data.Poznamka = busObject.Poznamka;
            data.Pracovni = busObject.Pracovni;
            return data;
        }
	}
}
