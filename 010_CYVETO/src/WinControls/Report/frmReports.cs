/*
 * Hosts a report inside a tabbed form: PrepareTabsAndForms takes a report definition and rebuilds
 * the filter, sort and preview tabs it calls for. It also fills the definition's formula fields
 * from the current session and creates either a Crystal Reports or a browser preview window.
 * Selecting the preview tab validates the filter form and merges its parameters, sort order and
 * formula fields into the definition. It then runs loadAndFinishReportThread on a worker thread or
 * the UI thread, which hands the built report to placniToTamVInvoke on the UI thread. Loading
 * state lives in probihaNacitani and is changed only through nastavProbihaNacitaniDat, which
 * updates the cursor and the title and can abort the loader and kill its SQL process. Switching to
 * another tab or closing the form releases the report document, the data and the temporary report
 * file.
 */
namespace CYVETO.WinControls.Report
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.Data;
	using CrystalDecisions.CrystalReports.Engine;
	using CrystalDecisions.Shared;

	using CYVETO.Sestavy;
	using CYVETO.CYVETOFramework;
	using CYVETO.WinControls.Basic;
	using CYVETO.WinControls.BasicForms;
	using CYVETO.WinControls.Controls;
	using CYVETO.WinControls.Custom;
	using CYVETO.WinControls.Interfaces;
	using CYVETO.WinControls.Prizpusobeni;
	using Framework;
	using System.Windows.Forms;
	
	/// <summary>
	/// IOptionToXML is met by passing the save and read calls on to the controls inside the current
	/// filter form, not by storing anything on this form itself.
	/// </summary>
	public class frmReports : AvFormBasedOnUserControl, IDetailForm, CYVETO.CYVETOFramework.IOptionToXML
	{
		#region Designer
		/// <summary>
		/// Creates the tab control and the three pages but adds no page to avReportTab;
		/// PrepareTabsAndForms adds only the pages the definition needs. It also wires the
		/// tab-change handler and the closing handler that drive loading and cleanup.
		/// </summary>
		private void InitializeComponent()
		{
			this.avReportTab = new CYVETO.WinControls.Basic.AvTabControl();
			this.tabFilter = new System.Windows.Forms.TabPage();
			this.tabSort = new System.Windows.Forms.TabPage();
			this.tabReport = new System.Windows.Forms.TabPage();
			this.HorniPanel.SuspendLayout();
			// 
			// DolniPanel
			// 
			this.DolniPanel.BackColor = System.Drawing.SystemColors.Highlight;
			this.DolniPanel.Location = new System.Drawing.Point(0, 464);
			this.DolniPanel.Name = "DolniPanel";
			this.DolniPanel.Size = new System.Drawing.Size(808, 8);
			// 
			// HorniPanel
			// 
			this.HorniPanel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.HorniPanel.Controls.Add(this.avReportTab);
			this.HorniPanel.Name = "HorniPanel";
			this.HorniPanel.Size = new System.Drawing.Size(808, 464);
			// 
			// avReportTab
			// 
			this.avReportTab.Alignment = System.Windows.Forms.TabAlignment.Bottom;
			this.avReportTab.Dock = System.Windows.Forms.DockStyle.Fill;
			this.avReportTab.Location = new System.Drawing.Point(0, 0);
			this.avReportTab.Name = "avReportTab";
			this.avReportTab.SelectedIndex = 0;
			this.avReportTab.Size = new System.Drawing.Size(808, 464);
			this.avReportTab.TabIndex = 0;
			this.avReportTab.SelectedIndexChanged += new System.EventHandler(this.AvReportTab_SelectedIndexChanged);
			// 
			// tabFilter
			// 
			this.tabFilter.Location = new System.Drawing.Point(4, 4);
			this.tabFilter.Name = "tabFilter";
			this.tabFilter.Size = new System.Drawing.Size(800, 406);
			this.tabFilter.TabIndex = 0;
			this.tabFilter.Text = "Výběrová kritéria";
			// 
			// tabSort
			// 
			this.tabSort.Location = new System.Drawing.Point(4, 4);
			this.tabSort.Name = "tabSort";
			this.tabSort.Size = new System.Drawing.Size(800, 406);
			this.tabSort.TabIndex = 1;
			this.tabSort.Text = "Třídící kritéria";
			// 
			// tabReport
			// 
			this.tabReport.Location = new System.Drawing.Point(4, 4);
			this.tabReport.Name = "tabReport";
			this.tabReport.Size = new System.Drawing.Size(800, 406);
			this.tabReport.TabIndex = 2;
			this.tabReport.Text = "Náhled";
			// 
			// frmReports
			// 
			this.Name = "frmReports";
			this.Size = new System.Drawing.Size(900, 700);
			this.ClosingForm += new System.ComponentModel.CancelEventHandler(this.frmReports_ClosingForm);
			this.HorniPanel.ResumeLayout(false);

		}
		#endregion

		#region Variables
		private System.ComponentModel.Container components;

		/// <summary>
		/// komponenta TabControl na zalozky Filter a Report
		/// </summary>
		public AvTabControl avReportTab;
		/// <summary>
		/// prvni zalozka pro vyber kriterii preport
		/// </summary>
		private TabPage tabFilter;
		/// <summary>
		/// druha zalozka pro zoradeni reportu
		/// </summary>
		private TabPage tabSort;
		/// <summary>
		/// treti zalozka se zobrazenym reportem
		/// </summary>
		public TabPage tabReport;

		/// <summary>
		/// A new instance is made by each PrepareTabsAndForms that reaches the preview setup;
		/// prepateReport builds the report object through it and then reads back its data source,
		/// paper size and filter flag.
		/// </summary>
		private ReturnReport returnReport;
		/// <summary>
		/// firska procedura sestavy v kotre su ulozene zakladne parametre reportu
		/// </summary>
		private DefiniceSestavy definiceSestavy;
		/// <summary>
		/// dataSet ktory sa posiela do reportu
		/// </summary>
		private DataSet dataSource;

		/// <summary>
		/// Name of the file the preview wrote in ShowReport, kept so it can be deleted when the
		/// preview is rebuilt or the report tab is selected again.
		/// </summary>
		private string reportFileName;

		/// <summary>
		/// Hodnota nastavena pokial je vybrany filter na zobrazenie v reporte
		/// </summary>
		private bool isFilterOnReport;

		/// <summary>
		/// Objekt pre zobrazenie reportu
		/// </summary>
		private Object reportObject;
		/// <summary>
		/// okno pre zobrazenie reportu
		/// </summary>
		public Object FrmReportPreviewWindow;
		/// <summary>
		/// okno pre zoradenie reportu
		/// </summary>
		private frmSort frmSort;
		/// <summary>
		/// okno s vybrastymi kriteriami reportu
		/// </summary>
		public CYVETO.WinControls.Prizpusobeni.IfrmReportsSeVsemaVlastnostma frmFilter;

		/// <summary>
		/// Optional; when set, it is told through NastavRucneProbihaNacitaniDat each time the
		/// loading state actually changes.
		/// </summary>
		public CYVETO.WinControls.Agendy.AvTreeViewSCudly ObjectProZapinaniNacitani;

		/// <summary>
		/// Read only at the end of PrepareTabsAndForms, and only on the path where there is no
		/// filter form.
		/// </summary>
		private bool nastavAutomatVelikostOkna = true;
		/// <summary>
		/// Pokud true je okno nastaveno na automatickou velikost
		/// </summary>
		public bool NastavAutomatVelikostOkna 
		{
			get {return nastavAutomatVelikostOkna;}
			set {nastavAutomatVelikostOkna = value;}
		}
		/// <summary>
		/// Given to the constructor and may be null; used for the form title, for reading saved
		/// options and as the preview's agenda.
		/// </summary>
		private PraAgenda agenda;
		/// <summary>
		/// po ukonceni tlacit
		/// </summary>
		private EventHandler afterPrint = null;
		/// <summary>
		/// pred spustenim tlace
		/// </summary>
		private System.ComponentModel.CancelEventHandler beforePrint = null;
		/// <summary>
		/// string velkost strany otlacanej
		/// </summary>
		private string paperSize = "A4";
		/// <summary>
		/// true pokial je pouzity crystal reports
		/// </summary>
		private bool isCrystalReports = true;
		#endregion

		#region Constructors

		/// <summary>
		/// The agenda is kept for later use; no tab is shown until PrepareTabsAndForms is called.
		/// </summary>
		public frmReports(PraAgenda agenda)
		{
			InitializeComponent();
			this.agenda = agenda;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region InterfaceRegion

		#region IOptionToXML Members

		/// <summary>
		/// Does nothing without a filter form. PrepareTabsAndForms calls this first so the old
		/// filter's settings are stored before the filter form is replaced.
		/// </summary>
		public void SaveOptionToXML()
		{
			if (frmFilter != null)
				recSaveOptionToXML((System.Windows.Forms.Control)frmFilter, 0);
		}

		/// <summary>
		/// Called near the end of PrepareTabsAndForms, after the new filter form is in place, so
		/// its controls get back their stored settings.
		/// </summary>
		public void ReadOptionFromXML()
		{
			if (frmFilter != null)
				recReadOptionFromXML((System.Windows.Forms.Control)frmFilter, 0);
		}

		#endregion

		/// <summary>
		/// A control that implements IOptionToXML saves its own settings and is not searched
		/// further. Any other control is searched while uroven is below 4, so the walk starting at
		/// 0 reaches controls up to five levels below the filter form. An exception ends only the
		/// current level's loop; it is logged and the parent level goes on.
		/// </summary>
		private void recSaveOptionToXML(System.Windows.Forms.Control ctrl, int uroven)
		{
			try
			{
				foreach(System.Windows.Forms.Control c in ctrl.Controls)
				{
					if (c is IOptionToXML)
						((IOptionToXML)c).SaveOptionToXML();
					else if (uroven < 4)
						recSaveOptionToXML(c, uroven + 1);
				}
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
			}
		}

		/// <summary>
		/// Mirrors recSaveOptionToXML, with the same depth limit and the same error handling, but
		/// calls ReadOptionFromXML.
		/// </summary>
		private void recReadOptionFromXML(System.Windows.Forms.Control ctrl, int uroven)
		{
			try
			{
				foreach(System.Windows.Forms.Control c in ctrl.Controls)
				{
					if (c is IOptionToXML)
						((IOptionToXML)c).ReadOptionFromXML();
					else if (uroven < 4)
						recReadOptionFromXML(c, uroven + 1);
				}
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
			}
		}
		#region IDetailForm Members
		/// <summary>
		/// Hides the base member with an empty body, so loading a record by id and row has no
		/// effect on this form.
		/// </summary>
		public new void Nacti (string uid, DataRow dr)
		{

		}

		#endregion
		#region IfrmReports Members
		#region Methods
		/// <summary>
		/// Priprava vsetkych komponent a zoznamov sestavy pre zobrazenie v reporte
		/// </summary>
		/// <param name="IDProc">Zak. identifikator sestavy (nazev procedury)</param>
		public void PrepareTabsAndForms (string IDProc)
		{
			// Starts from a definition tied to the session, the current user and the machine name,
			// then fills it by its procedure identifier through the proxy before the tabs are
			// built.
			DefiniceSestavy definiceSestavy = new CYVETO.Sestavy.DefiniceSestavy(
				CYVETO.CYVETOFramework.Session.Current.ID, 
				CYVETO.CYVETOFramework.Session.Current.CUzivatel_id, 
				System.Environment.MachineName);
	
			definiceSestavy = CYVETO.CYVETOFramework.cDefiniceSestavySingl_Proxy.LoadDefiniciSestavyZIDProc(definiceSestavy, IDProc);
			this.PrepareTabsAndForms(ref definiceSestavy);
		}
		/// <summary>
		/// Priprava vsetkych komponent a zoznamov sestavy pre zobrazenie v reporte
		/// </summary>
		/// <param name="definiceSestavy">firska procedura sestavy v kotre su ulozene zakladne parametre reportu</param>
		public void PrepareTabsAndForms (ref DefiniceSestavy definiceSestavy)
		{
			// The overloads pass null for each argument not given, so all of them end in the
			// four-argument version.
			this.PrepareTabsAndForms(ref definiceSestavy, null);
		}
		/// <summary>
		/// Priprava vsetkych komponent a zoznamov sestavy pre zobrazenie v reporte
		/// </summary>
		/// <param name="definiceSestavy">firska procedura sestavy v kotre su ulozene zakladne parametre reportu</param>
		/// <param name="dataSource">novy datasource pre naplnu reportu</param>
		public void PrepareTabsAndForms (ref DefiniceSestavy definiceSestavy, DataSet dataSource)
		{
			this.PrepareTabsAndForms(ref definiceSestavy, dataSource, null);
		}
		/// <summary>
		/// Priprava vsetkych komponent a zoznamov sestavy pre zobrazenie v reporte
		/// </summary>
		/// <param name="definiceSestavy">firska procedura sestavy v kotre su ulozene zakladne parametre reportu</param>
		/// <param name="dataSource">novy datasource pre naplnu reportu</param>
		/// <param name="poTisku">Metoda, kterou chceme spustit po tisku v prohlizeci</param>
		public void PrepareTabsAndForms (ref DefiniceSestavy definiceSestavy, DataSet dataSource, EventHandler poTisku)
		{
            this.PrepareTabsAndForms(ref definiceSestavy, dataSource, poTisku, null);
        }
        /// <summary>
		/// Priprava vsetkych komponent a zoznamov sestavy pre zobrazenie v reporte
		/// </summary>
		/// <param name="definiceSestavy">firska procedura sestavy v kotre su ulozene zakladne parametre reportu</param>
		/// <param name="dataSource">novy datasource pre naplnu reportu</param>
		/// <param name="poTisku">Metoda, kterou chceme spustit po tisku v prohlizeci</param>
		/// <param name="predTiskem">Metoda, kterou chceme spustit pred tiskem v prohlizeci</param>
		public void PrepareTabsAndForms (ref DefiniceSestavy definiceSestavy, DataSet dataSource, EventHandler poTisku, System.ComponentModel.CancelEventHandler predTiskem)
		{
            // This must come before ClearAllControls and before frmFilter is replaced, or the
            // outgoing filter form's settings would be lost.
            SaveOptionToXML();
            // The before-print and after-print handlers both replace the earlier ones.
            beforePrint = predTiskem;
			afterPrint = poTisku;
			// A null data source means the report object loads its own data in prepateReport; a
			// given data set is passed to it instead.
			this.dataSource = dataSource;
			this.definiceSestavy = definiceSestavy;
			// Together with the definition's ReportFormat, this decides below whether the Crystal
			// or the browser preview is created.
			isCrystalReports = ReportUtility.IsCrystalReports();
			UkazSpodniCudly(false);
			HorniPanel.Dock=DockStyle.Fill;
			// Passed by ref, so the definition held in the field may be replaced here.
			ReportUtility.SetSideProcessingAndFormat(ref this.definiceSestavy);
			// Adding and selecting the tabs below raises SelectedIndexChanged under Mono, before the
			// preview window exists; the tabs are switched by the user or by the callers afterwards.
			nastavujuZevnitr = true;
			// Removes both the contents and the pages themselves, so the tab control ends up
			// holding only the pages the new definition calls for.
			ClearAllControls();
			if (frmFilter != null) //Specialni nastaveni pred nacitanim zalozky
			{
				// Two specific filter forms are detected by procedure name and by their ToString
				// containing the form name. The exact procedure comparison keeps them apart, even
				// though "frmEM21a" also contains "frmEM21". Their values are put aside here and
				// restored with GetSavedFilterValues after the tabs are rebuilt.
				if (frmFilter.ProceduraSestavy != null && frmFilter.ProceduraSestavy == "cEM21" && frmFilter.ToString().IndexOf("frmEM21") > -1)
				{
					frmFilter.SetSaveFilterValues();

				}
				if(frmFilter.ProceduraSestavy!=null && frmFilter.ProceduraSestavy == "cEM21a" && frmFilter.ToString().IndexOf("frmEM21a") > -1)
					frmFilter.SetSaveFilterValues();
			}
			#region Filter
			if (this.definiceSestavy.HaveFilter)
			{
				// For a general report the old filter form first gets to release its objects, if
				// it supports that. A fresh general filter form is then requested and loaded from
				// the definition.
				if (this.definiceSestavy.ObecnaSestava)
				{
					if (frmFilter is IOdstranSiObjekty)
						((IOdstranSiObjekty)this.frmFilter).OdstranSiObjekty();
					frmFilter = null;
					frmFilter = HlavniTrida.Instance.VratFrmReports();
					frmFilter.NactiSeZDefiniceSestavy(this.definiceSestavy);
				}
				else
				{
					// ReturnFilter takes the definition by ref and may change it, including its
					// HaveFilter flag.
					if(HlavniTrida.Instance.ObjektProStareSestavy!=null)
						frmFilter=(CYVETO.WinControls.Prizpusobeni.IfrmReportsSeVsemaVlastnostma) HlavniTrida.Instance.ObjektProStareSestavy.ReturnFilter(ref this.definiceSestavy);
					else
						// with no object for old reports they have no filter form: the report runs
						// on its own procedure, template and title
						this.definiceSestavy.HaveFilter = false;
				}
       
				// Checked again because the branch above can switch HaveFilter off.
				if (this.definiceSestavy.HaveFilter)
				{
					
					Control frmReports=(Control)this.frmFilter;
					frmReports.Top=0;
					frmReports.Left=0;
					frmReports.Dock=DockStyle.Fill;
					// On OutOfMemoryException the page is cleared and the add is tried once more;
					// a second failure propagates to the caller.
					try
					{
						this.tabFilter.Controls.Add(frmReports);
					}
					catch(OutOfMemoryException)
					{
						this.tabFilter.Controls.Clear();
						this.tabFilter.Controls.Add(frmReports);
					}
					try
					{
						avReportTab.Controls.Add(this.tabFilter);
					}
					catch(OutOfMemoryException)
					{
						avReportTab.Controls.Clear();
						avReportTab.Controls.Add(tabFilter);
					}
				}

			}
			#endregion Filter
			#region Sort
			// A new sort form is built from the definition on every preparation; its SortKriteria
			// and SortKriteriaCzech are read when the report tab is selected.
			if (this.definiceSestavy.HaveSort)
			{
				this.frmSort = new frmSort(null, null, this.definiceSestavy);
				this.frmSort.Top = 0;
				this.frmSort.Left = 0;
				this.frmSort.Dock = DockStyle.Fill;
				this.tabSort.Controls.Add(this.frmSort);
				this.avReportTab.Controls.Add(this.tabSort);
			}
			#endregion Sort
			#region Report
			
			// Without a report page the filter reference is dropped and the method returns. No
			// preview window or session formula fields are prepared, and nastavujuZevnitr is reset
			// so user tab changes are handled again.
			if (this.definiceSestavy.HaveReport)
			{
				avReportTab.Controls.Add(this.tabReport);
			}
			else
			{
				this.frmFilter = null;
				nastavujuZevnitr = false;
				return;
			}
			#endregion Report
			#region preparePomocnaInfoAboutStredisko
			// When the definition already has formula fields, ht is that same Hashtable object, so
			// the additions below change it in place; the assignment after the block covers the
			// case where it was null.
			Hashtable ht = new Hashtable();
			if(this.definiceSestavy.FormulaFields!=null)
				ht = this.definiceSestavy.FormulaFields;
			else
				ht = new Hashtable();
			#region organizace
			string vlastniOrganizace="";
			DBGuid idStredisko = CYVETO.CYVETOFramework.Session.Current.CStredisko_id;
			// Looks up the full organisation name for the session's cost centre. It stays empty
			// when no row comes back or the column is DBNull.
			DataTable dt = CYVETO.CYVETOFramework.cBaseDataCommunication.VratTabulkuZSQL(idStredisko.ToString(), "cOrganizaceToPrint", CYVETO.CYVETOFramework.Session.Current.ID);
			if (dt.Rows.Count>0)
			{
				vlastniOrganizace=dt.Rows[0]["uplnyNazevUtvaru"]!=System.DBNull.Value?dt.Rows[0]["uplnyNazevUtvaru"].ToString():"";
			}
			Utility.AddFormulaField(ref ht,"organizace",vlastniOrganizace);
			
			string ico = "ico";
			DBString icoL=CYVETO.CYVETOFramework.Session.Current.ICO;
			Utility.AddFormulaField(ref ht,ico,icoL.ToString());

			string dic = "dic";
			DBString dicL=CYVETO.CYVETOFramework.Session.Current.DIC;
			Utility.AddFormulaField(ref ht,dic,dicL.ToString());

			Utility.AddFormulaField(ref ht,"t1",this.definiceSestavy.TitulekPopis);

			string autor = "autor";
			DBString autorL=CYVETO.CYVETOFramework.Session.Current.JmenoZamestnance;
			Utility.AddFormulaField(ref ht,autor,autorL.ToString());

			string vytiskl = "vytiskl";
			DBString loginL=CYVETO.CYVETOFramework.Session.Current.LoginName;
			DBString jmenoZamestnance=CYVETO.CYVETOFramework.Session.Current.JmenoZamestnance;
			// For example, login "jn" and name "J. N." give "Vytiskl: jn, J. N.".
			Utility.AddFormulaField(ref ht,vytiskl,"Vytiskl: " + loginL.ToString() + ", "+jmenoZamestnance.ToString());

			string ulice = "ulice";
			DBString ulL=CYVETO.CYVETOFramework.Session.Current.UliceUtvaru;
			Utility.AddFormulaField(ref ht,ulice,ulL.ToString());

			string celaAdresa = "celaAdresa";
			DBString nazevOrg=CYVETO.CYVETOFramework.Session.Current.NazevUtvaru;
			DBString adresa=CYVETO.CYVETOFramework.Session.Current.UliceUtvaru;
			DBString psc=CYVETO.CYVETOFramework.Session.Current.PSCUtvaru;
			DBString nazevObce=CYVETO.CYVETOFramework.Session.Current.NazevObceUtvaru;
			// The result has the form "name, street, postcode town"; empty session values still
			// leave their separators in place.
			Utility.AddFormulaField(ref ht,celaAdresa,nazevOrg.ToString() + ", "+adresa.ToString()+", "+psc.ToString()+" "+nazevObce.ToString());
			string obec = "obec";
			DBString obecL=CYVETO.CYVETOFramework.Session.Current.NazevObceUtvaru;
			Utility.AddFormulaField(ref ht,obec,obecL.ToString());
			string pscL2 = "psc";
			DBString pscL=CYVETO.CYVETOFramework.Session.Current.PSCUtvaru;
			Utility.AddFormulaField(ref ht,pscL2,pscL.ToString());
			string stat = "stat";
			DBString statL=CYVETO.CYVETOFramework.Session.Current.StatUtvaru;
			Utility.AddFormulaField(ref ht,stat,statL.ToString());
			//Pridano pro informace z ktere aplikace se tiskne
            Utility.AddFormulaField(ref ht, "AppID", CYVETO.Prizpusobeni.CYVETOAplication.Instance.ApplicationIdentifier.ToString());
			string storedProcedure = "StoredProcedure";
			DBString idProc=this.definiceSestavy.IDProc;
			Utility.AddFormulaField(ref ht,storedProcedure,idProc.ToString());
			this.definiceSestavy.FormulaFields = ht;
			#endregion organizace
			#endregion preparePomocnaInfoAboutStredisko
			// Selecting the first page raises SelectedIndexChanged, which the handler ignores
			// while nastavujuZevnitr is still set.
			if (avReportTab.TabPages.Count > 0)
			{
				avReportTab.SelectedIndex = 0;
			}
			nastavujuZevnitr = false;

			//Priprava prohlizece sestavy podle formatu reportu
			if(isCrystalReports && this.definiceSestavy.ReportFormat==ReportUtility.ReportFormats.CrystalReports)
			{
				// A preview of the same kind left from an earlier preparation has its report
				// document disposed and its file deleted before a new window replaces it.
				if(FrmReportPreviewWindow!=null && FrmReportPreviewWindow is frmReportPreviewRpt)
				{
					Utility.DisposeReportDocument(reportObject);
					Utility.DeleteReportFile(reportFileName);
					FrmReportPreviewWindow = null;
				}
				
					// The caller's print handlers are attached to each new window; a null handler
					// adds nothing.
					FrmReportPreviewWindow = new frmReportPreviewRpt();
					((frmReportPreviewRpt)FrmReportPreviewWindow).AfterPrint+=afterPrint;
					((frmReportPreviewRpt)FrmReportPreviewWindow).BeforePrint+=beforePrint;
			}
			else
			{
				if(FrmReportPreviewWindow!=null && FrmReportPreviewWindow is frmReportPreviewBrowser)
				{
					((frmReportPreviewBrowser)FrmReportPreviewWindow).WebBrowser.DisposeWebDocument();
					Utility.DeleteReportFile(reportFileName);
					FrmReportPreviewWindow = null;
				}
				
				FrmReportPreviewWindow = new frmReportPreviewBrowser();
				((frmReportPreviewBrowser)FrmReportPreviewWindow).AfterPrint+=afterPrint;
				((frmReportPreviewBrowser)FrmReportPreviewWindow).BeforePrint+=beforePrint;
			}
			((frmReportPreview)FrmReportPreviewWindow).Top = 0;
			((frmReportPreview)FrmReportPreviewWindow).Left = 0;
			((frmReportPreview)FrmReportPreviewWindow).Dock = DockStyle.Fill;

			//Nacteni NadpisNadFormu
			returnReport = new ReturnReport();
			// Concatenating onto a null string treats it as empty. An agenda labelled "A" with
			// report number 12 gives "A 12", report number 12 alone gives " 12", and with neither
			// the title stays null.
			string nadpisNadForm = null;
			if (agenda != null)
				nadpisNadForm += agenda.Label;
			
			if (!this.definiceSestavy.CisloSestavy.IsNull)
				nadpisNadForm += " " + this.definiceSestavy.CisloSestavy.ToString();

			// The override also stores the value in myNadpisNadForm, from which the title is
			// rebuilt when the loading state changes.
			NadpisNadForm = nadpisNadForm;

			ReadOptionFromXML();

			#region Specialni operace pred inicializaci okna; Vlastni implementovany metody
			// Restores the values put aside before the rebuild for the same two filter forms.
			if (frmFilter != null)
			{
				if (frmFilter.ProceduraSestavy != null && frmFilter.ProceduraSestavy == "cEM21" && frmFilter.ToString().IndexOf("frmEM21") > -1)
				{
					frmFilter.GetSavedFilterValues(null as DataTable);

				}
				if(frmFilter.ProceduraSestavy!=null && frmFilter.ProceduraSestavy == "cEM21a" && frmFilter.ToString().IndexOf("frmEM21a") > -1)
					frmFilter.GetSavedFilterValues(null as DataTable);
			}
			#endregion
			else
				if(nastavAutomatVelikostOkna)
			{
				// The else above binds to the frmFilter check, so this sizing runs only when there
				// is no filter form and auto-sizing is on. On a 1920x1080 screen, height is 1080 -
				// 108 = 972 and width is 1920 - 640 = 1280 (integer division).
				int poctadek = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height/10;
				int poctadekSirka = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width/3;
				this.Height = poctadek;
				this.Width = poctadekSirka;
			}
			
		}
		/// <summary>
		/// Smaze vsechny komponenty z vsech tabpageju
		/// </summary>
		public void ClearAllControls()
		{
			// Content is cleared before the pages are removed from the tab control.
			this.tabFilter.Controls.Clear();
			this.tabSort.Controls.Clear();
			this.tabReport.Controls.Clear();
			avReportTab.Controls.Clear();
		}

		/// <summary>
		/// Identifies the latest load run. Each run stores its own GUID, and error handling only
		/// touches the shared state if the value still matches. zlikvidujThread(true) overwrites it
		/// so an aborted run stays silent.
		/// </summary>
		string guidForThread;

		/// <summary>
		/// Runs either on a worker thread or directly on the UI thread. It builds the report
		/// object, which includes fetching the data, and copies data source, paper size and filter
		/// flag onto whichever preview type exists. It then marshals placniToTamVInvoke to the UI
		/// thread to show the result.
		/// </summary>
		private void loadAndFinishReportThread()
		{
			try
			{
				string mojeGuid = System.Guid.NewGuid().ToString().ToLower();
				guidForThread = mojeGuid;
				
				try
				{
					// Marks loading with the default text; the state is ended by
					// placniToTamVInvoke, by the timer tick or by the error paths below.
					nastavProbihaNacitaniDat(true, null);
					reportObject = prepateReport(definiceSestavy);
					if(FrmReportPreviewWindow!=null && FrmReportPreviewWindow is frmReportPreviewRpt)
					{
						((frmReportPreviewRpt)FrmReportPreviewWindow).DataSource = dataSource;
						((frmReportPreviewRpt)FrmReportPreviewWindow).PaperSize = paperSize;
						((frmReportPreviewRpt)FrmReportPreviewWindow).IsFilterOnReport = isFilterOnReport;
					}
					if(FrmReportPreviewWindow!=null && FrmReportPreviewWindow is frmReportPreviewBrowser)
					{
						((frmReportPreviewBrowser)FrmReportPreviewWindow).DataSource = dataSource;
						((frmReportPreviewBrowser)FrmReportPreviewWindow).PaperSize = paperSize;
						((frmReportPreviewBrowser)FrmReportPreviewWindow).IsFilterOnReport = isFilterOnReport;
					}
					AvInvoke(new CYVETO.WinControls.Utils.InvokeDelegates.EmptyDelegate(placniToTamVInvoke));
				}
				catch(System.Threading.ThreadAbortException)
				{
					// An abort requested by zlikvidujThread lands here. Loading state is reset
					// only if no newer run or form closing has replaced the token.
					CYVETO.Sys.SharedFramework.ResetAbort();
					if (guidForThread==mojeGuid)
					{
						nastavProbihaNacitaniDat(false, null);
					}
				}
				catch(Exception ex)
				{
					if (guidForThread==mojeGuid)
					{
						nastavProbihaNacitaniDat(false, null);
						// An empty report and a COM "Invalid pointer" error each get a user
						// message instead of an error log; any other failure is logged with the
						// agenda.
						if (ex is CYVETOFramework.Exceptions.EmptyReport)
							AvMessageBox.Show("Sestava neobsahuje žádná data.","Tisk",MessageBoxButtons.OK,MessageBoxIcon.Information);
						else
							if(ex is System.Runtime.InteropServices.COMException)
							{
							if(ex.Message.IndexOf("Invalid pointer") > -1)
								AvMessageBox.Show("Sestavu nelze zobrazit.Příliš velké množství dat.","Tisk",MessageBoxButtons.OK,MessageBoxIcon.Information);
							else
								CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName, Agenda);
						}
						else
							CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName, Agenda);
						// After a failed load the form goes back to the first tab, on the UI
						// thread when called from the worker, and only once a window handle
						// exists.
						if (this.IsHandleCreated)
						{
							if (this.InvokeRequired)
								AvInvoke(new CYVETO.WinControls.Utils.InvokeDelegates.EmptyDelegate(nastavTabIndexNaNulaVlakno));
							else
								nastavTabIndexNaNulaVlakno();
						}
					}
				}
			}
			catch(System.Threading.ThreadAbortException)
			{
				// Catches an abort that arrives outside the inner try, so it does not escape the
				// thread procedure.
				CYVETO.Sys.SharedFramework.ResetAbort();
			}
		}
		#endregion Methods
		#region Properties
		#region NadpisNadForm

		/// <summary>
		/// Title without the loading suffix, used to rebuild the displayed title when loading
		/// starts or ends.
		/// </summary>
		private string myNadpisNadForm= "";
		/// <summary>
		/// Nadpis Nad Formulářem, pokud je použit, má v sobě celý řetězec
		/// </summary>
		public override string NadpisNadForm
		{
			get
			{
				return base.NadpisNadForm;
			}
			set
			{
				base.NadpisNadForm = value;
				myNadpisNadForm = value;
			}
		}
		#endregion

		#endregion Properties

		#endregion IfrmReports Members

		#endregion InterfaceRegion
		#region Events

		#endregion Events

		#region Additional Functions
		
		/// <summary>
		/// Returns to the first page after a failed load. The selection change is not flagged as
		/// internal, so the handler runs and, for a filter or sort page, releases the preview
		/// objects. With no pages the tab control is simply cleared.
		/// </summary>
		private void nastavTabIndexNaNulaVlakno()
		{
			try
			{
				if (avReportTab.TabPages.Count > 0)
				{
					avReportTab.SelectedIndex = 0;
				}
				else
				{
					avReportTab.Controls.Clear();
				}
			}
			catch(Exception ex)
			{
				CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
			}
		}


		/// <summary>
		/// Current loading state; only nastavProbihaNacitaniDatVInvoke changes it, and only once
		/// the form has a window handle.
		/// </summary>
		private bool probihaNacitani = false;
		/// <summary>
		/// Created only for the Crystal preview, whose page appears some time after ShowReport
		/// returns.
		/// </summary>
		private System.Windows.Forms.Timer timerProUkonceniNac;
		/// <summary>
		/// Every 500 ms, checks whether the Crystal preview reports a current page. Once the page
		/// number is above -1, loading ends, and ending it also stops and drops this timer. For the
		/// Lektor user type the host form is then refreshed and closed after about a second.
		/// </summary>
		private void timerProUkonceniNac_Tick(object sender, EventArgs e)
		{
			if (((frmReportPreview)FrmReportPreviewWindow).GetCurrentPageNumber()>-1)
			{
				nastavProbihaNacitaniDat(false, null);
				if (CYVETO.Sys.AvTrace.UserType == CYVETO.Sys.AvTrace.UserTypeEnum.Lektor && this.Thisform != null)
				{
					this.Thisform.Refresh();
					CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
					System.Threading.Thread.Sleep(1000);
					CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
					this.Thisform.Close();
				}
			}
		}
		/// <summary>
		/// Runs on the UI thread with the report built by the loader. For the Crystal preview it
		/// starts the page-check timer, which ends loading later. For the browser preview the
		/// finally block ends loading as soon as ShowReport returns. The written file name is kept
		/// for later deletion.
		/// </summary>
		private void placniToTamVInvoke()
		{
			try
			{
				try
				{
					nastavProbihaNacitaniDat(true,"probíhá vytváření sestavy");
					

					if (FrmReportPreviewWindow is frmReportPreviewRpt)
					{
						timerProUkonceniNac = new Timer();
						timerProUkonceniNac.Interval =500;
						timerProUkonceniNac.Tick +=new EventHandler(timerProUkonceniNac_Tick);
						timerProUkonceniNac.Start();
					}
					else
						timerProUkonceniNac = null;

					((frmReportPreview)FrmReportPreviewWindow).ReportObject = reportObject;
					((frmReportPreview)FrmReportPreviewWindow).DefiniceSestavy = this.definiceSestavy;
					((frmReportPreview)FrmReportPreviewWindow).Agenda = agenda;
					((frmReportPreview)FrmReportPreviewWindow).ShowReport();	
                
					this.reportFileName = ((frmReportPreview)FrmReportPreviewWindow).ReportFileName;
				}
				catch(Exception ex)
				{
					nastavProbihaNacitaniDat(false, null);
					CYVETOErrors.UserErrors(ex);
				}
			}
			finally
			{
				if (FrmReportPreviewWindow is frmReportPreviewBrowser)
					nastavProbihaNacitaniDat(false, null);
			}
		}


		/// <summary>
		/// Applies the values that nastavProbihaNacitaniDat stored in tmpProbiha and tmpText.
		/// Ending a load stops the page timer and, if a loading thread is recorded, aborts it
		/// without killing the SQL process. It then updates the cursor, the preview's enabled state
		/// and the optional external indicator.
		/// </summary>
		private void nastavProbihaNacitaniDatVInvoke()
		{
			try
				{
					if (!tmpProbiha && timerProUkonceniNac !=null)
					{
						timerProUkonceniNac.Stop();
						timerProUkonceniNac = null;
					}
					if (!tmpProbiha && nacitaniThread != null) //chci zabit jen nacitani, ale ne zobrazeni...
						zlikvidujThread(false);
					if (tmpProbiha)
					{
						this.Cursor = Cursors.WaitCursor;
					}
					else
					{
						this.Cursor = Cursors.Default;
					}
					((frmReportPreview)FrmReportPreviewWindow).SetEnabled(!tmpProbiha);
					// A missing text falls back to the default loading message.
					if(tmpText == null || tmpText == "")
						tmpText = "probíhá načítání sestavy";

					// The external indicator is called only when the state actually flips, not on
					// repeated calls with the same state.
					if (probihaNacitani != tmpProbiha && ObjectProZapinaniNacitani != null)
						ObjectProZapinaniNacitani.NastavRucneProbihaNacitaniDat(tmpProbiha, tmpText);

					this.probihaNacitani = tmpProbiha;

					// While loading, the title gets a suffix; for example "A 12" becomes "A 12
					// [probíhá načítání sestavy]", and ending the load restores "A 12".
					base.NadpisNadForm = myNadpisNadForm;
					if(tmpProbiha)
						base.NadpisNadForm += " [" + tmpText + "]";
				}
				catch(Exception ex)
				{
					CYVETOErrors.UserErrors(ex);
				}
		}
		/// <summary>
		/// tmpText and tmpProbiha carry the arguments across the parameterless delegate used for
		/// the UI-thread invoke.
		/// </summary>
		private string tmpText;
		private bool tmpProbiha;
		/// <summary>
		/// Before the window handle exists, only tmpProbiha and tmpText are stored;
		/// probihaNacitani, the cursor and the title are left unchanged.
		/// </summary>
		private void nastavProbihaNacitaniDat(bool probiha, string text)
		{
			
			try
			{
				this.tmpProbiha = probiha;
				this.tmpText = text;
				if (this.IsHandleCreated)
				{
					if (this.InvokeRequired)
						AvInvoke(new CYVETO.WinControls.Utils.InvokeDelegates.EmptyDelegate(nastavProbihaNacitaniDatVInvoke));
					else
						nastavProbihaNacitaniDatVInvoke();
				}
			}
			catch(Exception ex)
			{
				CYVETOErrors.UserErrors(ex);
			}
		}

		/// <summary>
		/// Set only when the report is loaded on a background thread; cleared each time
		/// zlikvidujThread runs.
		/// </summary>
		private System.Threading.Thread nacitaniThread;

		/// <summary>
		/// With zaviraniFormu true and a load running, the thread token is overwritten and the
		/// server query is killed before the thread is aborted. With false, only the abort happens.
		/// The thread reference is cleared in every case except an exception.
		/// </summary>
		private void zlikvidujThread(bool zaviraniFormu)
		{
			try
			{
				if (probihaNacitani)
				{
					if (zaviraniFormu)
					{
						this.guidForThread = "kukNaVejfuk";
						killSQLProcess();
					}
				}
				if (nacitaniThread != null)
					nacitaniThread.Abort();
				nacitaniThread = null;
			}
			catch(System.Threading.ThreadAbortException)
			{
				CYVETO.Sys.SharedFramework.ResetAbort();
			}
			catch(Exception ex)
			{
				CYVETOErrors.UserErrors(ex);
			}
		}
		/// <summary>
		/// Lets callers stop a running load, with an optional message first. The state is checked
		/// again after the message box, since the load can finish while it is shown.
		/// </summary>
		public void UkonciNacitani(bool zobrazHlasku)
		{
			try
			{
				if (probihaNacitani)
				{
					if (zobrazHlasku)
						AvMessageBox.Show("Právě probíhající načítání sestavy bude ukončeno.","Info",MessageBoxButtons.OK,MessageBoxIcon.Information);
					if (probihaNacitani)
					{
						nastavProbihaNacitaniDat(false, null);
						killSQLProcess();
					}
				}
			}
			catch(Exception ex)
			{
				CYVETOErrors.UserErrors(ex);
			}
		}

		/// <summary>
		/// Derives the data procedure from the report's IDProc, adding "dsp_" and "_select" only
		/// when missing, case-insensitively. For example "cEM21" becomes "dsp_cEM21_select", while
		/// "DSP_x_Select" stays as it is. The login label has the form "[login] name", and either
		/// part is left out when null.
		/// </summary>
		private void killSQLProcess()
		{
			try
			{
				if (definiceSestavy != null)
				{
					if (!definiceSestavy.IDProc.IsNull)
					{
						string proc = definiceSestavy.IDProc.ToString();
						if (!proc.ToLower().StartsWith("dsp_"))
							proc = "dsp_" + proc;
					
						if (!proc.ToLower().EndsWith("_select"))
							proc += "_select";
						string login = "";
						if (!CYVETO.CYVETOFramework.Session.Current.LoginName.IsNull)
							login += "[" + CYVETO.CYVETOFramework.Session.Current.LoginName.ToString() + "] ";
						if (!CYVETO.CYVETOFramework.Session.Current.JmenoZamestnance.IsNull)
							login += CYVETO.CYVETOFramework.Session.Current.JmenoZamestnance.ToString();
					
						CYVETO.CYVETOFramework.CYVETODataCommunication.KillProcessInDataStore(proc,login,CYVETO.CYVETOFramework.Session.Current.ID,false,false);
						CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
					}
				}
			}
			catch(Exception ex)
			{
				CYVETOErrors.UserErrors(ex);
			}
		}
		/// <summary>
		/// Returns true when nothing is loading or the user agrees to stop. If the user declines,
		/// the report tab is selected again under nastavujuZevnitr and false is returned. If the
		/// load ended while the question was open, the answer is ignored and true is returned.
		/// </summary>
		private bool zeptatAUkoncitNacitani()
		{
			bool ok = true;
			if (probihaNacitani)
			{
				ok = AvMessageBox.Show("Právě probíhá načítání sestavy, přejete si načítání ukončit?","Info",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes;
				if(probihaNacitani)
				{
					if (ok)
					{
						nastavProbihaNacitaniDat(false, null);
						killSQLProcess();
					}
					else
					{
						try
						{
							nastavujuZevnitr = true;
							avReportTab.SelectedTab = tabReport;
						}
						catch 
						{
						}
						finally
						{
							nastavujuZevnitr = false;
						}
					}
				}
				else
					ok = true;
			}
			return ok;
		}
		/// <summary>
		/// Set only around tab changes made by the code itself, so the handler skips them.
		/// </summary>
		bool nastavujuZevnitr = false;
		public void AvReportTab_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			
			// nastavujuZevnitr is set while the code itself switches back to the report tab after
			// the user declines cancelling, and while PrepareTabsAndForms builds the tabs, so this
			// handler does not ask again or rebuild the report.
			if (nastavujuZevnitr || avReportTab.TabPages.Count == 0)
				return;
			
			if (!zeptatAUkoncitNacitani())
				return;
			// The case is chosen by the page's Name, not by its index, because which pages exist
			// depends on the definition.
			string NovyTab = avReportTab.TabPages[avReportTab.SelectedIndex].Name;
			switch (NovyTab)
			{
					#region tabReport
				case "tabReport":
					// NahodOkno returns a key that ShodOkno needs to close the waiting window; the
					// finally block closes it on every path.
					string nodeNaSkok = WinControls.Custom.CekaciOkno.NahodOkno("Probíhá příprava sestavy.");
					try
					{
						nastavProbihaNacitaniDat(true,"probíhá příprava sestavy");
						Hashtable ht = new Hashtable();
						// A general report without a filter form takes its title straight from the
						// definition's text.
						if (!definiceSestavy.HaveFilter && definiceSestavy.ObecnaSestava.ToBoolean())
						{
							if (definiceSestavy.ObecnaSestava.ToBoolean())
							{
								this.definiceSestavy.Titulek = this.definiceSestavy.Text.ToString();
							}
						}
						else if (frmFilter != null)
						{
							// When CheckControl or CriteriaValidated fails, the form returns to
							// the first page and no report is loaded.
							if (frmFilter.CheckControl())
							{
								frmFilter.SetProcedureParams();

								#region PrepareFiltrFormulaFields for Crystal reports
								//add formula fields from custom filters
								if (frmFilter != null)
								{
									if (frmFilter.FormulaFields != null)
									{
										// The filter's formula fields are merged into the
										// definition's: new keys are added and existing ones
										// overwritten. With a definition field "t1" and a filter
										// field "t1", the filter's value as a string replaces the
										// old one.
										Hashtable tmpHashTable = new Hashtable();
										if (definiceSestavy.FormulaFields != null)
											tmpHashTable = definiceSestavy.FormulaFields;
         
										foreach (DictionaryEntry de in frmFilter.FormulaFields)
										{
											if (!tmpHashTable.ContainsKey(de.Key))
												Utility.AddFormulaField(ref tmpHashTable, de.Key.ToString(), de.Value.ToString());
											else
												tmpHashTable[de.Key] = de.Value.ToString();
										}
										definiceSestavy.FormulaFields = tmpHashTable;
									}
								}
								#endregion

								if (frmFilter.CriteriaValidated())
								{
									frmFilter.SaveFilter();
									definiceSestavy.WhereProNacteniDatSestavy = frmFilter.Where;
									// ht is the filter's own AdditionalParms table, so the sort
									// "order" entry added below also lands in it.
									ht = frmFilter.AdditionalParms;
									// For a report that is not general, the filter form decides
									// the procedure, title and orientation. It also sets the
									// template path unless the definition's UserModified flag is
									// set.
									if (!definiceSestavy.ObecnaSestava)
									{
										if (!definiceSestavy.UserModified || definiceSestavy.UserModified.IsNull)
											definiceSestavy.PathRpt = frmFilter.JmenoRPTFajlu;
										definiceSestavy.Titulek = frmFilter.Titulek;
										definiceSestavy.IDProc = frmFilter.ProceduraSestavy;
										definiceSestavy.ReportPaperOrientation = frmFilter.PaperOrientation;

										//Nastaveni Obsluhy pro Viewport
										if(isCrystalReports && definiceSestavy.ReportFormat==ReportUtility.ReportFormats.CrystalReports)
										{
											if (FrmReportPreviewWindow != null && FrmReportPreviewWindow is frmReportPreviewRpt)
											{
												// Detaching before attaching keeps each filter
												// handler attached once, however often the report
												// tab is selected.
												if (frmFilter.AfterPrint != null)
												{
													((frmReportPreviewRpt)FrmReportPreviewWindow).AfterPrint-=frmFilter.AfterPrint;
													((frmReportPreviewRpt)FrmReportPreviewWindow).AfterPrint+=frmFilter.AfterPrint;
												}
												if (frmFilter.BeforePrint != null)
												{
													((frmReportPreviewRpt)FrmReportPreviewWindow).BeforePrint -=frmFilter.BeforePrint;
													((frmReportPreviewRpt)FrmReportPreviewWindow).BeforePrint +=frmFilter.BeforePrint;
												}
											}
										}
										if(FrmReportPreviewWindow!=null && FrmReportPreviewWindow is frmReportPreviewBrowser)
										{
											if (frmFilter.AfterPrint != null)
											{
												((frmReportPreviewBrowser)FrmReportPreviewWindow).AfterPrint-=frmFilter.AfterPrint;
												((frmReportPreviewBrowser)FrmReportPreviewWindow).AfterPrint+=frmFilter.AfterPrint;
											}
											if (frmFilter.BeforePrint != null)
											{
												((frmReportPreviewBrowser)FrmReportPreviewWindow).BeforePrint-=frmFilter.BeforePrint;
												((frmReportPreviewBrowser)FrmReportPreviewWindow).BeforePrint+=frmFilter.BeforePrint;
											}
										}

										// A table supplied by the filter replaces the data source,
										// so prepateReport passes it to the report instead of
										// loading data.
										if (frmFilter.DataSourceProSestavu != null)
										{
											DataSet ds= new DataSet();
											ds.Tables.Add(frmFilter.DataSourceProSestavu);
											dataSource = ds;
										}
										if (this.definiceSestavy.HaveSort)
										{
											Utility.PrepareFormulaFields(frmFilter, ref definiceSestavy, this.frmSort.SortKriteriaCzech);
										}
										else
											Utility.PrepareFormulaFields(frmFilter, ref definiceSestavy);
									}
									else
									{
										// A general report gets readable filter and sort
										// descriptions as formula fields. For example,
										// FiltrKriteriaCzech " x " gives "Filtr sestavy: x", and
										// an empty or null one gives "Filtr sestavy: žádný".
										Hashtable tmpHashTable = new Hashtable();
										if (this.definiceSestavy.FormulaFields != null)
											tmpHashTable = this.definiceSestavy.FormulaFields;
										//pro filtrovaci klice
										if (frmFilter.FiltrKriteriaCzech != null && frmFilter.FiltrKriteriaCzech.Trim().Length > 0)
											Utility.AddFormulaField(ref tmpHashTable,"filter_k",  "Filtr sestavy: " + frmFilter.FiltrKriteriaCzech.Trim());
										else
											Utility.AddFormulaField(ref tmpHashTable,"filter_k",  "Filtr sestavy: žádný");

										if (this.definiceSestavy.HaveSort)
										{
											if (frmSort.SortKriteriaCzech != null)
												Utility.AddFormulaField(ref tmpHashTable,"sort_k", "Třídění sestavy: " + frmSort.SortKriteriaCzech);
											else
												Utility.AddFormulaField(ref tmpHashTable,"sort_k", "Třídění sestavy: žádné");
										}
										this.definiceSestavy.FormulaFields = tmpHashTable;
										definiceSestavy.Titulek = frmFilter.Titulek;
										this.definiceSestavy.CisloSestavy = frmFilter.JmenoSestavy;
										definiceSestavy.PathRpt = frmFilter.JmenoRPTFajlu;
										definiceSestavy.ReportPaperOrientation = frmFilter.PaperOrientation;
									}
								}
								else
								{
									WinControls.Custom.CekaciOkno.ShodOkno(nodeNaSkok);
									nastavProbihaNacitaniDat(false, null);
									avReportTab.SelectedIndex = 0;
									return;
								}
							}
							else
							{
								WinControls.Custom.CekaciOkno.ShodOkno(nodeNaSkok);
								nastavProbihaNacitaniDat(false, null);
								avReportTab.SelectedIndex = 0;
								return;
							}
						}
						// The prefix is added only when the number is not null, the prefix is set
						// and the number does not already contain it. With prefix "P-", "12" gives
						// "P-12" and "P-12" stays "P-12".
						Hashtable htHory = new Hashtable();
						if (this.definiceSestavy.FormulaFields != null)
							htHory = this.definiceSestavy.FormulaFields;

						Utility.AddFormulaField(ref htHory,"t0", this.definiceSestavy.Titulek);
						string cisloSestavy = this.definiceSestavy.CisloSestavy.ToString();
						if (!this.definiceSestavy.CisloSestavy.IsNull && HlavniTrida.Instance.PrefixProCisloSestavy != null && HlavniTrida.Instance.PrefixProCisloSestavy!="")
						{
							if (this.definiceSestavy.CisloSestavy.ToString().IndexOf(HlavniTrida.Instance.PrefixProCisloSestavy) ==-1)
							cisloSestavy = HlavniTrida.Instance.PrefixProCisloSestavy + this.definiceSestavy.CisloSestavy.ToString();
						}
						Utility.AddFormulaField(ref htHory,"jmenoSestavy",  cisloSestavy);
						this.definiceSestavy.FormulaFields = htHory;


						#region SortProcedureParams (CrystalForm)
						// The sort form sets its parameters, and the "order" entry becomes " order
						// by " plus its criteria, or null when there are none.
						if (definiceSestavy.HaveSort)
						{
							frmSort.SetProcedureParams();
							Hashtable pomHT =  new Hashtable();
							if (frmSort.SortKriteria != null)
							{
								if (ht.ContainsKey("order"))
									ht["order"] = " order by " + frmSort.SortKriteria;
								else
									ht.Add("order", " order by " + frmSort.SortKriteria);
							}
							else
							{
								if (ht.ContainsKey("order"))
									ht["order"] = null;
								else
									ht.Add("order", null);
							}
						}
						#endregion SortProcedureParams (CrystalForm)
						definiceSestavy.AddpProNacteniDatSestavy = ht;						

						// Saved general options apply only to general templates. Orientation "0"
						// means portrait, any other value horizontal, and a missing value leaves
						// it unchanged. For the grid and frame options, "0" or a missing value
						// means off and anything else means on.
						if (this.definiceSestavy.GeneralTemplate)
						{
							string orient = Utility.ReadOptionFromXML(agenda,"General" , "orientace");
							if (orient != null)
							{
								if (orient.Equals("0"))
									definiceSestavy.ReportPaperOrientation = ReportUtility.ReportPaperOrientations.Portrait;
								else
									definiceSestavy.ReportPaperOrientation = ReportUtility.ReportPaperOrientations.Horizontal;
							}

							GeneralReport genRep = new GeneralReport();
							genRep = definiceSestavy.GeneralReport;
							string grid = Utility.ReadOptionFromXML(agenda,"General", "link");
							if (grid != null)
							{
								if (grid.Equals("0"))
									genRep.ShowReportGrid = false;
								else
									genRep.ShowReportGrid = true;
							}
							else
								genRep.ShowReportGrid = false;

							string border = Utility.ReadOptionFromXML(agenda,"General", "border");
							if (border != null)
							{
								if (border.Equals("0"))
									genRep.ShowReportFrames = false;
								else
									genRep.ShowReportFrames = true;
							}
							else
								genRep.ShowReportFrames = false;

							definiceSestavy.GeneralReport = genRep;
						}

                        // Looked up under the template's file name without extension, so "abc.rpt"
                        // reads the "abc" section; a missing value shows the filter.
                        string showFilter = Utility.ReadOptionFromXML(this.agenda, System.IO.Path.GetFileNameWithoutExtension(this.definiceSestavy.PathRpt.ToString()), "showFilter");
                        if (showFilter != null)
						{
							if (showFilter.Equals("0"))
								definiceSestavy.ShowFilter = false;
							else
								definiceSestavy.ShowFilter = true;
						}
						else
							definiceSestavy.ShowFilter = true;


						#region Nastaveni specialnich internich vlastnosti pro zobrazovani reportu
						//Jinak se to srazi s pravym prohlizecem...
						if(definiceSestavy.ReportFormat != ReportUtility.ReportFormats.CrystalReports && !definiceSestavy.HaveFilter && !definiceSestavy.HaveSort)
							((frmReportPreviewBrowser)FrmReportPreviewWindow).WebBrowser.Visible = false;
						// For a browser report without filter and sort pages, the browser is
						// hidden while the preview is added and then shown. The preview is then
						// set to 10000x10000.
						this.tabReport.Controls.Add((frmReportPreview)FrmReportPreviewWindow);
						if(definiceSestavy.ReportFormat != ReportUtility.ReportFormats.CrystalReports && !definiceSestavy.HaveFilter && !definiceSestavy.HaveSort)
						{
							((frmReportPreviewBrowser)FrmReportPreviewWindow).WebBrowser.Visible = true;
							((frmReportPreview)FrmReportPreviewWindow).Size = new Size(10000,10000);
						}
						// The previous report is released before the new load: the Crystal viewer
						// source is cleared or the web document disposed, and the last preview
						// file is deleted.
						if(isCrystalReports && definiceSestavy.ReportFormat==ReportUtility.ReportFormats.CrystalReports)
						{
							((frmReportPreviewRpt)FrmReportPreviewWindow).crViewer.ReportSource = null;
						}
						if(definiceSestavy.ReportFormat != ReportUtility.ReportFormats.CrystalReports)
						{
							((frmReportPreviewBrowser)FrmReportPreviewWindow).WebBrowser.DisposeWebDocument();
						}
						Utility.DeleteReportFile(reportFileName);
						#endregion Nastaveni specialnich internich vlastnosti pro zobrazovani reportu
                        // Data loads on the UI thread when threaded requery is disabled, for the
                        // Lektor user type, for PDF export, and before the form has a window handle
                        // (ShowReport starts the report before it shows the window, and the loader
                        // could not hand the preview over to the UI thread); otherwise a background
                        // thread does it and the tab stays responsive.
                        if (CYVETO.Sys.AvTrace.PovolitRequeryVeVlakne == false || CYVETO.Sys.AvTrace.UserType == CYVETO.Sys.AvTrace.UserTypeEnum.Lektor || !this.IsHandleCreated)
                        {
                            loadAndFinishReportThread();
                        }
						else if(definiceSestavy.ReportOutput == ReportUtility.ReportOutputs.ExportToPdf)
						{
							//pri exportu se sestava nacita primo, bez vlakna
							loadAndFinishReportThread();
						}
						else
						{
							// The thread is recorded so that ending the load, leaving the tab or
							// closing the form can abort it.
							nacitaniThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.loadAndFinishReportThread));
							nacitaniThread.Start();
						}
					}
					catch(Exception ex)
					{
						// Any failure while preparing ends the loading state; the waiting window
						// is still closed by finally.
						nastavProbihaNacitaniDat(false, null);
						CYVETOErrors.UserErrors(ex);
					}
					finally
					{
						WinControls.Custom.CekaciOkno.ShodOkno(nodeNaSkok);
					}
					
					break;
					#endregion tabReport
					#region tabFilter
				case "tabFilter":
					#endregion tabFilter
					#region tabSort
				case "tabSort":
					#endregion tabSort
				// The filter, sort and any other page fall through to here. The report page is
				// emptied and the loaded report released, which also aborts a running load and
				// kills its query.
				default :
					tabReport.Controls.Clear();
					DisposeObjectsAndFiles(true);
					break;
			}
		}


		/// <summary>
		/// Drops the data source, stops any load together with its SQL process, and disposes the
		/// Crystal document when Crystal is in use. With browser true it disposes the web document
		/// of a non-Crystal report. The preview's file is deleted only when both a definition and a
		/// preview window exist.
		/// </summary>
		public void DisposeObjectsAndFiles(bool browser)
		{			
			if (dataSource != null)
			{
				dataSource = null;
			}

			zlikvidujThread(true);

			if(isCrystalReports)
			{
				Utility.DisposeReportDocument(reportObject);
			}

			if(definiceSestavy != null && FrmReportPreviewWindow != null)
			{
				if(browser)
				{
					if(definiceSestavy.ReportFormat != ReportUtility.ReportFormats.CrystalReports)
					{
						((frmReportPreviewBrowser)FrmReportPreviewWindow).WebBrowser.DisposeWebDocument();
					}
				}
				Utility.DeleteReportFile(((frmReportPreview)FrmReportPreviewWindow).ReportFileName);
			}
		}
		/// <summary>
		/// Runs on the loading thread. Without a data source the report object loads its own data;
		/// either way the resulting data source, paper size and filter flag are read back.
		/// loadAndFinishReportThread then hands them to the preview.
		/// </summary>
		private Object prepateReport(DefiniceSestavy definiceSestavy)
		{
			CYVETO.Sys.AvTrace.WriteToTrace("Begin Hlavni smycka sestavy", this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
			Object ro;
			if(dataSource == null)
			{			
				ro = this.returnReport.ReturnReportObject(definiceSestavy);
			}
			else
			{				
				ro = this.returnReport.ReturnReportObject(definiceSestavy, dataSource);
			}

			dataSource = this.returnReport.ReportDataSource;
			this.paperSize = this.returnReport.PaperSize;
			this.isFilterOnReport = returnReport.IsFilterOnReport;
			CYVETO.Sys.AvTrace.WriteToTrace("End Hlavni smycka sestavy", this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());

			return ro;
		}

		/// <summary>
		/// The load is stopped first, together with its SQL process, so it cannot touch the data or
		/// forms released afterwards. The print handlers given to PrepareTabsAndForms are detached
		/// from whichever preview type exists.
		/// </summary>
		private void frmReports_ClosingForm(object sender, System.ComponentModel.CancelEventArgs e)
		{
			zlikvidujThread(true);
			if (dataSource != null)
			{
				dataSource.Clear();
				dataSource = null;
			}
			if (this.frmSort != null)
			{
				this.frmSort.Dispose();
				this.frmSort = null;
			}
			if (frmFilter != null)
			{
				if (frmFilter is System.IDisposable)
					((System.IDisposable)frmFilter).Dispose();
				frmFilter = null;
			}

			DisposeObjectsAndFiles(true);
			
			
			if(afterPrint!=null && FrmReportPreviewWindow is frmReportPreviewRpt )
				((frmReportPreviewRpt)FrmReportPreviewWindow).AfterPrint-=afterPrint;
			if(afterPrint!=null && FrmReportPreviewWindow is frmReportPreviewBrowser)
				((frmReportPreviewBrowser)FrmReportPreviewWindow).AfterPrint-=afterPrint;

			if(beforePrint!=null && FrmReportPreviewWindow is frmReportPreviewRpt )
				((frmReportPreviewRpt)FrmReportPreviewWindow).BeforePrint-=beforePrint;
			if(beforePrint!=null && FrmReportPreviewWindow is frmReportPreviewBrowser)
				((frmReportPreviewBrowser)FrmReportPreviewWindow).BeforePrint-=beforePrint;
		}
		#endregion

		#region IfrmReports Members

		/// <summary>
		/// Fills mandatory fields of the general filter forms on the filter page with sample
		/// values, so the report can be run without input.
		/// </summary>
		public void AutomatVyplnObecnouSestavu()
		{
			foreach(Control c in this.tabFilter.Controls)
			{
				if (c is CYVETO.WinControls.BasicForms.frmFilter)
				{
					CYVETO.WinControls.BasicForms.frmFilter tpg = (CYVETO.WinControls.BasicForms.frmFilter) c;
					vyplnHodnoty(tpg.HorniPanel);
				}
			}
		}
		/// <summary>
		/// Selecting the report tab starts loading through the tab handler. The caller is then
		/// blocked, with messages pumped every 500 ms, until loading ends.
		/// </summary>
		public void AutomatOznacZalozkuSestavy()
		{
			this.avReportTab.SelectedTab = this.tabReport;
			System.Threading.Thread.Sleep(100);
			while(probihaNacitani)
			{
				CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
				System.Threading.Thread.Sleep(500);
			}
			System.Threading.Thread.Sleep(500);
		}

		/// <summary>
		/// Each child of the panel is checked; a report group box is replaced by its first child. A
		/// cost-centre selector selects everything. For other filter controls the direct children
		/// are filled: mandatory dates with now, integers with 1, text with "Automat", code lists
		/// with a random value, and grids and lists fully selected. Date and integer boxes are
		/// tested before AvTextBox, so a control matching both takes the earlier branch.
		/// </summary>
		private string vyplnHodnoty(System.Windows.Forms.Control tpg)
		{
			string nejnizsiDatum = null;
			for(int i =0;i<tpg.Controls.Count;i++)
			{
				Control c = tpg.Controls[i];
				if (tpg.Controls[i] is AvGroupBoxProReport)
				{
					AvGroupBoxProReport gr = (AvGroupBoxProReport)tpg.Controls[i];
					if (gr.Controls.Count>0)
						c = gr.Controls[0];
				}
				if (c is IWhereAbleControl)
				{
					if (c is WinControls.CiselnikyVyber.CiselnikStredisekVyber)
					{
						WinControls.CiselnikyVyber.CiselnikStredisekVyber a = (WinControls.CiselnikyVyber.CiselnikStredisekVyber) c;
						a.SelectAll();
					}
					else
						foreach(Control cc in c.Controls)
					{
						if (cc is AvTextBoxDatum)
						{
							AvTextBoxDatum a = (AvTextBoxDatum)cc;
							if(a.Povinne)
								a.Datum = System.DateTime.Now;
						}
						else
							if (cc is AvTextBoxInt)
						{
							AvTextBoxInt a = (AvTextBoxInt)cc;
							if(a.Povinne)
								a.Hodnota = 1;
						}
						else if (cc is AvTextBox)
						{
							AvTextBox a = (AvTextBox)cc;
							if (a.Povinne)
								a.Text = "Automat";
						}
						else if (cc is AvCiselnik)
						{
							AvCiselnik a = (AvCiselnik)cc;
							if(a.Povinne)
								a.NastavSiNahodnouHodnotu();
						}
						else if (cc is AvROGrid)
						{
							AvROGrid a = (AvROGrid)cc;
							a.SelectAll();
						}
						else if (cc is WinControls.Agendy.AvSeznamSCudly)
						{
							WinControls.Agendy.AvSeznamSCudly a = (WinControls.Agendy.AvSeznamSCudly)cc;
							a.SelectAll();
						}
						
					}
				}
			}
			return nejnizsiDatum;
		}

		/// <summary>
		/// True once a data set is held, whether passed in, taken from the filter or read back
		/// after the report was built; disposing the report objects or closing the form clears it.
		/// </summary>
		public bool NactenDataSource()
		{
			return dataSource != null;
		}

		#endregion



	}
}
