/*
 * Exposes the static CekaciOkno waiting window through the ICekaciOkno interface; every method
 * only forwards its arguments and returns whatever CekaciOkno returns.
 */
using System.Collections;
using CYVETO.Prizpusobeni;

namespace CYVETO.WinControls.Custom.Grids
{
	/// <summary>
	/// Windows Forms implementation of ICekaciOkno that forwards every call to CekaciOkno.
	/// </summary>
	public class WinCekaciOkno : ICekaciOkno
	{
		#region ICekaciOkno Members

		public string NahodOkno(string text)
		{
			return CYVETO.WinControls.Custom.CekaciOkno.NahodOkno(text);
		}

		public string NahodOkno(string text, bool zobrazOkno)
		{
			return CYVETO.WinControls.Custom.CekaciOkno.NahodOkno(text, zobrazOkno);
		}

		public void ShodOkno(string guid)
		{
			CYVETO.WinControls.Custom.CekaciOkno.ShodOkno(guid);
		}

		public void ShowAllWorkingWindow(Hashtable states)
		{
			CYVETO.WinControls.Custom.CekaciOkno.ShowAllWorkingWindow(states);
		}

		/// <summary>
		/// The Hashtable returned here is the same type that ShowAllWorkingWindow takes, so a
		/// caller can keep it and hand it back later.
		/// </summary>
		public Hashtable HideAllWorkingWindow()
		{
			return CYVETO.WinControls.Custom.CekaciOkno.HideAllWorkingWindow();
		}

		#endregion
	}
}
