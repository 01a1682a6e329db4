/*
 * Holds the data of one project form and moves it between a data file, the database and a web
 * service. Opening goes through OtevriSouborProjektu, which repeats a file dialog and
 * jeSouborVPoradku until a file passes the header checks, then keeps the code-list data set in
 * DsCiselniky and the project data set in DsProjektu. Readers such as Nacti, VratTabulku and
 * VratTabulkyBilance take tables either from those in-memory sets or from database calls, chosen
 * by KamUkladamData. Saving goes through UlozData, which can re-key rows first and then writes to
 * the database, to a file through NaplnitDSProjektu and UlozitDataDoSouboru, or to the web through
 * supNaWeb. A file save needs DsCiselniky filled first, either by opening a file or by NaplnitEDS.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

using CYVETO.WinControls.Basic;
using CYVETO.EDS.Akce;
using CYVETO.EDS.Base;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.Sys;
using CYVETO.Prizpusobeni;



namespace CYVETO.EDS.Base
{
	/// <summary>
	/// One instance carries the state of a single open project: its data sets, file paths, project
	/// IDs and storage target are shared by all the methods below, so every call on an instance
	/// acts on that one project.
	/// </summary>
	public class cDataFormu
	{
		#region fieldy

		public bool ImportovanoZeSouboru;
		/// <summary>
		/// Set from the Obsah header key when a file is opened, and passed by UlozData to
		/// NaplnitDSProjektu as the content kind that is written back into that key.
		/// </summary>
		public KlicovaSlovaEDS JeToProjektNeboCerpani;
		/// <summary>
		/// Copied from caMain.Rok once a project file has been accepted.
		/// </summary>
		private int kapitolaRok;
		/// <summary>
		/// Code-list data set, stored at index 0 of the pair that is read from and written to a
		/// file; VratTabulkuCiselniku looks its tables up by name.
		/// </summary>
		private DataSet dsCiselniky;
		/// <summary>
		/// Project data set, stored at index 1 of the file pair; its ExtendedProperties hold the
		/// header keys that jeSouborVPoradku checks.
		/// </summary>
		private DataSet dsProjektu;
		private DateTime datumExpirace;
		/// <summary>
		/// Set to the path of an accepted grant title file; the working path is cleared at the same
		/// moment, so a later save asks for a new name rather than overwriting the title file.
		/// </summary>
		private string souborMatriceDT;
		/// <summary>
		/// Path of the project file; when it is null or empty, UlozitDataDoSouboru asks for a name
		/// before writing.
		/// </summary>
		private string souborPracovni;
		/// <summary>
		/// The four obligation values are read from the file header and written back unchanged by
		/// NaplnitDSProjektu.
		/// </summary>
		private string povinnostBilance;
		private string povinnostHarmonogram;
		private string povinnostParametry;
		private string povinnostIndikatory;

		/// <summary>
		/// When set, vyberSouborProUlozeni uses it once as the save path instead of showing a
		/// dialog, and then clears it.
		/// </summary>
		private string soubor2Argument;
		/// <summary>
		/// When true, the next UlozData gives the project a new ID and re-keys all its rows as new
		/// records; UlozData sets it back to false.
		/// </summary>
		private bool ulozaKopiruj;
		/// <summary>
		/// Re-keys the rows in the same way but keeps the current eProjektID; UlozData leaves this
		/// flag set.
		/// </summary>
		private bool opravIdeckaPoChybeKoporovani;
		/// <summary>
		/// Filled from the Options table of an opened file and written back as a table by
		/// NaplnitDSProjektu.
		/// </summary>
		public cOptions options = new cOptions();

		/// <summary>
		/// Neurceno is replaced by a concrete target the first time the KamUkladamData getter runs.
		/// </summary>
		private KamSDatyEnum kamUkladamData = KamSDatyEnum.Neurceno;

		/// <summary>
		/// Both IDs start as null; readers then use an empty GUID string as their filter, and Nacti
		/// skips the database load.
		/// </summary>
		private DBGuid projektID = (DBGuid)(string)null;
		private DBGuid projektUcastnikID = (DBGuid)(string)null;

		/// <summary>
		/// Project returned by the last web save; Nacti hands it back in Webservice mode, so it is
		/// null until a web save has run.
		/// </summary>
		private CYVETO.EDS.Akce.cProjekt projektSchovanyZWebu = null;
		#endregion fieldy

		#region vlastnosti

		public int KapitolaRok
		{
			get	{return kapitolaRok;}
			set {kapitolaRok = value;}
		}

		public bool JeToCerpani
		{
			get	{return this.JeToProjektNeboCerpani == KlicovaSlovaEDS.ProjektCerpani;}
		}

		public KamSDatyEnum KamUkladamData
		{
			// Resolves Neurceno on first read, to Soubor when AvTrace.BezimBezDatabaze is set and
			// to Databaze otherwise, and keeps that choice, so a later change of the flag has no
			// effect unless the setter is used.
			get 
			{
				if (this.kamUkladamData == KamSDatyEnum.Neurceno)
				{
					if (AvTrace.BezimBezDatabaze)
					{
						this.kamUkladamData = KamSDatyEnum.Soubor;
					}
					else
					{
						this.kamUkladamData = KamSDatyEnum.Databaze;			
					}
				}
				return kamUkladamData;
			}
			set 
			{
				this.kamUkladamData = value;
			}
		}

		public DataSet DsCiselniky 
		{
			get	{return dsCiselniky;}
			set {dsCiselniky = value;}
		}

		public DataSet DsProjektu
		{
			get {return dsProjektu;}
			set {dsProjektu = value;}
		}

		public DateTime DatumExpirace
		{
			get {return datumExpirace;}
			set {datumExpirace = value;}
		}
		
		public string SouborMatriceDT
		{
			get {return souborMatriceDT;}
			set {souborMatriceDT = value;}
		}

		public string SouborPracovni 
		{
			get {return souborPracovni;}	
			set	{souborPracovni = value;}
		}

		public string PovinnostBilance 
		{
			get {return povinnostBilance;}	
			set	{povinnostBilance = value;}
		}
		public string PovinnostHarmonogram 
		{
			get {return povinnostHarmonogram;}	
			set	{povinnostHarmonogram = value;}
		}
		public string PovinnostParametry 
		{
			get {return povinnostParametry;}	
			set	{povinnostParametry = value;}
		}
		public string PovinnostIndikatory 
		{
			get {return povinnostIndikatory;}	
			set	{povinnostIndikatory = value;}
		}

		public string Soubor2Argument 
		{
			get {return soubor2Argument;}	
			set	{soubor2Argument = value;}
		}
		public bool UlozaKopiruj
		{
			get {return ulozaKopiruj;}	
			set	{ulozaKopiruj = value;}
		}

		public bool OpravIdeckaPoChybeKoporovani
		{
			get {return opravIdeckaPoChybeKoporovani;}	
			set	{opravIdeckaPoChybeKoporovani = value;}
		}

		/// <summary>
		/// Version written as Verze into every saved file and compared with the Verze of every file
		/// that is opened.
		/// </summary>
		public string VerzeDatovehoSouboru
		{
			get {return caMain.VerzeDatovehoSouboru;}
		}
		#endregion vlastnosti
	
		#region pracSesouborama
		
		/// <summary>
		/// Returns true and keeps the given path when it names an existing file. Otherwise it shows
		/// an open dialog whose filter depends on the application (EDS, EDSCR and EDSForm get .EDS
		/// files, any other identifier .SMVS files) and returns true only when the user confirms;
		/// on cancel soubor stays unchanged.
		/// </summary>
		private bool vyberSoubor(ref string soubor)
		{
			bool retVal = false;
			if (String.IsNullOrEmpty(soubor) || !File.Exists(soubor))
			{
				OpenFileDialog openFileDialog = new OpenFileDialog();
				openFileDialog.RestoreDirectory = true;
				openFileDialog.CheckFileExists = true;
				if (CYVETOAplication.Instance.ApplicationIdentifier == CYVETOAplication.ApplicationIdentifierEnum.EDS
					|| CYVETOAplication.Instance.ApplicationIdentifier == CYVETOAplication.ApplicationIdentifierEnum.EDSCR
					|| CYVETOAplication.Instance.ApplicationIdentifier == CYVETOAplication.ApplicationIdentifierEnum.EDSForm)
				{
					openFileDialog.Title = "Výběr souboru EDS";
					openFileDialog.DefaultExt = ".EDS";
					openFileDialog.Filter = "Projekty EDS (*.EDS)|*.EDS|Dotační tituly (*.DotacniTitul.EDS)|*.DotacniTitul.EDS";
				}
				else
				{
					openFileDialog.Title = "Výběr souboru SMVS";
					openFileDialog.DefaultExt = ".SMVS";
					openFileDialog.Filter = "Projekty SMVS (*.SMVS)|*.SMVS|Výdajové tituly (*.VydajovyTitul.SMVS)|*.VydajovyTitul.SMVS";
				}
				if (openFileDialog.ShowDialog() == DialogResult.OK)
				{ 
					soubor = openFileDialog.FileName;
					retVal = true;
				}
			}
			else
			{
				retVal = true;
			}

			return retVal;
		}

		/// <summary>
		/// A pending Soubor2Argument is taken without a dialog. Otherwise a save dialog that
		/// prompts before overwriting is shown. A chosen name with no extension gets .EDS or .SMVS
		/// by application, so 'projekt' becomes 'projekt.EDS' under EDS, while 'a.b' keeps '.b' and
		/// gets nothing added.
		/// </summary>
		public bool vyberSouborProUlozeni(ref string soubor)
		{
			bool retVal = false;
			if (String.IsNullOrEmpty(Soubor2Argument))
			{
				SaveFileDialog saveFileDialog = new SaveFileDialog();

				if (CYVETOAplication.Instance.ApplicationIdentifier == CYVETOAplication.ApplicationIdentifierEnum.EDS
					|| CYVETOAplication.Instance.ApplicationIdentifier == CYVETOAplication.ApplicationIdentifierEnum.EDSCR
					|| CYVETOAplication.Instance.ApplicationIdentifier == CYVETOAplication.ApplicationIdentifierEnum.EDSForm)
				{
					saveFileDialog.Title = "Uložení projektu EDS";
					saveFileDialog.Filter = "Projekty EDS (*.EDS)|*.EDS";
				}
				else
				{
					saveFileDialog.Title = "Uložení projektu SMVS";
					saveFileDialog.Filter = "Projekty SMVS (*.SMVS)|*.SMVS";
				}

				saveFileDialog.FilterIndex = 0 ;
				saveFileDialog.ValidateNames = true;
				saveFileDialog.AddExtension = true;
				saveFileDialog.RestoreDirectory = true;
				saveFileDialog.OverwritePrompt = true;
				if (saveFileDialog.ShowDialog() != DialogResult.OK)
				{
					retVal = false;
				}
				else
				{
					soubor = saveFileDialog.FileName;
					if (Path.GetExtension(soubor) == null || Path.GetExtension(soubor).Length == 0)
					{
						if (CYVETOAplication.Instance.ApplicationIdentifier == CYVETOAplication.ApplicationIdentifierEnum.EDS
							|| CYVETOAplication.Instance.ApplicationIdentifier == CYVETOAplication.ApplicationIdentifierEnum.EDSCR
							|| CYVETOAplication.Instance.ApplicationIdentifier == CYVETOAplication.ApplicationIdentifierEnum.EDSForm)
						{
							soubor = soubor + ".EDS";
						}
						else
						{
							soubor = soubor + ".SMVS";
						}
					}
					retVal = true;
				}
			}
			else
			{
				soubor = Soubor2Argument;
				// Cleared so that the argument serves one save only.
				Soubor2Argument = null;
				retVal = true;
			}

			return retVal;

		}

		/// <summary>
		/// Loops until a file is accepted or the dialog is cancelled. A result of 0 from
		/// jeSouborVPoradku ends the loop with true and 1 ends it with false. A result of -1 clears
		/// both the working path and soubor0, so the next round opens the dialog again instead of
		/// retrying the same file. Cancelling returns false.
		/// </summary>
		public bool OtevriSouborProjektu()
		{
			bool loop = true;
			bool retVal = true;
			string soubor0 = this.souborPracovni;
			while(loop) 
			{
				// Cleared on every round because jeSouborVPoradku sets it only for a grant title
				// file.
				this.SouborMatriceDT = null;
				// Restores the starting path, so the first round reuses an existing file without
				// showing a dialog.
				this.souborPracovni = soubor0;
				if (this.vyberSoubor(ref this.souborPracovni))
				{
					if (!String.IsNullOrEmpty(this.souborPracovni))
					{
						int rvs = this.jeSouborVPoradku();
						if (rvs == 0)
						{
							loop = false;
							retVal = true;
						}
						if (rvs == 1)
						{
							loop = false;
							this.souborPracovni = null;
							retVal = false;
						}
						if (rvs == -1)
						{
							this.souborPracovni = null;
							soubor0 = null;
						}
					}
				}
				else
				{
					loop = false;
					retVal = false;
				}
			}
			return retVal;
		}

		/// <summary>
		/// Reads the file as two data sets and checks the header of the second. Verze must exist;
		/// projektEDS, when present, must match the first letter of the application identifier;
		/// Obsah must exist; and draw-down content is refused outside the form application. It
		/// returns 0 only for a project, export, grant title or draw-down file that carries
		/// DatumExpirace, then stores the data sets and links the header rows. Every refusal shown
		/// below leaves -1.
		/// </summary>
		private int jeSouborVPoradku()
		{
			string typProjektu;
			bool souborProDotaciSoubor = false;
			bool souborProjektuSoubor = false;
			bool souborProjektuExport = false;
			int retVal = -1;
			DataSet[] dss = null;
			string soubor0 = this.souborPracovni;
			String verze = string.Empty;
			if (CYVETOAplication.Instance.ApplicationIdentifier == CYVETOAplication.ApplicationIdentifierEnum.EDS
				|| CYVETOAplication.Instance.ApplicationIdentifier == CYVETOAplication.ApplicationIdentifierEnum.EDSCR
				|| CYVETOAplication.Instance.ApplicationIdentifier == CYVETOAplication.ApplicationIdentifierEnum.EDSForm)
			{
				typProjektu = "EDS";
			}
			else
			{
				typProjektu = "SMVS";
			}
			// A relative path is made absolute against the current directory, so the read and the
			// messages use the full path.
			if (!Path.IsPathRooted(soubor0))
			{
				soubor0 = Path.GetFullPath(soubor0);
			}
			try
			{
				// Index 0 holds the code lists and index 1 the project data with its header.
				dss = cFileDataEDS.NacistDDS(soubor0, 2);
				if (dss[1].ExtendedProperties.ContainsKey(KlicovaSlovaEDS.Verze.ToString()))
				{
					// A file with no projektEDS key passes this test. A file with the key passes
					// only if the key equals the first letter of the running identifier: 'E' is
					// accepted under EDS, EDSCR or EDSForm, and refused under any identifier that
					// starts with another letter.
					if (dss[1].ExtendedProperties.ContainsKey(KlicovaSlovaEDS.projektEDS.ToString())==false
						|| (dss[1].ExtendedProperties.ContainsKey(KlicovaSlovaEDS.projektEDS.ToString()) 
						&& string.Compare(dss[1].ExtendedProperties[KlicovaSlovaEDS.projektEDS.ToString()].ToString(), CYVETOAplication.Instance.ApplicationIdentifier.ToString().Substring(0,1))==0))
					{
						if (!dss[1].ExtendedProperties.ContainsKey(KlicovaSlovaEDS.Obsah.ToString()))
						{
							AvMessageBox.Show("Soubor " + soubor0 + " není platný pro " + typProjektu,
								"Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return retVal;
						}
						else if (string.Compare(dss[1].ExtendedProperties[KlicovaSlovaEDS.Obsah.ToString()].ToString(), KlicovaSlovaEDS.ProjektCerpani.ToString()) == 0)
						{
							this.JeToProjektNeboCerpani = KlicovaSlovaEDS.ProjektCerpani;
						}
						else
						{
							this.JeToProjektNeboCerpani = KlicovaSlovaEDS.Projekt;
						}
						// Outside the form application a draw-down file has to be opened through
						// OtevriSouborCerpani instead.
						if (!CYVETOAplication.Instance.BezimJakoFormular()
							&& this.JeToProjektNeboCerpani == KlicovaSlovaEDS.ProjektCerpani)
						{
							AvMessageBox.Show("Soubor " + soubor0 + 
								" obsahuje data čerpání.\n\rPro jeho otevření je třeba použít funkci 'Otevři soubor čerpání'",
								"Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return retVal;
						}
						// At most one of these three flags is true, since they compare the same
						// Obsah value with different kinds.
						souborProDotaciSoubor = (string.Compare(dss[1].ExtendedProperties[KlicovaSlovaEDS.Obsah.ToString()].ToString(), KlicovaSlovaEDS.DotacniTitul.ToString()) == 0);
						souborProjektuSoubor = (string.Compare(dss[1].ExtendedProperties[KlicovaSlovaEDS.Obsah.ToString()].ToString(), KlicovaSlovaEDS.Projekt.ToString()) == 0);
						souborProjektuExport = (string.Compare(dss[1].ExtendedProperties[KlicovaSlovaEDS.Obsah.ToString()].ToString(), KlicovaSlovaEDS.ProjektExport.ToString()) == 0);
                        

						verze = dss[1].ExtendedProperties[KlicovaSlovaEDS.Verze.ToString()].ToString();
                        if ((verze.CompareTo(VerzeDatovehoSouboru) != 0) && (verze.CompareTo("1.0.1.6") != 0) && (verze.CompareTo("1.0.1.7") != 0) || this.JeToCerpani)
						{
							if (verze.CompareTo(VerzeDatovehoSouboru) != 0)
							{
								AvMessageBox.Show("Soubor " + soubor0 + " nelze otevřít.\n\r"
									+ "Verze souboru: " + verze + "\n\r"
									+ "Požadovaná verze: " + VerzeDatovehoSouboru,
									"Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								return retVal;
							}
						}
						

						if (souborProjektuSoubor || souborProjektuExport || souborProDotaciSoubor || this.JeToCerpani)
						{
							// Once DatumExpirace is present, the obligation, default currency and
							// state keys are read without checks; a missing key, a bad GUID or a
							// bad date throws and ends up in the catch below.
							if (dss[1].ExtendedProperties.ContainsKey(KlicovaSlovaEDS.DatumExpirace.ToString()))
							{
								this.PovinnostBilance = dss[1].ExtendedProperties[KlicovaSlovaEDS.PovinnostBilance.ToString()].ToString();
								this.PovinnostHarmonogram = dss[1].ExtendedProperties[KlicovaSlovaEDS.PovinnostHarmonogram.ToString()].ToString();
								this.PovinnostParametry = dss[1].ExtendedProperties[KlicovaSlovaEDS.PovinnostParametry.ToString()].ToString();
								this.PovinnostIndikatory = dss[1].ExtendedProperties[KlicovaSlovaEDS.PovinnostIndikatory.ToString()].ToString();
								// Application-wide defaults are set here, before the expiry test,
								// so they stay changed even when the file is then refused.
								cIsprofinMain.NastavDefaultMena(new Guid(dss[1].ExtendedProperties[KlicovaSlovaEDS.DefaultMena_ID.ToString()].ToString()));
								cIsprofinMain.NastavDefaultStat(new Guid(dss[1].ExtendedProperties[KlicovaSlovaEDS.DefaultStat_ID.ToString()].ToString()));
								DatumExpirace = Convert.ToDateTime(dss[1].ExtendedProperties[KlicovaSlovaEDS.DatumExpirace.ToString()].ToString());
								// Only a grant title file expires: an expired one is refused.
								if (DateTime.Compare(DatumExpirace, DateTime.Now) < 0)
								{
									if (souborProDotaciSoubor)
									{
										AvMessageBox.Show("Soubor " + soubor0 + " nelze otevřít.\n\r"
											+ "Platnost souboru je do " + DatumExpirace.ToString(), "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
										return retVal;
									}
								}
								// A grant title file is kept as the matrix file rather than the
								// working file, so a later save asks for a new file name.
								if (souborProDotaciSoubor)
								{
									this.SouborPracovni = null;
									this.souborMatriceDT = soubor0;
  								}
								retVal = 0;
							}
							else
							{
								AvMessageBox.Show("Soubor " + soubor0 + " není platný pro " + typProjektu,
									"Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							}
						}
					}
					else
					{
						AvMessageBox.Show("Soubor " + soubor0 + " není platný pro " + typProjektu,
							"Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
				}
				else
				{
					AvMessageBox.Show("Soubor " + soubor0 + " není platný pro " + typProjektu,
						"Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			catch (Exception exc)
			{
				AvMessageBox.Show("Soubor " + soubor0 + " nelze otevřít nebo není platný pro " + typProjektu + ".\n\r" + exc.Message,
					"Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}

			// This post-processing runs only for an accepted file.
			if (dss != null && retVal == 0)
			{
                if (verze.CompareTo("1.0.1.6") == 0)
                {
                    if (dss[1].Tables["_eProjekt"].Columns.Contains("rezervaUni2"))
                    {
                        dss[1].Tables["_eProjekt"].Columns["rezervaUni2"].ColumnName = "cRSPKodyUcel_id";
                    }
                }
							
				this.dsCiselniky = dss[0];
				this.dsProjektu  = dss[1];

				if (dss[1].Tables.Contains("Options"))
				{
					// VratTabulku reads from the data set just stored only when KamUkladamData is
					// Soubor; in any other mode it queries the database instead.
					this.options.ZpracujDT(this.VratTabulku("Options"));
				}
				// Empty IDs get fresh GUIDs, and then the project row and the participant row are
				// linked to each other both ways. Only row 0 of each table is used, so each table
				// must have at least one row.
				if (this.dsProjektu.Tables["_eProjekt"].Rows[0]["ID"].ToString() == string.Empty)
				{
					this.dsProjektu.Tables["_eProjekt"].Rows[0]["ID"] = Guid.NewGuid();
				}
				if (this.dsProjektu.Tables["_eProjektUcastnik"].Rows[0]["ID"].ToString() == string.Empty)
				{
					this.dsProjektu.Tables["_eProjektUcastnik"].Rows[0]["ID"] = Guid.NewGuid();
				}
				this.dsProjektu.Tables["_eProjektUcastnik"].Rows[0]["eProjekt_ID"] = this.dsProjektu.Tables["_eProjekt"].Rows[0]["ID"];
				this.dsProjektu.Tables["_eProjekt"].Rows[0]["eProjektUcastnik_ID"] = this.dsProjektu.Tables["_eProjektUcastnik"].Rows[0]["ID"];
			
				// In the form application the year comes from the file; otherwise caMain.Rok keeps
				// its value, and in either case kapitolaRok copies it.
				if (CYVETOAplication.Instance.BezimJakoFormular())
				{
					caMain.Rok = Convert.ToInt32(this.dsProjektu.Tables["_eProjekt"].Rows[0]["rok"]);
				}

				this.kapitolaRok = caMain.Rok;
			}
			return retVal;
		}

		#endregion pracSesouborama

		#region komunikace

			/// <summary>
			/// Null until it is set; UlozData sets it in copy mode, and readers treat null as no
			/// project.
			/// </summary>
			public DBGuid eProjektID
			{
				get	{return projektID;}
				set {projektID = value;}
			}
			public DBGuid eProjektUcastnikID
			{
				get	{return projektUcastnikID;}
				set {projektUcastnikID = value;}
			}

			/// <summary>
			/// Builds a cProjekt or cProjektUcastnik for the current session and fills it by
			/// storage target. Databaze loads it by the stored ID, but only when that ID is set.
			/// Soubor fills its properties from the table in DsProjektu that has the object's SQL
			/// name. Webservice, for cProjekt only, returns the object kept from the last web save.
			/// Any other T throws.
			/// </summary>
			public virtual T Nacti<T>() where T : class
			{
				if (typeof(T) == typeof(cProjekt))
				{
				cProjekt projekt = new cProjekt(Session.Current.ID);
				if (!this.projektID.IsNull)	
				{
					if (this.KamUkladamData == KamSDatyEnum.Databaze)
					{
						projekt = (cProjekt)projekt.ClientLoad(this.projektID.ToString());
					}
				}
				if (this.KamUkladamData == KamSDatyEnum.Soubor)
				{
					projekt.NastavPropertyDleSouboru(this.vratTabulku(projekt.SQLObjectName, this.DsProjektu));
				}
				if (this.KamUkladamData == KamSDatyEnum.Webservice)
				{
					projekt = this.projektSchovanyZWebu;
				}
				return projekt as T;
				}
				else if (typeof(T) == typeof(cProjektUcastnik))
				{
					CYVETO.EDS.Akce.cProjektUcastnik ucastnik = new CYVETO.EDS.Akce.cProjektUcastnik(Session.Current.ID);
					if (!this.projektUcastnikID.IsNull)
					{
						if (this.KamUkladamData == KamSDatyEnum.Databaze)
						{
							ucastnik = (CYVETO.EDS.Akce.cProjektUcastnik)ucastnik.ClientLoad(this.projektUcastnikID.ToString());
						}
					}
					if (this.KamUkladamData == KamSDatyEnum.Soubor)
					{
						ucastnik.NastavPropertyDleSouboru(vratTabulku(ucastnik.SQLObjectName, this.DsProjektu));
					}
					return ucastnik as T;
				}
				throw new Exception("Tento typ neumím zpracovat");
			}

			/// <summary>
			/// In file mode this is a name lookup in DsProjektu. Otherwise it is a database read
			/// filtered to rows whose eProjekt_ID equals the stored project ID, or an empty GUID
			/// string when no ID is set.
			/// </summary>
			public DataTable VratTabulku(string jmenoProcky)
			{
				string projektID;
				Guid emptyGuid;
				emptyGuid = (Guid.Empty);
				projektID = emptyGuid.ToString();
				if (!this.projektID.IsNull)
				{
					projektID = this.projektID.ToString();
				}
				if (this.KamUkladamData == KamSDatyEnum.Soubor)
				{
					return vratTabulku(jmenoProcky, this.DsProjektu);
				}
				else
				{
					return IsDataComunication.GetTable(jmenoProcky, Session.Current.ID , "eProjekt_ID ='" + projektID + "'");
				}
			}

			/// <summary>
			/// Always reads from the code-list data set, whatever the storage target, so a file
			/// must have been opened or NaplnitEDS called first.
			/// </summary>
			public DataTable VratTabulkuCiselniku(string IDProCache)
			{
				return vratTabulku(IDProCache, this.dsCiselniky);
			}

			/// <summary>
			/// Finds the first table whose name matches exactly and case-sensitively, and throws
			/// when no table has that name; a null ds throws before the search starts.
			/// </summary>
			private DataTable vratTabulku(string jmenoProcky, DataSet ds)
			{
				int j = -1;
				for (int i = 0; i < ds.Tables.Count; i++)
				{
					if (string.Compare(ds.Tables[i].TableName, jmenoProcky) == 0)
					{
						j = i;
						break;
					}
				}
				if (j == -1)
				{
					throw new Exception(" nenašla se tabulka " + jmenoProcky + " v datasetu " + ds.DataSetName);
				}
				return ds.Tables[j];
			}

			/// <summary>
			/// Same as the overload below with a year of 0.
			/// </summary>
			public CYVETO.EDS.Akce.NH_DT_DT_Int_Int_Int_Int VratTabulkyBilance()
			{
				return VratTabulkyBilance(0);
			}

			/// <summary>
			/// In file mode it takes BilanceI and BilanceN from DsProjektu and reads the year
			/// ranges from their minRok and maxRok extended properties, which NaplnitDSProjektu
			/// writes; a missing property becomes 0, as Convert.ToInt32 turns a null object into 0.
			/// In other modes the proxy is asked, and only that path uses rokProPrazdnouBilanci.
			/// </summary>
			public CYVETO.EDS.Akce.NH_DT_DT_Int_Int_Int_Int VratTabulkyBilance(int rokProPrazdnouBilanci)
			{
				string projektID;
				Guid test_Guid;
				CYVETO.EDS.Akce.NH_DT_DT_Int_Int_Int_Int nh;
				
				test_Guid = Guid.Empty;
				projektID = test_Guid.ToString();
				if (!this.projektID.IsNull)
				{
					projektID = this.projektID.ToString();
				}
				nh = new CYVETO.EDS.Akce.NH_DT_DT_Int_Int_Int_Int();

				if (this.KamUkladamData == KamSDatyEnum.Soubor)
				{
					nh.RetDataTableI = vratTabulku("BilanceI", this.DsProjektu);
					nh.RetDataTableN = vratTabulku("BilanceN", this.DsProjektu);
					nh.MinRokInvest = Convert.ToInt32(nh.RetDataTableI.ExtendedProperties[KlicovaSlovaEDS.minRok.ToString()]);
					nh.MaxRokInvest = Convert.ToInt32(nh.RetDataTableI.ExtendedProperties[KlicovaSlovaEDS.maxRok.ToString()]);
					nh.MinRokNeInvest = Convert.ToInt32(nh.RetDataTableN.ExtendedProperties[KlicovaSlovaEDS.minRok.ToString()]);
					nh.MaxRokNeInvest = Convert.ToInt32(nh.RetDataTableN.ExtendedProperties[KlicovaSlovaEDS.maxRok.ToString()]);
				}
				else
				{
					nh = CYVETO.EDS.Akce.cBilanceGridSingle_Proxy.NactiData(Session.Current.ID , projektID, null, rokProPrazdnouBilanci);			
				}

				return nh;
			} 

        /// <summary>
        /// Uloží data do DB nebo na web
        /// </summary>
        public string UlozData(CYVETO.EDS.Akce.cProjekt projekt, CYVETO.EDS.Akce.cProjektUcastnik ucastnik, DataTable investTable, DataTable neinvestTable, int ai_minRokI, int ai_maxRokI, int ai_minRokN,int ai_maxRokN, DataTable harmonogramTable, DataTable parametryTable, DataTable cileTable, DataTable indikatoryTable, DataTable poznamkyTable)
        {
				string hlaska = "";
				// A fresh GUID is made on every call, but it is used only when the rows are
				// re-keyed below.
				Guid projektID = Guid.NewGuid();
				// Copy mode gives the project this new ID, while repair mode keeps the current
				// eProjektID and re-keys the rows under it. Both reset the two objects, give the
				// participant a new ID and mark every child row as added with a new id, so the
				// target stores all of them as new records.
				if (ulozaKopiruj || this.OpravIdeckaPoChybeKoporovani)
				{
					projekt.Reset();
					ucastnik.Reset();
					if (ulozaKopiruj)
					{
						this.eProjektID = (DBGuid)projektID;
					}
					else
					{
						DBGuid dbg = this.eProjektID;
						projektID = dbg.ToGuid();
					}
					// Copy mode applies to one save only; the repair flag stays set.
					ulozaKopiruj = false;
					projekt.ID = this.eProjektID.ToString();
					ucastnik.EProjekt_ID = this.eProjektID;
					ucastnik.ID = Guid.NewGuid().ToString();
					projekt.EProjektUcastnik_ID = (DBGuid)ucastnik.ID;
					if (harmonogramTable != null)
					{
						foreach (DataRow row in harmonogramTable.Rows)
						{
							row["eProjekt_ID"] = projektID;
							row["id"] = Guid.NewGuid();
							// SetAdded needs an unchanged row, so AcceptChanges comes first and
							// the row then ends up Added whatever its earlier state was.
							row.AcceptChanges();
							row.SetAdded();
						}
					}
					if (parametryTable != null)
					{
						foreach (DataRow row in parametryTable.Rows)
						{
							row["eProjekt_ID"] = projektID;
							row["id"] = Guid.NewGuid();
							row.AcceptChanges();
							row.SetAdded();

						}
					}
					if (cileTable != null)
					{
						foreach (DataRow row in cileTable.Rows)
						{
							row["eProjekt_ID"] = projektID;
							row["id"] = Guid.NewGuid();
							row.AcceptChanges();
							row.SetAdded();

						}
					}
					if (indikatoryTable != null)
					{
						foreach (DataRow row in indikatoryTable.Rows)
						{
							row["eProjekt_ID"] = projektID;
							row["id"] = Guid.NewGuid();
							row.AcceptChanges();
							row.SetAdded();

						}
					}
					if (poznamkyTable != null)
					{
						foreach (DataRow row in poznamkyTable.Rows)
						{
							row["eProjekt_ID"] = projektID;
							row["id"] = Guid.NewGuid();
							row.AcceptChanges();
							row.SetAdded();

						}
					}
					// Balance rows keep their own eProjekt_ID values; only their id and their IDR
					// year ids are replaced.
					if (investTable != null)
					{
						foreach (DataRow row in investTable.Rows)
						{
							row["id"] = Guid.NewGuid();
							row.AcceptChanges();
							row.SetAdded();
						}
						vynulujIDbilanceRoky(investTable);
					}
					if (neinvestTable != null)
					{
						foreach (DataRow row in neinvestTable.Rows)
						{
							row["id"] = Guid.NewGuid();
							row.AcceptChanges();
							row.SetAdded();
						}
						vynulujIDbilanceRoky(neinvestTable);
					}
				}
				// In the form application every balance row gets editkodRadku 'N' before the save,
				// whatever the storage target.
				if (CYVETOAplication.Instance.BezimJakoFormular())
				{
					if (neinvestTable != null)
					{
						foreach (DataRow row in neinvestTable.Rows)
						{
							row["editkodRadku"] = "N";
						}
					}
					if (investTable != null)
					{
						foreach (DataRow row in investTable.Rows)
						{
							row["editkodRadku"] = "N";
						}
					}
				}

				// A database save returns the proxy's message, a file save returns the project ID
				// after writing, and a web save returns the server's message.
				switch (this.KamUkladamData)
				{
					case KamSDatyEnum.Databaze:
						hlaska = CYVETO.EDS.Akce.cProjektSingle_Proxy.UlozData(Session.Current.ID , eProjektID, projekt, ucastnik, investTable, neinvestTable, ai_minRokI, ai_maxRokI, ai_minRokN, ai_maxRokN, harmonogramTable, parametryTable, cileTable, indikatoryTable, poznamkyTable, false);
						break;
					case KamSDatyEnum.Soubor:
						if (this.dsCiselniky == null)
						{
							throw new OnlyMessageBoxException("Není naplněn dataset číselníku. Pro vytvožení souboru je třeba volat funkci NaplnitEDS");
						}
						NaplnitDSProjektu(projekt, ucastnik, investTable, neinvestTable, ai_minRokI, ai_maxRokI, ai_minRokN, ai_maxRokN, harmonogramTable, parametryTable, cileTable, indikatoryTable, poznamkyTable, this.JeToProjektNeboCerpani);
						hlaska = projekt.ID;
						// Writes to SouborPracovni or asks for a name first; the project ID is
						// returned even when that dialog is cancelled.
						UlozitDataDoSouboru();
						break;
					case KamSDatyEnum.Webservice:
						hlaska = this.supNaWeb(projekt, ucastnik, investTable, neinvestTable, ai_minRokI, ai_maxRokI, ai_minRokN, ai_maxRokN, harmonogramTable, parametryTable, cileTable, indikatoryTable, poznamkyTable, this.JeToProjektNeboCerpani);
						break;
				}
				return hlaska;
			
		}

		/// <summary>
		/// Gives a new GUID to each non-empty cell in every column whose name starts with IDR,
		/// while empty or DBNull cells stay empty. For example, a row with IDR1 set and IDR2 DBNull
		/// gets a new GUID in IDR1 only.
		/// </summary>
		private void vynulujIDbilanceRoky(DataTable dt)
		{
			foreach (DataColumn col in dt.Columns)
			{
				if (col.ColumnName.StartsWith("IDR"))
				{
					foreach (DataRow row in dt.Rows)
					{
						if (row[col].ToString().Length > 0)
						{
							row[col] = Guid.NewGuid();
						}
					}
				}
			}
		}

		/// <summary>
		/// Allows remoting for the call and forbids it again in finally, even when an exception is
		/// thrown. It saves only when DejStav returns an empty value or E0; any other state gives a
		/// message naming the state and keeps the unsent project as the web copy. When an exception
		/// leaves the try, the logout call is skipped.
		/// </summary>
		private string supNaWeb(CYVETO.EDS.Akce.cProjekt projekt, CYVETO.EDS.Akce.cProjektUcastnik ucastnik, DataTable investTable, DataTable neinvestTable, int ai_minRokI, int ai_maxRokI, int ai_minRokN,int ai_maxRokN, DataTable harmonogramTable, DataTable parametryTable, DataTable cileTable, DataTable indikatoryTable, DataTable poznamkyTable, KlicovaSlovaEDS coUkladam)
		{
			string hlaska = "";
			AvTrace.ZakazatRemoting = false;

			try
			{
				cCallAppServer.LoginAppServer();
				hlaska = CYVETO.EDS.Akce.cProjektSingle_Proxy.DejStav(Session.Current.ID , eProjektID.ToString(),false);
				if (string.IsNullOrEmpty(hlaska) || (string.Compare(hlaska, "E0") == 0))
				{
					DBString cisloEDS = projekt.CisloEDS;
					if (!cisloEDS.IsNull)
					{
						// A 6-character number is sent as null, and a number of 10 or more
						// characters is kept.
						if (projekt.CisloEDS.Length < 10)
						{
							projekt.CisloEDS = null;
						}
					}
					CYVETO.EDS.Akce.NH_Projekt nh = CYVETO.EDS.Akce.cProjektSingle_Proxy.UlozDataZWebu(Session.Current.ID , eProjektID, projekt, ucastnik, investTable, neinvestTable, ai_minRokI, ai_maxRokI, ai_minRokN, ai_maxRokN, harmonogramTable, parametryTable, cileTable, indikatoryTable, poznamkyTable);
					hlaska = nh.Hlaska;
					this.projektSchovanyZWebu = nh.Projekt;
				}
				else
				{
					hlaska = "Projekt je ve stavu " + hlaska + " a už není možné jeho uložení na web.";
					this.projektSchovanyZWebu = projekt;
				}
				cCallAppServer.OdhlasSe();
			}
			catch(NeprihlasenoException)
			{
				throw;
			}
			finally
			{
				AvTrace.ZakazatRemoting = true;
			}
			return hlaska;
		}

		/// <summary>
		/// Allows remoting, logs in, returns the server's test message, logs out and forbids
		/// remoting again.
		/// </summary>
		public string TestSpojeni()
		{
			string hlaska = "";
			AvTrace.ZakazatRemoting = false;

			cCallAppServer.LoginAppServer();
			hlaska = CYVETO.EDS.Akce.cProjektSingle_Proxy.TestSpojeni();
			cCallAppServer.OdhlasSe();
			AvTrace.ZakazatRemoting = true;
			return hlaska;
		}

		/// <summary>
		/// Same sequence as TestSpojeni; passes true as the last argument, where supNaWeb passes
		/// false.
		/// </summary>
		public string DejStav(string ID)
		{
			string hlaska = "";
			AvTrace.ZakazatRemoting = false;

			cCallAppServer.LoginAppServer();
			hlaska = CYVETO.EDS.Akce.cProjektSingle_Proxy.DejStav(Session.Current.ID , ID, true);
			cCallAppServer.OdhlasSe();
			AvTrace.ZakazatRemoting = true;
			return hlaska;
		}

		/// <summary>
		/// Writes the code lists and the project data as one pair to SouborPracovni. With no path
		/// set it asks for one first, and a cancelled dialog stops without writing.
		/// </summary>
		public void UlozitDataDoSouboru()
		{
			DataSet[] dss = new DataSet[2];
			dss[0] = this.DsCiselniky;
			dss[1] = this.DsProjektu;
			if (String.IsNullOrEmpty(this.SouborPracovni))
			{
				if(!this.vyberSouborProUlozeni(ref souborPracovni))
				{
					return;
				}
				// The test is made in lower case, so 'x.DotacniTitul.EDS' is refused in any
				// capitalization, which keeps grant title files from being overwritten by a
				// project save.
				if (souborPracovni.ToLower().Contains(".dotacnititul."))
				{
					AvMessageBox.Show("Jméno souboru " + souborPracovni + " nesmí obsahovat '.DotacniTitul.'",
						"Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
			}
			if (!String.IsNullOrEmpty(souborPracovni))
			{
				cFileDataEDS.UlozitDDS(this.SouborPracovni, dss);
			}
		}

		/// <summary>
		/// Číselníky formuláře: IDProCache číselníku (pod tímto jménem je bez databáze čte
		/// DataFromcDataFormu) a objekt, ze kterého se v EDS načítá.
		/// </summary>
		private static readonly string[,] ciselnikyFormulare = {
			{"_eKodyTypuProjektuVazba", "_eKodyTypuProjektuVazbaDD"},
			{"_eKodyPrioritaProjektu", "_eKodyPrioritaProjektuDD"},
			{"_eKodyKa", "_eKodyKaDD"},
			{"_eKodyFunkceStatu", "_eKodyFunkceStatuDD"},
			{"_eKodyCinnost", "_eKodyCinnostDD"},
			{"_eRSPKodyUcel", "_eRSPKodyUcelDD"},
			{"_eKodyOdvetvoveTrideni", "_eKodyOdvetvoveTrideniDD"},
			{"_eKodySkp", "_eKodySkpDD"},
			{"_eKodyUzemi", "_eKodyUzemiDD"},
			{"_ePSC", "_ePSCDD"},
			{"cCiselnikStat", "cCiselnikStat"},
			{"_mena", "cmena"}};

		/// <summary>
		/// Naplní z databáze EDS dataset číselníků, který soubor nese pro formulář (UlozData do
		/// souboru ho vyžaduje).
		/// </summary>
		public void NaplnitEDS()
		{
			// Each table is read under the second name of its pair, renamed to the first and
			// added, so _eKodyKaDD is stored as _eKodyKa; the new set replaces any earlier one.
			DataSet ds = new DataSet("Ciselniky");
			for (int i = 0; i < ciselnikyFormulare.GetLength(0); i++)
			{
				DataTable dt = IsDataComunication.GetTable(ciselnikyFormulare[i, 1], Session.Current.ID);
				dt.TableName = ciselnikyFormulare[i, 0];
				// A copy is added because a DataTable can belong to only one data set, and the
				// fetched one may already belong to another.
				ds.Tables.Add(dt.Copy());
			}
			this.dsCiselniky = ds;
		}

		/// <summary>
		/// Any table, and the participant, passed as null is taken as a copy of the currently
		/// loaded one. The whole project data set is rebuilt and replaces DsProjektu, and the
		/// header keys written here are the ones jeSouborVPoradku checks.
		/// </summary>
		public void NaplnitDSProjektu(CYVETO.EDS.Akce.cProjekt projekt, CYVETO.EDS.Akce.cProjektUcastnik ucastnik, DataTable investTable, DataTable neinvestTable, int ai_minRokI, int ai_maxRokI, int ai_minRokN, int ai_maxRokN, DataTable harmonogramTable, DataTable parametryTable, DataTable cileTable, DataTable indikatoryTable, DataTable poznamkyTable, KlicovaSlovaEDS coUkladam)
		{
			
			#region naplnDT

			// The default values come from Nacti and VratTabulku, so they follow the storage
			// target; copies are used so the loaded tables stay untouched.
			if (ucastnik == null)
			{
				ucastnik = this.Nacti<CYVETO.EDS.Akce.cProjektUcastnik>();
			}
			if (investTable == null) 
			{
				investTable = this.VratTabulku("BilanceI").Copy();
			}
			if (neinvestTable == null) 
			{
				neinvestTable = this.VratTabulku("BilanceN").Copy();
			}
			if (harmonogramTable == null) 
			{
				harmonogramTable = this.VratTabulku("_eHarmonogramGrid").Copy();
			}
			if (parametryTable == null) 
			{
				parametryTable = this.VratTabulku("_eParametr").Copy();
			}
			if (cileTable == null) 
			{
				cileTable = this.VratTabulku("_eCil").Copy();
			}
			if (indikatoryTable == null) 
			{
				indikatoryTable = this.VratTabulku("_eIndikator").Copy();
			}
			if (poznamkyTable == null) 
			{
				poznamkyTable = this.VratTabulku("_ePoznamka").Copy();
			}

			#endregion naplnDT

			#region pojmenovaniTabulek

			// The names are fixed so that VratTabulku, VratTabulkyBilance and Nacti find the
			// tables by name after the file is reopened.
			investTable.TableName = "BilanceI";
			neinvestTable.TableName = "BilanceN";
			harmonogramTable.TableName = "_eHarmonogramGrid";
			parametryTable.TableName = "_eParametr";
			cileTable.TableName = "_eCil";
			indikatoryTable.TableName = "_eIndikator";
			poznamkyTable.TableName = "_ePoznamka";

			#endregion pojmenovaniTabulek

			DataSet ds = new DataSet("DataProjektu");

			#region prudiloSemRiditSakrySnadneBiful
			// Projekt and ProjektCerpani pass a copy of the currently loaded header table through
			// the object, while DotacniTitul and the two export kinds ask the proxy; any other
			// kind adds no header tables.
			switch (coUkladam)
			{
				case KlicovaSlovaEDS.DotacniTitul:
					ds.Tables.Add(cProjektSingle_Proxy.GetDataProUlozeniDoSouboru(projekt).RetDataTable);
					ds.Tables.Add(cProjektSingle_Proxy.GetDataProUlozeniDoSouboru(ucastnik).RetDataTable);
					
					break;

				case KlicovaSlovaEDS.Projekt:
				case KlicovaSlovaEDS.ProjektCerpani:
					ds.Tables.Add(projekt.GetDataProUlozeniDoSouboru(this.VratTabulku(projekt.SQLObjectName).Copy()));
					ds.Tables.Add(ucastnik.GetDataProUlozeniDoSouboru(this.VratTabulku(ucastnik.SQLObjectName).Copy()));
					break;
				case KlicovaSlovaEDS.ProjektExport:
				case KlicovaSlovaEDS.ProjektCerpaniExport:
					ds.Tables.Add(cProjektSingle_Proxy.GetDataProUlozeniDoSouboru(projekt).RetDataTable);
					ds.Tables.Add(cProjektSingle_Proxy.GetDataProUlozeniDoSouboru(ucastnik).RetDataTable);
					break;
			}
			// The year range is kept in extended properties that VratTabulkyBilance reads back;
			// Clear stops Add from throwing on keys left over from an earlier save of the same
			// table.
			investTable.ExtendedProperties.Clear();
			investTable.ExtendedProperties.Add(KlicovaSlovaEDS.minRok.ToString(), ai_minRokI);
			investTable.ExtendedProperties.Add(KlicovaSlovaEDS.maxRok.ToString(), ai_maxRokI);
			// Copies are added because the caller's tables may already belong to another data set.
			ds.Tables.Add(investTable.Copy());
			neinvestTable.ExtendedProperties.Clear();
			neinvestTable.ExtendedProperties.Add(KlicovaSlovaEDS.minRok.ToString(), ai_minRokN);
			neinvestTable.ExtendedProperties.Add(KlicovaSlovaEDS.maxRok.ToString(), ai_maxRokN);
			ds.Tables.Add(neinvestTable.Copy());
			ds.Tables.Add(harmonogramTable.Copy());
			ds.Tables.Add(parametryTable.Copy());
			ds.Tables.Add(cileTable.Copy());			
			ds.Tables.Add(indikatoryTable.Copy());
			ds.Tables.Add(poznamkyTable.Copy());

			// The options travel as one more table, which jeSouborVPoradku passes back to options
			// when the file is opened.
			ds.Tables.Add(options.VratDT());

			if (CYVETOAplication.Instance.ApplicationIdentifier == CYVETOAplication.ApplicationIdentifierEnum.EDS 
				|| CYVETOAplication.Instance.ApplicationIdentifier == CYVETOAplication.ApplicationIdentifierEnum.EDSCR )
			{
				ds.ExtendedProperties.Add(KlicovaSlovaEDS.projektEDS.ToString(), "E");
			}
			else
			{
				// the letter jeSouborVPoradku checks on opening: the first of the identifier (EDSForm "E", SMVS "S")
				ds.ExtendedProperties.Add(KlicovaSlovaEDS.projektEDS.ToString(), CYVETOAplication.Instance.ApplicationIdentifier.ToString().Substring(0, 1));
			}
			// DatumExpirace is written from the current property value and read back by
			// jeSouborVPoradku, which refuses expired grant title files.
			ds.ExtendedProperties.Add(KlicovaSlovaEDS.DatumExportu.ToString(), DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
			ds.ExtendedProperties.Add(KlicovaSlovaEDS.Verze.ToString(), VerzeDatovehoSouboru);
			ds.ExtendedProperties.Add(KlicovaSlovaEDS.DatumExpirace.ToString(), DatumExpirace.ToString("yyyy/MM/dd HH:mm:ss"));
			// Export kinds are stored as their plain kinds, so a reopened file's Obsah reads
			// Projekt or ProjektCerpani.
			if (coUkladam == KlicovaSlovaEDS.ProjektExport)
			{
				coUkladam = KlicovaSlovaEDS.Projekt;
			}
			if (coUkladam == KlicovaSlovaEDS.ProjektCerpaniExport)
			{
				coUkladam = KlicovaSlovaEDS.ProjektCerpani;
			}
			ds.ExtendedProperties.Add(KlicovaSlovaEDS.Obsah.ToString(), coUkladam.ToString());
			// These defaults are restored from the header when the file is opened, and they are
			// parsed there with new Guid, so they must be GUID strings.
			ds.ExtendedProperties.Add(KlicovaSlovaEDS.DefaultStat_ID.ToString(), caMain.DefaultStat_ID);
			ds.ExtendedProperties.Add(KlicovaSlovaEDS.DefaultMena_ID.ToString(), caMain.DefaultMena_ID);
			ds.ExtendedProperties.Add(KlicovaSlovaEDS.PovinnostBilance.ToString(), this.PovinnostBilance);
			ds.ExtendedProperties.Add(KlicovaSlovaEDS.PovinnostHarmonogram.ToString(), this.PovinnostHarmonogram);
			ds.ExtendedProperties.Add(KlicovaSlovaEDS.PovinnostParametry.ToString(), this.PovinnostParametry);
			ds.ExtendedProperties.Add(KlicovaSlovaEDS.PovinnostIndikatory.ToString(), this.PovinnostIndikatory);

			// DsProjektu is replaced as a whole; DsCiselniky is left as it is.
			this.DsProjektu = ds;
			
			#endregion prudiloSemRiditSakrySnadneBiful
        }

			/// <summary>
			/// Unlike OtevriSouborProjektu, it asks only once, keeps nothing but
			/// JeToProjektNeboCerpani, and returns the two data sets to the caller. It shows a
			/// message and returns null when Verze is missing or differs at all (no older version
			/// is accepted), or when Obsah is missing or is anything other than ProjektCerpani. It
			/// returns null when the dialog is cancelled, and read errors propagate.
			/// </summary>
			public DataSet[] OtevriSouborCerpani()
			{
				string soubor = null;
				DataSet[] dss = null;
				if (vyberSouborCerpani(ref soubor))
				{
					if (!Path.IsPathRooted(soubor))
					{
						soubor = Path.GetFullPath(soubor);
					}
					try
					{
						dss = cFileDataEDS.NacistDDS(soubor, 2);
						if (!dss[1].ExtendedProperties.ContainsKey(KlicovaSlovaEDS.Verze.ToString()))
						{
							AvMessageBox.Show("Soubor " + soubor + " je blbej.\n\rNeobsahuje verzi",
								"Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return null;
						}
						if (dss[1].ExtendedProperties[KlicovaSlovaEDS.Verze.ToString()].ToString().CompareTo(VerzeDatovehoSouboru) != 0)
						{
							AvMessageBox.Show("Soubor " + soubor + " nelze otevřít.\n\r"
								+ "Verze souboru: " + dss[1].ExtendedProperties[KlicovaSlovaEDS.Verze.ToString()].ToString() + "\n\r"
								+ "Požadovaná verze: " + VerzeDatovehoSouboru,
								"Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return null;
						}
						if (!dss[1].ExtendedProperties.ContainsKey(KlicovaSlovaEDS.Obsah.ToString()))
						{
							AvMessageBox.Show("Soubor " + soubor + " nemá klíčoví slovo obsah",
								"Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return null;
						}
						else if (dss[1].ExtendedProperties[KlicovaSlovaEDS.Obsah.ToString()].ToString().CompareTo(KlicovaSlovaEDS.ProjektCerpani.ToString()) == 0)
						{
							this.JeToProjektNeboCerpani = KlicovaSlovaEDS.ProjektCerpani;
						}
						else
						{
							AvMessageBox.Show("Soubor " + soubor + " nemá klíčoví slovo obsah",
								"Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return null;
						}
					}
					catch
					{
						throw;
					}
				}
				return dss;
			}

			/// <summary>
			/// Same as vyberSoubor but filtered to draw-down files. Only EDS and EDSCR get the
			/// .Cerpani.EDS filter; any other identifier gets .Cerpani.SMVS.
			/// </summary>
			private bool vyberSouborCerpani(ref string soubor)
			{
				bool retVal = false;
				if (String.IsNullOrEmpty(soubor) || !File.Exists(soubor))
				{
					OpenFileDialog openFileDialog = new OpenFileDialog();
					openFileDialog.RestoreDirectory = true;
					openFileDialog.CheckFileExists = true;
					if (CYVETOAplication.Instance.ApplicationIdentifier == CYVETOAplication.ApplicationIdentifierEnum.EDS
						|| CYVETOAplication.Instance.ApplicationIdentifier == CYVETOAplication.ApplicationIdentifierEnum.EDSCR)
					{
						openFileDialog.Title = "Výběr souboru čerpání EDS";
						openFileDialog.DefaultExt = ".EDS";
						openFileDialog.Filter = "Čerpání EDS (*.Cerpani.EDS)|*.Cerpani.EDS";
					}
					else
					{
						openFileDialog.Title = "Výběr souboru čerpání SMVS";
						openFileDialog.DefaultExt = ".SMVS";
						openFileDialog.Filter = "Čerpání SMVS (*.Cerpani.SMVS)|*.Cerpani.SMVS";
					}
					
					if (openFileDialog.ShowDialog() == DialogResult.OK)
					{ 
						soubor = openFileDialog.FileName;
						retVal = true;
					}

				}
				else
				{
					retVal = true;
				}

				return retVal;
			}
		#endregion kumunikace
	}
}
