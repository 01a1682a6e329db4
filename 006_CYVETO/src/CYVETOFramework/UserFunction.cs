using System;
using System.Data;
using System.Text;
using System.Collections;
using System.Globalization;
using System.Management;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.IO;

namespace CYVETO.CYVETOFramework
{
   public class UserFunction
   {

      /// <summary>
      /// Na serveru je nastaveny defaultni interval pro UpdateControlAfterLongProcess do 20tis
      /// Tady s protistranou sjednocujeme tento interval a nastavujeme 1.5min. Na 90tis ms
      /// </summary>
      public static int IntervalProClientRefreshEvent = 90000;

      /// <summary>
      /// Pomocná funkce na převod stringu 'True' nebo 'true' na BOOL. Jinak je false 
      /// </summary>
      public static Boolean GetBoolFromString(string boolString)
      {
         // Surrounding whitespace and letter case are ignored. Null and any other text give false.
         if ((boolString != null) && boolString.Trim().ToLower().Equals("true"))
            return true;

         return false;
      }




      /// <summary>
      /// Z datové tabulky sloupce vrati expresi where in jenky obsahujici string hodnotu datatable.Sloupce_In
      /// </summary>
      /// <param name="dt">Datatabulka slouzici pro formulace </param>
      /// <param name="sloupec">sloupec s hodnotami</param>
      /// <param name="whereSloupecIn">nazev sloupce v SQL dotazu </param>
      /// <returns>VAracim string where sloupecIn in('a','b','c')</returns>
      static public string VratVyrazWhereIn(System.Data.DataTable dt, string sloupec, string whereSloupecIn)
      {
         // Every row's value in the column is quoted as-is and joined. For example, rows a and b
         // give " col in('a','b') ", and an empty table gives " col in('') ".
         string[] masky = System.Array.ConvertAll<
               System.Data.DataRow, string>(dt.Select(), delegate(System.Data.DataRow row) { return row[sloupec].ToString(); });
         string maskaProFiltr = "'" + ArrayToString(masky, "','") + "'";
         return String.Format(" {0} in({1}) ", whereSloupecIn, maskaProFiltr);
      }

      /// <summary>
      /// Funkce vraci vsechny znaky bez diakritiky.
      /// </summary>
      /// <param name="s">text ktery se ma zbavit diakritiky.</param>
      /// <returns>Vraci string bez diakritiky.</returns>
      public static string RemoveDiacritics(string s)
      {
         // FormD splits letters from their accents, so dropping the non-spacing marks leaves the
         // base letters. Characters that don't decompose are kept unchanged. Null input throws.
         string normalized = s.Normalize(NormalizationForm.FormD);
         StringBuilder sb = new StringBuilder();

         for (int i = 0; i < normalized.Length; i++)
         {
            if (CharUnicodeInfo.GetUnicodeCategory(normalized[i])
                != UnicodeCategory.NonSpacingMark)
               sb.Append(normalized[i]);
         }

         return sb.ToString();
      }



      /// <summary>
      /// Kontrola platnosti objektu dle datumu serveru. 
      /// </summary>
      /// <param name="odPlatnost">Datum OD</param>
      /// <param name="doPlatnost">Datum DO</param>
      /// <returns>Vraci TRUE pro platné objekty.</returns>
      public static bool CheckPlatnost(DBDateTime odPlatnost, DBDateTime doPlatnost)
      {
         DBDateTime now = (DBDateTime)Enviroment.ServerInfo.Now;
         bool platne = false;

         // A missing start means valid since forever, and a missing end means valid forever.
         if (odPlatnost.IsNull) odPlatnost = DBDateTime.MinValue;
         if (doPlatnost.IsNull) doPlatnost = DBDateTime.MaxValue;

         // Only now and the start are cut to midnight. The end keeps its time of day, and since
         // now sits at midnight, an end on today's date still counts as valid.
         now = (DBDateTime)now.ToDateTime().Date;
         odPlatnost = (DBDateTime)odPlatnost.ToDateTime().Date;

         if ((DBBool)(now >= odPlatnost) && doPlatnost.IsNull)
         { platne = true; }

         if ((DBBool)(now >= odPlatnost & now <= doPlatnost))
         { platne = true; }

         if ((odPlatnost.IsNull) && ((DBBool)(now <= doPlatnost)))
         { platne = true; }
         if ((odPlatnost.IsNull) && (doPlatnost.IsNull))
         { platne = true; }

         return platne;
      }

      /// <summary>
      /// Kontrola čísla bankovního účtu
      /// délka obou polí
      /// délka prefixu účtu
      /// délka účtu
      /// </summary>
      /// <param name="sCislo"></param>
      /// <returns>True když je účet v pořádku</returns>
      public static bool KontrolaBankovniUcet(string sCislo)
      {
         const string shodnePolohyCisel = "0123456789-";
         int i = 0;
         int pocetPomlcek = 0;
         long lPrefix = 0;
         long lUcet = 0;
         bool iBylaPomlcka = false;

         // A null or empty account counts as valid, so callers must enforce a mandatory field
         // themselves.
         if (sCislo == null) return true;
         if (sCislo.Length == 0) return true;

         for (i = 0; i < sCislo.Length; i++)
         {
            // Only digits and at most one dash are allowed. Anything else fails before any number
            // is parsed.
            if (shodnePolohyCisel.IndexOf(sCislo.Substring(i, 1)) == -1)
            {
               return false;
            }
            // Contains pomlcka
            if (sCislo.Substring(i, 1) == "-")
            {
               pocetPomlcek += 1;
            }
            if (pocetPomlcek > 1)
            {
               return false;
            }
         }

         // Najde pomlcku
         i = sCislo.IndexOf("-");
         if (i > -1)
         {
            iBylaPomlcka = true;
            if (i > 0)
               lPrefix = Convert.ToInt64(sCislo.Substring(0, i));

            // Kontroluje Prefix poli
            if (lPrefix.ToString().Length > 6 || lPrefix.ToString().Length < 2)
            {
               return false;
            }
         }
         //Kontrolujeme Ucet
         if (!iBylaPomlcka)
         {
            // Neni pomlcka - délka samotného čísla účtu
            if (sCislo.Length > 10 || sCislo.Length < 2)
            {
               return false;
            }

            lUcet = Convert.ToInt64(sCislo);

         }
         else
         {
            // Délka samotného čísla účtu
            if (sCislo.Length - i > 1)
               lUcet = Convert.ToInt64(sCislo.Substring(i + 1, sCislo.Length - i - 1));

            // Délka samotného čísla účtu za pomlčkou
            if (lUcet.ToString().Length > 10 || lUcet.ToString().Length < 2)
            {
               return false;
            }

         }
         // Vyhodnocení čísla účtu a kódu banky
         if ((iBylaPomlcka) && (!vyhodnotUcet(Convert.ToString(lPrefix).PadLeft(10, '0'))))
         {
            return false;
         }
         if (!vyhodnotUcet(Convert.ToString(lUcet).PadLeft(10, '0')))
         {
            return false;
         }

         return true;
      }

      /// <summary>
      /// Kontrola IBANu.
      /// </summary>
      /// <param name="ucet">Číslo účtu v IBAN formátu.</param>
      /// <returns></returns>
      public static bool KontrolaBankovniUcetIBAN(string ucet)
      {
         bool kontrolaOk = false;

         if (!String.IsNullOrEmpty(ucet))
         {
            //uprava formatu - mezery se vynechaji, IBAN ma nejmene 15 znaku
            ucet = ucet.Replace(" ", "");
            if (ucet.Length < 15)
            {
               return false;
            }
            string stat = ucet.Substring(0, 2);

            bool statOK = true;
            string kodStatu;

            kodStatu = getKodStatu(stat, ref statOK);

            if (!statOK)
            {
               return false;
            }

            // The first four characters (country code and check digits) move to the end before the
            // letters are turned into numbers. A valid IBAN then leaves remainder 1 mod 97.
            ucet = ucet.Substring(4, ucet.Length - 4) + ucet.Substring(0, 4);

            //pismena (kod statu i pismena v cisle uctu) se prevedou na cisla A = 10 .. Z = 35
            const string pismena = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            StringBuilder cislice = new StringBuilder();
            foreach (char znak in ucet)
            {
               if (znak >= '0' && znak <= '9')
               {
                  cislice.Append(znak);
               }
               else if (pismena.IndexOf(znak) > -1)
               {
                  // Appends the two-digit value, e.g. 'C' gives "12". Only upper-case A-Z are
                  // accepted, and any other character makes the account invalid.
                  cislice.Append(pismena.IndexOf(znak) + 10);
               }
               else
               {
                  return false;
               }
            }
            ucet = cislice.ToString();

            int poradi = 0;
            int pocAkt = 0;
            string cislo = null;
            // The digit string is too long for a double, so the mod 97 is done in pieces. The
            // first chunk is 9 digits, and each later chunk is the previous two-digit remainder
            // followed by the next 7 digits. Every chunk stays at 9 digits or fewer and is exact
            // in a double. The loop ends after the first chunk shorter than 9 digits, which is the
            // tail.
            do
            {
               if (cislo == null)
               {
                  cislo = ucet.Substring(poradi, 9);
                  poradi += 9;
               }
               else
               {
                  int dopl = 0;
                  if (ucet.Length < poradi + 7)
                  {
                     dopl = ucet.Length - poradi;
                  }
                  else
                  {
                     dopl = 7;
                  }

                  cislo = pocAkt.ToString().PadLeft(2, '0') + ucet.Substring(poradi, dopl);
                  poradi += 7;
               }
               // Math.IEEERemainder rounds the quotient to nearest, so the remainder falls in
               // -48..48 instead of 0..96. A negative result is moved up by 97, e.g. -5 becomes
               // 92, so it can serve as the two-digit carry for the next chunk.
               pocAkt = System.Int32.Parse(Math.IEEERemainder(System.Double.Parse(cislo), 97d).ToString());

               if (pocAkt < 0)
               {
                  pocAkt = 97 + pocAkt;
               }
            } while (cislo.Length >= 9);

            if (pocAkt == 1)
            {
               kontrolaOk = true;
            }
         }

         //vraci hodnotu
         return kontrolaOk;
      }

      /// <summary>
      /// Převede bankovní účet do formátu IBAN.
      /// </summary>
      /// <param name="kodStatu">Kód státu ve formátu 2xA.</param>
      /// <param name="kodBanky">Kód banky.</param>
      /// <param name="ucetPuv">Původní účet ve formátu 123-123-123/1234.</param>
      ///<returns>Bankovní účet v IBAN formátu.</returns>
      public static string ConvertBankovniUcetToIBAN(string kodStatu, string ucetPuv, string kodBanky)
      {
         string ucetNovy = null;

         bool platnostProv = System.Text.RegularExpressions.Regex.IsMatch(ucetPuv, @"^([0-9]{1,6}[\-]){0,1}[0-9]{2,10}$");
         if (platnostProv)
         {
            platnostProv = KontrolaBankovniUcet(ucetPuv);
         }

         //uprava formatu
         string prefix = "";
         string ucet = ucetPuv;

         // The prefix is everything before the last dash. Both parts are trimmed and then
         // left-padded with zeros to 6 and 10 digits.
         if (ucetPuv.LastIndexOf("-") > -1)
         {
            prefix = ucetPuv.Substring(0, ucetPuv.LastIndexOf("-")).Trim();
            ucet = ucetPuv.Substring(ucetPuv.LastIndexOf("-") + 1).Trim();
         }

         //zarovnani na pocet
         prefix = prefix.PadLeft(6, '0');
         ucet = ucet.PadLeft(10, '0');

         //funkcni zacatek vypoctu
         bool statOK = true;

         // The check digits are computed over bank code, 6-digit prefix, 10-digit account, the
         // country letters as numbers, and "00" in the place of the check digits. The result is
         // then 98 minus the remainder, e.g. remainder 90 gives "08".
         ucetNovy = kodBanky + prefix + ucet + getKodStatu(kodStatu, ref statOK) + "00";

         int poradi = 0;
         int pocAkt = 0;
         string cislo = null;

         do
         {
            if (cislo == null)
            {
               cislo = ucetNovy.Substring(poradi, 9);
               poradi += 9;
            }
            else
            {
               int dopl = 0;
               if (ucetNovy.Length < poradi + 7)
               {
                  dopl = ucetNovy.Length - poradi;
               }
               else
               {
                  dopl = 7;
               }

               cislo = pocAkt.ToString().PadLeft(2, '0') + ucetNovy.Substring(poradi, dopl);
               poradi += 7;
            }
            pocAkt = Int32.Parse(Math.IEEERemainder(Double.Parse(cislo), 97d).ToString());

            if (pocAkt < 0)
            {
               pocAkt = 97 + pocAkt;
            }

         } while (cislo.Length >= 9);

         pocAkt = 98 - pocAkt;

         // The final IBAN is country code, two check digits, bank code, zero-padded prefix and
         // zero-padded account, with no spaces.
         ucetNovy = kodStatu + pocAkt.ToString().PadLeft(2, '0') + kodBanky + prefix + ucet;

         return ucetNovy;
      }

      /// <summary>
      /// Kontrola čísla IČO dle funkce modulo 11.
      /// </summary>
      /// <param name="sCislo"></param>
      /// <returns>True v případě, že je číslo IČO v pořádku.</returns>
      public static bool KontrolaICO(string sCislo)
      {


         if (sCislo != null)
         {
            if (sCislo.Length > 0)
            {
               // Null or empty counts as valid. One to three characters is invalid. Longer input
               // must be all digits and is padded to 8 digits.
               if (sCislo.Length < 4)
               {
                  return false;
               }
            }
            else
            {
               return true;
            }
         }
         else
         {
            return true;
         }

         const string shodnePolohyCisel = "0123456789";
         int i = 0;
         int soucet = 0;
         int soucinek = 0;
         int zbytek = 0;

         for (i = 0; i < sCislo.Length; i++)
         {
            if (shodnePolohyCisel.IndexOf(sCislo.Substring(i, 1)) == -1)
            {
               return false;
            }
         }

         sCislo = sCislo.PadLeft(8, '0');

         int polohaZnaku = 0;



         // Weights 8 down to 2 apply to the first seven digits. The check digit is 11 minus the
         // sum mod 11, with 10 mapped to 0 and 11 to 1. For example, "1015" pads to "00001015",
         // sum = 1*4 + 1*2 = 6, 11 - 6 = 5, which matches the last digit.
         for (int p = 8; p > 1; p--)
         {
            soucet += (Convert.ToInt32(sCislo.Substring(polohaZnaku, 1)) * p);
            polohaZnaku += 1;
            if (p == 2) break;
         }

         soucinek = (int)(soucet / 11);
         soucinek *= 11;

         zbytek = 11 - (soucet - soucinek);

         if (zbytek == 10) zbytek = 0;
         if (zbytek == 11) zbytek = 1;

         if (zbytek != Convert.ToInt16(sCislo.Substring(7, 1)))
         {
            return false;
         }

         return true;
      }

      /// <summary>
      /// Převede kód státu na odpovídající číselné vyjádření.
      /// </summary>
      /// <param name="stat"></param>
      /// <param name="statOk"></param>
      /// <returns></returns>
      private static string getKodStatu(string stat, ref bool statOk)
      {
         const string shodneCislice = "A10B11C12D13E14F15G16H17I18J19K20L21M22N23O24P25Q26R27S28T29U30V31W32X33Y34Z35";
         string str = null;
         for (int i = 0; i < 2; i++)
         {
            string strZnak = stat.Substring(i, 1);
            if (shodneCislice.IndexOf(strZnak) > -1)
            {
               // The table stores each letter followed by its two-digit value, so the two
               // characters after the letter are its number, e.g. "C" gives "12". The result is
               // the concatenation for both letters.
               str += shodneCislice.Substring(shodneCislice.IndexOf(strZnak) + 1, 2);
            }
            else
            {
               // statOk is only ever cleared here, never set, so callers must pass it in as true.
               // stat must have at least two characters or Substring throws.
               statOk = false;
            }
         }

         return str;
      }


      /// <summary>
      /// Kontrola bankovního čísla účtu dle funkce modulo 11.
      /// </summary>
      /// <param name="sCislo"></param>
      /// <returns>True v případě, že je bankovní číslo účtu v pořádku.</returns>
      private static bool vyhodnotUcet(string sCislo)
      {
         double iCislo = 0;
         int iSoucinek = 0;

         // Modulo 11 test with weights 6,3,7,9,10,5,8,4,2,1 over a 10-digit, zero-padded number.
         // For example, "19" padded to "0000000019" gives 1*2 + 9*1 = 11, which is divisible by
         // 11, so it is valid.
         iCislo += Convert.ToInt16(sCislo.Substring(0, 1)) * 6;
         iCislo += Convert.ToInt16(sCislo.Substring(1, 1)) * 3;
         iCislo += Convert.ToInt16(sCislo.Substring(2, 1)) * 7;
         iCislo += Convert.ToInt16(sCislo.Substring(3, 1)) * 9;
         iCislo += Convert.ToInt16(sCislo.Substring(4, 1)) * 10;
         iCislo += Convert.ToInt16(sCislo.Substring(5, 1)) * 5;
         iCislo += Convert.ToInt16(sCislo.Substring(6, 1)) * 8;
         iCislo += Convert.ToInt16(sCislo.Substring(7, 1)) * 4;
         iCislo += Convert.ToInt16(sCislo.Substring(8, 1)) * 2;
         iCislo += Convert.ToInt16(sCislo.Substring(9, 1)) * 1;

         iSoucinek = Convert.ToInt32(iCislo / 11);
         iSoucinek *= 11;

         if (iCislo != iSoucinek)
         { return false; }

         return true;
      }
      /// <summary>
      /// Správne naformátuje dátum do textového tvaru
      /// </summary>
      /// <param name="datum">na vstupe zadáyame datum</param>
      /// <param name="format">na vstupe je pozadovany vystupni format  - pouzijte jeden z ponuknutych formatu</param>
      /// <returns>naformátovaný string</returns>
      public static string DateTimeFormat(DateTime datum, string format)
      {
         string retStr = null;

         string den = datum.Day.ToString();
         string mesic = datum.Month.ToString();
         string rok = datum.Year.ToString();
         string hodiny = datum.Hour.ToString();
         string minuty = datum.Minute.ToString();
         string sekundy = datum.Second.ToString();

         switch (format.ToUpper())
         {
            case "HH.MM":
               retStr = (hodiny.Length == 1 ? "0" + hodiny : hodiny) + '.' + (minuty.Length == 1 ? "0" + minuty : minuty);
               break;
            case "HH.MM.SS":
               retStr = (hodiny.Length == 1 ? "0" + hodiny : hodiny) + '.' + (minuty.Length == 1 ? "0" + minuty : minuty) + '.' + (sekundy.Length == 1 ? "0" + sekundy : sekundy);
               break;
            case "HHMM":
               retStr = (hodiny.Length == 1 ? "0" + hodiny : hodiny) + (minuty.Length == 1 ? "0" + minuty : minuty);
               break;
            case "HHMMSS":
               retStr = (hodiny.Length == 1 ? "0" + hodiny : hodiny) + (minuty.Length == 1 ? "0" + minuty : minuty) + (sekundy.Length == 1 ? "0" + sekundy : sekundy);
               break;
            case "DDMM":
               retStr = (den.Length == 1 ? "0" + den : den) + (mesic.Length == 1 ? "0" + mesic : mesic);
               break;
            case "RRMM":
               // Assumes a four-digit year, since Substring(2, 2) throws for shorter years.
               retStr = rok.Substring(2, 2) + (mesic.Length == 1 ? "0" + mesic : mesic);
               break;
            case "RRMMDD":
               retStr = rok.Substring(2, 2) + (mesic.Length == 1 ? "0" + mesic : mesic) + (den.Length == 1 ? "0" + den : den);
               break;
            case "RRRRMMDD":
               retStr = rok + (mesic.Length == 1 ? "0" + mesic : mesic) + (den.Length == 1 ? "0" + den : den);
               break;
            case "DDMMRR":
               retStr = (den.Length == 1 ? "0" + den : den) + (mesic.Length == 1 ? "0" + mesic : mesic) + rok.Substring(2, 2);
               break;
            case "DDMMRRRR":
               retStr = (den.Length == 1 ? "0" + den : den) + (mesic.Length == 1 ? "0" + mesic : mesic) + rok;
               break;
            case "RR":
               retStr = rok.Substring(2, 2);
               break;
            case "DD.MM.RR":
               retStr = (den.Length == 1 ? "0" + den : den) + "." + (mesic.Length == 1 ? "0" + mesic : mesic) + "." + rok.Substring(2, 2);
               break;
            case "RRRR.MM.DD":
               retStr = rok + "." + (mesic.Length == 1 ? "0" + mesic : mesic) + '.' + (den.Length == 1 ? "0" + den : den);
               break;
            case "DD.MM.RRRR":
               retStr = (den.Length == 1 ? "0" + den : den) + "." + (mesic.Length == 1 ? "0" + mesic : mesic) + "." + rok;
               break;
            case "DD/MM/RRRR":
               retStr = (den.Length == 1 ? "0" + den : den) + '/' + (mesic.Length == 1 ? "0" + mesic : mesic) + '/' + rok;
               break;
            // Unknown formats join day, month and year without padding or separators.
            default:
               retStr = den + mesic + rok;
               break;
         }
         return retStr;
      }


      /// <summary>
      /// Vraci konverzi prvnich deveti nacti kodu pro pouziti v konverzi cisel na slovo
      /// </summary>
      /// <param name="pcislo">Cislo</param>
      /// <returns>String s prevodem na pismo</returns>
      private static string prevedPrvnichDevatenact(long pcislo)
      {
         string retStr = null;
         long prvni = pcislo;
         string cisloStr = pcislo.ToString();

         if (pcislo.ToString().Length > 1)
         {
            // Only the last two digits of the number are used, taken from the reversed string,
            // e.g. 215 gives 15. Values outside 1..19 hit no case and return null.
            char cifra = (otocString(cisloStr))[1];
            string delka = cifra.ToString();
            cifra = (otocString(cisloStr))[0];
            string prd = cifra.ToString();
            prvni = Convert.ToInt64(delka + prd);
         }

         switch (prvni)
         {
            case 1:
               retStr = cisla.jedna;
               break;
            case 2:
               retStr = cisla.dve;
               break;
            case 3:
               retStr = cisla.tri;
               break;
            case 4:
               retStr = cisla.ctyri;
               break;
            case 5:
               retStr = cisla.pet;
               break;
            case 6:
               retStr = cisla.sest;
               break;
            case 7:
               retStr = cisla.sedm;
               break;
            case 8:
               retStr = cisla.osm;
               break;
            case 9:
               retStr = cisla.devet;
               break;
            case 10:
               retStr = cisla.deset;
               break;
            case 11:
               retStr = cisla.jedenact;
               break;
            case 12:
               retStr = cisla.dvanact;
               break;
            case 13:
               retStr = cisla.trinact;
               break;
            case 14:
               retStr = cisla.ctrnact;
               break;
            case 15:
               retStr = cisla.patnact;
               break;
            case 16:
               retStr = cisla.sestnact;
               break;
            case 17:
               retStr = cisla.sedmnact;
               break;
            case 18:
               retStr = cisla.osmnact;
               break;
            case 19:
               retStr = cisla.devatenact;
               break;
         }

         return retStr;
      }

      /// <summary>
      /// Prevadi desitky na odpovidajici tvar ve stringu
      /// </summary>
      /// <param name="pcislo">Cislo desitek</param>
      /// <returns>Vraci string s textovou podobou desitek</returns>
      private static string prevedDesitky(long pcislo)
      {
         string retStr = null;

         long desitky = pcislo;

         switch (desitky)
         {
            case 1:
               retStr = cisla.deset;
               break;
            case 2:
               retStr = cisla.dvacet;
               break;
            case 3:
               retStr = cisla.tricet;
               break;
            case 4:
               retStr = cisla.ctyricet;
               break;
            case 5:
               retStr = cisla.padesat;
               break;
            case 6:
               retStr = cisla.sedesat;
               break;
            case 7:
               retStr = cisla.sedmdesat;
               break;
            case 8:
               retStr = cisla.osmdesat;
               break;
            case 9:
               retStr = cisla.devadesat;
               break;
         }

         return retStr;
      }

      /// <summary>
      /// Prevadi pole stovek na odpovidajici formu
      /// </summary>
      /// <param name="pcislo">Pole jednotek, desítek a stovek</param>
      /// <returns>Vraci text</returns>
      private static string prevedStovky(long pcislo)
      {
         string retStr = null;

         long stovky = pcislo;

         string prvniParametr = prevedPrvnichDevatenact(pcislo);

         switch (stovky)
         {
            case 0:
               retStr = "";
               break;
            case 1:
               // The hundreds words are 1 "jednosto", 2 "dvěstě", 3–4 "…sta", 5–9 "…set", and 0 is
               // an empty string.
               retStr = (cisla.jedno + cisla.sto);
               break;
            case 2:
               retStr = (prvniParametr + cisla.ste);
               break;
            case 3:
               retStr = (prvniParametr + cisla.sta);
               break;
            case 4:
               retStr = (prvniParametr + cisla.sta);
               break;
            default:
               retStr = (prvniParametr + cisla.sett);
               break;
         }

         return retStr;
      }

      /// <summary>
      /// Převedení decimálního cisla do textoveho tvaru
      /// </summary>
      /// <param name="cislo"> Decimalni cislo, ktere chceme prevest na text</param>
      /// <returns>vraci cislo v textovem tvaru</returns>
      public static string PrevedCisloNaString(decimal cislo)
      {
         string retStr = cisla.nula;
         try
         {
            long mimezaporna = (long)Math.Floor((double)cislo);
            long pouzePrebytek = 0;
            // The fraction is read only when the current culture writes a comma in
            // decimal.ToString(). It is padded right to two digits, e.g. "12,5" gives "50/100".
            if (cislo.ToString().IndexOf(",") > -1
               && cislo.ToString().Length - 1 > cislo.ToString().IndexOf(","))
            {
               //vhodne hlidat jen pokud je na konci
               pouzePrebytek = Convert.ToInt64(cislo.ToString().Substring(cislo.ToString().IndexOf(",") + 1).PadRight(2, '0'));
            }
            retStr = PrevedCisloNaString(mimezaporna);
            String a = pouzePrebytek.ToString().Trim().PadLeft(2, Convert.ToChar("0"));
            retStr += " " + a + "/100";
         }
         catch (OverflowException)
         {
            // Values too large for long end up here and return "hodně" in place of a number.
            retStr = "hodně";
         }
         return retStr;
      }
      /// <summary>
      /// Převední cisla v tvaru 0 až 999 999 999 999 na slovo
      /// </summary>
      /// <param name="cislo">cislo ktere chceme prevest na slovo 0 az 999 999 999 999</param>
      /// <returns>vraci string s textovou podobou cisla</returns>
      public static string PrevedCisloNaString(long cislo)
      {
         //vraci string
         string retStr = null;

         try
         {
            string cisloStr = cislo.ToString().Trim();
            string retStrInvert = otocString(cisloStr);

            //prev prvnich deveti nacti cislic
            retStr = prevedPrvnichDevatenact(cislo);

            if (cislo == 0)
            {
               return cisla.nula;
            }

            // If the last two digits form 1..19, the word already covers units and tens, so
            // processing starts at the hundreds position.
            int poradi = (retStr == null ? 0 : 2);

            // The sign is stripped from the digits here and added back as "mínus " after the
            // spaces have been removed.
            if (retStrInvert.IndexOf("-") > -1)
            {
               retStrInvert = retStrInvert.Replace("-", "");
            }

            // The digits are walked from the right. Positions 0, 1 and 2 are units, tens and
            // hundreds. At 3, 6 and 9 a whole three-digit group is converted recursively, and
            // poradi jumps past the group.
            while (poradi < retStrInvert.Length)
            {
               string precti0 = "";
               long polozka = Convert.ToInt64("" + retStrInvert[poradi]);
               long pole3 = 0;
               if (poradi > 2)
               {
                  string precti3string = retStrInvert.Substring(poradi, Math.Min(3, retStrInvert.Length - poradi));

                  pole3 = Convert.ToInt64(otocString(precti3string));
               }

               switch (poradi)
               {
                  case 0:
                     precti0 = prevedPrvnichDevatenact(polozka);
                     // A trailing 2 reads "dva", not the "dvě" that the shared table returns.
                     precti0 = (polozka == 2 ? cisla.dva : precti0);
                     break;
                  case 1:
                     precti0 = prevedDesitky(polozka);
                     break;
                  case 2:
                     precti0 = prevedStovky(polozka);
                     break;
                  case 3:
                     precti0 = PrevedCisloNaString(pole3);
                     // Czech forms after thousands: 1 gives "jeden tisíc", 2–4 give "tisíce", 5
                     // and up give "tisíc". An empty group adds nothing.
                     if (pole3 == 1 || pole3 >= 5)
                        precti0 = (pole3 == 1 ? cisla.jeden : precti0) + " " + cisla.tisic;
                     if (pole3 > 1 && pole3 < 5)
                        precti0 = (pole3 == 2 ? cisla.dva : precti0) + " " + cisla.tisice;
                     if (pole3 == 0)
                        precti0 = "";
                     // Inside a thousand group "jedna" becomes "jeden", e.g. 21 000 gives "dvacet
                     // jeden tisíc".
                     precti0 = precti0.Replace(cisla.jedna, cisla.jeden);
                     poradi = 5;
                     break;
                  case 6:
                     precti0 = PrevedCisloNaString(pole3);
                     if (pole3 == 1)
                        precti0 = cisla.milion;
                     if (pole3 > 1 && pole3 < 5)
                        precti0 = (pole3 == 2 ? cisla.dva : precti0) + " " + cisla.miliony;
                     if (pole3 >= 5)
                        precti0 = precti0 + " " + cisla.milionu;
                     if (pole3 == 0)
                        precti0 = "";
                     poradi = 8;
                     break;
                  case 9:
                     precti0 = PrevedCisloNaString(pole3);
                     if (pole3 == 1)
                        precti0 = cisla.miliarda;
                     if (pole3 > 1 && pole3 < 5)
                        precti0 = precti0 + " " + cisla.miliardy;
                     if (pole3 >= 5)
                        precti0 = precti0 + " " + cisla.miliard;
                     if (pole3 == 0)
                        precti0 = "";
                     poradi = 11;
                     break;
               }

               retStr = precti0 + " " + retStr;

               poradi += 1;
            }

            // All spaces are removed, so the words are joined together. For example, 25 builds
            // "dvacet pět " and ends as "Dvacetpět".
            retStr = retStr.Replace(" ", "");
            // Only strings longer than two characters get a capital first letter.
            if (!String.IsNullOrEmpty(retStr) && retStr.Length > 2)
            {
               retStr = retStr[0].ToString().ToUpper() + retStr.Substring(1);
            }
            if (cislo < 0)
            {
               retStr = "mínus " + retStr;
            }
         }
         catch (OverflowException)
         {
            retStr = "hodně";
         }
         return retStr;
      }
      /// <summary>
      /// Otocení stringu
      /// </summary>
      /// <param name="orig">puvodni string</param>
      /// <returns>vraci otoceny string</returns>
      private static string otocString(string orig)
      {
         string invert = "";

         for (int i = 0; i < orig.Length; i++)
         {
            invert += orig[orig.Length - 1 - i];
         }

         return invert;
      }

      /// <summary>
      /// Statická stringová konstanta na převod ze stringu na číslo
      /// </summary>
      private class cisla
      {
         static public string nula = "nula";

         static public string jedna = "jedna";
         static public string jedno = "jedno";
         static public string jeden = "jeden";
         static public string dve = "dvě";
         static public string dva = "dva";
         static public string tri = "tři";
         static public string ctyri = "čtyři";
         static public string pet = "pět";
         static public string sest = "šest";
         static public string sedm = "sedm";
         static public string osm = "osm";
         static public string devet = "devět";
         static public string deset = "deset";
         static public string jedenact = "jedenáct";
         static public string dvanact = "dvanáct";
         static public string trinact = "třináct";
         static public string ctrnact = "čtrnáct";
         static public string patnact = "patnáct";
         static public string sestnact = "šestnáct";
         static public string sedmnact = "sedmnáct";
         static public string osmnact = "osmnáct";
         static public string devatenact = "devatenáct";

         static public string dvacet = "dvacet";
         static public string tricet = "třicet";
         static public string ctyricet = "čtyřicet";
         static public string padesat = "padesát";
         static public string sedesat = "šedesát";
         static public string sedmdesat = "sedmdesát";
         static public string osmdesat = "osmdesát";
         static public string devadesat = "devadesát";

         static public string sto = "sto";
         static public string ste = "stě";
         static public string sta = "sta";
         static public string sett = "set";
         static public string tisice = "tisíce";
         static public string tisic = "tisíc";
         static public string milion = "milion";
         static public string miliony = "miliony";
         static public string milionu = "milionů";
         static public string miliarda = "miliarda";
         static public string miliardy = "miliardy";
         static public string miliard = "miliard";
      }

      /// <summary>
      /// Vraci aktualni cisloPortu na kterem bezi IIS
      /// </summary>
      /// <returns>Cislo Portu</returns>
      public static string GetApplicationPort()
      {
         string _port = "";
         try
         {
            // Any failure is swallowed and an empty string is returned.
            _port = UserFunctionSingl_Proxy.GetConnectionPort();
         }
         catch { }

         return _port;
      }


      /// <summary>
      /// Pocita datum dokedy dne probehnou pocet dne ....muze byt pouzit i pro mesice a tydny
      /// </summary>
      /// <param name="typPeriody">Typ periody 'M' mesic 'T' tyden 'D' den 'P' pracovni den </param>
      /// <param name="pocet">Pocet dne ktere budeme pocitat od zahajeni</param>
      /// <param name="zahajit">Datum od kdy budeme pocitat</param>
      /// <returns>Datum doeky zpracovani</returns>
      public static DateTime PrepoctiZahajeni(String typPeriody, Int32 pocet, DateTime zahajit)
      {
         DateTime ended = Enviroment.ServerInfo.Now;
         // The date part of zahajit is discarded. The count always starts from the server's
         // current date, keeping only zahajit's time of day.
         zahajit = new DateTime(ended.Year, ended.Month, ended.Day, zahajit.Hour, zahajit.Minute, zahajit.Second);
         // An unknown period type falls through with this default of one month ahead.
         DateTime zahajit2 = zahajit.AddMonths(1);

         switch (typPeriody)
         {
            case "M":
               zahajit2 = zahajit.AddMonths(pocet);
               break;
            case "T":
               zahajit2 = zahajit.AddDays(7 * pocet);
               break;
            case "D":
               zahajit2 = zahajit.AddDays(pocet);
               break;
            case "P":
               zahajit2 = zahajit;
               Int32 zbytek = pocet;
               // Working days step one day at a time in the sign's direction, and Saturdays and
               // Sundays don't reduce the count. A negative pocet counts backwards.
               Int32 krok = zbytek < 0 ? -1 : 1;
               while (zbytek != 0)
               {
                  zahajit2 = zahajit2.AddDays(krok);
                  if (zahajit2.DayOfWeek != DayOfWeek.Sunday &&
                      zahajit2.DayOfWeek != DayOfWeek.Saturday)
                  {
                     zbytek -= krok;
                  }
               }
               // This only matters when pocet is 0. A Saturday then moves to Monday and a Sunday
               // to Tuesday.
               if (zahajit2.DayOfWeek == DayOfWeek.Sunday ||
                   zahajit2.DayOfWeek == DayOfWeek.Saturday)
               {
                  zahajit2 = zahajit2.AddDays(2);
               }
               break;
            default:
               break;
         }

         return zahajit2;

      }

      /// <summary>
      /// Funkce pro automatické doplnění dokladů při založení nového prvku. Číselné kódy se zvyšují, řetězcové ne.
      /// </summary>
      /// <param name="_kod"></param>
      public static void ZvedniUnikatniKod(ref string _kod)
      {
         _kod = ZvedniKod(_kod, 0);
      }


      private static string ZvedniKod(string _kod, Int32 _digit)
      {
         string sNewKod = _kod;

         bool bHide = false;

         // One position is incremented: '9' goes to 'A', and 'Z' goes to '0' with a carry to the
         // next index to the right. Index 0 is therefore the least significant. For example, "Z5"
         // becomes "06". A carry past the end is dropped, and the length never grows.
         if (_digit < _kod.Length)
         {
            char chDigit = _kod[_digit];

            if (chDigit == '9')
            {
               chDigit = 'A';
            }
            else if (chDigit == 'Z')
            {
               chDigit = '0';
               bHide = true;

            }
            else
            {
               // Characters other than '9' and 'Z' simply move to the next code point, so
               // non-alphanumeric and lower-case characters are also advanced.
               chDigit++;
            }

            _kod = _kod.Remove(_digit, 1);
            sNewKod = _kod.Insert(_digit, chDigit.ToString());

            if (bHide)
            {
               sNewKod = ZvedniKod(sNewKod, _digit + 1);
            }
         }

         return sNewKod;
      }

      /// <summary>
      /// Kontroly platních licencí na serveru pro jednotlivé zákazníky.
      ///  na přání obchodního oddělení.
      /// </summary>
      /// <param name="_sId">SecurityId</param>
      /// <returns>True, nebo false.</returns>
      public static bool IsPeltaVanNaServeru(DBGuid _sId)
      {
         System.Boolean _return = false;
         Int32 cislouzlu = 0;
         // If the node value doesn't parse, cislouzlu stays 0 and the method returns false.
         System.Int32.TryParse(ServerSession.GetCisUzlu(_sId).ToString(), out cislouzlu);

         if (cislouzlu == 422)
            _return = true;

         return _return;
      }

      public static bool IsRENNOVEX(DBGuid _sId)
      {
         bool _return = false;
         Int32 cislouzlu = 0;
         System.Int32.TryParse(ServerSession.GetCisUzlu(_sId).ToString(), out cislouzlu);

         if (cislouzlu == 450)
            _return = true;

         return _return;
      }

      public static bool IsSOLVELIN(DBGuid _sId)
      {
         bool _return = false;
         Int32 cislouzlu = 0;
         System.Int32.TryParse(ServerSession.GetCisUzlu(_sId).ToString(), out cislouzlu);

         if (cislouzlu == 451)
            _return = true;

         return _return;
      }

      public static bool IsRENNOVEX_SOLVELIN(DBGuid _sId)
      {
         bool _return = IsRENNOVEX(_sId) || IsSOLVELIN(_sId);
         return _return;
      }

      public class Kryptovani
      {
         private static byte[] GetSymmetricAlgorithmKey()
         {
            //1:Get an instance of the SymmetricAlgorithm class.
            SymmetricAlgorithm tdes = System.Security.Cryptography.SymmetricAlgorithm.Create();
            ASCIIEncoding ascii = new ASCIIEncoding();

            //2:The key will be generated automatically.
            //The Algorithms CreatedEncryptor methods requires either a byte[] key or an byte[] initalization vector as parameters.
            tdes.GenerateKey();

            //3:Turn the password into a byte[] and make sure it's at least as long as
            //the key requested using the padLeft function. Store it in an byte[] variable.
            byte[] Key = ascii.GetBytes("SYMMETRIC_KEY_PLACEHOLDER".PadLeft(tdes.Key.Length, Convert.ToChar("X")));

            //4:Return the byte[] array to the code.
            return Key;
         }
         private static byte[] GetSymmetricAlgorithmIV()
         {
            //1:Get an instance of the SymmetricAlgorithm class.
            SymmetricAlgorithm tdes = System.Security.Cryptography.SymmetricAlgorithm.Create();
            ASCIIEncoding ascii = new ASCIIEncoding();
            tdes.GenerateIV();

            //3:Turn the password into a byte[] and make sure it's at least as long as
            //the key requested using the padLeft function. Store it in an byte[] variable.
            byte[] IV = ascii.GetBytes("IV_PLACEHOLDER".PadLeft(tdes.IV.Length, Convert.ToChar("X")));

            //4:Return the byte[] array to the code.
            return IV;
         }

         public static CryptoStream GetEncryptStream(Stream outputStream)
         {
            SymmetricAlgorithm tdes = System.Security.Cryptography.SymmetricAlgorithm.Create();

            // ro vetsi bezpecnost muzes vyuzit auroamaticky generovany
            byte[] key = GetSymmetricAlgorithmKey();
            byte[] IV = GetSymmetricAlgorithmIV();

            // zasifruj data
            return new CryptoStream(outputStream, tdes.CreateEncryptor(key, IV), CryptoStreamMode.Write);
         }

         public static CryptoStream GetDecryptStream(Stream inputStream)
         {
            SymmetricAlgorithm tdes = System.Security.Cryptography.SymmetricAlgorithm.Create();

            // ro vetsi bezpecnost muzes vyuzit auroamaticky generovany
            byte[] key = GetSymmetricAlgorithmKey();
            byte[] IV = GetSymmetricAlgorithmIV();

            // rozsifruj data
            return new CryptoStream(inputStream, tdes.CreateDecryptor(key, IV), CryptoStreamMode.Read);
         }

         public static string KryptujSymmetricAlgorithm(string pred)
         {
            string po = "";

            SymmetricAlgorithm tdes = System.Security.Cryptography.SymmetricAlgorithm.Create();

            // ro vetsi bezpecnost muzes vyuzit auroamaticky generovany
            byte[] key = GetSymmetricAlgorithmKey();
            byte[] IV = GetSymmetricAlgorithmIV();

            // zasifruj data
            byte[] bytesPred = Encoding.GetEncoding(1250).GetBytes(pred);

            System.IO.MemoryStream msEncrypt = new System.IO.MemoryStream();
            CryptoStream csEncrypt = new CryptoStream(msEncrypt, tdes.CreateEncryptor(key, IV), CryptoStreamMode.Write);

            for (int i = 0; i < bytesPred.Length; i++)
               csEncrypt.WriteByte(bytesPred[i]);

            // dotahni poslendi nezapsane bajty
            csEncrypt.FlushFinalBlock();

            // GetBuffer returns the whole internal buffer, which can be longer than the data, so
            // only msEncrypt.Length bytes are encoded.
            byte[] bytesPo = msEncrypt.GetBuffer();
            // vymazej prazdne
            int kde = (int)msEncrypt.Length;

            // prved na base64
            po = Convert.ToBase64String(bytesPo, 0, kde);
            return po;
         }
         public static string DeKryptujSymmetricAlgorithm(string pred)
         {
            string po = "";

            SymmetricAlgorithm tdes = System.Security.Cryptography.SymmetricAlgorithm.Create();
            // ro vetsi bezpecnost muzes vyuzit auroamaticky generovany
            byte[] key = GetSymmetricAlgorithmKey();
            byte[] IV = GetSymmetricAlgorithmIV();

            // prved z base64
            byte[] bytesPred = Convert.FromBase64String(pred);

            // rozsifruj data
            System.IO.MemoryStream msDecrypt = new System.IO.MemoryStream(bytesPred);
            CryptoStream csDecrypt = new CryptoStream(msDecrypt, tdes.CreateDecryptor(key, IV), CryptoStreamMode.Read);

            // nacteni rozsifrovanych dat a prevod na string
            byte[] bajt = new byte[1];
            int bajtRead = 0;
            // Each byte is decoded on its own. This works because code page 1250 maps one byte to
            // one character.
            while ((bajtRead = csDecrypt.ReadByte()) != -1)
            {
               bajt[0] = (byte)bajtRead;
               po += Encoding.GetEncoding(1250).GetString(bajt);
            }
            csDecrypt.Close();
            return po;
         }


      }

      public static void CheckKeyInDictionary(string key, IDictionary dic)
      {
         // A missing key throws only when Enviroment.JsemNaProseku() is true. Otherwise the check
         // does nothing.
         if (!dic.Contains(key) && Enviroment.JsemNaProseku())
         {
            throw new Exception("Dictionary neobsahuje kontrolku: " + key);
         }
      }


      /// <summary>
      /// Metoda vrací Array ve stringové reprezentaci, z jehož prvků je možné vytvořit IN filtr pro použití v dotazech.
      /// </summary>
      /// <param name="array"></param>
      /// <returns></returns>
      public static string ArrayToString(IList array, string delimeter)
      {
         string text = "";

         // An empty list gives an empty string. There is no delimiter after the last item.
         for (int i = 0; i < array.Count; i++)
         {
            text += array[i];
            if (i != array.Count - 1)
               text += delimeter;
         }

         return text;
      }

      /// <summary>
      /// Vraci Prázdný Guid pro načtení všech Diářových Událostí načítaní OPERATIVNÍ HOSPODÁŘ
      /// </summary>
      /// <returns>Prázdný Guid</returns>
      public static Guid VratPrazdnyGuidUcetniRokProNacteniVsechDat()
      {
         return Guid.Empty;
      }

   }
}
