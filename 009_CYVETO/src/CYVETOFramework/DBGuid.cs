using System;

namespace CYVETO.CYVETOFramework
{
    [Serializable]
    public struct DBGuid
    {
        public static readonly DBGuid Null=new DBGuid();
        /// <summary>
        /// The default instance has a null value, is not defined and has IsAccessDeny false.
        /// </summary>
        private string value;
        private bool defined;
        private bool isAccessDeny;
        /// <summary>
        /// Writing always marks the value defined, even for null or empty text, unlike the
        /// constructor.
        /// </summary>
        public string VnitrniHodnotaNepouzivat{get{return this.value;}set{this.value=value;defined=true;}}

        /// <summary>
        /// Stejna pravidla jako implicitni konverze: null, "" a "DBGuid.Null" daji nedefinovanou hodnotu.
        /// </summary>
        public DBGuid(string value)
        {
            this.value = value;
            // The text is stored as given, with no Guid format check. A malformed value fails only
            // later, in ToGuid.
            defined=!((value==null) || (value=="") || (value=="DBGuid.Null"));this.isAccessDeny=false;
        }

        /// <summary>
        /// The flag is independent of the value. New instances start false, and no conversion or
        /// operator changes it.
        /// </summary>
        public bool IsAccessDeny
        {
            get{return isAccessDeny;}
            set{isAccessDeny=value;}
        }
        public static string AccessDeny
        {
            get{return ">Přístup odmítnut<";}
        }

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
        /// Vrati vnitrni hodnotu promenne pripravenou k prirazeni do db. Pokud je hodnota null, vraci objekt System.Convert.DBNull.
        /// </summary>
        public object Value
        {
            get
            {
                if (IsNull)
                {
                    return System.Convert.DBNull;
                }
                return value;
            }
        }

        /// <summary>
        /// Implicitni konverze ze stringu na DBGuid.
        /// </summary>
        /// <param name="x">Retezec, ktery obsahuje Guid hodnotu.</param>
        public static implicit operator DBGuid (string x)
        {
            if ((x==null) || (x=="") || (x=="DBGuid.Null"))
            {
                return DBGuid.Null;
            }
            return new DBGuid(x);
        }

        public static implicit operator DBGuid(System.Guid x)
        {
            if (x.ToString()=="")
            {
                return DBGuid.Null;
            }
            // Stored in the lowercase hyphenated form of Guid.ToString(). Equality compares text
            // case-sensitively, so an uppercase string for the same Guid is not equal to it.
            return new DBGuid(x.ToString());
        }
        /// <summary>
        /// Explicitni konverze z DBGuid na string.
        /// </summary>
        /// <param name="x">Promenna, jejiz vnitrni Guid hodnota se konvertuje na string. Pokud je Null, vyvola vyjimku InvalidOperationException.</param>
        public static explicit operator string(DBGuid x)
        {
            if (!x.defined)
            {
                throw new System.InvalidOperationException("DBGuid - Chyba pri konverzi DBGuid na string. Hodnota neni definovana.");
            }
            return x.value;
        }

        /// <summary>
        /// Unarni plus (nulova operace).
        /// </summary>
        /// <param name="x">Promenna, ktera se vraci nezmenena.</param>
        public static DBGuid operator +(DBGuid x)
        {
            return x;
        }

        /// <summary>
        /// Operator scitani dvou promennych; vracena promenna je konkatenaci vnitrni Guid hodnoty obou promennych. Pokud je nektera z promennych null, je vracena promenna null.
        /// </summary>
        /// <param name="x">Prvni scitana promenna.</param>
        /// <param name="y">Druha scitana promenna.</param>
        public static DBGuid operator +(DBGuid x, DBGuid y)
        {
            if (!x.defined || !y.defined)
            {
                return DBGuid.Null;
            }
            // The result is the two texts joined, which is no longer a valid Guid text.
            return (x.value + y.value);
        }

        /// <summary>
        /// Test na rovnost dvou promennych; vraci hodnotu typu DBBool.
        /// </summary>
        /// <param name="x">Prvni testovana promenna.</param>
        /// <param name="y">Druha testovana promenna.</param>
		public static DBBool operator == (DBGuid x, DBGuid y)
        {
            // Unlike DBDateTime, equality here is two-valued. Two undefined values are equal, and
            // a defined value never equals an undefined one.
            if (x.defined && !y.defined || !x.defined && y.defined)
            {
                return false;
            }
            if (!x.defined && !y.defined)
            {
                return true;
            }
            return x.value == y.value;
        }

        /// <summary>
        /// Test na nerovnost dvou promennych; vraci hodnotu typu DBBool.
        /// </summary>
        /// <param name="x">Prvni testovana promenna.</param>
        /// <param name="y">Druha testovana promenna.</param>
		public static DBBool operator != (DBGuid x, DBGuid y)
        {
            if (x.defined && !y.defined || !x.defined && y.defined)
            {
                return true;
            }
            if (!x.defined && !y.defined)
            {
                return false;
            }
            return x.value != y.value;
        }

        public override bool Equals (object o)
        {
            try
            {
            // Any exception, such as casting a null or non-DBGuid argument, gives false.
            return (bool) (this == (DBGuid)o);
            }
            catch
            {
            return false;
            }
        }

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
            return null;
        }
        /// <summary>
        /// Ignores this instance; each call returns a fresh Guid.
        /// </summary>
        public System.Guid NewGuid()
        {
            return System.Guid.NewGuid();
        }
        public System.Guid ToGuid ()
        {
            // new Guid throws FormatException for text that is not a Guid. An undefined value
            // returns Guid.Empty.
            if (defined)
                return new System.Guid(value.ToString());
            return System.Guid.Empty;
        }

        /// <summary>
        /// Metoda vraci Guid, pokud ID rovna NULL.
        /// </summary>
        /// <param name="id">ID (Guid)</param>
        public static DBGuid GetNotNullValue(DBGuid id)
        {
            // (string)null becomes DBGuid.Null, so this is true exactly when id is undefined.
            if (( id == (string)null ) == true )
                return new DBGuid("00000000-0000-0000-0000-000000000000");
            if (id.IsNull)
                return new DBGuid("00000000-0000-0000-0000-000000000000");
            return id;
        }
        public static DBGuid GetNullValue(DBGuid id)
        {
            if (( id == (string)null ) == true )
                return DBGuid.Null;
            // Only this exact lowercase hyphenated text maps back to Null. Other spellings of the
            // same Guid pass through unchanged.
            if(id.ToString()=="00000000-0000-0000-0000-000000000000")
                return DBGuid.Null;
            return id;
        }
    }
}
