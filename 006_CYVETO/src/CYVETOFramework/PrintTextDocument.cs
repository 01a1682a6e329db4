using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// Dokument pro tisk.
	/// </summary>
	public class PrintTextDocument : PrintDocument
	{
		private Font printFont;
		private StreamReader streamToPrint;

		/// <summary>
		/// Dokument pro tisk.
		/// </summary>
		/// <param name="streamToPrint">tisknutý text</param>
		public PrintTextDocument (StreamReader streamToPrint)
		{
			// Proměnné kopírují zadané objekty.
			this.streamToPrint = streamToPrint;
		}
		/// <summary>
		/// The font is created once per print job, before the first page is laid out, and
		/// OnPrintPage relies on it.
		/// </summary>
		protected override void OnBeginPrint(PrintEventArgs ev)
		{
			base.OnBeginPrint (ev);
			// Create the printFont object.
			printFont = new Font ("Arial", 8);
		}

		/// <summary>
		/// The reader keeps its position between calls, so each page continues where the previous
		/// one stopped. After the loop, line is non-null when the page limit stopped it.
		/// </summary>
		protected override void OnPrintPage(PrintPageEventArgs ev)
		{
			base.OnPrintPage (ev);
			// PrintPage is the main function for the PrintDocument object.
			// We provide printing logic here.

			float linesPerPage = 0;
			float yPos         = 0;
			int   count        = 0;
			float leftMargin = ev.MarginBounds.Left;
			float topMargin = ev.MarginBounds.Top;
			string line        = null;

			// Calculate the number of lines per page.
			linesPerPage = ev.MarginBounds.Height /
				printFont.GetHeight (ev.Graphics);

			// Print each line of the file. A null return value means
			// there are no more lines.
			while (count < linesPerPage && ((line=streamToPrint.ReadLine()) != null))
			{
				// Example: with a top margin of 100 and a line height of 12.5, the fourth line
				// (count 3) is drawn at 137.5.
				yPos = topMargin + (count * printFont.GetHeight(ev.Graphics));
				ev.Graphics.DrawString (line, printFont, Brushes.Black,
					leftMargin, yPos, new StringFormat());
				count++;
			}

			// If more lines exist, print another page.
			if (line != null)
				ev.HasMorePages = true;
			else
				ev.HasMorePages = false;
		} 
	}
}
