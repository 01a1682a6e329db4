/*
 * NahodOkno returns a string and ShodOkno takes one; HideAllWorkingWindow returns a Hashtable of
 * the kind ShowAllWorkingWindow takes.
 */
using System.Collections;

namespace CYVETO.Prizpusobeni
{
	/// <summary>
	/// Summary description for ICekaciOkno.
	/// </summary>
	public interface ICekaciOkno
	{
		string NahodOkno(string text);
		string NahodOkno(string text, bool zobrazOkno);
		void ShodOkno(string guid);
		void ShowAllWorkingWindow(Hashtable states);
		Hashtable HideAllWorkingWindow();
	}
}
