/*
 * A short-date DateTimePicker that handles every key message by calling ProcessKeyEventArgs
 * directly.
 */
using System.Windows.Forms;

namespace CYVETO.EDS.Base
{
	public class CustomDateTimePicker : DateTimePicker
	{
		#region CTR
		public CustomDateTimePicker() : base()
		{
			Format = DateTimePickerFormat.Short;
		}
		#endregion

		protected override bool ProcessKeyMessage(ref Message m)
		{
			bool b =  ProcessKeyEventArgs(ref m);
			return b;
		}
	}
}
