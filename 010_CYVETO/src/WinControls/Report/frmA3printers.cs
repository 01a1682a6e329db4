using System;
using System.Collections;
using System.Windows.Forms;
using CYVETO.WinControls.BasicForms;

namespace CYVETO.WinControls.Report
{
	/// <summary>
	/// Vyber tiskarny s podporou formatu A3; po OK se vybrana tiskarna nastavi jako vychozi.
	/// </summary>
	public partial class frmA3printers : frmOkZrus
	{
		public frmA3printers()
		{
			InitializeComponent();
			NadpisNadForm = "Výběr tiskárny pro formát A3";
		}

		/// <summary>
		/// Naplni seznam tiskarnami (klice tabulky jsou jmena tiskaren).
		/// </summary>
		public void SetPrinters(Hashtable printers)
		{
			lstTiskarny.Items.Clear();
			foreach (object printer in printers.Keys)
				lstTiskarny.Items.Add(printer.ToString());
			if (lstTiskarny.Items.Count > 0)
				lstTiskarny.SelectedIndex = 0;
		}

		public override bool CheckControl()
		{
			return lstTiskarny.SelectedItem != null;
		}

		protected override void btnOK_Click(object sender, EventArgs e)
		{
			base.btnOK_Click(sender, e);
			if (CheckControl())
				Utility.SetDefaultPrinter(lstTiskarny.SelectedItem.ToString());
		}
	}
}
