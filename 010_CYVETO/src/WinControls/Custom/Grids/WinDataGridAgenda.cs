using CYVETO.CYVETOFramework;
using CYVETO.Prizpusobeni;
using CYVETO.WinControls.Agendy;

namespace CYVETO.WinControls.Custom.Grids
{
	/// <summary>
	/// Windows Forms implementation of IGetDataGridProAgendu: the list of an agenda is an AvSeznamSCudly.
	/// </summary>
	public class WinDataGridAgenda : IGetDataGridProAgendu
	{
		#region IGetDataGridProAgendu Members

		public IDataGridProAgendu GetDataGridProAgendu(object _praAgenda)
		{
			return new AvSeznamSCudly((PraAgenda)_praAgenda);
		}

		#endregion
	}
}
