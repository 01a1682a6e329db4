/*
 * Checks the current session's execute right for an item; on refusal it shows an access-denied
 * message and returns false, otherwise true.
 */
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using System.Drawing.Printing;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls
{
	public class Rights
	{
		public Rights()
		{
		}

		public static bool IsAccessExecuteWithMessage(string polozka)
		{
			if (!CYVETO.CYVETOFramework.Session.Current.Rights.IsAccessExecute(polozka))
			{
				AvMessageBox.Show("Přístup k funkci odmítnut.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}
			
			return true;
		}
	}
}
