using System;
using System.IO;
using System.Text;

namespace CYVETO
{
	/// <summary>
	/// Pomocne metody pro praci se soubory.
	/// </summary>
	public class FileUtils
	{
		/// <summary>
		/// Odstrani souboru atribut jen pro cteni (pokud soubor existuje).
		/// </summary>
		public static void OdstranROAtribut(string cesta)
		{
			if (File.Exists(cesta))
			{
				FileAttributes atributy = File.GetAttributes(cesta);
				if ((atributy & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
					File.SetAttributes(cesta, atributy & ~FileAttributes.ReadOnly);
			}
		}

		/// <summary>
		/// Vrati jmeno, pod kterym se soubor ulozi na server: znaky, ktere do jmena souboru
		/// nepatri, a mezery nahradi podtrzitkem. Pro stejne jmeno vraci vzdy stejny vysledek.
		/// </summary>
		public static string NameOfFileToSave(string jmenoSouboru)
		{
			StringBuilder sb = new StringBuilder(jmenoSouboru);
			foreach (char c in Path.GetInvalidFileNameChars())
				sb.Replace(c, '_');
			sb.Replace(' ', '_');
			return sb.ToString();
		}
	}
}
