using System.Drawing;

namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// Prvek, jehož popisek se čte z Texty.xml podle GuidProText.
	/// </summary>
	public interface IDynamicText
	{
		string GuidProText {get;set;}

		/// <summary>
		/// Zda se prvek při editaci popisků vynechá.
		/// </summary>
		bool Ignore {get;set;}

		string Text {get;set;}

		object Tag {get;set;}

		Point Location {get;set;}

		Size Size {get;set;}
	}
}
