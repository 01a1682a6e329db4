using System.Drawing;
using System.Windows.Forms;

namespace CYVETO.WinControls.Typography
{
	/// <summary>
	/// Okénko v rohu gridu s textem, který uživatel píše pro vyhledání řádku; Error jej zbarví, když se
	/// nic nenašlo.
	/// </summary>
	public class AvGridViewSearchAssistant : UserControl
	{
		private Label lblText;

		public AvGridViewSearchAssistant()
		{
			lblText = new Label();
			lblText.Dock = DockStyle.Fill;
			lblText.TextAlign = ContentAlignment.MiddleLeft;
			Controls.Add(lblText);
			BorderStyle = BorderStyle.FixedSingle;
			BackColor = SystemColors.Info;
			Size = new Size(150, 20);
			Visible = false;
		}

		/// <summary>
		/// Hledaný text.
		/// </summary>
		public string SearchingText
		{
			get { return lblText.Text; }
			set
			{
				lblText.Text = value;
				BackColor = SystemColors.Info;
			}
		}

		/// <summary>
		/// Označí, že se hledaný text nenašel.
		/// </summary>
		public void Error()
		{
			BackColor = Color.MistyRose;
		}
	}
}
