// Stand-in for the layout objects of CrystalDecisions.CrystalReports.Engine (Crystal Reports runtime, a
// report renderer that cannot be had here): sections and the field objects placed in them. A template
// cannot be read here, so a section hands out a field object for any name asked for.
using System.Collections;
using System.Collections.Generic;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ObjectFormat
    {
        public bool EnableSuppress { get; set; }
        public Alignment HorizontalAlignment { get; set; }
    }

    public class NumericFieldFormat
    {
        public RoundingFormat RoundingFormat { get; set; }
        public short DecimalPlaces { get; set; }
    }

    public class DateFieldFormat
    {
        public DayFormat DayFormat { get; set; }
        public MonthFormat MonthFormat { get; set; }
        public YearFormat YearFormat { get; set; }
    }

    public class FieldFormat
    {
        private readonly NumericFieldFormat numericFormat = new NumericFieldFormat();
        private readonly DateFieldFormat dateFormat = new DateFieldFormat();

        public NumericFieldFormat NumericFormat
        {
            get { return numericFormat; }
        }

        public DateFieldFormat DateFormat
        {
            get { return dateFormat; }
        }
    }

    public class ReportObject
    {
        private readonly ObjectFormat objectFormat = new ObjectFormat();

        public string Name { get; set; }
        public int Left { get; set; }
        public int Width { get; set; }

        public ObjectFormat ObjectFormat
        {
            get { return objectFormat; }
        }
    }

    public class FieldObject : ReportObject
    {
        private readonly FieldFormat fieldFormat = new FieldFormat();

        public FieldDefinition DataSource { get; set; }
        public System.Drawing.Color Color { get; set; }

        public FieldFormat FieldFormat
        {
            get { return fieldFormat; }
        }
    }

    public class ReportObjects : IEnumerable
    {
        internal readonly List<ReportObject> List = new List<ReportObject>();
        private readonly Section section;

        internal ReportObjects(Section section)
        {
            this.section = section;
        }

        public int Count
        {
            get { return List.Count; }
        }

        public ReportObject this[int index]
        {
            get { return List[index]; }
        }

        public ReportObject this[string name]
        {
            get
            {
                foreach (ReportObject o in List)
                {
                    if (o.Name == name) return o;
                }
                FieldObject n = new FieldObject();
                n.Name = name;
                FormulaFieldDefinition source = new FormulaFieldDefinition();
                source.Name = name;
                source.ValueType = FieldValueType.StringField;
                n.DataSource = source;
                List.Add(n);
                if (section != null) section.Owner.AllObjects.List.Add(n);
                return n;
            }
        }

        public IEnumerator GetEnumerator()
        {
            return List.GetEnumerator();
        }
    }

    public class Section
    {
        private readonly ReportObjects reportObjects;

        internal Section(ReportDefinition owner, string name)
        {
            Owner = owner;
            Name = name;
            reportObjects = new ReportObjects(this);
        }

        internal ReportDefinition Owner { get; private set; }

        public string Name { get; private set; }

        public ReportObjects ReportObjects
        {
            get { return reportObjects; }
        }
    }

    public class Sections : IEnumerable
    {
        internal readonly List<Section> List = new List<Section>();

        public int Count
        {
            get { return List.Count; }
        }

        public Section this[int index]
        {
            get { return List[index]; }
        }

        public Section this[string name]
        {
            get { return List.Find(delegate(Section s) { return s.Name == name; }); }
        }

        public IEnumerator GetEnumerator()
        {
            return List.GetEnumerator();
        }
    }

    /// <summary>Layout of the report: the sections a general report template has, and all their objects.</summary>
    public class ReportDefinition
    {
        private readonly Sections sections = new Sections();
        internal readonly ReportObjects AllObjects = new ReportObjects(null);

        public ReportDefinition()
        {
            // The six sections are a fixed list created empty, whereas the runtime reads a
            // report's sections and their objects from the loaded template.
            foreach (string name in new string[] { "ReportHeader", "PageHeader", "Detail", "ReportFooter", "ReportFooterC", "PageFooter" })
            {
                sections.List.Add(new Section(this, name));
            }
        }

        public Sections Sections
        {
            get { return sections; }
        }

        public ReportObjects ReportObjects
        {
            get { return AllObjects; }
        }
    }

    public class PrintOptions
    {
        public PrintOptions()
        {
            // A4 portrait is a fixed default here; the runtime takes paper size and orientation
            // from the loaded report.
            PaperSize = PaperSize.PaperA4;
            PaperOrientation = PaperOrientation.Portrait;
        }

        public PaperSize PaperSize { get; set; }
        public PaperOrientation PaperOrientation { get; set; }
    }

    /// <summary>Raised by the runtime when all its licences are in use; the callers wait and retry.</summary>
    public class OutOfLicenseException : System.Exception
    {
        public OutOfLicenseException(string message) : base(message) { }
    }
}
