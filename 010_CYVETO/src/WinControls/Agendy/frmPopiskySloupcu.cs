using System;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.BasicForms;

namespace CYVETO.WinControls.Agendy
{
	/// <summary>
	/// Uprava popisku sloupcu seznamu: pro kazdy sloupec puvodni popisek a pole s novym popiskem.
	/// </summary>
	public partial class frmPopiskySloupcu : frmOkZrus
	{
		private AvTextBox[] textBoxy = new AvTextBox[0];

		public frmPopiskySloupcu()
		{
			InitializeComponent();
			NadpisNadForm = "Popisky sloupců";
		}

		/// <summary>
		/// Vytvori radek (puvodni popisek, pole s popiskem) pro kazdy sloupec.
		/// </summary>
		public void VytvorTextBoxy(string[] colNames, string[] publicNames, string[] puvodniPublicNames)
		{
			pnlSloupce.Controls.Clear();
			textBoxy = new AvTextBox[colNames.Length];
			for (int i = 0; i < colNames.Length; i++)
			{
				AvLabel lbl = new AvLabel();
				lbl.Text = (puvodniPublicNames != null && i < puvodniPublicNames.Length ? puvodniPublicNames[i] : colNames[i]) + ":";
				lbl.Location = new Point(8, 8 + i * 26);
				lbl.Size = new Size(160, 20);
				AvTextBox txt = new AvTextBox();
				txt.Text = publicNames[i];
				txt.Location = new Point(172, 6 + i * 26);
				txt.Size = new Size(200, 20);
				txt.TabIndex = i;
				pnlSloupce.Controls.Add(lbl);
				pnlSloupce.Controls.Add(txt);
				textBoxy[i] = txt;
			}
		}

		/// <summary>
		/// Nove popisky ve stejnem poradi jako sloupce.
		/// </summary>
		public string[] NovePublicNames
		{
			get
			{
				string[] ret = new string[textBoxy.Length];
				for (int i = 0; i < textBoxy.Length; i++)
					ret[i] = textBoxy[i].Text;
				return ret;
			}
		}
	}
}
