// Stand-in for the printer (a device) behind the print buttons of the report viewer and web browser
// stand-ins (stubs/CrystalDecisions, stubs/AxSHDocVw), which show a report as plain text. The text is
// printed line by line on the default printer; where no printer is installed (these machines have no print
// system), it is printed to a file instead, as "print to file" does: a UTF-8 text file in the temporary
// folder, whose path the user is told.
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Stubs
{
	internal static class TiskTextu
	{
		/// <summary>
		/// Prints the text under the document's name; returns the file printed to, or null for a printer.
		/// </summary>
		public static string Vytiskni(string nazev, string text, Font pismo)
		{
			if (String.IsNullOrEmpty(nazev)) nazev = "sestava";
			string[] radky = text.Replace("\r\n", "\n").Split('\n');
			if (PrinterSettings.InstalledPrinters.Count == 0)
			{
				string soubor = Path.Combine(Path.GetTempPath(), nazev + "_" + DateTime.Now.ToString("yyyyMMdd-HHmmss") + ".txt");
				File.WriteAllLines(soubor, radky, Encoding.UTF8);
				MessageBox.Show("Není nainstalována žádná tiskárna, sestava je vytištěna do souboru " + soubor, "Tisk", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return soubor;
			}
			int radek = 0;
			using (PrintDocument pd = new PrintDocument())
			{
				pd.DocumentName = nazev;
				pd.PrintPage += delegate(object sender, PrintPageEventArgs e)
				{
					float y = e.MarginBounds.Top;
					float vyska = pismo.GetHeight(e.Graphics);
					while (radek < radky.Length && y + vyska <= e.MarginBounds.Bottom)
					{
						e.Graphics.DrawString(radky[radek], pismo, Brushes.Black, e.MarginBounds.Left, y);
						y += vyska;
						radek++;
					}
					e.HasMorePages = radek < radky.Length;
				};
				pd.Print();
			}
			return null;
		}
	}
}
