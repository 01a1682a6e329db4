/*
 * Text box whose button opens a folder browser: the dialog starts at the path already typed, and
 * only a confirmed choice (OK) replaces the text, so cancelling leaves it unchanged.
 */
using System;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Textové pole s tlačítkem pro výběr adresáře.
	/// </summary>
	public class AvTextBoxDirectoryOpenDialog : AvTextBox3Point
	{
		public AvTextBoxDirectoryOpenDialog()
		{
			Name = "AvTextBoxDirectoryOpenDialog";
			ButtonClick += new EventHandler(vyberAdresar);
		}

		private void vyberAdresar(object sender, EventArgs e)
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				dialog.SelectedPath = Text;
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					Text = dialog.SelectedPath;
				}
			}
		}
	}
}
