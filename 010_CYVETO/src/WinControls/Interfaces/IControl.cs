using System.Drawing;

namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// Rozměry a umístění prvku.
	/// </summary>
	public interface IControl
	{
		Size Size {get;set;}
		Point Location {get;set;}
		string Name {get;set;}
		int TabIndex {get;set;}
	}
}
