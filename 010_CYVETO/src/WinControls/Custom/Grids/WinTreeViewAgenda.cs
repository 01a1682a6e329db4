using CYVETO.Prizpusobeni;
using CYVETO.WinControls.Agendy;

namespace CYVETO.WinControls.Custom.Grids
{
	/// <summary>
	/// Windows Forms implementation of IGetTreeViewProAgendu: the tree of an agenda is an AvTreeViewSCudly.
	/// </summary>
	public class WinTreeViewAgenda : IGetTreeViewProAgendu
	{
		#region IGetTreeViewProAgendu Members

		public ITreeViewProAgendu GetTreeViewProAgendu()
		{
			return new AvTreeViewSCudly();
		}

		#endregion
	}
}
