// Stand-in for the field definitions of CrystalDecisions.CrystalReports.Engine (Crystal Reports runtime,
// a report renderer that cannot be had here): formula fields and database fields of a report.
using System.Collections;
using System.Collections.Generic;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class FieldDefinition
    {
        public string Name { get; set; }
        public FieldValueType ValueType { get; set; }
    }

    public class FormulaFieldDefinition : FieldDefinition
    {
        /// <summary>Formula text (a string literal in quotes, a number, or a field reference).</summary>
        public string Text { get; set; }

        /// <summary>Name as "{@name}".</summary>
        public string FormulaName
        {
            get { return "{@" + Name + "}"; }
        }
    }

    public class DatabaseFieldDefinition : FieldDefinition
    {
        public string TableName { get; set; }
    }

    /// <summary>Formula fields of the report; one asked for by a name it lacks is added empty.</summary>
    public class FormulaFieldDefinitions : IEnumerable
    {
        private readonly List<FormulaFieldDefinition> list = new List<FormulaFieldDefinition>();

        public int Count
        {
            get { return list.Count; }
        }

        public FormulaFieldDefinition this[int index]
        {
            get { return list[index]; }
        }

        public FormulaFieldDefinition this[string name]
        {
            get
            {
                foreach (FormulaFieldDefinition f in list)
                {
                    if (string.Equals(f.Name, name, System.StringComparison.OrdinalIgnoreCase)) return f;
                }
                FormulaFieldDefinition n = new FormulaFieldDefinition();
                n.Name = name;
                n.ValueType = FieldValueType.StringField;
                list.Add(n);
                return n;
            }
        }

        public IEnumerator GetEnumerator()
        {
            return list.GetEnumerator();
        }
    }

    public class DataDefinition
    {
        private readonly FormulaFieldDefinitions formulaFields = new FormulaFieldDefinitions();

        public FormulaFieldDefinitions FormulaFields
        {
            get { return formulaFields; }
        }
    }

    /// <summary>A table of the report's data source.</summary>
    public class Table
    {
        private readonly List<DatabaseFieldDefinition> fields = new List<DatabaseFieldDefinition>();

        public string Name { get; set; }
        public string Location { get; set; }

        public List<DatabaseFieldDefinition> Fields
        {
            get { return fields; }
        }
    }

    public class Tables : IEnumerable
    {
        internal readonly List<Table> List = new List<Table>();

        public int Count
        {
            get { return List.Count; }
        }

        public Table this[int index]
        {
            get { return List[index]; }
        }

        public IEnumerator GetEnumerator()
        {
            return List.GetEnumerator();
        }
    }

    public class Database
    {
        private readonly Tables tables = new Tables();

        public Tables Tables
        {
            get { return tables; }
        }
    }
}
