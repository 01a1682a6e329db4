// Stand-in for CrystalDecisions.Windows.Forms.CrystalReportViewer (the Crystal Reports viewer control; the
// renderer cannot be had here). It shows the plain text rendering of a ReportDocument stand-in in a
// read-only text box and prints that text on the default printer.
using System;
using System.Drawing;
using System.Drawing.Printing;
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
        private string[] tiskRadky;
        private int tiskRadek;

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
            tiskRadky = text().Replace("\r\n", "\n").Split('\n');
            tiskRadek = 0;
            using (PrintDocument pd = new PrintDocument())
            {
                pd.PrintPage += new PrintPageEventHandler(tiskStranky);
                pd.Print();
            }
        }

        private void tiskStranky(object sender, PrintPageEventArgs e)
        {
            float y = e.MarginBounds.Top;
            float vyska = textBox.Font.GetHeight(e.Graphics);
            while (tiskRadek < tiskRadky.Length && y + vyska <= e.MarginBounds.Bottom)
            {
                e.Graphics.DrawString(tiskRadky[tiskRadek], textBox.Font, Brushes.Black, e.MarginBounds.Left, y);
                y += vyska;
                tiskRadek++;
            }
            e.HasMorePages = tiskRadek < tiskRadky.Length;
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
