// Stand-in for the PDF converter's support functions (the PostScript-to-PDF converter installed
// on Windows clients): the folder it works in, read from the Windows registry, and the Windows
// version used to pick a printer driver.
using System;
using System.IO;

namespace SharedClasses.DokumentyElo
{
	/// <summary>
	/// Pomocné funkce převodu do PDF.
	/// </summary>
	public static class PDFConvertNG
	{
		/// <summary>
		/// Pracovní adresář převodníku; bez nainstalovaného převodníku dočasný adresář uživatele.
		/// </summary>
		public static string GetFromWinReg()
		{
			return Path.GetTempPath();
		}

		/// <summary>
		/// Verze Windows: "2000", "XP", "Vista", "7"; jiný systém vrací číslo verze.
		/// </summary>
		public static string GetOSInfo()
		{
			Version v = Environment.OSVersion.Version;
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				if (v.Major == 5 && v.Minor == 0) return "2000";
				if (v.Major == 5) return "XP";
				if (v.Major == 6 && v.Minor == 0) return "Vista";
				if (v.Major == 6 && v.Minor == 1) return "7";
			}
			return v.ToString();
		}
	}
}
