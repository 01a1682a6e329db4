using System;

namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// Pomocná matematická třída.
	/// </summary>
	[Serializable]
	public sealed class MathEx
	{	
        /// <summary>
        /// Metoda vrací ze zadáného řetězce všechna čisla, včetně znaku "-" 
        /// </summary>
        /// <param name="cisloText">Text ve kterém se hledají čísla</param>
        public static string VratVsechnyCislaZeStringu(string cisloText)
        {
            // Keeps both the minus sign and the decimal separator.
            return VratVsechnyCislaZeStringu(cisloText, false, false);
        }
        
        /// <summary>
        /// Metoda vrací ze zadáného řetězce všechna čisla, včetně znaku "-" 
        /// </summary>
        /// <param name="cisloText">Text ve kterém se hledají čísla</param>
        /// <param name="jenKladna">Vrací pouze kladná čísla</param>
        /// <param name="bezOddelDesmist">Vrátí pouze čísla za nebo před oddělovačem desetinných míst (Pokud je jenKladna=true a bezOddelDesmist=true pak se vrátí prázdný string)</param>
        public static string VratVsechnyCislaZeStringu(string cisloText, bool jenKladna, bool bezOddelDesmist)
        {
            // A null cisloText throws NullReferenceException.
            char[] znaky = cisloText.ToCharArray();
            // The minus counts only once, and only before the first digit or separator; the
            // separator also counts only once. With "," as separator, "abc-12,5x3" gives "-12,53"
            // and "5-3" gives "53".
            bool minus = !(jenKladna);
            bool oddel = !(bezOddelDesmist);
            string vystup = "";

            foreach (char znak in znaky)
            {
                if (znak == '-')
                {
                    if (minus)
                    {
                        vystup = "-";
                        minus = false;
                    }
                }

                // Compares only the first character of the current culture's separator, recomputed
                // for every character.
                if (znak == GetOddelovacDesMist()[0])
                {
                    if (oddel)
                    {
                        vystup = (vystup + GetOddelovacDesMist());
                        minus = false;
                        oddel = false;
                    }
                }

                try
                {
                    // Convert.ToInt32 accepts a lone ASCII digit and throws FormatException for
                    // anything else. That exception is what skips non-digits, including the minus
                    // and separator handled above.
                    Convert.ToInt32(znak.ToString());
                    vystup = (vystup + znak.ToString());
                    minus = false;
                }
                catch { }
            }


            // Output without any digit collapses to empty text.
            if (vystup == "-") vystup = ""; //Pokud je vystup jen znak minus
            if (vystup == GetOddelovacDesMist()) vystup = ""; //Pokud je vystup jen oddělovač des.
            if (vystup == ("-" + GetOddelovacDesMist())) vystup = ""; //Pokud je vystup jen znak minus a oddělovač des.


            //vystup je treba upravit, pokud zacinaji retezec minusem a desetinnym oddelovacem
            if (vystup.Length > 2)
            {
                // "-,5" becomes "-0,5" so the result parses as a number.
                if (vystup.Substring(0, 2) == "-" + GetOddelovacDesMist())
                {
                    vystup = "-0" + vystup.Substring(1);
                }
            }
            //vystup je treba upravit, pokud zacinaji retezec desetinnym oddelovacem
            if (vystup.Length > 1)
            {
                // ",5" becomes "0,5". A result that starts with a minus was already fixed above.
                if (vystup[0] == GetOddelovacDesMist()[0])
                {
                    vystup = "0" + vystup;
                }
            }

            return vystup;
        }

        /// <summary>
        /// Metoda vraci oddelovac desetinných míst
        /// </summary>
        public static string GetOddelovacDesMist()
        {
            // Formats a known number in the current culture and takes the character after its
            // leading 3, e.g. "," under cs-CZ and "." under en-US.
            string testStr = (3.14159265358979).ToString();
            return testStr[testStr.IndexOf("3") + 1].ToString();
        }
 
		/// <summary>
		/// Metoda vraci zaokrouhlene cislo v ramci aritmetiky se znamenkem
		/// </summary>
		/// <param name="value">Double, ktery se ma zaorkouhlit</param>
		/// <param name="position">Pozice, na ktere se ma zaorkouhlit</param>
		public static double Round(double value, int position)
		{		
			// Convert.ToDecimal rounds a double to 15 significant digits and throws
			// OverflowException for NaN, infinities and values outside the decimal range.
			decimal cislo = Convert.ToDecimal(value);
			cislo = Round(cislo, position);
			return Convert.ToDouble(cislo);
		}

		/// <summary>
		/// Metoda vraci zaokrouhlene cislo v ramci aritmetiky se znamenkem
		/// </summary>
		/// <param name="value">Decimal, ktery se ma zaokrouhlit</param>
		/// <param name="position">Pozice, na ktere se ma zaokrouhlit</param>
		public static decimal Round(decimal value, int position)
		{
		    // Rounds half away from zero on the first dropped digit, working on the fraction
		    // digits as text; position is the number of decimals kept. At position 2, 2.345 gives
		    // 2.35, -2.345 gives -2.35 and 2.3449 gives 2.34.
		    decimal cislo = value;		
			decimal celeCislo = decimal.Truncate(value);
			decimal desetinneCislo = value - celeCislo;
			string desCisloText = desetinneCislo.ToString();
		    // A zero fraction prints as "0". The padding leaves two characters to strip below, so
		    // the separator written here does not matter.
		    if ( desCisloText.Length == 1 )
			{
			desCisloText = desCisloText + ",00";
			}
			bool nacitatCislo = false;
			// Negative fractions print as "-0" plus the separator, so three characters are
			// stripped and the sign is remembered.
			if ( desCisloText.IndexOf("-") == 0 )
			{
			desCisloText = desCisloText.Remove(0, 3);
			nacitatCislo = true;
			}
			else
			{
			desCisloText = desCisloText.Remove(0, 2);
			}			    	
			int delka = desCisloText.Length;
			int pocitadlo = delka - 1;
			int nactenaCislice = 0;
			bool zvysit = false;
			decimal priplatek = 1;
			// The loop leaves nactenaCislice holding the digit at index position, the first
			// dropped digit. If the fraction is shorter, the loop does not run and it stays 0.
			for (pocitadlo = (delka - 1); pocitadlo >= (position); pocitadlo--)
            {
                nactenaCislice = Convert.ToInt32(desCisloText.Substring(pocitadlo, 1));
                if (zvysit)
                {
                    nactenaCislice++;
                }
                if ( nactenaCislice >= 5  &&  pocitadlo <= (position) )
                {
                    zvysit = true;
                }
                else
                {
                    zvysit = false;
                }
            }
			// Pads with zeros so Substring below always has position characters.
			while ( desCisloText.Length <= (position) )
			{
			desCisloText = desCisloText + "0";
			}
			desCisloText = desCisloText.Substring(0, position);
			if ( nactenaCislice < 5 )
			{
			priplatek = 0;
			}
			// At position 0 the whole part moves one unit away from zero when the first decimal is
			// 5 or more.
			if ( position == 0 )
			{
			    if (nacitatCislo)
			    {
			    cislo = celeCislo - priplatek;
			    }
			    else
			    {
			    cislo = celeCislo + priplatek;
			    }
			}
			else
			{
			    // Parsing the kept digits as a number drops their leading zeros, and
			    // doplnkovaVahaText re-adds them. For 2.045 at 2, "04" + 1 = 5 with prefix "0"
			    // gives 2.05.
			    desetinneCislo = Convert.ToDecimal(desCisloText) + priplatek; 
			    string doplnkovaVahaText = "";
			    bool stavFor = true;
			    int i = 1;
                // The last kept digit is never counted as a leading zero.
                while (stavFor && desCisloText.Length > (i ))
                {
                    stavFor = (desCisloText.Substring(i - 1, 1) == "0");
                    i = i + 1;
                    if (stavFor)
                    {
                        doplnkovaVahaText = doplnkovaVahaText + "0";
                    }
                }
                // Catches a carry out of the kept digits. For 2.995 at 2, "99" + 1 = 100, so the
                // fraction becomes 0 and the whole part moves to 3. For 2.095, "09" + 1 = 10 and
                // the last prefix zero turns into 1, giving 2.10.
                if ((desetinneCislo > 9) && (desetinneCislo.ToString().Substring(desetinneCislo.ToString().Length - 1, 1) == "0") && (priplatek == 1) && (desetinneCislo.ToString().Substring(0, 1) == "1"))
                {
                    if (doplnkovaVahaText == "")
                    {
                        desetinneCislo = 0;
                        if (nacitatCislo)
                        {
                            celeCislo = celeCislo - 1;
                        }
                        else
                        {
                            celeCislo = celeCislo + 1;
                        }
                    }
                    else
                    {
                        desetinneCislo = 0;
                        doplnkovaVahaText = doplnkovaVahaText.Remove(doplnkovaVahaText.Length - 1, 1) + "1";
                    }
                }
                desCisloText = celeCislo.ToString() + GetOddelovacDesMist() + doplnkovaVahaText + desetinneCislo.ToString();
                cislo = Convert.ToDecimal(desCisloText);
			    // Between -1 and 0 the whole part is 0 and the text loses its sign, so the sign is
			    // put back: -0.345 at 2 gives -0.35.
			    if ( nacitatCislo )
			    {
				    if ( cislo > 0 )
				    {
				    cislo = Convert.ToDecimal("-" + desCisloText);
				    }
				}
            }
		    return cislo;
		}		

        /// <summary>
        /// Metoda vraci zaokrouhlene cislo smerem k ramci aritmetiky se znamenkem
        /// </summary>
        /// <param name="value">Double, ktere se ma zaokrouhlit</param>
        /// <param name="position">Pozice, na ktere se ma zaokrouhlit</param>
        public static double RoundUp(double value, int position)
        {
            decimal cislo = Convert.ToDecimal(value);
            cislo = RoundUp(cislo, position);
            return Convert.ToDouble(cislo);
        }

        /// <summary>
        /// Metoda vraci zaokrouhlene cislo smerem k ramci aritmetiky se znamenkem
        /// </summary>
        /// <param name="value">Decimal, ktery se ma zaokrouhlit</param>
        /// <param name="position">Pozice, na ktere se ma zaokrouhlit</param>
        public static decimal RoundUp(decimal value, int position)
        {
            // Rounds away from zero: any nonzero digit after position raises the last kept digit.
            // At position 2, 2.341 gives 2.35, -2.341 gives -2.35, and 2.34 stays.
            bool nacitatCislo = false;
            if (value < 0)
            {
                 nacitatCislo = true;
            }
            decimal cislo = value;
            // Ceiling and floor are equal only for whole numbers, which are then returned
            // unchanged.
            decimal cheilCilo= Convert.ToDecimal(Math.Ceiling(Convert.ToDouble(value)));
            decimal floorCisolo  = Convert.ToDecimal(Math.Floor(Convert.ToDouble(value)));

            if (position == 0)
            {
                if (nacitatCislo)
                {
                    cislo = floorCisolo;
                }
                else
                {
                    cislo = cheilCilo;
                }
                // Forcing the two equal skips the fraction handling once position 0 is done.
                floorCisolo = cheilCilo;
            }

            if ((cheilCilo != floorCisolo))
            {
                //Ziskani celeho a desetineho cisla
                cheilCilo = Math.Abs(decimal.Truncate(value));
                // Works on absolute values; the sign is added back before parsing.
                floorCisolo = Math.Abs(value) - cheilCilo;

                string desCisloText = floorCisolo.ToString();
                //Pokud je delka desetinneho cisla 1, prida se za tecku dve nuly
                if (desCisloText.Length == 1)
                {
                    desCisloText = desCisloText + ",00";
                }
                //Odstranění úvodní "0," desetinného Čísla
                desCisloText = desCisloText.Remove(0, 2);

                while (desCisloText.Length <= position)
                {
                    desCisloText = desCisloText + "0";
                }

                decimal korektor = 1;

                //Určení korektoru
                if (desCisloText.Substring(position, 1) == "0" && desCisloText.Substring(desCisloText.Length - 1, 1) == "0")
                {
                    korektor = 0;
                }

                //Oříznutí desetinného čísla na požadovanou délku
                desCisloText = desCisloText.Substring(0, position);


                //Pokud je za zaokrouhlovaným číslem víc nul
                floorCisolo = Convert.ToDecimal(desCisloText) + korektor;
                string doplnkovaVahaText = "";
                bool stavFor = true;
                int i = 1;
                while (stavFor && desCisloText.Length > (i))
                {
                    stavFor = (desCisloText.Substring(i - 1, 1) == "0");
                    i = i + 1;
                    if (stavFor)
                    {
                        doplnkovaVahaText = doplnkovaVahaText + "0";
                    }
                }
                
                desCisloText = cheilCilo.ToString() + GetOddelovacDesMist() + doplnkovaVahaText + floorCisolo.ToString();
                
                if (nacitatCislo)
                {
                    desCisloText = "-" + desCisloText;
                }
                cislo = Convert.ToDecimal(desCisloText);

                // A carry past the kept digits makes the joined text too small: 2.991 at 2 first
                // gives "2,100". This branch rebuilds it as 3.0.
                if (Math.Abs(cislo) < Math.Abs(value))
                {
                    if ((floorCisolo > 9) && (floorCisolo.ToString().Substring(floorCisolo.ToString().Length - 1, 1) == "0") && (floorCisolo.ToString().Substring(0, 1) == "1"))
                    {
                        if (doplnkovaVahaText == "")
                        {
                            floorCisolo = 0;
                            cheilCilo = cheilCilo + 1;
                        }
                        else
                        {
                            floorCisolo = 0;
                            doplnkovaVahaText = doplnkovaVahaText.Remove(doplnkovaVahaText.Length - 1, 1) + "1";
                        }
                    }
                    desCisloText = cheilCilo.ToString() + GetOddelovacDesMist() + doplnkovaVahaText + floorCisolo.ToString();
                    if (nacitatCislo)
                    {
                        desCisloText = "-" + desCisloText;
                    }
                    cislo = Convert.ToDecimal(desCisloText);
                }
            }
            return cislo;
        }



        /// <summary>
        /// Metoda vraci zaokrouhlene cislo dolu k ramci aritmetiky se znamenkem
        /// </summary>
        /// <param name="value">Double, ktere se ma zaokrouhlit</param>
        /// <param name="position">Pozice, na ktere se ma zaokrouhlit</param>
        public static double RoundDown(double value, int position)
        {
            decimal cislo = Convert.ToDecimal(value);
            cislo = RoundDown(cislo, position);
            return Convert.ToDouble(cislo);
        }

        /// <summary>
        /// Metoda vraci zaokrouhlene cislo dolu k ramci aritmetiky se znamenkem
        /// </summary>
        /// <param name="value">Decimal, ktery se ma zaokrouhlit</param>
        /// <param name="position">Pozice, na ktere se ma zaokrouhlit</param>
        public static decimal RoundDown(decimal value, int position)
        {
            //NacitatCislo je 2, 3 kdyz to je zaporne
            int nacitatCislo=2;
            // Truncates toward zero: 2.349 at 2 gives 2.34, -2.349 gives -2.34. nacitatCislo is
            // the count of leading characters to strip, 2 for "0," and 3 for "-0,".
            if (value < 0)
            {
                nacitatCislo = 3;
            }
            decimal cislo = value;
            decimal cheilCilo= Convert.ToDecimal(Math.Ceiling(Convert.ToDouble(value)));
            decimal floorCisolo  = Convert.ToDecimal(Math.Floor(Convert.ToDouble(value)));

            // Position 0 takes the ceiling for negatives and the floor for positives, both toward
            // zero.
            if (position == 0)
            {
                if (nacitatCislo == 3)
                {
                    cislo = cheilCilo;
                }
                else
                {
                    cislo = floorCisolo;
                }
                floorCisolo = cheilCilo;
            }

			if ( cheilCilo != floorCisolo )
			{				
				//Ziskani celeho a desetineho cisla
				cheilCilo = decimal.Truncate(value);
				floorCisolo = value - cheilCilo;		            
				string desCisloText = floorCisolo.ToString();
				
				//Pokud je delka desetinneho cisla 1, prida se za tecku dve nuly
				if ( desCisloText.Length == 1 )
				{
					desCisloText = desCisloText + ",00";
				}
				//Odstraneí uvodní 0, 
				desCisloText = desCisloText.Remove(0, nacitatCislo);

				while ( desCisloText.Length <= (position) )
				{
					desCisloText = desCisloText + "0";
				}	
				//Orizneni desetineho cisla na pozadovanou delku
				desCisloText = desCisloText.Substring(0, position);
				
				desCisloText = cheilCilo.ToString() + GetOddelovacDesMist() + desCisloText;
				cislo = Convert.ToDecimal(desCisloText);
				// Between -1 and 0 the whole part is 0 and the text loses its sign: -0.349 at 2
				// gives -0.34.
				if ( nacitatCislo == 3 )
				{
					if ( cislo > 0 )
					{
						cislo = Convert.ToDecimal("-" + desCisloText);
					}
				}
			}
		    return cislo;
		}        
    }
}
