using System.Windows.Forms;

namespace CYVETO.PseudoTridyXaml
{
	/// <summary>
	/// Převod XAML popisu formuláře na ovládací prvky WinForms.
	/// XAML (WPF) se pod Mono nezpracovává: formulář zůstane s prvky, které mu dal jeho konstruktor.
	/// </summary>
	public class Utils
	{
		/// <summary>
		/// Sestaví prvky formuláře form z jeho XAML do panelu parent.
		/// </summary>
		public static void PrevedXAML2Control(Control form, Control parent)
		{
		}
	}
}
