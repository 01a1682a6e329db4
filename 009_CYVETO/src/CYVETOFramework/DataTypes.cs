using System;
using System.Xml.Serialization;
using System.Data.SqlTypes;
using System.CodeDom.Compiler;
using Microsoft.Win32;
using System.Runtime.Remoting;
using System.Globalization;

namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// Number type for database values; default(DBLong) is Null, and any arithmetic with a Null
	/// operand gives Null.
	/// </summary>
	[Serializable]
	public struct DBLong
	{
		long value;
		bool defined;
        private bool isAccessDeny;
        private DBLong(long value) 
		{ 
			this.value = value; 
			this.defined = true;
            this.isAccessDeny = false;
		}

        /// <summary>
        ///Oznacuje, jestli se jedna o db hodnotu ,kterou sluzba vratila jako zakazanou
        /// </summary>
        public bool IsAccessDeny
        {
            get
            {
                return isAccessDeny;
            }
            set
            {
                isAccessDeny = value;
            }
        }
        /// <summary>
        /// Sentinel value that marks a value the service refused to return.
        /// </summary>
        public static long AccessDeny { get { return long.MinValue + 1; } }
	
	    //Definovana hodnota a nemá hodnotu null
		public bool IsNull 
		{
			get { return !defined; } 
		} 

		//Hodnota null systemu DB
		public static readonly DBLong Null = new DBLong();
		
		//Vraci hodnotu pro systemy DB
		public object Value
		{
			get
			{
				if (IsNull)
					return Convert.DBNull; 
				return this.value; 
			} 
		}
		
		#region Implicitni a explicitni konverze			
		//Hodnota null systemu DB je brana jako ekvivalent systemu .NET: DBLong.Null -> null
		public static implicit operator DBLong(long x) 
			{ return new DBLong(x); }

		//Hodnota DBLong je brana jako ekvivalent systemu .NET
		public static implicit operator DBLong(string x) 
		{
            // A lone "-" is read as 0; null, "" and "DBLong.Null" give Null, and other text goes
            // to Convert.ToInt64, which can throw FormatException or OverflowException.
            if (x == "-") x = "0"; //hoc tu nakonec vubec nevim, proc se tu tohle resi
            
            if (x == null || x == "" || x== "DBLong.Null") return new DBLong(); 
			return new DBLong(System.Convert.ToInt64(x)); 
		}

		//Hodnota DBLong je brana jako ekvivalent systemu .NET (pokus o konverzi do DBLong, ktery se jeste nepouzil, zpusobi chybu)
		public static explicit operator long(DBLong x) 
		{ 
			if (!x.defined)
				throw new InvalidOperationException("DBLong - Chyba pri koncerzi DBLong na long. Hodnota neni definovana"); 
			return x.value; 
		}
	
		//Zadany DBLong je vracen jako ekvivalent systemu .NET
		public static explicit operator string(DBLong x)
		{
			if (!x.defined)
				throw new InvalidOperationException("DBLong - Chyba pri koncerzi DBLong na string. Hodnota neni definovana"); 
			return x.value.ToString(); 
		}
		#endregion		
		
		#region Operatory

		public static DBLong operator +(DBLong x) { return x; }
					
		public static DBLong operator -(DBLong x) 
		{
			if (!x.defined) return Null;
			return -x.value; 
		}
		 
		public static DBLong operator +(DBLong x, DBLong y)
		{
			if (!x.defined || !y.defined) return Null; 
			return x.value + y.value;
		} 
		
		public static DBLong operator -(DBLong x, DBLong y)
		{
			if (!x.defined || !y.defined) return Null; 
			return x.value - y.value;
		} 
			
		public static DBLong operator *(DBLong x, DBLong y)
		{
			if (!x.defined || !y.defined) return Null; 
			return x.value * y.value;
		} 
			
		public static DBLong operator /(DBLong x, DBLong y)
		{
			if (!x.defined || !y.defined) return Null; 
			return x.value / y.value;
		} 
			
		public static DBLong operator %(DBLong x, DBLong y)
		{
			if (!x.defined || !y.defined) return Null;
			return x.value % y.value;
		} 
		#endregion
			 
		#region Porovnator
			
		/// <summary>
		/// Comparisons return DBBool.Null when either side is undefined, not false.
		/// </summary>
		public static DBBool operator ==(DBLong x, DBLong y)
		{
			if (!x.defined || !y.defined) return DBBool.Null;
			return x.value == y.value; 
		}
		
		public static DBBool operator !=(DBLong x, DBLong y)
		{
			if (!x.defined || !y.defined) return DBBool.Null;  
			return x.value == y.value == false; 
		}
		
		public static DBBool operator >(DBLong x, DBLong y)
		{
			if (!x.defined || !y.defined) return DBBool.Null;  
			return x.value > y.value; 
		}
		
		public static DBBool operator <(DBLong x, DBLong y)
		{
			if (!x.defined || !y.defined) return DBBool.Null; 
			return x.value < y.value; 
		}
			
		public static DBBool operator >=(DBLong x, DBLong y)
		{
			if (!x.defined || !y.defined) return DBBool.Null;  
			return x.value >= y.value; 
		}
			
		public static DBBool operator <=(DBLong x, DBLong y)
		{
			if (!x.defined || !y.defined) return DBBool.Null; 
			return x.value <= y.value; 
		}
		#endregion 
		
		/// <summary>
		/// Also false when either value is Null or o is not a DBLong, because the cast or the bool
		/// conversion throws and is caught.
		/// </summary>
		public override bool Equals(object o)
		{
			try
			{
				return (bool)(this == (DBLong)o);
			}
			catch
			{
				return false;
			}
		}
		
		public override int GetHashCode()
		{
			// Null hashes to 0, the same as a defined 0; this is allowed because Equals never
			// reports Null as equal.
			if (this.defined)
				return this.value.GetHashCode();
			return 0; 
		}
		
		public override string ToString()
		{
			if (defined)
				return value.ToString(); 
			return null;
		}
		
		public long ToInt64()
		{
			if (defined)
				return this.value; 
			throw new InvalidOperationException("DBLong.ToInt64 - Chyba pri konverzi DBInt na long. Hodnota neni definovana."); 
		} 

		/// <summary>
		/// The setter marks the value as defined, so assigning any number turns a Null into a real
		/// value.
		/// </summary>
		public long VnitrniHodnotaNepouzivat
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value = value;
				defined = true;
			} 
		}

		
	} 

		
	
	/// <summary>
	/// Int counterpart of DBLong with the same Null, sentinel and comparison rules.
	/// </summary>
	[Serializable]
	public struct DBInt
	{
		int value;
		bool defined;
        private bool isAccessDeny;
        private DBInt(int value) 
		{ 
			this.value = value; 
			this.defined = true;
            this.isAccessDeny = false;
		}

        /// <summary>
        ///Oznacuje, jestli se jedna o db hodnotu ,kterou sluzba vratila jako zakazanou
        /// </summary>
        public bool IsAccessDeny
        {
            get
            {
                return isAccessDeny;
            }
            set
            {
                isAccessDeny = value;
            }
        }
        public static int AccessDeny { get { return int.MinValue+1; } }
		//Definovana hodnota a nemá hodnotu null
		public bool IsNull 
		{
			get { return !defined; } 
		} 

		//Hodnota null systemu DB
		public static readonly DBInt Null = new DBInt();
		
		//Vraci hodnotu pro systemy DB
		public object Value
		{
			get
			{
				if (IsNull)
					return Convert.DBNull; 
				return this.value; 
			} 
		}			

		#region Implicitni a explicitni konverze		
		//Hodnota null systemu DB je brana jako ekvivalent systemu .NET: DBInt.Null -> null
		public static implicit operator DBInt(int x) 
			{ return new DBInt(x); }

		//Hodnota DBInt je brana jako ekvivalent systemu .NET
		public static implicit operator DBInt(string x) 
		{ 
            // A lone "-" is read as 0; null, "" and "DBInt.Null" give Null.
            if (x == "-") x = "0"; //hoc tu nakonec vubec nevim, proc se tu tohle resi
            
            if (x == null || x == "" || x== "DBInt.Null") return new DBInt(); 

			return new DBInt(System.Convert.ToInt32(x)); //hazi divny chyby - FormatException, Overflow
		}

		//Hodnota DBInt je brana jako ekvivalent systemu .NET (pokus o konverzi do DBInt, ktery se jeste nepouzil, zpusobi chybu)
		public static explicit operator int(DBInt x) 
		{ 
			if (!x.defined)
				throw new InvalidOperationException("DBInt - Chyba pri koncerzi DBInt na int. Hodnota neni definovana"); 
			return x.value; 
		}
	
		//Zadany DBInt je vracen jako ekvivalent systemu .NET
		public static explicit operator string(DBInt x)
		{
			if (!x.defined)
				throw new InvalidOperationException("DBInt - Chyba pri koncerzi DBInt na string. Hodnota neni definovana"); 
			return x.value.ToString(); 
		}
		#endregion		
		
		#region Operatory

		public static DBInt operator +(DBInt x) { return x; }
					
		public static DBInt operator -(DBInt x) 
		{
			if (!x.defined) return Null;
			return -x.value; 
		}
		 
		public static DBInt operator +(DBInt x, DBInt y)
		{
			if (!x.defined || !y.defined) return Null; 
			return x.value + y.value;
		} 
		
		public static DBInt operator -(DBInt x, DBInt y)
		{
			if (!x.defined || !y.defined) return Null; 
			return x.value - y.value;
		} 
			
		public static DBInt operator *(DBInt x, DBInt y)
		{
			if (!x.defined || !y.defined) return Null; 
			return x.value * y.value;
		} 
			
		public static DBInt operator /(DBInt x, DBInt y)
		{
			if (!x.defined || !y.defined) return Null; 
			return x.value / y.value;
		} 
			
		public static DBInt operator %(DBInt x, DBInt y)
		{
			if (!x.defined || !y.defined) return Null;
			return x.value % y.value;
		} 
		#endregion
			 
		#region Porovnator
			
		public static DBBool operator ==(DBInt x, DBInt y)
		{
			if (!x.defined || !y.defined) return DBBool.Null;
			return x.value == y.value; 
		}
		
		public static DBBool operator !=(DBInt x, DBInt y)
		{
			if (!x.defined || !y.defined) return DBBool.Null;  
			return x.value == y.value == false; 
		}
		
		public static DBBool operator >(DBInt x, DBInt y)
		{
			if (!x.defined || !y.defined) return DBBool.Null;  
			return x.value > y.value; 
		}
		
		public static DBBool operator <(DBInt x, DBInt y)
		{
			if (!x.defined || !y.defined) return DBBool.Null; 
			return x.value < y.value; 
		}
			
		public static DBBool operator >=(DBInt x, DBInt y)
		{
			if (!x.defined || !y.defined) return DBBool.Null;  
			return x.value >= y.value; 
		}
			
		public static DBBool operator <=(DBInt x, DBInt y)
		{
			if (!x.defined || !y.defined) return DBBool.Null; 
			return x.value <= y.value; 
		}
		#endregion 
		
		public override bool Equals(object o)
		{
			try
			{
				return (bool)(this == (DBInt)o);
			}
			catch
			{
				return false;
			}
		}
		
		/// <summary>
		/// A defined value hashes to itself, so equal values give equal hashes.
		/// </summary>
		public override int GetHashCode()
		{
			if (this.defined)
				return this.value; //víme díky tomu, že u DB nemáme žádný záporný hodnoty
			return 0; 
		}
		
		public override string ToString()
		{
			if (defined)
				return value.ToString(); 
			return null;
		}
		
		public Int32 ToInt32()
		{
			if (defined)
				return this.value; 
			throw new InvalidOperationException("DBInt.ToInt32 - Chyba pri konverzi DBInt na int. Hodnota neni definovana."); 
		} 

		public int VnitrniHodnotaNepouzivat
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value = value;
				defined = true;
			} 
		}

	
	 
	} 
	
	/// <summary>
	/// Decimal database value limited to ±9999999999999999.99; values outside this range are
	/// rejected when the value is built.
	/// </summary>
	[Serializable]
	public struct DBDecimal
	{
		public static readonly DBDecimal Null = new DBDecimal();
		decimal value;
		public static readonly decimal MaxValue = 9999999999999999.99m;
		public static readonly decimal MinValue = -9999999999999999.99m;
		bool defined;
        private bool isAccessDeny;
        private DBDecimal(decimal value) 
		{ 
            // The constructor starts in the access-denied state and leaves it only when the value
            // differs from AccessDeny, so converting AccessDeny gives an undefined value flagged
            // IsAccessDeny.
            isAccessDeny = true;
            this.value = 0;
		    defined = false;

            //pri implicitni konverzi projdu prvni tady
            if (value != AccessDeny)
            {
                isAccessDeny = false;
                // The check applies to the absolute value, so both bounds throw OverflowException.
                if (Math.Abs(value) > MaxValue)
                    throw new System.OverflowException("DBDecimal - hodnota: " + value.ToString()+" je příliš malá nebo velká.");

                this.value = value;
                defined = true;
            }

		}

        /// <summary>
        ///Oznacuje, jestli se jedna o db hodnotu ,kterou sluzba vratila jako zakazanou
        /// </summary>
        public bool IsAccessDeny
        {
            get
            {
                return isAccessDeny;
            }
            set
            {
                isAccessDeny = value;
            }
        }
        /// <summary>
        /// Sentinel for a refused value; the constructor recognises it and produces Null with
        /// IsAccessDeny set.
        /// </summary>
        public static decimal AccessDeny { get { return -1 * decimal.MaxValue/2100000000; } }
        //Definovana hodnota a nemá hodnotu null
		public bool IsNull 
		{
			get { return !defined; } 
		} 

		
		//Vraci hodnotu pro systemy DB
		public object Value
		{
			get
			{
				if (IsNull)
					return Convert.DBNull; 
				return this.value; 
			} 
		}	
			
		#region Implicitni a explicitni konverze		
		//Hodnota null systemu DB je brana jako ekvivalent systemu .NET: DBDecimal.Null -> null
		public static implicit operator DBDecimal(int x) 
			{ return new DBDecimal(x); }

		//Hodnota null systemu DB je brana jako ekvivalent systemu .NET: DBDecimal.Null -> null
		public static implicit operator DBDecimal(decimal x) 
			{ return new DBDecimal(x); }

		//Hodnota DBDecimal je brana jako ekvivalent systemu .NET
		public static implicit operator DBDecimal(string x) 
		{ 
			if (x == "-") x = "0";
            if (x == null || x == "" || x=="DBDecimal.Null") return new DBDecimal(); 
            // Both '.' and ',' are replaced with the current culture's separator, so "1.5" and
            // "1,5" parse to the same value.
            string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

			return new DBDecimal(System.Convert.ToDecimal(x.Replace(".", separator).Replace(",", separator))); 
		}

		//Hodnota DBDecimal je brana jako ekvivalent systemu .NET (pokus o konverzi do DBDecimal, ktery se jeste nepouzil, zpusobi chybu)
		public static explicit operator decimal(DBDecimal x) 
		{ 
			if (!x.defined)
				throw new InvalidOperationException("DBDecimal - Chyba pri konverzi DBDecimal na decimal. Hodnota neni definovana."); 
			return x.value; 
		}
	
		//Zadany DBDecimal je vracen jako ekvivalent systemu .NET
		public static explicit operator string(DBDecimal x)
		{
			if (!x.defined)
				throw new InvalidOperationException("DBDecimal - Chyba pri konverzi DBDecimal na string. Hodnota neni definovana."); 
			return x.value.ToString(); 
		}
		#endregion		
		#region Operatory

		public static DBDecimal operator +(DBDecimal x) { return x; }
					
		public static DBDecimal operator -(DBDecimal x) 
		{
			if (!x.defined) return Null;
			return -x.value; 
		}
		 
		public static DBDecimal operator +(DBDecimal x, DBDecimal y)
		{
			if (!x.defined || !y.defined) return Null; 
			return x.value + y.value;
		} 
		
		public static DBDecimal operator -(DBDecimal x, DBDecimal y)
		{
			if (!x.defined || !y.defined) return Null; 
			return x.value - y.value;
		} 
			
		public static DBDecimal operator *(DBDecimal x, DBDecimal y)
		{
			if (!x.defined || !y.defined) return Null; 
			return x.value * y.value;
		} 
			
		public static DBDecimal operator /(DBDecimal x, DBDecimal y)
		{
			if (!x.defined || !y.defined) return Null; 
			return x.value / y.value;
		} 
			
		public static DBDecimal operator %(DBDecimal x, DBDecimal y)
		{
			if (!x.defined || !y.defined) return Null;
			return x.value % y.value;
		} 
		#endregion
		
		#region Porovnator
			
		public static DBBool operator ==(DBDecimal x, DBDecimal y)
		{
			if (!x.defined || !y.defined) return DBBool.Null;
			return x.value == y.value; 
		}
		
		public static DBBool operator !=(DBDecimal x, DBDecimal y)
		{
			if (!x.defined || !y.defined) return DBBool.Null;  
			return x.value != y.value; 
		}
		
		public static DBBool operator >(DBDecimal x, DBDecimal y)
		{
			if (!x.defined || !y.defined) return DBBool.Null;  
			return x.value > y.value; 
		}
		
		public static DBBool operator <(DBDecimal x, DBDecimal y)
		{
			if (!x.defined || !y.defined) return DBBool.Null; 
			return x.value < y.value; 
		}
			
		public static DBBool operator >=(DBDecimal x, DBDecimal y)
		{
			if (!x.defined || !y.defined) return DBBool.Null;  
			return x.value >= y.value; 
		}
			
		public static DBBool operator <=(DBDecimal x, DBDecimal y)
		{
			if (!x.defined || !y.defined) return DBBool.Null; 
			return x.value <= y.value; 
		}
		#endregion 
		
		public override bool Equals(object o)
		{
			try
			{
				return (bool)(this == (DBDecimal)o);
			}
			catch
			{
				return false;
			}
		}
		
		public override int GetHashCode()
		{
			// The value is rounded to Int64 and its two 32-bit halves are XORed, so 1.4 and 1.0
			// get the same hash.
			if (this.defined)
			{
				Int64 i = System.Convert.ToInt64(this.value);
				return (int)i ^ (int)(i >> 32);
			}
			return 0; 
		}
		
		public override string ToString()
		{
            // Shows at least two decimals and more only when needed, e.g. 1.5 gives "1.50" and
            // 1.125 gives "1.125".
            if (defined)
            {
                string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                int decimals = 2;
                if (value.ToString().IndexOf(separator) != -1)
                {
                    string s = value.ToString().Substring(value.ToString().IndexOf(separator)).Replace(separator, "");
                    string ss = s.TrimEnd(new char[] { '0' });
                    decimals = Math.Max(decimals, ss.Length);
                }
			    string val = value.ToString("F" + decimals.ToString());
                return val;
            }
            return null;
		}
		
		public decimal ToDecimal()
		{
			if (defined)
				return this.value; 
			throw new InvalidOperationException("DBDecimal.ToDecimal - Chyba pri konverzi DBDecimal na decimal. Hodnota neni definovana."); 
		} 
		
		public int ToInt32()
		{
			if (this.defined)
				return System.Convert.ToInt32(this.value); 
			throw new InvalidOperationException("DBDecimal.ToInt32 - Chyba pri konverzi DBDecimal na int. Hodnota neni definovana."); 
		}

		/// <summary>
		/// The setter marks the value defined and skips the range and AccessDeny checks done by the
		/// constructor.
		/// </summary>
		public decimal VnitrniHodnotaNepouzivat
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value = value;
				defined = true;
			} 
		}

	} 
		
	
	/// <summary>
	/// String database value; null, "" and "DBString.Null" all convert to Null, so an empty string
	/// cannot be stored as a defined value.
	/// </summary>
	[Serializable]
	
	public struct DBString
	{
		string value;
		bool defined;
        private bool isAccessDeny;
        /// <summary>
        /// Same rules as the implicit conversion: null, "" and "DBString.Null" give Null.
        /// </summary>
        public DBString(string value) 
		{ 
			this.value = value; 
			this.defined = !(value == null || value == "" || value == "DBString.Null");
            this.isAccessDeny = false;
		}

        /// <summary>
        ///Oznacuje, jestli se jedna o db hodnotu ,kterou sluzba vratila jako zakazanou
        /// </summary>
        public bool IsAccessDeny
        {
            get
            {
                return isAccessDeny;
            }
            set
            {
                isAccessDeny = value;
            }
        }
        public static string AccessDeny { get { return ">Přístup odmítnut<"; } }
        //Definovana hodnota a nemá hodnotu null
		public bool IsNull 
		{
			get { return !defined; } 
		} 

		//Hodnota null systemu DB
		public static readonly DBString Null = new DBString();

		//Vraci hodnotu pro systemy DB
		public object Value
		{
			get
			{
				if (IsNull)
					return Convert.DBNull; 
				return this.value; 
			} 
		}
 
		#region MaxLength
		/// <summary>
		/// Static field, so setting MaxLength on one instance changes it for every DBString.
		/// </summary>
		static int maxlength = -1; 
		
		private class OutOfMaxLength : Exception
		{
			public OutOfMaxLength()
			{					
			}
		}
		
		public int MaxLength
		{
			get
			{
				return maxlength; 
			}
			set
			{
				maxlength = value; 
			} 
		}
		#endregion
		
		/// <summary>
		/// Returns -1 for Null so that it differs from any real length.
		/// </summary>
		public int Length
		{
			get
			{
				if (!this.defined)
					return -1;
				return this.value.Length; 
			} 
		} 
			
		#region Implicitni a explicitni konverze		
		//Hodnota null systemu DB je brana jako ekvivalent systemu .NET: DBString.Null -> null

		//Hodnota DBString je brana jako ekvivalent systemu .NET
		public static implicit operator DBString(string x) 
		{	
            if (x == null || x == "" || x == "DBString.Null") return new DBString();
			if (maxlength < 0)
				return new DBString(x);			
			return new DBString(x);						
		}

		//Hodnota DBString je brana jako ekvivalent systemu .NET (pokus o konverzi do DBString, ktery se jeste nepouzil, zpusobi chybu)
		public static explicit operator string(DBString x) 
		{ 
			if (!x.defined)
				throw new InvalidOperationException("DBString - Chyba pri konverzi DBString na string. Hodnota neni definovana."); 
			return x.value; 
		}
		
		#endregion		
		#region Operatory

		public static DBString operator +(DBString x) { return x; }
	 
		public static DBString operator +(DBString x, DBString y)
		{
			if (!x.defined || !y.defined) return Null;
			return x.value + y.value;
		} 
		#endregion
			
		#region Porovnator
		/// <summary>
		/// Returns DBBool.Null when either side is Null; ordinal string equality is used otherwise.
		/// </summary>
		public static DBBool operator ==(DBString x, DBString y)
		{
			if (!x.defined || !y.defined) return DBBool.Null;
			return x.value == y.value; 
		}
		
		public static DBBool operator !=(DBString x, DBString y)
		{
			if (!x.defined || !y.defined) return DBBool.Null;
			return x.value != y.value; 
		}
		#endregion 
			
		public override bool Equals(object o)
		{
			try
			{
				return (bool)(this == (DBString)o);
			}
			catch
			{
				return false;
			}
		}
		
		public override int GetHashCode()
		{
			if (this.defined)
				return this.value.GetHashCode(); 
			return 0; 
		}
		
		public override string ToString()
		{
			if (defined)
				return value.ToString(); 
			return null;
		}

		/// <summary>
		/// These methods for the string type, except for Equals, and CompareTo
		/// return the same value as if the method of the same name had been called on the .NET string representation of this value.
		/// Tyto metody pro ekvivalent typu string, kromě Equals a CompareTo,
		/// vracejí stejnou hodnotu, jakoby byla na reprezentaci .NET typu string
		/// zavolána metoda stejného jména.
		/// </summary>
		public DBString Replace(DBString x, DBString y)
		{
			// Arguments go through ToString, so a Null argument is passed on as null; a result of
			// "" becomes Null through the implicit conversion.
			if (!this.defined)
				throw new System.InvalidOperationException("DBString.Replace - Hodnota neni definovana.");
			return (DBString)(value.Replace(x.ToString(), y.ToString())); 
		}
			
		public DBString Substring(int x, int y)
		{
			if (!this.defined)
				throw new System.InvalidOperationException("DBString.Substring - Hodnota neni definovana.");
			return (DBString)(value.Substring(x, y)); 
		} 
			
		public DBString Substring(int x)
		{
			if (!this.defined)
				throw new System.InvalidOperationException("DBString.Substring - Hodnota neni definovana.");
			return (DBString)(value.Substring(x)); 
		} 
		 
		public DBString ToUpper()
		{
			if (!this.defined)
				throw new System.InvalidOperationException("DBString.ToUpper - Hodnota neni definovana."); 
			return (DBString)value.ToUpper(); 
		} 
		 
		public DBString ToLower()
		{
			if (!this.defined)
				throw new System.InvalidOperationException("DBString.ToLower - Hodnota neni definovana.");
			return (DBString)value.ToLower(); 
		} 
			
		public DBString Trim()
		{
			if (!this.defined)
				throw new System.InvalidOperationException("DBString.Trim - Hodnota neni definovana.");
			return (DBString)value.Trim(); 
		} 
		
		public DBString Trim(char[] x)
		{
			if (!this.defined)
				throw new System.InvalidOperationException("DBString.Trim - Hodnota neni definovana."); 
			return (DBString)value.Trim(x); 
		} 
		
		public DBString TrimEnd(char[] x)
		{
			if (!this.defined)
				throw new System.InvalidOperationException("DBString.TrimEnd - Hodnota neni definovana.");
			return (DBString)value.TrimEnd(x); 
		}
			
		public DBString TrimStart(char[] x)
		{
			if (!this.defined)
				throw new System.InvalidOperationException("DBString.TrimStart - Hodnota neni definovana.");
			return (DBString)value.TrimStart(x); 
		} 

		public string VnitrniHodnotaNepouzivat
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value = value;
				defined = true;
			} 
		}

	
	} 		
}
