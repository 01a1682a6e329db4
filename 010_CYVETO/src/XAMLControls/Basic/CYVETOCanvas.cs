using System.Windows.Forms;
using CYVETO.WinControls.Basic;

namespace CYVETO.XAMLControls.Basic
{
	/// <summary>
	/// Plocha formuláře sestaveného z XAML, na kterou se umísťují ovládací prvky
	/// (při nastavení jen pro čtení se nezakazuje celá, ale jen prvky na ní).
	/// </summary>
	public class CYVETOCanvas : AvPanel
	{
		public CYVETOCanvas()
		{
		}
	}
}
