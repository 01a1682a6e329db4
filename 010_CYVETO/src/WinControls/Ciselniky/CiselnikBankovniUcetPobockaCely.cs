/*
 * Derives from CiselnikBankovniUcet, passing fixed base constructor arguments, and then
 * initialises itself with the "cCiselnikBankovniUcetPobocka" list identifier.
 */
using System.Windows.Forms;

using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikBankovniUcetPobockaCely.
	/// </summary>
	public class CiselnikBankovniUcetPobockaCely : CYVETO.WinControls.Ciselniky.CiselnikBankovniUcet
	{
		public CiselnikBankovniUcetPobockaCely()
			:base(false, null, true)
		{
			Init("cCiselnikBankovniUcetPobocka");
		}
	}
}
