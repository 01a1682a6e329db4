/*
 * Declares a void delegate type whose handlers take a sender and DataGridFormatCellEventArgs.
 */
using System.Windows.Forms;
using CYVETO.WinControls;

namespace CYVETO.EDS.Base 
{
	public delegate void FormatCellEventHandler(object sender, DataGridFormatCellEventArgs e);

	

}//end of namespace
