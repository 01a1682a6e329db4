using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Popisek, jehož text lze číst z Texty.xml podle GuidProText.
	/// </summary>
	public class AvLabel : Label, IDynamicText, IUID
	{
		private string guidProText;
		private bool ignore;
		private string uid;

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
		/// Identifikátor prvku, ke kterému popisek patří (např. sloupec ve filtru).
		/// </summary>
		[DefaultValue(null)]
		public string UID
		{
			get { return uid; }
			set { uid = value; }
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
