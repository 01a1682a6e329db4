/*
 * Converts DataTable contents into SQL text for two targets: MSSQL INSERT statements, and FoxPro
 * CREATE TABLE and INSERT statements. Each builder has a string-returning overload that runs its
 * TextWriter overload over a StringWriter wrapping a StringBuilder. GetDBString and GetFoxDbString
 * format values by runtime type name, and the FoxPro formatter falls back to the MSSQL one for
 * types it does not handle. GetFoxProDBType maps column types. Unsupported types throw, and the
 * private constructor leaves only static use.
 */
using System;
using System.Text;
using System.Data;
using System.IO;

namespace CYVETO.EDS.Base
{
	public sealed class cConvertTable
	{
		private cConvertTable()
		{		
		}

		#region ******** MSSQL ********
		public static string GetInserts(DataTable table, string tableName)
		{
			StringBuilder stringBuilder = new StringBuilder();
			GetInserts(table, tableName, new StringWriter(stringBuilder));
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Builds the column-list prefix once, then writes it for every row followed by that row's
		/// current values, one statement per line. At least one column is required, since
		/// Columns[0] is read unconditionally. Example: columns Id and Name with the row (5,
		/// "O'Neil") give INSERT INTO [dbo].[T] ( Id, Name ) VALUES (5, 'ONeil' ).
		/// </summary>
		public static void GetInserts(DataTable table, string tableName, TextWriter writer)
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("INSERT INTO [dbo].[").Append(tableName).Append("] ( ");
			stringBuilder.Append(table.Columns[0].ColumnName);
			for (int i = 1, cnt = table.Columns.Count; i < cnt; i++)
			{
				stringBuilder.Append(", ");
				stringBuilder.Append(table.Columns[i].ColumnName);
			}			
			stringBuilder.Append(" ) VALUES (");
			string QueryBeginning = stringBuilder.ToString();
			
			foreach(DataRow row in table.Rows)
			{
				writer.Write(QueryBeginning);					
				GetDBString(row[0, DataRowVersion.Current], writer);
				for (int i = 1, cnt = table.Columns.Count; i < cnt; i++)
				{
					writer.Write(", ");
					GetDBString(row[i, DataRowVersion.Current], writer);
				}
				writer.WriteLine(" )");
			}
		}

		public static void GetDBString(object obj, TextWriter writer)
		{
			// Both null and DBNull become the literal NULL.
			if (obj == null || obj == DBNull.Value)
			{
				writer.Write("NULL");
				return;
			}			
			
			// Dispatch is on the runtime type's short name, so Int16, Int64, Boolean, Single,
			// Double and any other type not listed reach the default branch and throw.
			switch (obj.GetType().Name)
			{
				case "Guid":
				case "String":
					writer.Write("'");
					// Text is trimmed, single quotes are removed rather than doubled, and inner
					// line feeds become commas, e.g. x, line feed, y is written as 'x,y'.
					writer.Write(obj.ToString().Trim().Replace("'", "").Replace(char10, ','));
					writer.Write("'");
					break;
				case "Int32":
					writer.Write(obj.ToString());
					break;
				case "Decimal":
					// ToString follows the current culture; replacing the comma turns a decimal
					// comma into a point, e.g. 12,5 becomes 12.5.
					writer.Write(((decimal)obj).ToString().Replace(",", "."));
					break;
				case "DateTime":					
					writer.Write("'");
					// Only the date is written, as day.month.year with two-digit day and month;
					// the time of day is dropped.
					writer.Write(((DateTime)obj).ToString("dd.MM.yyyy"));
					writer.Write("'");
					break;
				case "Byte[]":
					writer.Write("'");
					// Byte arrays are decoded as ASCII text and then cleaned the same way as
					// strings.
					writer.Write(System.Text.Encoding.ASCII.GetString((Byte[])obj).Trim().Replace("'", "").Replace(char10, ','));
					writer.Write("'");
					break;
				default:
					throw new Exception("*****Datatyp(" + obj.GetType() + ") pridat do zpracovani*****");
			}
		}
		#endregion

		#region ******** FoxPro ********		
		/// <summary>
		/// Vytvoří dotaz pro založení tabulky ve FoxPro
		/// </summary>
		/// <param name="table">Metadata, 
		/// MUSI mít nastavený název tabulky v "TableName"</param>
		public static string GetFoxProCreateTableQuery(DataTable table)
		{
			StringBuilder stringBuilder = new StringBuilder();			
			GetFoxProCreateTableQuery(table, new StringWriter(stringBuilder));
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Writes create table 'Name' (col type, ...) with columns in table order, and throws
		/// ArgumentException for a column name longer than 10 characters. Example: Id as Int32 and
		/// Nazev as String with MaxLength 50 give create table 'T' (Id I, Nazev char(50)).
		/// </summary>
		public static void GetFoxProCreateTableQuery(DataTable table, TextWriter writer)
		{			
			writer.Write("create table '");
			writer.Write(table.TableName);
			writer.Write("' (");
			for (int i = 0, cnt = table.Columns.Count; i < cnt; i++)
			{
				DataColumn col = table.Columns[i];
				string colName = col.ColumnName;
				if (colName.Length > 10) 
				{
					throw new ArgumentException("Jmeno sloupce delsi nez 10 znaku ('" + colName + "')");
				}
				writer.Write(colName);
				writer.Write(" ");
				GetFoxProDBType(col, writer);
				if (i < cnt - 1)
				{
					writer.Write(", ");
				}
			}
            writer.Write(")");
		}

        public static void GetFoxProDBType(DataColumn col, TextWriter writer)
        {
            Type dataType = col.DataType;
            TypeCode type = Type.GetTypeCode(dataType);
            int MaxLength = col.MaxLength;

            // Guid columns become 36-character text, the length of a Guid's standard string form.
            if (dataType.Equals(typeof(Guid)))
            {
                type = TypeCode.String;
                MaxLength = 36;
            }

            switch (type)
            {
                case TypeCode.String:
                    writer.Write("char(");
                    //max 254 znaku
                    if (MaxLength > -1)
                    {
                        // MaxLength is -1 when no limit is set, which gives char(254); any set
                        // length is capped at 254, e.g. 300 gives char(254) and 20 gives char(20).
                        writer.Write(Math.Min(MaxLength, 254));
                    }
                    else
                    {
                        writer.Write("254");
                    }

                    writer.Write(")");
                    break;

                case TypeCode.Boolean:
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:					
                    // Boolean and all integer types map to the FoxPro integer type I.
                    writer.Write("I");
                    break;

                case TypeCode.Single:
                case TypeCode.Double:
                    writer.Write("F(10.3)");
                    break;

                case TypeCode.Decimal:
                    writer.Write("F(17.3)");
                    break;
						
                case TypeCode.DateTime:
                    writer.Write("T");
                    break;

                default:
                    throw new Exception("*****Datatyp(" + dataType + ") pridat do zpracovani*****");
            }
        }

        /// <summary>
        /// Returns only the statement prefix up to VALUES (. GetFoxInserts writes a row's values
        /// and the closing parenthesis after it. Unlike the MSSQL version, the table name comes
        /// from table.TableName and has no brackets.
        /// </summary>
        public static StringBuilder GetFoxInsertTypes(DataTable table)
        {
            string tableName = table.TableName;
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("INSERT INTO ");
			stringBuilder.Append(tableName).Append(" ( ");

            stringBuilder.Append(table.Columns[0].ColumnName);
            for (int i = 1, cnt = table.Columns.Count; i < cnt; i++)
            {
                stringBuilder.Append(", ");
                stringBuilder.Append(table.Columns[i].ColumnName);
            }
            stringBuilder.Append(" ) VALUES (");
            return stringBuilder;
        }

        /// <summary>
        /// Writes one row's current values and the closing parenthesis, with no line break, so the
        /// caller must write the prefix from GetFoxInsertTypes first.
        /// </summary>
        public static void GetFoxInserts(DataRow row, TextWriter writer)
        {
            GetFoxDbString(row[0, DataRowVersion.Current], writer);
            for (int i = 1, cnt = row.Table.Columns.Count; i < cnt; i++)
            {
                writer.Write(", ");
                GetFoxDbString(row[i, DataRowVersion.Current], writer);
            }
            writer.Write(")");
        }

        public static void GetFoxDbString(object obj, TextWriter writer)
        {
            if (obj == null || obj == DBNull.Value)
            {
                writer.Write("NULL");
                return;
            }
            switch (obj.GetType().Name)
            {
                case "Guid":
                case "String":
                    writer.Write("\"");
                    // FoxPro text here is delimited by double quotes, so double quotes are removed
                    // and single quotes are kept.
                    writer.Write(obj.ToString().Trim().Replace("\"", "").Replace(char10, ','));
                    writer.Write("\"");
                    break;
                case "DateTime":
                    // Uses FoxPro's strict date literal {^yyyy-MM-dd}; the time of day is dropped.
                    writer.Write("{^");
                    writer.Write(((DateTime)obj).ToString("yyyy-MM-dd"));
                    writer.Write("}");
                    break;

                case "Byte[]":
                    writer.Write("\"");
                    writer.Write(System.Text.Encoding.ASCII.GetString((Byte[])obj).Trim().Replace("\"", "").Replace(char10, ','));
                    writer.Write("\"");
                    break;
                case "Boolean":
                    writer.Write((bool)obj ? "1" : "0");
                    break;
                case "Int16":
                case "Int64":
                    writer.Write(obj.ToString());
                    break;
                case "Single":
                case "Double":
                    // The invariant culture keeps a decimal point whatever the server culture is.
                    writer.Write(Convert.ToDouble(obj).ToString(System.Globalization.CultureInfo.InvariantCulture));
                    break;
                default:
                    // Int32, Decimal and any other remaining type go to the MSSQL formatter, which
                    // writes Int32 and Decimal and throws for the rest.
                    GetDBString(obj, writer);
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Line feed character, replaced by a comma in text values.
        /// </summary>
        private static char char10 = Convert.ToChar(10);
    }
}
