using System;
using System.Drawing;
using System.Windows.Forms;

namespace CYVETO
{
	/// <summary>
	/// Uvodni okno pri startu aplikace: ukazuje, co se prave nacita.
	/// </summary>
	public class SplashScreen
	{
		#region Promenne
		private static Form thisform;
		private static Label lblText;
		private static bool isTopMost = true;
		#endregion

		#region Vlastnosti
		/// <summary>
		/// Okno splash screenu (null, neni-li zobrazeno).
		/// </summary>
		public static Form Thisform
		{
			get { return thisform; }
		}

		/// <summary>
		/// Je splash screen prave zobrazen.
		/// </summary>
		public static bool IsShowed
		{
			get { return thisform != null && !thisform.IsDisposed && thisform.Visible; }
		}

		/// <summary>
		/// Drzi se splash screen nad ostatnimi okny.
		/// </summary>
		public static bool IsTopMost
		{
			get { return isTopMost; }
			set
			{
				isTopMost = value;
				if (thisform != null && !thisform.IsDisposed)
					thisform.TopMost = value;
			}
		}
		#endregion

		#region Metody
		/// <summary>
		/// Zobrazi splash screen s textem.
		/// </summary>
		public static void ShowForm(string text)
		{
			if (thisform == null || thisform.IsDisposed)
			{
				thisform = new Form();
				thisform.FormBorderStyle = FormBorderStyle.FixedSingle;
				thisform.ControlBox = false;
				thisform.ShowInTaskbar = false;
				thisform.StartPosition = FormStartPosition.CenterScreen;
				thisform.ClientSize = new Size(400, 120);
				thisform.Text = Application.ProductName;
				lblText = new Label();
				lblText.Dock = DockStyle.Fill;
				lblText.TextAlign = ContentAlignment.MiddleCenter;
				thisform.Controls.Add(lblText);
			}
			thisform.TopMost = isTopMost;
			lblText.Text = text;
			thisform.Show();
			thisform.Refresh();
			Application.DoEvents();
		}

		/// <summary>
		/// Napise text do splash screenu (je-li zobrazen).
		/// </summary>
		public static void PisText(string text)
		{
			if (IsShowed)
			{
				lblText.Text = text;
				thisform.Refresh();
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Skryje a zrusi splash screen.
		/// </summary>
		public static void HideForm()
		{
			if (thisform != null)
			{
				if (!thisform.IsDisposed)
				{
					thisform.Hide();
					thisform.Dispose();
				}
				thisform = null;
				lblText = null;
			}
		}
		#endregion
	}
}
