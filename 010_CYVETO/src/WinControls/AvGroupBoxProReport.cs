using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls
{
	/// <summary>
	/// Ramecek s popiskem, do ktereho filtr sestavy obali jeden prvek filtru; pri cteni hodnot
	/// filtru se za ramecek bere jeho prvni prvek.
	/// </summary>
	public class AvGroupBoxProReport : AvGroupBox
	{
		public AvGroupBoxProReport()
		{
		}
	}
}
