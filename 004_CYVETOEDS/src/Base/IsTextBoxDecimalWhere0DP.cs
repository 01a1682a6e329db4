/*
 * A decimal filter text box whose constructor applies one fixed mask.
 */
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.CiselnikyWhere;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.WinControls.Report;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// textBox deci mask 15,0
	/// </summary>
	public class IsTextBoxDecimalWhere0DP: CYVETO.WinControls.CiselnikyWhere.TextBoxDecimalWhere
	{
		public IsTextBoxDecimalWhere0DP()
		{
			NastavMasku("%#15,0kl ");
		} 
	
		/// <summary>
		/// Clone copies no state: it returns a new default instance, whose constructor applies the
		/// same mask again.
		/// </summary>
		public object Clone()
		{
			return new IsTextBoxDecimalWhere0DP ();
		}
	} //end of class IsTextBoxDecimalWhere0DP
}
