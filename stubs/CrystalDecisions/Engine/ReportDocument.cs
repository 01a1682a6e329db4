// Stand-in for CrystalDecisions.CrystalReports.Engine.ReportDocument (Crystal Reports runtime, a report
// renderer that cannot be had here). Load only remembers the template path (.rpt files cannot be read);
// SetDataSource keeps the data; ExportToStream renders the formula fields set on the report and the rows of
// its data source plainly: HTML40 as an HTML page, every other format as UTF-8 text.
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : IDisposable
    {
        private readonly ReportDefinition reportDefinition = new ReportDefinition();
        private readonly DataDefinition dataDefinition = new DataDefinition();
        private readonly Database database = new Database();
        private readonly PrintOptions printOptions = new PrintOptions();
        private DataSet dataSource;

        public ReportDocument()
        {
        }

        /// <summary>Path of the loaded template.</summary>
        public string FileName { get; private set; }

        public ReportDefinition ReportDefinition
        {
            get { return reportDefinition; }
        }

        public DataDefinition DataDefinition
        {
            get { return dataDefinition; }
        }

        public Database Database
        {
            get { return database; }
        }

        public PrintOptions PrintOptions
        {
            get { return printOptions; }
        }

        /// <summary>
        /// The path is not checked, so a missing or unreadable template raises no error here,
        /// unlike the Crystal Reports runtime, which throws when the report cannot be loaded.
        /// </summary>
        public void Load(string filename)
        {
            FileName = filename;
        }

        /// <summary>
        /// The Database tables are rebuilt from the data set, one field per column, typed by
        /// valueTypeOf; the runtime instead keeps the tables the template defines and binds the
        /// data to them.
        /// </summary>
        public void SetDataSource(DataSet dataSet)
        {
            dataSource = dataSet;
            database.Tables.List.Clear();
            if (dataSet == null) return;
            foreach (DataTable dt in dataSet.Tables)
            {
                Table t = new Table();
                t.Name = dt.TableName;
                t.Location = dt.TableName;
                foreach (DataColumn dc in dt.Columns)
                {
                    DatabaseFieldDefinition f = new DatabaseFieldDefinition();
                    f.Name = dc.ColumnName;
                    f.TableName = dt.TableName;
                    f.ValueType = valueTypeOf(dc.DataType);
                    t.Fields.Add(f);
                }
                database.Tables.List.Add(t);
            }
        }

        public void SetDataSource(DataTable dataTable)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(dataTable.DataSet == null ? dataTable : dataTable.Copy());
            SetDataSource(ds);
        }

        public Stream ExportToStream(ExportFormatType formatType)
        {
            string text = formatType == ExportFormatType.HTML40 ? renderHtml() : renderText();
            MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(text));
            ms.Position = 0;
            return ms;
        }

        public void Close()
        {
            dataSource = null;
        }

        public void Dispose()
        {
            Close();
        }

        #region Renderer
        private static FieldValueType valueTypeOf(Type type)
        {
            if (type == typeof(int) || type == typeof(short) || type == typeof(long)) return FieldValueType.Int32sField;
            if (type == typeof(decimal) || type == typeof(double) || type == typeof(float)) return FieldValueType.NumberField;
            if (type == typeof(bool)) return FieldValueType.BooleanField;
            if (type == typeof(DateTime)) return FieldValueType.DateTimeField;
            return FieldValueType.StringField;
        }

        /// <summary>Template name without folder and extension (the path may use \ or /).</summary>
        internal string nazevSestavy()
        {
            if (String.IsNullOrEmpty(FileName)) return "";
            string name = FileName.Substring(Math.Max(FileName.LastIndexOf('\\'), FileName.LastIndexOf('/')) + 1);
            int dot = name.LastIndexOf('.');
            return dot > 0 ? name.Substring(0, dot) : name;
        }

        /// <summary>A formula's text as shown: a quoted string loses its quotes; anything else is shown as written.</summary>
        private static string formulaValue(FormulaFieldDefinition f)
        {
            string t = (f.Text ?? "").Trim();
            if (t.Length >= 2 && t[0] == '"' && t[t.Length - 1] == '"') return t.Substring(1, t.Length - 2).Replace("\"\"", "\"");
            if (t.Length >= 2 && t[0] == '\'' && t[t.Length - 1] == '\'') return t.Substring(1, t.Length - 2);
            return t;
        }

        /// <summary>
        /// Only formulas whose text starts with a quote are shown; numbers, field references and
        /// other expressions are neither evaluated nor printed, whereas the runtime evaluates
        /// formulas.
        /// </summary>
        private IEnumerable visibleFormulas()
        {
            ArrayList result = new ArrayList();
            foreach (FormulaFieldDefinition f in dataDefinition.FormulaFields)
            {
                string t = (f.Text ?? "").Trim();
                if (t.StartsWith("\"") || t.StartsWith("'")) result.Add(f);
            }
            return result;
        }

        /// <summary>
        /// The layout in ReportDefinition, suppression flags, field formats and PrintOptions take
        /// no part in this output.
        /// </summary>
        private string renderText()
        {
            StringBuilder sb = new StringBuilder();
            if (!String.IsNullOrEmpty(FileName)) sb.AppendLine(nazevSestavy());
            foreach (FormulaFieldDefinition f in visibleFormulas())
            {
                sb.AppendLine(f.Name + ": " + formulaValue(f));
            }
            if (dataSource != null)
            {
                foreach (DataTable dt in dataSource.Tables)
                {
                    sb.AppendLine();
                    string[] cells = new string[dt.Columns.Count];
                    for (int i = 0; i < cells.Length; i++) cells[i] = dt.Columns[i].ColumnName;
                    sb.AppendLine(String.Join("\t", cells));
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (dr.RowState == DataRowState.Deleted) continue;
                        for (int i = 0; i < cells.Length; i++) cells[i] = Convert.ToString(dr[i]);
                        sb.AppendLine(String.Join("\t", cells));
                    }
                }
            }
            return sb.ToString();
        }

        private string renderHtml()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0//EN\">\r\n<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"><title>");
            sb.Append(WebUtility.HtmlEncode(nazevSestavy()));
            sb.Append("</title></head><body>\r\n");
            foreach (FormulaFieldDefinition f in visibleFormulas())
            {
                sb.Append("<div>").Append(WebUtility.HtmlEncode(formulaValue(f))).Append("</div>\r\n");
            }
            if (dataSource != null)
            {
                foreach (DataTable dt in dataSource.Tables)
                {
                    sb.Append("<table border=\"1\" cellspacing=\"0\" cellpadding=\"2\">\r\n<tr>");
                    foreach (DataColumn dc in dt.Columns)
                    {
                        sb.Append("<th>").Append(WebUtility.HtmlEncode(dc.ColumnName)).Append("</th>");
                    }
                    sb.Append("</tr>\r\n");
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (dr.RowState == DataRowState.Deleted) continue;
                        sb.Append("<tr>");
                        for (int i = 0; i < dt.Columns.Count; i++)
                        {
                            sb.Append("<td>").Append(WebUtility.HtmlEncode(Convert.ToString(dr[i]))).Append("</td>");
                        }
                        sb.Append("</tr>\r\n");
                    }
                    sb.Append("</table>\r\n");
                }
            }
            sb.Append("</body></html>\r\n");
            return sb.ToString();
        }
        #endregion
    }
}
