using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Zaškrtávací pole s textem z Texty.xml (GuidProText).
	/// </summary>
	public class AvCheckBox : CheckBox, IDynamicText
	{
		private string guidProText;
		private bool ignore;

		public AvCheckBox()
		{
		}

		[DefaultValue(null)]
		public string GuidProText
		{
			get { return guidProText; }
			set { guidProText = value; }
		}

		[DefaultValue(false)]
		public bool Ignore
		{
			get { return ignore; }
			set { ignore = value; }
		}

		/// <summary>
		/// Zarovnání textu i zaškrtávacího pole: při zarovnání textu doprava je pole vpravo.
		/// </summary>
		public ContentAlignment TextAlignCYVETO
		{
			get { return TextAlign; }
			set
			{
				TextAlign = value;
				CheckAlign = value;
			}
		}
	}
}
