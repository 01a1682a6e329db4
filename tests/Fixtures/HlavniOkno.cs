using CYVETO.Client;
using CYVETO.EDS.Base;

namespace CYVETO.Tests
{
	/// <summary>
	/// The main window, as the program has it while an agenda runs: EDS's Main builds
	/// MainMdiContainerIsprofin, whose constructor sets MainMdiContainer.HlavniOknoAplikace (agendas
	/// such as the cash-desk login subscribe to its UserLogout). Built once, not shown; a window the
	/// program built earlier in this process is kept.
	/// </summary>
	public class HlavniOkno
	{
		private static readonly object zamek = new object();

		public HlavniOkno()
		{
			lock (zamek)
			{
				if (MainMdiContainer.HlavniOknoAplikace == null)
					new MainMdiContainerIsprofin();
			}
		}
	}
}
