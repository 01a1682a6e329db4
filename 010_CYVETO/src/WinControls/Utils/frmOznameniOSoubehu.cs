/*
 * Warns before opening a record that other users also have open. ShowAsDialog first asks the
 * server proxy for the current concurrent users of the record ID. If that returns nothing or no
 * rows, it returns OK without showing the window. Otherwise the rows fill a read-only grid and the
 * base dialog is shown.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.BasicForms;

namespace CYVETO.WinControls.Utils
{
	/// <summary>
	/// Oznámení, že stejný záznam má otevřený i jiný uživatel. Když nikdo jiný záznam otevřený nemá,
	/// okno se nezobrazí a ShowAsDialog vrátí OK; Zpět (Cancel) otevírání zastaví.
	/// </summary>
	public class frmOznameniOSoubehu : frmUlozAPridej
	{
		/// <summary>
		/// Only IDZaznamuProSoubeh is read from it here, as the key for the server query.
		/// </summary>
		private IKontrolaSoubehu formProSoubeh;
		private AvLabel lblOznameni;
		private DataGridView gridUzivatele;
		private DataTable soubehy;

		public frmOznameniOSoubehu(IKontrolaSoubehu formProSoubeh)
		{
			this.formProSoubeh = formProSoubeh;
			InitializeComponent();
			nastavTlacitkoOK();
			NadpisNadForm = "Oznámení o souběhu";
		}

		/// <summary>
		/// Tlačítko nabízí jen OK, které okno zavře s výsledkem OK.
		/// </summary>
		private void nastavTlacitkoOK()
		{
			// Hides both save actions so OK is the only choice, and the button carries
			// DialogResult.OK for closing.
			btnUloz.ItemUloz.Visible = false;
			btnUloz.ItemUlozAPridej.Visible = false;
			btnUloz.ItemOK.Visible = true;
			btnUloz.DefaultMenuItem = btnUloz.ItemOK;
			btnUloz.DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			this.lblOznameni = new CYVETO.WinControls.Basic.AvLabel();
			this.gridUzivatele = new System.Windows.Forms.DataGridView();
			this.HorniPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblOznameni
			// 
			this.lblOznameni.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblOznameni.Name = "lblOznameni";
			this.lblOznameni.Size = new System.Drawing.Size(264, 32);
			this.lblOznameni.Text = "Tento záznam mají otevřený i další uživatelé:";
			this.lblOznameni.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// gridUzivatele
			// 
			this.gridUzivatele.AllowUserToAddRows = false;
			this.gridUzivatele.AllowUserToDeleteRows = false;
			this.gridUzivatele.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridUzivatele.Name = "gridUzivatele";
			this.gridUzivatele.ReadOnly = true;
			this.gridUzivatele.RowHeadersVisible = false;
			// 
			// HorniPanel
			// 
			this.HorniPanel.Controls.Add(this.gridUzivatele);
			this.HorniPanel.Controls.Add(this.lblOznameni);
			// 
			// frmOznameniOSoubehu
			// 
			this.Name = "frmOznameniOSoubehu";
			this.Size = new System.Drawing.Size(400, 250);
			this.HorniPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		public override DialogResult ShowAsDialog()
		{
			soubehy = cServerSoubehSingl_Proxy.SeznamSoubehu(formProSoubeh.IDZaznamuProSoubeh);
			// A null table and an empty table are treated alike: there is no conflict, so the
			// caller gets OK and no dialog appears.
			if (soubehy == null || soubehy.Rows.Count == 0)
			{
				return DialogResult.OK;
			}
			gridUzivatele.DataSource = soubehy;
			return base.ShowAsDialog();
		}
	}
}
