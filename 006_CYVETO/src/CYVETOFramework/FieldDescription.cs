using System;

namespace CYVETO.CYVETOFramework
{
  /// <summary>
  /// Popis sloupce DBF souboru: jméno pole v DBF, jméno sloupce v DataTable, typ (C, N, D),
  /// délka a počet desetinných míst.
  /// </summary>
  [Serializable]
  public class FieldDescription
  {
    private string fieldName;
    private string dtColumnName;
    private char fieldType;
    private Int16 fieldLen;
    private Int16 count;

    public FieldDescription(string fieldName, string dtColumnName, char fieldType, int fieldLen)
      : this(fieldName, dtColumnName, fieldType, fieldLen, 0)
    {
    }

    public FieldDescription(string fieldName, string dtColumnName, char fieldType, int fieldLen, int count)
    {
      this.fieldName = fieldName;
      this.dtColumnName = dtColumnName;
      this.fieldType = fieldType;
      this.fieldLen = Convert.ToInt16(fieldLen);
      this.count = Convert.ToInt16(count);
    }

    /// <summary>
    /// Jméno pole v DBF.
    /// </summary>
    public string FieldName
    {
      get { return fieldName; }
    }

    /// <summary>
    /// Jméno sloupce v DataTable, ze kterého se pole plní.
    /// </summary>
    public string DtColumnName
    {
      get { return dtColumnName; }
    }

    /// <summary>
    /// Typ pole DBF (C - text, N - číslo, D - datum).
    /// </summary>
    public char FieldType
    {
      get { return fieldType; }
    }

    /// <summary>
    /// Délka pole.
    /// </summary>
    public Int16 FieldLen
    {
      get { return fieldLen; }
    }

    /// <summary>
    /// Počet desetinných míst.
    /// </summary>
    public Int16 Count
    {
      get { return count; }
    }
  }
}
