/*
 * Describes a tabular report layout as plain settings objects and does no rendering itself. A
 * GeneralReportRdlc instance owns the bound DataSet, report-level texts and flags, a Sections
 * object holding five fixed sections, and dictionaries of per-column and per-group settings. Every
 * section type derives from Section, whose constructor sets shared defaults that each subclass
 * constructor then partly overrides, because base constructors run first. Borders and
 * GroupDefinition create their own child objects, so a freshly built report has no null section,
 * border or collection unless a caller later assigns null through a setter.
 */
using System;
using System.Collections.Generic;

namespace CYVETO.Sestavy
{
    [Serializable]
    public class GeneralReportRdlc
    {

        /// <summary>
        /// Each enum lists None first, so a field of one of these types that is never assigned
        /// reads as None, which is value 0.
        /// </summary>
        public enum SortDirection { None, Ascending, Descending };
        public enum Aggregate { None, Count, Sum };
        public enum BorderStyle { None, Solid, Dotted, Dashed, Double };

        /// <summary>
        /// Holds the page header, table header, table detail, table footer and page footer. Group
        /// headers and footers are not kept here; each GroupDefinition holds its own.
        /// </summary>
        public class Sections
        {
            private SectionPageHeader _pageHeader;
            private SectionTableHeader _tableHeader;
            private SectionTableDetail _tableDetail;
            private SectionTableFooter _tableFooter;
            private SectionPageFooter _Pagefooter;


            /// <summary>
            /// Creates one object of each section type, so callers can change section properties
            /// right away without null checks.
            /// </summary>
            public Sections()
            {
                _pageHeader = new SectionPageHeader();
                _tableHeader = new SectionTableHeader();
                _tableDetail = new SectionTableDetail();
                _tableFooter = new SectionTableFooter();
                _Pagefooter = new SectionPageFooter();
            }

            public SectionPageHeader PageHeader
            {
                get { return _pageHeader; }
                set { _pageHeader = value; }
            }

            public SectionTableHeader TableHeader
            {
                get { return _tableHeader; }
                set { _tableHeader = value; }
            }

            public SectionTableDetail TableDetail
            {
                get { return _tableDetail; }
                set { _tableDetail = value; }
            }

            public SectionTableFooter TableFooter
            {
                get { return _tableFooter; }
                set { _tableFooter = value; }
            }

            public SectionPageFooter PageFooter
            {
                get { return _Pagefooter; }
                set { _Pagefooter = value; }
            }
        }
        /// <summary>
        /// Base for every section type: it holds the font, normal and alternate background and text
        /// colors, borders, height and the Supress flag. Subclasses add at most one extra member
        /// and otherwise only change these defaults.
        /// </summary>
        public class Section
        {
            private System.Drawing.Font _font;
            private System.Drawing.Color _backgroundColor;
            private System.Drawing.Color _backgroundColorAlternate;
            private System.Drawing.Color _textColor;
            private System.Drawing.Color _textColorAlternate;
            private Borders _borders;
            private int _height;
            private bool _supress;

            /// <summary>
            /// Shared defaults are Arial 8 pt regular, a white background with a light gray
            /// (240,240,240) alternate, black text, height 5, not suppressed, and every border gray
            /// (192,192,192), width 1, solid. Subclass constructors run after this one, so anything
            /// they assign wins and anything they leave alone keeps these values.
            /// </summary>
            public Section()
            {
                // The last argument is the GDI character set byte of the Font constructor. Every
                // section font in this file passes 238.
                this.Font = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
                this.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
                this.BackgroundColorAlternate = System.Drawing.Color.FromArgb(240, 240, 240);
                this.TextColor = System.Drawing.Color.FromArgb(0, 0, 0);
                this.TextColorAlternate = System.Drawing.Color.FromArgb(0, 0, 0);
                this.Height = 5;
                this.Supress = false;
                // The Borders object must exist before the lines below touch it. Its constructor
                // fills all five border slots, so none of these assignments reach a null object.
                this._borders = new Borders();
                // The general Border and the four sides are separate objects, so each one gets its
                // own color, width and style.
                this._borders.Border.Color = System.Drawing.Color.FromArgb(192, 192, 192);
                this._borders.Border.Width = 1;
                this._borders.Border.Style = BorderStyle.Solid;
                this._borders.TopBorder.Color = System.Drawing.Color.FromArgb(192, 192, 192);
                this._borders.TopBorder.Width = 1;
                this._borders.TopBorder.Style = BorderStyle.Solid;
                this._borders.BottomBorder.Color = System.Drawing.Color.FromArgb(192, 192, 192);
                this._borders.BottomBorder.Width = 1;
                this._borders.BottomBorder.Style = BorderStyle.Solid;
                this._borders.LeftBorder.Color = System.Drawing.Color.FromArgb(192, 192, 192);
                this._borders.LeftBorder.Width = 1;
                this._borders.LeftBorder.Style = BorderStyle.Solid;
                this._borders.RightBorder.Color = System.Drawing.Color.FromArgb(192, 192, 192);
                this._borders.RightBorder.Width = 1;
                this._borders.RightBorder.Style = BorderStyle.Solid;
            }

            public System.Drawing.Font Font
            {
                get { return _font; }
                set { _font = value; }
            }

            public System.Drawing.Color BackgroundColor
            {
                get { return _backgroundColor; }
                // Rebuilding the color from its ARGB integer drops any known or named color
                // identity. Color.Red is stored as an unnamed color with the same channels, so
                // Equals against Color.Red returns false while ToArgb comparisons still match. The
                // other three color setters below do the same.
                set { System.Drawing.Color c = (System.Drawing.Color)value; _backgroundColor = System.Drawing.Color.FromArgb(c.ToArgb()); }
            }

            public System.Drawing.Color BackgroundColorAlternate
            {
                get { return _backgroundColorAlternate; }
                set { System.Drawing.Color c = (System.Drawing.Color)value; _backgroundColorAlternate = System.Drawing.Color.FromArgb(c.ToArgb()); }
            }

            public System.Drawing.Color TextColor
            {
                get { return _textColor; }
                set { System.Drawing.Color c = (System.Drawing.Color)value; _textColor = System.Drawing.Color.FromArgb(c.ToArgb()); }
            }

            public System.Drawing.Color TextColorAlternate
            {
                get { return _textColorAlternate; }
                set { System.Drawing.Color c = (System.Drawing.Color)value; _textColorAlternate = System.Drawing.Color.FromArgb(c.ToArgb()); }
            }

            public Borders Borders
            {
                get { return _borders; }
                set { _borders = value; }
            }

            /// <summary>
            /// No range check is made: any int, including zero or a negative value, is stored as
            /// given.
            /// </summary>
            public int Height
            {
                get { return _height; }
                set { _height = value; }
            }

            public bool Supress
            {
                get { return _supress; }
                set { _supress = value; }
            }
        }
        /// <summary>
        /// Page header section that adds the Nadpis text, which starts as an empty string rather
        /// than null.
        /// </summary>
        public class SectionPageHeader : Section
        {
            private string _nadpis;

            /// <summary>
            /// Overrides the base font with bold, sets the alternate background to (10,200,10) and
            /// the height to 10. It keeps black text and the gray solid borders from Section.
            /// </summary>
            public SectionPageHeader()
            {
                _nadpis = "";
                this.Font = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
                this.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
                this.BackgroundColorAlternate = System.Drawing.Color.FromArgb(10, 200, 10);
                this.Height = 10;
            }

            public string Nadpis
            {
                get { return _nadpis; }
                set { _nadpis = value; }
            }
        }
        /// <summary>
        /// Table header section; it has no members of its own besides the constructor defaults.
        /// </summary>
        public class SectionTableHeader : Section
        {
            /// <summary>
            /// After both constructors run, the result is bold Arial 8, black text, a white
            /// background, a (10,200,10) alternate and height 6. The general Border becomes black
            /// at width 1, the left and right sides become None, and the top and bottom become
            /// Solid. The four side borders keep the gray (192,192,192) color from Section, because
            /// only Border.Color is changed here.
            /// </summary>
            public SectionTableHeader()
            {
                this.Font = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
                this.TextColor = System.Drawing.Color.FromArgb(0, 0, 0);
                this.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
                this.BackgroundColorAlternate = System.Drawing.Color.FromArgb(10, 200, 10);
                this.Borders.Border.Width = 1;
                this.Borders.Border.Color = System.Drawing.Color.FromArgb(0, 0, 0);
                this.Borders.LeftBorder.Style = BorderStyle.None;
                this.Borders.RightBorder.Style = BorderStyle.None;
                this.Borders.TopBorder.Style = BorderStyle.Solid;
                this.Borders.BottomBorder.Style = BorderStyle.Solid;
                this.Height = 6;
            }
        }
        /// <summary>
        /// Detail section that adds BackgroundColorExpression, a string that stays null until
        /// assigned and is stored apart from the fixed BackgroundColor.
        /// </summary>
        public class SectionTableDetail : Section
        {
            private string _backgroundColorExpression;

            /// <summary>
            /// Keeps the regular base font and sets height 5, gives the general border a lighter
            /// gray (230,230,230), makes the left and right sides dotted, and leaves no style on
            /// the top or bottom.
            /// </summary>
            public SectionTableDetail()
            {
                this.Borders.Border.Width = 1;
                this.Borders.Border.Color = System.Drawing.Color.FromArgb(230, 230, 230);
                this.Borders.LeftBorder.Style = BorderStyle.Dotted;
                this.Borders.RightBorder.Style = BorderStyle.Dotted;
                this.Borders.TopBorder.Style = BorderStyle.None;
                this.Borders.BottomBorder.Style = BorderStyle.None;
                this.Height = 5;
            }

            public string BackgroundColorExpression
            {
                get { return _backgroundColorExpression; }
                set { _backgroundColorExpression = value; }
            }
        }
        public class SectionTableFooter : Section
        {
            /// <summary>
            /// Matches the table header in font, colors, height and general border, but only the
            /// top side stays Solid. The bottom is None here, whereas the table header keeps it
            /// Solid.
            /// </summary>
            public SectionTableFooter()
            {
                this.Font = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
                this.TextColor = System.Drawing.Color.FromArgb(0, 0, 0);
                this.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
                this.BackgroundColorAlternate = System.Drawing.Color.FromArgb(10, 200, 10);
                this.Borders.Border.Width = 1;
                this.Borders.Border.Color = System.Drawing.Color.FromArgb(0, 0, 0);
                this.Borders.LeftBorder.Style = BorderStyle.None;
                this.Borders.RightBorder.Style = BorderStyle.None;
                this.Borders.TopBorder.Style = BorderStyle.Solid;
                this.Borders.BottomBorder.Style = BorderStyle.None;
                this.Height = 6;
            }
        }
        public class SectionGroupHeader : Section
        {

            /// <summary>
            /// The group header is created by GroupDefinition, not by Sections. All five borders
            /// get style None, so whatever their colors, no edge carries a line style; only the
            /// general Border color changes, to (220,220,220).
            /// </summary>
            public SectionGroupHeader()
            {
                this.Font = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
                this.TextColor = System.Drawing.Color.FromArgb(0, 0, 0);
                this.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
                this.BackgroundColorAlternate = System.Drawing.Color.FromArgb(10, 200, 10);
                this.Borders.Border.Style = BorderStyle.None;
                this.Borders.Border.Width = 1;
                this.Borders.Border.Color = System.Drawing.Color.FromArgb(220, 220, 220);
                this.Borders.LeftBorder.Style = BorderStyle.None;
                this.Borders.RightBorder.Style = BorderStyle.None;
                this.Borders.TopBorder.Style = BorderStyle.None;
                this.Borders.BottomBorder.Style = BorderStyle.None;
                this.Height = 6;
            }

        }
        public class SectionGroupFooter : Section
        {

            /// <summary>
            /// Bold font, black general Border, and only the top side Dashed; the left, right and
            /// bottom sides are None, and the height is 6.
            /// </summary>
            public SectionGroupFooter()
            {
                this.Font = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
                this.TextColor = System.Drawing.Color.FromArgb(0, 0, 0);
                this.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
                this.BackgroundColorAlternate = System.Drawing.Color.FromArgb(10, 200, 10);
                this.Borders.Border.Style = BorderStyle.None;
                this.Borders.Border.Width = 1;
                this.Borders.Border.Color = System.Drawing.Color.FromArgb(0, 0, 0);
                this.Borders.LeftBorder.Style = BorderStyle.None;
                this.Borders.RightBorder.Style = BorderStyle.None;
                this.Borders.TopBorder.Style = BorderStyle.Dashed;
                this.Borders.BottomBorder.Style = BorderStyle.None;
                this.Height = 6;
            }
        }
        public class SectionPageFooter : Section
        {
            private bool _showPageNumber;

            /// <summary>
            /// Keeps the base regular font, gray alternate colors and gray solid borders. It sets a
            /// white background and height 6, and ShowPageNumber starts true.
            /// </summary>
            public SectionPageFooter()
            {
                this.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
                this._showPageNumber = true;
                this.Height = 6;
            }

            public bool ShowPageNumber
            {
                get { return _showPageNumber; }
                set { _showPageNumber = value; }
            }
        }


        /// <summary>
        /// Bundles one general Border and four side borders. Each side slot only accepts its own
        /// subclass type, while the general slot accepts any Border.
        /// </summary>
        public class Borders
        {
            private Border _border;
            private TopBorder _topBorder;
            private BottomBorder _bottomBorder;
            private LeftBorder _leftBorder;
            private RightBorder _rightBorder;

            /// <summary>
            /// Creates a fresh object for every slot, so a new Borders never holds null; the
            /// Section constructor relies on this when it assigns border values.
            /// </summary>
            public Borders()
            {
                _border = new Border();
                _leftBorder = new LeftBorder();
                _rightBorder = new RightBorder();
                _topBorder = new TopBorder();
                _bottomBorder = new BottomBorder();
            }

            /// <summary>
            /// Stores the given objects as references without copying them. A null argument leaves
            /// that slot null, and a border object passed to two Borders instances is changed for
            /// both.
            /// </summary>
            public Borders(Border _border, TopBorder _topBorder, BottomBorder _bottomBorder, LeftBorder _leftBorder, RightBorder _rightBorder)
            {
                this._border = _border;
                this._topBorder = _topBorder;
                this._bottomBorder = _bottomBorder;
                this._leftBorder = _leftBorder;
                this._rightBorder = _rightBorder;
            }

            public Border Border
            {
                get { return _border; }
                set { _border = value; }
            }

            public TopBorder TopBorder
            {
                get { return _topBorder; }
                set { _topBorder = value; }
            }

            public BottomBorder BottomBorder
            {
                get { return _bottomBorder; }
                set { _bottomBorder = value; }
            }

            public LeftBorder LeftBorder
            {
                get { return _leftBorder; }
                set { _leftBorder = value; }
            }

            public RightBorder RightBorder
            {
                get { return _rightBorder; }
                set { _rightBorder = value; }
            }
        }
        /// <summary>
        /// Color, width and style for one edge. The default is black, width 1 and style None.
        /// </summary>
        public class Border
        {
            private System.Drawing.Color _color;
            private int _width;
            private BorderStyle _style;

            public Border()
            {
                this.Color = System.Drawing.Color.FromArgb(0, 0, 0);
                this.Width = 1;
                this.Style = BorderStyle.None;
            }

            /// <summary>
            /// Assigns the fields directly, so the color skips the ARGB round trip done by the
            /// Color setter and keeps any known-color identity.
            /// </summary>
            public Border(System.Drawing.Color _color, int _width, BorderStyle _style)
            {
                this._color = _color;
                this._width = _width;
                this._style = _style;
            }

            public System.Drawing.Color Color
            {
                get { return _color; }
                // Same ARGB round trip as the Section color setters: the stored value matches the
                // input by ToArgb but is no longer a named color.
                set { System.Drawing.Color c = (System.Drawing.Color)value; _color = System.Drawing.Color.FromArgb(c.ToArgb()); }
            }

            /// <summary>
            /// Width is not range-checked, so zero or negative values are stored unchanged.
            /// </summary>
            public int Width
            {
                get { return _width; }
                set { _width = value; }
            }

            public BorderStyle Style
            {
                get { return _style; }
                set { _style = value; }
            }
        }
        /// <summary>
        /// The side subclasses add no members. Their constructors repeat the black, 1, None values
        /// that the base Border constructor has already set.
        /// </summary>
        public class TopBorder : Border
        {
            public TopBorder()
            {
                this.Color = System.Drawing.Color.FromArgb(0, 0, 0);
                this.Width = 1;
                this.Style = BorderStyle.None;
            }
        }
        public class BottomBorder : Border
        {
            public BottomBorder()
            {
                this.Color = System.Drawing.Color.FromArgb(0, 0, 0);
                this.Width = 1;
                this.Style = BorderStyle.None;
            }
        }
        public class LeftBorder : Border
        {
            public LeftBorder()
            {
                this.Color = System.Drawing.Color.FromArgb(0, 0, 0);
                this.Width = 1;
                this.Style = BorderStyle.None;
            }
        }
        public class RightBorder : Border
        {
            public RightBorder()
            {
                this.Color = System.Drawing.Color.FromArgb(0, 0, 0);
                this.Width = 1;
                this.Style = BorderStyle.None;
            }
        }

        /// <summary>
        /// Settings for one grouping level: the group Expression, its own header and footer
        /// sections, an aggregate, a sort direction and a document map flag.
        /// </summary>
        public class GroupDefinition
        {
            private string _expression;
            private SectionGroupFooter _groupFooter;
            private SectionGroupHeader _groupHeader;
            private Aggregate _aggregate;
            private SortDirection _sortDirection;
            /// <summary>
            /// Starts true from this initializer and again from the default constructor. The
            /// six-argument constructor replaces it with the caller's value.
            /// </summary>
            private bool _showDocumentMap = true;

            public GroupDefinition()
            {
                // Expression starts null, so a default-built group has no expression until one is
                // assigned.
                this._expression = null;
                this._groupFooter = new SectionGroupFooter();
                this._groupHeader = new SectionGroupHeader();
                this._aggregate = Aggregate.None;
                this._sortDirection = SortDirection.None;
                this._showDocumentMap = true;
            }

            /// <summary>
            /// Keeps the passed section objects by reference. A null section argument stays null,
            /// unlike the default constructor, which creates both sections.
            /// </summary>
            public GroupDefinition(SectionGroupFooter _groupFooter, SectionGroupHeader _groupHeader, Aggregate _aggregate, SortDirection _sortDirection, string _expression, bool _showDocumentMap)
            {
                this._groupFooter = _groupFooter;
                this._groupHeader = _groupHeader;
                this._aggregate = _aggregate;
                this._sortDirection = _sortDirection;
                this._expression = _expression;
                this._showDocumentMap = _showDocumentMap;
            }

            public string Expression
            {
                get { return _expression; }
                set { _expression = value; }
            }

            public SectionGroupFooter GroupFooter
            {
                get { return _groupFooter; }
                set { _groupFooter = value; }
            }

            public SectionGroupHeader GroupHeader
            {
                get { return _groupHeader; }
                set { _groupHeader = value; }
            }

            public Aggregate Aggregate
            {
                get { return _aggregate; }
                set { _aggregate = value; }
            }

            public SortDirection SortDirection
            {
                get { return _sortDirection; }
                set { _sortDirection = value; }
            }

            public bool ShowDocumentMap
            {
                get { return _showDocumentMap; }
                set { _showDocumentMap = value; }
            }
        }
        /// <summary>
        /// Settings for one report column: width, a string-to-string mapping, aggregate, sort
        /// direction, visibility and the column's .NET Type.
        /// </summary>
        public class ColumnDefinition
        {
            private Dictionary<string, string> _columnMapping;
            private int _width;
            private Aggregate _aggregate;
            private SortDirection _sortDirection;
            private bool _showInReport = true;
            /// <summary>
            /// Type is string unless set otherwise, both from this initializer and from the default
            /// constructor.
            /// </summary>
            private Type _type = typeof(string);

            public ColumnDefinition()
            {
                // Defaults are width 100, shown in the report, no aggregate, no sort, and an empty
                // mapping dictionary.
                this._width = 100;
                this._columnMapping = new Dictionary<string, string>();
                this._showInReport = true;
                this._aggregate = Aggregate.None;
                this._sortDirection = SortDirection.None;
                this._type = typeof(string);
            }

            /// <summary>
            /// Stores columnMapping by reference, so later changes to the caller's dictionary show
            /// up in this definition; a null mapping is kept as null.
            /// </summary>
            public ColumnDefinition(int width, Dictionary<string, string> columnMapping, bool showInReport, Aggregate aggregate, SortDirection sortDirection, Type _type)
            {
                this._width = width;
                this._columnMapping = columnMapping;
                this._showInReport = showInReport;
                this._aggregate = aggregate;
                this._sortDirection = sortDirection;
                this._type = _type;
            }

            public Dictionary<string, string> ColumnMapping
            {
                get { return _columnMapping; }
                set { _columnMapping = value; }
            }

            public int Width
            {
                get { return _width; }
                set { _width = value; }
            }

            public Aggregate Aggregate
            {
                get { return _aggregate; }
                set { _aggregate = value; }
            }

            public SortDirection SortDirection
            {
                get { return _sortDirection; }
                set { _sortDirection = value; }
            }

            public bool ShowInReport
            {
                get { return _showInReport; }
                set { _showInReport = value; }
            }

            public Type Type
            {
                get { return _type; }
                set { _type = value; }
            }
        }


        // --------------
        // FIELDS
        // --------------
        private CYVETO.CYVETOFramework.ReportUtility.ReportPaperOrientations reportPaperOrientation;
        /// <summary>
        /// ReportSource stays null until assigned, because the constructor does not create a
        /// DataSet.
        /// </summary>
        private System.Data.DataSet _reportSource;
        private string _jmenoSestavy;
        private Sections _sections;
        /// <summary>
        /// These texts stay as they are here until a caller assigns Organizace or Ic.
        /// </summary>
        private string _organizace = "????ORGANIZACE";
        private string _ic = "????ICO";
        /// <summary>
        /// Both display flags start true, and the matching texts SortKriteriaOnReport and
        /// FilterOnReport default to "žádná".
        /// </summary>
        private bool _showSortKriteriaOnReport = true;
        private bool _showFilterKriteriaOnReport = true;
        private string _sortKriteriaOnReport = "žádná";
        private string _filterOnReport = "žádná";
        /// <summary>
        /// Defaults to a question mark followed by three spaces.
        /// </summary>
        private string _sumPrefix = "?   ";
        /// <summary>
        /// These four collections are left unset here and created by the constructor.
        /// </summary>
        private List<string> _columnsToRemoveFromReport;
        private Dictionary<string, Aggregate> _columnsToAggregate;
        private Dictionary<string, SortDirection> _columnsToSort;
        private Dictionary<string, string> _columnsMapping;
        /// <summary>
        /// These two are initialized here and then replaced by new empty dictionaries in the
        /// constructor.
        /// </summary>
        private Dictionary<string, ColumnDefinition> _reportColumnDefinition = new Dictionary<string, ColumnDefinition>();
        private Dictionary<string, GroupDefinition> _reportGroupDefinition = new Dictionary<string, GroupDefinition>();

        // --------------
        // CONSTRUCTORS
        // --------------
        public GeneralReportRdlc()
        {
            // Creates the five sections and every collection, and sets the orientation to
            // Portrait. Afterwards only ReportSource and JmenoSestavy are still null.
            _sections = new Sections();
            this.ColumnsMapping = new Dictionary<string, string>();
            this.ColumnsToRemoveFromReport = new List<string>();
            this.ColumnsToAggregate = new Dictionary<string, Aggregate>();
            this.ColumnsToSort = new Dictionary<string, SortDirection>();
            this.reportPaperOrientation = CYVETO.CYVETOFramework.ReportUtility.ReportPaperOrientations.Portrait;
            this.ReportColumnDefinition = new Dictionary<string, ColumnDefinition>();
            this.ReportGroupDefinition = new Dictionary<string, GroupDefinition>();
        }


        // --------------
        // PROPERTIES
        // --------------

        public CYVETO.CYVETOFramework.ReportUtility.ReportPaperOrientations ReportPaperOrientation
        {
            // Portrait unless changed, as set by the constructor.
            get { return reportPaperOrientation; }
            set { reportPaperOrientation = value; }
        }

        public System.Data.DataSet ReportSource
        {
            get { return _reportSource; }
            set { _reportSource = value; }
        }

        public string JmenoSestavy
        {
            get { return _jmenoSestavy; }
            set { _jmenoSestavy = value; }
        }

        public string Organizace
        {
            get { return _organizace; }
            set { _organizace = value; }
        }

        public string Ic
        {
            get { return _ic; }
            set { _ic = value; }
        }

        public bool ShowSortKriteriaOnReport
        {
            get { return _showSortKriteriaOnReport; }
            set { _showSortKriteriaOnReport = value; }
        }

        public bool ShowFilterKriteriaOnReport
        {
            get { return _showFilterKriteriaOnReport; }
            set { _showFilterKriteriaOnReport = value; }
        }

        public string SortKriteriaOnReport
        {
            get { return _sortKriteriaOnReport; }
            set { _sortKriteriaOnReport = value; }
        }

        public string FilterOnReport
        {
            get { return _filterOnReport; }
            set { _filterOnReport = value; }
        }

        public string SumPrefix
        {
            get { return _sumPrefix; }
            set { _sumPrefix = value; }
        }

        /// <summary>
        /// Replaces all five sections at once; a null value is stored as it is.
        /// </summary>
        public Sections ReportSections
        {
            get { return _sections; }
            set { _sections = value; }
        }

        /// <summary>
        /// This setter and the other collection setters replace the whole collection and accept
        /// null. Nothing here checks or copies the value.
        /// </summary>
        public Dictionary<string, ColumnDefinition> ReportColumnDefinition
        {
            get { return _reportColumnDefinition; }
            set { _reportColumnDefinition = value; }
        }

        public List<string> ColumnsToRemoveFromReport
        {
            get { return _columnsToRemoveFromReport; }
            set { _columnsToRemoveFromReport = value; }
        }

        public Dictionary<string, Aggregate> ColumnsToAggregate
        {
            get { return _columnsToAggregate; }
            set { _columnsToAggregate = value; }
        }

        public Dictionary<string, SortDirection> ColumnsToSort
        {
            get { return _columnsToSort; }
            set { _columnsToSort = value; }
        }

        public Dictionary<string, string> ColumnsMapping
        {
            get { return _columnsMapping; }
            set { _columnsMapping = value; }
        }

        public Dictionary<string, GroupDefinition> ReportGroupDefinition
        {
            get { return _reportGroupDefinition; }
            set { _reportGroupDefinition = value; }
        }

    }
}
