/*
 * Lists each exception of a collection in a two-column view: its message, plus the message of its
 * innermost inner exception (or "-"), with the exception's UID stored in the row's Tag. Selecting
 * a row records that UID. Detail finds the exception with that UID and passes its inner exception
 * and last SQL command to CYVETOError. Save writes the headers and rows to a chosen file as
 * tab-separated text. The form is registered with KontrolaPameti under its own guid when built,
 * and removed from it in Dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using System.Windows.Forms;
using CYVETO.Sys.XamlPrizpusobeni;

namespace CYVETO.CYVETOFramework {
	/// <summary>
	/// Zobrazi debugovane informace z tohoto clientu, ze prave spustene funkce
	/// </summary>
	public class frmShowMultiError : Form, IKontrolaPameti {
		private System.Windows.Forms.ListView lstErrors;
		private System.Windows.Forms.Button btnDetail;
		private System.Windows.Forms.Button btnEnd;
		private PraAgenda Agenda;
		private DBGuid Session;
		private DBString LoginName;
        private PanelProXPStyle pnlHorni;
        private PanelProXPStyle pnlDolni;
		private string UID;
		private ExceptionCollection ExCollection;
		/// <summary>
		/// Některá pole ze Sloupců chyb nejsou vždy vyplňovány
		/// </summary>
		protected System.Windows.Forms.ColumnHeader colText;
		private System.Windows.Forms.Button btnSave;
		protected System.Windows.Forms.ColumnHeader colObject;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Key for this instance in KontrolaPameti; the same value is passed to the registration in
		/// the constructor and to the removal in Dispose.
		/// </summary>
		private string guid = Guid.NewGuid().ToString();


		/// <summary>
		/// Lze zobrazit i hromadne chyby.
		/// </summary>
		public frmShowMultiError(ExceptionCollection exCollection, PraAgenda agenda, DBGuid session, DBString loginName) {
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			KontrolaPameti.ZapisObjektDoTabulky(guid, "frmShowMultiError ");
			this.Closing += new CancelEventHandler(this.frmShowMultiError_Closing);
			this.Icon = (Icon)IcoManager.LoadIconFromResource("Images", "error.TraficRed.ico");

			this.Agenda = agenda;
			this.Session = session;
			this.LoginName = loginName;
			ExCollection = exCollection;

			var hromadnaZmenaException = default(Exceptions.HromadnaZmenaException);
			var cekejChoop = "-";
			// Every item is cast to HromadnaZmenaException, so the collection must hold only that
			// type. An empty collection leaves the designer's column titles and an empty list.
			if (exCollection.Count > 0) {
				hromadnaZmenaException = (Exceptions.HromadnaZmenaException)exCollection[0];
				this.lstErrors.Columns[0].Text = exCollection.Polozka;
				this.lstErrors.Columns[1].Text = exCollection.Popis;
				var listItem = default(System.Windows.Forms.ListViewItem);

				for (int i = 0; i < exCollection.Count; i++) {
					hromadnaZmenaException = (CYVETO.CYVETOFramework.Exceptions.HromadnaZmenaException)exCollection[i];
					listItem = lstErrors.Items.Add(hromadnaZmenaException.Message.ToString());
					cekejChoop = "-";
					if (exCollection[i].InnerException != null) {
						//vyberu nejvnitrnejsi exception a zobrazim ji
						Exception tmp = hromadnaZmenaException.InnerException;
						while (tmp.InnerException != null) {
							tmp = tmp.InnerException;
						}
						// Keeps each row on one line: "a\r\nb" becomes "a b", because "\n" turns
						// into a space and "\r" is dropped.
						cekejChoop = tmp.Message.ToString().Replace("\n", " ").Replace("\r", "");
					}

                    listItem.SubItems.AddRange(new string[] { 
                    cekejChoop
                    });

					// The string UID stored here is what lstErrors_SelectedIndexChanged copies
					// into the UID field, for btnDetail_Click to match against.
					listItem.Tag = hromadnaZmenaException.UID.ToString();
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			try {
				KontrolaPameti.OdmazniObjektZTabulky(guid);
			} catch(Exception errEx) {
				// A failure to remove the registration is reported only on a client session;
				// otherwise it is ignored so that disposal still completes.
				if(CYVETO.CYVETOFramework.Session.IsClient) {
					CYVETOError.UserErrors(errEx, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
				}
			}
			if(disposing) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.pnlHorni = new CYVETO.CYVETOFramework.PanelProXPStyle();
            this.lstErrors = new System.Windows.Forms.ListView();
            this.colObject = new System.Windows.Forms.ColumnHeader();
            this.colText = new System.Windows.Forms.ColumnHeader();
            this.pnlDolni = new CYVETO.CYVETOFramework.PanelProXPStyle();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnDetail = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            this.pnlHorni.SuspendLayout();
            this.pnlDolni.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHorni
            // 
            this.pnlHorni.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlHorni.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlHorni.Controls.Add(this.lstErrors);
            this.pnlHorni.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHorni.Location = new System.Drawing.Point(0, 0);
            this.pnlHorni.Name = "pnlHorni";
            this.pnlHorni.Size = new System.Drawing.Size(628, 194);
            this.pnlHorni.TabIndex = 0;
            // 
            // lstErrors
            // 
            this.lstErrors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colObject,
            this.colText});
            this.lstErrors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstErrors.FullRowSelect = true;
            this.lstErrors.GridLines = true;
            this.lstErrors.HideSelection = false;
            this.lstErrors.HoverSelection = true;
            this.lstErrors.Location = new System.Drawing.Point(0, 0);
            this.lstErrors.MultiSelect = false;
            this.lstErrors.Name = "lstErrors";
            this.lstErrors.Size = new System.Drawing.Size(624, 190);
            this.lstErrors.TabIndex = 1;
            this.lstErrors.View = System.Windows.Forms.View.Details;
            this.lstErrors.SelectedIndexChanged += new System.EventHandler(this.lstErrors_SelectedIndexChanged);
            // 
            // colObject
            // 
            this.colObject.Text = "Objekt";
            this.colObject.Width = 116;
            // 
            // colText
            // 
            this.colText.Text = "Popis";
            this.colText.Width = 501;
            // 
            // pnlDolni
            // 
            this.pnlDolni.BackColor = System.Drawing.SystemColors.Control;
            this.pnlDolni.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlDolni.Controls.Add(this.btnSave);
            this.pnlDolni.Controls.Add(this.btnDetail);
            this.pnlDolni.Controls.Add(this.btnEnd);
            this.pnlDolni.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDolni.Location = new System.Drawing.Point(0, 194);
            this.pnlDolni.Name = "pnlDolni";
            this.pnlDolni.Size = new System.Drawing.Size(628, 32);
            this.pnlDolni.TabIndex = 0;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.SystemColors.Control;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(84, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(68, 23);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "&Ulož";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDetail
            // 
            this.btnDetail.BackColor = System.Drawing.SystemColors.Control;
            this.btnDetail.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDetail.Location = new System.Drawing.Point(12, 3);
            this.btnDetail.Name = "btnDetail";
            this.btnDetail.Size = new System.Drawing.Size(68, 23);
            this.btnDetail.TabIndex = 2;
            this.btnDetail.Tag = "pnlGeneral";
            this.btnDetail.Text = "&Detail";
            this.btnDetail.Click += new System.EventHandler(this.btnDetail_Click);
            // 
            // btnEnd
            // 
            this.btnEnd.BackColor = System.Drawing.SystemColors.Control;
            this.btnEnd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEnd.Location = new System.Drawing.Point(156, 3);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(68, 23);
            this.btnEnd.TabIndex = 1;
            this.btnEnd.Text = "&Konec";
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // frmShowMultiError
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(628, 226);
            this.Controls.Add(this.pnlHorni);
            this.Controls.Add(this.pnlDolni);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "frmShowMultiError";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Seznam chybových hlášek";
            this.Resize += new System.EventHandler(this.frmShowMultiError_Resize);
            this.pnlHorni.ResumeLayout(false);
            this.pnlDolni.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		private void frmShowMultiError_Resize(object sender, System.EventArgs e) {
			// Column 1 takes the width the first column leaves, less 10; for example, a form 640
			// wide with column 0 at 116 gives 514.
			this.lstErrors.Columns[1].Width = this.Width - this.lstErrors.Columns[0].Width - 10;
		}

		private void lstErrors_SelectedIndexChanged(object sender, System.EventArgs e) {
			foreach(System.Windows.Forms.ListViewItem it in this.lstErrors.SelectedItems) {
				// MultiSelect is false, so this sets UID from at most one item. When nothing is
				// selected, the loop does nothing and the previous UID is kept.
				UID = it.Tag.ToString();
			}
		}

		private void btnDetail_Click(object sender, EventArgs e) {
			// UID stays null until a row is selected, so Detail does nothing before then.
			if(UID != null) {
				for(int i = 0; i < ExCollection.Count; i++) {
					var hromadnaZmenaException = (Exceptions.HromadnaZmenaException)ExCollection[i];
					if(hromadnaZmenaException.UID.Equals(UID)) {
						// LastExec is set before UserErrors is called, so it is already in place
						// during that call.
						CYVETOError.LastExec = hromadnaZmenaException.LastSqlCommand;
						CYVETOError.UserErrors(hromadnaZmenaException.InnerException, this.Session, this.LoginName, this.Agenda, true);
						return;
					}
				}
			}
		}

		private void btnEnd_Click(object sender, EventArgs e) {
			this.Close();
		}

		private void btnSave_Click(object sender, EventArgs e) {
			SaveFileDialog dlg = new SaveFileDialog();

			dlg.Title = "Uložit protokol";
			dlg.RestoreDirectory = true;

			dlg.Filter = "prostý textový (*.txt)|*.txt|všechny soubory (*.*)|*.*";
			dlg.FilterIndex = 1;
			dlg.ValidateNames = true;

			dlg.FileName = frmShowError.exceptionFileName();

			if(dlg.ShowDialog() == DialogResult.OK && dlg.FileName != null) {
				StringBuilder txt = new StringBuilder();

				txt.Append(this.lstErrors.Columns[0].Text +
						"\t" + this.lstErrors.Columns[1].Text + Environment.NewLine +
						"-----------------------------------------------------------------------------------------" + Environment.NewLine);

				foreach(ListViewItem it in this.lstErrors.Items) {
					txt.Append(it.SubItems[0].Text +
						"\t" + it.SubItems[1].Text + Environment.NewLine);
				}
				
				// BinaryWriter.Write(char[]) writes the characters with UTF-8, the writer's
				// default encoding, and adds no length prefix, so the file is plain text.
				FileStream fs = new FileStream(dlg.FileName, FileMode.Create, FileAccess.Write);
				var binWriter = new BinaryWriter(fs);
				binWriter.Write(txt.ToString().ToCharArray());
				binWriter.Close();
				fs.Close();
				txt = null;

				MessageBox.Show("Soubor byl uložen.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);			
			}
			dlg.Reset();
		}

		/// <summary>
		/// Handler attached to Closing in the constructor, so it runs each time the form starts to
		/// close.
		/// </summary>
		private void frmShowMultiError_Closing(object sender, CancelEventArgs e) {
			frmHlaseniUradove.VyhazejRekVsechnyCtrlNaCtrl(this);
		}
	}
}
