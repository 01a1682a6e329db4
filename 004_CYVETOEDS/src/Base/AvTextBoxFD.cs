using CYVETO.WinControls.Basic;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Textové pole formulářů EDS, základ pro IsTextBoxFD.
	/// </summary>
	public class AvTextBoxFD : AvTextBox
	{
	}
}
