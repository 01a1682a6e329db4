using System;
using System.Windows.Forms;

using CYVETO.Client;
using CYVETO.Prizpusobeni;
using CYVETO.WinControls.Prizpusobeni;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Spouštěcí třída aplikace EDS.
	/// </summary>
	public class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			HlavniTrida.Instance.ApplicationIdentifier = CYVETOAplication.ApplicationIdentifierEnum.EDS;
			// EDS runs in light mode: its main menu is the light menu (cLightMenu) built from the agenda list.
			HlavniTrida.Instance.LightMode = true;
			SplashScreen.ShowForm("Spouštění aplikace.");
			StartUpUtils.InitApplication(args);
			StartUpUtils.InitApplicationPriSplashSc();

			MainMdiContainerIsprofin hlavniOkno = new MainMdiContainerIsprofin();
			// The main window exists only now, so it is registered again after InitApplication.
			CYVETOAplication.Instance.SetMainAppFormObject(hlavniOkno);
			Application.Run(hlavniOkno);
		}
	}
}
