using System.Windows.Forms;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Ukazatel chyby (vykřičník) u nevyplněných povinných prvků.
	/// </summary>
	public class AvErrorProvider : ErrorProvider
	{
		public AvErrorProvider()
		{
			BlinkStyle = ErrorBlinkStyle.NeverBlink;
		}

		public AvErrorProvider(ContainerControl parentControl)
			: base(parentControl)
		{
			BlinkStyle = ErrorBlinkStyle.NeverBlink;
		}
	}
}
