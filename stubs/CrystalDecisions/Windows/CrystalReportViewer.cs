// Stand-in for CrystalDecisions.Windows.Forms.CrystalReportViewer (the Crystal Reports viewer control; the
// renderer cannot be had here). It shows the plain text rendering of a ReportDocument stand-in in a
// read-only text box; its print prints that text through stubs/PrinterSupport/TiskTextu.cs: on the default
// printer, or, with no printer installed, to a text file in the temporary folder.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace CrystalDecisions.Windows.Forms
{
    public class CrystalReportViewer : UserControl
    {
        private readonly TextBox textBox;
        private object reportSource;

        public CrystalReportViewer()
        {
            textBox = new TextBox();
            textBox.Multiline = true;
            textBox.ReadOnly = true;
            textBox.ScrollBars = ScrollBars.Both;
            textBox.WordWrap = false;
            textBox.Font = new Font(FontFamily.GenericMonospace, 9f);
            textBox.Dock = DockStyle.Fill;
            Controls.Add(textBox);
        }

        /// <summary>The report shown (a ReportDocument); null clears the viewer.</summary>
        public object ReportSource
        {
            get { return reportSource; }
            set
            {
                reportSource = value;
                RefreshReport();
            }
        }

        public void RefreshReport()
        {
            textBox.Text = text();
        }

        /// <summary>The rendering has a single page.</summary>
        public int GetCurrentPageNumber()
        {
            return reportSource == null ? 0 : 1;
        }

        public void PrintReport()
        {
            ReportDocument report = reportSource as ReportDocument;
            Stubs.TiskTextu.Vytiskni(report == null ? null : report.nazevSestavy(), text(), textBox.Font);
        }

        private string text()
        {
            ReportDocument report = reportSource as ReportDocument;
            if (report == null) return "";
            using (StreamReader reader = new StreamReader(report.ExportToStream(ExportFormatType.RichText)))
            {
                return reader.ReadToEnd().Replace("\r\n", "\n").Replace("\n", "\r\n");
            }
        }
    }
}
