/*
 * Defines a palette enumeration of named colours with fixed integer values, nested in a
 * serializable class that holds no state.
 */
using System;

namespace CYVETO.CYVETOFramework.Excel
{
	/// <summary>
	/// Summary description for cCYVETOColor.
	/// </summary>
	[Serializable()]
	public class CYVETOColor
	{
		public CYVETOColor()
		{
		}

		public enum ColorPallete
		{
			/// <summary>
			/// Default lies well outside the other members, which use values from 1 to 56 with gaps
			/// and are declared out of numeric order, so any mapping of these numbers must handle
			/// Default on its own.
			/// </summary>
			Default = 1000,
			
			Black = 1,
			White = 2,
			Red = 3,
			BrightGreen = 4,
			Blue = 5,
			Yellow = 6,
			Pink = 7,
			Turqoise = 8,
			DarkRed = 9,
			Green = 10,
			DarkBlue = 11,
			DarkYellow = 12,
			Violet = 13,
			Teal = 14,
			Gray_25 = 15,
			Gray_50 = 16,			
			Brown = 53,
			OliveGreen = 52,
			DarkGreen = 51,
			DarkTeal = 49,
			Indigo = 55,
			Gray_80 = 56,
			Orange = 46,			
			BlueGray = 47,
			LightOrange = 45,
			Lime = 43,
			SeaGreen = 50,
			Aqua = 42,
			LightBlue = 41,
			Gray_40 = 48,
			Gold = 44,
			SkyBlue = 33,
			Plum = 54,
			Rose = 38,
			Tan = 40,
			LightYellow = 36,
			LightGreen = 35,
			LightTurqoise = 34,
			PaleBlue = 37,
			Lavendar = 39,
		}
	}
}
