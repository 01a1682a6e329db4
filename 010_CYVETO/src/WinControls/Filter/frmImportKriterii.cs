/*
 * Imports and exports saved filter criteria through .sec files. Export gathers the chosen criteria
 * from a criteria list into a DataTable, can merge in the rows of an existing file, and writes two
 * BinaryFormatter records: compressed marker text, then the compressed XML of the DataSet. Import
 * reads the same two records back through vratDataSetZeSouboruSEC and shows the first table in
 * this dialog's grid. On OK it writes the ticked rows into their target lists, grouped by
 * SQLObjectName, and then calls the refresh delegate the caller supplied. The tick column added by
 * NastavTablu is the state that the menu handlers, the duplicate check and the OK handler share.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml;

using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Data;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.BasicForms;

namespace CYVETO.WinControls.Filter {
	/// <summary>
	/// Dialog pro import uložených kriterií.
	/// </summary>
	public class frmImportKriterii : frmOkZrus {
		/// <summary>
		/// Grid showing the imported criteria table. It must be created by InitializeComponent
		/// before the constructor attaches its menu and column metadata.
		/// </summary>
		AvRWGrid2	grid;
		public delegate void EventHnadlerBezParam();
		/// <summary>
		/// Callback run after criteria were saved, so the caller can reload its lists. It may be
		/// null, and every call site checks for that.
		/// </summary>
		private EventHnadlerBezParam metodaProRefresh;
		private System.ComponentModel.Container components;

		/// <summary>
		/// Binder, který nepovolí deserializaci žádného typu mimo pole bajtů.
		/// </summary>
		private sealed class BinderPouzeProPoleBajtu : SerializationBinder {
			/// <summary>
			/// Refuses every type it is asked to resolve by throwing. In ImportujKriteria the
			/// resulting SerializationException is shown as an unreadable file. During export the
			/// same failure is swallowed, and the existing file is treated as not being a criteria
			/// file.
			/// </summary>
			public override Type BindToType(string assemblyName, string typeName) {
				throw new SerializationException("Nepovolený typ v souboru exportovaných kriterií.");
			}
		}

		/// <summary>
		/// Výchozí metoda, která spustí dialog pro import uložených kriterií s parametrem cílové agendy
		/// </summary>
		/// <param name="pouzeProSqlObjName">Název cílové agendy.</param>
		/// <param name="metodaProRefresh">Metoda, kterou pouze voláme po importu pro znovunačtení nového stavu.</param>
		/// <returns>Vždy true, kriteria se ukládají přímo odsuď.</returns>
		public static bool ImportujKriteria(string pouzeProSqlObjName, EventHnadlerBezParam metodaProRefresh) {
			bool	isOK = true;
			try {
				// CheckFileExists is false, so the dialog accepts a typed name that does not
				// exist. The File.Exists test below then reports the missing file with its own
				// message.
				OpenFileDialog dlgSouborDoKteregoUkladame = new OpenFileDialog();
				dlgSouborDoKteregoUkladame.Title = "Import uložených kriterií";
				dlgSouborDoKteregoUkladame.CheckFileExists = false;
				dlgSouborDoKteregoUkladame.Multiselect = false;
				dlgSouborDoKteregoUkladame.DefaultExt=".sec";
				dlgSouborDoKteregoUkladame.Filter = "Soubor exportovaných kriterií (*.sec)|*.sec";
				dlgSouborDoKteregoUkladame.FilterIndex = 3;
				dlgSouborDoKteregoUkladame.RestoreDirectory = true;

				if ( dlgSouborDoKteregoUkladame.ShowDialog() == DialogResult.OK && dlgSouborDoKteregoUkladame.FileName != null && dlgSouborDoKteregoUkladame.FileName != "" ) {
					if (File.Exists(dlgSouborDoKteregoUkladame.FileName)) {
						
						// A null result or a DataSet with no tables means the file lacks the
						// marker record or holds no XML.
						DataSet ds = vratDataSetZeSouboruSEC(dlgSouborDoKteregoUkladame.FileName);
						if (ds != null && ds.Tables.Count > 0) {
							// Only the first table of the file is offered. NastavTablu must run
							// before ShowAsDialog so the tick column exists when the grid and the
							// menu handlers use it.
							frmImportKriterii import = new frmImportKriterii();
							import.NastavTablu(ds.Tables[0]);
							import.MetodaProRefresh = metodaProRefresh;
							import.ShowAsDialog();
						} else {
							AvMessageBox.Show("Soubor exportovaných kriterií nelze číst:\n\rSoubor mohl být poškozen nebo se nejedná o soubor kriterií.",
								"Info",MessageBoxButtons.OK,MessageBoxIcon.Error);
						}
					} else {
						AvMessageBox.Show(dlgSouborDoKteregoUkladame.FileName + "\n\rTento soubor nebyl nalezen.\n\rPřesvědčete se, zda jste zadali správný název souboru.",
							"Info",MessageBoxButtons.OK,MessageBoxIcon.Error);
					}
				}
			} catch (FileNotFoundException oFNFException) {
				// FileNotFoundException is raised if the file disappears between the File.Exists
				// check and the FileStream open in vratDataSetZeSouboruSEC.
				CYVETOErrors.UserErrors(oFNFException, Session.Current.ID, Session.Current.LoginName, null);
			} catch (System.Runtime.Serialization.SerializationException) {
				AvMessageBox.Show("Soubor exportovaných kriterií nelze číst:\n\rSoubor mohl být poškozen nebo se nejedná o soubor kriterií.",
					"Info",MessageBoxButtons.OK,MessageBoxIcon.Error);
			} catch (UnauthorizedAccessException) {
				AvMessageBox.Show("Soubor exportovaných kriterií nelze číst: Přístup byl odepřen.\n\r\n\rOvěřte, zda máte práva pro čtení z disku či souboru.",
					"Info",MessageBoxButtons.OK,MessageBoxIcon.Error);	
			} catch (System.Exception err) {
				// Format errors are recognised by searching the exception message text, not by
				// exception type. Only a message containing that name gets the "corrupt file"
				// text; anything else goes to the general error handler.
				if (err.Message.IndexOf("System.FormatException") > -1) {
					AvMessageBox.Show("Soubor exportovaných kriterií nelze číst:\n\rSoubor mohl být poškozen nebo se nejedná o soubor nastavení.",
						"Info",MessageBoxButtons.OK,MessageBoxIcon.Error);
				} else {
					CYVETOErrors.UserErrors(err);
				}
			}
			return isOK;
		}

		/// <summary>
		/// Reads the two-record layout that ExportujKriteria writes. The first record must
		/// decompress to the marker text, and only then is the second record read as the criteria
		/// XML. Any other first record sets a sentinel value, so the method returns null.
		/// Serialization and I/O exceptions are not caught here; they reach the caller, and the
		/// finally block closes the stream on every path.
		/// </summary>
		private static DataSet vratDataSetZeSouboruSEC(string path) {
			DataSet ds = null;
			string id_souboru;
			Stream oStream = new FileStream(path, FileMode.Open, FileAccess.Read);
			try {
				System.Runtime.Serialization.IFormatter oFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
				oFormatter.Binder = new BinderPouzeProPoleBajtu();
            
				// Each record is expected to deserialize to a byte array holding compressed text.
				// A different object type makes the cast throw InvalidCastException.
				id_souboru = Compression.TextDecompress((byte[]) oFormatter.Deserialize(oStream));
				if (id_souboru == "SouborExportovanychKriterii") {
					id_souboru = Compression.TextDecompress((byte[]) oFormatter.Deserialize(oStream));
				} else {
					id_souboru = "kaniecFilma";
				}
			} finally {
				oStream.Close();
			}

			// An empty or null XML string also yields null, the same as a wrong marker, so callers
			// cannot tell the two cases apart.
			if (id_souboru != null && id_souboru != "" && id_souboru != "kaniecFilma") {
				System.IO.TextReader textReader = new System.IO.StringReader(id_souboru);

				XmlReaderSettings nastaveniXml = new XmlReaderSettings();
				// DTD processing is prohibited and no resolver is set, so the XML text from the
				// file cannot pull in a DTD or reach external resources while the DataSet is
				// filled.
				nastaveniXml.DtdProcessing = DtdProcessing.Prohibit;
				nastaveniXml.XmlResolver = null;

				DataSet dsWork = new DataSet();
				using (XmlReader xmlReader = XmlReader.Create(textReader, nastaveniXml)) {
					// ReadXml infers the schema from the XML, so the columns are those present in
					// the file. They are the ones ExportujKriteria wrote, and btnOK_Click indexes
					// them by name.
					dsWork.ReadXml(xmlReader);
				}
				ds = dsWork;
			}
			return ds;
		}

		/// <summary>
		/// Vrací či nastavuje metodu, která se volá po importu pro znovunačtení nového stavu.
		/// </summary>
		public EventHnadlerBezParam MetodaProRefresh {
			get {
				return this.metodaProRefresh;
			}
			set {
				this.metodaProRefresh = value;
			}
		}

		/// <summary>
		/// S datatable z kriterií připravíme informace do gridu.
		/// </summary>
		/// <param name="dt">Datatable pro naplnění gridu</param>
		public void NastavTablu(DataTable dt) {
			// Adds the tick column that the grid, the menu handlers and btnOK_Click read.
			// DataTable.Columns.Add throws on a duplicate column name, so this runs only once per
			// table. Every row starts unticked, so nothing is imported until the user marks it.
			dt.Columns.Add("importovatAnebSemSTim", typeof(bool));
			foreach (DataRow row	in dt.Rows) {
				row["importovatAnebSemSTim"] = false;
			}

			grid.SetDataTable(dt);
		}

		/// <summary>
		/// Statická metoda. Exportuje vybraná kriteria do souboru.
		/// </summary>
		/// <param name="selKritNames">Názvy vybraných kriterií pro export</param>
		/// <param name="seznamKriterii">Seznam kriterií, se kterým pracujeme</param>
		/// <param name="SQLObjectName">Název aktuálního SQL objektu s kterým pracujeme</param>
		/// <param name="NazevNadrizAgendy">Nadřízená agenda, ke které kriteria patří.</param>
		public static void ExportujKriteria(string[] selKritNames, cSeznamKriterii seznamKriterii, string SQLObjectName, string NazevNadrizAgendy) {
			// The export runs in stages: collect the matching rows, offer a file name built from
			// the login name, resolve an existing file (replace, append or cancel), then write the
			// marker and the XML.
			try {
				if (selKritNames != null && selKritNames.Length	> 0) {
					DataTable dtExport = new DataTable("criteria");
					dtExport.Columns.Add("SQLObjectName");
					dtExport.Columns.Add("nazevNadrizAgendy");
					dtExport.Columns.Add("datumExportu");
					dtExport.Columns.Add("nazev");
					dtExport.Columns.Add("vyraz");
					dtExport.Columns.Add("celyCSVyraz");
					dtExport.Columns.Add("sqlPodSeznamVyraz");
					dtExport.Columns.Add("podSeznamVyraz");
					dtExport.Columns.Add("podSeznamNazev");
					dtExport.Columns.Add("isDefault");
					dtExport.Columns.Add("logicOperator");
					dtExport.Columns.Add("isCount");

					DataSet dsExport = new DataSet("criteriaExport");
					dsExport.Tables.Add(dtExport);

					int pocet = 0;
					int j;
					DataRow row;
					// For each selected name, every position in Nazvy is scanned. The index j
					// links a name to the same position in the parallel lists Vyrazy, CeleCSVyrazy
					// and the others. Example: with Nazvy {"B","A"} and selection {"A"}, j is 1 at
					// the match, so the values at index 1 are exported. Duplicate names, whether
					// in the selection or in the list, each produce a separate row.
					foreach (string selKritName in selKritNames) {
						j = 0;
						foreach (string kritName in seznamKriterii.Nazvy) {
							if (kritName == selKritName) {
								row = dtExport.NewRow();
								row["SQLObjectName"] = SQLObjectName;
								row["nazevNadrizAgendy"] = NazevNadrizAgendy;
								// The export date is taken from the server time, not the local
								// clock.
								row["datumExportu"] = Enviroment.ServerInfo.Now.ToShortDateString();
								row["nazev"] = kritName;
								row["vyraz"] = seznamKriterii.Vyrazy[j].ToString();
								row["celyCSVyraz"] = seznamKriterii.CeleCSVyrazy[j].ToString();
								row["sqlPodSeznamVyraz"] = seznamKriterii.SqlVyrazyPodseznamu[j].ToString();
								row["podSeznamVyraz"] = seznamKriterii.VyrazyPodseznamu[j].ToString();
								row["podSeznamNazev"] = seznamKriterii.NazvyPodseznamu[j].ToString();
								row["isDefault"] = seznamKriterii.IsDefaults[j].ToString();
								row["logicOperator"] = seznamKriterii.LogicOperators[j].ToString();
								row["isCount"] = seznamKriterii.IsCounts[j].ToString();
								dtExport.Rows.Add(row);
								pocet++;
							}
							j++;
						}
					}

					// Následuje fáze exportu kriterií - napřed dialog pro exportní soubor
					if (pocet > 0) {
						SaveFileDialog dlgSouborDoKteregoUkladame = new System.Windows.Forms.SaveFileDialog();
						dlgSouborDoKteregoUkladame.Title = "Export uložených kriterií";
						dlgSouborDoKteregoUkladame.CheckFileExists = false;
						dlgSouborDoKteregoUkladame.OverwritePrompt = false;
						dlgSouborDoKteregoUkladame.DefaultExt=".sec";
						dlgSouborDoKteregoUkladame.Filter = "Soubor exportovaných kriterií (*.sec)|*.sec";
						dlgSouborDoKteregoUkladame.FilterIndex = 1;
						dlgSouborDoKteregoUkladame.RestoreDirectory = true;

						string privodce = Session.Current.LoginName.ToString();
						if (privodce.Replace("\\","") != "") {
							while (privodce.LastIndexOf("\\") == privodce.Length - 1) {
								privodce = privodce.Substring(0,privodce.Length - 1);
							}
							if (privodce.LastIndexOf("\\") > -1) {
								privodce = privodce.Substring(privodce.LastIndexOf("\\"), privodce.Length - privodce.LastIndexOf("\\"));
							}
						} else {
							privodce = "";
						}
						// Removes characters that Windows does not allow in file names, so the
						// suggested name can be used as it stands.
						privodce = privodce.Replace("\\","").Replace("/","").Replace(":","").Replace("*","").Replace("?","").Replace("\"","").Replace("<","").Replace(">","").Replace("|","");
						if (privodce != "") {
							privodce = "LanbeVan, export. kriteria - "
								+ Enviroment.ServerInfo.Now.ToShortDateString()
								+ ", "
								+ privodce;
						} else {
							privodce = "LanbeVan, export. kriteria - "
								+ Enviroment.ServerInfo.Now.ToShortDateString();
						}

						// The offered name carries its extension: the date in it (14.12.2026) reads
						// as one, and Mono's dialog adds DefaultExt only to a name without an
						// extension, so the file was saved without ".sec" and Importovat, which
						// lists *.sec, did not show it.
						dlgSouborDoKteregoUkladame.FileName = privodce + ".sec";

						if ( dlgSouborDoKteregoUkladame.ShowDialog() == DialogResult.OK && dlgSouborDoKteregoUkladame.FileName != null && dlgSouborDoKteregoUkladame.FileName != "" ) {
							DialogResult isProceed = DialogResult.Yes;
							// An existing file is read first. If it is a criteria file, its rows
							// are listed and the user can replace it or append to it; otherwise
							// the user can only overwrite it or cancel.
							if (File.Exists(dlgSouborDoKteregoUkladame.FileName)) {
								DataTable infoDtNesoutlasici = null;
								DataSet dsSoucast = null;
								try {
									dsSoucast = vratDataSetZeSouboruSEC(dlgSouborDoKteregoUkladame.FileName);
									if (dsSoucast != null && dsSoucast.Tables.Count > 0) {
										infoDtNesoutlasici = new DataTable();
										infoDtNesoutlasici.Columns.Add("Agenda");
										infoDtNesoutlasici.Columns.Add("Název");
										infoDtNesoutlasici.Columns.Add("Datum exportu");
										infoDtNesoutlasici.Columns.Add("Výraz");
										foreach (DataRow rowSoucast in dsSoucast.Tables[0].Rows) {
											DataRow rowInfo = infoDtNesoutlasici.NewRow();
											rowInfo["Agenda"] = rowSoucast["nazevNadrizAgendy"].ToString();
											rowInfo["Název"] = rowSoucast["nazev"].ToString();
											rowInfo["Datum exportu"] = rowSoucast["datumExportu"].ToString();
											rowInfo["Výraz"] = rowSoucast["celyCSVyraz"].ToString();
											infoDtNesoutlasici.Rows.Add(rowInfo);
										}
									}
								} catch (System.UnauthorizedAccessException) {
									isProceed = DialogResult.Cancel;
									AvMessageBox.Show("Soubor nelze číst: Přístup byl odepřen.\n\r\n\rOvěřte, zda máte práva pro čtení z disku či souboru.",
										"Info",MessageBoxButtons.OK,MessageBoxIcon.Error);
								} catch (System.Exception) {
									infoDtNesoutlasici = null;
								}
								if (isProceed != DialogResult.Cancel) {
									if (infoDtNesoutlasici != null) {
										// The button captions given to the dialog label Yes as
										// replace and No as append. Cancel stops the export.
										isProceed = AvMessageBoxDetail.Show("Soubor " + dlgSouborDoKteregoUkladame.FileName + " již existuje.\n\rPřejete si jej nahradit nebo připojit?",
											"Info",MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2, true, infoDtNesoutlasici, "Obsažená kriteria", false, new string[2] {"Nahradit", "Připojit"});
										if (isProceed == DialogResult.No) {
											// Appending copies the existing file's rows into
											// dtExport. Because dtExport belongs to dsExport,
											// GetXml below writes the old and the new rows
											// together.
											foreach (DataRow rowDorbadam in dsSoucast.Tables[0].Rows) {
												dtExport.ImportRow(rowDorbadam);
											}
										}
									} else if (DialogResult.Yes == AvMessageBox.Show("Soubor " + dlgSouborDoKteregoUkladame.FileName + " již existuje.\n\rTento soubor není souborem exportovaných kriterií, nebo je poškozen.\n\rPřejete si jej nahradit?",
										"Info",MessageBoxButtons.YesNo,MessageBoxIcon.Question)) {
										isProceed = DialogResult.Yes;
									} else {
										isProceed = DialogResult.Cancel;
									}
								}
							}
							
							if (isProceed != DialogResult.Cancel) {
								// FileMode.Create truncates an existing file. The marker record
								// must be written before the XML record, because
								// vratDataSetZeSouboruSEC reads them in that order.
								System.IO.Stream oStream = new System.IO.FileStream(dlgSouborDoKteregoUkladame.FileName, System.IO.FileMode.Create);
								System.Runtime.Serialization.IFormatter oFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
								oFormatter.Serialize(oStream, Compression.TextCompress("SouborExportovanychKriterii"));
								oFormatter.Serialize(oStream, Compression.TextCompress(dsExport.GetXml()));
								oStream.Flush();
								oStream.Close();
								// isProceed is No only when the user chose to append, so it
								// selects the "appended" message over the "exported" one.
								if (isProceed == DialogResult.No) {
									AvMessageBox.Show("Vybraná kriteria byla připojena do existujícího souboru.",
										"Info",MessageBoxButtons.OK,MessageBoxIcon.Information);
								} else {
									AvMessageBox.Show("Vybraná kriteria byla exportována do souboru.",
										"Info",MessageBoxButtons.OK,MessageBoxIcon.Information);
								}
							}
						}
					} else {
						AvMessageBox.Show("Export vybraných kriterií se nezdařil,\n\rinformace o vybraných záznamech nebyly nalezeny.",
							"Info",MessageBoxButtons.OK,MessageBoxIcon.Information);
					}
				} else {
					AvMessageBox.Show("Nejprve vyberte kriteria, která chcete exportovat.",
						"Info",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
			} catch (FileNotFoundException oFNFException) {
				// This handler must come before the IOException handler because
				// FileNotFoundException derives from IOException. UnauthorizedAccessException does
				// not derive from IOException, so it has its own handler.
				CYVETOErrors.UserErrors((System.Exception)oFNFException, Session.Current.ID, Session.Current.LoginName, null);
			} catch (System.IO.IOException) {
				AvMessageBox.Show("Soubor exportovaných kriterií nelze zapsat: Přístup byl odepřen.\n\r\n\rOvěřte, zda disk není zaplněn nebo zda soubor není právě používán.",
					"Info",MessageBoxButtons.OK,MessageBoxIcon.Error);					
			} catch (UnauthorizedAccessException) {
				AvMessageBox.Show("Soubor exportovaných kriterií nelze zapsat: Přístup byl odepřen.\n\r\n\rOvěřte, zda disk není chráněn proti zápisu a zda máte práva pro zápis.",
					"Info",MessageBoxButtons.OK,MessageBoxIcon.Error);					
			} catch (Exception exc) {
				CYVETOErrors.UserErrors(exc);
			}
		}
		
		#region Constructors, destructors and dispose
		/// <summary>
		/// Creates new instance of frmImportKriterii.
		/// </summary>
		public frmImportKriterii() {
			// The context menu lets the user tick all rows, tick the selected rows or clear every
			// tick. Each item sets only the tick column.
			this.InitializeComponent();
			AvMenuItem[] menuItemy = new AvMenuItem[3];
			menuItemy[0] = new AvMenuItem("Označit k importu vše", new EventHandler(oznacitVse));
			menuItemy[0].Icon = IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + @"\Images\univerzalni\zabalit_vse.ico", 16);
			menuItemy[1] = new AvMenuItem("Označit k importu vybrané", new EventHandler(oznacitVybrane));
			menuItemy[1].Icon = IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + @"\Images\univerzalni\rozbalit_vse.ico", 16);
			menuItemy[2] = new AvMenuItem("Zrušit označení k importu", new EventHandler(zrusitOznaceni));
			menuItemy[2].Icon = IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + @"\Images\univerzalni\Stornovat.ico", 16);
			grid.ContextMenuStrip = new AvContextMenu(menuItemy);

			// Only these columns get captions and are shown. The columns marked true in the calls
			// are flagged differently from Importovat and Název, and the other criteria columns
			// are not captioned here.
			grid.AddMetaDataInfo("importovatAnebSemSTim", "Importovat");
			grid.AddMetaDataInfo("nazevNadrizAgendy", "Agenda", true, null);
			grid.AddMetaDataInfo("nazev", "Název");
			grid.AddMetaDataInfo("celyCSVyraz", "Výraz", true, null);
			grid.AddMetaDataInfo("datumExportu", "Datum exportu", true, null);
		}

		void oznacitVse(object sender, EventArgs e) {
			ne_ci_oznamcit(true);
		}
		void oznacitVybrane(object sender, EventArgs e) {
			// Each selected grid row number is used directly as a position in the table's Rows.
			// Selected rows are ticked, and ticks already set elsewhere stay as they are.
			int[] vybraneRadky = grid.GetSelectedRowsNumbers();
			DataTable dt = grid.GetDataTable();
			foreach (int row in vybraneRadky) {
				dt.Rows[row]["importovatAnebSemSTim"] = true;
			}
		}
		void zrusitOznaceni(object sender, EventArgs e) {
			ne_ci_oznamcit(false);
		}
		/// <summary>
		/// Sets the tick column of every row to the given value. A missing or empty table is
		/// ignored.
		/// </summary>
		private void ne_ci_oznamcit(bool takJak) {
			DataTable dt = grid.GetDataTable();
			if (dt != null && dt.Rows.Count > 0) {
				foreach (DataRow row in dt.Rows) {
					row["importovatAnebSemSTim"] = takJak;
				}
			}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		/// <summary>
		/// Zjistí, zda existují mezi označenými kriterii duplicitní kriteria, t.j. stejné názvy kriterií pro stejnou agendu.
		/// V takovém případě zobrazí dialog s přehledem duplicitních kriterií.
		/// </summary>
		/// <param name="dv">DataView s informacemi o označených kriteriích</param>
		/// <returns>true - výběr není duplicitní</returns>
		private bool zkontrolujGrid(DataView dv) {
			// Counts rows per key made of the agenda name and the criterion name, joined by a
			// pipe. Example: two ticked rows with agenda "X" and name "Filtr" give the key
			// "X|Filtr" a count of 2. That key is then listed in the dialog, and the method
			// returns false.
			Hashtable sadaKriterii = new Hashtable();
			int pocetOpakovani;
			string logHledac;
			// The check uses nazevNadrizAgendy, while btnOK_Click groups its saving by
			// SQLObjectName.
			foreach (DataRowView rowView in dv) {
				logHledac = rowView["nazevNadrizAgendy"].ToString() + "|" + rowView["nazev"].ToString();
				if (sadaKriterii.ContainsKey(logHledac)) {
					pocetOpakovani = (int) sadaKriterii[logHledac];
					pocetOpakovani++;
					sadaKriterii[logHledac] = pocetOpakovani;
				} else {
					sadaKriterii.Add(logHledac, 1);
				}
			}

			// Příprava informačního dialogu
			DataTable dt = new DataTable();
			dt.Columns.Add("agenda");
			dt.Columns.Add("nazev");
			dt.Columns.Add("pocetOpakovani");
			DataRow row;
			bool jeOK = true;
			string message = "\n\r";
			foreach (object radek in sadaKriterii.Keys) {
				if ((int) sadaKriterii[radek] > 1) {
					jeOK = false;
					string[] nazvy = radek.ToString().Split(new char[1] {'|'});
					// The key is split back into agenda and name for the text message and the
					// table that the information window shows.
					message += " " + nazvy[0] + ",\t\t"+ nazvy[1] + ",\t\t" + sadaKriterii[radek].ToString() + "\n\r";
					row = dt.NewRow();
					row["agenda"] = nazvy[0];
					row["nazev"] = nazvy[1];
					row["pocetOpakovani"] = sadaKriterii[radek].ToString();
					dt.Rows.Add(row);
				}
			}
			if (! jeOK) {
				Hashtable hashNazevy = new Hashtable();
				hashNazevy.Add("agenda", "Agenda");
				hashNazevy.Add("nazev", "Název");
				hashNazevy.Add("pocetOpakovani", "Počet opakování");
				InfoWindow.UserInfo("Ve výběru označeném pro import se nacházejí duplicitní názvy pro stejnou agendu.",
					" Duplicitní názvy",
					message,
					dt,
					hashNazevy,
					24,
					Session.Current.ID,
					true);
			}
			return jeOK;
		}

		#region Methods
		/// <summary>
		/// Metoda reagující na stisk tlačítka OK - uložíme označená kriteria do jejich agend.
		/// </summary>
		/// <param name="sender">Komponenta, která metodu vyvolala</param>
		/// <param name="e">Argumenty události</param>
		protected override void btnOK_Click(object sender, System.EventArgs e) {
			try {
				// The dialog stays open unless the import fully succeeds, because DialogResult.OK
				// is set only on the branch with every ticked row imported.
				this.Thisform.DialogResult = DialogResult.None;
				// The grid's pending edit (a tick still in its cell, marks set while the row is in edit)
				// is written to the table first, as setting CurrentRowNumber does; the filter below
				// reads the rows' committed values.
				this.grid.CurrentRowNumber = this.grid.CurrentRowNumber;
				// Only ticked rows pass the filter. Sorting by SQLObjectName puts each target's
				// rows next to each other, so every target list is loaded and saved once. Example
				// with rows sorted A, A, B: load A, add two rows, save A when B appears, load B,
				// add its row, then save B after the loop.
				DataView dv = new DataView(this.grid.GetDataTable());
				dv.RowFilter = " importovatAnebSemSTim = true ";
				dv.Sort = "SQLObjectName";
				if (dv.Count > 0) {
					// The duplicate check is skipped when a single row is ticked, because one row
					// cannot repeat.
					if (dv.Count == 1 || zkontrolujGrid(dv)) {
						string aktualStr = null;
						bool souborKZapsani = false;
						bool obnovitPohledy = false;
						int pocet = 0;

						ArrayList neprepastujZiSkrytaMonstra = null;

						cSeznamKriterii csk = new cSeznamKriterii();
						foreach (DataRowView rowView in dv) {
							// When the target changes, the previous list is saved only if rows
							// were added to it. Then the list for the new target is loaded.
							if (aktualStr != rowView["SQLObjectName"].ToString()) {
								if (aktualStr != null && aktualStr != "") {
									if (souborKZapsani) {
										csk.SaveAllToXML(aktualStr);
										souborKZapsani = false;
										obnovitPohledy = true;
									}
								}
								if (rowView["SQLObjectName"].ToString() != null && rowView["SQLObjectName"].ToString() != "") {
									aktualStr = rowView["SQLObjectName"].ToString();
									csk.NaplnSeznam(aktualStr);
								}
							}
							bool vkladej = true;
							// If the target already holds a criterion with this name, the user
							// decides. Declining skips the row and records "SQLObjectName|nazev"
							// so the row can be reported and left ticked.
							if (csk.FindIndex(rowView["nazev"].ToString(), false) > -1) {
								if (DialogResult.No == AvMessageBox.Show("Agenda " + rowView["nazevNadrizAgendy"].ToString() + " již obsahuje uložený výběr s názvem " + rowView["nazev"].ToString() + ".\n\rPřejete si jej nahradit?",
									"Info",MessageBoxButtons.YesNo,MessageBoxIcon.Question)) {
									vkladej = false;
									
									if (neprepastujZiSkrytaMonstra == null) {
										neprepastujZiSkrytaMonstra = new ArrayList();
									}
									neprepastujZiSkrytaMonstra.Add(rowView["SQLObjectName"].ToString() + "|" + rowView["nazev"].ToString());
								}
							}
							if(vkladej){ 
								csk.PridejKriterium(
									rowView["nazev"].ToString(),
									rowView["vyraz"].ToString(),
									rowView["celyCSVyraz"].ToString(),
									rowView["sqlPodSeznamVyraz"].ToString(),
									rowView["podSeznamVyraz"].ToString(),
									rowView["podSeznamNazev"].ToString(),
									rowView["isDefault"].ToString(),
									rowView["logicOperator"].ToString(),
									rowView["isCount"].ToString());
								// pocet counts the rows passed to PridejKriterium, which tells a
								// full, partial or empty import apart below.
								pocet++;
								souborKZapsani = true;
							}
						}
						// Saves the last group, which the loop itself never reaches because no
						// further target change follows it.
						if (souborKZapsani) {
							csk.SaveAllToXML(aktualStr);
							obnovitPohledy = true;
						}
						try {
							// Refresh runs only if something was saved. Its errors are reported on
							// their own, so the result messages below are still shown.
							if (obnovitPohledy && this.metodaProRefresh != null) {
								this.metodaProRefresh();
							}
						} catch (Exception oErr) {
							CYVETOErrors.UserErrors(oErr);
						}
						
						if (neprepastujZiSkrytaMonstra != null && neprepastujZiSkrytaMonstra.Count > 0) {
							string message = "\n\r";
							DataTable dt = new DataTable();
							dt.Columns.Add("agenda");
							dt.Columns.Add("nazev");
							DataRow row;
							// Walks every row of the table, not only the ticked ones. It sets the
							// tick back on for rows that were skipped and clears it for all
							// others, so the open dialog ends up showing just the criteria that
							// were not imported.
							foreach (DataRow rowDataRow in dv.Table.Rows) {
								bool jeSPrepastim = false;
								foreach (object prepast in neprepastujZiSkrytaMonstra) {
									string[] nazvy = prepast.ToString().Split(new char[1] {'|'});
									if (rowDataRow["SQLObjectName"].ToString() == nazvy[0] && rowDataRow["nazev"].ToString() == nazvy[1]) {
										jeSPrepastim = true;
										message += " " + rowDataRow["nazevNadrizAgendy"].ToString() + ",\t\t"+ rowDataRow["nazev"].ToString() + "\n\r";
										row = dt.NewRow();
										row["agenda"] = rowDataRow["nazevNadrizAgendy"].ToString();
										row["nazev"] = rowDataRow["nazev"].ToString();
										dt.Rows.Add(row);
										// The matched entry is removed so that a later row with
										// the same key cannot reuse it. The break right after
										// Remove ends the enumeration of the list it changed.
										neprepastujZiSkrytaMonstra.Remove(prepast);
										break;
									}
								}
								rowDataRow["importovatAnebSemSTim"] = jeSPrepastim;
							}
							// If some rows were saved, a summary window lists the skipped
							// criteria. If none were saved, a short message says nothing was
							// imported.
							if (pocet > 0) {
								Hashtable hashNazevy = new Hashtable();
								hashNazevy.Add("agenda", "Agenda");
								hashNazevy.Add("nazev", "Název");
								InfoWindow.UserInfo("Část vybraných kriterií byla úspěšně importována.\n\r\n\rNěkteré názvy kriterií jsou již v agendě obsaženy a nebyly nahrazeny, nebyly tudíž importovány.\n\rKriteria, která nebyla importována, zůstala označena.",
									" Kriteria, která nebyla importována",
									message,
									dt,
									hashNazevy,
									24,
									Session.Current.ID,
									true);
							} else {
								AvMessageBox.Show("Nebyla importována žádná kriteria.\n\rVeškeré názvy kriterií jsou již v agendě obsaženy a nebyly nahrazeny, nebyly tudíž importovány.",
									"Info",MessageBoxButtons.OK,MessageBoxIcon.Information);
							}
						} else if (pocet > 0) {
							AvMessageBox.Show("Vybraná kriteria byla úspěšně importována.",
								"Info",MessageBoxButtons.OK,MessageBoxIcon.Information);
							this.Thisform.DialogResult = DialogResult.OK;						
						} else {
							AvMessageBox.Show("Nebyla importována žádná kriteria.",
								"Info",MessageBoxButtons.OK,MessageBoxIcon.Information);
						}
					}
				} else {
					AvMessageBox.Show("Nejprve vyberte kriteria, která chcete importovat.",
						"Info",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
			} catch (Exception exc) {
				// Lists may already have been saved before the failure, so the caller is still
				// asked to reload after the error is reported.
				CYVETOErrors.UserErrors(exc);
				if (this.metodaProRefresh != null) {
					this.metodaProRefresh();
				}
			}
		}

		#endregion

		#region Methods: Form code
		/// <summary>
		/// Nutná metoda pro inicializaci komponent.
		/// </summary>
		private void InitializeComponent() {
			this.grid = new CYVETO.WinControls.Custom.AvRWGrid2();
			this.DolniPanel.SuspendLayout();
			this.HorniPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(290, 9);
			this.btnOK.Name = "btnOK";
			// 
			// btnZrus
			// 
			this.btnZrus.Location = new System.Drawing.Point(370, 9);
			this.btnZrus.Name = "btnZrus";
			// 
			// DolniPanel
			// 
			this.DolniPanel.Location = new System.Drawing.Point(0, 280);
			this.DolniPanel.Name = "DolniPanel";
			this.DolniPanel.Size = new System.Drawing.Size(736, 40);
			// 
			// HorniPanel
			// 
			this.HorniPanel.Controls.Add(this.grid);
			this.HorniPanel.Name = "HorniPanel";
			this.HorniPanel.Size = new System.Drawing.Size(736, 280);
			// 
			// grid
			// 
			this.grid.Bdc = null;
			this.grid.BusObjekt = null;
			this.grid.ColorStyles = null;
			this.grid.ColumnsConditions = null;
			this.grid.CurrentRowNumber = -1;
			this.grid.DBReadOnlyColumns = null;
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.IsMultiSelect = true;
			this.grid.Location = new System.Drawing.Point(0, 0);
			this.grid.Name = "grid";
			this.grid.NoveUkladani = false;
			this.grid.Size = new System.Drawing.Size(736, 280);
			this.grid.SqlObjectName = null;
			this.grid.TabIndex = 0;
			// 
			// frmImportKriterii
			// 
			this.NadpisNadForm = "Import uložených kriterií";
			this.Name = "frmImportKriterii";
			this.Size = new System.Drawing.Size(736, 320);
			this.TopMost = true;
			this.DolniPanel.ResumeLayout(false);
			this.HorniPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
