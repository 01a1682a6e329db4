using System;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Logicka hodnota pro db; default(DBBool) je Null. Porovnani ostatnich DB typu vraci DBBool,
    /// Null znamena, ze vysledek nelze urcit (nektera strana byla Null).
    /// </summary>
    [Serializable]
    public struct DBBool
    {
        public static readonly DBBool Null=new DBBool();
        public static readonly DBBool True=new DBBool(true);
        public static readonly DBBool False=new DBBool(false);
        private bool value;
        private bool defined;
        private bool isAccessDeny;
        public bool VnitrniHodnotaNepouzivat{get{return this.value;}set{this.value=value;defined=true;}}

        private DBBool(bool value)
        {
            this.value = value;
            defined=true;this.isAccessDeny=false;
        }

        /// <summary>
        ///Oznacuje, jestli se jedna o db hodnotu ,kterou sluzba vratila jako zakazanou
        /// </summary>
        public bool IsAccessDeny
        {
            get{return isAccessDeny;}
            set{isAccessDeny=value;}
        }

        /// <summary>
        /// Hodnota, kterou sluzba vraci misto zakazane hodnoty (zakazana hodnota se zobrazi jako nezaskrtnuta).
        /// </summary>
        public static bool AccessDeny
        {
            get{return false;}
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
        /// Vrati true, pokud je promenna definovana a ma hodnotu true.
        /// </summary>
        public bool IsTrue
        {
            get
            {
                return defined && value;
            }
        }

        /// <summary>
        /// Vrati true, pokud je promenna definovana a ma hodnotu false.
        /// </summary>
        public bool IsFalse
        {
            get
            {
                return defined && !value;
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

        #region Implicitni a explicitni konverze
        /// <summary>
        /// Implicitni konverze z bool na DBBool.
        /// </summary>
        public static implicit operator DBBool (bool x)
        {
            return new DBBool(x);
        }

        /// <summary>
        /// Implicitni konverze ze stringu na DBBool. Null, "" a "DBBool.Null" daji Null, "1" a "0" daji true a false,
        /// ostatni text jde do Convert.ToBoolean ("True", "False").
        /// </summary>
        /// <param name="x">Retezec s logickou hodnotou.</param>
        public static implicit operator DBBool (string x)
        {
            if ((x==null) || (x=="") || (x=="DBBool.Null"))
            {
                return DBBool.Null;
            }
            if (x=="1")
            {
                return new DBBool(true);
            }
            if (x=="0")
            {
                return new DBBool(false);
            }
            return new DBBool(System.Convert.ToBoolean(x));
        }

        /// <summary>
        /// Explicitni konverze z DBBool na bool. Pokud je hodnota Null, vyvola vyjimku InvalidOperationException.
        /// </summary>
        public static explicit operator bool (DBBool x)
        {
            if (!x.defined)
            {
                throw new System.InvalidOperationException("DBBool - Chyba pri konverzi DBBool na bool. Hodnota neni definovana.");
            }
            return x.value;
        }

        /// <summary>
        /// Explicitni konverze z DBBool na string. Pokud je hodnota Null, vyvola vyjimku InvalidOperationException.
        /// </summary>
        public static explicit operator string (DBBool x)
        {
            if (!x.defined)
            {
                throw new System.InvalidOperationException("DBBool - Chyba pri konverzi DBBool na string. Hodnota neni definovana.");
            }
            return x.value.ToString();
        }
        #endregion

        #region Operatory
        /// <summary>
        /// Vraci true jen pro definovanou hodnotu true (pouziva if, while a ?:).
        /// </summary>
        public static bool operator true (DBBool x)
        {
            return x.defined && x.value;
        }

        /// <summary>
        /// Vraci true jen pro definovanou hodnotu false (pouziva operator &amp;&amp;).
        /// </summary>
        public static bool operator false (DBBool x)
        {
            return x.defined && !x.value;
        }

        /// <summary>
        /// Logicka negace; negace Null je Null.
        /// </summary>
        public static DBBool operator ! (DBBool x)
        {
            if (!x.defined)
            {
                return DBBool.Null;
            }
            return !x.value;
        }

        /// <summary>
        /// Logicky soucin tri hodnot: false, pokud je nektera strana false, jinak Null, pokud je nektera strana Null.
        /// </summary>
        public static DBBool operator & (DBBool x, DBBool y)
        {
            if (x.defined && !x.value || y.defined && !y.value)
            {
                return false;
            }
            if (!x.defined || !y.defined)
            {
                return DBBool.Null;
            }
            return true;
        }

        /// <summary>
        /// Logicky soucet tri hodnot: true, pokud je nektera strana true, jinak Null, pokud je nektera strana Null.
        /// </summary>
        public static DBBool operator | (DBBool x, DBBool y)
        {
            if (x.defined && x.value || y.defined && y.value)
            {
                return true;
            }
            if (!x.defined || !y.defined)
            {
                return DBBool.Null;
            }
            return false;
        }
        #endregion

        #region Porovnator
        /// <summary>
        /// Test na rovnost dvou promennych; pokud je nektera z nich Null, vraci DBBool.Null.
        /// </summary>
        public static DBBool operator == (DBBool x, DBBool y)
        {
            if (!x.defined || !y.defined)
            {
                return DBBool.Null;
            }
            return x.value == y.value;
        }

        /// <summary>
        /// Test na nerovnost dvou promennych; pokud je nektera z nich Null, vraci DBBool.Null.
        /// </summary>
        public static DBBool operator != (DBBool x, DBBool y)
        {
            if (!x.defined || !y.defined)
            {
                return DBBool.Null;
            }
            return x.value != y.value;
        }
        #endregion

        public override bool Equals (object o)
        {
            try
            {
            return (bool) (this == (DBBool)o);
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
        /// Vrati true jen pro definovanou hodnotu true; Null i false daji false.
        /// </summary>
        public bool ToBoolean ()
        {
            return defined && value;
        }
    }
}
