using System;
using System.Collections;
using OfficeUtils;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.WinControls.Utils
{
	/// <summary>
	/// Class for appliaction, which is using for printing to MS Word.
	/// </summary>
	public class WordApplication
	{
		private OfficeUtils.WordApplication wordApp;

		/// <summary>
		/// Event pro zavření dokumentu CYVETO.WinControls.Utils.WordApplication.
		/// </summary>
		public event ZavreniDokumentuEvent ZavreniDokumentu;

		/// <summary>
		/// Delegát události pěi zavření otevřeného dokumentu.
		/// </summary>
		public delegate void ZavreniDokumentuEvent(bool dokumentUlozen, string cestSoubor, string puvodniJmenoSouboru, object tag);

		/// <summary>
		/// Názvy typů ochran dokumentů MS Word.
		/// </summary>
		public enum ProtectTypes
		{
			/// <summary>
			/// Vypnutí ochrany
			/// </summary>
			wdNoProtection = 0,		
			/// <summary>
			/// Povolení pouze komentářů.
			/// </summary>
			wdAllowOnlyComments = 1,
            /// <summary>
			/// Povolení pouze vyplnění formuláře.
			/// </summary>
			wdAllowOnlyFormFields = 2,
			/// <summary>
			/// Povolení pouze revizí.
			/// </summary>
			wdAllowOnlyRevisions = 3
		}

		/// <summary>
		/// Creates a new instance of CYVETO.WinControls.Utils.WordApplication
		/// </summary>
		public WordApplication()
		{
			this.wordApp = new OfficeUtils.WordApplication();
			// The handler is attached once, here, so every close of a document in this instance is
			// forwarded through ZavreniDokumentu.
			this.wordApp.ZavreniDokumentu += new OfficeUtils.WordApplication.ZavreniDokumentuEvent(this.wordApp_ZavreniDokumentu);
		}

		#region === Public Functions =================================================

		/// <summary>
		/// Shows the document
		/// </summary>
		/// <param name="FileOpen">File:\\MyDocument. Possible values are: "C:\\MyDocument.doc".</param>
		/// <param name="Template">Default value is "false".
		/// <para>Possible values for Template are: "False","True".</para></param>
		/// <param name="protect">Ochrana dokumentu</param>
		/// <returns>Cestu k otevřenému souboru.</returns>
		public string ShowDocument(string FileOpen, bool Template, ProtectTypes protect)
		{
			// Opens as editable and visible, with no macro and no bookmark variables.
			return ShowDocument(FileOpen, Template, false, true, null, null, protect);
		}

		/// <summary>
		/// Shows the document
		/// </summary>
		/// <param name="FileOpen">File:\\MyDocument. Possible values are: "C:\\MyDocument.doc".</param>
		/// <param name="Template">Default value is "false".
		/// <para>Possible values for Template are: "False","True".</para></param>
		/// <param name="readOnly">Default value is "False".
		/// <para>Possible values for readOnly are: "False","True".</para></param>
		/// <param name="protect">Ochrana dokumentu</param>
		/// <returns>Cestu k otevřenému souboru.</returns>
		public string ShowDocument(string FileOpen, bool Template, object readOnly, ProtectTypes protect)
		{
			// Opens visible, with no macro and no bookmark variables; readOnly is passed through
			// unchanged.
			return ShowDocument(FileOpen, Template, readOnly, true, null, null, protect);
		}

		/// <summary>
		/// Shows the document
		/// </summary>
		/// <param name="FileOpen">File:\\MyDocument</param>
		/// <param name="Template">Default value is "false".
		/// <para>Possible values for Template are: "False","True".</para></param>
		/// <param name="readOnly">Default value is "False".
		/// <para>Possible values for readOnly are: "False","True".</para></param>
		/// <param name="isVisible">Default value is "true".
		/// <para>Possible values for isVisible are: "False","True".</para></param>
		/// <param name="MacroName">First parameter in this string array is name of macro. The other values are arguments of the macro descripted.</param>
		/// <param name="oVariables">Possible values for oVariables are: "bookmark name","value". This value is using for bookmark string from Word template as variable.</param>
		/// <param name="protect">Ochrana dokumentu</param>
		/// <returns>Cestu k otevřenému souboru.</returns>
		public string ShowDocument(string FileOpen, bool Template, object readOnly, object isVisible, string[] MacroName, string[,] oVariables, ProtectTypes protect)
		{
			OfficeUtils.WordApplication.ProtectTypes ochrana;

			// Each member is mapped by name rather than by cast, so the two enums may differ in
			// numeric values; any value not listed falls back to no protection.
			switch (protect)
			{
				case ProtectTypes.wdAllowOnlyComments:
					ochrana = OfficeUtils.WordApplication.ProtectTypes.wdAllowOnlyComments;
					break;
				case ProtectTypes.wdAllowOnlyFormFields:
					ochrana = OfficeUtils.WordApplication.ProtectTypes.wdAllowOnlyFormFields;
					break;
				case ProtectTypes.wdAllowOnlyRevisions:
					ochrana = OfficeUtils.WordApplication.ProtectTypes.wdAllowOnlyRevisions;
					break;
				default:
					ochrana = OfficeUtils.WordApplication.ProtectTypes.wdNoProtection;
					break;
			}

			// The library returns the path of the opened document, which this wrapper passes
			// straight back to the caller.
			return this.wordApp.ShowDocument(FileOpen, Template, readOnly, isVisible, MacroName, oVariables, ochrana);
		}

		/// <summary>
		/// Runs the MS Word application
		/// </summary>
		public string RunWord()
		{
			return this.wordApp.RunWord();
		} // Run

		/// <summary>
		/// Runs the all declaration statements to close the MS Word application ().
		/// </summary>
		public void Quit()
		{
			this.wordApp.Quit();
		} // Quit

		/// <summary>
		/// Ochrana otvíraného dokumentu.
		/// </summary>
		public ProtectTypes ProtectType
		{
			get
			{
				ProtectTypes ochrana;

				// A library value with no counterpart here is reported as no protection.
				switch (this.wordApp.ProtectType)
				{
					case OfficeUtils.WordApplication.ProtectTypes.wdAllowOnlyComments:
						ochrana = ProtectTypes.wdAllowOnlyComments;
						break;
					case OfficeUtils.WordApplication.ProtectTypes.wdAllowOnlyFormFields:
						ochrana = ProtectTypes.wdAllowOnlyFormFields;
						break;
					case OfficeUtils.WordApplication.ProtectTypes.wdAllowOnlyRevisions:
						ochrana = ProtectTypes.wdAllowOnlyRevisions;
						break;
					default:
						ochrana = ProtectTypes.wdNoProtection;
						break;
				}

				return ochrana;
			}
			set
			{
				OfficeUtils.WordApplication.ProtectTypes ochrana;

				// Same name-based mapping as in ShowDocument, so setting an unknown value turns
				// protection off.
				switch (value)
				{
					case ProtectTypes.wdAllowOnlyComments:
						ochrana = OfficeUtils.WordApplication.ProtectTypes.wdAllowOnlyComments;
						break;
					case ProtectTypes.wdAllowOnlyFormFields:
						ochrana = OfficeUtils.WordApplication.ProtectTypes.wdAllowOnlyFormFields;
						break;
					case ProtectTypes.wdAllowOnlyRevisions:
						ochrana = OfficeUtils.WordApplication.ProtectTypes.wdAllowOnlyRevisions;
						break;
					default:
						ochrana = OfficeUtils.WordApplication.ProtectTypes.wdNoProtection;
						break;
				}
				this.wordApp.ProtectType = ochrana;
			}
		}

		/// <summary>
		/// Activates the opening document to run a statement macro of code from MS Word ().
		/// </summary>
		/// <param name="MacroName">Name of macro, which is using for printing. For example: "MacroName".</param>
		/// <remarks>Be careful: VAR variables can't be entered into MacroName.</remarks>
		public void RunMacro(string MacroName)
		{
			this.wordApp.RunMacro(MacroName);
		} // RunMacro

		/// <summary>
		/// Předvyplní tabulku v MS Wordu hodnotami.
		/// </summary>
		/// <param name="tableIndex">Index tabulky. Číslování začíná od 0. 0 - první tabulka v dokumentu</param>
		/// <param name="formFieldsFormat">Pole se jmény formFields ve předloze</param>
		/// <param name="formFieldsValues">Matice obsahující názvy formFields a jejich hodnoty</param>
		public void VyplnTabulku(int tableIndex, string[] formFieldsFormat, string[,] formFieldsValues)
		{
			this.wordApp.VyplnTabulku(tableIndex, formFieldsFormat, formFieldsValues);
		}


		/// <summary>
		/// Method for inseting values to showing document opening in MS Word application. 
		/// </summary>
		/// <param name="pole">Two-dimension string array for inseting values to showing document.</param>
		/// <remarks>First parameter in array is the name of value of document. Second parameter is value for Word file.</remarks>
		public ExceptionCollection VyplnFormFields(string[,] pole)
		{
			// Errors are collected rather than thrown, so the caller gets one collection for every
			// field that failed to fill.
			ExceptionCollection excs = new ExceptionCollection();
			excs.Polozka = "Vyplnění formuláře";
			excs.Popis = "Druh chyby";

			HromadnaZmenaException hmExc;

			try
			{
				// A null list means no field reported an error, and the collection is returned
				// empty.
				ArrayList alExc = this.wordApp.VyplnFormFields(pole);
				object[] obj = new object[2];

				if (alExc != null)
				{
					foreach (object exc in alExc)
					{
						// Each entry is expected to be a two-item array of the field name and the
						// exception raised for it; any other shape throws here and is caught below
						// as one general error.
						obj = (object[])exc;
						hmExc = new HromadnaZmenaException(obj[0].ToString(), (Exception)obj[1], CYVETO.CYVETOFramework.Session.Current.ID);
						excs.Add(hmExc);
					}
				}
			}
			catch (Exception exx)
			{
				// A failure of the whole call is recorded with an empty field name, so it can be
				// told apart from errors on single fields.
				hmExc = new HromadnaZmenaException("", exx, CYVETO.CYVETOFramework.Session.Current.ID);
				excs.Add(hmExc);
			}

			return excs;
		}

        /// <summary>
        /// Uložení dokumentu
        /// </summary>
        public void Save()
        {
            this.wordApp.Save();
        }

        /// <summary>
        /// Ptát se na uložení při zavření dokumentu
        /// </summary>
        public bool PtatSeNaUlozeni
        {
            set
            {
                this.wordApp.PtatSeNaUlozeni = value;
            }
            get
            {
                return this.wordApp.PtatSeNaUlozeni;
            }
        }

        /// <summary>
        /// Dotaz na uložení při zavřbení dokumentu
        /// </summary>
        public String TextDotazuNaUlozeniPriZavirani
        {
            set
            {
                this.wordApp.TextDotazuNaUlozeniPriZavirani = value;
            }
            get
            {
                return this.wordApp.TextDotazuNaUlozeniPriZavirani;
            }
        }

        /// <summary>
        /// Vlastnost, která si zapamatuje jméno souboru pro přejmenování při uložení.
        /// </summary>
        public String PuvodniJmenoSouboru
        {
            set
            {
                this.wordApp.PuvodniJmenoSouboru = value;
            }
            get
            {
                return this.wordApp.PuvodniJmenoSouboru;
            }
        }

        /// <summary>
        /// Možnost zapamatovat si cokoliv.
        /// </summary>
        public Object Tag
        {
            set
            {
                this.wordApp.Tag = value;
            }
            get
            {
                return this.wordApp.Tag;
            }
        }

        #endregion === Public Functions ================================================

        # region === Private functions =================================================

        /// <summary>
        /// Re-raises the library event with the same arguments; if no one is subscribed, nothing
        /// happens.
        /// </summary>
        private void wordApp_ZavreniDokumentu(bool dokumentUlozen, string cestSoubor, string puvodniJmenoSouboru, object tag)
        {
            if (ZavreniDokumentu != null)
                ZavreniDokumentu(dokumentUlozen, cestSoubor, puvodniJmenoSouboru, tag);
        }

        # endregion === Private functions =================================================
    } // Class WordApplication
} // Namespace CYVETO.WinControls.Utils
