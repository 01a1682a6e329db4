using System;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Pomocne metody pro cteni hodnot z radku dat (DBNull se prevadi na null).
    /// </summary>
    public class DR
    {
        /// <summary>
        /// DBNull gives an empty Nullable. Otherwise the unboxing cast needs exactly T: a boxed
        /// long read as int throws InvalidCastException.
        /// </summary>
        public static Nullable<T> GetNullableValue<T>(object value) where T : struct
        {
            if (Convert.IsDBNull(value))
            {
                return new Nullable<T>();
            }
            return (Nullable<T>)value;
        }

        /// <summary>
        /// DBNull and null give null. A value of another type throws InvalidCastException.
        /// </summary>
        public static T GetValue<T>(object value) where T : class
        {
            if (Convert.IsDBNull(value))
            {
                return null;
            }
            return (T)value;
        }
    }



}
