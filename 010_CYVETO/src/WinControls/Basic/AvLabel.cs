using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Popisek, jehož text lze číst z Texty.xml podle GuidProText.
	/// </summary>
	public class AvLabel : Label, IDynamicText
	{
		private string guidProText;
		private bool ignore;

		public AvLabel()
		{
		}

		/// <summary>
		/// Identifikátor textu v Texty.xml.
		/// </summary>
		[DefaultValue(null)]
		public string GuidProText
		{
			get { return guidProText; }
			set { guidProText = value; }
		}

		/// <summary>
		/// Zda se popisek při editaci textů vynechá.
		/// </summary>
		[DefaultValue(false)]
		public bool Ignore
		{
			get { return ignore; }
			set { ignore = value; }
		}
	}
}
