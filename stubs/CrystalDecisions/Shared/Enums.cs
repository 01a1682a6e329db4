// Stand-in for the CrystalDecisions.Shared enumerations the callers use (Crystal Reports runtime, a report
// renderer that cannot be had here). Only the values the callers name.
namespace CrystalDecisions.Shared
{
    public enum PaperSize
    {
        DefaultPaperSize = 0,
        PaperLetter = 1,
        PaperA3 = 8,
        PaperA4 = 9,
        PaperA5 = 11
    }

    public enum PaperOrientation
    {
        DefaultPaperOrientation = 0,
        Portrait = 1,
        Landscape = 2
    }

    public enum Alignment
    {
        DefaultAlign = 0,
        LeftAlign = 1,
        HorizontalCenterAlign = 2,
        RightAlign = 3
    }

    public enum RoundingFormat
    {
        NoRounding = 0,
        RoundToBillionth = 1
    }

    public enum DayFormat
    {
        NoDay = 0,
        LeadingZeroNumericDay = 1
    }

    public enum MonthFormat
    {
        NoMonth = 0,
        LeadingZeroNumericMonth = 1
    }

    public enum YearFormat
    {
        NoYear = 0,
        LongYear = 1
    }

    /// <summary>Value type of a report field; the names are compared as text by the callers.</summary>
    public enum FieldValueType
    {
        Unknown = 0,
        Int32sField,
        NumberField,
        BooleanField,
        DateField,
        DateTimeField,
        StringField
    }

    public enum ExportFormatType
    {
        NoFormat = 0,
        CrystalReport,
        RichText,
        PortableDocFormat,
        HTML40
    }
}
