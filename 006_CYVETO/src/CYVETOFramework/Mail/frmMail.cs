/*
 * Shows a modal dialog in which the user writes one e-mail and sends it through cWebMail. The
 * constructor fills the sender, recipient, subject, body and attachments, and draws the
 * attachments as clickable labels. Those labels are rebuilt from the attachments table each time
 * the table changes. Clicking a label selects it and gives it a menu for removing that file. On
 * send, the addresses are checked first, and the dialog closes with OK only if SendMail does not
 * throw.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace CYVETO.CYVETOFramework.Mail
{
	public class frmMail : System.Windows.Forms.Form
	{
        private System.Drawing.Icon newIcon;
        private System.Drawing.Icon oldIcon;
		/// <summary>
		/// Null here selects the sessionless path: no default recipient lookup, and sending goes
		/// through the given SMTP server instead of the session.
		/// </summary>
		private DBGuid sessionId = (DBGuid)null;
		private DBString loginName = (DBString)null;
        private System.Windows.Forms.ContextMenu menuFile;
        /// <summary>
        /// Full path of the attachment label selected last, used as the key when that attachment is
        /// removed.
        /// </summary>
        private string attachmentPath;
		private System.Windows.Forms.Button btnSend;
		private System.Windows.Forms.Panel pnlHorni;
		private System.Windows.Forms.Panel pnlDolni;
		private System.Windows.Forms.Label lblFrom;
		private System.Windows.Forms.Label lblTo;
		private System.Windows.Forms.Label lblCC;
		private System.Windows.Forms.Button btnAttachmentAdd;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.RadioButton rbPriorityHigh;
		private System.Windows.Forms.RadioButton rbPriorityLow;
		private System.Windows.Forms.TextBox txtFrom;
		private System.Windows.Forms.TextBox txtTo;
		private System.Windows.Forms.TextBox txtCC;
		private System.Windows.Forms.TextBox txtSubject;
		private System.Windows.Forms.Label lblSubject;
		private System.Windows.Forms.Label lblAttachment;
		private System.Windows.Forms.RichTextBox txtBody;
		/// <summary>
		/// Keys are full file paths and values are null. This may be replaced by the constructor
		/// argument, which can be null.
		/// </summary>
		private System.Collections.Hashtable attachments = new Hashtable();
		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.ComponentModel.IContainer components;
		private string sMTPmailServer;

		/// <summary>
		/// Chains to the full constructor with no attachments, addresses or SMTP server.
		/// </summary>
		public frmMail(DBGuid sessionId, DBString loginName, string subjectValue, string bodyValue) : this(sessionId, loginName, subjectValue, bodyValue, null, null, null, null)
		{   
		}   

        public frmMail(DBGuid sessionId, DBString loginName, string subjectValue, string bodyValue, System.Collections.Hashtable attachments, string toMail, string fromMail, string sMTPmailServer)
		{   
			//   
			// Required for Windows Form Designer support   
			//   
			InitializeComponent();   
			this.sessionId = sessionId;
			this.loginName = loginName;

			this.btnSend.Image = (System.Drawing.Image)IcoManager.NavalBitmapuZIkony("univerzalni.Mail.ico", 16);
			this.rbPriorityHigh.Image = (System.Drawing.Image)IcoManager.NavalBitmapuZIkony("univerzalni.priorityhight.ico", 16);
			this.rbPriorityLow.Image = (System.Drawing.Image)IcoManager.NavalBitmapuZIkony("univerzalni.prioritylow.ico", 16);
			this.btnAttachmentAdd.Image = (System.Drawing.Image)IcoManager.NavalBitmapuZIkony("univerzalni.priloha.ico", 32);
            this.Icon = IcoManager.LoadIconFromResource("Images", "univerzalni.newmail.ico");
			// --
			// Nejaka implementace pro menu pro prilohy
            this.menuFile = new ContextMenu();
            // The menu is attached only to the currently selected attachment label (see
            // control__Enter), so a delete always targets attachmentPath.
            MenuItem menuItem = new MenuItem("Vymazat přílohu", new System.EventHandler(menuDeleteFile));
            this.menuFile.MenuItems.Add(menuItem);
			// --
			// Ikony pro chybove hlaseni
            this.newIcon = IcoManager.LoadIconFromResource("Images", "sediva.ico");
            string errorMessage = "Povinná položka";
            this.oldIcon = this.errorProvider.Icon;
            // The grey icon marks To and From as required fields before any check runs;
            // checkControl swaps the original icon back when To is empty.
            this.errorProvider.Icon = this.newIcon;
            this.errorProvider.SetError(this.txtTo, errorMessage);
            this.errorProvider.SetError(this.txtFrom, errorMessage);
			// --
			// Napln prijmace
			this.txtTo.Text = toMail;
			// bud se bere default z parametru anebo z neceho predaneho ve formulari
			if(this.sessionId != (DBGuid)null)
				this.txtTo.Text = cParametr.DejHodnotu("OO", "GC", "DefaultMailReceiver", this.sessionId);
			// --
			// Napln odesilatele
			this.txtFrom.Text = fromMail;
			if(!loginName.IsNull)
				this.txtFrom.Text = System.Environment.MachineName.Replace("'", "''").Trim() + "_" + this.loginName.ToString().Replace(" ", "_").Replace(".", "_") + "@mail.example";
			// The sender cannot be edited, whichever way it was filled.
			this.txtFrom.Enabled = false;
			// --
			// Napln body a subject
			this.txtBody.Text = bodyValue;
			this.txtSubject.Text = subjectValue;
			// --
			// Atributy pro objekt
			this.sMTPmailServer = sMTPmailServer;
			this.attachments = attachments;
			// Must run after attachments is assigned, because it draws labels from that table.
			setUpAttachment();
		}

		///<summary>
		/// Clean up any resources being used.
		///</summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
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
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMail));
			this.btnSend = new System.Windows.Forms.Button();
			this.pnlHorni = new System.Windows.Forms.Panel();
			this.txtFrom = new System.Windows.Forms.TextBox();
			this.rbPriorityHigh = new System.Windows.Forms.RadioButton();
			this.lblFrom = new System.Windows.Forms.Label();
			this.lblTo = new System.Windows.Forms.Label();
			this.lblCC = new System.Windows.Forms.Label();
			this.btnAttachmentAdd = new System.Windows.Forms.Button();
			this.rbPriorityLow = new System.Windows.Forms.RadioButton();
			this.txtTo = new System.Windows.Forms.TextBox();
			this.txtCC = new System.Windows.Forms.TextBox();
			this.txtSubject = new System.Windows.Forms.TextBox();
			this.lblSubject = new System.Windows.Forms.Label();
			this.lblAttachment = new System.Windows.Forms.Label();
			this.pnlDolni = new System.Windows.Forms.Panel();
			this.txtBody = new System.Windows.Forms.RichTextBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.errorProvider = new System.Windows.Forms.ErrorProvider();
			this.pnlHorni.SuspendLayout();
			this.pnlDolni.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnSend
			// 
			this.btnSend.BackColor = System.Drawing.SystemColors.Control;
			this.btnSend.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnSend.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnSend.Image = (System.Drawing.Image)(resources.GetObject("btnSend.Image"));
			this.btnSend.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSend.Location = new System.Drawing.Point(8, 4);
			this.btnSend.Name = "btnSend";
			this.btnSend.Size = new System.Drawing.Size(72, 23);
			this.btnSend.TabIndex = 3;
			this.btnSend.Text = "&Odeslat";
			this.btnSend.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolTip.SetToolTip(this.btnSend, "Odeslat");
			this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
			this.btnSend.Enter += new System.EventHandler(this.control__Enter);
			this.btnSend.MouseEnter += new System.EventHandler(this.control_MouseEnter);
			this.btnSend.MouseLeave += new System.EventHandler(this.control_MouseLeave);
			// 
			// pnlHorni
			// 
			this.pnlHorni.BackColor = System.Drawing.SystemColors.Control;
			this.pnlHorni.Controls.Add(this.txtFrom);
			this.pnlHorni.Controls.Add(this.rbPriorityHigh);
			this.pnlHorni.Controls.Add(this.lblFrom);
			this.pnlHorni.Controls.Add(this.lblTo);
			this.pnlHorni.Controls.Add(this.lblCC);
			this.pnlHorni.Controls.Add(this.btnSend);
			this.pnlHorni.Controls.Add(this.btnAttachmentAdd);
			this.pnlHorni.Controls.Add(this.rbPriorityLow);
			this.pnlHorni.Controls.Add(this.txtTo);
			this.pnlHorni.Controls.Add(this.txtCC);
			this.pnlHorni.Controls.Add(this.txtSubject);
			this.pnlHorni.Controls.Add(this.lblSubject);
			this.pnlHorni.Controls.Add(this.lblAttachment);
			this.pnlHorni.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlHorni.Location = new System.Drawing.Point(0, 0);
			this.pnlHorni.Name = "pnlHorni";
			this.pnlHorni.Size = new System.Drawing.Size(696, 156);
			this.pnlHorni.TabIndex = 0;
			this.pnlHorni.Click += new System.EventHandler(this.control__Enter);
			this.pnlHorni.Enter += new System.EventHandler(this.control__Enter);
			// 
			// txtFrom
			// 
			this.txtFrom.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtFrom.Location = new System.Drawing.Point(68, 36);
			this.txtFrom.MaxLength = 200;
			this.txtFrom.Name = "txtFrom";
			this.txtFrom.Size = new System.Drawing.Size(604, 20);
			this.txtFrom.TabIndex = 0;
			this.txtFrom.Text = "";
			this.txtFrom.Enter += new System.EventHandler(this.control__Enter);
			// 
			// rbPriorityHigh
			// 
			this.rbPriorityHigh.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbPriorityHigh.Checked = true;
			this.rbPriorityHigh.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.rbPriorityHigh.Image = (System.Drawing.Image)(resources.GetObject("rbPriorityHigh.Image"));
			this.rbPriorityHigh.Location = new System.Drawing.Point(112, 4);
			this.rbPriorityHigh.Name = "rbPriorityHigh";
			this.rbPriorityHigh.Size = new System.Drawing.Size(24, 23);
			this.rbPriorityHigh.TabIndex = 5;
			this.rbPriorityHigh.TabStop = true;
			this.toolTip.SetToolTip(this.rbPriorityHigh, "Důležitost: velká");
			this.rbPriorityHigh.Enter += new System.EventHandler(this.control__Enter);
			this.rbPriorityHigh.MouseEnter += new System.EventHandler(this.control_MouseEnter);
			this.rbPriorityHigh.MouseLeave += new System.EventHandler(this.control_MouseLeave);
			this.rbPriorityHigh.CheckedChanged += new System.EventHandler(this.rbPriorityHigh_CheckedChanged);
			// 
			// lblFrom
			// 
			this.lblFrom.Location = new System.Drawing.Point(12, 40);
			this.lblFrom.Name = "lblFrom";
			this.lblFrom.Size = new System.Drawing.Size(56, 16);
			this.lblFrom.TabIndex = 0;
			this.lblFrom.Text = "Od:";
			this.lblFrom.Click += new System.EventHandler(this.control__Enter);
			// 
			// lblTo
			// 
			this.lblTo.Location = new System.Drawing.Point(12, 64);
			this.lblTo.Name = "lblTo";
			this.lblTo.Size = new System.Drawing.Size(56, 16);
			this.lblTo.TabIndex = 0;
			this.lblTo.Text = "Komu:";
			this.lblTo.Click += new System.EventHandler(this.control__Enter);
			// 
			// lblCC
			// 
			this.lblCC.Location = new System.Drawing.Point(12, 88);
			this.lblCC.Name = "lblCC";
			this.lblCC.Size = new System.Drawing.Size(56, 16);
			this.lblCC.TabIndex = 0;
			this.lblCC.Text = "Kopie:";
			this.lblCC.Click += new System.EventHandler(this.control__Enter);
			// 
			// btnAttachmentAdd
			// 
			this.btnAttachmentAdd.BackColor = System.Drawing.SystemColors.Control;
			this.btnAttachmentAdd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnAttachmentAdd.Image = (System.Drawing.Image)(resources.GetObject("btnAttachmentAdd.Image"));
			this.btnAttachmentAdd.Location = new System.Drawing.Point(84, 4);
			this.btnAttachmentAdd.Name = "btnAttachmentAdd";
			this.btnAttachmentAdd.Size = new System.Drawing.Size(24, 23);
			this.btnAttachmentAdd.TabIndex = 4;
			this.toolTip.SetToolTip(this.btnAttachmentAdd, "Vložit soubor");
			this.btnAttachmentAdd.Click += new System.EventHandler(this.btnAttachmentAdd_Click);
			this.btnAttachmentAdd.Enter += new System.EventHandler(this.control__Enter);
			this.btnAttachmentAdd.MouseEnter += new System.EventHandler(this.control_MouseEnter);
			this.btnAttachmentAdd.MouseLeave += new System.EventHandler(this.control_MouseLeave);
			// 
			// rbPriorityLow
			// 
			this.rbPriorityLow.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbPriorityLow.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.rbPriorityLow.Image = (System.Drawing.Image)(resources.GetObject("rbPriorityLow.Image"));
			this.rbPriorityLow.Location = new System.Drawing.Point(136, 4);
			this.rbPriorityLow.Name = "rbPriorityLow";
			this.rbPriorityLow.Size = new System.Drawing.Size(24, 23);
			this.rbPriorityLow.TabIndex = 6;
			this.toolTip.SetToolTip(this.rbPriorityLow, "Důležitost: malá");
			this.rbPriorityLow.Enter += new System.EventHandler(this.control__Enter);
			this.rbPriorityLow.MouseEnter += new System.EventHandler(this.control_MouseEnter);
			this.rbPriorityLow.MouseLeave += new System.EventHandler(this.control_MouseLeave);
			this.rbPriorityLow.CheckedChanged += new System.EventHandler(this.rbPriorityLow_CheckedChanged);
			// 
			// txtTo
			// 
			this.txtTo.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtTo.Location = new System.Drawing.Point(68, 60);
			this.txtTo.MaxLength = 200;
			this.txtTo.Name = "txtTo";
			this.txtTo.Size = new System.Drawing.Size(604, 20);
			this.txtTo.TabIndex = 1;
			this.txtTo.Text = "";
			this.txtTo.Enter += new System.EventHandler(this.control__Enter);
			// 
			// txtCC
			// 
			this.txtCC.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtCC.Location = new System.Drawing.Point(68, 84);
			this.txtCC.MaxLength = 200;
			this.txtCC.Name = "txtCC";
			this.txtCC.Size = new System.Drawing.Size(604, 20);
			this.txtCC.TabIndex = 2;
			this.txtCC.Text = "";
			this.txtCC.Enter += new System.EventHandler(this.control__Enter);
			// 
			// txtSubject
			// 
			this.txtSubject.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtSubject.Location = new System.Drawing.Point(68, 108);
			this.txtSubject.MaxLength = 200;
			this.txtSubject.Name = "txtSubject";
			this.txtSubject.Size = new System.Drawing.Size(604, 20);
			this.txtSubject.TabIndex = 2;
			this.txtSubject.Text = "";
			this.txtSubject.TextChanged += new System.EventHandler(this.txtSubject_TextChanged);
			this.txtSubject.Enter += new System.EventHandler(this.control__Enter);
			// 
			// lblSubject
			// 
			this.lblSubject.Location = new System.Drawing.Point(12, 112);
			this.lblSubject.Name = "lblSubject";
			this.lblSubject.Size = new System.Drawing.Size(56, 16);
			this.lblSubject.TabIndex = 0;
			this.lblSubject.Text = "Předmět:";
			this.lblSubject.Click += new System.EventHandler(this.control__Enter);
			// 
			// lblAttachment
			// 
			this.lblAttachment.Location = new System.Drawing.Point(12, 136);
			this.lblAttachment.Name = "lblAttachment";
			this.lblAttachment.Size = new System.Drawing.Size(56, 16);
			this.lblAttachment.TabIndex = 0;
			this.lblAttachment.Text = "Přílohy:";
			this.lblAttachment.Click += new System.EventHandler(this.control__Enter);
			// 
			// pnlDolni
			// 
			this.pnlDolni.BackColor = System.Drawing.SystemColors.Control;
			this.pnlDolni.Controls.Add(this.txtBody);
			this.pnlDolni.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlDolni.Location = new System.Drawing.Point(0, 0);
			this.pnlDolni.Name = "pnlDolni";
			this.pnlDolni.Size = new System.Drawing.Size(696, 554);
			this.pnlDolni.TabIndex = 1;
			// 
			// txtBody
			// 
			this.txtBody.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtBody.Location = new System.Drawing.Point(4, 160);
			this.txtBody.Name = "txtBody";
			this.txtBody.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedBoth;
			this.txtBody.Size = new System.Drawing.Size(684, 384);
			this.txtBody.TabIndex = 0;
			this.txtBody.Text = "";
			this.txtBody.Enter += new System.EventHandler(this.control__Enter);
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// frmMail
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(696, 554);
			this.Controls.Add(this.pnlHorni);
			this.Controls.Add(this.pnlDolni);
			this.Name = "frmMail";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "bez názvu - Zpráva";
			this.pnlHorni.ResumeLayout(false);
			this.pnlDolni.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnSend_Click(object sender, System.EventArgs e)
		{  
			// On a failed check, DialogResult None keeps the modal form open.
			if(checkControl())
			{
				cWebMail webMail = null;
				// A session takes precedence over sMTPmailServer when choosing how cWebMail sends.
				if(this.sessionId != (DBGuid)null)
					webMail = new cWebMail(this.sessionId, this.loginName);
				else
					webMail = new cWebMail(this.sMTPmailServer);
				System.Net.Mail.MailPriority mailPriority;
				// Only two priorities exist here, and Normal is never sent.
				if(this.rbPriorityHigh.Checked)
					mailPriority = System.Net.Mail.MailPriority.High;
				else
					mailPriority = System.Net.Mail.MailPriority.Low;
				try
				{
					webMail.SendMail(this.txtFrom.Text, this.txtTo.Text, this.txtCC.Text, txtSubject.Text, txtBody.Text, attachments, mailPriority);
					// Setting DialogResult closes the modal dialog. If SendMail throws, this is
					// skipped, the error is reported and the form stays open for another try.
					this.DialogResult = DialogResult.OK;
				}
				catch(Exception ex)
				{
					CYVETOFramework.CYVETOError.UserErrors(ex, this.sessionId, this.loginName);
				}
			}
			else
				this.DialogResult = DialogResult.None;
		}

		private void rbPriorityHigh_CheckedChanged(object sender, System.EventArgs e)
		{
			// Keeps the two button-style radios mutually exclusive; High starts checked. The
			// second handler fires back, but the value is then already consistent, so the
			// mirroring stops.
			this.rbPriorityLow.Checked = !this.rbPriorityHigh.Checked;
		}

		private void rbPriorityLow_CheckedChanged(object sender, System.EventArgs e)
		{
			this.rbPriorityHigh.Checked = !this.rbPriorityLow.Checked;
		}

		private void control_MouseEnter(object sender, System.EventArgs e)
		{
			((Control)sender).BackColor = SystemColors.InactiveCaptionText;
		}

		private void control_MouseLeave(object sender, System.EventArgs e)
		{
			((Control)sender).BackColor = SystemColors.Control;
		}

		private void txtSubject_TextChanged(object sender, System.EventArgs e)
		{
			if(this.txtSubject.Text == null || this.txtSubject.Text.Length == 0)
				this.Text = "bez názvu - Zpráva";
			else
				this.Text = this.txtSubject.Text + " - Zpráva";
		}

		/// <summary>
		/// Attachment labels use the same handler, so a click on one matches its own name and
		/// selects it. Entering any other control or label matches no attachment label, so every
		/// attachment label is deselected.
		/// </summary>
		private void control__Enter(object sender, System.EventArgs e)
		{
                foreach (Control ctrl in pnlHorni.Controls)
                {
					if(ctrl is AvLabel)
					{
                        if ((sender as Control).Name.Equals(ctrl.Name))
                        {
                            ((AvLabel)ctrl).BorderStyle = BorderStyle.FixedSingle;
                            ((AvLabel)ctrl).BackColor = SystemColors.InactiveCaptionText;
                            ((AvLabel)ctrl).ContextMenu = this.menuFile;
							this.attachmentPath = ((AvLabel)ctrl).UID;
                        }
                        else
                        {
                            ((AvLabel)ctrl).BorderStyle = BorderStyle.None;
                            ((AvLabel)ctrl).ContextMenu = null;
                            ((AvLabel)ctrl).BackColor = SystemColors.Control;
                        }
					}
                }
			
		}

        private void menuDeleteFile(object sender, System.EventArgs e)
        {
				if(this.attachments != null && this.attachments.Count > 0)
                {
                    // Removes the selected file and redraws the remaining labels.
                    if(this.attachments.ContainsKey(this.attachmentPath))
                        this.attachments.Remove(this.attachmentPath);
                    setUpAttachment();
                }
        }

		private void btnAttachmentAdd_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog fileDialog = new System.Windows.Forms.OpenFileDialog();
			fileDialog.Title = "Výběr přílohy";
			fileDialog.InitialDirectory = @"c:\";
			fileDialog.Filter = "Všechny soubory (*.*)|*.*";
			fileDialog.FilterIndex = 1 ;
			fileDialog.RestoreDirectory = true ;
			if(fileDialog.ShowDialog() == DialogResult.OK)
			{
				// Duplicates are skipped case-insensitively, so c:\A.txt is not added again if
				// C:\a.txt is already attached.
				for (int i = 0; i < fileDialog.FileNames.Length; i++) 
				{
					string fileName = fileDialog.FileNames[i];
					if(!this.fileInList(fileName))
					{
						if(this.attachments == null)
							this.attachments = new Hashtable();
						// The path is the key and the value stays null. The labels are redrawn
						// after each added file.
						this.attachments.Add(fileName, null);
						setUpAttachment();
					}
				}
			}
		}

		private bool fileInList(string fileName)
		{
			if(this.attachments != null && this.attachments.Count > 0)
			{
				foreach(System.Collections.DictionaryEntry dcEntry in this.attachments)
				{
					// Compares lowercased paths, unlike the case-sensitive lookups the Hashtable
					// itself performs.
					if(fileName.ToLower().Equals(dcEntry.Key.ToString().ToLower()))
						return true;
				}
			}
			return false;
		}

		private void setUpAttachment()
		{
            //Smažu existující
            foreach (Control ctrl in pnlHorni.Controls)
            {
                // Removing a control while enumerating would break the foreach, so one label is
                // removed and the method restarts, until no AvLabel is left.
                if (ctrl is AvLabel)
                {
                    pnlHorni.Controls.Remove(ctrl);
                    setUpAttachment();
                    return;
                }
            }

            
			if(this.attachments != null && this.attachments.Count > 0)
			{
				int poradi = 1;
                // Resets the x position so the redrawn labels start under the text boxes again.
                this.lastLeft = 68;
                foreach(System.Collections.DictionaryEntry dcEntry in this.attachments)
				{
					string value = dcEntry.Key.ToString();
					// Shows only the file name, while the full path stays in UID as the table key.
					this.makeLabel(Path.GetFileName(value), value, poradi);
					poradi++;
				}
			}
		}

		/// <summary>
		/// Right edge of the last attachment label drawn; makeLabel places the next label here.
		/// </summary>
		private int lastLeft = 68;


        private void makeLabel(string label, string uid, int poradi)
		{
			AvLabel l = new AvLabel();
			l.Name = "lblPriloha" + poradi.ToString();
			l.Location = new System.Drawing.Point(lastLeft, 136);
			l.Size = new System.Drawing.Size(35, 16);
			l.TabIndex = 7 + poradi;
			l.Tag = "A";
			l.Text = label;
			l.UID = uid;
			l.AutoSize = true;
			l.Click += new System.EventHandler(this.control__Enter);
			// Labels are laid out left to right on one row. For example, a first label at 68 with
			// width 50 puts the next one at 118. Because AutoSize is set, the width follows the
			// text.
			lastLeft = l.Left + l.Width;
            this.pnlHorni.Controls.Add(l);
		}

		private bool checkControl()
		{	
			System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(@"^[a-zA-Z0-9_\.\-]+@[a-zA-Z0-9\-]+(\.[a-zA-Z0-9\-]{1,})*(\.[a-zA-Z]{2,}){1,2}$");
			System.Text.RegularExpressions.Match m = null;	
                
			bool retval = true;  

			if(this.txtTo.Text == null || this.txtTo.Text.Length == 0)
				retval = false;
			if(!retval) 
			{ 
				// Restores the standard error icon, so the required-field markers look like errors
				// after a failed send.
				this.errorProvider.Icon = this.oldIcon;
				MessageBox.Show("Některé povinné položky nejsou vyplněny","Info",MessageBoxButtons.OK,MessageBoxIcon.Hand);
				return false;
			}
			if(txtTo.Text.Length > 0)
			{
				m = r.Match(this.txtTo.Text);					
				if(m.Success != true)  
				{							  
					MessageBox.Show("Neplatná e-mailová adresa příjemce.","Info",MessageBoxButtons.OK,MessageBoxIcon.Hand);
					txtTo.Focus();
					return false; 
				}
			}
			// Copy is optional: it is validated only when something was typed.
			if(txtCC.Text.Length > 0)
			{
				m = r.Match(this.txtCC.Text);					
				if(m.Success != true)  
				{							  
					MessageBox.Show("Neplatná e-mailová adresa příjemce kopie zprávy.","Info",MessageBoxButtons.OK,MessageBoxIcon.Hand);
					txtCC.Focus();
					return false; 
				}
			}

			return retval;
		}
	}

	/// <summary>
	/// Label that carries the full attachment path in UID alongside the shown file name.
	/// </summary>
	public class AvLabel : System.Windows.Forms.Label
	{
		private string uid;
	
		public AvLabel()
		{
		}
		
		public string UID
		{
			get
			{
				return this.uid;
			}
			set
			{
				this.uid = value;
			}	
		}
	}
}
