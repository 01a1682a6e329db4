using System.ComponentModel;
using System.Drawing;
using System.Reflection;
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

		/// <summary>
		/// Formát, kterým Mono kreslí text popisku (Label.string_format); ve Windows není.
		/// </summary>
		private static readonly FieldInfo formatTextu = typeof(Label).GetField("string_format", BindingFlags.Instance | BindingFlags.NonPublic);

		public AvLabel()
		{
		}

		/// <summary>
		/// Mono kreslí text s StringFormatFlags.LineLimit: řádek, který se do výšky popisku nevejde celý
		/// (13 px z návrháře, řádek písma má 14 px), vynechá, a popisek pak nemá text žádný. Kreslí se
		/// i takový řádek, oříznutý jako ve Windows; popisek nižší než dva řádky text nezalamuje, aby
		/// širší text neodsunul svůj konec na řádek, který není vidět.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			StringFormat format = formatTextu == null ? null : (StringFormat)formatTextu.GetValue(this);
			if (format != null)
			{
				format.FormatFlags &= ~(StringFormatFlags.LineLimit | StringFormatFlags.NoWrap);
				if (ClientSize.Height < 2 * Font.Height)
				{
					format.FormatFlags |= StringFormatFlags.NoWrap;
				}
			}
			base.OnPaint(e);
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
