// Part of the Excel stand-in (Microsoft.Office.Interop.Excel over COM): writes and reads a workbook as an
// XML Spreadsheet 2003 file (sheet names, cell values and formulas), which Excel and LibreOffice open.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Saves a workbook's sheets to an XML Spreadsheet 2003 file and loads one back into a new
    /// workbook. Write walks each sheet's cells in key order, row by row, and skips empty cells.
    /// Only sheet names, cell values and formulas are kept: the number format, font and colours
    /// stored for each cell are not written, unlike Excel, which saves them as styles.
    /// </summary>
    internal static class XmlSpreadsheet
    {
        private const string Ns = "urn:schemas-microsoft-com:office:spreadsheet";

        internal static void Write(Workbook workbook, string filename)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (XmlWriter w = XmlWriter.Create(filename, settings))
            {
                w.WriteStartDocument();
                w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                w.WriteStartElement("Workbook", Ns);
                w.WriteAttributeString("xmlns", "ss", null, Ns);
                foreach (Worksheet ws in workbook.Worksheets)
                {
                    w.WriteStartElement("Worksheet", Ns);
                    w.WriteAttributeString("Name", Ns, ws.Name ?? "");
                    w.WriteStartElement("Table", Ns);

                    SortedDictionary<long, CellData> cells = new SortedDictionary<long, CellData>(ws.Data);
                    int currentRow = 0;
                    foreach (KeyValuePair<long, CellData> kv in cells)
                    {
                        CellData d = kv.Value;
                        if (d.Value2 == null && string.IsNullOrEmpty(d.Formula)) continue;
                        int row = (int)(kv.Key >> 20);
                        int col = (int)(kv.Key & 0xFFFFF);
                        if (row != currentRow)
                        {
                            if (currentRow != 0) w.WriteEndElement();
                            w.WriteStartElement("Row", Ns);
                            w.WriteAttributeString("Index", Ns, row.ToString(CultureInfo.InvariantCulture));
                            currentRow = row;
                        }
                        w.WriteStartElement("Cell", Ns);
                        w.WriteAttributeString("Index", Ns, col.ToString(CultureInfo.InvariantCulture));
                        if (!string.IsNullOrEmpty(d.Formula) && d.Formula.StartsWith("="))
                            w.WriteAttributeString("Formula", Ns, d.Formula);
                        if (d.Value2 != null)
                        {
                            w.WriteStartElement("Data", Ns);
                            string type = "String";
                            string text;
                            if (d.Value2 is bool) { type = "Boolean"; text = (bool)d.Value2 ? "1" : "0"; }
                            else if (d.Value2 is DateTime) { type = "DateTime"; text = ((DateTime)d.Value2).ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture); }
                            else if (d.Value2 is IConvertible && !(d.Value2 is string) && !(d.Value2 is char))
                            {
                                type = "Number";
                                text = Convert.ToDouble(d.Value2, CultureInfo.InvariantCulture).ToString("R", CultureInfo.InvariantCulture);
                            }
                            else text = Convert.ToString(d.Value2, CultureInfo.InvariantCulture);
                            w.WriteAttributeString("Type", Ns, type);
                            w.WriteString(text);
                            w.WriteEndElement();
                        }
                        w.WriteEndElement();
                    }
                    if (currentRow != 0) w.WriteEndElement();
                    w.WriteEndElement();
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteEndDocument();
            }
        }

        internal static Workbook Read(string filename)
        {
            Workbook wb = new Workbook();
            XmlDocument doc = new XmlDocument();
            doc.Load(filename);
            XmlNamespaceManager nm = new XmlNamespaceManager(doc.NameTable);
            nm.AddNamespace("ss", Ns);
            foreach (XmlElement wsEl in doc.SelectNodes("/ss:Workbook/ss:Worksheet", nm))
            {
                Worksheet ws = wb.Worksheets.AddSheet(null);
                ws.Name = wsEl.GetAttribute("Name", Ns);
                int row = 0;
                foreach (XmlElement rowEl in wsEl.SelectNodes("ss:Table/ss:Row", nm))
                {
                    string ri = rowEl.GetAttribute("Index", Ns);
                    row = ri.Length > 0 ? int.Parse(ri, CultureInfo.InvariantCulture) : row + 1;
                    int col = 0;
                    foreach (XmlElement cellEl in rowEl.SelectNodes("ss:Cell", nm))
                    {
                        string ci = cellEl.GetAttribute("Index", Ns);
                        col = ci.Length > 0 ? int.Parse(ci, CultureInfo.InvariantCulture) : col + 1;
                        CellData d = ws.GetData(row, col, true);
                        XmlElement dataEl = (XmlElement)cellEl.SelectSingleNode("ss:Data", nm);
                        if (dataEl != null)
                        {
                            string text = dataEl.InnerText;
                            switch (dataEl.GetAttribute("Type", Ns))
                            {
                                case "Number": d.Value2 = double.Parse(text, CultureInfo.InvariantCulture); break;
                                case "Boolean": d.Value2 = text == "1"; break;
                                // A date is read back into Value2 as a DateTime, unlike Excel,
                                // where Value2 gives a date as its serial number, a double.
                                case "DateTime": d.Value2 = DateTime.Parse(text, CultureInfo.InvariantCulture); break;
                                default: d.Value2 = text; break;
                            }
                            d.Formula = Convert.ToString(d.Value2, CultureInfo.InvariantCulture);
                        }
                        string formula = cellEl.GetAttribute("Formula", Ns);
                        if (formula.Length > 0) d.Formula = formula;
                    }
                }
            }
            return wb;
        }
    }
}
