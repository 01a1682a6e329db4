/*
 * Shows a modal message with a detail area below it, which is either a multiline read-only text
 * box or a read-only grid bound to a DataTable. Each public Show overload builds its own detail
 * control and hands it to zobraz, which lays out the form, the Detail button and the answer
 * buttons. The form starts 150 pixels high, so the detail control at y=165 stays hidden until the
 * Detail button or detailRozbalen makes the form taller.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.Sys;

namespace CYVETO
{
	/// <summary>
	/// Hlaseni s detailem: pod zpravou ukaze popisek a detail (text, napr. seznam agend nebo kriteria
	/// vyberu, nebo tabulku).
	/// </summary>
	public class AvMessageBoxDetail
	{
		/// <summary>
		/// Zobrazi hlaseni s textovym detailem.
		/// </summary>
		/// <param name="text">zprava</param>
		/// <param name="caption">titulek okna</param>
		/// <param name="buttons">tlacitka</param>
		/// <param name="defaultButton">vychozi tlacitko</param>
		/// <param name="detailRozbalen">true = detail je videt hned, false = az po stisku Detail</param>
		/// <param name="detail">text detailu</param>
		/// <param name="popisekDetailu">popisek nad detailem</param>
		/// <param name="zalamovatDetail">zalamovat radky detailu</param>
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons,
			MessageBoxDefaultButton defaultButton, bool detailRozbalen, string detail, string popisekDetailu,
			bool zalamovatDetail)
		{
			TextBox txtDetail = new TextBox();
			txtDetail.Multiline = true;
			txtDetail.ReadOnly = true;
			txtDetail.WordWrap = zalamovatDetail;
			// Without wrapping, long lines need a horizontal scroll bar to stay readable.
			txtDetail.ScrollBars = zalamovatDetail ? ScrollBars.Vertical : ScrollBars.Both;
			txtDetail.Text = detail;
			return zobraz(text, caption, buttons, defaultButton, detailRozbalen, txtDetail, popisekDetailu, null);
		}

		/// <summary>
		/// Zobrazi hlaseni s detailem v tabulce; nazvyTlacitek (neni-li null) nahradi popisky tlacitek
		/// v poradi.
		/// </summary>
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons,
			MessageBoxDefaultButton defaultButton, bool detailRozbalen, DataTable detail, string popisekDetailu,
			bool zalamovatDetail, string[] nazvyTlacitek)
		{
			DataGridView gridDetail = new DataGridView();
			gridDetail.ReadOnly = true;
			gridDetail.AllowUserToAddRows = false;
			gridDetail.AllowUserToDeleteRows = false;
			// Cells wrap only when asked, so by default each row keeps a single line.
			if (zalamovatDetail)
				gridDetail.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
			gridDetail.DataSource = detail;
			return zobraz(text, caption, buttons, defaultButton, detailRozbalen, gridDetail, popisekDetailu, nazvyTlacitek);
		}

		private static DialogResult zobraz(string text, string caption, MessageBoxButtons buttons,
			MessageBoxDefaultButton defaultButton, bool detailRozbalen, Control detail, string popisekDetailu,
			string[] nazvyTlacitek)
		{
			// Roboti dostanou stejnou odpoved jako u AvMessageBox: OK bez zobrazeni.
			if (AvTrace.UserType == AvTrace.UserTypeEnum.AutomaticRobot
				|| (buttons == MessageBoxButtons.OK && AvTrace.UserType == AvTrace.UserTypeEnum.ManualRobot))
				return DialogResult.OK;

			// Disposing the form also disposes its child controls, including the detail control
			// passed in.
			using (Form frm = new Form())
			{
				frm.Text = caption;
				frm.FormBorderStyle = FormBorderStyle.FixedDialog;
				frm.MinimizeBox = false;
				frm.MaximizeBox = false;
				frm.StartPosition = FormStartPosition.CenterScreen;
				// This height cuts the form off above the detail control, which is what collapses
				// the detail area.
				frm.ClientSize = new Size(460, 150);

				Label lblText = new Label();
				lblText.Text = text;
				lblText.Location = new Point(10, 10);
				lblText.Size = new Size(440, 90);
				frm.Controls.Add(lblText);

				Label lblDetail = new Label();
				lblDetail.Text = popisekDetailu;
				lblDetail.Location = new Point(10, 145);
				lblDetail.Size = new Size(440, 16);
				frm.Controls.Add(lblDetail);

				detail.Location = new Point(10, 165);
				detail.Size = new Size(440, 140);
				frm.Controls.Add(detail);

				Button btnDetail = new Button();
				btnDetail.Text = "Detail >>";
				btnDetail.Location = new Point(10, 110);
				btnDetail.Size = new Size(80, 25);
				btnDetail.Click += delegate
				{
					// 315 is the detail control's top 165 plus its height 140 plus a 10 pixel
					// margin.
					frm.ClientSize = new Size(460, 315);
					btnDetail.Enabled = false;
				};
				frm.Controls.Add(btnDetail);

				// Each case fills two parallel arrays, where vysledky[i] is the result of the
				// button captioned texty[i]; the default case covers OK and any other value.
				DialogResult[] vysledky;
				string[] texty;
				switch (buttons)
				{
					case MessageBoxButtons.OKCancel:
						vysledky = new DialogResult[] { DialogResult.OK, DialogResult.Cancel };
						texty = new string[] { "OK", "Storno" };
						break;
					case MessageBoxButtons.YesNo:
						vysledky = new DialogResult[] { DialogResult.Yes, DialogResult.No };
						texty = new string[] { "Ano", "Ne" };
						break;
					case MessageBoxButtons.YesNoCancel:
						vysledky = new DialogResult[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
						texty = new string[] { "Ano", "Ne", "Storno" };
						break;
					case MessageBoxButtons.RetryCancel:
						vysledky = new DialogResult[] { DialogResult.Retry, DialogResult.Cancel };
						texty = new string[] { "Opakovat", "Storno" };
						break;
					case MessageBoxButtons.AbortRetryIgnore:
						vysledky = new DialogResult[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
						texty = new string[] { "Přerušit", "Opakovat", "Ignorovat" };
						break;
					default:
						vysledky = new DialogResult[] { DialogResult.OK };
						texty = new string[] { "OK" };
						break;
				}
				// Names replace captions in order. Extra names are ignored, and a short list keeps
				// the rest, so YesNoCancel with {"Uložit"} gives "Uložit", "Ne", "Storno".
				if (nazvyTlacitek != null)
				{
					for (int i = 0; i < nazvyTlacitek.Length && i < texty.Length; i++)
						texty[i] = nazvyTlacitek[i];
				}
				// Maps the default button to an index, which is clamped below, so Button3 with
				// YesNo gives min(2, 1) = 1, the No button.
				int vychozi = defaultButton == MessageBoxDefaultButton.Button3 ? 2 : defaultButton == MessageBoxDefaultButton.Button2 ? 1 : 0;
				for (int i = 0; i < vysledky.Length; i++)
				{
					Button btn = new Button();
					btn.Text = texty[i];
					btn.DialogResult = vysledky[i];
					btn.Size = new Size(80, 25);
					// Buttons are right-aligned in 90 pixel steps; with three buttons x is 190,
					// 280 and 370, so the last one ends at 450.
					btn.Location = new Point(460 - (vysledky.Length - i) * 90, 110);
					frm.Controls.Add(btn);
					if (i == Math.Min(vychozi, vysledky.Length - 1))
						frm.AcceptButton = btn;
					// Escape closes the dialog through the Cancel button, or through the single
					// button when there is only one. YesNo and AbortRetryIgnore get no Escape
					// button.
					if (vysledky[i] == DialogResult.Cancel || vysledky.Length == 1)
						frm.CancelButton = btn;
				}

				if (detailRozbalen)
				{
					frm.ClientSize = new Size(460, 315);
					btnDetail.Enabled = false;
				}

				// The splash screen may be TopMost and could cover the dialog, so it is lowered
				// while the dialog is open and restored only if it is still shown afterward.
				bool splash = SplashScreen.IsShowed;
				if (splash)
					SplashScreen.Thisform.TopMost = false;
				DialogResult vysledek = frm.ShowDialog();
				if (splash && SplashScreen.IsShowed)
					SplashScreen.Thisform.TopMost = SplashScreen.IsTopMost;
				return vysledek;
			}
		}
	}
}
