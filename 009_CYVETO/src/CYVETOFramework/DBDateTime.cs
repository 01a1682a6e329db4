using System;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Datovy typ, ktery muze nabyvat hodnot datoveho typu DateTime, ci byt nedefinovany. Muze byt primo pouzit v prikazech databaze. Nedefinovany datum odpovida nedefinovane hodnote v databazi.
    /// </summary>
    [Serializable]
    public struct DBDateTime
    {
        /// <summary>
        /// Inicializace promenne na hodnotu NULL.
        /// </summary>
        public static readonly DBDateTime Null=new DBDateTime();
        /// <summary>
        /// Fixed marker date six months after DateTime.MinValue. It is built anew on each read, so
        /// it equals any DateTime holding that same instant.
        /// </summary>
        public static System.DateTime AccessDeny
        {
            get{return System.DateTime.MinValue.AddMonths(6);}
        }

        /// <summary>
        /// default(DBDateTime) leaves defined false, so unassigned fields and array elements read
        /// as Null, the same as DBDateTime.Null.
        /// </summary>
        private System.DateTime value;
        private bool defined;

        /// <summary>
        /// Privatni konstruktor pro vytvareni vlastni instance. Nastavuje v konstruktoru hodnotu DateTime.
        /// </summary>
        private DBDateTime(System.DateTime value)
        {
            this.value = value;
            defined = true;
        }

        /// <summary>
        /// Konstruktor z retezce; stejna pravidla jako implicitni konverze (null, "" a "DBDateTime.Null" daji Null).
        /// </summary>
        public DBDateTime(string value)
        {
            // A struct constructor must assign every field. Assigning through the implicit string
            // conversion does that and keeps a single set of parsing rules.
            this = value;
        }

        /// <summary>
        /// Nejmensi a nejvetsi datum (napr. pro chybejici meze platnosti).
        /// </summary>
        public static readonly DBDateTime MinValue = new DBDateTime(System.DateTime.MinValue);
        public static readonly DBDateTime MaxValue = new DBDateTime(System.DateTime.MaxValue);

        /// <summary>
        /// Vrati hodnotu true, pokud je promenna nedefinovana.
        /// </summary>
        public bool IsNull
        {
            get
            {
                return (!defined);
            }
        }

        /// <summary>
        /// Vrati vnitrni hodnotu promenne pripravenou k prirazeni do db. Pokud je hodnota null, vraci objekt DBNull.
        /// </summary>
        public object Value
		{
            get
            {
                if (IsNull)
                {
                    // DBNull lets the value go straight into a database parameter. Callers that
                    // expect a DateTime must check IsNull first.
                    return System.Convert.DBNull;
                }
                return value;
            }
        }

        /// <summary>
        /// Implicitni konverze ze stringu na DBDateTime.
        /// </summary>
        /// <param name="x">Retezec, ktery obsahuje datum. Musi byt konvertovatelny na DateTime.</param>
        public static implicit operator DBDateTime (string x)
        {
            // Null, empty text and the literal "DBDateTime.Null" all give Null. Any other text is
            // parsed with the current culture, and Convert.ToDateTime throws FormatException if it
            // cannot read it.
            if ((x==null) || (x=="") || (x=="DBDateTime.Null"))
            {
                return DBDateTime.Null;
            }
            return new DBDateTime(System.Convert.ToDateTime(x));
        }

        public static implicit operator DBDateTime (System.DateTime x)
        {
            if (x.ToString()=="")
            {
                return DBDateTime.Null;
            }
            return new DBDateTime(x);
        }

        /// <summary>
        /// Explicitni konverze z DBDateTime na string.
        /// </summary>
        /// <param name="x">Promenna, jejiz vnitrni datum se konvertuje na string. Pokud je Null, vyvola vyjimku InvalidOperationException.</param>
        public static explicit operator string(DBDateTime x)
        {
            if (!x.defined)
            {
                throw new System.InvalidOperationException("DBDateTime - Chyba pri konverzi DBDateTime na string. Hodnota neni definovana.");
            }
            // Formatted with the current culture, so the text parses back through the string
            // conversion only under the same culture.
            return x.value.ToString();
        }

        public static explicit operator System.DateTime(DBDateTime x)
        {
            if (!x.defined)
            {
                throw new System.InvalidOperationException("DBDateTime - Chyba pri konverzi DBDateTime na DateTime. Hodnota neni definovana.");
            }
            return x.value;
        }

        /// <summary>
        /// Unarni plus (nulova operace).
        /// </summary>
        /// <param name="x">Promenna, ktera se vraci nezmenena.</param>
        public static DBDateTime operator +(DBDateTime x)
        {
            return x;
        }

        /// <summary>
        /// Test na rovnost dvou promennych; vraci hodnotu typu DBBool.
        /// </summary>
        /// <param name="x">Prvni testovana promenna.</param>
        /// <param name="y">Druha testovana promenna.</param>
        public static DBBool operator == (DBDateTime x, DBDateTime y)
        {
            // Any comparison with an undefined operand yields DBBool.Null, as in SQL. Even Null ==
            // Null is not true here.
            if (!x.defined || !y.defined)
            {
                return DBBool.Null;
            }
            return x.value == y.value;
        }

        /// <summary>
        /// Test na nerovnost dvou promennych; vraci hodnotu typu DBBool.
        /// </summary>
        /// <param name="x">Prvni testovana promenna.</param>
        /// <param name="y">Druha testovana promenna.</param>
        public static DBBool operator != (DBDateTime x, DBDateTime y)
        {
            if (!x.defined || !y.defined)
            {
                return DBBool.Null;
            }
            return x.value != y.value;
        }

        /// <summary>
        /// Test na vetsi nez; vraci hodnotu typu DBBool.
        /// </summary>
        /// <param name="x">Prvni testovana promenna.</param>
        /// <param name="y">Druha testovana promenna.</param>
        public static DBBool operator > (DBDateTime x, DBDateTime y)
        {
            if (!x.defined || !y.defined)
            {
                return DBBool.Null;
            }
            return x.value > y.value;
        }

        /// <summary>
        /// Test na mensi nez; vraci hodnotu typu DBBool.
        /// </summary>
        /// <param name="x">Prvni testovana promenna.</param>
        /// <param name="y">Druha testovana promenna.</param>
        public static DBBool operator < (DBDateTime x, DBDateTime y)
        {
            if (!x.defined || !y.defined)
            {
                return DBBool.Null;
            }
            return x.value < y.value;
        }

        /// <summary>
        /// Test na vetsi nez; vraci hodnotu typu DBBool.
        /// </summary>
        /// <param name="x">Prvni testovana promenna.</param>
        /// <param name="y">Druha testovana promenna.</param>
        public static DBBool operator >= (DBDateTime x, DBDateTime y)
        {
            if (!x.defined || !y.defined)
            {
                return DBBool.Null;
            }
            return x.value >= y.value;
        }

        /// <summary>
        /// Test na mensi nez; vraci hodnotu typu DBBool.
        /// </summary>
        /// <param name="x">Prvni testovana promenna.</param>
        /// <param name="y">Druha testovana promenna.</param>
        public static DBBool operator <= (DBDateTime x, DBDateTime y)
        {
            if (!x.defined || !y.defined)
            {
                return DBBool.Null;
            }
            return x.value <= y.value;
        }


        /// <summary>
        /// A null or non-DBDateTime argument makes the cast throw, and the catch turns that into
        /// false. A failing conversion of the DBBool result to bool also gives false.
        /// </summary>
        public override bool Equals (object o)
        {
            try
            {
                return ((bool)(this == (DBDateTime)o));
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Null hashes to 0. Defined values use the DateTime hash, so equal dates hash alike.
        /// </summary>
        public override int GetHashCode ()
        {
            if (defined)
                return value.GetHashCode ();
            return 0;
        }

        public override string ToString ()
        {
            if (defined)
                return value.ToString ();
            // Undefined gives null, not empty text, so callers that format or concatenate must
            // handle null.
            return null;
        }

        /// <summary>
        /// Konvertuje DBDateTime na DateTime.
        /// </summary>
        /// <returns>Hodnota DateTime.</returns>
        public System.DateTime ToDateTime ()
        {
            if (defined)
                return value;
            throw new System.InvalidOperationException("DBDateTime.ToDateTime - Chyba pri konverzi DBDateTime na DateTime. Hodnota neni definovana.");
        }

        /// <summary>
        /// Metoda vraci datum DateTime jako string v SQL formatu
        /// </summary>
        /// <param name="datum">Datum k zobrazeni</param>
        public static string SQLDateTime(System.DateTime datum)
        {
            // Month, day and year joined by dots, with no zero padding and no time. For example,
            // month 3 and day 15 give "3.15." followed by the year.
            return (datum.Month.ToString() + '.' + datum.Day.ToString() + '.' + datum.Year.ToString());
        }

        /// <summary>
        /// Both accessors read and write the raw fields with no checks. Setting the flag to true
        /// without a value gives a defined DateTime.MinValue.
        /// </summary>
        public System.DateTime VnitrniHodnotaNepouzivat{get{return this.value;}set{this.value=value;}}
        public bool ValidaceNepouzivat{get{return this.defined;}set{this.defined=value;}}
    }
}
