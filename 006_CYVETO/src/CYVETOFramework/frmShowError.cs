/*
 * Shows a Windows Forms dialog that reports either an exception or a plain information message.
 * The user can send that report to a file, a printer, e-mail or a hotline form. The exception
 * constructor turns known exception types into friendlier Czech text, and the string constructor
 * sets up the information variant. Callers fill the report data through FillStack,
 * FillExceptionData, FillSqlExceptionData and the properties, then call ZobrazSe. A static flag
 * keeps a second window from opening while one is shown, and FormClosed clears it. Each send
 * action writes the report with saveFile to the path in editingFileName, then uses or deletes that
 * file.
 */
namespace CYVETO.CYVETOFramework {
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Printing;
using System.Globalization;
using System.Runtime.Remoting;
using System.Data.SqlClient;
using System.Threading;

using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.CYVETOFramework.Mail;
using CYVETO.Sys;

	/// <summary>
	/// zobrazeni obecneho formulare vyjimky v systemu
	/// </summary>
	public class frmShowError : System.Windows.Forms.Form, IKontrolaPameti {
		private const int WM_KEYUP = 0x101;   // Sent when a nonsystem key is released.
		/// <summary>
		/// Virtual-key code compared with the message WParam in ProcessKeyEventArgs to catch the
		/// Print Screen key.
		/// </summary>
		private const int PRINT_SCREEN = 0x2C;

		private System.Windows.Forms.Timer erTimer;
		/// <summary>
		/// Static, so every instance shares it; errTimer_Tick flips it between 0 and 1 to alternate
		/// the red and yellow images.
		/// </summary>
		private static int iTimer = 0;
		private Bitmap icNotebook = null;
		public Bitmap icTraficRed = null;
		public Bitmap icTraficYellow = null;

		/// <summary>
		/// Key of this instance in the KontrolaPameti table; the constructors register it and
		/// Dispose removes it.
		/// </summary>
		private string guid = System.Guid.NewGuid().ToString();
		#region ZAVRENI AKTIVNCH OKEN PO RESTARTU APLIKACE
		/// <summary>
		/// Shared by all instances: ZobrazSe sets it before showing and returns at once while it is
		/// true; FormClosed and the ObjectDisposedException handler reset it.
		/// </summary>
		private static bool _isOpenErrorWindow = false;

		private static bool isOpenErrorWindow {
			get { return frmShowError._isOpenErrorWindow; }
			set { frmShowError._isOpenErrorWindow = value; }
		}
		#endregion

		private DBGuid session;
		private DBString loginName;

		/// <summary>
		/// Indexed [field, frame]: row 0 holds the procedure, row 1 the class and row 2 the line,
		/// as FillStack and saveFile read them.
		/// </summary>
		private string[,] stackTrace;
		/// <summary>
		/// Extra text lines written after the call stack; may be null.
		/// </summary>
		private string[] exData;

		private MailClient oMail;
		private StreamWriter m_streamWriter;
		private StreamReader streamToPrint;
		/// <summary>
		/// Path that saveFile writes to; each send action sets it before calling saveFile and sets
		/// it back to null afterwards.
		/// </summary>
		private string editingFileName;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TextBox txtPoznamka;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox chkMail;
		private System.Windows.Forms.CheckBox chkHotline;
		private System.Windows.Forms.CheckBox chkFile;
		private System.Windows.Forms.CheckBox chkPrint;
		private System.Windows.Forms.ImageList imgList;
		private System.Windows.Forms.Label txtError;
		private System.Windows.Forms.PictureBox picNotebook;
		public System.Windows.Forms.PictureBox picTrafic;
		private CYVETO.CYVETOFramework.PanelProXPStyle pnlHorni;
		private CYVETO.CYVETOFramework.PanelProXPStyle pnlDolni;
		private System.Windows.Forms.Panel pnlDetail;
		private System.Windows.Forms.Button btnDetail;
		private System.Windows.Forms.Panel pnlBtnGeneral;
		private System.Windows.Forms.Button btnCallStack;
		private System.Windows.Forms.Panel pnlBtnDetail;
		private System.Windows.Forms.Button btnPoznamka;
		private System.Windows.Forms.Button btnSend;
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.Button btnEnd;
		private System.Windows.Forms.Button btnError;
		private System.Windows.Forms.Button btnEnd1;
		private System.Windows.Forms.Panel pnlError;
		private System.Windows.Forms.Panel pnlSend;
		private System.Windows.Forms.Panel pnlCallStack;
		private System.Windows.Forms.Panel pnlPoznamka;
		private System.Windows.Forms.Button cmdSend;
		private System.Windows.Forms.TextBox txtStack;
		private System.Exception exceptionCYVETO;
		private Label lblCasPokUkApp;
		private string textProOdeslani;
		private DateTime dateTimeOccurs;
		private string className;
		private int line;
		private string procedureName;
		private string agenda;
		private string sqlProcedureName;
		private string sqlServer;
		private string serverMsg;
		private string exceptionType;
		private string cestakSouboruPrilohy;
		private bool poZavreniOknaVymazatSoubPrilohy;
		/// <summary>
		/// Height requested through ZobrazSe; -1 means use the default height of the compact
		/// layout.
		/// </summary>
		private int pozadovanaVyskaOkna = -1;
		/// <summary>
		/// Starts true and only the information constructor sets it to false; it decides which
		/// report body saveFile writes and whether the hotline subject is prefilled.
		/// </summary>
		private bool jsemErrorWindow = true;
		/// <summary>
		/// Chooses between the error layouts (0/1) and the information layouts (2/3) when the user
		/// switches between the compact and detail views.
		/// </summary>
		private bool tvarimSeJakoErrorWindow = true;
		/// <summary>
		/// Set by showDetail; true while the detail button row is shown, so NastavErrorVsInfo keeps
		/// the matching size.
		/// </summary>
		private bool jsemDetail = false;
		private DBString sqlcmd;
		private DBInt spid;
		#region CONSTRUCTORS
		/// <summary>
		/// Information constructor: jsemErrorWindow is cleared before the layout calls, and
		/// NastavCallStack(false) hides the call-stack button and moves the other buttons left.
		/// </summary>
		public frmShowError(string shortInfoMessage, string detailInfoMessage, DBGuid session) {
			this.session = session;
			// Required for Windows Form Designer support
			InitializeComponent();
			nastavLblUkonc();
			
			KontrolaPameti.ZapisObjektDoTabulky(guid, "frmShowError ");

			jsemErrorWindow = false;
			nastavFormProSvujUcel(2);
			myInitializeComponent();
			NastavErrorVsInfo(false);
			NastavCallStack(false);

			// The login is taken from the current session here, because this path never calls
			// FillExceptionData.
			loginName = Session.Current.LoginName;
			// The two leading newlines push the text down in the label; TextProHlavicku strips
			// them again.
			txtError.Text = "\n\n" + shortInfoMessage;
		}
		
		#region ZobrazSe
		/// <summary>
		/// Zobrazi se okno se zadanym vstupem
		/// </summary>
		public void ZobrazSe(bool modalne) {
			// -1 keeps the default height of the layout.
			ZobrazSe(modalne, -1);
		}
		/// <summary>
		/// Zobrazi se okno se zadanym vstupem
		/// </summary>
		public void ZobrazSe(bool modalne, int vyskaOkna) {
			// jestli uz neni aplikace zavrena
			if (Enviroment.ZaviraniAplikaceZahajenoB) {
				// Nothing is shown once application shutdown has begun.
				return;
			}
			// jestli uz neni otevrene nejake errorove okno
			if (isOpenErrorWindow) {
				return;
			}
			// pokud ano tak se zobrazne jen kdyz je jeste stale potreba aplikaci korektne ukoncit
			// jinak se nic nedeje a jen projde smyckou}
			try {
				// Set before showing; with ShowDialog the call blocks until the window closes, and
				// FormClosed then clears the flag.
				isOpenErrorWindow = true;
				// The window is shown only when the shutdown time is not earlier than now, or when
				// JsemNaProseku returns true; otherwise the call ends without showing anything.
				if (Enviroment.ZaviraniAplikaceZahajeno >= System.DateTime.Now
					|| Enviroment.JsemNaProseku()) {
					if (vyskaOkna > 0) {
						// Stored so that layouts 2 and the default keep this height when
						// nastavFormProSvujUcel runs again on Detail/Back.
						this.pozadovanaVyskaOkna = vyskaOkna;
						Height = vyskaOkna;
					} else {
						this.pozadovanaVyskaOkna = -1;
					}
					if (modalne) {
						// A modal window is also made topmost; the mail and hotline handlers turn
						// this off while their own dialogs are open.
						this.TopMost = true;
						ShowDialog();
					} else {
						Show();
					}
				}
			} catch (System.ObjectDisposedException e) {
				// pokud bylo behem otevreni okna (za behu hlavni smycky) toto prerusenno
				// pak je mozne ze nastal vyjimka a v tomto okne je zavolan dekonstruktor
				// pri jeho vypolani je pak Dispose nastaven a pri pokusu o zobrazni dojde k vyjimce
				isOpenErrorWindow = false;
				// The exception text and stack appear in a message box only for the console-trace
				// user type; for others the failure is silent.
				if (CYVETO.Sys.AvTrace.UserType == AvTrace.UserTypeEnum.ConsoleTraceAvTrace) {
					MessageBox.Show(e.Message + "\r\n\r\n" + e.StackTrace, "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
		#endregion

		public string TextProOdeslani {
			get { return this.textProOdeslani; }
			set { this.textProOdeslani = value; }
		}
		/// <summary>
		/// Getter drops only the leading '\n' characters and keeps everything from the first other
		/// character on, e.g. "\n\nAbc\nd" gives "Abc\nd" and "" gives "". The setter adds the two
		/// newlines back.
		/// </summary>
		public string TextProHlavicku {
			get {
				string vr = "";
				bool _jsemSeDostalDoTextu = false;
				foreach (char ch in this.txtError.Text.ToCharArray()) {
					if (_jsemSeDostalDoTextu || ch.ToString() != "\n") {
						vr += ch.ToString();
						_jsemSeDostalDoTextu = true;
					}
				}
				return vr;
			}
			set {
				this.txtError.Text = "\n\n" + value;
			}
		}

		private void nastavLblUkonc() {
			// A shutdown time earlier than now means shutdown was requested; the label then
			// appears at the bottom, and both text boxes shrink by its height so it does not cover
			// them.
			if (Enviroment.ZaviraniAplikaceZahajeno < System.DateTime.Now) {
				this.lblCasPokUkApp.Visible = true;
				this.lblCasPokUkApp.Text = "aplikace se ukončuje, čas požadavku na ukončení: " + Enviroment.ZaviraniAplikaceZahajeno.ToString();

				this.lblCasPokUkApp.BringToFront();
				this.txtStack.Height -= this.lblCasPokUkApp.Height;
				this.txtPoznamka.Height -= this.lblCasPokUkApp.Height;
			} else {
				this.lblCasPokUkApp.Visible = false;
			}
		}

		/// <summary>
		/// Exception constructor; all of its set-up runs only when Session.IsClient is true.
		/// </summary>
		public frmShowError(Exception ex, DBGuid session) {
			if(Session.IsClient) {
				// id session
				this.session = session;
				// Required for Windows Form Designer support
				InitializeComponent();
				nastavLblUkonc();
				
				KontrolaPameti.ZapisObjektDoTabulky(guid, "frmShowError ");

				// The timer is created but left disabled at the end of the constructor; SetTimer
				// starts the blinking.
				erTimer = new System.Windows.Forms.Timer();
				erTimer.Tick += new EventHandler(errTimer_Tick);

				// Layout 0 is the compact error window, 330x180 unless a height was requested.
				nastavFormProSvujUcel(0);
				myInitializeComponent();
				NastavErrorVsInfo(true);
				exceptionCYVETO = ex;
				// Text choice in order: the CrystalReportException NewMessage; the SQL error
				// numbers 515, 547 and 217, each with a fixed message; the
				// IndexOutOfRangeException "no row at position" case; the framework
				// FileNotFoundException; a RemotingException for a missing service; otherwise the
				// raw Message.
				if (exceptionCYVETO is CrystalReportException) {
					txtError.Text = "\n" + ((CrystalReportException)exceptionCYVETO).NewMessage.ToString();
				} else if (ex is SqlException) {
					if (((SqlException)ex).Number == 515) {
						txtError.Text = "\nNení možné vkládat prázdné hodnoty do sloupců." + Environment.NewLine + "Zkontrolujte vyplnění formuláře, případně nastavení Vašich práv k objektům.";
					} else if (((SqlException)ex).Number == 547 && ex.Message.ToLower().IndexOf("delete statement conflicted") > -1) {
						txtError.Text = "\nZáznam nebo některý ze závislých záznamů nelze smazat, neboť je již použit.";
					} else if (((SqlException)ex).Number == 217) {
						string pomS = ((SqlException)ex).Procedure;
						if (pomS != null) {
							txtError.Text = "Chyba SQL, rekursivní volání funkce " + pomS + " překročilo povolený limit.";
						} else {
							txtError.Text = "Chyba SQL, rekursivní volání funkce překročilo povolený limit.";
						}
					} else {
						// Any other SqlException shows its own message, after one newline.
						txtError.Text = "\n" + exceptionCYVETO.Message.ToString();
					}
				} else if (ex is System.IndexOutOfRangeException 
					&& ex.Message.IndexOf("There is no row at position") > -1) {
					txtError.Text = "Požadovaný záznam nebyl nalezen.";
				} else if (ex is CYVETO.CYVETOFramework.Exceptions.FileNotFoundException) {
					// "[]" stands in when File or Path is null. For File "x.rpt" the text becomes
					// the missing print template message, followed by "[x.rpt]" and the server
					// directory wording.
					string pomS = "[]";
					string pomS1 = "[]";
					string pomS2 = "Soubor nebyl nalezen.";
					string pomS3 = "\n je umístěn v adresáři:\n";
					if (((CYVETO.CYVETOFramework.Exceptions.FileNotFoundException)ex).File != null) { 
						pomS = "[" + ((CYVETO.CYVETOFramework.Exceptions.FileNotFoundException)ex).File.ToString() + "]";
					}
					if (((CYVETO.CYVETOFramework.Exceptions.FileNotFoundException)ex).Path != null) {
						pomS1 = "[" + ((CYVETO.CYVETOFramework.Exceptions.FileNotFoundException)ex).Path.ToString() + "]";
					}
					
					// The check runs on the bracketed name, so any file name containing ".rpt"
					// switches to the report-template wording.
					if (pomS.IndexOf(".rpt") > -1) {
						pomS2 = "Nebyla nalezena šabloha pro vybraný tisk.";
						pomS3 = "\nje umístěn na aplikačním serveru v adresáři:\n";
					}
					txtError.Text = pomS2 + "\nUjistěte se, že  soubor " + pomS + pomS3 + pomS1;
				} else if (ex is RemotingException) {
					if (ex.Message.ToLower().IndexOf("requested service not found") > -1) {
						// Compares the server's current ID with the ID stored in the session; a
						// mismatch gives the "server restarted" text, and a match gives the
						// "object dropped from memory" text.
						string sg = cServerGuid_Proxy.GetCurrentID();
						string sc = Session.Current.ServerID.ToString();
						if (!sg.Equals(sc)) {
							txtError.Text = Environment.NewLine + "(Server byl pravděpodobně restartován)\nZkuste spustit (program) znova.";
						} else {
							txtError.Text = Environment.NewLine + "Objekt na serveru byl pravděpodobně odstraněn z paměti.\nTo může být způsobeno jeho dlouhým nepoužíváním.\nZkuste spustit agendu (program) znova.";
						}
					} else {
						txtError.Text = "\n" + exceptionCYVETO.Message.ToString();
					}
				} else {
					txtError.Text = "\n" + exceptionCYVETO.Message.ToString();
				}
				erTimer.Enabled = false;
			}
		}
		
		/// <summary>
		/// Each call moves the four buttons by one button width (68 in the designer), left when
		/// hiding and right when showing. Two calls with the same value therefore shift twice.
		/// </summary>
		public void NastavCallStack(bool zobraz) {
			if(!zobraz) {
				btnCallStack.Visible = false;
				btnPoznamka.Left -= btnCallStack.Width;
				btnSend.Left -= btnCallStack.Width;
				btnBack.Left -= btnCallStack.Width;
				btnEnd.Left -= btnCallStack.Width;
			} else {
				btnCallStack.Visible = true;
				btnPoznamka.Left += btnCallStack.Width;
				btnSend.Left += btnCallStack.Width;
				btnBack.Left += btnCallStack.Width;
				btnEnd.Left += btnCallStack.Width;
			}
		}

		/// <summary>
		/// 0 (default) is the compact error window, 1 the detail error window, 2 the compact
		/// information window and 3 the detail information window. Compact layouts cancel with
		/// btnEnd1, detail layouts with btnEnd.
		/// </summary>
		private void nastavFormProSvujUcel(byte jakyForm) {
			switch (jakyForm) {
				case 1:
					this.Width = 700;
					this.Height = 408;

					// Esc closes through btnEnd in the detail views.
					this.CancelButton = btnEnd;
					this.btnError.Text = "Chyba";
					break;

				case 2:
					this.Width = 320;
					if (this.pozadovanaVyskaOkna>0) {
						this.Height = pozadovanaVyskaOkna;
					} else {
						this.Height = 260;
					}

					this.CancelButton = btnEnd1;					
					// Centres the two buttons: with a width of 320, btnDetail.Left = 160-5-68 = 87
					// and btnEnd1.Left = 155.
					this.btnDetail.Left = this.Width / 2 - 5 - btnDetail.Width;
					this.btnEnd1.Left = this.Width / 2 - 5;
					break;

				case 3:
					this.Width = 600;
					this.Height = 400;

					this.CancelButton = btnEnd;
					this.btnError.Text = "Info";
					break;
				default:
					this.Width = 330;
					if (this.pozadovanaVyskaOkna > 0) {
						this.Height = pozadovanaVyskaOkna;
					} else {
						this.Height = 180;
					}

					this.CancelButton = btnEnd1;
					// The compact error layout puts the buttons side by side at the left edge.
					this.btnDetail.Left = 4;
					this.btnEnd1.Left = 72;
					break;
			}
		}

		/// <summary>
		/// Wires the closing handler and the checkbox handlers, starts in the compact view and
		/// loads the traffic-light images. The final send_CheckedChanged call disables cmdSend
		/// while no checkbox is ticked.
		/// </summary>
		private void myInitializeComponent() {
			this.Closing += new CancelEventHandler(frmShowError_Closing);
			showDetail(true);
			this.chkMail.CheckedChanged += new EventHandler(send_CheckedChanged);
			this.chkFile.CheckedChanged += new EventHandler(send_CheckedChanged);
			this.chkHotline.CheckedChanged += new EventHandler(send_CheckedChanged);
			this.chkPrint.CheckedChanged += new EventHandler(send_CheckedChanged);

			icTraficRed = IcoManager.NavalBitmapuZIkony("error.TraficRed.ico", 32);
			icTraficYellow = IcoManager.NavalBitmapuZIkony("error.TraficYellow.ico", 32);
			if (icTraficYellow != null) {
				picTrafic.Image = icTraficYellow;
			}
			send_CheckedChanged(null, null);
		}

		/// <summary>
		/// Suggests the exceptionFileName name and filters to .txt by default; RestoreDirectory
		/// puts the working directory back after the dialog closes.
		/// </summary>
		private System.Windows.Forms.SaveFileDialog getSaveFileDialog() {
			System.Windows.Forms.SaveFileDialog pom = new System.Windows.Forms.SaveFileDialog();
			pom.RestoreDirectory = true;
			pom.Filter = "prostý textový (*.txt)|*.txt|všechny soubory (*.*)|*.*";
			pom.FilterIndex = 1;
			pom.ValidateNames = true;
			pom.FileName = exceptionFileName();
			return pom;
		}

		/// <summary>
		/// Odeslat is enabled as long as at least one target is ticked.
		/// </summary>
		private void send_CheckedChanged(object sender, System.EventArgs e) {
			this.cmdSend.Enabled = chkFile.Checked || chkHotline.Checked
				|| chkMail.Checked || chkPrint.Checked;
		}
		
		/// <summary>
		/// Error mode shows the traffic light and the hotline option. Information mode unchecks and
		/// hides the hotline option, so cmdSend_Click never runs it there. Either mode keeps the
		/// compact or detail size according to jsemDetail.
		/// </summary>
		public void NastavErrorVsInfo(bool error) {
			picTrafic.Visible = error;
			// init icNotebook
			if (error) {
				icNotebook = IcoManager.NavalBitmapuZIkony("error.Notebook.ico", 48);

				tvarimSeJakoErrorWindow = true;
				this.Text = "Nastala výjimka v programu";
				picNotebook.Top = 36;
				chkHotline.Visible = true;
				if (jsemDetail) {
					nastavFormProSvujUcel(1);
				} else {
					nastavFormProSvujUcel(0);
				}
				// Error layouts keep the buttons pinned to the top left, while the information
				// layouts drop the anchors to go with the centred positions from case 2.
				btnDetail.Anchor = (AnchorStyles.Left | AnchorStyles.Top);
				btnEnd1.Anchor = (AnchorStyles.Left | AnchorStyles.Top);
			} else {
				icNotebook = IcoManager.LoadBitmapFromResource("Images", "info.gif");

				tvarimSeJakoErrorWindow = false;
				this.Text = "Informace";
				picNotebook.Top = 20;
				chkHotline.Checked = false;
				chkHotline.Visible = false;
				if (jsemDetail) {
					nastavFormProSvujUcel(3);
				} else {
					nastavFormProSvujUcel(2);
				}
				btnDetail.Anchor = AnchorStyles.None;
				btnEnd1.Anchor = AnchorStyles.None;
			}
			
			// If the icon could not be loaded, the picture box keeps whatever image it had.
			if (icNotebook != null)
				picNotebook.Image = icNotebook;
		}
		
		
		
		
		
		
		#endregion

		#region METODY POUZIVAJICI STACK

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// Removal from the tracking table is wrapped so that a failure there does not stop
			// disposal.
			try {
				KontrolaPameti.OdmazniObjektZTabulky(guid);
			} catch {}
			if(disposing) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmShowError));
            this.txtPoznamka = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkMail = new System.Windows.Forms.CheckBox();
            this.chkHotline = new System.Windows.Forms.CheckBox();
            this.chkFile = new System.Windows.Forms.CheckBox();
            this.chkPrint = new System.Windows.Forms.CheckBox();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.pnlDolni = new CYVETO.CYVETOFramework.PanelProXPStyle();
            this.pnlBtnGeneral = new System.Windows.Forms.Panel();
            this.btnDetail = new System.Windows.Forms.Button();
            this.btnEnd1 = new System.Windows.Forms.Button();
            this.pnlBtnDetail = new System.Windows.Forms.Panel();
            this.btnCallStack = new System.Windows.Forms.Button();
            this.btnPoznamka = new System.Windows.Forms.Button();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            this.btnError = new System.Windows.Forms.Button();
            this.pnlHorni = new CYVETO.CYVETOFramework.PanelProXPStyle();
            this.lblCasPokUkApp = new System.Windows.Forms.Label();
            this.pnlDetail = new System.Windows.Forms.Panel();
            this.picTrafic = new System.Windows.Forms.PictureBox();
            this.picNotebook = new System.Windows.Forms.PictureBox();
            this.txtError = new System.Windows.Forms.Label();
            this.pnlCallStack = new System.Windows.Forms.Panel();
            this.txtStack = new System.Windows.Forms.TextBox();
            this.pnlError = new System.Windows.Forms.Panel();
            this.pnlPoznamka = new System.Windows.Forms.Panel();
            this.pnlSend = new System.Windows.Forms.Panel();
            this.cmdSend = new System.Windows.Forms.Button();
            this.pnlDolni.SuspendLayout();
            this.pnlBtnGeneral.SuspendLayout();
            this.pnlBtnDetail.SuspendLayout();
            this.pnlHorni.SuspendLayout();
            this.pnlDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTrafic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNotebook)).BeginInit();
            this.pnlCallStack.SuspendLayout();
            this.pnlPoznamka.SuspendLayout();
            this.pnlSend.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtPoznamka
            // 
            this.txtPoznamka.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPoznamka.Location = new System.Drawing.Point(4, 4);
            this.txtPoznamka.Multiline = true;
            this.txtPoznamka.Name = "txtPoznamka";
            this.txtPoznamka.Size = new System.Drawing.Size(344, 234);
            this.txtPoznamka.TabIndex = 2;
            this.txtPoznamka.WordWrap = false;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.Control;
            this.label2.Location = new System.Drawing.Point(14, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(176, 32);
            this.label2.TabIndex = 6;
            this.label2.Text = "Informaci o chybě můžete odeslat na některé z uvedených zařízení:";
            // 
            // chkMail
            // 
            this.chkMail.BackColor = System.Drawing.SystemColors.Control;
            this.chkMail.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkMail.Location = new System.Drawing.Point(14, 80);
            this.chkMail.Name = "chkMail";
            this.chkMail.Size = new System.Drawing.Size(68, 16);
            this.chkMail.TabIndex = 2;
            this.chkMail.Text = "E-mail";
            this.chkMail.UseVisualStyleBackColor = false;
            // 
            // chkHotline
            // 
            this.chkHotline.BackColor = System.Drawing.SystemColors.Control;
            this.chkHotline.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkHotline.Location = new System.Drawing.Point(14, 96);
            this.chkHotline.Name = "chkHotline";
            this.chkHotline.Size = new System.Drawing.Size(182, 16);
            this.chkHotline.TabIndex = 2;
            this.chkHotline.Text = "Vytvořit hlášení úřadové hotline";
            this.chkHotline.UseVisualStyleBackColor = false;
            // 
            // chkFile
            // 
            this.chkFile.BackColor = System.Drawing.SystemColors.Control;
            this.chkFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkFile.Location = new System.Drawing.Point(14, 64);
            this.chkFile.Name = "chkFile";
            this.chkFile.Size = new System.Drawing.Size(68, 16);
            this.chkFile.TabIndex = 1;
            this.chkFile.Text = "Soubor";
            this.chkFile.UseVisualStyleBackColor = false;
            // 
            // chkPrint
            // 
            this.chkPrint.BackColor = System.Drawing.SystemColors.Control;
            this.chkPrint.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkPrint.Location = new System.Drawing.Point(14, 48);
            this.chkPrint.Name = "chkPrint";
            this.chkPrint.Size = new System.Drawing.Size(68, 16);
            this.chkPrint.TabIndex = 0;
            this.chkPrint.Text = "Tiskárna";
            this.chkPrint.UseVisualStyleBackColor = false;
            // 
            // imgList
            // 
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // pnlDolni
            // 
            this.pnlDolni.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlDolni.Controls.Add(this.pnlBtnGeneral);
            this.pnlDolni.Controls.Add(this.pnlBtnDetail);
            this.pnlDolni.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDolni.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pnlDolni.Location = new System.Drawing.Point(0, 246);
            this.pnlDolni.Name = "pnlDolni";
            this.pnlDolni.Size = new System.Drawing.Size(356, 30);
            this.pnlDolni.TabIndex = 4;
            // 
            // pnlBtnGeneral
            // 
            this.pnlBtnGeneral.BackColor = System.Drawing.SystemColors.Control;
            this.pnlBtnGeneral.Controls.Add(this.btnDetail);
            this.pnlBtnGeneral.Controls.Add(this.btnEnd1);
            this.pnlBtnGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBtnGeneral.Location = new System.Drawing.Point(0, 0);
            this.pnlBtnGeneral.Name = "pnlBtnGeneral";
            this.pnlBtnGeneral.Size = new System.Drawing.Size(352, 26);
            this.pnlBtnGeneral.TabIndex = 1;
            // 
            // btnDetail
            // 
            this.btnDetail.BackColor = System.Drawing.SystemColors.Control;
            this.btnDetail.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDetail.Location = new System.Drawing.Point(4, 2);
            this.btnDetail.Name = "btnDetail";
            this.btnDetail.Size = new System.Drawing.Size(68, 23);
            this.btnDetail.TabIndex = 0;
            this.btnDetail.Tag = "pnlGeneral";
            this.btnDetail.Text = "&Detail";
            this.btnDetail.UseVisualStyleBackColor = false;
            this.btnDetail.Click += new System.EventHandler(this.btnDetail_Click);
            // 
            // btnEnd1
            // 
            this.btnEnd1.BackColor = System.Drawing.SystemColors.Control;
            this.btnEnd1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEnd1.Location = new System.Drawing.Point(72, 2);
            this.btnEnd1.Name = "btnEnd1";
            this.btnEnd1.Size = new System.Drawing.Size(68, 23);
            this.btnEnd1.TabIndex = 0;
            this.btnEnd1.Text = "&Konec";
            this.btnEnd1.UseVisualStyleBackColor = false;
            this.btnEnd1.Click += new System.EventHandler(this.btnEnd1_Click);
            // 
            // pnlBtnDetail
            // 
            this.pnlBtnDetail.BackColor = System.Drawing.SystemColors.Control;
            this.pnlBtnDetail.Controls.Add(this.btnCallStack);
            this.pnlBtnDetail.Controls.Add(this.btnPoznamka);
            this.pnlBtnDetail.Controls.Add(this.btnSend);
            this.pnlBtnDetail.Controls.Add(this.btnBack);
            this.pnlBtnDetail.Controls.Add(this.btnEnd);
            this.pnlBtnDetail.Controls.Add(this.btnError);
            this.pnlBtnDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBtnDetail.Location = new System.Drawing.Point(0, 0);
            this.pnlBtnDetail.Name = "pnlBtnDetail";
            this.pnlBtnDetail.Size = new System.Drawing.Size(352, 26);
            this.pnlBtnDetail.TabIndex = 1;
            // 
            // btnCallStack
            // 
            this.btnCallStack.BackColor = System.Drawing.SystemColors.Control;
            this.btnCallStack.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCallStack.Location = new System.Drawing.Point(72, 2);
            this.btnCallStack.Name = "btnCallStack";
            this.btnCallStack.Size = new System.Drawing.Size(68, 23);
            this.btnCallStack.TabIndex = 0;
            this.btnCallStack.Tag = "B";
            this.btnCallStack.Text = "P&růběh";
            this.btnCallStack.UseVisualStyleBackColor = false;
            this.btnCallStack.Click += new System.EventHandler(this.btnCallStack_Click);
            // 
            // btnPoznamka
            // 
            this.btnPoznamka.BackColor = System.Drawing.SystemColors.Control;
            this.btnPoznamka.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPoznamka.Location = new System.Drawing.Point(140, 2);
            this.btnPoznamka.Name = "btnPoznamka";
            this.btnPoznamka.Size = new System.Drawing.Size(68, 23);
            this.btnPoznamka.TabIndex = 0;
            this.btnPoznamka.Tag = "B";
            this.btnPoznamka.Text = "&Poznámka";
            this.btnPoznamka.UseVisualStyleBackColor = false;
            this.btnPoznamka.Click += new System.EventHandler(this.btnPoznamka_Click);
            // 
            // btnSend
            // 
            this.btnSend.BackColor = System.Drawing.SystemColors.Control;
            this.btnSend.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSend.Location = new System.Drawing.Point(208, 2);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(68, 23);
            this.btnSend.TabIndex = 0;
            this.btnSend.Tag = "B";
            this.btnSend.Text = "&Odeslání";
            this.btnSend.UseVisualStyleBackColor = false;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnBack
            // 
            this.btnBack.BackColor = System.Drawing.SystemColors.Control;
            this.btnBack.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnBack.Location = new System.Drawing.Point(276, 2);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(68, 23);
            this.btnBack.TabIndex = 0;
            this.btnBack.Tag = "";
            this.btnBack.Text = "&Zpět";
            this.btnBack.UseVisualStyleBackColor = false;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnEnd
            // 
            this.btnEnd.BackColor = System.Drawing.SystemColors.Control;
            this.btnEnd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEnd.Location = new System.Drawing.Point(344, 2);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(68, 23);
            this.btnEnd.TabIndex = 0;
            this.btnEnd.Text = "&Konec";
            this.btnEnd.UseVisualStyleBackColor = false;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // btnError
            // 
            this.btnError.BackColor = System.Drawing.SystemColors.Control;
            this.btnError.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnError.Location = new System.Drawing.Point(4, 2);
            this.btnError.Name = "btnError";
            this.btnError.Size = new System.Drawing.Size(68, 23);
            this.btnError.TabIndex = 0;
            this.btnError.Tag = "B";
            this.btnError.Text = "&Chyba";
            this.btnError.UseVisualStyleBackColor = false;
            this.btnError.Click += new System.EventHandler(this.btnError_Click);
            // 
            // pnlHorni
            // 
            this.pnlHorni.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlHorni.BackColor = System.Drawing.SystemColors.Control;
            this.pnlHorni.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlHorni.Controls.Add(this.lblCasPokUkApp);
            this.pnlHorni.Controls.Add(this.pnlDetail);
            this.pnlHorni.Controls.Add(this.pnlCallStack);
            this.pnlHorni.Controls.Add(this.pnlError);
            this.pnlHorni.Controls.Add(this.pnlPoznamka);
            this.pnlHorni.Controls.Add(this.pnlSend);
            this.pnlHorni.Location = new System.Drawing.Point(0, 0);
            this.pnlHorni.Name = "pnlHorni";
            this.pnlHorni.Size = new System.Drawing.Size(356, 246);
            this.pnlHorni.TabIndex = 3;
            // 
            // lblCasPokUkApp
            // 
            this.lblCasPokUkApp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCasPokUkApp.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblCasPokUkApp.Location = new System.Drawing.Point(6, 228);
            this.lblCasPokUkApp.Name = "lblCasPokUkApp";
            this.lblCasPokUkApp.Size = new System.Drawing.Size(344, 14);
            this.lblCasPokUkApp.TabIndex = 5;
            // 
            // pnlDetail
            // 
            this.pnlDetail.BackColor = System.Drawing.SystemColors.Control;
            this.pnlDetail.Controls.Add(this.picTrafic);
            this.pnlDetail.Controls.Add(this.picNotebook);
            this.pnlDetail.Controls.Add(this.txtError);
            this.pnlDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDetail.Location = new System.Drawing.Point(0, 0);
            this.pnlDetail.Name = "pnlDetail";
            this.pnlDetail.Size = new System.Drawing.Size(352, 242);
            this.pnlDetail.TabIndex = 3;
            // 
            // picTrafic
            // 
            this.picTrafic.BackColor = System.Drawing.SystemColors.Control;
            this.picTrafic.Location = new System.Drawing.Point(34, 28);
            this.picTrafic.Name = "picTrafic";
            this.picTrafic.Size = new System.Drawing.Size(20, 24);
            this.picTrafic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picTrafic.TabIndex = 3;
            this.picTrafic.TabStop = false;
            // 
            // picNotebook
            // 
            this.picNotebook.BackColor = System.Drawing.SystemColors.Control;
            this.picNotebook.Location = new System.Drawing.Point(6, 36);
            this.picNotebook.Name = "picNotebook";
            this.picNotebook.Size = new System.Drawing.Size(48, 48);
            this.picNotebook.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picNotebook.TabIndex = 3;
            this.picNotebook.TabStop = false;
            // 
            // txtError
            // 
            this.txtError.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtError.BackColor = System.Drawing.SystemColors.Control;
            this.txtError.Location = new System.Drawing.Point(66, 4);
            this.txtError.Name = "txtError";
            this.txtError.Size = new System.Drawing.Size(284, 224);
            this.txtError.TabIndex = 4;
            // 
            // pnlCallStack
            // 
            this.pnlCallStack.BackColor = System.Drawing.SystemColors.Control;
            this.pnlCallStack.Controls.Add(this.txtStack);
            this.pnlCallStack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCallStack.Location = new System.Drawing.Point(0, 0);
            this.pnlCallStack.Name = "pnlCallStack";
            this.pnlCallStack.Size = new System.Drawing.Size(352, 242);
            this.pnlCallStack.TabIndex = 6;
            // 
            // txtStack
            // 
            this.txtStack.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStack.BackColor = System.Drawing.SystemColors.Control;
            this.txtStack.Location = new System.Drawing.Point(4, 4);
            this.txtStack.Multiline = true;
            this.txtStack.Name = "txtStack";
            this.txtStack.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtStack.Size = new System.Drawing.Size(346, 232);
            this.txtStack.TabIndex = 0;
            this.txtStack.WordWrap = false;
            // 
            // pnlError
            // 
            this.pnlError.BackColor = System.Drawing.SystemColors.Control;
            this.pnlError.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlError.Location = new System.Drawing.Point(0, 0);
            this.pnlError.Name = "pnlError";
            this.pnlError.Size = new System.Drawing.Size(352, 242);
            this.pnlError.TabIndex = 5;
            // 
            // pnlPoznamka
            // 
            this.pnlPoznamka.BackColor = System.Drawing.SystemColors.Control;
            this.pnlPoznamka.Controls.Add(this.txtPoznamka);
            this.pnlPoznamka.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPoznamka.Location = new System.Drawing.Point(0, 0);
            this.pnlPoznamka.Name = "pnlPoznamka";
            this.pnlPoznamka.Size = new System.Drawing.Size(352, 242);
            this.pnlPoznamka.TabIndex = 7;
            // 
            // pnlSend
            // 
            this.pnlSend.BackColor = System.Drawing.SystemColors.Control;
            this.pnlSend.Controls.Add(this.cmdSend);
            this.pnlSend.Controls.Add(this.label2);
            this.pnlSend.Controls.Add(this.chkMail);
            this.pnlSend.Controls.Add(this.chkFile);
            this.pnlSend.Controls.Add(this.chkHotline);
            this.pnlSend.Controls.Add(this.chkPrint);
            this.pnlSend.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSend.Location = new System.Drawing.Point(0, 0);
            this.pnlSend.Name = "pnlSend";
            this.pnlSend.Size = new System.Drawing.Size(352, 242);
            this.pnlSend.TabIndex = 10;
            // 
            // cmdSend
            // 
            this.cmdSend.BackColor = System.Drawing.SystemColors.Control;
            this.cmdSend.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdSend.Location = new System.Drawing.Point(14, 125);
            this.cmdSend.Name = "cmdSend";
            this.cmdSend.Size = new System.Drawing.Size(68, 23);
            this.cmdSend.TabIndex = 7;
            this.cmdSend.Tag = "O";
            this.cmdSend.Text = "&Odeslat";
            this.cmdSend.UseVisualStyleBackColor = false;
            this.cmdSend.Click += new System.EventHandler(this.cmdSend_Click);
            // 
            // frmShowError
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(356, 276);
            this.Controls.Add(this.pnlDolni);
            this.Controls.Add(this.pnlHorni);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmShowError";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Nastala výjimka v programu";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmShowError_FormClosed);
            this.pnlDolni.ResumeLayout(false);
            this.pnlBtnGeneral.ResumeLayout(false);
            this.pnlBtnDetail.ResumeLayout(false);
            this.pnlHorni.ResumeLayout(false);
            this.pnlDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picTrafic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNotebook)).EndInit();
            this.pnlCallStack.ResumeLayout(false);
            this.pnlCallStack.PerformLayout();
            this.pnlPoznamka.ResumeLayout(false);
            this.pnlPoznamka.PerformLayout();
            this.pnlSend.ResumeLayout(false);
            this.ResumeLayout(false);

        }


		[DefaultValue(null)]
		public DateTime DateTimeOccurs {
			get { return dateTimeOccurs; }
			set { dateTimeOccurs = value; }
		}
		[DefaultValue(null)]
		public string ClassName {
			get { return className; }
			set { className = value; }
		}

		public int Line {
			get { return line; }
			set { line = value; }
		}

		[DefaultValue(null)]
		public string ProcedureName {
			get { return procedureName; }
			set { procedureName = value; }
		}
		[DefaultValue(null)]
		public string Agenda {
			get { return agenda; }
			set { agenda = value; }
		}

		[DefaultValue(null)]
		public string SqlProcedureName {
			get { return sqlProcedureName; }
			set { sqlProcedureName = value; }
		}

		[DefaultValue(null)]
		public string SqlServer {
			get { return sqlServer; }
			set { sqlServer = value; }
		}

		[DefaultValue(null)]
		public string ServerMsg {
			get { return serverMsg; }
			set { serverMsg = value; }
		}

		[DefaultValue(null)]
		public string ExceptionType {
			get { return exceptionType; }
			set { exceptionType = value; }
		}
		#endregion
		#region filloviadlka
		/// <summary>
		/// Stores both arrays for saveFile and fills txtStack with a header, then one "line
		/// procedure class" row per frame, then the exData lines. For example, 2 frames and 1 data
		/// line give 4 lines.
		/// </summary>
		public void FillStack(string[,] stackTrace, string[] exData) {
			this.stackTrace = stackTrace;
			this.exData = exData;
			string[] mStrX = null;
			if (exData != null) {
				// GetLength(1) is the number of frames; the +1 is for the header line.
				mStrX = new string[this.stackTrace.GetLength(1) + 1 + exData.Length];
			} else {
				mStrX = new string[this.stackTrace.GetLength(1) + 1];
			}
			mStrX[0] = "[Line] [Procedure] [Class]";
			int pom = 1;
			for (int i = 0; i < this.stackTrace.GetLength(1); i++) {
					mStrX[pom] = (string)stackTrace[2, i] + " " + (string)stackTrace[0, i] + " " + (string)stackTrace[1, i];
				pom++;
			}
			if (exData != null) {
				for (int i = 0; i < exData.Length; i++) {
					mStrX[pom] = (string)exData[i];
					pom++;
				}
			}
			txtStack.Lines = mStrX;
		}

		public void ShowErrorInMessageBox(string ErrorCaption, string ErrorMessage, MessageBoxIcon icon) {
			MessageBox.Show(ErrorMessage, ErrorCaption, MessageBoxButtons.OK, icon);
		}

		/// <summary>
		/// The given control fills pnlError and is placed on top of anything already added there.
		/// </summary>
		public void AddToTab(System.Windows.Forms.Control o) {
			o.Dock = DockStyle.Fill;
			this.pnlError.Controls.Add(o);
			o.BringToFront();
		}

		#endregion
		#region UDALOSTI

		/// <summary>
		/// Builds a hotline report. It writes Error_Hotline.txt in the application folder, opens
		/// frmHlaseniUradove with the user's note and that file, and deletes the file once the
		/// dialog closes.
		/// </summary>
		private void cmdHotline_Click(object sender, System.EventArgs e)
		{
			// A title containing "chybu nelze zalogovat" marks a window without a database
			// connection, so the hotline report is refused.
			if (this.Text.IndexOf("chybu nelze zalogovat")!=-1) {
				MessageBox.Show("Nemohu vytvořit hlášení úřadové Hotline.\nNelze zjistit připojení k databázi.",
					"Úřadová hotline", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// TopMost is dropped while the hotline dialog is open and restored after it closes.
			bool vrat = this.TopMost;
			if (vrat) {
				this.TopMost = false;
			}

			// na a soubor z pohledu
			editingFileName = CYVETO.CYVETOFramework.Enviroment.GetAppPath() + @"\Error_Hotline.txt";
			FileInfo monitoredFile = new FileInfo(editingFileName);
			if (monitoredFile.Exists) {
				// Any file left from an earlier run is removed before the new report is written.
				monitoredFile.Delete();
			}
			// ulozi se na dany disk a soubor
			saveFile("   ", "hotline");
			
			frmHlaseniUradove okno = new frmHlaseniUradove(session, this.txtPoznamka.Text, editingFileName);
			// For information windows the subject is prefilled with the header text, a blank line
			// and textProOdeslani.
			if (!jsemErrorWindow) {
				string textPred = this.TextProHlavicku + "\r\n\r\n";
				try {
					textPred += this.textProOdeslani;
				} catch { }
				okno.NastavPredmet(textPred);
			}
			okno.ShowDialog();

			editingFileName = null;

			if (vrat) {
				this.TopMost = true;
			}

			if (monitoredFile.Exists) {
				monitoredFile.Delete();
			}
		}

		private void cmdSave_Click(object sender, System.EventArgs e) {
			saveVeVlakne();
		}

		/// <summary>
		/// Hides this form and shows the save dialog on a separate STA thread, which dialogs need.
		/// Join blocks until the user answers. editingFileName is cleared first, so a cancelled
		/// dialog leaves it null and save writes nothing.
		/// </summary>
		private void saveVeVlakne() {
			try {
				editingFileName = null;
				this.Hide();
				Thread MyThread = new Thread(new ThreadStart(startRunningThread));
				MyThread.SetApartmentState(ApartmentState.STA);
				MyThread.Start();
				MyThread.Join();
			} finally {
				// The form is shown again even if the thread throws.
				Show();
			}
			save();
		}

		private void startRunningThread() {
			System.Windows.Forms.SaveFileDialog dialog = getSaveFileDialog();

			System.Windows.Forms.DialogResult result = dialog.ShowDialog();
			if (result == System.Windows.Forms.DialogResult.OK) {
				editingFileName = dialog.FileName;
			}
		}

		private void save() {
			if (!string.IsNullOrEmpty(editingFileName)) {
				// Files are written with tab separators.
				saveFile("\t", "file");
			}
		}

		internal static string exceptionFileName() {
			System.DateTime teraz;
			try {
				teraz = CYVETO.CYVETOFramework.Enviroment.ServerInfo.Now;
			} catch {
				teraz = System.DateTime.Now;
			}
			string filename = null;
			//rok
			filename += teraz.Year;
			//mesic
			if (teraz.Month.ToString().Length < 2) {
				filename += "0" + teraz.Month.ToString();
			} else {
				filename += teraz.Month.ToString();
			}
			//den
			if (teraz.Day.ToString().Length < 2) {
				filename += "0" + teraz.Day.ToString();
			} else {
				filename += teraz.Day.ToString();
			}
			//oddelovac
			filename += "_";
			//hodina
			if (teraz.Hour.ToString().Length < 2) {
				filename += "0" + teraz.Hour.ToString();
			} else {
				filename += teraz.Hour.ToString();
			}
			//minuta
			if (teraz.Minute.ToString().Length < 2) {
				filename += "0" + teraz.Minute.ToString();
			} else {
				filename += teraz.Minute.ToString();
			}
			//sekunda
			if (teraz.Second.ToString().Length < 2) {
				filename += "0" + teraz.Second.ToString();
			} else {
				filename += teraz.Second.ToString();
			}

			// The login suffix is added only when the session has a login.
			if (!Session.Current.LoginName.IsNull) {
				filename += "_"
					+ Session.Current.LoginName.ToString().Replace(@"\", @"-").Replace(".", "_");
			}
			return filename;
		}

		/// <summary>
		/// A null login is stored as an empty string, and a null Agenda leaves the earlier value
		/// unchanged. The line is folded into procedureName, e.g. "line: 42 Foo", and the Line
		/// property is left untouched.
		/// </summary>
		public void FillExceptionData(System.DateTime DateTimeOccurs, string type, string Agenda, string ClassName, string line, string ProcedureName, DBString loginName, string sqlServer) {
			this.sqlServer = sqlServer;
			if (!loginName.IsNull) {
				this.loginName = loginName;
			} else {
				this.loginName = "";
			}
			this.ExceptionType = type;
			this.dateTimeOccurs = DateTimeOccurs;
			if (Agenda != null) {
				this.agenda = Agenda;
			}
			this.className = ClassName;
			this.procedureName = "line: " + line.ToString() + " " + ProcedureName.Trim();
		}
		/// <summary>
		/// spid starts at -1 and is replaced by the "spid" column of the first row that cSPID
		/// returns; any failure of the lookup keeps -1.
		/// </summary>
		public void FillSqlExceptionData(String sqlProcedureName, string serverMsg, string sqlServer, DBGuid session) {
			this.sqlProcedureName = sqlProcedureName;
			this.serverMsg = serverMsg;
			this.sqlServer = sqlServer;
			this.spid = -1;
			try {
				System.Data.DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("cSPID", session);
				this.spid = Convert.ToInt32(dt.Rows[0]["spid"]);
			} catch { }
			

		}


		/// <summary>
		/// Writes the report with three-space separators, prints it in landscape with a left margin
		/// of 10 (hundredths of an inch), then closes the reader and deletes the temporary file.
		/// </summary>
		private void cmdPrint_Click(object sender, System.EventArgs e) {
			try {
				editingFileName = exceptionFileName();
				saveFile("   ", "print");
				if (editingFileName != null) {
					streamToPrint = new StreamReader(editingFileName);
					PrintTextDocument doc = new PrintTextDocument(streamToPrint);
					doc.DefaultPageSettings.Landscape = true; 
					doc.DefaultPageSettings.Margins.Left = 10;
					doc.Print();
				}
			} finally	{
				streamToPrint.Close();
				if (File.Exists(editingFileName)) {
					File.Delete(editingFileName);
				}
				editingFileName = null;
			}
		}

		/// <summary>
		/// Writes the whole report to editingFileName; the caller must set that path first. The
		/// separator is a tab when saving to a file and three spaces for mail, print and hotline,
		/// and kam switches a few column paddings to suit. An existing file is opened and
		/// truncated, so no old bytes remain after the new content.
		/// </summary>
		private void saveFile(string Oddelovac, string kam) {
			string pomS = Oddelovac;

			FileStream fileOut = null;

			try {
				// Truncate empties an existing file; Create makes a new one.
				if (File.Exists(editingFileName)) {
					fileOut = new FileStream(editingFileName, FileMode.Truncate);
				} else {
					fileOut = new FileStream(editingFileName, FileMode.Create);
				}

				m_streamWriter = new StreamWriter(fileOut);
				/*
				 * pouze text - zacatek
				 */
				// login uzivatele
				string pomUzivatel = null;
				// Falls back to "Nezalogován" when the login cannot be turned into text or comes
				// back null.
				try {
					pomUzivatel = loginName.ToString();
				} catch {
					pomUzivatel = "Nezalogován";
				}
				if (pomUzivatel == null) {
					pomUzivatel = "Nezalogován";
				}
				string pomPocitac = "";
				if (System.Environment.MachineName != null) {
					pomPocitac = System.Environment.MachineName.ToString();
				}
				m_streamWriter.WriteLine("Poznámka uživatele: ");
				m_streamWriter.WriteLine(txtPoznamka.Text);
				m_streamWriter.WriteLine("");
				m_streamWriter.WriteLine("Čas chyby:" + pomS + this.dateTimeOccurs.ToString());
				// The shutdown-request time is written only when shutdown was requested, as in
				// nastavLblUkonc.
				if (Enviroment.ZaviraniAplikaceZahajeno < System.DateTime.Now) {
					m_streamWriter.WriteLine("Čas požadavku na ukončení aplikace:" + pomS + Enviroment.ZaviraniAplikaceZahajeno.ToString());
				}
				m_streamWriter.WriteLine("Počítač/uživatel:" + pomS + pomPocitac.ToUpper() + "/" + pomUzivatel.ToUpper());
				m_streamWriter.WriteLine("Port:" + pomS + UserFunction.GetApplicationPort());
				m_streamWriter.WriteLine("SQL server:" + pomS + this.sqlServer);
				m_streamWriter.WriteLine("OS: " + pomS + System.Environment.OSVersion.ToString() + " " + System.Globalization.CultureInfo.CurrentCulture.DisplayName.ToString());
				if(jsemErrorWindow) {
					if(agenda != null) {
						agenda.ToString();
					}
					m_streamWriter.WriteLine("");
					// Padding depends on the target: with a three-space separator, "Class:" is
					// followed by 12 spaces for mail and 8 otherwise, and "Verze apl." gets an
					// extra separator only for files.
					if(kam == "mail") {
						m_streamWriter.WriteLine("Agenda:" + pomS + pomS + pomS + className);
					} else {
						m_streamWriter.WriteLine("Agenda:" + pomS + pomS + "  " + className);
					}
					if(kam == "mail") {
						m_streamWriter.WriteLine("Class:" + pomS + pomS + pomS + "   " + className);
					} else {
						m_streamWriter.WriteLine("Class:" + pomS + pomS + "  " + className);
					}
					m_streamWriter.WriteLine("Procedure:" + pomS + "  " + procedureName);
					m_streamWriter.WriteLine("Session:" + pomS + pomS + "  " + session.ToString());
					// Version text is the application version, with the database version in
					// brackets when that is non-empty; any failure leaves what was gathered so
					// far.
					string pomVerz = "";
					try {
						pomVerz = VersionInfo.Aplikace;
						string pomStr = VersionInfo.Databaze();
						if (pomStr != null && pomStr != "") {
							pomVerz += "  (" + pomStr + ")";
						}
					} catch { }
					if(kam == "file") {
						m_streamWriter.WriteLine("Verze apl.:" + pomS + pomS + "  " + pomVerz);
					} else {
						m_streamWriter.WriteLine("Verze apl.:" + pomS + "  " + pomVerz);
					}
					m_streamWriter.WriteLine("");
					if(TextProHlavicku != null) {
						m_streamWriter.WriteLine(TextProHlavicku);
					}
					m_streamWriter.WriteLine("");
					m_streamWriter.WriteLine("Exception: ");
					m_streamWriter.WriteLine(pomS + "Exception type: " + this.exceptionType);
					// The two server IDs are compared so that "(Server byl pravděpodobně
					// restartován)" can be added to the body text.
					string mojeServerGuid1 = cServerGuid_Proxy.GetCurrentID(); 
					DBString serverGUIDSession = Session.Current.ServerID;
					string serverIDSession = serverGUIDSession.ToString();
					string procmS = "";

					// The body text follows the same cases as the exception constructor. SQL error
					// 217 gets the recursion text, and every other branch adds the restart note
					// when the IDs differ.
					if(exceptionCYVETO is SqlException) {
						if(((SqlException) exceptionCYVETO).Number == 217) {
							string pomS1 = ((SqlException) exceptionCYVETO).Procedure;
							if(pomS1 != null) {
								procmS = pomS + "Exception body: Chyba SQL, rekursivní volání funkce " + pomS1 + " překročilo povolený limit.";
							} else {
								procmS = pomS + "Exception body: Chyba SQL, rekursivní volání funkce překročilo povolený limit.";
							}
						} else {
							if(!mojeServerGuid1.Equals(serverIDSession)) {
								procmS = pomS + "Exception body: " + exceptionCYVETO.Message.ToString() + " (Server byl pravděpodobně restartován)";
							} else {
								procmS = pomS + "Exception body: " + exceptionCYVETO.Message.ToString();
							}
						}
					} else {
						if(exceptionCYVETO is System.IndexOutOfRangeException && exceptionCYVETO.Source.Equals("System.Data")
							&& exceptionCYVETO.Message.IndexOf("There is no row at position") > -1) {
							procmS = pomS + "Exception body: Požadovaný záznam nebyl nalezen.( " + exceptionCYVETO.Message + " )";
						} else {
							if(exceptionCYVETO is CYVETO.CYVETOFramework.Exceptions.CrystalReportException) {
								procmS = pomS + "Exception body: " + ((CYVETO.CYVETOFramework.Exceptions.CrystalReportException) exceptionCYVETO).NewMessage.ToString();
							} else if(!mojeServerGuid1.Equals(serverIDSession)) {
								procmS = pomS + "Exception body: " + exceptionCYVETO.Message.ToString() + " (Server byl pravděpodobně restartován)";
							} else {
								procmS = pomS + "Exception body: " + exceptionCYVETO.Message.ToString();
							}
						}
					}
					if(procmS != null && procmS != "") {
						m_streamWriter.WriteLine(procmS);
					}
					m_streamWriter.WriteLine(pomS + "Exception call stack: ");
					m_streamWriter.WriteLine(pomS + " [Line]" + pomS + "[Procedure]" + pomS + "[Class]");

					// stackTrace must already be set by FillStack. Frames with an empty procedure
					// are skipped, and each row is written as line, procedure, class.
					for(int i = 0; i < stackTrace.GetLength(1); i++) {
						if(stackTrace[0, i].ToString() != null && stackTrace[0, i].ToString().Length != 0) {
							m_streamWriter.WriteLine(pomS + " " + stackTrace[2, i] + pomS + stackTrace[0, i] + pomS + stackTrace[1, i]);
						}
					}
					if(exData != null) {
						m_streamWriter.WriteLine(pomS + "Exception data: ");
						for(int i = 0; i < exData.Length; i++) {
							m_streamWriter.WriteLine(pomS + exData[i]);
						}
					}
					// This section appears only when FillSqlExceptionData set a procedure name;
					// sqlcmd holds a value only after the SQLCMD getter has been read.
					if(sqlProcedureName != null) {
						m_streamWriter.WriteLine("");
						m_streamWriter.WriteLine(pomS + "Exception other source: ");
						if (this.spid.IsNull) {
							m_streamWriter.WriteLine(pomS + pomS + "SPID" + pomS + " - nezjištěn");
						} else {
							m_streamWriter.WriteLine(pomS + pomS + "SPID" + pomS + spid.ToString());
						}
						if (this.sqlcmd.IsNull) {
							m_streamWriter.WriteLine(pomS + pomS + "SQL cmd" + pomS + " - nezjištěn");
						} else {
							m_streamWriter.WriteLine(pomS + pomS + "SQL cmd" + pomS + sqlcmd.ToString());
						}
						m_streamWriter.WriteLine(pomS + pomS + "SQL procedure" + pomS + this.sqlProcedureName);
						m_streamWriter.WriteLine(pomS + pomS + "SQL err.message" + pomS + this.serverMsg);
					}
				} else {
					// Information windows write only the header text and textProOdeslani.
					m_streamWriter.WriteLine("");
					m_streamWriter.WriteLine("Informace:");
					m_streamWriter.WriteLine(TextProHlavicku);
					m_streamWriter.WriteLine("");
					if (textProOdeslani != null) {
						try {
							m_streamWriter.WriteLine(textProOdeslani);
						} catch {
							m_streamWriter.WriteLine("");
						}
					}
				}
				/*
				 * pouze text - konec
				 */
				m_streamWriter.Flush();
			} finally {
				// The writer was flushed above; closing the underlying stream here releases the
				// file even when writing failed.
				if (fileOut != null) {
					fileOut.Flush();
					fileOut.Close();
				}
			}
		}

		/// <summary>
		/// Setting the path resets the delete flag to false, so PoZavreniOknaVymazatSoubPrilohy
		/// must be set after this property.
		/// </summary>
		public string CestakSouboruPrilohy {
			get { return this.cestakSouboruPrilohy; }
			set {
				this.poZavreniOknaVymazatSoubPrilohy = false;
				this.cestakSouboruPrilohy = value;
			}
		}
		public bool PoZavreniOknaVymazatSoubPrilohy {
			get { return this.poZavreniOknaVymazatSoubPrilohy; }
			set { this.poZavreniOknaVymazatSoubPrilohy = value; }
		}

		/// <summary>
		/// Mails the report. It writes the temporary report file, reads it back as the body and
		/// sends it to the DefaultMailReceiver parameter with cestakSouboruPrilohy attached.
		/// Afterwards it deletes the file and restores TopMost.
		/// </summary>
		private void cmdMail_Click(object sender, System.EventArgs e) {
			bool vrat = this.TopMost;
			if (vrat) {
				this.TopMost = false;
			}
			string MailText = null;
			try {
				bool pomB = true;
				// The MailClient flag is false for an information window without a session, and
				// for a title containing "chybu nelze zalogovat".
				if ((!jsemErrorWindow && ((bool)(session == (DBGuid)(string)null) || session.IsNull)) || this.Text.IndexOf("chybu nelze zalogovat") != -1) {
					pomB = false;
				}
				oMail = new MailClient(session,loginName, pomB);

			} catch (Exception exM) {
				MessageBox.Show("Nemohu odeslat chybovou hlášku\n"
					+ exM.Message.ToString(), "Chyba odeslání", MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
			editingFileName = exceptionFileName();
			// uloz zaroven na disk i do saveFileDialogu
			saveFile("   ", "mail");
			if (editingFileName != null) {
				streamToPrint = new StreamReader(editingFileName);
				MailText = streamToPrint.ReadToEnd();
			}
			try {				
				bool odeslano = false;
				// Mail goes out only when the client reports CanSendMail; otherwise no message box
				// appears. A failed parameter lookup leaves the recipient empty.
				if (oMail.CanSendMail) {
					string Prijemce = "";
					try {
						Prijemce = cParametr.DejHodnotu("OO", "GC", "DefaultMailReceiver", session);
					} catch {
					}
					// The subject is the executable name with "Client" removed, followed by the
					// current local time.
					odeslano = oMail.SendMail(Prijemce,
						"Error message from " + System.IO.Path.GetFileNameWithoutExtension(System.Windows.Forms.Application.ExecutablePath).Replace("Client", "")
						+  " " + DateTime.Now
						, MailText, new string[] { this.cestakSouboruPrilohy});
				}
				if (odeslano) {
					MessageBox.Show("Chybová hláška byla odeslána."
						, "Informace",
						MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			} catch (Exception exM) {
				MessageBox.Show("Nemohu odeslat chybovou hlášku\n"
					+ exM.Message.ToString(), "Chyba odeslání", MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			} finally {
				streamToPrint.Close();
				if (File.Exists(editingFileName)) {
					File.Delete(editingFileName);
				}
				editingFileName = null;
				if (vrat) {
					this.TopMost = true;
				}
			}
		}

		/// <summary>
		/// Each tick clears the image and then sets red when iTimer is 0 (iTimer becomes 1) or
		/// yellow otherwise (iTimer back to 0). Errors are logged, not thrown.
		/// </summary>
		private void errTimer_Tick(object sender, EventArgs e) {
			try {
				picTrafic.Image = null;
				if (iTimer == 0) {
					if (icTraficRed != null) {
						picTrafic.Image = icTraficRed;
					}
					iTimer++;
				} else {
					if (icTraficYellow != null) {
						picTrafic.Image = icTraficYellow;
					}
					iTimer--;
				}
			} catch (Exception ex) {
				CYVETOError.ZalogujExceptionANikdyNespadni(ex);
			}
		}

		#endregion

		#region UTILITY FUNCTIONS

		/// <summary>
		/// erTimer is created only by the exception constructor.
		/// </summary>
		public void SetTimer(int miliSecond) {
			erTimer.Enabled = true;
			erTimer.Interval = miliSecond;
		}
		#endregion

		#region pracovni metody

		/// <summary>
		/// Switches to the detail layout for the current mode, opens the error panel and recentres
		/// the window.
		/// </summary>
		private void btnDetail_Click(object sender, EventArgs e) {
			this.showDetail(false);
			if(tvarimSeJakoErrorWindow) {
				nastavFormProSvujUcel(1);
			} else {
				nastavFormProSvujUcel(3);
			}
			btnError_Click(null, null);
			CenterToScreen();
		}

		/// <summary>
		/// Returns to the compact layout for the current mode and recentres.
		/// </summary>
		private void btnBack_Click(object sender, EventArgs e) {
			showDetail(true);
			if(tvarimSeJakoErrorWindow) {
				nastavFormProSvujUcel(0);
			} else {
				nastavFormProSvujUcel(2);
			}
			CenterToScreen();
		}

		private void btnSend_Click(object sender, EventArgs e) {
			this.enableButtons(btnSend, pnlSend);
		}

		private void btnPoznamka_Click(object sender, EventArgs e) {
			this.enableButtons(btnPoznamka, pnlPoznamka);
			this.ActiveControl = txtPoznamka;
			this.txtPoznamka.Focus();
		}

		private void btnCallStack_Click(object sender, EventArgs e) {
			this.enableButtons(btnCallStack, pnlCallStack);
		}

		private void btnError_Click(object sender, EventArgs e) {
			this.enableButtons(btnError, pnlError);
		}

		/// <summary>
		/// true shows the compact view (general buttons and pnlDetail); false shows the detail
		/// buttons and pnlError. The shutdown label is brought to the front each time so it stays
		/// visible.
		/// </summary>
		private void showDetail(bool show) {
			jsemDetail = !show;
			this.pnlBtnGeneral.Visible = show;
			this.pnlBtnDetail.Visible = !show;
			this.pnlDetail.Visible = show;
			this.pnlDetail.BringToFront();
			if (show) {
				this.pnlBtnGeneral.BringToFront();
			} else {
				this.pnlError.Visible = !show;
			}
			this.lblCasPokUkApp.BringToFront();
		}

		/// <summary>
		/// Disables the clicked button and shows only the given panel among the panels in pnlHorni.
		/// It re-enables the other buttons tagged "B", so Zpět (empty tag) and Konec (no tag) are
		/// never changed here.
		/// </summary>
		private void enableButtons(Button btn, Panel pnl) {
			btn.Enabled = false;
			foreach (Control c in pnlHorni.Controls) {
				if (c is Panel) {
					if(!((Panel)c).Equals(pnl)) {
						c.Visible = false;
					} else {
						c.Visible = true;
					}
				}
			}
			foreach (Control c in pnlBtnDetail.Controls) {
				if(c is Button) {
					if(c.Tag != null && c.Tag.ToString().Equals("B")) {
						if(!c.Equals(btn)) {
							c.Enabled = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Targets run in this order: mail, file, print, hotline. Each target writes and removes
		/// its own copy of the report.
		/// </summary>
		private void cmdSend_Click(object sender, EventArgs e) {
			if(chkMail.Checked) {
				this.cmdMail_Click(null, null);
			}
			if(chkFile.Checked) {
				this.cmdSave_Click(null, null);
			}
			if(chkPrint.Checked) {
				this.cmdPrint_Click(null, null);
			}
			if(chkHotline.Checked) {
				this.cmdHotline_Click(null, null);
			}
		}

		/// <summary>
		/// The two values start as different fresh GUIDs, so a failed lookup counts as a changed
		/// server. In client/server mode with differing IDs, non-console users may quit the whole
		/// application; in every other case only this window closes.
		/// </summary>
		private void btnEnd_Click(object sender, EventArgs e) {
			string s1, s2;
			s1 = System.Guid.NewGuid().ToString();
			s2 = System.Guid.NewGuid().ToString();
			try {
				s1 = cServerGuid_Proxy.GetCurrentID();
				s2 = Session.Current.ServerID.ToString();
			} catch { }
			this.DialogResult = DialogResult.Cancel;
			if (Enviroment.BezimClientServer && !s1.Equals(s2)) {
				if (CYVETO.Sys.AvTrace.UserType != AvTrace.UserTypeEnum.ConsoleTraceAvTrace) {
					if (MessageBox.Show("Během Vaší práce byla pravděpodobně zrestartována (vypnuta) serverová část aplikace." +
						"\nProgram bohužel nemůže ve svém běhu pokračovat korektním způsobem." +
						"\nPřejete si ukončit aplikaci (všechna neuložená data budou ztracena) ?"
						, "Chybová hláška", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
						System.Windows.Forms.Application.Exit();
					} else {
						this.Close();
					}
				} else {
					this.Close();	
				}
			} else {
				this.Close();
			}
		}

		/// <summary>
		/// The compact Konec button uses the same logic.
		/// </summary>
		private void btnEnd1_Click(object sender, EventArgs e) {
			this.btnEnd_Click(btnEnd1, null);
		}

		/// <summary>
		/// Each read asks the data provider for the last failed SQL command of the session and
		/// stores it in sqlcmd, which saveFile writes. On failure, a Czech notice with the error
		/// text is stored instead.
		/// </summary>
		public DBString SQLCMD {
			get {
				this.sqlcmd = "Nepodařilo se zjistit poslední dotaz do databáze.";
				try {
					this.sqlcmd = CYVETODataProviderSingl_Proxy.GetLastExecErrorSqlCommand(session);
				} catch(Exception ex) {
					this.sqlcmd = "Nepodařilo se zjistit poslední dotaz do databáze: " + ex.Message;
				}
				return this.sqlcmd;
			}
		}

		public DBInt SPID {
			get { return this.spid; }
		}
		#endregion

		/// <summary>
		/// Deletes the attachment only when the delete flag is set and the file exists; errors are
		/// ignored so closing goes on.
		/// </summary>
		private void frmShowError_Closing(object sender, CancelEventArgs e) {
			try {
				if (this.poZavreniOknaVymazatSoubPrilohy && this.cestakSouboruPrilohy!=null && this.cestakSouboruPrilohy != ""
					&& File.Exists(this.cestakSouboruPrilohy)) {
					File.Delete(this.cestakSouboruPrilohy);
				}
			} catch { }
			frmHlaseniUradove.VyhazejRekVsechnyCtrlNaCtrl(this);
		}

		/// <summary>
		/// For non-console users, a Print Screen key message (WM_KEYUP or message 261) puts the
		/// mail-formatted report on the clipboard and shows a warning. Returning true marks the key
		/// as handled.
		/// </summary>
		protected override bool ProcessKeyEventArgs(ref Message m) {
			if (AvTrace.UserType != AvTrace.UserTypeEnum.ConsoleTraceAvTrace) {
				if ((m.Msg == WM_KEYUP && m.WParam.ToInt32() == PRINT_SCREEN) || m.Msg.Equals(261) && m.WParam.ToInt32().Equals(PRINT_SCREEN)) {
					// Print Screen / Screen Capture
					string pomS = null;
					editingFileName = exceptionFileName();
					// uloz zaroven na disk i do saveFileDialogu
					saveFile("   ", "mail");
					if (editingFileName != null) {
						streamToPrint = new StreamReader(editingFileName);
						pomS = streamToPrint.ReadToEnd();
					}
					streamToPrint.Close();
					System.Windows.Forms.Clipboard.SetDataObject(pomS);
					MessageBox.Show("Klávesa <Print Screen> není dostupná." +
						"\nPro odeslání chybové hlášky použijte tlačítko [Detail]  a tlačítko [Odeslání]," +
						"\nnebo vygenerovaný chybový protokol," +
						"\nkterý byl uložen do systémové schránky (clipboardu).", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return true;
				}
			}
			return base.ProcessKeyEventArgs(ref m);
		}

		/// <summary>
		/// Clearing the shared flag lets the next ZobrazSe call show a window.
		/// </summary>
		private void frmShowError_FormClosed(object sender, FormClosedEventArgs e) {
			isOpenErrorWindow = false;
		}
	}
}
