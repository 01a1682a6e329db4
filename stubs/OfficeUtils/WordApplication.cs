// Stand-in for OfficeUtils.WordApplication, a wrapper of Microsoft Word automation (Word over COM), written
// from the callers in 010 .../Utils/WordApplication.cs. Word cannot be driven here: a document is copied to
// the temporary folder and handed to the system's default program; filling form fields and running macros
// are reported as not available.
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;

namespace OfficeUtils
{
	public class WordApplication
	{
		public enum ProtectTypes
		{
			wdNoProtection = 0,
			wdAllowOnlyComments = 1,
			wdAllowOnlyFormFields = 2,
			wdAllowOnlyRevisions = 3
		}

		public delegate void ZavreniDokumentuEvent(bool dokumentUlozen, string cestSoubor, string puvodniJmenoSouboru, object tag);

		public event ZavreniDokumentuEvent ZavreniDokumentu;

		private string otevrenySoubor;

		public ProtectTypes ProtectType { get; set; }
		public bool PtatSeNaUlozeni { get; set; }
		public string TextDotazuNaUlozeniPriZavirani { get; set; }
		public string PuvodniJmenoSouboru { get; set; }
		public object Tag { get; set; }

		/// <summary>
		/// Copies the document (a template always) to the temporary folder and opens the copy when visible.
		/// Returns the path of the copy.
		/// </summary>
		public string ShowDocument(string fileOpen, bool template, object readOnly, object isVisible, string[] macroName, string[,] variables, ProtectTypes protect)
		{
			ProtectType = protect;
			string cil = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + Path.GetExtension(fileOpen));
			File.Copy(fileOpen, cil, true);
			otevrenySoubor = cil;
			if (!(isVisible is bool) || (bool)isVisible)
			{
				otevri(cil);
			}
			return cil;
		}

		/// <summary>
		/// Opens a new empty document; no word processor can be started here, so nothing is returned.
		/// </summary>
		public string RunWord()
		{
			return null;
		}

		/// <summary>
		/// Closes the document: reports it as not saved.
		/// </summary>
		public void Quit()
		{
			if (otevrenySoubor != null && ZavreniDokumentu != null)
			{
				ZavreniDokumentu(false, otevrenySoubor, PuvodniJmenoSouboru, Tag);
			}
			otevrenySoubor = null;
		}

		public void RunMacro(string macroName)
		{
			throw new NotSupportedException("Makra MS Word nelze spustit.");
		}

		public void VyplnTabulku(int tableIndex, string[] formFieldsFormat, string[,] formFieldsValues)
		{
			throw new NotSupportedException("Tabulky dokumentu MS Word nelze vyplnit.");
		}

		/// <summary>
		/// Returns one error (field name, exception) for every field, since fields cannot be filled.
		/// </summary>
		public ArrayList VyplnFormFields(string[,] pole)
		{
			ArrayList chyby = new ArrayList();
			for (int i = 0; i < pole.GetLength(0); i++)
			{
				chyby.Add(new object[] { pole[i, 0], new NotSupportedException("Pole dokumentu MS Word nelze vyplnit.") });
			}
			return chyby;
		}

		public void Save()
		{
		}

		private static void otevri(string soubor)
		{
			try
			{
				ProcessStartInfo psi = new ProcessStartInfo(soubor);
				psi.UseShellExecute = true;
				Process.Start(psi);
			}
			catch (Exception)
			{
			}
		}
	}
}
