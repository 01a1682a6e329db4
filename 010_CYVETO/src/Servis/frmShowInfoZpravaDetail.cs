/*
 * Displays one stored information message. Its body and send date come from a cZpravaInfo loaded
 * by id, while the sender's login, first name and surname come from a DataRow supplied by the
 * caller. The constructor loads at once when a row is given; otherwise Nacti has to be called
 * later. Zrus is hidden, and a separate button copies the body to the clipboard.
 */
#region Using
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.Prizpusobeni;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.BasicForms;

using CYVETO.Servis;

#endregion

namespace CYVETO.Servis
{
	/// <summary>
	/// Summary description for frmShowInfoZpravaDetail.
	/// </summary>
	public class frmShowInfoZpravaDetail : CYVETO.WinControls.BasicForms.frmOkZrus, CYVETO.WinControls.Interfaces.IDetailForm
	{
		private CYVETO.WinControls.Basic.AvLabel avLabel1;
		private CYVETO.WinControls.Basic.AvLabel avLabel2;
		private CYVETO.WinControls.Basic.AvTextBoxDatum avTextBoxDatumOdeslano;
		private CYVETO.WinControls.Basic.AvLabel avLabel3;
		private CYVETO.WinControls.Basic.AvLabel avLabel_login;
		private CYVETO.WinControls.Basic.AvGroupBox groupBox1;
		private CYVETO.WinControls.Basic.AvLabel avLabel_prijmeni;
		private CYVETO.WinControls.Basic.AvLabel avLabel6;
		private CYVETO.WinControls.Basic.AvLabel avLabel_jmeno;
		private CYVETO.WinControls.Basic.AvLabel avLabel5;
		private CYVETO.WinControls.Basic.AvButton avButton_Copy;
		private CYVETO.WinControls.Basic.AvTextBox avTextBox_TextZpravy;
		private CYVETO.WinControls.Basic.AvPanel avPanel1;
		private CYVETO.WinControls.Basic.AvPanel avPanel2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		System.Data.DataTable dtable = new DataTable("adresati");
		public frmShowInfoZpravaDetail(DBGuid id, DataRow data)
		{
			InitializeComponent();
			
			this.btnZrus.JsemVidet = false;
			this.btnZrus.Visible = false;
			this.btnZrus.Poradi = 2;
			this.btnOK.Poradi = 1;
			// With a null row nothing is loaded here, and Nacti must be called later with the
			// message id and the sender row.
			if (data != null)
			{
				this.Nacti(id.ToString(), data);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.avTextBoxDatumOdeslano = new CYVETO.WinControls.Basic.AvTextBoxDatum();
			this.avLabel1 = new CYVETO.WinControls.Basic.AvLabel();
			this.avLabel2 = new CYVETO.WinControls.Basic.AvLabel();
			this.avLabel3 = new CYVETO.WinControls.Basic.AvLabel();
			this.avLabel_login = new CYVETO.WinControls.Basic.AvLabel();
			this.groupBox1 = new CYVETO.WinControls.Basic.AvGroupBox();
			this.avLabel5 = new CYVETO.WinControls.Basic.AvLabel();
			this.avLabel_prijmeni = new CYVETO.WinControls.Basic.AvLabel();
			this.avLabel6 = new CYVETO.WinControls.Basic.AvLabel();
			this.avLabel_jmeno = new CYVETO.WinControls.Basic.AvLabel();
			this.avButton_Copy = new CYVETO.WinControls.Basic.AvButton();
			this.avTextBox_TextZpravy = new CYVETO.WinControls.Basic.AvTextBox();
			this.avPanel1 = new CYVETO.WinControls.Basic.AvPanel();
			this.avPanel2 = new CYVETO.WinControls.Basic.AvPanel();
			this.HorniPanel.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.avPanel1.SuspendLayout();
			this.avPanel2.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnOK.Location = new System.Drawing.Point(202, 9);
			this.btnOK.Name = "btnOK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnZrus
			// 
			this.btnZrus.Location = new System.Drawing.Point(282, 9);
			this.btnZrus.Name = "btnZrus";
			// 
			// DolniPanel
			// 
			this.DolniPanel.Location = new System.Drawing.Point(0, 176);
			this.DolniPanel.Name = "DolniPanel";
			this.DolniPanel.Size = new System.Drawing.Size(560, 40);
			// 
			// HorniPanel
			// 
			this.HorniPanel.Controls.Add(this.avPanel2);
			this.HorniPanel.Controls.Add(this.avPanel1);
			this.HorniPanel.Name = "HorniPanel";
			this.HorniPanel.Size = new System.Drawing.Size(560, 176);
			this.HorniPanel.TabIndex = 0;
			// 
			// avTextBoxDatumOdeslano
			// 
			this.avTextBoxDatumOdeslano.Enabled = false;
			this.avTextBoxDatumOdeslano.Location = new System.Drawing.Point(160, 120);
			this.avTextBoxDatumOdeslano.Name = "avTextBoxDatumOdeslano";
			this.avTextBoxDatumOdeslano.ReadOnly = false;
			this.avTextBoxDatumOdeslano.Size = new System.Drawing.Size(80, 24);
			this.avTextBoxDatumOdeslano.TabIndex = 1;
			// 
			// avLabel1
			// 
			this.avLabel1.Location = new System.Drawing.Point(8, 8);
			this.avLabel1.Name = "avLabel1";
			this.avLabel1.Size = new System.Drawing.Size(63, 16);
			this.avLabel1.TabIndex = 1;
			this.avLabel1.Text = "Text zprávy";
			// 
			// avLabel2
			// 
			this.avLabel2.Location = new System.Drawing.Point(8, 120);
			this.avLabel2.Name = "avLabel2";
			this.avLabel2.Size = new System.Drawing.Size(83, 16);
			this.avLabel2.TabIndex = 5;
			this.avLabel2.Text = "Datum odeslání";
			// 
			// avLabel3
			// 
			this.avLabel3.Location = new System.Drawing.Point(8, 24);
			this.avLabel3.Name = "avLabel3";
			this.avLabel3.Size = new System.Drawing.Size(32, 16);
			this.avLabel3.TabIndex = 6;
			this.avLabel3.Text = "Login";
			// 
			// avLabel_login
			// 
			this.avLabel_login.AutoSize = false;
			this.avLabel_login.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.avLabel_login.Location = new System.Drawing.Point(80, 24);
			this.avLabel_login.Name = "avLabel_login";
			this.avLabel_login.Size = new System.Drawing.Size(136, 19);
			this.avLabel_login.TabIndex = 0;
			this.avLabel_login.Text = "";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.avLabel5);
			this.groupBox1.Controls.Add(this.avLabel_prijmeni);
			this.groupBox1.Controls.Add(this.avLabel6);
			this.groupBox1.Controls.Add(this.avLabel_jmeno);
			this.groupBox1.Controls.Add(this.avLabel_login);
			this.groupBox1.Controls.Add(this.avLabel3);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(232, 104);
			this.groupBox1.TabIndex = 8;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Odesílatel";
			// 
			// avLabel5
			// 
			this.avLabel5.Location = new System.Drawing.Point(8, 48);
			this.avLabel5.Name = "avLabel5";
			this.avLabel5.Size = new System.Drawing.Size(38, 16);
			this.avLabel5.TabIndex = 12;
			this.avLabel5.Text = "Jméno";
			// 
			// avLabel_prijmeni
			// 
			this.avLabel_prijmeni.AutoSize = false;
			this.avLabel_prijmeni.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.avLabel_prijmeni.Location = new System.Drawing.Point(80, 72);
			this.avLabel_prijmeni.Name = "avLabel_prijmeni";
			this.avLabel_prijmeni.Size = new System.Drawing.Size(136, 19);
			this.avLabel_prijmeni.TabIndex = 2;
			this.avLabel_prijmeni.Text = "";
			// 
			// avLabel6
			// 
			this.avLabel6.Location = new System.Drawing.Point(8, 72);
			this.avLabel6.Name = "avLabel6";
			this.avLabel6.Size = new System.Drawing.Size(45, 16);
			this.avLabel6.TabIndex = 10;
			this.avLabel6.Text = "Příjmení";
			// 
			// avLabel_jmeno
			// 
			this.avLabel_jmeno.AutoSize = false;
			this.avLabel_jmeno.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.avLabel_jmeno.Location = new System.Drawing.Point(80, 48);
			this.avLabel_jmeno.Name = "avLabel_jmeno";
			this.avLabel_jmeno.Size = new System.Drawing.Size(136, 19);
			this.avLabel_jmeno.TabIndex = 1;
			this.avLabel_jmeno.Text = "";
			// 
			// avButton_Copy
			// 
			this.avButton_Copy.Location = new System.Drawing.Point(8, 144);
			this.avButton_Copy.Name = "avButton_Copy";
			this.avButton_Copy.Size = new System.Drawing.Size(232, 23);
			this.avButton_Copy.TabIndex = 10;
			this.avButton_Copy.Text = "Zkopírovat text zprávy do schránky";
			this.avButton_Copy.Click += new System.EventHandler(this.avButton_Copy_Click);
			// 
			// avTextBox_TextZpravy
			// 
			this.avTextBox_TextZpravy.AcceptsReturn = true;
			this.avTextBox_TextZpravy.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.avTextBox_TextZpravy.AutoSize = false;
			this.avTextBox_TextZpravy.Location = new System.Drawing.Point(8, 24);
			this.avTextBox_TextZpravy.Multiline = true;
			this.avTextBox_TextZpravy.Name = "avTextBox_TextZpravy";
			this.avTextBox_TextZpravy.Size = new System.Drawing.Size(296, 144);
			this.avTextBox_TextZpravy.TabIndex = 11;
			// 
			// avPanel1
			// 
			this.avPanel1.Controls.Add(this.avTextBoxDatumOdeslano);
			this.avPanel1.Controls.Add(this.groupBox1);
			this.avPanel1.Controls.Add(this.avButton_Copy);
			this.avPanel1.Controls.Add(this.avLabel2);
			this.avPanel1.Dock = System.Windows.Forms.DockStyle.Right;
			this.avPanel1.Location = new System.Drawing.Point(312, 0);
			this.avPanel1.Name = "avPanel1";
			this.avPanel1.Size = new System.Drawing.Size(248, 176);
			this.avPanel1.TabIndex = 12;
			// 
			// avPanel2
			// 
			this.avPanel2.Controls.Add(this.avTextBox_TextZpravy);
			this.avPanel2.Controls.Add(this.avLabel1);
			this.avPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.avPanel2.Location = new System.Drawing.Point(0, 0);
			this.avPanel2.Name = "avPanel2";
			this.avPanel2.Size = new System.Drawing.Size(312, 176);
			this.avPanel2.TabIndex = 13;
			// 
			// frmShowInfoZpravaDetail
			// 
			this.NadpisNadForm = "Informační zpráva";
			this.Name = "frmShowInfoZpravaDetail";
			this.Size = new System.Drawing.Size(560, 216);
			this.HorniPanel.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.avPanel1.ResumeLayout(false);
			this.avPanel2.ResumeLayout(false);

		}
		#endregion






		#region Nacti
		/// <summary>
		/// The body and date come from the cZpravaInfo loaded by uid, not from the row; the row
		/// supplies only the sender fields.
		/// </summary>
		public void Nacti(string uid, DataRow dr)
		{
			cZpravaInfo zprava_info = new cZpravaInfo(Session.Current.ID);
			zprava_info = (cZpravaInfo)zprava_info.ClientLoad(uid);

			//Nastavit ovládací prvky
			this.avTextBox_TextZpravy.Text = zprava_info.Telo.ToString();
			this.avTextBoxDatumOdeslano.Datum = zprava_info.Odeslano;
			// The row must have login, prijmeni and jmeno columns; a missing column makes the
			// DataRow indexer throw.
			this.avLabel_login.Text = dr["login"].ToString();
			this.avLabel_prijmeni.Text = dr["prijmeni"].ToString();
			this.avLabel_jmeno.Text = dr["jmeno"].ToString();
		}
		#endregion

		private void avButton_Copy_Click(object sender, System.EventArgs e)
		{
			// Copies the box's current text, including any edits made in it since loading.
			Clipboard.SetDataObject(this.avTextBox_TextZpravy.Text);
		}
	}
}
