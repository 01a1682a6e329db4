/*
 * Holds one parameter value for a database command in one of six typed slots, with the dataType
 * string naming which slot is active. Each typed property setter stores into its slot and switches
 * dataType to that type. The untyped Value property reads or writes whichever slot dataType names,
 * converting incoming objects through their ToString text. dataType must therefore be set by a
 * constructor, DataType or a typed setter before Value is assigned.
 */
using System;

namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// Parametr p°íkazové vìty je objekt pro reprezentaci a pøenos vstupních a výstupních parametrù p°íkazu do databáze a naPÌt.
	/// </summary>
    [Serializable]
    public class DBField
    {
        private string dataType;
        private int maxLength;
        /// <summary>
        /// Allowed type names; checkDataType matches them exactly and case-sensitively, so "dbint"
        /// throws UnsupportedDataType.
        /// </summary>
        private string[] dataTypes = { "DBBool", "DBDateTime", "DBDecimal", "DBGuid", "DBInt", "DBString" };
        /// <summary>
        /// Every slot starts from the implicit conversion of a null string, which for DBDateTime
        /// and DBGuid yields their Null value, so an unset slot of those types reads as DBNull
        /// through Value.
        /// </summary>
        private DBBool boolvalue = (string)null;
        private DBDateTime datetimevalue = (string)null;
        private DBDecimal decimalvalue = (string)null;
        private DBGuid guidvalue = (string)null;
        private DBInt intvalue = (string)null;
        private DBString stringvalue = (string)null;

		/// <summary>
		/// Inicializace nového parametru. Volá jeho konstruktor.
		/// </summary>
        public DBField()
        {
        }

        public DBField(string value)
        {
            checkDataType(value);
            dataType = value;
        }

        private void checkDataType(string svalue)
        {
            if (Array.IndexOf(dataTypes, svalue) < 0)
            {
                throw new UnsupportedDataType();
            }
        }

        public string DataType
        {
            get
            {
                return dataType;
            }
            set
            {
                checkDataType(value);
                dataType = value;
            }
        }

        /// <summary>
        /// A maxLength of zero or less means no limit; with maxLength 5 a 6-character string throws
        /// OutOfMaxLength. Changing MaxLength later does not recheck a string already stored.
        /// </summary>
        private void checkMaxLength(DBString svalue)
        {
            if (maxLength > 0 && maxLength < svalue.Length)
            {
                throw new OutOfMaxLength();
            }
        }

        public DBBool DBBool
        {
            get
            {
                return boolvalue;
            }
            // Setting a typed property switches the active type but leaves the other slots' old
            // values in place; Value only ever exposes the slot that dataType names.
            set
            {
                dataType = "DBBool";
                boolvalue = value;
            }
        }

        public DBDateTime DBDateTime
        {
            get
            {
                return datetimevalue;
            }
            set
            {
                dataType = "DBDateTime";
                datetimevalue = value;
            }
        }

        public DBDecimal DBDecimal
        {
            get
            {
                return decimalvalue;
            }
            set
            {
                dataType = "DBDecimal";
                decimalvalue = value;
            }
        }

        public DBGuid DBGuid
        {
            get
            {
                return guidvalue;
            }
            set
            {
                dataType = "DBGuid";
                guidvalue = value;
            }
        }

        public DBInt DBInt
        {
            get
            {
                return intvalue;
            }
            set
            {
                dataType = "DBInt";
                intvalue = value;
            }
        }

        public DBString DBString
        {
            get
            {
                return stringvalue;
            }
            set
            {
                checkMaxLength(value);
                dataType = "DBString";
                stringvalue = value;
            }
        }

        public int MaxLength
        {
            get
            {
                return maxLength;
            }
            set
            {
                maxLength = value;
            }
        }

        /// <summary>
        /// Vnitøní hodnota parametru.
        /// </summary>
        public object Value
        {
            // With no dataType yet (default constructor), this returns DBNull.Value rather than
            // throwing, unlike the setter.
            get
            {
                switch (dataType)
                {
                    case "DBBool":
                        return boolvalue.Value;
                    case "DBDateTime":
                        return datetimevalue.Value;
                    case "DBDecimal":
                        return decimalvalue.Value;
                    case "DBGuid":
                        return guidvalue.Value;
                    case "DBInt":
                        return intvalue.Value;
                    case "DBString":
                        return stringvalue.Value;;
                    default:
                        return DBNull.Value;
                }
            }
            // Each branch converts through value.ToString() and the target type's string
            // conversion, so a null value throws NullReferenceException. DBNull.Value, whose text
            // is empty, becomes the Null state for DBDateTime and DBGuid. DBDateTime text is
            // parsed with Convert.ToDateTime, which depends on the current culture.
            set
            {
                switch (dataType)
                {
                    case "DBBool":
                        boolvalue = value.ToString();
                        break;
                    case "DBDateTime":
                        datetimevalue = value.ToString();
                        break;
                    case "DBDecimal":
                        decimalvalue = value.ToString();
                        break;
                    case "DBGuid":
                        guidvalue = value.ToString();
                        break;
                    case "DBInt":
                        intvalue = value.ToString();
                        break;
                    case "DBString":
                        checkMaxLength(value.ToString());
                        stringvalue = value.ToString();
                        break;
                    default:
                        throw new InvalidDataType();;

                }
            }
        }


        /// <summary>
        /// An undefined value comes back as DBNull, whose ToString is an empty string.
        /// </summary>
        public override string ToString()
        {
            return Value.ToString();
        }

        /// <summary>
        /// These exception classes are private to DBField, so outside callers can only catch them
        /// as Exception.
        /// </summary>
        class OutOfMaxLength : Exception { }
        class InvalidDataType : Exception { }
        class UnsupportedDataType : Exception { }
    }
}
