using System;
using System.Windows.Forms;

using CYVETO.Prizpusobeni;
using CYVETO.WinControls.Prizpusobeni;

namespace CYVETO.Client
{
	/// <summary>
	/// Spouštěcí třída aplikace Client (obecné hlavní okno, agendy ze sdílených tříd).
	/// </summary>
	public class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			HlavniTrida.Instance.ApplicationIdentifier = CYVETOAplication.ApplicationIdentifierEnum.Client;
			SplashScreen.ShowForm("Spouštění aplikace.");
			StartUpUtils.InitApplication(args);
			StartUpUtils.InitApplicationPriSplashSc();

			MainMdiContainer hlavniOkno = new MainMdiContainer();
			// The main window exists only now, so it is registered again after InitApplication.
			CYVETOAplication.Instance.SetMainAppFormObject(hlavniOkno);
			Application.Run(hlavniOkno);
		}
	}
}
